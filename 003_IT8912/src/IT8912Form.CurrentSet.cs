/*
 * Copies the values entered on the form into the shared FcSetParamterData store and checks the
 * link to the instrument. SaveFastSet reads the eight hot-key buttons, the transition trigger
 * radio buttons and the transition and scan grids. It writes them into the arrays and lists of
 * whichever mode button is highlighted. SaveCurrentSet runs SaveFastSet first and then three
 * further save methods. IsCommunicationSuccess puts the device into remote control, reads its
 * identity reply and, from the model field, turns LED-only controls and the pass/fail type choices
 * on or off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace IT8912
{
    public partial class IT8912Form : Form
    {
        #region 通用部分
        //保存快捷键设置
        private void SaveFastSet()
        {
            // A value that fails to convert stops the save and its message is shown. Each table
            // is taken into its list only when all of its rows convert, so a list keeps either
            // the new rows or the old ones.
            try
            {
                //恒流方式
                if (btnCC.ColorTable == eButtonColor.MagentaWithBackground)
                {

                    // Exactly one mode branch runs, picked by which mode button shows the magenta
                    // highlight, tested in the order CC, CV, CW, CR, LED voltage, LED current, LED
                    // coefficient. If two buttons were highlighted at once, the earlier one in
                    // this chain would win. If none is highlighted, nothing is saved.
                    FcSetParamterData.fHotKeyA[0] = Convert.ToDouble(btnHotKey1.Text);
                    // Hot-key slot i always takes the text of btnHotKey(i+1), and slots are
                    // written one at a time as each text converts. If btnHotKey4 holds text that
                    // is not a number, slots 0 to 2 already hold the new values, slots 3 to 7 keep
                    // the old ones, and neither grid is read. Conversion uses the current culture,
                    // so the decimal separator must match the system setting.
                    FcSetParamterData.fHotKeyA[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyA[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyA[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyA[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyA[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyA[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyA[7] = Convert.ToDouble(btnHotKey8.Text);

                    // Trigger code 0, 1 or 2 comes from the continuous, pulse or toggle radio
                    // button, tested in that order. If none of the three is checked, iTriggerModeA
                    // keeps the value it had before this save.
                    if (rdbTransitionContinuous.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeA = 0;
                    }
                    else if (rdbTransitionPulse.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeA = 1;
                    }
                    else if (rdbTransitionToggle.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeA = 2;
                    }

                    // The list is rebuilt from the grid, so it mirrors the grid row for row. An
                    // empty grid leaves an empty list.
                    List<TransitionData> lTransitionDataList = new List<TransitionData>();
                    // Each grid row supplies one TransitionData. Cells 0 to 2 are the A level,
                    // width and slew and cells 3 to 5 are the B level, width and slew, so the
                    // grid's column order must match this mapping.
                    for (int i = 0; i < grdTransition.RowCount; i++)
                    {
                        TransitionData transitionData = new TransitionData();
                        // A null or empty cell throws, which stops the save through the outer
                        // catch before the list is replaced.
                        transitionData.fLevelA = Convert.ToDouble(grdTransition.Rows[i].Cells[0].Value.ToString());
                        // Width and slew are stored exactly as typed; in this mode no transition
                        // value is limited to a range.
                        transitionData.fWidthA = Convert.ToDouble(grdTransition.Rows[i].Cells[1].Value.ToString());
                        transitionData.fSlewA = Convert.ToDouble(grdTransition.Rows[i].Cells[2].Value.ToString());

                        transitionData.fLevelB = Convert.ToDouble(grdTransition.Rows[i].Cells[3].Value.ToString());
                        transitionData.fWidthB = Convert.ToDouble(grdTransition.Rows[i].Cells[4].Value.ToString());
                        transitionData.fSlewB = Convert.ToDouble(grdTransition.Rows[i].Cells[5].Value.ToString());

                        lTransitionDataList.Add(transitionData);
                    }
                    // Clear followed by AddRange keeps the same list object in the store and only
                    // replaces its contents, so code holding a reference to lTransitionDataListA
                    // sees the new rows.
                    FcSetParamterData.lTransitionDataListA.Clear();
                    FcSetParamterData.lTransitionDataListA.AddRange(lTransitionDataList);

                    // Scan rows map cells 0 to 4 to start, stop, step, delay and loop count, in
                    // that order.
                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        // The loop count is parsed as a whole number, so text such as "2.5" throws
                        // a FormatException and ends the save. The four double fields accept the
                        // same text.
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    // The scan list is replaced only after the transition list has been stored. A
                    // failure in the scan grid therefore leaves the new transition rows and the
                    // old scan rows in place.
                    FcSetParamterData.lScanDataListA.Clear();
                    FcSetParamterData.lScanDataListA.AddRange(lScanDataList);
                }
                //恒压
                else if (btnCV.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // Same layout as the constant-current branch, but written to fHotKeyV, so each
                    // mode keeps its own set of eight hot-key values.
                    FcSetParamterData.fHotKeyV[0] = Convert.ToDouble(btnHotKey1.Text);
                    FcSetParamterData.fHotKeyV[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyV[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyV[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyV[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyV[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyV[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyV[7] = Convert.ToDouble(btnHotKey8.Text);

                    // Voltage mode keeps its own trigger code in iTriggerModeV, apart from the
                    // codes of the other modes.
                    if (rdbTransitionContinuous.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeV = 0;
                    }
                    else if (rdbTransitionPulse.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeV = 1;
                    }
                    else if (rdbTransitionToggle.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeV = 2;
                    }

                    // The transition and scan grids are shared by every mode. Their contents are
                    // filed under whichever mode is highlighted at save time, here the V lists, so
                    // the grids must show that mode's rows when the save runs.
                    List<TransitionData> lTransitionDataList = new List<TransitionData>();
                    for (int i = 0; i < grdTransition.RowCount; i++)
                    {
                        TransitionData transitionData = new TransitionData();
                        transitionData.fLevelA = Convert.ToDouble(grdTransition.Rows[i].Cells[0].Value.ToString());
                        transitionData.fWidthA = Convert.ToDouble(grdTransition.Rows[i].Cells[1].Value.ToString());
                        transitionData.fSlewA = Convert.ToDouble(grdTransition.Rows[i].Cells[2].Value.ToString());

                        transitionData.fLevelB = Convert.ToDouble(grdTransition.Rows[i].Cells[3].Value.ToString());
                        transitionData.fWidthB = Convert.ToDouble(grdTransition.Rows[i].Cells[4].Value.ToString());
                        transitionData.fSlewB = Convert.ToDouble(grdTransition.Rows[i].Cells[5].Value.ToString());

                        lTransitionDataList.Add(transitionData);
                    }
                    // The voltage transition list is replaced only once every row has converted.
                    FcSetParamterData.lTransitionDataListV.Clear();
                    FcSetParamterData.lTransitionDataListV.AddRange(lTransitionDataList);

                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    FcSetParamterData.lScanDataListV.Clear();
                    FcSetParamterData.lScanDataListV.AddRange(lScanDataList);
                }
                //恒功率
                else if (btnCW.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // Power mode writes fHotKeyW with no range check; only the resistance branch
                    // limits values.
                    FcSetParamterData.fHotKeyW[0] = Convert.ToDouble(btnHotKey1.Text);
                    FcSetParamterData.fHotKeyW[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyW[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyW[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyW[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyW[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyW[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyW[7] = Convert.ToDouble(btnHotKey8.Text);

                    // Power mode stores its trigger code in iTriggerModeW using the same 0/1/2
                    // mapping.
                    if (rdbTransitionContinuous.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeW = 0;
                    }
                    else if (rdbTransitionPulse.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeW = 1;
                    }
                    else if (rdbTransitionToggle.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeW = 2;
                    }

                    // Transition rows for power mode use the same six-column mapping and go into
                    // lTransitionDataListW.
                    List<TransitionData> lTransitionDataList = new List<TransitionData>();
                    for (int i = 0; i < grdTransition.RowCount; i++)
                    {
                        TransitionData transitionData = new TransitionData();
                        transitionData.fLevelA = Convert.ToDouble(grdTransition.Rows[i].Cells[0].Value.ToString());
                        transitionData.fWidthA = Convert.ToDouble(grdTransition.Rows[i].Cells[1].Value.ToString());
                        transitionData.fSlewA = Convert.ToDouble(grdTransition.Rows[i].Cells[2].Value.ToString());

                        transitionData.fLevelB = Convert.ToDouble(grdTransition.Rows[i].Cells[3].Value.ToString());
                        transitionData.fWidthB = Convert.ToDouble(grdTransition.Rows[i].Cells[4].Value.ToString());
                        transitionData.fSlewB = Convert.ToDouble(grdTransition.Rows[i].Cells[5].Value.ToString());

                        lTransitionDataList.Add(transitionData);
                    }
                    FcSetParamterData.lTransitionDataListW.Clear();
                    FcSetParamterData.lTransitionDataListW.AddRange(lTransitionDataList);

                    // Scan rows for power mode use the same five-column mapping and go into
                    // lScanDataListW.
                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    FcSetParamterData.lScanDataListW.Clear();
                    FcSetParamterData.lScanDataListW.AddRange(lScanDataList);
                }
                //恒电阻
                else if (btnCR.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // fTemp holds each converted value so it can be clamped before it is stored.
                    // Resistance mode is the only branch that limits values to a range.
                    double fTemp = 0.0f;
                    // The CR value radio button chooses both the target array and the limits. When
                    // it is checked, hot keys go to fHotKeyR and are limited by
                    // FcMaxMinValue.fMinRes and fMaxRes. Otherwise they go to fHotKeyRVD and are
                    // limited by edtVDValue's ValueMin and ValueMax.
                    if (rdbCRValue.Checked == true)
                    {
                        // Worked clamp: if the limits were 0.05 and 7500, text "9000" would store
                        // 7500, "0.01" would store 0.05, and "120" would store 120 unchanged. The
                        // upper bound is tested first.
                        fTemp = Convert.ToDouble(btnHotKey1.Text);
                        // Both comparisons are strict, so a value exactly on a limit takes the
                        // else branch and is stored as typed.
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[0] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[0] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[0] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey2.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[1] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[1] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[1] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey3.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[2] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[2] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[2] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey4.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[3] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[3] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[3] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey5.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[4] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[4] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[4] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey6.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[5] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[5] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[5] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey7.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[6] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[6] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[6] = fTemp;
                        }

                        // The eighth slot ends the value-mode block; fHotKeyRVD is not touched on
                        // this path.
                        fTemp = Convert.ToDouble(btnHotKey8.Text);
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            FcSetParamterData.fHotKeyR[7] = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            FcSetParamterData.fHotKeyR[7] = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyR[7] = fTemp;
                        }
                    }
                    else
                    {
                        // Here the limits are read live from the edtVDValue editor, so they follow
                        // whatever range that editor holds at save time. fHotKeyR is not touched
                        // on this path.
                        fTemp = Convert.ToDouble(btnHotKey1.Text);
                        // With an editor range of 1 to 10, text "12" stores 10 and "0.5" stores 1.
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[0] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[0] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[0] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey2.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[1] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[1] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[1] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey3.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[2] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[2] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[2] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey4.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[3] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[3] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[3] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey5.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[4] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[4] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[4] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey6.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[5] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[5] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[5] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey7.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[6] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[6] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[6] = fTemp;
                        }

                        fTemp = Convert.ToDouble(btnHotKey8.Text);
                        if (fTemp > edtVDValue.ValueMax)
                        {
                            FcSetParamterData.fHotKeyRVD[7] = edtVDValue.ValueMax;
                        }
                        else if (fTemp < edtVDValue.ValueMin)
                        {
                            FcSetParamterData.fHotKeyRVD[7] = edtVDValue.ValueMin;
                        }
                        else
                        {
                            FcSetParamterData.fHotKeyRVD[7] = fTemp;
                        }
                    }

                    // The resistance trigger code is set after the hot keys, so a failing hot-key
                    // text leaves iTriggerModeR unchanged.
                    if (rdbTransitionContinuous.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeR = 0;
                    }
                    else if (rdbTransitionPulse.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeR = 1;
                    }
                    else if (rdbTransitionToggle.Checked == true)
                    {
                        FcSetParamterData.iTriggerModeR = 2;
                    }

                    // Only the A and B levels are clamped; widths and slews are stored as typed.
                    // The limits here are always fMinRes and fMaxRes, whichever CR radio button is
                    // checked.
                    List<TransitionData> lTransitionDataList = new List<TransitionData>();
                    for (int i = 0; i < grdTransition.RowCount; i++)
                    {
                        TransitionData transitionData = new TransitionData();

                        // fTemp is reused for every clamped cell, overwriting the last hot-key
                        // value it held.
                        fTemp = Convert.ToDouble(grdTransition.Rows[i].Cells[0].Value.ToString());
                        // If fMaxRes were 100 and the level cell read "250", fLevelA would become
                        // 100, while fWidthA would still take column 1 as typed.
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            transitionData.fLevelA = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            transitionData.fLevelA = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            transitionData.fLevelA = fTemp;
                        }
                        transitionData.fWidthA = Convert.ToDouble(grdTransition.Rows[i].Cells[1].Value.ToString());
                        transitionData.fSlewA = Convert.ToDouble(grdTransition.Rows[i].Cells[2].Value.ToString());

                        fTemp = Convert.ToDouble(grdTransition.Rows[i].Cells[3].Value.ToString());
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            transitionData.fLevelB = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            transitionData.fLevelB = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            transitionData.fLevelB = fTemp;
                        }
                        transitionData.fWidthB = Convert.ToDouble(grdTransition.Rows[i].Cells[4].Value.ToString());
                        transitionData.fSlewB = Convert.ToDouble(grdTransition.Rows[i].Cells[5].Value.ToString());

                        lTransitionDataList.Add(transitionData);
                    }
                    FcSetParamterData.lTransitionDataListR.Clear();
                    FcSetParamterData.lTransitionDataListR.AddRange(lTransitionDataList);

                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();

                        // Scan start and stop are clamped to the resistance limits in the same
                        // way.
                        fTemp = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            scanData.fStart = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            scanData.fStart = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            scanData.fStart = fTemp;
                        }

                        fTemp = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        if (fTemp > FcMaxMinValue.fMaxRes)
                        {
                            scanData.fStop = FcMaxMinValue.fMaxRes;
                        }
                        else if (fTemp < FcMaxMinValue.fMinRes)
                        {
                            scanData.fStop = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            scanData.fStop = fTemp;
                        }

                        // Step, delay and loop count are stored unclamped, so a step larger than
                        // the clamped start-to-stop span is kept as entered.
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    FcSetParamterData.lScanDataListR.Clear();
                    FcSetParamterData.lScanDataListR.AddRange(lScanDataList);
                }
                else if (btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // LED voltage mode stores only hot keys and scan rows. No trigger code or
                    // transition list is saved, so the transition grid and trigger radio buttons
                    // are ignored here and in the two LED branches below.
                    FcSetParamterData.fHotKeyLedV[0] = Convert.ToDouble(btnHotKey1.Text);
                    FcSetParamterData.fHotKeyLedV[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyLedV[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyLedV[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyLedV[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyLedV[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyLedV[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyLedV[7] = Convert.ToDouble(btnHotKey8.Text);

                    // LED voltage scan rows are stored without any range limit.
                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    // The scan list is replaced in place, as in the other modes.
                    FcSetParamterData.lScanDataListLedV.Clear();
                    FcSetParamterData.lScanDataListLedV.AddRange(lScanDataList);
                }
                //恒电流
                else if (btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // LED current mode writes its own hot-key array, fHotKeyLedA, with no
                    // clamping.
                    FcSetParamterData.fHotKeyLedA[0] = Convert.ToDouble(btnHotKey1.Text);
                    FcSetParamterData.fHotKeyLedA[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyLedA[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyLedA[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyLedA[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyLedA[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyLedA[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyLedA[7] = Convert.ToDouble(btnHotKey8.Text);

                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    // Only the LED current scan list changes in this branch.
                    FcSetParamterData.lScanDataListLedA.Clear();
                    FcSetParamterData.lScanDataListLedA.AddRange(lScanDataList);
                }
                //LED系数
                else if (btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // LED coefficient mode stores hot keys and scan rows the same way, into
                    // fHotKeyLedCoef and lScanDataListLedCoef.
                    FcSetParamterData.fHotKeyLedCoef[0] = Convert.ToDouble(btnHotKey1.Text);
                    FcSetParamterData.fHotKeyLedCoef[1] = Convert.ToDouble(btnHotKey2.Text);
                    FcSetParamterData.fHotKeyLedCoef[2] = Convert.ToDouble(btnHotKey3.Text);
                    FcSetParamterData.fHotKeyLedCoef[3] = Convert.ToDouble(btnHotKey4.Text);
                    FcSetParamterData.fHotKeyLedCoef[4] = Convert.ToDouble(btnHotKey5.Text);
                    FcSetParamterData.fHotKeyLedCoef[5] = Convert.ToDouble(btnHotKey6.Text);
                    FcSetParamterData.fHotKeyLedCoef[6] = Convert.ToDouble(btnHotKey7.Text);
                    FcSetParamterData.fHotKeyLedCoef[7] = Convert.ToDouble(btnHotKey8.Text);

                    List<CScanData> lScanDataList = new List<CScanData>();
                    for (int i = 0; i < grdScan.RowCount; i++)
                    {
                        CScanData scanData = new CScanData();
                        scanData.fStart = Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString());
                        scanData.fStop = Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString());
                        scanData.fStep = Convert.ToDouble(grdScan.Rows[i].Cells[2].Value.ToString());
                        scanData.fDelay = Convert.ToDouble(grdScan.Rows[i].Cells[3].Value.ToString());
                        scanData.iLoop = Convert.ToInt32(grdScan.Rows[i].Cells[4].Value.ToString());

                        lScanDataList.Add(scanData);
                    }
                    FcSetParamterData.lScanDataListLedCoef.Clear();
                    FcSetParamterData.lScanDataListLedCoef.AddRange(lScanDataList);
                }
            }
            catch (Exception ex)
            {
                // The message of the first failing conversion is shown and nothing is rethrown.
                // Callers such as SaveCurrentSet therefore carry on as if the save had finished.
                MessageBox.Show(ex.Message);
            }
        }
        //将当前设置的参数保存到配置文件中
        private void SaveCurrentSet()
        {
            // The quick-set, program, battery and pass/fail data are saved in this order.
            // Quick-set errors are shown inside SaveFastSet and do not stop the later saves.
            SaveFastSet();
            // These run only after SaveFastSet returns, and SaveFastSet returns normally even when
            // its conversion failed.
            SaveProgramData();
            SaveBatteryData();
            SaveGONGData();
        }

        //判断通讯是否成功
        private bool IsCommunicationSuccess()
        {
            // Returns false when the remote-control command reports Fail or any step throws.
            // Otherwise it returns true, even when the identity query does not report Success.
            try
            {
                 // This 255-byte buffer receives the identity reply; its size matches the count
                 // decoded below.
                 byte[] bTemp = new byte[255];
                 //远程控制
                 if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "SYST:REM") == (int)Error.Fail)
                 {
                     // Only an explicit Fail result counts as failure; any other return value lets
                     // the check continue.
                     return false;
                 }
                 //获取型号
                 Array.Clear(bTemp, 0, bTemp.Length);
                 // The model is read only on a Success result. On any other result the enabled
                 // states and the type list stay as they were, and the method still returns true.
                 if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "*idn?", bTemp) == (int)Error.Success)
                 {
                     // The whole buffer is decoded with the system default encoding. Unused zero
                     // bytes become '\0' characters, which Trim('\0') strips before whitespace is
                     // trimmed and the reply is split on commas. A reply with fewer than two
                     // fields makes sTemp[1] throw, and the catch turns that into false.
                     string[] sTemp = System.Text.Encoding.Default.GetString(bTemp, 0, 255).Trim('\0').Trim().Split(',');
                     // FbLED is true only when the second field equals IT8912E exactly, case
                     // included. For example, a reply "A,IT8912E,B,C" sets it, while
                     // "A,IT8912,B,C" clears it.
                     FbLED = sTemp[1].Trim().Equals("IT8912E");
                     // The LED mode buttons, LED measurement fields and LED range switch with its
                     // labels are usable only when FbLED is true.
                     btnLedVolt.Enabled = FbLED;
                     btnLedCurr.Enabled = FbLED;
                     btnLedCoef.Enabled = FbLED;
                     edtMeasureLV.Enabled = FbLED;
                     lblMeasureLV.Enabled = FbLED;
                     edtMeasureLA.Enabled = FbLED;
                     lblMeasureLA.Enabled = FbLED;
                     edtMeasureLC.Enabled = FbLED;
                     switchLEDHighLowRange.Enabled = FbLED;
                     lblLedHighRange.Enabled = FbLED;
                     lblLEDLowRange.Enabled = FbLED;
                     // The CR LED switch, the CR value and VD radio buttons, and the current
                     // rise/fall time group take the opposite state, so they are usable only on
                     // other models.
                     switchCRLED.Enabled = !FbLED;
                     rdbCRValue.Enabled = !FbLED;
                     rdbCRVD.Enabled = !FbLED;
                     grpCurrentRiseFallTime.Enabled = !FbLED;
                     // Clearing first means repeated checks do not add duplicate entries to the
                     // pass/fail type column.
                     colGoNGType.Items.Clear();
                     colGoNGType.Items.Add("V");
                     colGoNGType.Items.Add("I");
                     colGoNGType.Items.Add("R");
                     colGoNGType.Items.Add("W");
                     // The three LED types follow the four base types, so the list holds seven
                     // entries on the LED model and four otherwise.
                     if (FbLED == true)
                     {
                         colGoNGType.Items.Add("LV");
                         colGoNGType.Items.Add("LA");
                         colGoNGType.Items.Add("LC");
                     }
                 }
            }
            catch (Exception err)
            {
                // Any exception is reported to the user and the connection is treated as failed.
                MessageBox.Show(err.Message);
                return false;
            }
            // Reached once the remote-control command has not failed, whether or not the identity
            // was read.
            return true;
        }
        #endregion
    }
}
