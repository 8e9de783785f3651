/*
 * Refreshes the form's mode-dependent controls from stored settings whenever a mode code from 0 to
 * 6 is applied. For that mode it reads the matching hot-key array, transition list, trigger mode,
 * scan list, program list and, for codes 0 to 3, battery list out of FcSetParamterData, and writes
 * them into one shared set of buttons and grids. Decimal precision and the battery clamping limits
 * come from FcMaxMinValue. Grid headers are rebuilt from the localized FlanguageList text plus a
 * unit suffix. Each grid is cleared before it is refilled. The program and battery grids go to
 * SortProgram and SortBattery only after all their rows are added.
 */
using System.Windows.Forms;

namespace IT8912
{
    public partial class IT8912Form : Form
    {
        /// <summary>
        /// The mode codes map to data sets suffixed A, V, R, W, LedV, LedA and LedCoef, with header
        /// units A, V, Ω, W, V, A and none. Every case only writes to controls and reads
        /// FcSetParamterData and FcMaxMinValue without assigning to them. A control that a case
        /// does not assign keeps the state left by the previous call. So the screen after a call
        /// can depend on which mode was shown before, as well as on iMode.
        /// </summary>
        private void SetInterfaceParamter(int iMode)
        {
            // Every case ends with return or break and nothing follows the switch, so each mode's
            // work is self-contained. An unknown code such as 7 or -1 reaches default and leaves
            // every control as it was.
            switch (iMode)
            {
                // Mode 0 works in amperes. It is the only case that makes the PC-run checkbox and
                // the download button visible. With mode 5, it is one of the two cases whose slew
                // header depends on the list-rate selection.
                case 0:
                {
                    // The format string is assembled on each call. With iAPric = 3 it becomes
                    // "{0:F3}", so 1.5 shows as "1.500"; with 0 it becomes "{0:F0}" and 12.0 shows
                    // as "12". The current culture decides the decimal separator. fHotKeyA needs
                    // at least eight entries, because indexes 0 to 7 are read directly.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iAPric + "}", this.FcSetParamterData.fHotKeyA[7]);
                    // The group is enabled here only when FbSingle is true. When FbSingle is false
                    // this case leaves Enabled unchanged, and so do modes 2 to 6; only mode 1
                    // assigns it regardless of FbSingle.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = true;
                    }
                    // Clearing first keeps rows from the previously shown mode from mixing with
                    // this mode's list. An empty list leaves the grid empty.
                    this.grdTransition.Rows.Clear();
                    foreach (TransitionData transitionData in this.FcSetParamterData.lTransitionDataListA)
                    {
                        // Rows.Add() with no arguments appends one blank row and returns its
                        // index, which the following lines use to address its cells. Columns 0 to
                        // 2 take level, width and slew of the A side, and columns 3 to 5 the same
                        // three fields of the B side.
                        int iRow = this.grdTransition.Rows.Add();
                        this.grdTransition.Rows[iRow].Cells[0].Value = transitionData.fLevelA;
                        this.grdTransition.Rows[iRow].Cells[1].Value = transitionData.fWidthA;
                        this.grdTransition.Rows[iRow].Cells[2].Value = transitionData.fSlewA;
                        this.grdTransition.Rows[iRow].Cells[3].Value = transitionData.fLevelB;
                        this.grdTransition.Rows[iRow].Cells[4].Value = transitionData.fWidthB;
                        this.grdTransition.Rows[iRow].Cells[5].Value = transitionData.fSlewB;
                    }
                    // Only codes 0, 1 and 2 check a radio button. Any other stored value checks
                    // none, so whichever trigger option was checked before stays checked.
                    if (this.FcSetParamterData.iTriggerModeA == 0)
                    {
                        this.rdbTransitionContinuous.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeA == 1)
                    {
                        this.rdbTransitionPulse.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeA == 2)
                    {
                        this.rdbTransitionToggle.Checked = true;
                    }
                    // Headers are rebuilt on every call from the localized word plus the unit,
                    // e.g. the "Start" text followed by "(A)". The delay column is always seconds.
                    // The fifth column, which receives the loop count, keeps its header untouched.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(A)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(A)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(A)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The scan grid is emptied before this mode's scan list is copied in, row by
                    // row, in list order.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListA)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        // The integer loop count lands in column 4 as is, next to the four
                        // floating-point scan fields.
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // This case shows the checkbox but does not assign Checked. A tick forced on
                    // by modes 1 to 3 therefore carries over when mode 0 is shown again.
                    this.ckxRunSequencefromPC.Visible = true;
                    this.btnProgramDownLoad.Visible = true;
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(A)";
                    // The slew unit follows the rate radio button: when it is checked the header
                    // reads per microsecond, otherwise per millisecond. The header is refreshed
                    // only when this method runs.
                    if (this.rdbListHighRate.Checked)
                    {
                        this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/uS)";
                    }
                    else
                    {
                        this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/mS)";
                    }
                    // The run count is reset to 1 before the mode test, so only program mode 2
                    // displays a stored loop count. With iMode 1 and iLoopCount 50, the field
                    // still shows 1.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataA.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataA.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataA.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // The int loop count goes straight into the int Value of the edit control.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataA.iLoopCount;
                    }
                    // In this case the program rows get value, delay, unit text and slew in
                    // columns 1 to 4. Column 0 is not written by the loop below.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataA.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // SortProgram runs once after the loop, so it sees every row of this mode's
                    // list. It is called even when the list was empty.
                    this.SortProgram();
                    // The battery grid shares the per-mode unit scheme. Only its value column
                    // header is rebuilt here.
                    this.grdBattery.Columns[1].HeaderText = this.FlanguageList["Value"] + "(A)";
                    this.grdBattery.Rows.Clear();
                    foreach (CBatteryData cbatteryData in this.FcSetParamterData.lBatteryDataAList)
                    {
                        int iRow = this.grdBattery.Rows.Add();
                        // Clamping works on a local double, which is a value type, so the stored
                        // battery entry keeps its original value and only the displayed number is
                        // limited. With fMaxCurrent 30 and fMinCurrent 0, a stored 35 shows as 30,
                        // -2 shows as 0, and 12.5 is shown unchanged.
                        double fValue = cbatteryData.fValue;
                        // Because of the else-if, a value is compared with the minimum only when
                        // it is not above the maximum.
                        if (fValue > this.FcMaxMinValue.fMaxCurrent)
                        {
                            fValue = this.FcMaxMinValue.fMaxCurrent;
                        }
                        else if (fValue < this.FcMaxMinValue.fMinCurrent)
                        {
                            fValue = this.FcMaxMinValue.fMinCurrent;
                        }
                        this.grdBattery.Rows[iRow].Cells[1].Value = fValue;
                        // The delay is copied without any range check. Only the value column is
                        // limited.
                        this.grdBattery.Rows[iRow].Cells[2].Value = cbatteryData.fDelay;
                    }
                    // SortBattery runs after the loop, so it works on the full, already clamped
                    // set of rows.
                    this.SortBattery();
                    return;
                }
                // Mode 1 works in volts. Compared with mode 0, it enables the transition group
                // regardless of FbSingle, forces the PC-run checkbox on and hides it, hides the
                // download button, fixes the slew unit at per microsecond, and numbers the program
                // rows in column 0.
                case 1:
                {
                    // Voltage hot keys use the voltage precision. With iVPric = 2, a stored 5
                    // shows as "5.00". fHotKeyV must have at least eight entries.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyV[7]);
                    // Unlike every other case, this assignment does not depend on FbSingle. After
                    // mode 1 the group stays enabled, even in a later mode 4 to 6 when FbSingle is
                    // false, because those cases disable it only when FbSingle is true.
                    this.grpTransition.Enabled = true;
                    this.grdTransition.Rows.Clear();
                    // The voltage transition list fills the same six columns in the same order as
                    // in mode 0.
                    foreach (TransitionData transitionData in this.FcSetParamterData.lTransitionDataListV)
                    {
                        int iRow = this.grdTransition.Rows.Add();
                        this.grdTransition.Rows[iRow].Cells[0].Value = transitionData.fLevelA;
                        this.grdTransition.Rows[iRow].Cells[1].Value = transitionData.fWidthA;
                        this.grdTransition.Rows[iRow].Cells[2].Value = transitionData.fSlewA;
                        this.grdTransition.Rows[iRow].Cells[3].Value = transitionData.fLevelB;
                        this.grdTransition.Rows[iRow].Cells[4].Value = transitionData.fWidthB;
                        this.grdTransition.Rows[iRow].Cells[5].Value = transitionData.fSlewB;
                    }
                    // The voltage trigger mode uses the same code mapping. A value outside 0 to 2
                    // leaves the earlier radio selection in place.
                    if (this.FcSetParamterData.iTriggerModeV == 0)
                    {
                        this.rdbTransitionContinuous.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeV == 1)
                    {
                        this.rdbTransitionPulse.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeV == 2)
                    {
                        this.rdbTransitionToggle.Checked = true;
                    }
                    // The same scan headers are rebuilt with a volt suffix. The delay header stays
                    // in seconds.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(V)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(V)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(V)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The grid is cleared before the voltage scan list is copied in.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListV)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // Checked is set before the checkbox is hidden, so the tick persists. If mode
                    // 0 shows the box later, it appears already checked.
                    this.ckxRunSequencefromPC.Checked = true;
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(V)";
                    // The slew unit here is fixed at volts per microsecond and does not consult
                    // the rate radio button.
                    this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(V/uS)";
                    // As in mode 0, the count starts at 1 and only program mode 2 replaces it with
                    // the stored loop count.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataV.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataV.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataV.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataV.iMode 2; the count comes straight
                        // from the stored program data.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataV.iLoopCount;
                    }
                    // The program grid is cleared so no rows from the previous mode remain before
                    // the voltage program list is copied.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataV.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Column 0 gets the zero-based row index as text, so the third row reads
                        // "2". The cell holds a string, not a number.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // Sorting happens after numbering. The numbers in column 0 reflect insertion
                    // order, not the order after SortProgram.
                    this.SortProgram();
                    // The battery value header switches to volts. The delay header keeps its
                    // existing text.
                    this.grdBattery.Columns[1].HeaderText = this.FlanguageList["Value"] + "(V)";
                    this.grdBattery.Rows.Clear();
                    foreach (CBatteryData cbatteryData in this.FcSetParamterData.lBatteryDataVList)
                    {
                        int iRow = this.grdBattery.Rows.Add();
                        // The voltage limits are applied the same way as in mode 0: with
                        // fMaxVoltage 60 and fMinVoltage 0, a stored 75 shows as 60. The stored
                        // entry itself is not changed.
                        double fValue2 = cbatteryData.fValue;
                        if (fValue2 > this.FcMaxMinValue.fMaxVoltage)
                        {
                            fValue2 = this.FcMaxMinValue.fMaxVoltage;
                        }
                        else if (fValue2 < this.FcMaxMinValue.fMinVoltage)
                        {
                            fValue2 = this.FcMaxMinValue.fMinVoltage;
                        }
                        this.grdBattery.Rows[iRow].Cells[1].Value = fValue2;
                        // The battery delay is copied unclamped, as in the other modes.
                        this.grdBattery.Rows[iRow].Cells[2].Value = cbatteryData.fDelay;
                    }
                    // SortBattery sees the full voltage list after clamping.
                    this.SortBattery();
                    return;
                }
                // Mode 2 works in ohms. Its hot-key source is chosen by a second radio button
                // rather than fixed by the mode.
                case 2:
                {
                    // When rdbCRValue is checked, the hot keys show fHotKeyR at resistance
                    // precision. Otherwise they show fHotKeyRVD at voltage precision iVPric. Both
                    // branches set all eight buttons, so the choice changes only the array and the
                    // digit count.
                    if (this.rdbCRValue.Checked)
                    {
                        this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[0]);
                        this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[1]);
                        this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[2]);
                        this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[3]);
                        this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[4]);
                        this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[5]);
                        this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[6]);
                        this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric + "}", this.FcSetParamterData.fHotKeyR[7]);
                    }
                    else
                    {
                        // The fallback branch reads a separate eight-entry array, so the two
                        // hot-key sets for this mode are kept apart.
                        this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[0]);
                        this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[1]);
                        this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[2]);
                        this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[3]);
                        this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[4]);
                        this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[5]);
                        this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[6]);
                        this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric + "}", this.FcSetParamterData.fHotKeyRVD[7]);
                    }
                    // As in mode 0, the transition group is enabled only for FbSingle; otherwise
                    // its state is left unchanged.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = true;
                    }
                    this.grdTransition.Rows.Clear();
                    // The resistance transition list fills the six transition columns with the
                    // same A-side then B-side layout.
                    foreach (TransitionData transitionData in this.FcSetParamterData.lTransitionDataListR)
                    {
                        int iRow = this.grdTransition.Rows.Add();
                        this.grdTransition.Rows[iRow].Cells[0].Value = transitionData.fLevelA;
                        this.grdTransition.Rows[iRow].Cells[1].Value = transitionData.fWidthA;
                        this.grdTransition.Rows[iRow].Cells[2].Value = transitionData.fSlewA;
                        this.grdTransition.Rows[iRow].Cells[3].Value = transitionData.fLevelB;
                        this.grdTransition.Rows[iRow].Cells[4].Value = transitionData.fWidthB;
                        this.grdTransition.Rows[iRow].Cells[5].Value = transitionData.fSlewB;
                    }
                    // Trigger codes for resistance map to the same three radio buttons; other
                    // values select none.
                    if (this.FcSetParamterData.iTriggerModeR == 0)
                    {
                        this.rdbTransitionContinuous.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeR == 1)
                    {
                        this.rdbTransitionPulse.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeR == 2)
                    {
                        this.rdbTransitionToggle.Checked = true;
                    }
                    // The unit suffix is the Ω character, so the header text depends on the font
                    // being able to show it.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(Ω)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(Ω)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(Ω)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The scan grid is cleared and refilled from the resistance scan list.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListR)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // As in modes 1 and 3, the PC-run option is forced on and then hidden.
                    this.ckxRunSequencefromPC.Checked = true;
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(Ω)";
                    // The resistance slew unit is fixed at ohms per microsecond.
                    this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(Ω/uS)";
                    // The run count resets to 1 and is replaced only for program mode 2.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataR.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataR.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataR.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataR.iMode 2.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataR.iLoopCount;
                    }
                    // The program grid is emptied before the resistance program list is copied.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataR.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Rows are numbered from 0 as text, as in mode 1.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // SortProgram is called once after the loop.
                    this.SortProgram();
                    // The battery value header changes to ohms; the rest of the battery grid is
                    // rebuilt below.
                    this.grdBattery.Columns[1].HeaderText = this.FlanguageList["Value"] + "(Ω)";
                    this.grdBattery.Rows.Clear();
                    foreach (CBatteryData cbatteryData in this.FcSetParamterData.lBatteryDataRList)
                    {
                        int iRow = this.grdBattery.Rows.Add();
                        // Resistance entries are clamped to fMinRes and fMaxRes for display only.
                        // With fMaxRes 7500, a stored 9000 shows as 7500.
                        double fValue3 = cbatteryData.fValue;
                        if (fValue3 > this.FcMaxMinValue.fMaxRes)
                        {
                            fValue3 = this.FcMaxMinValue.fMaxRes;
                        }
                        else if (fValue3 < this.FcMaxMinValue.fMinRes)
                        {
                            fValue3 = this.FcMaxMinValue.fMinRes;
                        }
                        this.grdBattery.Rows[iRow].Cells[1].Value = fValue3;
                        // The delay column is not limited.
                        this.grdBattery.Rows[iRow].Cells[2].Value = cbatteryData.fDelay;
                    }
                    // SortBattery receives the clamped resistance rows.
                    this.SortBattery();
                    return;
                }
                // Mode 3 works in watts and follows the mode 2 pattern, without the hot-key source
                // switch.
                case 3:
                {
                    // Power hot keys use the power precision iWPric. fHotKeyW must have eight
                    // entries.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iWPric + "}", this.FcSetParamterData.fHotKeyW[7]);
                    // The transition group is enabled only for FbSingle, as in modes 0 and 2.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = true;
                    }
                    // The grid is cleared, then filled from the power transition list.
                    this.grdTransition.Rows.Clear();
                    // The same six-column transition layout is used as in the other modes.
                    foreach (TransitionData transitionData in this.FcSetParamterData.lTransitionDataListW)
                    {
                        int iRow = this.grdTransition.Rows.Add();
                        this.grdTransition.Rows[iRow].Cells[0].Value = transitionData.fLevelA;
                        this.grdTransition.Rows[iRow].Cells[1].Value = transitionData.fWidthA;
                        this.grdTransition.Rows[iRow].Cells[2].Value = transitionData.fSlewA;
                        this.grdTransition.Rows[iRow].Cells[3].Value = transitionData.fLevelB;
                        this.grdTransition.Rows[iRow].Cells[4].Value = transitionData.fWidthB;
                        this.grdTransition.Rows[iRow].Cells[5].Value = transitionData.fSlewB;
                    }
                    // Power trigger codes 0 to 2 select a radio button; any other value leaves the
                    // previous choice.
                    if (this.FcSetParamterData.iTriggerModeW == 0)
                    {
                        this.rdbTransitionContinuous.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeW == 1)
                    {
                        this.rdbTransitionPulse.Checked = true;
                    }
                    else if (this.FcSetParamterData.iTriggerModeW == 2)
                    {
                        this.rdbTransitionToggle.Checked = true;
                    }
                    // The scan headers are rebuilt with a watt suffix.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(W)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(W)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(W)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The grid is cleared before the power scan list is copied.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListW)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // Forced on before hiding, so the tick remains if mode 0 later shows the
                    // checkbox.
                    this.ckxRunSequencefromPC.Checked = true;
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(W)";
                    // The power slew unit is fixed at watts per microsecond.
                    this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(W/uS)";
                    // The count starts at 1 unless program mode 2 supplies a stored loop count.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataW.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataW.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataW.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataW.iMode 2.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataW.iLoopCount;
                    }
                    // The program grid is emptied before the power list is added.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataW.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Zero-based row numbers as text, as in modes 1 and 2.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // SortProgram runs over the finished power list.
                    this.SortProgram();
                    // The battery value header changes to watts.
                    this.grdBattery.Columns[1].HeaderText = this.FlanguageList["Value"] + "(W)";
                    this.grdBattery.Rows.Clear();
                    foreach (CBatteryData cbatteryData in this.FcSetParamterData.lBatteryDataWList)
                    {
                        int iRow = this.grdBattery.Rows.Add();
                        // Power entries are clamped to fMinPower and fMaxPower on a local copy.
                        // With fMaxPower 300, a stored 350 shows as 300.
                        double fValue4 = cbatteryData.fValue;
                        if (fValue4 > this.FcMaxMinValue.fMaxPower)
                        {
                            fValue4 = this.FcMaxMinValue.fMaxPower;
                        }
                        else if (fValue4 < this.FcMaxMinValue.fMinPower)
                        {
                            fValue4 = this.FcMaxMinValue.fMinPower;
                        }
                        this.grdBattery.Rows[iRow].Cells[1].Value = fValue4;
                        // Only the value column is limited; the delay is copied as stored.
                        this.grdBattery.Rows[iRow].Cells[2].Value = cbatteryData.fDelay;
                    }
                    // SortBattery runs after the clamped power rows are in place.
                    this.SortBattery();
                    return;
                }
                // Mode 4 works in volts with LED data. It has no transition list and no battery
                // list. The transition grid is left empty, and the trigger radio buttons are not
                // assigned.
                case 4:
                {
                    // Modes 4, 5 and 6 all format their hot keys with iLedPric, whatever unit they
                    // show.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedV[7]);
                    // Under FbSingle the transition group is disabled for this mode. Without
                    // FbSingle its Enabled state is left as it was.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = false;
                    }
                    // The transition grid is cleared and not refilled, so it stays empty while
                    // this mode is shown.
                    this.grdTransition.Rows.Clear();
                    // The scan headers use a volt suffix, the same as mode 1.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(V)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(V)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(V)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The grid is cleared, then filled from the LED voltage scan list.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListLedV)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // The checkbox is hidden without assigning Checked, unlike modes 1 to 3, so it
                    // keeps whatever tick it had before.
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    // The slew header is fixed at volts per microsecond, as in mode 1.
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(V)";
                    this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(V/uS)";
                    // The count starts at 1 unless program mode 2 supplies a stored loop count.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataLedV.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedV.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedV.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataLedV.iMode 2.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataLedV.iLoopCount;
                    }
                    // The program grid is cleared before the LED voltage program list is copied.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataLedV.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Column 0 again gets the zero-based row index as text.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // This case returns right after sorting the program grid. The battery grid and
                    // its header keep the rows and text of the previously shown mode.
                    this.SortProgram();
                    return;
                }
                // Mode 5 works in amperes with LED data. It follows mode 4, but its slew header
                // depends on the list-rate selection, as in mode 0.
                case 5:
                {
                    // LED current hot keys use the shared LED precision iLedPric, not the current
                    // precision iAPric used in mode 0.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedA[7]);
                    // Same rule as mode 4: the transition group is disabled only when FbSingle is
                    // true.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = false;
                    }
                    // The transition grid is emptied and left empty.
                    this.grdTransition.Rows.Clear();
                    // The scan headers get an ampere suffix.
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"] + "(A)";
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"] + "(A)";
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"] + "(A)";
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The grid is cleared and filled from the LED current scan list.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListLedA)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // Hidden without changing Checked, as in mode 4.
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"] + "(A)";
                    // As in mode 0, the high-rate choice gives amperes per microsecond; otherwise
                    // the header reads amperes per millisecond.
                    if (this.rdbListHighRate.Checked)
                    {
                        this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/uS)";
                    }
                    else
                    {
                        this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/mS)";
                    }
                    // The count resets to 1 and only program mode 2 shows the stored loop count.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataLedA.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedA.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedA.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataLedA.iMode 2.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataLedA.iLoopCount;
                    }
                    // The program grid is cleared before the LED current list is added.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataLedA.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Rows are numbered from 0 as text.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    // Return follows sorting; the battery grid is not touched in this mode.
                    this.SortProgram();
                    return;
                }
                // Mode 6 shows LED coefficient data, with no unit on the value-type headers.
                case 6:
                {
                    // Coefficient hot keys share iLedPric with modes 4 and 5.
                    this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[0]);
                    this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[1]);
                    this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[2]);
                    this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[3]);
                    this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[4]);
                    this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[5]);
                    this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[6]);
                    this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iLedPric + "}", this.FcSetParamterData.fHotKeyLedCoef[7]);
                    // The transition group is disabled only under FbSingle, as in modes 4 and 5.
                    if (this.FbSingle)
                    {
                        this.grpTransition.Enabled = false;
                    }
                    // The transition grid is left empty in this mode.
                    this.grdTransition.Rows.Clear();
                    // The start, stop and step headers are the bare localized words, with no unit
                    // suffix. The delay header still carries "(S)".
                    this.grdScan.Columns[0].HeaderText = this.FlanguageList["Start"];
                    this.grdScan.Columns[1].HeaderText = this.FlanguageList["Stop"];
                    this.grdScan.Columns[2].HeaderText = this.FlanguageList["Step"];
                    this.grdScan.Columns[3].HeaderText = this.FlanguageList["Delay"] + "(S)";
                    // The grid is cleared and filled from the coefficient scan list.
                    this.grdScan.Rows.Clear();
                    foreach (CScanData cscanData in this.FcSetParamterData.lScanDataListLedCoef)
                    {
                        int iRow = this.grdScan.Rows.Add();
                        this.grdScan.Rows[iRow].Cells[0].Value = cscanData.fStart;
                        this.grdScan.Rows[iRow].Cells[1].Value = cscanData.fStop;
                        this.grdScan.Rows[iRow].Cells[2].Value = cscanData.fStep;
                        this.grdScan.Rows[iRow].Cells[3].Value = cscanData.fDelay;
                        this.grdScan.Rows[iRow].Cells[4].Value = cscanData.iLoop;
                    }
                    // Hidden without changing Checked, so the previous tick persists.
                    this.ckxRunSequencefromPC.Visible = false;
                    this.btnProgramDownLoad.Visible = false;
                    // The program value and slew headers also get no unit in this mode.
                    this.grdProgram.Columns[1].HeaderText = this.FlanguageList["Value"];
                    this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"];
                    // The count resets to 1 unless program mode 2 supplies the stored loop count.
                    this.edtRunTimes.Value = 1;
                    if (this.FcSetParamterData.ProgramDataLedCoef.iMode == 0)
                    {
                        this.rdbRunTimesOnce.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedCoef.iMode == 1)
                    {
                        this.rdbRunTimesRepeat.Checked = true;
                    }
                    else if (this.FcSetParamterData.ProgramDataLedCoef.iMode == 2)
                    {
                        this.rdbRunTimesCustom.Checked = true;
                        // This is reached only for ProgramDataLedCoef.iMode 2.
                        this.edtRunTimes.Value = this.FcSetParamterData.ProgramDataLedCoef.iLoopCount;
                    }
                    // The program grid is emptied before the coefficient list is copied.
                    this.grdProgram.Rows.Clear();
                    foreach (CProgramListData cprogramListData in this.FcSetParamterData.ProgramDataLedCoef.lProgramDataList)
                    {
                        int iRow = this.grdProgram.Rows.Add();
                        // Column 0 gets the zero-based row index as text, as in modes 1 to 5.
                        this.grdProgram.Rows[iRow].Cells[0].Value = iRow.ToString();
                        this.grdProgram.Rows[iRow].Cells[1].Value = cprogramListData.fValue;
                        this.grdProgram.Rows[iRow].Cells[2].Value = cprogramListData.fDelay;
                        this.grdProgram.Rows[iRow].Cells[3].Value = cprogramListData.sUnit;
                        this.grdProgram.Rows[iRow].Cells[4].Value = cprogramListData.fSlew;
                    }
                    this.SortProgram();
                    // Break leaves the switch with nothing after it, so it ends the method just as
                    // the other cases' return does. The battery grid keeps its earlier rows.
                    break;
                }
                // Codes outside 0 to 6 change nothing on the form.
                default:
                    return;
            }
        }
    }
}
