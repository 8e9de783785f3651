/*
 * Event handlers for the form's tab pages: the transient, scan, program-list and Go/NG grids. Most
 * handlers work out the active mode from whichever mode button (btnCC, btnCV, btnCR, btnCW and the
 * LED buttons) has the MagentaWithBackground colour table. Button colours also hold run state: a
 * blue Download button means a transient is active, and a DarkBlue Run button means a scan is
 * running. New grid rows are filled with limits from FcMaxMinValue for the current mode.
 * Instrument writes go through IteVirtualLayerClass at FiHardwareAddr inside
 * GlobalVariable.LockSession WaitOne/Set sections, and each section releases the handle in a
 * finally block.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IT8912
{
    public partial class IT8912Form : Form
    {
        /// <summary>
        /// Adds a transient row pre-filled for the selected mode, which is the button drawn magenta.
        /// Level A starts at the minimum and level B at the range maximum, and both widths start at
        /// the maximum width.
        /// </summary>
        private void btnTransitionAdd_Click(object sender, EventArgs e)
        {
            // Rows.Add returns the new row's index. In this grid, columns 0, 1, 3 and 4 are level
            // A, width A, level B and width B, which is the order btnTransitionDownLoad_Click
            // reads them in.
            int index = grdTransition.Rows.Add();
            // The modes are tested in the order CV, CC, CR, CW, and the first magenta button wins.
            // If none is magenta, only the two rate cells below get values.
            if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdTransition.Rows[index].Cells[0].Value = FcMaxMinValue.fMinVoltage;
                grdTransition.Rows[index].Cells[1].Value = FcMaxMinValue.fTranVoltageMaxWidth;
                grdTransition.Rows[index].Cells[3].Value = FcMaxMinValue.fVoltageRange;
                grdTransition.Rows[index].Cells[4].Value = FcMaxMinValue.fTranVoltageMaxWidth;

            }
            else if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdTransition.Rows[index].Cells[0].Value = FcMaxMinValue.fMinCurrent;
                grdTransition.Rows[index].Cells[1].Value = FcMaxMinValue.fTranCurrentMaxWidth;
                grdTransition.Rows[index].Cells[3].Value = FcMaxMinValue.fCurrentRange;
                grdTransition.Rows[index].Cells[4].Value = FcMaxMinValue.fTranCurrentMaxWidth;
            }
            else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdTransition.Rows[index].Cells[0].Value = FcMaxMinValue.fMinRes;
                grdTransition.Rows[index].Cells[1].Value = FcMaxMinValue.fTranResMaxWidth;
                grdTransition.Rows[index].Cells[3].Value = FcMaxMinValue.fResRange;
                grdTransition.Rows[index].Cells[4].Value = FcMaxMinValue.fTranResMaxWidth;
            }
            else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdTransition.Rows[index].Cells[0].Value = FcMaxMinValue.fMinPower;
                grdTransition.Rows[index].Cells[1].Value = FcMaxMinValue.fTranPowerMaxWidth;
                grdTransition.Rows[index].Cells[3].Value = FcMaxMinValue.fPowerRange;
                grdTransition.Rows[index].Cells[4].Value = FcMaxMinValue.fTranPowerMaxWidth;
            }
            // Columns 2 and 5 are read as the rise and fall slew rates when downloading in CC
            // mode. They default to 0.01 in every mode.
            grdTransition.Rows[index].Cells[2].Value = 0.01;
            grdTransition.Rows[index].Cells[5].Value = 0.01;
        }

        private void btnTransitionDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or nothing is selected, so Delete does
            // nothing then.
            if (grdTransition.CurrentRow == null)
            {
                return;
            }

            int iIndex = grdTransition.CurrentRow.Index;
            if (iIndex < 0)
            {
                return;
            }

            // Only the current row is removed, even if several rows are selected.
            grdTransition.Rows.RemoveAt(iIndex);
        }

        private void btnTransTrig_Click(object sender, EventArgs e)
        {
            // FbInitSet is true only while this handler turns the short switch off, which marks
            // that change as made from code.
            FbInitSet = true;
            try
            {
                // The short is cleared under LockSession so the write does not interleave with
                // other holders of the session. The finally block releases the handle even if the
                // write throws.
                GlobalVariable.LockSession.WaitOne();

                // An active short is always cancelled, with "INP:SHOR 0", before any transient
                // trigger or stop.
                if (switchShortOnOff.Active)
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");
                    switchShortOnOff.Active = false;
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
            FbInitSet = false;

            // In continuous mode a blue Trig button means the transient is running. This press
            // closes the input to stop it, and otherwise opens it. CloseInput and OpenInput are
            // called between the two locked sections, while LockSession is not held.
            if (rdbTransitionContinuous.Checked)
            {
                if (btnTransTrig.ColorTable == DevComponents.DotNetBar.eButtonColor.BlueWithBackground)
                {
                    CloseInput();
                }
                else
                {
                    OpenInput();
                }
            }

            try
            {
                GlobalVariable.LockSession.WaitOne();

                // In continuous mode the button alternates between start and stop. In pulse and
                // toggle modes every press sends one bus trigger.
                if (rdbTransitionContinuous.Checked)
                {
                    if (btnTransTrig.ColorTable == DevComponents.DotNetBar.eButtonColor.BlueWithBackground)
                    {
                        // Stopping writes transient state "0", returns FsFuncMode to FIX and swaps
                        // Trig back for Download, so the next run has to download its settings
                        // again.
                        IteVirtualLayerClass.IteLoad_SetTranState(FiHardwareAddr, "0");
                        FsFuncMode = "FIX";

                        btnTransTrig.Text = FlanguageList["Trig"];
                        btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                        btnTransTrig.Visible = false;
                        btnTransitionDownLoad.Visible = true;

                        SetDyncRunFormStatue(false);
                    }
                    else
                    {
                        btnTransTrig.Text = FlanguageList["Stop"];
                        btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
                        // Starting sends a trigger and hides Download until the run is stopped.
                        IteVirtualLayerClass.IteLoad_SetTrigger(FiHardwareAddr);
                        FsFuncMode = "TRAN";

                        btnTransitionDownLoad.Text = FlanguageList["DownLoad"];
                        btnTransitionDownLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                        btnTransitionDownLoad.Visible = false;
                    }
                }
                else
                {
                    // In pulse or toggle mode the colour flip between orange and blue is only
                    // visual feedback. The trigger below is sent on every press, whatever the
                    // colour.
                    if (btnTransTrig.ColorTable == DevComponents.DotNetBar.eButtonColor.OrangeWithBackground)
                    {
                        btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
                    }
                    else
                    {
                        btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    }
                    IteVirtualLayerClass.IteLoad_SetTrigger(FiHardwareAddr);
                    FsFuncMode = "TRAN";
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        private void btnTransitionDownLoad_Click(object sender, EventArgs e)
        {
            // sType is "CONT" when no transient-type radio is checked.
            string sType = "CONT";
            if (rdbTransitionContinuous.Checked)
            {
                sType = "CONT";
            }
            else if (rdbTransitionPulse.Checked)
            {
                sType = "PULS";
            }
            else if (rdbTransitionToggle.Checked)
            {
                sType = "TOGG";
            }

            // The slew state sent as "CURR:SLEW:STAT" is "1" only when the low-rate radio is
            // checked, and "0" otherwise.
            string sSlewStatus = "0";
            if (rdbTransitionLowRate.Checked)
            {
                sSlewStatus = "1";
            }

            FbInitSet = true;
            try
            {
                GlobalVariable.LockSession.WaitOne();

                if (switchShortOnOff.Active)
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");
                    switchShortOnOff.Active = false;
                    // After the short is cleared, the range controls are re-enabled in every mode
                    // except CR.
                    if (btnCR.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        btnSetRange.Enabled = true;
                        edtSetRange.Enabled = true;
                    }
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
            FbInitSet = false;

            // In continuous mode a start press (orange button) leaves the input alone here, and
            // btnTransTrig_Click later opens it. In pulse and toggle modes the input is opened at
            // once. A stop press (blue) always closes it.
            if (rdbTransitionContinuous.Checked)
            {
                if (btnTransitionDownLoad.ColorTable == DevComponents.DotNetBar.eButtonColor.BlueWithBackground)
                {
                    CloseInput();
                }
            }
            else
            {
                if (btnTransitionDownLoad.ColorTable == DevComponents.DotNetBar.eButtonColor.BlueWithBackground)
                {
                    CloseInput();
                }
                else
                {
                    OpenInput();
                }
            }

            try
            {
                GlobalVariable.LockSession.WaitOne();

                // A blue (BlueWithBackground) Download button means a transient is active. This press stops it,
                // switches the transient state off, returns to FIX and hides Trig.
                if (btnTransitionDownLoad.ColorTable == DevComponents.DotNetBar.eButtonColor.BlueWithBackground)
                {
                    btnTransitionDownLoad.Text = FlanguageList["DownLoad"];
                    btnTransitionDownLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    btnTransTrig.Visible = false;

                    IteVirtualLayerClass.IteLoad_SetTranState(FiHardwareAddr, "0");
                    FsFuncMode = "FIX";

                    SetDyncRunFormStatue(false);
                }
                else
                {
                    // This return happens inside the try block, so the finally block still
                    // releases LockSession.
                    if (grdTransition.CurrentRow == null)
                    {
                        return;
                    }

                    // The values are taken from the current row only. Cells holding null would
                    // throw here.
                    string sLevelA = grdTransition.CurrentRow.Cells[0].Value.ToString();
                    string sWidthA = grdTransition.CurrentRow.Cells[1].Value.ToString();
                    string sLevelB = grdTransition.CurrentRow.Cells[3].Value.ToString();
                    string sWidthB = grdTransition.CurrentRow.Cells[4].Value.ToString();

                    // Widths are rewritten with "." as the decimal point. For example, if
                    // FsDecimalPoint is ",", "0,5" becomes "0.5".
                    sWidthA = sWidthA.Replace(FsDecimalPoint, ".");
                    sWidthB = sWidthB.Replace(FsDecimalPoint, ".");


                    // The writes go in this order: transient mode, slew state, levels A and B,
                    // widths A and B, CC slew rates, state on, then trigger source.
                    IteVirtualLayerClass.IteLoad_SetTranMode(FiHardwareAddr, sType);
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR:SLEW:STAT " + sSlewStatus);

                    // CC and CW levels are parsed with Convert.ToSingle under the current culture
                    // and sent as floats through a "%f" format. CV and CR levels are sent as text
                    // after the decimal point is normalised.
                    if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        IteVirtualLayerClass.VtSIWrite(FiHardwareAddr, "CURR:TRAN:ALEV %f", Convert.ToSingle(sLevelA));
                        IteVirtualLayerClass.VtSIWrite(FiHardwareAddr, "CURR:TRAN:BLEV %f", Convert.ToSingle(sLevelB));
                    }
                    else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        IteVirtualLayerClass.VtSIWrite(FiHardwareAddr, "POW:TRAN:ALEV %f", Convert.ToSingle(sLevelA));
                        IteVirtualLayerClass.VtSIWrite(FiHardwareAddr, "POW:TRAN:BLEV %f", Convert.ToSingle(sLevelB));
                    }
                    else
                    {
                        sLevelA = sLevelA.Replace(FsDecimalPoint, ".");
                        sLevelB = sLevelB.Replace(FsDecimalPoint, ".");
                        IteVirtualLayerClass.IteLoad_SetTranLevelA(FiHardwareAddr, sLevelA);
                        IteVirtualLayerClass.IteLoad_SetTranLevelB(FiHardwareAddr, sLevelB);
                    }

                    IteVirtualLayerClass.IteLoad_SetTranWidthA(FiHardwareAddr, sWidthA);
                    IteVirtualLayerClass.IteLoad_SetTranWidthB(FiHardwareAddr, sWidthB);


                    // Rise and fall slew rates from columns 2 and 5 are sent only in CC mode.
                    if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        string sRiseRate = grdTransition.CurrentRow.Cells[2].Value.ToString();
                        string sFallRate = grdTransition.CurrentRow.Cells[5].Value.ToString();
                        sRiseRate = sRiseRate.Replace(FsDecimalPoint, ".");
                        sFallRate = sFallRate.Replace(FsDecimalPoint, ".");

                        IteVirtualLayerClass.IteLoad_SetCurrSlewPositive(FiHardwareAddr, sRiseRate);
                        IteVirtualLayerClass.IteLoad_SetCurrSlewNegative(FiHardwareAddr, sFallRate);
                    }

                    btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    // The transient is switched on with the bus as trigger source, and Trig is
                    // shown as orange so its next press fires a trigger. Download turns blue and
                    // reads Stop, which marks the running state checked above.
                    IteVirtualLayerClass.IteLoad_SetTranState(FiHardwareAddr, "1");
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "TRIG:SOUR BUS");
                    FsFuncMode = "TRAN";

                    btnTransTrig.Visible = true;
                    btnTransitionDownLoad.Text = FlanguageList["Stop"];
                    btnTransitionDownLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;

                    SetDyncRunFormStatue(true);
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        private void btnScanAdd_Click(object sender, EventArgs e)
        {
            // Columns 0 to 4 are start, stop, step, delay and loop count, the order in which
            // btnScanRun_Click reads them.
            int index = grdScan.Rows.Add();
            if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinCurrent;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fCurrentRange;
            }
            else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinVoltage;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fVoltageRange;
            }
            else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinPower;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fPowerRange;
            }
            else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                // CR and the three LED modes fill the stop column with their max value, while CC,
                // CV and CW use the range value.
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinRes;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fMaxRes;
            }
            else if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinLedVolt;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fMaxLedVolt;
            }
            else if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinLedCurr;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fMaxLedCurr;
            }
            else if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                grdScan.Rows[index].Cells[0].Value = FcMaxMinValue.fMinLedCoef;
                grdScan.Rows[index].Cells[1].Value = FcMaxMinValue.fMaxLedCoef;
            }
            // Each new row gets step 0.1, delay 1 and loop count 1, whatever the mode.
            grdScan.Rows[index].Cells[2].Value = 0.1;
            grdScan.Rows[index].Cells[3].Value = 1;
            grdScan.Rows[index].Cells[4].Value = 1;
        }

        private void btnScanDelete_Click(object sender, EventArgs e)
        {
            if (grdScan.CurrentRow == null)
            {
                return;
            }

            int iIndex = grdScan.CurrentRow.Index;
            if (iIndex < 0)
            {
                return;
            }

            grdScan.Rows.RemoveAt(iIndex);
        }

        /// <summary>
        /// The scan runs on a background thread. A second Run press while DarkBlue stops it. A new
        /// thread is created only when FScanThread is null, so a running scan is never duplicated.
        /// </summary>
        private void btnScanRun_Click(object sender, EventArgs e)
        {
            if (grdScan.CurrentRow == null)
            {
                return;
            }

            // A DarkBlue Run button means a scan is active, so this press stops the thread and
            // then restores the stop state.
            if (btnScanRun.ColorTable == DevComponents.DotNetBar.eButtonColor.DarkBlue)
            {
                CloseScanThread();
                StopScanRun();
            }
            else
            {

                // The button and form switch to running before the thread check. If FScanThread is
                // still set from an earlier scan, the UI shows running but no new thread starts.
                btnScanRun.ColorTable = DevComponents.DotNetBar.eButtonColor.DarkBlue;
                btnScanRun.Text = FlanguageList["Stop"];
                OpenInput();
                SetScanRunFormStatue(true);

                if (FScanThread == null)
                {
                    // iMode encodes the mode as CC=0, CV=1, CW=2, CR=3, LED voltage=4, LED
                    // current=5, LED coefficient=6. If no mode button is magenta, the field keeps
                    // whatever CScanThreadParmat sets by default.
                    CScanThreadParmat pScanThreadParam = new CScanThreadParmat();

                    if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 0;
                    }
                    else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 1;
                    }
                    else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 2;
                    }
                    else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 3;
                    }
                    else if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 4;
                    }
                    else if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 5;
                    }
                    else if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        pScanThreadParam.iMode = 6;
                    }

                    // A blank cell leaves the matching CScanThreadParmat field unchanged. A
                    // non-numeric cell throws from Convert.
                    if (grdScan.CurrentRow.Cells[0].Value.ToString() != "")
                    {
                        pScanThreadParam.data.fStart = Convert.ToDouble(grdScan.CurrentRow.Cells[0].Value.ToString());
                    }

                    if (grdScan.CurrentRow.Cells[1].Value.ToString() != "")
                    {
                        pScanThreadParam.data.fStop = Convert.ToDouble(grdScan.CurrentRow.Cells[1].Value.ToString());
                    }

                    if (grdScan.CurrentRow.Cells[2].Value.ToString() != "")
                    {
                        pScanThreadParam.data.fStep = Convert.ToDouble(grdScan.CurrentRow.Cells[2].Value.ToString());
                    }

                    if (grdScan.CurrentRow.Cells[3].Value.ToString() != "")
                    {
                        pScanThreadParam.data.fDelay = Convert.ToDouble(grdScan.CurrentRow.Cells[3].Value.ToString());
                    }

                    if (grdScan.CurrentRow.Cells[4].Value.ToString() != "")
                    {
                        pScanThreadParam.data.iLoop = Convert.ToInt32(grdScan.CurrentRow.Cells[4].Value.ToString());
                    }

                    // The thread is a background thread, so it does not keep the process alive
                    // after the form closes. The parameters object is passed through Start to
                    // ScanThread.
                    this.FScanThread = new Thread(new ParameterizedThreadStart(ScanThread));
                    FScanThread.IsBackground = true;
                    FScanThread.Start(pScanThreadParam);
                }
            }
        }

        private void btnProgramAdd_Click(object sender, EventArgs e)
        {
            // Every edit to the program grid is followed by SortProgram.
            this.ProgramAddRow();
            SortProgram();
        }

        private void btnProgramInsert_Click(object sender, EventArgs e)
        {
            // Insert with no current row appends a row, just as Add does.
            if (grdProgram.CurrentRow == null)
            {
                this.ProgramAddRow();
                SortProgram();
                return;
            }

            int iIndex = grdProgram.CurrentRow.Index;
            // The new row takes the current row's index, which pushes the current row down by one.
            // Columns 1 to 4 get default values and column 0 is left unset.
            grdProgram.Rows.Insert(iIndex, 1);
            grdProgram.Rows[iIndex].Cells[1].Value = 1;
            grdProgram.Rows[iIndex].Cells[2].Value = 1;
            grdProgram.Rows[iIndex].Cells[3].Value = "S";
            grdProgram.Rows[iIndex].Cells[4].Value = FcMaxMinValue.fDefaultSlewPos;

            SortProgram();
        }

        private void btnProgramDelete_Click(object sender, EventArgs e)
        {
            if (grdProgram.CurrentRow == null)
            {
                return;
            }

            int iIndex = grdProgram.CurrentRow.Index;
            if (iIndex < 0)
            {
                return;
            }

            grdProgram.Rows.RemoveAt(iIndex);

            SortProgram();
        }

        /// <summary>
        /// Clamps column 1 of every program row to the active mode's min and max, writing the limit
        /// back as a string. A tolerance of 0.0001 stops a value that only just exceeds a limit
        /// from being rewritten. For example, with fCurrentRange 30, 30.00005 is kept and 30.5
        /// becomes "30".
        /// </summary>
        private void AdjustmentProgramValue()
        {
            int i = 0;
            for (i = 0; i < grdProgram.Rows.Count; i++)
            {
                // Blank cells are skipped. Rows are left unchanged when no mode button is magenta.
                if (grdProgram.Rows[i].Cells[1].Value.ToString() != "")
                {
                    if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fCurrentRange + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fCurrentRange.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinCurrent - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinCurrent.ToString();
                        }
                    }
                    else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fVoltageRange + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fVoltageRange.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinVoltage - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinVoltage.ToString();
                        }
                    }
                    else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxRes + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMaxRes.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinRes - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinRes.ToString();
                        }
                    }
                    else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fPowerRange + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fPowerRange.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinPower - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinPower.ToString();
                        }
                    }
                    else if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxLedVolt + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMaxLedVolt.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinLedVolt - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinLedVolt.ToString();
                        }
                    }
                    else if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxLedCurr + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMaxLedCurr.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinLedCurr - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinLedCurr.ToString();
                        }
                    }
                    else if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxLedCoef + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMaxLedCoef.ToString();
                        }
                        else if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) < FcMaxMinValue.fMinLedCoef - 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = FcMaxMinValue.fMinLedCoef.ToString();
                        }
                    }
                }
            }
        }

        private void btnProgramImport_Click(object sender, EventArgs e)
        {

            OpenFileDialog pOpenFileDialog = new OpenFileDialog();
            pOpenFileDialog.DefaultExt = "csv";
            pOpenFileDialog.Filter = "csv files|*.csv";
            pOpenFileDialog.Title = "Import CSV File";
            if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The grid is cleared before the extension check and the import. A non-CSV name or
                // a failed import therefore leaves the grid empty and shows no message.
                grdProgram.Rows.Clear();
                string fileName = pOpenFileDialog.FileName;
                // The extension check trims and upper-cases the name, so ".csv" and ".CSV" both
                // pass.
                if ((!fileName.Trim().ToUpper().EndsWith("CSV")) || !ImportProgramCSV(grdProgram, fileName))
                {
                    return;
                }
                // Sorting runs before clamping, and the finished message is shown only after both.
                SortProgram();
                AdjustmentProgramValue();
                MessageBox.Show(FlanguageList["ImportFinished"]);
            }
        }

        private void btnProgramExport_Click(object sender, EventArgs e)
        {
            // Nothing is exported from an empty grid.
            if (grdProgram.Rows.Count == 0)
            {
                return;
            }

            SaveFileDialog pSaveFileDialog = new SaveFileDialog();
            pSaveFileDialog.Filter = "csv files|*.csv";
            pSaveFileDialog.FilterIndex = 1;
            pSaveFileDialog.RestoreDirectory = true;
            pSaveFileDialog.Title = "Export CSV File";
            if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = pSaveFileDialog.FileName;
                // A chosen name that does not end in CSV is dropped without a message.
                if (filename.Trim().ToUpper().EndsWith("CSV"))
                {
                    ExportCSV(grdProgram, filename, true);
                }
            }
        }


        #region "Program Settings"

        /// <summary>
        /// Sends the list-save command for file slot iFileIndex under LockSession.
        /// </summary>
        private void SetListSaveFile(int iFileIndex)
        {
            // Negative indexes are raised to 0. The download passes SelectedIndex + 1, so with
            // nothing selected (-1) slot 0 is used, and the first item gives slot 1.
            if (iFileIndex < 0)
            {
                iFileIndex = 0;
            }


            try
            {
                GlobalVariable.LockSession.WaitOne();

                IteVirtualLayerClass.IteLoad_SetListSave(FiHardwareAddr, iFileIndex.ToString());
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        private void btnProgramDownLoad_Click(object sender, EventArgs e)
        {
            // An empty grid returns without a message. Any other count outside 2 to 80 shows the
            // allowed step range.
            if (grdProgram.Rows.Count == 0)
            {
                return;
            }

            if ((grdProgram.Rows.Count < 2) || (grdProgram.Rows.Count > 80))
            {
                MessageBox.Show(FlanguageList["ListStepRange"] + "--[2-80]");
                return;
            }


            FbInitSet = true;
            try
            {
                GlobalVariable.LockSession.WaitOne();

                // As in the transient handlers, an active short is cleared first and the range
                // controls come back outside CR mode.
                if (switchShortOnOff.Active)
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");
                    switchShortOnOff.Active = false;
                    if (btnCR.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        btnSetRange.Enabled = true;
                        edtSetRange.Enabled = true;
                    }
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
            FbInitSet = false;

            // The list settings go in a fixed order: rate, count, step count, range, data, then
            // save to the chosen slot. A 20 ms sleep separates most steps and a 50 ms sleep comes
            // before the message, all on the UI thread.
            SetListHighLowRate();
            Thread.Sleep(20);
            SetListCount();
            Thread.Sleep(20);
            SetListStepCount();
            Thread.Sleep(20);
            SetListRange();
            Thread.Sleep(20);
            SetListData();
            SetListSaveFile(cbxListFileIndex.SelectedIndex + 1);
            Thread.Sleep(50);

            MessageBox.Show(FlanguageList["DownLoadFinished"]);
        }

        private void btnProgramRun_Click(object sender, EventArgs e)
        {
            // The comparison is against the localized "Run" text, so program data is saved only
            // when the button shows Run.
            if (btnProgramRun.Text == FlanguageList["Run"])
            {
                SaveProgramData();
            }

            // Only CC mode can run the program from the instrument's list mode, and only when PC
            // sequencing is unchecked. Every other mode always runs the sequence from the PC.
            if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                if (ckxRunSequencefromPC.Checked)
                {
                    RunPCProgram();
                }
                else
                {
                    RunProgramListMode();
                }
            }
            else
            {
                RunPCProgram();
            }
        }

        #endregion

        private void btnGONGAdd_Click(object sender, EventArgs e)
        {
            this.GoNGAddRow();
            // Every edit to the Go/NG grid is followed by SortGoNG.
            SortGoNG();
        }

        private void btnGONGInsert_Click(object sender, EventArgs e)
        {
            // With no current row, Insert appends a row just as Add does.
            if (grdGONG.CurrentRow == null)
            {
                this.GoNGAddRow();
                SortGoNG();
                return;
            }

            int iIndex = grdGONG.CurrentRow.Index;
            // The new row is inserted above the current row. Columns 1 to 9 get fixed defaults,
            // starting with an unchecked box and "CV", and column 0 is left unset.
            grdGONG.Rows.Insert(iIndex, 1);
            grdGONG.Rows[iIndex].Cells[1].Value = false;
            grdGONG.Rows[iIndex].Cells[2].Value = "CV";
            grdGONG.Rows[iIndex].Cells[3].Value = 1;
            grdGONG.Rows[iIndex].Cells[4].Value = 0;
            grdGONG.Rows[iIndex].Cells[5].Value = "V";
            grdGONG.Rows[iIndex].Cells[6].Value = 10;
            grdGONG.Rows[iIndex].Cells[7].Value = 1;
            grdGONG.Rows[iIndex].Cells[8].Value = 1;
            grdGONG.Rows[iIndex].Cells[9].Value = "";

            SortGoNG();
        }

        private void btnGONGDelete_Click(object sender, EventArgs e)
        {
            if (grdGONG.CurrentRow == null)
            {
                return;
            }

            // As in the other grids, only the current row is removed, and the remaining rows are
            // then sorted.
            int iIndex = grdGONG.CurrentRow.Index;
            if (iIndex < 0)
            {
                return;
            }

            grdGONG.Rows.RemoveAt(iIndex);

            SortGoNG();
        }

    }
}
