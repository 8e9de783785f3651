/*
 * Downloads and runs three kinds of sequence on the instrument at FiHardwareAddr, all driven from
 * grids on this form: list steps from grdProgram, battery discharge steps from grdBattery, and
 * GoNG test steps from grdGONG. Every instrument exchange is bracketed by WaitOne and Set on the
 * shared GlobalVariable.LockSession, with Set in a finally block, and every number sent has
 * FsDecimalPoint replaced by "." first. Battery and GoNG grids are parsed into lists on
 * FcSetParamterData. BatteryThread then steps through a battery list on a worker thread and pushes
 * each value and row back to the form through Invoke. The methods named with "Thread" are those
 * UI-side updates. Each Set...RunFormStatue method enables or disables the same large group of
 * controls together as a run starts or stops.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace IT8912
{
    public partial class IT8912Form : Form
    {

        #region 顺序功能
        // 設定List模式重複執行次數
        private void SetListCount()
        {
            // The radio buttons choose the repeat count sent to the instrument: once gives 1,
            // repeat gives 65535, and otherwise the number typed in edtRunTimes is used.
            int iLoopCount =1;

            if (rdbRunTimesOnce.Checked == true)
                iLoopCount = 1;
            else if (rdbRunTimesRepeat.Checked == true)
                iLoopCount = 65535;
            else
                iLoopCount = edtRunTimes.Value;

            // No catch here, so a failed write propagates to the caller, but the finally block
            // still releases the session.
            try
            {
                GlobalVariable.LockSession.WaitOne();
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:COUN " + iLoopCount.ToString());
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }
        // 設定List模式重複執行step次數
        private void SetListStepCount()
        {
            // Every grid row becomes one list step, so the step count must match the rows
            // SetListData downloads.
            int iStepCount = grdProgram.Rows.Count;

            // Any failure of the write is swallowed, so the caller cannot tell whether the step
            // count reached the instrument.
            try
            {
                GlobalVariable.LockSession.WaitOne();
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:STEP " + iStepCount.ToString());
            }
            catch
            {
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }
        /// <summary>
        /// Reads the current range back from the instrument and sends it unchanged as the list
        /// range, so the list runs in whatever range the load is in now.
        /// </summary>
        private void SetListRange()
        {
            // The 255-byte buffer receives the range text. It is zeroed first so the trailing NULs
            // can be trimmed off after the call.
            byte[] Buffer = new byte[255];
            System.Array.Clear(Buffer, 0, Buffer.Length);
            try
            {
                GlobalVariable.LockSession.WaitOne();
                // The range is written only when the query returns Error.Success and yields
                // non-empty text. Otherwise the list range is left as it was.
                if (IteVirtualLayerClass.IteLoad_GetCurrRange(FiHardwareAddr, "", Buffer) == (int)Error.Success)
                {
                    String sTemp = System.Text.Encoding.Default.GetString(Buffer, 0, 255).Trim('\0');
                    if (sTemp != "")
                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:RANG " + sTemp);
                }
            }
            catch
            {
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }
        // 設定List模式資料
        private void SetListData()
        {
            // Sends each grid row as one list step. Steps are numbered from 1 on the instrument,
            // while grid rows start at 0.
            double dTimeTemp = 0;

            // The progress bar counts rows and is set to the step number after each step, so it
            // reaches Maximum on the last row.
            pgbDownList.Visible = true;
            pgbDownList.Value = 0;
            pgbDownList.Maximum = grdProgram.RowCount;
            
            // The lock is taken and released once per row, so other users of the session can get
            // in between steps.
            for (int iIndex = 1; iIndex <= grdProgram.RowCount; iIndex++)
            {
                try
                {
                    GlobalVariable.LockSession.WaitOne();
                    // 電壓
                    String sValue = grdProgram.Rows[iIndex - 1].Cells[1].Value.ToString();
                    // Converts a locale-formatted number to dot notation. For example, with a
                    // comma as FsDecimalPoint, "2,5" becomes "2.5".
                    sValue = sValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteLoad_SetListVolt(FiHardwareAddr, iIndex.ToString(), sValue);
                    System.Threading.Thread.Sleep(20);
                    // 時間
                    sValue = grdProgram.Rows[iIndex - 1].Cells[2].Value.ToString();
                    String sTimeUnit = grdProgram.Rows[iIndex - 1].Cells[3].Value.ToString();
                    // Column 2 holds the duration and column 3 its unit. "H" multiplies by 3600,
                    // "M" by 60, and any other unit leaves the value as seconds. For example, 1.5
                    // with "M" gives 90.
                    dTimeTemp = Convert.ToDouble(sValue);
                    if (sTimeUnit == "H")
                        dTimeTemp *= 3600;
                    else  if (sTimeUnit == "M")
                        dTimeTemp *= 60;
                    // The duration is clamped to the width limits in FcMaxMinValue, so a value
                    // outside them is silently replaced by the nearest limit.
                    if (dTimeTemp < FcMaxMinValue.fTranCurrentMinWidth)
                        dTimeTemp = FcMaxMinValue.fTranCurrentMinWidth;
                    else if (dTimeTemp > FcMaxMinValue.fTranCurrentMaxWidth)
                        dTimeTemp = FcMaxMinValue.fTranCurrentMaxWidth;
                    // The double is turned back into text in the current culture, so the decimal
                    // separator has to be replaced again before sending.
                    sValue = dTimeTemp.ToString();
                    sValue = sValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteLoad_SetListWidth(FiHardwareAddr, iIndex.ToString(), sValue);
                    System.Threading.Thread.Sleep(20);
                    // slew
                    sValue = grdProgram.Rows[iIndex - 1].Cells[4].Value.ToString();
                    sValue = sValue.Replace(FsDecimalPoint, ".");
                    // Slew is sent as a raw command, with the step number and the value separated
                    // by a comma.
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:SLEW " + iIndex + "," + sValue);
                    System.Threading.Thread.Sleep(20);
                    pgbDownList.Value = iIndex;
                }
                finally
                {
                    GlobalVariable.LockSession.Set();
                }
            }

            pgbDownList.Visible = false;
        }
        // 結束List模式
        private void StopListRun()
        {
            // Returns the run button to its idle look and text. RunProgramListMode checks the Flat
            // color table to tell whether a list is running, so resetting it here marks the run as
            // stopped.
            btnProgramRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnProgramRun.Text = FlanguageList["Run"];
            try
            {
                GlobalVariable.LockSession.WaitOne();
                // Putting the instrument back into fixed mode ends the list, and FsFuncMode is
                // updated to match.
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC:MODE FIX");
                FsFuncMode = "FIX";

                FbListRun = false;
                switchShortOnOff.Enabled = true;
                
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
            
            // The rest of the form is re-enabled only after the session lock has been released.
            SetProgramRunFormStatue(false);
        }
        // 執行List模式
        private void StartListRun()
        {
            // Changes only the button and form state. Nothing is sent to the instrument here.
            btnProgramRun.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnProgramRun.Text = FlanguageList["Stop"];
            SetProgramRunFormStatue(true);
        }
        // 執行List模式
        private void RunProgramListMode()
        {
            // The button acts as a toggle: a Flat color table means a list is running, so a click
            // stops it instead.
            if (btnProgramRun.ColorTable == DevComponents.DotNetBar.eButtonColor.Flat)
            {
                StopListRun();
                return;
            }
            // While btnClearProtect is enabled, the run is refused and the ProtectCantRun message
            // is shown.
            if (btnClearProtect.Enabled == true)
            {
                MessageBox.Show(FlanguageList["ProtectCantRun"]);
                return;
            }
            try
            {
                GlobalVariable.LockSession.WaitOne();
                // Short is switched off on the instrument first. The switch control is then
                // updated while FbInitSet is true, the same bracket UpdateOperationModeThread uses
                // around its switch change.
                FbInitSet = true;

                if (switchShortOnOff.Active == true)
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");
                    switchShortOnOff.Active = false;
                }
                FbInitSet = false;
                // The order is list mode, then bus as the trigger source, then the trigger itself.
                // The trigger is sent last so it acts on the list configuration just selected.
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC:MODE LIST");
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "TRIG:SOUR BUS");
                IteVirtualLayerClass.IteLoad_SetTrigger(FiHardwareAddr);
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }

            // The UI is switched to the running state only after the commands were written. If a
            // write throws, the form stays idle.
            btnProgramRun.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnProgramRun.Text = FlanguageList["Stop"];
            FsFuncMode = "LIST";

            switchShortOnOff.Enabled = false;
            SetProgramRunFormStatue(true);
            // The input is opened after the lock is released, as the last step.
            OpenInput();
        }
        #endregion

        #region 電池放電
        // 設定電池放電資料
        private void BatteryAddRow()
        {
            // A new row takes the full-scale value of the mode whose button is selected (magenta: CC, CV, CR or
            // CW) and a default delay of 60.
            int iIndex = grdBattery.Rows.Add();

            if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxCurrent;
            else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxVoltage;
            else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxRes;
            else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxPower;
            grdBattery.Rows[iIndex].Cells[2].Value = 60;
        }

        // 將Battery數值排序
        private void SortBattery()
        {
            // Renumbers the first column 1..n as text, so step numbers stay continuous after rows
            // are inserted or deleted.
            for (int iIndex = 1; iIndex <= grdBattery.Rows.Count; iIndex++)
                grdBattery.Rows[iIndex-1].Cells[0].Value = iIndex.ToString();
        }
        /// <summary>
        /// Enables the controls for true and disables them for false: the whole group is locked
        /// while a battery run is active.
        /// </summary>
        private void SetBatteryRunFormStatue(bool bRun)
        {
            btnCC.Enabled = !bRun;
            btnCV.Enabled = !bRun;
            btnCR.Enabled = !bRun;
            btnCW.Enabled = !bRun;
            // The LED mode buttons and range switch are handled only when FbLED is set. The rise
            // and fall time group is handled only when it is not.
            if (FbLED)
            {
                btnLedVolt.Enabled = !bRun;
                btnLedCurr.Enabled = !bRun;
                btnLedCoef.Enabled = !bRun;
                switchLEDHighLowRange.Enabled = !bRun;
            }
            // In CR mode btnSetRange is left as it is, so the run neither enables nor disables it.
            if (btnCR.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                btnSetRange.Enabled = !bRun;
            knobSetValue.Enabled = !bRun;
            btnTransitionDownLoad.Enabled = !bRun;
            btnScanRun.Enabled = !bRun;

            grpHotKey.Enabled = !bRun;
            btnBatteryAdd.Enabled = !bRun;
            btnBatteryInsert.Enabled = !bRun;
            btnBatteryDelete.Enabled = !bRun;
            btnBatteryImport.Enabled = !bRun;
            btnBatteryExport.Enabled = !bRun;
            grdBattery.Enabled = !bRun;
            btnProgramDownLoad.Enabled = !bRun;
            btnProgramRun.Enabled = !bRun;
            btnListLoad.Enabled = !bRun;
            btnGONGRun.Enabled = !bRun;
            btnLoadParamter.Enabled = !bRun;
            btnSaveParamter.Enabled = !bRun;
            switchShortOnOff.Enabled = !bRun;
            grpBatteryStopCondition.Enabled = !bRun;
            ckxBatteryLoop.Enabled = !bRun;
            btnQueryData.Enabled = !bRun;
            edtSaveIntervalTime.Enabled = !bRun;
            if (!FbLED)
                grpCurrentRiseFallTime.Enabled = !bRun;
        }
        // 匯入Battery模式檔案
        private bool ImportBatteryCSV(DataGridView dv, string filename)
        {
            // The file is opened read-only while still allowing others to read it, and decoded as
            // ASCII. If it cannot be opened, the grid is not touched.
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                sr = new System.IO.StreamReader(fs, System.Text.Encoding.ASCII);
            }
            catch (Exception ex)
            {
                // The open error text is shown as is, and false tells the caller nothing was
                // imported.
                MessageBox.Show(ex.Message);
                return false;
            }

            string strLineValue = "";
            string[] aryLineData = null;
            int iLine = 1;
            int iColumn = 0;
            // The grid is emptied before reading, so a successful import replaces every existing
            // row.
            dv.Rows.Clear();

            try
            {
                // The two file fields go to grid columns 1 and 2, the value and the delay. Column
                // 0 is left for the step number.
                int iEndColumn = 2;
                int iStartColumn = 1;
                // -- 讀入內容
                sr.ReadLine();
                while ((strLineValue = sr.ReadLine()) != null)
                {
                    // iLine is the file line number used in the error message.
                    iLine++;

                    // -- 取出資料
                    aryLineData = strLineValue.Split(FsCSV);
                    // 檢查檔案格式是否正確
                    if (aryLineData.Length != 2)
                    {
                        // A line that does not split into exactly two fields stops the import.
                        // Rows already added stay in the grid on this path.
                        MessageBox.Show(FlanguageList["ImportFail"] + "\r\n" + FlanguageList["IncorrectFileFormat"]);
                        return false;
                    }

                    // -- 新增一筆空的
                    int iRowIndex = dv.Rows.Add();
                    // -- 儲存值
                    int iField = 0;
                    iColumn = 0;
                    // iColumn records the grid column being filled, so a parse failure can name
                    // it.
                    for (int DColumnIndex = iStartColumn; DColumnIndex <= iEndColumn; DColumnIndex++)
                    {
                        iColumn = DColumnIndex;
                        string sField = aryLineData[iField++];
                        // The result is discarded: the parse only makes non-numeric text throw.
                        // The cell still stores the original string. For example, "5,abc" on the
                        // third file line reports row 3, column 2.
                        Convert.ToDouble(sField);
                        dv.Rows[iRowIndex].Cells[DColumnIndex].Value = sField;
                    }
                }
                // The reader and stream are closed only when every line has been read.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }
            catch (Exception ex)
            {
                // Any exception while reading or parsing empties the grid and reports the file
                // line and grid column reached.
                dv.Rows.Clear();
                MessageBox.Show(FlanguageList["ImportFail"]+"---" + FlanguageList["Row"] + "[" + iLine.ToString() + "]" + FlanguageList["Column"] + "[" + iColumn.ToString() + "]\r\n" + ex.Message);
                return false;
            }
            
            return true;
        }
        // 依量程硬體能力校正不合理之設定值
        private void AdjustmentBatteryValue()
        {
            // Each value is clamped to the limits of the mode whose button is magenta; rows with an
            // empty value or a missing delay are skipped, and a non-numeric cell ends the pass
            // silently.
            try
            {
                for (int iIndex = 0; iIndex < grdBattery.Rows.Count; iIndex++)
                {
                    if (grdBattery.Rows[iIndex].Cells[1].Value != null && grdBattery.Rows[iIndex].Cells[2].Value != null && grdBattery.Rows[iIndex].Cells[1].Value.ToString() != "")
                    {
                        if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            // In CC mode the limit is written as text, while the other modes write
                            // the number itself. Both forms work, because every reader of these
                            // cells goes through ToString before parsing.
                            if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxCurrent)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxCurrent.ToString();
                            else if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) < FcMaxMinValue.fMinCurrent)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMinCurrent.ToString();
                        }
                        else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxVoltage)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxVoltage;
                            else if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) <  FcMaxMinValue.fMinVoltage)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMinVoltage;
                        }
                        else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxRes)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxRes;
                            else if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) < FcMaxMinValue.fMinRes)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMinRes;
                        }
                        else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) > FcMaxMinValue.fMaxPower)
                                grdBattery.Rows[iIndex].Cells[1].Value = FcMaxMinValue.fMaxPower;
                            else if (Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString()) < FcMaxMinValue.fMinPower )
                                grdBattery.Rows[iIndex].Cells[1].Value =FcMaxMinValue.fMinPower;
                        }
                   }
                }
            }
            catch
            {
            }
        }
        // 結束Battery模式
        private void StopBattery()
        {
            // Resets the run button and controls, stops data saving and the battery timer, and
            // closes the input.
            btnBatteryRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnBatteryRun.Text = FlanguageList["Run"];
            SetBatteryRunFormStatue(false);
            StopDataSave();
            FbRunBattery = false;
            timerBattery.Enabled = false;
            CloseInput();
        }

        // 顯示當前執行進度
        private void updateBatteryRowThread(int iRow)
        {
            // iRow is the 1-based step counter from BatteryThread, so 0 is ignored and row iRow -
            // 1 is highlighted.
            if (iRow == 0)
                return;
            if (grdBattery.Rows[iRow - 1] == null)
                return;
            try
            {
                // Selecting the row and scrolling it to the top show the step now running. Any
                // failure here is swallowed.
                grdBattery.Rows[iRow - 1].Selected = true;
                grdBattery.FirstDisplayedScrollingRowIndex = iRow - 1;
            }
            catch
            {
            }
        }
        // Battery放電模式執行緒
        private void BatteryThread(object obj)
        {
            // The outer catch ends the thread quietly whatever is thrown inside it.
            try
            {
                // obj must be a CBatteryThreadData. Any other type throws at the cast, and the
                // thread exits through the outer catch.
                CBatteryThreadData cThreadData = (CBatteryThreadData)obj;

                // When bLoop is set, the whole list is replayed forever. That branch has no exit
                // of its own and ends only when an exception reaches the outer catch.
                if (cThreadData.bLoop == true)
                {
                    while (true)
                    {
                        // The counter restarts at 1 on each pass, so the highlighted row wraps
                        // back to the first step.
                        int iCountor = 1;
                        foreach (CBatteryData cBatteryData in cThreadData.lBatteryDataList)
                        {
                            try
                            {
                                // The lock is held only for the command write and released before
                                // the UI update and the sleep, so the session is not blocked
                                // during the step delay.
                                GlobalVariable.LockSession.WaitOne();
                                string ssetValue = cBatteryData.fValue.ToString();
                                ssetValue = ssetValue.Replace(FsDecimalPoint, ".");
                                // iOperationMode picks the command: 0 current, 1 voltage, 2
                                // resistance, 3 power. Any other value sends nothing, but the step
                                // still updates the UI and waits.
                                switch (cThreadData.iOperationMode)
                                {
                                    case 0:
                                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + ssetValue);
                                        break;
                                    case 1:
                                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + ssetValue);
                                        break;
                                    case 2:
                                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + ssetValue);
                                        break;
                                    case 3:
                                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + ssetValue);
                                        break;
                                }
                            }
                            finally
                            {
                                GlobalVariable.LockSession.Set();
                            }

                            // Invoke runs the updates on the UI thread and waits for them to
                            // finish. When the method already runs on the UI thread,
                            // InvokeRequired is false and no update is made.
                            if (this.InvokeRequired)
                            {
                                UpdateSetValue setvalue = new UpdateSetValue(this.updateSetValueThread);
                                this.Invoke(setvalue, new object[] { cBatteryData.fValue });
                            }
                            if (this.InvokeRequired)
                            {
                                UpdateCurrentRow setRow = new UpdateCurrentRow(this.updateBatteryRowThread);
                                this.Invoke(setRow, new object[] { iCountor });
                            }
                            iCountor++;
                            // fDelay is in seconds. It is scaled to milliseconds and truncated, so
                            // 2.5 gives 2500 ms and 0.0004 gives 0 ms.
                            Thread.Sleep((int)(cBatteryData.fDelay * 1000));

                        }
                    }
                }
                else
                {
                    // With bLoop off, the list is played once and the thread returns after the
                    // last delay.
                    int iCountor = 1;
                    foreach (CBatteryData cBatteryData in cThreadData.lBatteryDataList)
                    {
                        try
                        {
                            GlobalVariable.LockSession.WaitOne();
                            string ssetValue = cBatteryData.fValue.ToString();
                            ssetValue = ssetValue.Replace(FsDecimalPoint, ".");
                            switch (cThreadData.iOperationMode)
                            {
                                case 0:
                                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + ssetValue);
                                    break;
                                case 1:
                                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + ssetValue);
                                    break;
                                case 2:
                                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + ssetValue);
                                    break;
                                case 3:
                                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + ssetValue);
                                    break;
                            }
                        }
                        finally
                        {
                            GlobalVariable.LockSession.Set();

                        }

                        if (this.InvokeRequired)
                        {
                            UpdateSetValue setvalue = new UpdateSetValue(this.updateSetValueThread);
                            this.Invoke(setvalue, new object[] { cBatteryData.fValue });
                        }
                        if (this.InvokeRequired)
                        {
                            UpdateCurrentRow setRow = new UpdateCurrentRow(this.updateBatteryRowThread);
                            this.Invoke(setRow, new object[] { iCountor });
                        }
                        iCountor++;
                        Thread.Sleep((int)(cBatteryData.fDelay * 1000));
                    }
                }
            }
            catch
            {
 
            }
        }
        
        // 結束Battery放電模式執行緒
        private void CloseBatteryThread()
        {
            // Aborts the running thread and drops the reference, so a later run has to create a
            // new thread.
            if (FBatteryThread != null)
            {
                FBatteryThread.Abort();
                FBatteryThread = null;
            }
        }
        // 儲存Battery資料
        private void SaveBatteryData()
        {
            try
            {
                // The stop condition is coded 0 for voltage, 1 for capacity and 2 for time. If
                // none of the radios is checked, the previous code is kept.
                if (rdbStopVoltage.Checked == true)
                    FcSetParamterData.iStopCondition = 0;
                else if (rdbStopCapability.Checked == true)
                    FcSetParamterData.iStopCondition = 1;
                else if (rdbStopTime.Checked == true)
                    FcSetParamterData.iStopCondition = 2;
                FcSetParamterData.fStopVoltage = edtStopVoltage.Value;
                FcSetParamterData.fStopCapt = edtStopCapability.Value;
                // The hour, minute and second fields are cast to int, which drops any fraction.
                FcSetParamterData.iStopTimeH = (int)edtStopTimeH.Value;
                FcSetParamterData.iStopTimeM = (int)edtStopTimeM.Value;
                FcSetParamterData.iStopTimeS = (int)edtStopTimeS.Value;

                // The rows go into the list of the mode whose button is magenta, so each mode
                // keeps its own saved battery steps.
                if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    System.Collections.Generic.List<CBatteryData> lBatteryDataList = new System.Collections.Generic.List<CBatteryData>();
                    for (int iIndex = 0; iIndex < grdBattery.RowCount; iIndex++)
                    {
                        CBatteryData BData = new CBatteryData();
                        BData.fValue = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString());
                        BData.fDelay = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[2].Value.ToString());
                        lBatteryDataList.Add(BData);
                    }
                    // The new list is fully built before the stored list is cleared. A cell that
                    // fails to parse throws before this point, so the stored list is left
                    // unchanged. The stop settings above, however, are already written by then.
                    FcSetParamterData.lBatteryDataAList.Clear();
                    FcSetParamterData.lBatteryDataAList.AddRange(lBatteryDataList);
                }
                else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    System.Collections.Generic.List<CBatteryData> lBatteryDataList = new System.Collections.Generic.List<CBatteryData>();
                    for (int iIndex = 0; iIndex < grdBattery.RowCount; iIndex++)
                    {
                        CBatteryData BData = new CBatteryData();
                        BData.fValue = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString());
                        BData.fDelay = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[2].Value.ToString());
                        lBatteryDataList.Add(BData);
                    }
                    FcSetParamterData.lBatteryDataVList.Clear();
                    FcSetParamterData.lBatteryDataVList.AddRange(lBatteryDataList);
                }
                else  if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    System.Collections.Generic.List<CBatteryData> lBatteryDataList = new System.Collections.Generic.List<CBatteryData>();
                    for (int iIndex = 0; iIndex < grdBattery.RowCount; iIndex++)
                    {
                        CBatteryData BData = new CBatteryData();
                        BData.fValue = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString());
                        BData.fDelay = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[2].Value.ToString());
                        lBatteryDataList.Add(BData);
                    }
                    FcSetParamterData.lBatteryDataWList.Clear();
                    FcSetParamterData.lBatteryDataWList.AddRange(lBatteryDataList);
                }
                else  if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    System.Collections.Generic.List<CBatteryData> lBatteryDataList = new System.Collections.Generic.List<CBatteryData>();
                    for (int iIndex = 0; iIndex < grdBattery.RowCount; iIndex++)
                    {
                        CBatteryData BData = new CBatteryData();
                        BData.fValue = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[1].Value.ToString());
                        BData.fDelay = Convert.ToDouble(grdBattery.Rows[iIndex].Cells[2].Value.ToString());
                        lBatteryDataList.Add(BData);
                    }
                    FcSetParamterData.lBatteryDataRList.Clear();
                    FcSetParamterData.lBatteryDataRList.AddRange(lBatteryDataList);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region GoNG模式
        // 新增一筆資料
        private void GoNGAddRow()
        {
            // A new row defaults to no short, CV mode, setting 1, measure 0, judged on "V" between
            // min 1 and max 10, with delay 1 and an empty result.
            int iIndex = grdGONG.Rows.Add();
            grdGONG.Rows[iIndex].Cells[1].Value = false;
            grdGONG.Rows[iIndex].Cells[2].Value = "CV";
            grdGONG.Rows[iIndex].Cells[3].Value = 1;
            grdGONG.Rows[iIndex].Cells[4].Value = 0;
            grdGONG.Rows[iIndex].Cells[5].Value = "V";
            grdGONG.Rows[iIndex].Cells[6].Value = 10;
            grdGONG.Rows[iIndex].Cells[7].Value = 1;
            grdGONG.Rows[iIndex].Cells[8].Value = 1;
            grdGONG.Rows[iIndex].Cells[9].Value = "";
        }
        // 排序GoNG資料
        private void SortGoNG()
        {
            // Renumbers the first column 1..n as text after rows are added, inserted or deleted.
            for (int iIndex = 1; iIndex <= grdGONG.Rows.Count; iIndex++)
                grdGONG.Rows[iIndex-1].Cells[0].Value = iIndex.ToString();
        }

        // 儲存GoNG資料
        private void SaveGONGData()
        {
            try
            {
                // The whole grid is parsed into a new list first, and the stored list is replaced
                // only if every row succeeds.
                System.Collections.Generic.List<CGONGData> lNewList = new System.Collections.Generic.List<CGONGData>();
                for (int iIndex = 0; iIndex < grdGONG.RowCount; iIndex++)
                {
                    CGONGData GData = new CGONGData();
                    // The short column is read with Convert.ToBoolean, so an empty cell counts as
                    // false.
                    GData.bShort = Convert.ToBoolean(grdGONG.Rows[iIndex].Cells[1].Value);
                    GData.sMode = grdGONG.Rows[iIndex].Cells[2].Value.ToString();
                    // Only the CR, LV, LA and LC settings are clamped to their FcMaxMinValue
                    // limits, and the clamped value is written back to the grid. For example, a CR
                    // setting above fMaxRes is saved and shown as fMaxRes. Other modes are stored
                    // as typed.
                    if( GData.sMode == "CR")
                    {
                        Double DData = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[3].Value.ToString());
                        if (DData > FcMaxMinValue.fMaxRes)
                        {
                            DData = FcMaxMinValue.fMaxRes;
                        }
                        else if (DData < FcMaxMinValue.fMinRes)
                        {
                            DData = FcMaxMinValue.fMinRes;
                        }
                        GData.fSetting = DData;
                        grdGONG.Rows[iIndex].Cells[3].Value = DData;
                    }
                    else if (GData.sMode == "LV")
                    {
                        Double DData = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[3].Value.ToString());
                        if (DData > FcMaxMinValue.fMaxLedVolt)
                        {
                            DData = FcMaxMinValue.fMaxLedVolt;
                        }
                        else if (DData < FcMaxMinValue.fMinLedVolt)
                        {
                            DData = FcMaxMinValue.fMinLedVolt;
                        }
                        grdGONG.Rows[iIndex].Cells[3].Value = DData;

                        GData.fSetting = DData;
                    }
                    else if (GData.sMode == "LA")
                    {
                        Double DData = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[3].Value.ToString());
                        if (DData > FcMaxMinValue.fMaxLedCurr)
                        {
                            DData = FcMaxMinValue.fMaxLedCurr;
                        }
                        else if (DData < FcMaxMinValue.fMinLedCurr)
                        {
                            DData = FcMaxMinValue.fMinLedCurr;
                        }
                        grdGONG.Rows[iIndex].Cells[3].Value = DData;
                        GData.fSetting = DData;
                    }
                    else if (GData.sMode == "LC")
                    {
                        Double DData = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[3].Value.ToString());
                        if (DData > FcMaxMinValue.fMaxLedCoef)
                        {
                            DData = FcMaxMinValue.fMaxLedCoef;
                        }
                        else if (DData < FcMaxMinValue.fMinLedCoef)
                        {
                            DData = FcMaxMinValue.fMinLedCoef;
                        }

                        grdGONG.Rows[iIndex].Cells[3].Value = DData;
                        GData.fSetting = DData;
                    }
                    else
                        GData.fSetting = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[3].Value.ToString());
                    // Column 5 names the quantity to judge, columns 6 and 7 give the pass window,
                    // and column 8 gives the step delay.
                    GData.sType = grdGONG.Rows[iIndex].Cells[5].Value.ToString();
                    GData.fMax = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[6].Value.ToString());
                    GData.fMin = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[7].Value.ToString());
                    GData.fDelay = Convert.ToDouble(grdGONG.Rows[iIndex].Cells[8].Value.ToString());
                    lNewList.Add(GData);
                }
                // The stored GoNG list is replaced only after every row has parsed. On failure,
                // the message is shown and the old list stays.
                FcSetParamterData.lGoNGDataList.Clear();
                FcSetParamterData.lGoNGDataList.AddRange(lNewList);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Locks the same group of controls for a GoNG run as for a battery run. It also disables
        /// btnBatteryRun, so a battery run cannot start during the test.
        /// </summary>
        private void SetGoNGRunFormStatue(bool bRun)
        {
            btnCC.Enabled = !bRun;
            btnCV.Enabled = !bRun;
            btnCR.Enabled = !bRun;
            btnCW.Enabled = !bRun;
            if (FbLED)
            {
                btnLedVolt.Enabled = !bRun;
                btnLedCurr.Enabled = !bRun;
                btnLedCoef.Enabled = !bRun;
                switchLEDHighLowRange.Enabled = !bRun;
            }
            if (btnCR.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                btnSetRange.Enabled = !bRun;
            knobSetValue.Enabled = !bRun;
            btnTransitionDownLoad.Enabled = !bRun;

            grpHotKey.Enabled = !bRun;
            btnListLoad.Enabled = !bRun;
            btnProgramDownLoad.Enabled = !bRun;
            btnProgramRun.Enabled = !bRun;
            btnGONGAdd.Enabled = !bRun;
            btnGONGInsert.Enabled = !bRun;
            btnGONGDelete.Enabled = !bRun;
            grdGONG.Enabled = !bRun;
            btnLoadParamter.Enabled = !bRun;
            btnSaveParamter.Enabled = !bRun;
            btnGoNGImport.Enabled = !bRun;
            btnGoNGExport.Enabled = !bRun;
            switchShortOnOff.Enabled = !bRun;
            btnBatteryRun.Enabled = !bRun;
            if (!FbLED)
                grpCurrentRiseFallTime.Enabled = !bRun;
        }
        // 更新操作模式與設定值
        private void UpdateOperationModeThread(string sMode, double fValue, bool bShort)
        {
            // All mode buttons are cleared first so only the mode of this step ends up magenta.
            ClearOperationModeStatue();
            // An unknown mode leaves no button magenta and stores no set value, but the range
            // update and knob position below still run.
            if (sMode == "CV")
            {
                btnCV.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetVoltage = (float)fValue;
            }
            else if (sMode == "CC")
            {
                btnCC.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetCurrent = (float)fValue;
            }
            else if (sMode == "CR")
            {
                btnCR.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetRes = (float)fValue;
            }
            else if (sMode == "CW")
            {
                btnCW.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetPower = (float)fValue;
            }
            else if (sMode == "LV")
            {
                btnLedVolt.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetLedVolt = (float)fValue;
            }
            else if (sMode == "LA")
            {
                btnLedCurr.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetLedCurr = (float)fValue;
            }
            else if (sMode == "LC")
            {
                btnLedCoef.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
                FcMaxMinValue.fSetLedCoef = (float)fValue;
            }
            // The switch is changed only when it differs from the step's short flag, with
            // FbInitSet held true during the change.
            if (switchShortOnOff.Active != bShort)
            {
                FbInitSet = true;
                switchShortOnOff.Active = bShort;
                FbInitSet = false;
            }
            // The control range is refreshed for the new mode before the knob position is set, so
            // the position is applied against that mode's range.
            SetControlParamterRange();
            knobSetValue.Position = fValue;
        }
        // 更新GoNG量測值與判定結果
        private void UpdateGoNGMeasureValueThread(string sMode, int iRow)
        {
            try
            {
                // sMode here is the step's judge type from column 5. It selects which measured
                // quantity is copied into column 4. Any other type leaves the cell as it was.
                if (sMode == "V")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fVoltage;
                else if (sMode == "I")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fCurrent;
                else if (sMode == "R")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fResistance;
                else if (sMode == "W")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fPower;
                else if (sMode == "LV")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fLedVoltage;
                else if (sMode == "LA")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fLedCurrent;
                else if (sMode == "LC")
                    grdGONG.Rows[iRow].Cells[4].Value = FcMeasureData.fLedCoer;

                Double DMeasure = Convert.ToDouble(grdGONG.Rows[iRow].Cells[4].Value);
                Double DMax = Convert.ToDouble(grdGONG.Rows[iRow].Cells[6].Value);
                Double DMin = Convert.ToDouble(grdGONG.Rows[iRow].Cells[7].Value);
                // The window is inclusive at both ends. With min 1 and max 10, a reading of 10
                // gives PASS and 10.01 gives NOPASS.
                if (DMeasure >= DMin && DMeasure <= DMax)
                    grdGONG.Rows[iRow].Cells[9].Value = FlanguageList["PASS"];
                else
                    grdGONG.Rows[iRow].Cells[9].Value = FlanguageList["NOPASS"];
                grdGONG.Rows[iRow].Selected = true;
                grdGONG.FirstDisplayedScrollingRowIndex = iRow;
            }
            catch
            {
            }
        }
        // 結束GoNG模式
        private void updateGongStopThread()
        {
            // Resets the GoNG button and re-enables the form.
            btnGONGRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnGONGRun.Text = FlanguageList["Run"];
            SetGoNGRunFormStatue(false);
            // Only the thread reference is cleared here. Nothing is aborted or joined.
            FGONGThread = null;
        }
        #endregion

    }
}
