/*
 * Shows a grid of several power devices, polls each one's measured voltage and current on a
 * background thread, and lets the user send set values and switch all outputs on or off together.
 * The constructor fills the grid, reads each device's current settings and the switch state, then
 * starts the reader thread. Every device command outside the constructor is bracketed by
 * GlobalVariable.LockSession.WaitOne and Set, so the reader thread, the Set buttons and the on/off
 * switch never send commands at the same time. Logging to a database table is a second path:
 * RunSaveData creates the table, then a timer periodically inserts one row built from the grid's
 * measured columns.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using System.Data.OleDb;

using System.Runtime.InteropServices;
using IT9000InterfaceDll;


namespace IT9000.窗体
{
    public partial class frmMultiDevices : Form
    {               
        /// <summary>
        /// Main window object; supplies the language table, the single-device windows and the main
        /// toolbar buttons that are disabled while saving.
        /// </summary>
        private IT9000 FIT9000=null;
        /// <summary>
        /// Background polling thread; null means not running, which is the guard
        /// StartReadMeasureDataThread checks.
        /// </summary>
        private Thread FReadMeterDataThread = null;
        private String FsDecimalPoint = ".";
        /// <summary>
        /// While true, switchOnOff_OnChange does nothing, so setting the switch from code does not
        /// send commands to the devices.
        /// </summary>
        private bool FbInit = true;
        /// <summary>
        /// Timer that writes one database row per tick; non-null while saving is active.
        /// </summary>
        private System.Threading.Timer FSaveDataThread = null;

        /// <summary>
        /// The three delegates let the reader and timer threads run StopDataSave, the error message
        /// and the grid update on the UI thread through Invoke.
        /// </summary>
        private delegate void DelegateStopDataSave();
        private delegate void UpdateCommnuicationError();
        private delegate void UpdateMeterValue(int iIndex, double v, double a);

        public frmMultiDevices(IT9000 frmMain)
        {
            // The grid columns must exist before AddSetCurrentColumn appends index 6 and before
            // DisplayDeviceList adds rows.
            InitializeComponent();

            try
            {                
                // Must be assigned before the helpers below, which read FIT9000.FlanguageList.
                FIT9000 = frmMain;
                // For example, with a culture whose separator is ',', a reply "12.500" becomes
                // "12,500" and parses to 12.5.
                FsDecimalPoint=System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

                //开启启动画面
                frmSplash frmSplash = new frmSplash(frmMain);
                // Refresh paints the splash right away, because the device I/O below blocks the UI
                // thread until the constructor returns.
                frmSplash.Show();
                frmSplash.Refresh();

                // The order matters: the extra button column, then headers, then one row per
                // device, then remote mode, then the stored set values and switch state, and only
                // then the polling thread. The early steps do not take LockSession, and the reader
                // thread is not yet running while they execute.
                AddSetCurrentColumn();
                //切换界面语言
                UpdateUILanguage();

                //显示所有仪表数据
                DisplayDeviceList();
                //将所有设备设置为远程状态
                SetAllRemote();
                //读取所有仪表的输出电压设定值
                ReadAllDeviceSetValue();
                //开启读取仪表数据的线程
                StartReadMeasureDataThread();
                frmSplash.Close();             
            }
            catch (Exception ex)
            {
                // Any failure in the steps above stops the remaining steps and is shown as a
                // message box.
                MessageBox.Show(ex.Message);
            }
        }

        //切换界面语言
        private void UpdateUILanguage()
        {
            // Without a language table the designer's English texts are kept.
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;

            // A missing key throws, and the empty catch then leaves the remaining texts unchanged.
            try
            {
                colAlias.HeaderText = FIT9000.FlanguageList["Alias"];
                colMeasureV.HeaderText = FIT9000.FlanguageList["MeasureV"];
                colMeasureA.HeaderText = FIT9000.FlanguageList["MeasureA"];
                colSetV.HeaderText = FIT9000.FlanguageList["Voltage"];
                colSetA.HeaderText = FIT9000.FlanguageList["Current"];
                colButtonV.HeaderText = FIT9000.FlanguageList["Set"];
                colButtonV.Text = FIT9000.FlanguageList["Set"];
                lblInputOn.Text = FIT9000.FlanguageList["On"];
                lblInputOff.Text = FIT9000.FlanguageList["Off"];
                lblSaveInterval.Text = FIT9000.FlanguageList["SaveInterval"];
                btnSaveData.Text = FIT9000.FlanguageList["SaveData"];
            }
            catch
            {
            }
        }

        //显示所有仪表数据
        private void DisplayDeviceList()
        {
            try
            {
                // Row i stays tied to list entry i; the reader thread, the Set buttons and the
                // double-click handler all index the device list by grid row.
                foreach (CVirtualDevice virtualDevice in GlobalVariable.g_lDisplayMultiVirtualDeviceList)
                {
                    // The measure and set cells start at 0 until the device is read.
                    int iRow = grdReadTimeData.Rows.Add();
                    grdReadTimeData.Rows[iRow].Cells[0].Value = virtualDevice.sAliasName;
                    grdReadTimeData.Rows[iRow].Cells[1].Value = 0;
                    grdReadTimeData.Rows[iRow].Cells[2].Value = 0;
                    grdReadTimeData.Rows[iRow].Cells[4].Value = 0;
                    grdReadTimeData.Rows[iRow].Cells[5].Value = 0;
                    // Cell 6 belongs to the column added by AddSetCurrentColumn, so the cast below
                    // depends on that column having been added first.
                    grdReadTimeData.Rows[iRow].Cells[6].Value = FIT9000.FlanguageList["Set"];

                    // The current Set button is disabled for PV7600 rows because that model has no
                    // command to set current.
                    DataGridViewDisableButtonCell btnSetCurrent = (DataGridViewDisableButtonCell)grdReadTimeData.Rows[iRow].Cells[6];
                    //PV7600 不存在设置电流的命令
                    if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                        btnSetCurrent.Enabled = false;
                    else
                        btnSetCurrent.Enabled = true;
                }
            }
            catch
            {
            }
        }

        private void updateCommnuicationError()
        {
            // Runs on the UI thread through Invoke, after the reader thread has stopped polling.
            MessageBox.Show(FIT9000.FlanguageList["CommunicationError"]);
        }

        /// <summary>
        /// Called on the UI thread with a row index and the freshly read values. Column 1 shows the
        /// measured voltage and column 4 the measured current.
        /// </summary>
        private void updateMeterValue(int iIndex, double v, double a)
        {
            try
            {
                // Any exception, such as a row index that no longer exists, is swallowed so one
                // bad update does not stop polling.
                grdReadTimeData.Rows[iIndex].Cells[1].Value = v;
                grdReadTimeData.Rows[iIndex].Cells[4].Value = a;
            }
            catch
            {
            }
        }

        //读取仪表数据的线程
        private void ReadMeterDataThread(object fm)
        {
            // Set when communication fails, so the outer loop can report the failure once and end
            // the thread.
            bool bCommunicationError = false;
            // Counts consecutive failed reads across all devices and both quantities; a success
            // resets it to 0. On the 4th consecutive failure (count > 3) polling stops.
            int iErrorCount = 0;
            // The same 255-byte reply buffer is reused and cleared before every command.
            byte[] buffer = new byte[255];
            double dVoltage = 0;
            double dCurrent = 0;
            int iResult = 0;

            // Polls without pausing: each pass reads every device in list order and pushes each
            // row to the grid.
            while (true)
            {
                for (int i = 0; i < GlobalVariable.g_lDisplayMultiVirtualDeviceList.Count; i++)
                {
                    CVirtualDevice virtualDevice = GlobalVariable.g_lDisplayMultiVirtualDeviceList[i];
                    // The values are reset per device, so a failed read shows 0 rather than the
                    // previous device's value.
                    dVoltage = 0;
                    dCurrent = 0;

                    try
                    {
                        // Held for both reads of this device; the finally below releases it even
                        // on break or exception.
                        GlobalVariable.LockSession.WaitOne();

                        //读取电压
                        Array.Clear(buffer, 0, buffer.Length);
                        // Commands depend on the model. PV7600 takes channel "A" after the query.
                        // PV6400 takes the channel from the alias text after '@', so alias "X@2"
                        // gives "MEAS:VOLT2?". Other models use the plain query.
                        if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:VOLT? A", buffer);
                        else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                        {
                            String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:VOLT" + sArr[1] + "?", buffer);
                        }
                        else
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:VOLT?", buffer);

                        // A return value of 1 means the read succeeded.
                        if (iResult == 1)
                        {
                            iErrorCount = 0;
                            // The reply is decoded in the system default code page, and the
                            // trailing NUL bytes of the cleared buffer are trimmed.
                            string sVoltage = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                            if (sVoltage != "")
                            {
                                sVoltage = sVoltage.Replace(".", FsDecimalPoint);
                                // A parse failure throws into the empty catch, which skips the
                                // current read; the row is still updated below with whatever was
                                // obtained.
                                dVoltage = Convert.ToDouble(sVoltage);
                            }
                        }
                        else
                        {
                            iErrorCount++;
                            if (iErrorCount > 3)
                            {
                                bCommunicationError = true;
                                // This break leaves the device loop, so the row of the failing
                                // device is not updated in this pass.
                                break;
                            }
                        }

                        //读取电流
                        Array.Clear(buffer, 0, buffer.Length);
                        if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:CURR? A", buffer);
                        else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                        {
                            String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:CURR" + sArr[1] + "?", buffer);
                        }
                        else
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "MEAS:CURR?", buffer);

                        if (iResult == 1)
                        {
                            iErrorCount = 0;
                            string sCurrent = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                            if (sCurrent != "")
                            {
                                sCurrent = sCurrent.Replace(".", FsDecimalPoint);
                                dCurrent = Convert.ToDouble(sCurrent);
                            }
                        }
                        else
                        {
                            iErrorCount++;
                            if (iErrorCount > 3)
                            {
                                bCommunicationError = true;
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Always released so the UI-thread handlers waiting on LockSession can
                        // continue.
                        GlobalVariable.LockSession.Set();
                    }

                    try
                    {
                        // Invoke blocks this thread until the UI thread has written the row.
                        // Errors, for example after the form is gone, are ignored.
                        if (this.InvokeRequired)
                        {
                            UpdateMeterValue delegateUMV = new UpdateMeterValue(updateMeterValue);
                            this.Invoke(delegateUMV, new object[] { i, dVoltage, dCurrent });
                        }
                    }
                    catch
                    {
                    }
                }

                // Checked once per full pass; after showing the message the thread ends and is not
                // restarted.
                if (bCommunicationError)
                {
                    if (this.InvokeRequired)
                    {
                        UpdateCommnuicationError delegateUCE = new UpdateCommnuicationError(updateCommnuicationError);
                        this.Invoke(delegateUCE);
                    }
                    return;
                }
            }
        }

        //读取所有仪表的设定值
        private void ReadAllDeviceSetValue()
        {
            // Runs on the UI thread during construction and writes the results straight into the
            // grid.
            try
            {
                byte[] buffer = new byte[255];
                int iResult = 0;

                for (int i = 0; i < GlobalVariable.g_lDisplayMultiVirtualDeviceList.Count; i++)
                {
                    CVirtualDevice virtualDevice = GlobalVariable.g_lDisplayMultiVirtualDeviceList[i];

                    try
                    {
                        Array.Clear(buffer, 0, buffer.Length);
                        // These are the set-value queries; model handling matches the measure
                        // queries (PV7600 adds "A", PV6400 takes the channel after '@').
                        if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "NORM:VOLT:AC? A", buffer);
                        else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                        {
                            String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "VOLT" + sArr[1] + "?", buffer);
                        }
                        else
                            iResult = GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "VOLT?", buffer);

                        if (iResult == 1)
                        {
                            string sVoltage = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                            if (sVoltage != "")
                            {
                                sVoltage = sVoltage.Replace(".", FsDecimalPoint);
                                // Stored as text with the culture separator, which is the form
                                // CellContentClick later converts back to '.'.
                                grdReadTimeData.Rows[i].Cells[2].Value = sVoltage;
                            }
                        }

                        // The current query is skipped for PV7600, so its column-5 cell keeps the
                        // 0 from DisplayDeviceList.
                        Array.Clear(buffer, 0, buffer.Length);
                        //PV7600 不存在设置电流的命令
                        if (!virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                        {
                            if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                            {
                                String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                                if (GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "CURR" + sArr[1] + "?", buffer) == 1)
                                {
                                    string sCurrent = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                                    if (sCurrent != "")
                                    {
                                        sCurrent = sCurrent.Replace(".", FsDecimalPoint);
                                        grdReadTimeData.Rows[i].Cells[5].Value = sCurrent;
                                    }
                                }
                            }
                            else
                            {
                                if (GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, "CURR?", buffer) == 1)
                                {
                                    string sCurrent = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                                    if (sCurrent != "")
                                    {
                                        sCurrent = sCurrent.Replace(".", FsDecimalPoint);
                                        grdReadTimeData.Rows[i].Cells[5].Value = sCurrent;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    //以第一台设备的状态作为开关的状态
                    if (i == 0)
                    {
                        // Only the first device is asked for its on/off state. iType 0 uses the
                        // input query, and iType 1 uses the output query (with channel A for
                        // PV7600).
                        Array.Clear(buffer, 0, buffer.Length);
                        string sCmd = "";
                        if (virtualDevice.iType == 0)
                            sCmd = "INP?";
                        else if (virtualDevice.iType == 1)
                        {
                            if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                                sCmd = "OUTP? A";
                            else
                                sCmd = "OUTP?";
                        }

                        if (GlobalVariable.IteDC_ReadCmd(virtualDevice.iHardwareAddr, sCmd, buffer) == 1)
                        {
                            string sState = Encoding.Default.GetString(buffer, 0, 255).Trim('\0');
                            if (sState != "")
                            {
                                // FbInit is raised around the assignment so the OnChange event it
                                // may fire does not send on/off commands back to every device. A
                                // reply of exactly "1" counts as on.
                                FbInit = true;
                                switchOnOff.Active = sState == "1";
                                FbInit = false;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        //开启读取仪表数据的线程
        private void StartReadMeasureDataThread()
        {
            // Ensures at most one polling thread exists for this form.
            if (FReadMeterDataThread == null)
            {
                FReadMeterDataThread = new Thread(new ParameterizedThreadStart(ReadMeterDataThread));
                // As a background thread it does not keep the process alive after the main window
                // closes.
                FReadMeterDataThread.IsBackground = true;
                FReadMeterDataThread.Start(this);
            }
        }

        //将所有设备设置为远程状态
        private void SetAllRemote()
        {
            foreach (CVirtualDevice virtualDevice in GlobalVariable.g_lDisplayMultiVirtualDeviceList)
            {
                // Sent to every listed device without LockSession, since no other thread is
                // polling yet.
                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "SYST:REM");
            }
        }

        //添加设置电流的按钮列
        private void AddSetCurrentColumn()
        {
            // Appended at index 6, after the designer's six columns. Its cells are
            // DataGridViewDisableButtonCell, which lets DisplayDeviceList disable the button for
            // individual rows.
            DataGridViewDisableButtonColumn colButtonA = new DataGridViewDisableButtonColumn();
            grdReadTimeData.Columns.Add(colButtonA);
            grdReadTimeData.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colButtonA.HeaderText = FIT9000.FlanguageList["Set"];
            colButtonA.Text = FIT9000.FlanguageList["Set"];
        }

        //关闭窗体        
        public void CloseForm()
        {
            // Abort ends the polling loop. Resetting the field lets StartReadMeasureDataThread
            // start a new thread later.
            if (FReadMeterDataThread != null)
            {
                FReadMeterDataThread.Abort();
                FReadMeterDataThread = null;
            }
                    
        }               

        private void grdReadTimeData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click gives a negative row index.
                if (e.RowIndex < 0) return;
                if (GlobalVariable.g_lDisplayMultiVirtualDeviceList.Count < e.RowIndex) return;

                CVirtualDevice virtualDevice = GlobalVariable.g_lDisplayMultiVirtualDeviceList[e.RowIndex];

                string sSetValue = "";
                // Column 3 is the voltage Set button and takes its value from column 2. Column 6
                // is the current Set button and takes its value from column 5. Clicks in other
                // columns leave sSetValue empty, so nothing is sent.
                if (e.ColumnIndex == 3)
                {
                    sSetValue = grdReadTimeData.Rows[e.RowIndex].Cells[2].Value.ToString();                
                }
                else if (e.ColumnIndex == 6)
                {
                    sSetValue = grdReadTimeData.Rows[e.RowIndex].Cells[5].Value.ToString();
                }


                // Converts to the '.' separator the devices expect. For example, "12,5" becomes
                // "12.5" and the command is sent as "VOLT 12.5".
                sSetValue = sSetValue.Replace(FsDecimalPoint, ".");

                if (!String.IsNullOrEmpty(sSetValue))
                {
                    try
                    {
                        // Blocks the UI thread until the reader thread releases the lock after the
                        // device it is reading.
                        GlobalVariable.LockSession.WaitOne();

                        if (e.ColumnIndex == 3)
                        {
                            if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "NORM:VOLT:AC A," + sSetValue);
                            else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                            {
                                String[] sArr = virtualDevice.sAliasName.Split(new char[] {'@'});
                                // For PV6400 the channel number from the alias is placed directly
                                // after the keyword. Alias "X@2" with value 5 gives "VOLT2 5".
                                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "VOLT"+sArr[1]+" "+sSetValue);
                            }
                            else
                                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "VOLT " + sSetValue);
                        }
                        else if (e.ColumnIndex == 6)
                        {
                            if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            {
                                //PV7600 不存在设置电流的命令   
                                return;
                            }

                            if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                            {
                                String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "CURR" + sArr[1] + " " + sSetValue);
                            }
                            else
                            {
                                GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "CURR " + sSetValue);
                            }
                        }                           
                    }
                    finally
                    {
                        GlobalVariable.LockSession.Set();
                    }                
                }
          
            }
            catch
            { 
            
            }
        }

        private void grdReadTimeData_Resize(object sender, EventArgs e)
        {          
            // Splits the grid width, minus 20 pixels, evenly among all columns including the added
            // one. For example, a width of 696 with 7 columns gives (696 - 20) / 7 = 96 pixels
            // each.
            int i = (grdReadTimeData.Width-20) / grdReadTimeData.Columns.Count;
            for (int n = 0; n < grdReadTimeData.ColumnCount; n++)
            {
                grdReadTimeData.Columns[n].Width = i;
            }
        }

        private void frmMultiDevices_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tag "1" means saving is active, so the timer and database connection are shut down
            // before the polling thread is stopped.
            if (btnSaveData.Tag != null && btnSaveData.Tag.ToString() == "1")
                StopDataSave();
            CloseForm();
        }

        //开启电源        
        private void switchOnOff_OnChange(object sender, EventArgs e)
        {
            // Ignores changes made from code during construction; frmMultiDevices_Shown clears the
            // flag once the form is visible.
            if (FbInit) return;
            // Held across the whole loop, so all devices are switched without reads interleaving
            // between them.
            GlobalVariable.LockSession.WaitOne();
            try
            {
            foreach (CVirtualDevice virtualDevice in GlobalVariable.g_lDisplayMultiVirtualDeviceList)
            {
                // iType 0 devices are switched with INP and iType 1 devices with OUTP. For iType
                // 1, PV7600 adds ",A" and PV6400 uses the channel from the alias, as in the other
                // commands.
                if (virtualDevice.iType == 0)
                {
                    if (this.switchOnOff.Active)
                        GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "INP 1");
                    else
                        GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "INP 0");
                }
                else if(virtualDevice.iType==1)
                {
                                     
                    if (this.switchOnOff.Active)
                    {
                        if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP A,1");
                        else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                        {
                            String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP" + sArr[1] + " 1");
                        }
                        else
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP 1");
                    }
                    else
                    {
                        if (virtualDevice.sMachineModel.Trim().Equals("PV7600"))
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP A,0");
                        else if (virtualDevice.sMachineModel.Trim().Equals("PV6400"))
                        {
                            String[] sArr = virtualDevice.sAliasName.Split(new char[] { '@' });
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP" + sArr[1] + " 0");
                        }
                        else
                            GlobalVariable.IteDC_WriteCmd(virtualDevice.iHardwareAddr, "OUTP 0");
                    }
                }
            }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        private void grdReadTimeData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicks on the editable set columns (2, 5) and the Set buttons (3, 6) are
                // ignored, so only the alias and measured columns open a device window.
                if (e.RowIndex < 0) return;
                if (GlobalVariable.g_lDisplayMultiVirtualDeviceList.Count < e.RowIndex) return;
                if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 5 || e.ColumnIndex==6) return;

                CVirtualDevice virtualDevice = GlobalVariable.g_lDisplayMultiVirtualDeviceList[e.RowIndex];

                // A window is opened for the alias only when FIT9000 reports none exists yet.
                if (FIT9000.isExistsDeviceWindow(virtualDevice.sAliasName))
                { 
                
                }else
                    FIT9000.ClickNewSingleDevice(virtualDevice.sAliasName);
            }
            catch
            { 
            }
        }

        private void frmMultiDevices_Shown(object sender, EventArgs e)
        {
            // From here on, user toggles of the switch are sent to the devices.
            FbInit = false;
        }        

        //开启数据保存
        private void StartDataSave()
        {
            // RunSaveData prepares the target table. If the user cancels or it fails, the form
            // stays in the not-saving state.
            if (!RunSaveData()) return;
            // Tag "1" is the saving flag that btnSave_Click and frmMultiDevices_FormClosing test.
            btnSaveData.Tag = "1";

            if (FIT9000.FlanguageList != null)
            {
                btnSaveData.Text = FIT9000.FlanguageList["StopSave"];
            }
            else
            {
                btnSaveData.Text = "Stop Save";
            }
            // Main-window data tools and the interval are locked while saving, so the table and
            // period cannot change mid-run.
            FIT9000.btnDataFieldSetting.Enabled = false;
            FIT9000.btnQueryData.Enabled = false;
            FIT9000.btnSaveData.Enabled = false;      
            edtSaveIntervalTime.Enabled = false;

            //开启数据库链接
            if (FSaveDataThread == null)
            {
                // The shared connection stays open for the whole run and is closed by
                // StopDataSave.
                if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Closed)
                    GlobalVariable.g_cnDatabaseLink.Open();  

                TimerCallback tcb = new TimerCallback(SaveDataThread);

                // The control limits this to 50 to 3,600,000 ms. A due time of 0 writes the first
                // row right away, and then one row follows every interval, on a thread-pool
                // thread.
                Int64 Interval = (Int64)edtSaveIntervalTime.Value;
                FSaveDataThread = new System.Threading.Timer(tcb, null, 0, Interval);

            }

        }

        //停止数据保存
        private void StopDataSave()
        {
            // Undoes StartDataSave. It is also called through Invoke from the timer callback when
            // no row can be built.
            btnSaveData.Tag = "0";

            if (FIT9000.FlanguageList != null)
            {
                btnSaveData.Text = FIT9000.FlanguageList["SaveData"];
            }
            else
            {
                btnSaveData.Text = "Save Data";
            }            
            FIT9000.btnDataFieldSetting.Enabled = true;
            FIT9000.btnQueryData.Enabled = true;
            FIT9000.btnSaveData.Enabled = true;
            edtSaveIntervalTime.Enabled = true;

            if (FSaveDataThread != null)
            {
                // Disposing the timer stops further ticks before the connection is closed below.
                FSaveDataThread.Dispose();
                FSaveDataThread = null;
            }

            if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Open)
                GlobalVariable.g_cnDatabaseLink.Close();              
        }

        //获取需要保存的数据值
        private string GetSaveDataValue()
        {
            // Builds the VALUES list in the same order as GetTableSaveFiled's field list: voltage
            // then current for each row, then the save time.
            string sResult = "";
            string sValue = "";
            string sCurrent = "";

            try
            {
                
                //查看一个值是否有效
                sValue = grdReadTimeData.Rows[0].Cells[1].Value.ToString();
                // Row 0 is read before the loop, so an empty grid or a null cell throws, and the
                // catch returns "" to stop saving.
                sResult = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", Convert.ToDouble(sValue));

                sCurrent = grdReadTimeData.Rows[0].Cells[4].Value.ToString();                               
                // Each value is formatted with the invariant culture to 4 decimals, so the SQL
                // always uses '.'. For example, 12.5 and 0.3 become "12.5000,0.3000".
                sResult = sResult + "," + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", Convert.ToDouble(sCurrent));

                for (int i = 1; i < grdReadTimeData.RowCount; i++)
                {             
                    sValue = grdReadTimeData.Rows[i].Cells[1].Value.ToString();
                    sResult = sResult + "," + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", Convert.ToDouble(sValue));

                    sCurrent = grdReadTimeData.Rows[i].Cells[4].Value.ToString();
                    sResult = sResult + "," + String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", Convert.ToDouble(sCurrent));
                }  

                if (sResult != "")
                {
                    //需要时间
                    sResult = sResult + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
            }
            catch
            {
                sResult = "";
            }
            
            return sResult;
        }
       
        //数据保存定时器线程
        private void SaveDataThread(object obj)
        {
            // Both names are set by RunSaveData; without them no row is written.
            if (GlobalVariable.g_sSaveDataTableName == "") return;
            if (GlobalVariable.g_sInsertTableFieldName == "") return;

            String sInsertValue = GetSaveDataValue();
            // An empty result means the grid values could not be read, so saving is switched off
            // on the UI thread.
            if (sInsertValue == "")
            {
                if (this.InvokeRequired)
                {
                    DelegateStopDataSave DelegateSDS = new DelegateStopDataSave(StopDataSave);
                    this.Invoke(DelegateSDS);
                }
                     
                return;
            }

            try
            {
                // Any ']' in the table name is doubled so the name stays inside the brackets. The
                // field list and values are inserted as built.
                string sSql = "INSERT INTO [" + GlobalVariable.g_sSaveDataTableName.Replace("]", "]]") + "](" + GlobalVariable.g_sInsertTableFieldName + ") VALUES(" + sInsertValue + ")";

                OleDbCommand cmd = new OleDbCommand(sSql, GlobalVariable.g_cnDatabaseLink);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Insert errors are only logged; the timer keeps running and tries again on the
                // next tick.
                Log.WriteLog("SaveDataThread-------Error = " + ex.Message);
            }
        }

        //得到数据库表结构
        private string GetTableSaveFiled(ref string sInserTableFeild)
        {
            // Returns the column definitions for CREATE TABLE and, through the ref parameter, the
            // matching field list for INSERT.
            string sResult = "";

            for (int i = 0; i < grdReadTimeData.RowCount; i++)
            {
                string sTitle = grdReadTimeData.Rows[i].Cells[0].Value.ToString();
                
                //Access列名 不能也'@'符号
                string sVoltageTitle = (sTitle+"_V").Replace('@', '_');

                if (sResult == "")
                {
                    sResult = sVoltageTitle + " VarChar(20)";
                    sInserTableFeild = sVoltageTitle; 
                }
                else
                {
                    sResult = sResult + "," + sVoltageTitle + " VarChar(20)";
                    sInserTableFeild = sInserTableFeild + "," + sVoltageTitle;
                }

                string sCurrentTitle = (sTitle + "_A").Replace('@', '_');
               
                sResult = sResult + "," + sCurrentTitle + " VarChar(20)";
                sInserTableFeild = sInserTableFeild + "," + sCurrentTitle;
            }

            if (sResult != "")
            {
                // An auto-increment key is added in front and a SaveTime text column at the end.
                // With no rows the result stays "", which RunSaveData treats as an error.
                sResult = "Id AUTOINCREMENT PRIMARY KEY," + sResult + ",SaveTime VarChar(30)";

                sInserTableFeild = sInserTableFeild + ",SaveTime";
            }                   
        
            return sResult;        
        }

        private bool RunSaveData()
        {
            try
            {
                string sInserTableFeild = "";
                string sTableFeild = GetTableSaveFiled(ref sInserTableFeild);
                if (sTableFeild == "")
                {
                    if (FIT9000.FlanguageList != null)
                        MessageBox.Show(FIT9000.FlanguageList["SaveTableHasnotSelectFieldName"]);
                    else
                        MessageBox.Show("Save Table Has not Select FieldName");

                    return false;
                }

                //设置保存表的名字
                frmInputBox frmInputBox = new frmInputBox(FIT9000.FlanguageList);
                // Suggests a table name from the current time, in a form made only of letters,
                // digits and underscores.
                frmInputBox.edtTableName.Text = "Table"+System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
                if (frmInputBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (frmInputBox.edtTableName.Text == "") return false;
                    // The global names are stored before the existence check; SaveDataThread reads
                    // them on every tick.
                    GlobalVariable.g_sSaveDataTableName = frmInputBox.edtTableName.Text;
                    GlobalVariable.g_sInsertTableFieldName = sInserTableFeild;

                    if (GlobalVariable.isTableExists(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName))
                    {
                        if (FIT9000.FlanguageList != null)
                        {
                            // Yes drops and recreates the table and returns CreateTable's result.
                            // No falls through to the final return true, so rows are then added to
                            // the existing table.
                            if (MessageBox.Show(FIT9000.FlanguageList["tablealreadyexists"], FIT9000.FlanguageList["Overwritten"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName);
                                return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableFeild);
                            }
                        }
                        else
                        { 
                            if (MessageBox.Show("table already exists,overwritten?", "overwritten", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName);
                                return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableFeild);
                            }
                        }
                    }
                    else
                    {
                        return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableFeild);
                    }
                }
                else
                {
                    // Cancelling the dialog leaves saving off.
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (FIT9000.FlanguageList != null)
                    MessageBox.Show(FIT9000.FlanguageList["SaveDataFail"]+"\r\n"+ex.Message);
                else
                    MessageBox.Show("SaveData Fail!\r\n"+ex.Message);

                // A failure shows the message and returns false, so StartDataSave does nothing.
                return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (GlobalVariable.g_cnDatabaseLink == null)
                {
                    if (FIT9000.FlanguageList != null)
                        MessageBox.Show(FIT9000.FlanguageList["DatabaseLinkFail"]);
                    else 
                        MessageBox.Show("Database Link Fail!");
                    return;
                }

                // The Tag toggles the button between starting and stopping; "0" is the designer's
                // initial value.
                if (btnSaveData.Tag.ToString() == "0")
                    StartDataSave();
                else
                    StopDataSave();
            }
            catch
            { 
            
            }
        }
    }
}
