/*
 * Main form for one instrument address. It builds the form, applies UI text from a language file,
 * and brings the instrument on and off line. It also handles the input, sense, short, LED range
 * and operating-mode controls. Most instrument calls here are bracketed by
 * GlobalVariable.LockSession.WaitOne and Set, the same lock the scan and program threads take.
 * FbInitSet makes the switch handlers skip sending while switches are set by code. Limits read
 * from the instrument go into FcMaxMinValue and reach the controls through
 * SetControlParamterRange, and closing stops the worker threads before the input is turned off.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using System.Data.OleDb;
using System.Globalization;

namespace IT8912
{
	/// <summary>
	/// UI Form class
	/// </summary>
	public partial class IT8912Form : Form
    {

        #region UI Language
        /// <summary>
        /// Loads the text table for sLanguage from Config\Language.xml under the startup folder and
        /// writes it to each caption, column header and menu item listed. A missing file shows a
        /// message and leaves FlanguageList unchanged. A null table relabels nothing. If a key
        /// lookup throws, the catch shows the message and the controls after that key keep their
        /// old text.
        /// </summary>
        public void UpdateUILanguage(string sLanguage)
        {
            try
            {
                string fileName = Application.StartupPath + "\\Config\\Language.xml";

                if (!File.Exists(fileName))
                {
                    MessageBox.Show("Language.xml isn't Exists!");
                    return;
                }

                // FlanguageList is also read later for the Run, Stop, DownLoad and
                // CommunicationError texts, so the loaded table has to hold those keys.
                FlanguageList = ReadUILanguage(fileName, sLanguage);
                if (FlanguageList != null)
                {
                    //机具公用部分
                    btnOnLine.Text = FlanguageList["OnLine"];
                    btnOffLine.Text = FlanguageList["OffLine"];
                    btnQueryData.Text = FlanguageList["DataQuery"];
                    btnClearProtect.Text = FlanguageList["ClearProtect"];
                    btnLoadParamter.Text = FlanguageList["LoadParamter"];
                    btnSaveParamter.Text = FlanguageList["SaveParamter"];
                    lblInputOn.Text = FlanguageList["InputOn"];
                    lblInputOff.Text = FlanguageList["InputOff"];
                    lblShortOn.Text = FlanguageList["ShortOn"];
                    lblShortOff.Text = FlanguageList["ShortOff"];
                    lblSenseOn.Text = FlanguageList["SenseOn"];
                    lblSenseOff.Text = FlanguageList["SenseOff"];
                    lblSenseOn.Text = FlanguageList["SenseOn"];
                    lblLedHighRange.Text = FlanguageList["LEDHighRange"];
                    lblLEDLowRange.Text = FlanguageList["LEDLowerRange"];
                    lblResHighRange.Text = FlanguageList["ResHighRange"];
                    lblResLowRange.Text = FlanguageList["ResLowerRange"];
                    lblCRLedOn.Text = FlanguageList["CRLEDOn"];
                    lblCRLedOff.Text = FlanguageList["CRLEDOff"];

                    btnSetRange.Text = FlanguageList["Range"];
                    btnCC.Text = FlanguageList["CC"];
                    btnCV.Text = FlanguageList["CV"];
                    btnCR.Text = FlanguageList["CR"];
                    btnCW.Text = FlanguageList["CW"];

                    tabFastSet.Text = FlanguageList["FastSet"];
                    grpHotKey.Text = FlanguageList["HotKey"];
                    grpCurrentRiseFallTime.Text = FlanguageList["CurrentRiseFallTime"];
                    btnCurrRiseFall.Text = FlanguageList["Set"];
                    lblCurrUpTime.Text = FlanguageList["Up"];
                    lblCurrDownTime.Text = FlanguageList["Down"];
                    lblCurrPSTime.Text = FlanguageList["PS"];
                    btnReadBack.Text = FlanguageList["ReadBack"];
                    btnClear.Text = FlanguageList["Clear"];

                    grpTransition.Text = FlanguageList["Transition"];
                    grdTransition.Columns[0].HeaderText = FlanguageList["LevelA"];
                    // Units are appended after the translated word, so the language entries carry
                    // only the word.
                    grdTransition.Columns[1].HeaderText = FlanguageList["WidthA"] + "(S)";
                    grdTransition.Columns[2].HeaderText = FlanguageList["SlewA"] + "(A/uS)";
                    grdTransition.Columns[3].HeaderText = FlanguageList["LevelB"];
                    grdTransition.Columns[4].HeaderText = FlanguageList["WidthB"] + "(S)"; ;
                    grdTransition.Columns[5].HeaderText = FlanguageList["SlewB"] + "(A/uS)";
                    btnTransitionAdd.Text = FlanguageList["Add"];
                    btnTransitionDelete.Text = FlanguageList["Delete"];
                    btnTransTrig.Text = FlanguageList["Trig"];
                    grpTriggerMode.Text = FlanguageList["TriggerMode"];
                    rdbTransitionContinuous.Text = FlanguageList["Continuous"];
                    rdbTransitionPulse.Text = FlanguageList["Pulse"];
                    rdbTransitionToggle.Text = FlanguageList["Toggle"];
                    grpTriggerRate.Text = FlanguageList["TriggerRate"];
                    rdbTransitionHighRate.Text = FlanguageList["HighRate"];
                    rdbTransitionLowRate.Text = FlanguageList["LowRate"];
                    btnTransitionDownLoad.Text = FlanguageList["DownLoad"];

                    grpScan.Text = FlanguageList["Scan"];
                    grdScan.Columns[0].HeaderText = FlanguageList["Start"];
                    grdScan.Columns[1].HeaderText = FlanguageList["Stop"];
                    grdScan.Columns[2].HeaderText = FlanguageList["Step"];
                    grdScan.Columns[3].HeaderText = FlanguageList["Delay"] + "(S)"; ;
                    grdScan.Columns[4].HeaderText = FlanguageList["Loop"];
                    btnScanAdd.Text = FlanguageList["Add"];
                    btnScanDelete.Text = FlanguageList["Delete"];
                    btnScanRun.Text = FlanguageList["Run"];

                    tabProgram.Text = FlanguageList["Program"];
                    grdProgram.Columns[0].HeaderText = FlanguageList["Step"];
                    grdProgram.Columns[1].HeaderText = FlanguageList["Value"];
                    grdProgram.Columns[2].HeaderText = FlanguageList["Delay"];
                    grdProgram.Columns[3].HeaderText = FlanguageList["Unit"];
                    grdProgram.Columns[4].HeaderText = FlanguageList["Slew"] + "(A/uS)";
                    btnProgramAdd.Text = FlanguageList["Add"];
                    btnProgramDelete.Text = FlanguageList["Delete"];
                    btnProgramInsert.Text = FlanguageList["Insert"];
                    btnProgramDownLoad.Text = FlanguageList["DownLoad"];
                    btnProgramImport.Text = FlanguageList["Import"];
                    btnProgramExport.Text = FlanguageList["Export"];
                    btnProgramRun.Text = FlanguageList["Run"];
                    grpRunTimes.Text = FlanguageList["RunTimes"];
                    rdbRunTimesOnce.Text = FlanguageList["Once"];
                    rdbRunTimesRepeat.Text = FlanguageList["Repeat"];
                    rdbRunTimesCustom.Text = FlanguageList["Custom"];
                    ckxRunSequencefromPC.Text = FlanguageList["RunSequencefromPC"];

                    grpListSaveArea.Text = FlanguageList["ListSaveArea"];
                    lblListFileIndex.Text = FlanguageList["FileIndex"];
                    btnListLoad.Text = FlanguageList["Load"];
                    grpListRate.Text = FlanguageList["TriggerRate"];
                    rdbListHighRate.Text = FlanguageList["HighRate"];
                    rdbListLowRate.Text = FlanguageList["LowRate"];

                    tabGONG.Text = FlanguageList["GONG"];
                    grdGONG.Columns[0].HeaderText = FlanguageList["Step"];
                    grdGONG.Columns[1].HeaderText = FlanguageList["Short"];
                    grdGONG.Columns[2].HeaderText = FlanguageList["Mode"];
                    grdGONG.Columns[3].HeaderText = FlanguageList["Set"] + "(A/V/Ω/W)";
                    grdGONG.Columns[4].HeaderText = FlanguageList["Measure"] + "(A/V/Ω/W)";
                    grdGONG.Columns[5].HeaderText = FlanguageList["Type"];
                    grdGONG.Columns[6].HeaderText = FlanguageList["Max"] + "(A/V/Ω/W)";
                    grdGONG.Columns[7].HeaderText = FlanguageList["Min"] + "(A/V/Ω/W)"; ;
                    grdGONG.Columns[8].HeaderText = FlanguageList["Delay"] + "(S)";
                    grdGONG.Columns[9].HeaderText = FlanguageList["PASS"];
                    btnGONGAdd.Text = FlanguageList["Add"];
                    btnGONGDelete.Text = FlanguageList["Delete"];
                    btnGONGInsert.Text = FlanguageList["Insert"];
                    btnGoNGImport.Text = FlanguageList["Import"];
                    btnGoNGExport.Text = FlanguageList["Export"];
                    btnGONGRun.Text = FlanguageList["Run"];
                    popResume.Text = FlanguageList["Resume"];
                    popZoomOut.Text = FlanguageList["ZoomOut"];
                    popZoomIn.Text = FlanguageList["ZoomIn"];
                    popPartialZoom.Text = FlanguageList["PartialZoom"];
				    // Both plot context menus get the same four zoom texts.
				    popCurrentMenuResume.Text=FlanguageList["Resume"];
					popCurrentMenuZoomOut.Text=FlanguageList["ZoomOut"];
					popCurrentMenuZoomIn.Text=FlanguageList["ZoomIn"];
				    popCurrentMenuZoomBox.Text=FlanguageList["PartialZoom"];

				    tabBattery.Text = FlanguageList["Battery"];
                    grpBatteryStopCondition.Text = FlanguageList["StopCondition"];
                    rdbStopVoltage.Text = FlanguageList["StopVoltage"];
                    rdbStopCapability.Text = FlanguageList["StopCapability"];
                    rdbStopTime.Text = FlanguageList["StopTime"];
                    grpDischargeCondition.Text = FlanguageList["DischargeCondition"];
                    grdBattery.Columns[0].HeaderText = FlanguageList["Step"];
                    grdBattery.Columns[1].HeaderText = FlanguageList["Value"];
                    grdBattery.Columns[2].HeaderText = FlanguageList["Delay"] + "(S)";
                    btnBatteryAdd.Text = FlanguageList["Add"];
                    btnBatteryDelete.Text = FlanguageList["Delete"];
                    btnBatteryInsert.Text = FlanguageList["Insert"];
                    btnBatteryImport.Text = FlanguageList["Import"];
                    btnBatteryExport.Text = FlanguageList["Export"];
                    btnBatteryRun.Text = FlanguageList["Run"];
                    lblDischargeTime.Text = FlanguageList["DischargeTime"];
                    lblDischargeCapability.Text = FlanguageList["DischargeCapability"];
                    ckxBatteryLoop.Text = FlanguageList["Loop"];
                    lblSaveInterval.Text = FlanguageList["SaveInterval"];
                    
				}
            }
            catch (Exception MyException)
            {
                MessageBox.Show(MyException.Message);
            }
        }
        #endregion

        #region Form Close
        /// <summary>
        /// Does nothing while btnOffLine is disabled. Otherwise it aborts the measuring, scan,
        /// program, GoNG and battery threads first, then switches the input off and returns the
        /// instrument to local mode.
        /// </summary>
        public void CloseForm()
        {
            if (btnOffLine.Enabled == false)
            {
                return;
            }

            //以下判断线程是否在运行，若是在运行则暂停
            CloseMeasureDataThread();
            CloseScanThread();
            CloseProgramThread();
            CloseGoNGThread();
            CloseBatteryThread();
            try
            {
                GlobalVariable.LockSession.WaitOne();
            
                // Input off ("0") is sent before local mode, both within one hold of the lock.
                IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "0");
                IteVirtualLayerClass.IteLoad_LocalMode(FiHardwareAddr);
            
            }
            finally 
            {
                GlobalVariable.LockSession.Set();
            }
        }
        #endregion

        #region Form Loadn
        /// <summary>
        /// Construct Function
        /// Call Intialize UI Function
        /// </summary>
        public IT8912Form(int iHardwareAddr,CMeasureData MeasureData,bool bSingle)
        {
            // FsDecimalPoint and FsCSV are overwritten further down from system settings.
            FsFuncMode = "FIX";
            FsDecimalPoint = ".";
            FsBatteryTableName = "";
            FsCSV = ',';
            InitializeComponent();
            FiHardwareAddr = iHardwareAddr;

            //初始化机具公用的成员变量
            //PC获取的最大最小值是一起返回的，赋值给结构体成员变量
            FcMaxMinValue = new CMaxMinValue();
            FcMeasureData = MeasureData;
            FcSetParamterData = new CSetParamter();
            // The list file index combo starts with its first entry selected.
            cbxListFileIndex.SelectedIndex = 0;
            FbSingle = bSingle;
           
            // With bSingle false, the PC sequence option, list save area, list rate, transition
            // group and battery tab are turned off. The run-state methods touch
            // ckxRunSequencefromPC and grpListSaveArea only when FbSingle is set, so they stay
            // off.
            if (bSingle == false)
            {
                ckxRunSequencefromPC.Enabled = false;
                grpListSaveArea.Enabled = false;
                grpListRate.Enabled = false;
                grpTransition.Enabled = false;
                tabBattery.Visible = false;
            }

            //设置曲线的RingBuffer个数
            pltVoltage.get_Channel(0).RingBufferSize = 10000;
            pltCurrent.get_Channel(0).RingBufferSize = 10000;
            
            //获取系统小数点分隔符的方法
            FsDecimalPoint = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            //获取系统的分隔符的方法
            System.Text.StringBuilder LocaleString = new System.Text.StringBuilder(255);
            // The buffer holds up to 255 characters, and the first character of the returned text
            // becomes FsCSV.
            GetLocaleInfo(2048, 12, LocaleString, 255);
            string sLocaleString = LocaleString.ToString();
            FsCSV = sLocaleString[0];
            LinkToAccessDatabase();
        }

        #endregion

        #region Page Layout Event

        /// <summary>
        /// Window Load Event
        /// </summary>
        /// <remarks>
        /// Initialize member FbInitSet
        /// </remarks>
        private void IT8912Form_Load(object sender, EventArgs e)
        {
            // Setting FbInitSet makes the switch handlers below return at once, so switch states
            // set while loading are not sent. btnCC_Click clears it after its own change to the
            // short switch.
            FbInitSet = true;
        }

        private void panPlotArea_Resize(object sender, EventArgs e)
        {
            // The voltage plot takes half the plot area's height; a 600-pixel panel gives it 300.
            pltVoltage.Height = this.panPlotArea.Height / 2;
        }
        #endregion
        #region Action Event

        #region OnLine Event

        /// <summary>
        /// Communication is checked first. Online mode is then set before GetMachineInitStatus runs
        /// and is undone if that fails. The measurement thread starts only after both succeed.
        /// </summary>
        private void btnOnLine_Click(object sender, EventArgs e)
        {
            if (IsCommunicationSuccess() == false)
            {
                // A failed check changes nothing else on the form.
                MessageBox.Show(FlanguageList["CommunicationError"]);
                return;
            }
            SetOnLineMode(true);
            if (GetMachineInitStatus() == false)
            {
                SetOnLineMode(false);
                return;
            }
            StartReadMeasureDataThread();
  
        }

        private void switchInputOnOff_OnChange(object sender, EventArgs e)
        {
            // Skipped while FbInitSet is true, so a state change made by code sends nothing.
            if (FbInitSet == true)
            {
                return;
            }
            try
            {
                GlobalVariable.LockSession.WaitOne();
            
                // Active sends "1" to switch the input on; otherwise "0" is sent.
                if (switchInputOnOff.Active == true)
                {
                    IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "1");
                }
                else
                {
                    IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "0");
                }
            }
            catch (Exception MyException)
            {
                MessageBox.Show(MyException.Message);
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        private void switchSenseOnOff_OnChange(object sender, EventArgs e)
        {
            if (FbInitSet == true)
            {
                return;
            }
            try
            {
                GlobalVariable.LockSession.WaitOne();
                // Remote sense follows the switch, with "1" for on and "0" for off.
                if (switchSenseOnOff.Active == true)
                {
                    IteVirtualLayerClass.IteLoad_SetRemoteSense(FiHardwareAddr, "1");
                }
                else
                {
                    IteVirtualLayerClass.IteLoad_SetRemoteSense(FiHardwareAddr, "0");
                }
            }
            catch( Exception MyException )
            {
                MessageBox.Show(MyException.Message);
            }
            finally 
            {
                GlobalVariable.LockSession.Set();
            }
        }

        /// <summary>
        /// Sends INP:SHOR with the new switch state and then updates the range controls.
        /// </summary>
        private void switchShortOnOff_OnChange(object sender, EventArgs e)
        {
            if (FbInitSet == true)
            {
                return;
            }
            try
            {
                GlobalVariable.LockSession.WaitOne();
                if (switchShortOnOff.Active == true)
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 1");
                }
                else
                {
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");
                }
                // In CC, CV and CW the range button and its edit box follow the short switch:
                // disabled while shorted and enabled when released. In CR and LED modes they keep
                // the state btnCC_Click gave them.
                if ((btnCR.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground &&
                    btnLedVolt.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground &&
                    btnLedCurr.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground &&
                    btnLedCoef.ColorTable != DevComponents.DotNetBar.eButtonColor.MagentaWithBackground))
                {
                    btnSetRange.Enabled = (!switchShortOnOff.Active);
                    this.edtSetRange.Enabled = (!switchShortOnOff.Active);
                }
            }
            catch (Exception MyException)
            {
                MessageBox.Show(MyException.Message);
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
	    }

        private void switchLEDHighLowRange_OnChange(object sender, EventArgs e)
        {
            if (FbInitSet == true)
            {
                return;
            }
            try
            {
                // The current settings are saved before the range changes, because the LED limits
                // and set values are then read again into FcMaxMinValue.
                SaveCurrentSet();
                GlobalVariable.LockSession.WaitOne();
                if (switchLEDHighLowRange.Active == true)
                {
                    IteVirtualLayerClass.IteLoad_SetLedRange(FiHardwareAddr, "1");
                }
                else
                {
                    IteVirtualLayerClass.IteLoad_SetLedRange(FiHardwareAddr, "0");
                }
                // One 255-byte buffer serves all nine queries and is cleared before each one, so
                // bytes of a longer earlier reply cannot trail the new one. Replies are decoded,
                // trimmed of NULs, and have their point replaced by FsDecimalPoint so
                // Convert.ToSingle parses them in the current culture; 0.5 becomes 0,5 under a
                // comma culture.
                byte[] b = new byte[255];
                string ssQuery = "";
                Array.Clear(b, 0, b.Length);
                // For voltage, current and coefficient alike, MAX and MIN give the limits and an
                // empty argument gives the present set value. A failed or empty reply leaves the
                // old value in place.
                if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MAX", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        this.FcMaxMinValue.fMaxLedVolt = Convert.ToSingle(ssQuery);
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MIN", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        // Each minimum is stored 0.01 above the reply, so a reply of 0.1 is kept
                        // as 0.11.
                        this.FcMaxMinValue.fMinLedVolt = Convert.ToSingle(ssQuery) + 0.01f;
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        FcMaxMinValue.fSetLedVolt = Convert.ToSingle(ssQuery);
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MAX", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        this.FcMaxMinValue.fMaxLedCurr = Convert.ToSingle(ssQuery);
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MIN", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        this.FcMaxMinValue.fMinLedCurr = Convert.ToSingle(ssQuery) + 0.01f;
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        FcMaxMinValue.fSetLedCurr = Convert.ToSingle(ssQuery);
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MAX", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        this.FcMaxMinValue.fMaxLedCoef = Convert.ToSingle(ssQuery);
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MIN", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        this.FcMaxMinValue.fMinLedCoef = Convert.ToSingle(ssQuery) + 0.01f;
                    }
                }
                Array.Clear(b, 0, b.Length);
                if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "", b) == (int)Error.Success)
                {
                    ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                    ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                    if (ssQuery != "")
                    {
                        FcMaxMinValue.fSetLedCoef = Convert.ToSingle(ssQuery);
                    }
                }
                // Runs after all nine queries, so the controls get the new limits and set values
                // together.
                SetControlParamterRange();
            }
            catch (Exception MyException)
            {
                MessageBox.Show(MyException.Message);
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        #endregion

        #region CC/CV/CR/CW Event

        /// <summary>
        /// Shared click handler of the mode buttons; the sender's Tag picks the mode: 1 CURRENT, 2
        /// VOLT, 3 RES, 4 POW, and 5 to 7 LED. A Tag that converts to any other number sends no
        /// FUNC command, and a null Tag converts to 0.
        /// </summary>
        private void btnCC_Click(object sender, EventArgs e)
        {
            // The present settings are saved before anything about the mode changes.
            SaveCurrentSet();
            ClearOperationModeStatue();
            // FbInitSet is raised while the short switch is reset, so switchShortOnOff_OnChange
            // does not send INP:SHOR a second time.
            FbInitSet = true;
            try
            {
                GlobalVariable.LockSession.WaitOne();
            
                if (switchShortOnOff.Active == true)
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
            ((DevComponents.DotNetBar.ButtonX)sender).ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            // The sender now carries MagentaWithBackground, the colour other methods test to find
            // the current mode. Its Tag picks the FUNC command.
            int iTag = Convert.ToInt32(((DevComponents.DotNetBar.ButtonX)sender).Tag);
            try
            {
                GlobalVariable.LockSession.WaitOne();
            
                switch (iTag)
                {
                    case 1:
                        {
                            // On a failed write the handler shows the error and returns. The
                            // finally still releases the lock, but the enable changes and
                            // SetControlParamterRange below are skipped while the button stays
                            // marked.
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC CURRENT") == (int)Error.Fail)
                            {
                                MessageBox.Show(FlanguageList["CommunicationError"]);
                                return;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC VOLT") == (int)Error.Fail)
                            {
                                MessageBox.Show(FlanguageList["CommunicationError"]);
                                return;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC RES") == (int)Error.Fail)
                            {
                                MessageBox.Show(FlanguageList["CommunicationError"]);
                                return;
                            }
                            break;
                        }
                    case 4:
                        {
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC POW") == (int)Error.Fail)
                            {
                                MessageBox.Show(FlanguageList["CommunicationError"]);
                                return;
                            }
                            break;
                        }
                    // Tags 5 to 7 all send FUNC LED. Which LED quantity is being set is known from
                    // which of the three buttons is marked.
                    case 5:
                    case 6:
                    case 7:
                        {
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC LED") == (int)Error.Fail)
                            {
                                MessageBox.Show(FlanguageList["CommunicationError"]);
                                return;
                            }
                            break;
                        }
                }
            }
            finally 
            {
                GlobalVariable.LockSession.Set();
            }
            //根据模式设置CR中电阻和电导状态的Enable
            rdbCRValue.Enabled = (iTag == 3);
            // Only CR (Tag 3) enables the two CR radio buttons and disables the range button and
            // box; every other Tag does the reverse.
            rdbCRVD.Enabled = (iTag == 3);
            btnSetRange.Enabled = !(iTag == 3);
            this.edtSetRange.Enabled = !(iTag == 3);
            
            SetControlParamterRange();
        }
       
        #endregion CC/CV/CR/CW Event

        #region 机具公用部分

        /// <summary>
        /// Returns the run features to idle: the transition trigger is hidden, the download button
        /// is shown again, and scan, program and GoNG are reset through their run-state methods.
        /// The worker threads are aborted only after that, and online mode is switched off last.
        /// </summary>
        private void UnLinkDevice()
        {
            SaveCurrentSet();
            ClearOperationModeStatue();
            // The list run is stopped only when ledLIST shows it active.
            if (ledLIST.Active == true)
            {
                StopListRun();
            }
            btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnTransTrig.Visible = false;
            btnTransitionDownLoad.Text = FlanguageList["DownLoad"];
            btnTransitionDownLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnTransitionDownLoad.Visible = true;
            SetDyncRunFormStatue(false);

            btnScanRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnScanRun.Text = FlanguageList["Run"];
            SetScanRunFormStatue(false);
         
            btnProgramRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnProgramRun.Text = FlanguageList["Run"];
            SetProgramRunFormStatue(false);

            btnGONGRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnGONGRun.Text = FlanguageList["Run"];
            SetGoNGRunFormStatue(false);
              
            //关闭线程
            CloseMeasureDataThread();
            CloseScanThread();
            CloseProgramThread();
            CloseGoNGThread();
            CloseBatteryThread();
  
            SetOnLineMode(false);
        }

        private void btnOffLine_Click(object sender, EventArgs e)
        {
            // UnLinkDevice saves again itself. After it, local mode is requested under the lock,
            // and a failure only shows a message.
            SaveCurrentSet();
            UnLinkDevice();
            try
            {
                GlobalVariable.LockSession.WaitOne();
            
                if (IteVirtualLayerClass.IteLoad_LocalMode(FiHardwareAddr) == (int)Error.Fail)
                {
                    MessageBox.Show(FlanguageList["CommunicationError"]);
                }
            }
            finally 
            {
                GlobalVariable.LockSession.Set();
            }
        }
        #endregion

        #endregion

        #region General Function

        /// <summary>
        /// Lowers any stored level above fMaxValue to the maximum. This covers the eight hot-key
        /// captions, both level columns of grdTransition, the start and stop of grdScan, the
        /// program values, and the GoNG set value of rows whose mode column equals sType. The
        /// 0.0001 margin keeps values that exceed the maximum only by rounding from being
        /// rewritten.
        /// </summary>
        private void JudgeAndSetFormRangeValue(string sType, double fMaxValue)
        {
            try
            {
                if (Convert.ToDouble(btnHotKey1.Text) > (fMaxValue + 0.0001))
                {
                    // Hot keys are written with one decimal, so a maximum of 30 turns 35 into
                    // 30.0.
                    btnHotKey1.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey2.Text) > fMaxValue)
                {
                    btnHotKey2.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey3.Text) > fMaxValue)
                {
                    btnHotKey3.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey4.Text) > fMaxValue)
                {
                    btnHotKey4.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey5.Text) > fMaxValue)
                {
                    btnHotKey5.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey6.Text) > fMaxValue)
                {
                    btnHotKey6.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey7.Text) > fMaxValue)
                {
                    btnHotKey7.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                if (Convert.ToDouble(btnHotKey8.Text) > fMaxValue)
                {
                    btnHotKey8.Text = string.Format("{0:F1}", (fMaxValue + 0.0001));
                }
                for (int i = 0; i < grdTransition.Rows.Count; i++)
                {
                    // Empty cells are skipped. A null cell value throws on ToString, and the catch
                    // shows it, leaving the remaining rows unchecked.
                    if (grdTransition.Rows[i].Cells[0].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(grdTransition.Rows[i].Cells[0].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdTransition.Rows[i].Cells[0].Value = fMaxValue.ToString();
                        }
                    }
                    if (grdTransition.Rows[i].Cells[3].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(grdTransition.Rows[i].Cells[3].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdTransition.Rows[i].Cells[3].Value = fMaxValue.ToString();
                        }
                    }
                }
                for (int i = 0; i < grdScan.Rows.Count; i++)
                {
                    if (grdScan.Rows[i].Cells[0].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(grdScan.Rows[i].Cells[0].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdScan.Rows[i].Cells[0].Value = fMaxValue.ToString();
                        }
                    }
                    if (grdScan.Rows[i].Cells[1].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(grdScan.Rows[i].Cells[1].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdScan.Rows[i].Cells[1].Value = fMaxValue.ToString();
                        }
                    }
                }
                for (int i = 0; i < grdProgram.Rows.Count; i++)
                {
                    if (grdProgram.Rows[i].Cells[1].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdProgram.Rows[i].Cells[1].Value = fMaxValue.ToString();
                        }
                    }
                }
                // GoNG rows are clamped only when their mode text matches sType, since each row
                // carries its own mode.
                for (int i = 0; i < grdGONG.Rows.Count; i++)
                {
                    if (grdGONG.Rows[i].Cells[2].Value.ToString() == sType)
                    {
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > fMaxValue + 0.0001)
                        {
                            grdGONG.Rows[i].Cells[3].Value = fMaxValue.ToString();
                        }
                    }
                }

            }
            catch (Exception MyException)
            {
                MessageBox.Show(MyException.Message);
            }
        }

        /// <summary>
        /// Reads the CR maximum, minimum and present set value into FcMaxMinValue, then saves the
        /// settings and applies the control ranges. It takes no LockSession itself. The minimum is
        /// stored 0.01 above the reply, and SaveProgramData clamps CR list values to this range.
        /// </summary>
        private void ReadAndChangeResRange()
        {
            //查询负载的最大值和最小值
            byte[] b = new byte[255];
            string ssQuery = "";
            // Replies are handled as in the LED queries: the buffer is cleared between reads, NULs
            // are trimmed, and the point is swapped for FsDecimalPoint before parsing.
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES? MAX", b) == (int)Error.Success)
            {
                ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                if (ssQuery != "")
                {
                    this.FcMaxMinValue.fMaxRes = Convert.ToSingle(ssQuery);
                }
            }
            Array.Clear(b, 0, b.Length);
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES? MIN", b) == (int)Error.Success)
            {
                ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                if (ssQuery != "")
                {
                    this.FcMaxMinValue.fMinRes = Convert.ToSingle(ssQuery) + 0.01f;
                }
            }
            Array.Clear(b, 0, b.Length);
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES?", b) == (int)Error.Success)
            {
                ssQuery = System.Text.Encoding.Default.GetString(b, 0, 255).Trim('\0');
                ssQuery = ssQuery.Replace(".", FsDecimalPoint);
                if (ssQuery != "")
                {
                    FcMaxMinValue.fSetRes = Convert.ToSingle(ssQuery);
                }
            }
            SaveCurrentSet();
            SetControlParamterRange();
        }

        #endregion
    }
}
