/*
 * Main window of a Windows Forms instrument console. At startup it loads the UI language,
 * registers device plugins from the Plugin folder, writes BaseConfig.ini from the hardware
 * configuration, asks the driver layer for connected boards, sets their grouping through text
 * commands and lists them in a tree. Double-clicking a tree node creates a plugin instance, hosts
 * its form in a tab and records it in GlobalVariable.g_DeviceInstanceList. While saving is on, a
 * thread-pool timer reads the selected fields of those instances and inserts one row per tick into
 * an .mdb table created for the run. Closing the window writes the configuration back to XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IT9000.窗体;
using IT9000InterfaceDll;

namespace IT9000
{
    /// <summary>
    /// DotNetBar Office2007Form holding the toolbar, the device tree on the left and the tab
    /// control for plugin forms. All startup work runs in the Shown handler, so the constructor
    /// only builds controls and reads locale formatting.
    /// </summary>
    public class IT9000 : Office2007Form
    {
        /// <summary>
        /// Win32 call that copies one locale setting into the buffer. The constructor passes a
        /// 255-character buffer and keeps only the first character of the result.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetLocaleInfo(int d, int s, StringBuilder k, int dd);

        /// <summary>
        /// Returns milliseconds since system start as an unsigned 32-bit count that wraps around.
        /// DelayMS measures elapsed time with it.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();

        /// <summary>
        /// Maps a text key such as "SaveData" to its string in the chosen language. It stays null
        /// until UpdateLanguage reads Language.xml. Many handlers index it directly, so a missing
        /// key or a null list throws at those points.
        /// </summary>
        public Dictionary<string, string> FlanguageList = null;
        /// <summary>
        /// Language code taken from the Tag of a language menu item. It is passed to every plugin's
        /// UpdateUILanguage, so hosted forms follow the main window.
        /// </summary>
        private string FsUILanugage; //Save UI language
        /// <summary>
        /// Set to true as the last step of IT9000_Shown. Until then, tab selection changes do not
        /// touch the data buttons, because the plugin list they consult is still empty.
        /// </summary>
        private bool FbShowForm = false;
        private frmMultiDevices FfrmMultiDevices = null;
        /// <summary>
        /// btnMultiDevice_Click checks this field to choose between loading the multi-device plugin
        /// and selecting its existing tab.
        /// </summary>
        private IIT9000MulDevice FIIT9000MulDevice = null;
        /// <summary>
        /// Thread-pool timer that drives SaveDataThread while saving is on. It is null before the
        /// first run and after CloseSaveDataThread.
        /// </summary>
        private System.Threading.Timer FSaveDataThread = null;
        /// <summary>
        /// Decimal separator of the current culture. Formatted numbers have it replaced with ".",
        /// so values in the INSERT text do not depend on the regional setting.
        /// </summary>
        private string FsDecimalPoint = ".";
        /// <summary>
        /// Receives the first character of the locale string read in the constructor, replacing the
        /// comma default.
        /// </summary>
        public char FsCSV = ',';
        /// <summary>
        /// Time stamp of the latest saved row. Only the first row of a run reads the clock. Each
        /// later row adds the save interval to it, so stamps advance in fixed steps rather than
        /// following when the timer actually fired.
        /// </summary>
        private DateTime dtStartTime;
        /// <summary>
        /// False until GetSaveDataValue builds its first row of a run. Both stop paths reset it, so
        /// the next run starts from the clock again.
        /// </summary>
        private bool bStartSave = false;

        /// <summary>
        /// Container that owns the image lists and style manager created with it. Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnConfig;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem btnExit;
        private DevComponents.DotNetBar.ButtonItem btnLanguage;
        private DevComponents.DotNetBar.ButtonItem btnAbout;
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Holds top-level nodes only. Each node's ImageIndex records its kind: 3 single device, 2
        /// series, 1 parallel, 0 sync. The double-click handler relies on that value.
        /// </summary>
        private System.Windows.Forms.TreeView treeviewDeviceList;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.ButtonItem btnMultiDevice;
        public DevComponents.DotNetBar.ButtonItem btnDataFieldSetting;
        /// <summary>
        /// Its Tag is "0" when idle and "1" while saving. btnSaveData_Click branches on that
        /// string, and the designer sets the initial "0".
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem btnSaveData;
        public DevComponents.DotNetBar.ButtonItem btnQueryData;
        /// <summary>
        /// Each open device or group gets one tab whose text is the alias. Tab text is how existing
        /// windows are found again and how a closed tab is matched to its device instance.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabMainForm;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;

        /// <summary>
        /// Builds the controls first, then reads the decimal separator and the locale character.
        /// </summary>
        public IT9000()
        {
            InitializeComponent();
            // NumberFormatInfo.CurrentInfo reflects the culture of the UI thread at construction.
            // A later culture change is not picked up.
            FsDecimalPoint = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            StringBuilder tmp = new StringBuilder(255);
            GetLocaleInfo(2048, 0x0C, tmp, 255);
            string value = tmp.ToString();
            // value[0] needs a non-empty result. If the locale query leaves the buffer empty, this
            // throws IndexOutOfRangeException and the form is not created.
            FsCSV = value[0];
        }

        /// <summary>
        /// Stops the save timer and closes the shared connection. Disposing the timer prevents new
        /// callbacks, though a tick already running can still finish. Any exception is swallowed,
        /// and the toolbar keeps the idle state the caller has already set.
        /// </summary>
        private void CloseSaveDataThread()
        {
            try
            {
                if (FSaveDataThread != null)
                {
                    // The timer is disposed before the connection is closed below, so no new tick
                    // starts after this point.
                    FSaveDataThread.Dispose();
                    FSaveDataThread = null;
                    bStartSave = false;
                }

                // SaveDataThread opens the connection lazily, so it is only closed here when a
                // tick has opened it.
                if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Open)
                    GlobalVariable.g_cnDatabaseLink.Close();
            }
            catch { }
        }

        /// <summary>
        /// Builds the VALUES part of one INSERT. It walks g_DeviceInstanceList and each instance's
        /// lDataField in list order, the same order GetTableSaveFiled used for the column list.
        /// Each value gets eight decimals, and a quoted time stamp is appended last. Returns an
        /// empty string when no value was produced or anything throws.
        /// </summary>
        private string GetSaveDataValue()
        {
            string sValue = "";
            string[] cSplitString = { "::" };
            double lDataValue;
            object tmpValue;
            try
            {
                foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
                {
                    foreach (string sFild in cd.lDataField)
                    {
                        // Fields are stored as text joined by "::", and element 1 is the name
                        // passed to GetData. "A@1::V" splits into ["A@1", "V"]. An entry without
                        // "::" leaves one element, and the index throws into the catch, which
                        // discards the whole row.
                        string[] lDataInfo = sFild.Split(cSplitString, StringSplitOptions.RemoveEmptyEntries);
                        tmpValue = null;
                        // IT9000Data is held as object. The cast needs the plugin type to
                        // implement IIT9000Data, otherwise the catch drops the row.
                        if (cd.IT9000Data != null)
                            ((IIT9000Data)cd.IT9000Data).GetData(lDataInfo[1], ref tmpValue);
                        else
                            tmpValue = "-99999";
                        // A field whose GetData leaves the value null adds nothing to the row.
                        if (tmpValue != null)
                        {
                            lDataValue = Convert.ToDouble(tmpValue);
                            if (sValue == "")
                            {
                                // F8 always gives eight decimals: 2.5 becomes "2.50000000". In a
                                // culture with a comma separator, "2,50000000" is turned back into
                                // "2.50000000".
                                sValue = lDataValue.ToString("F8");
                                sValue = sValue.Replace(FsDecimalPoint, ".");
                            }
                            else
                            {
                                string tmp = lDataValue.ToString("F8");
                                tmp = tmp.Replace(FsDecimalPoint, ".");
                                // Values are joined with a plain comma. This is why a decimal
                                // comma must be replaced first; otherwise one number would read as
                                // two SQL values.
                                sValue = sValue + "," + tmp;
                            }
                        }
                    }
                }

                // Only a row with at least one value gets a time stamp. An empty row makes
                // SaveDataThread end the run.
                if (sValue != "")
                {
                    if (!bStartSave)
                    {
                        bStartSave = true;
                        dtStartTime = DateTime.Now;
                    }
                    else
                        dtStartTime = dtStartTime.AddMilliseconds(GlobalVariable.g_iSaveDataIntervalTime);
                    // The stamp is wrapped in single quotes because it goes into the INSERT as a
                    // text literal. The format contains no quote characters.
                    sValue = sValue + ",'" + dtStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
            }
            catch
            {
                sValue = "";
            }

            return sValue;
        }

        /// <summary>
        /// Returns the UI to idle when a run ends because a tick produced no values. SaveDataThread
        /// invokes it on the UI thread, because toolbar items belong to that thread and must not be
        /// changed from the timer's pool thread.
        /// </summary>
        private void saveDataExit()
        {
            try
            {
                // Disposing the timer stops further callbacks. The field keeps the disposed
                // instance, and bStartSave is reset so the next run reads the clock again.
                FSaveDataThread.Dispose();
                bStartSave = false;
                // The Tag goes back to "0", so the next click on the button starts a new run.
                btnSaveData.Tag = "0";

                // Falls back to built-in English text when no language list is loaded.
                if (FlanguageList != null)
                {
                    btnSaveData.Text = FlanguageList["SaveData"];
                    btnSaveData.Tooltip = FlanguageList["SaveDataTitle"];
                }
                else
                {
                    btnSaveData.Text = "Save Data";
                    btnSaveData.Tooltip = "Start Save Data";
                }
                btnSaveData.ImageIndex = 5;
                btnDataFieldSetting.Enabled = true;
                btnQueryData.Enabled = true;

                if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Open)
                    GlobalVariable.g_cnDatabaseLink.Close();
            }
            catch { }
        }

        /// <summary>
        /// Appends a time-stamped line to a per-day file in a logs folder under the application
        /// base directory. Every failure is ignored, so logging never interrupts the save timer.
        /// </summary>
        private static void Writelog(string logContent)
        {
            try
            {
                StreamWriter sw;
                // The braces in the file name below are literal, giving names of the form
                // log{yyyyMMdd}.txt, one per day. The writer appends using the system default
                // encoding.
                string sLogPath = AppDomain.CurrentDomain.BaseDirectory + "//logs";
                if (!Directory.Exists(sLogPath))
                {
                    Directory.CreateDirectory(sLogPath);
                }
                sw = new StreamWriter(sLogPath + "\\log{" + DateTime.Now.ToString("yyyyMMdd") + "}.txt", true, Encoding.Default);
                sw.Write(DateTime.Now.ToString() + ":" + logContent);
                sw.Write("\r\n");
                sw.Flush();
                sw.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// TimerCallback that runs on a thread-pool thread once per save interval. It needs the
        /// table name and insert column list from RunSaveData. It builds one row and inserts it. An
        /// empty row ends the run through saveDataExit. Errors go to the log file and the timer
        /// keeps running, so a persistent error repeats on every tick.
        /// </summary>
        private void SaveDataThread(object obj)
        {
            // Both values are checked on every tick without a lock. RunSaveData sets them before
            // the timer is created.
            if (GlobalVariable.g_sSaveDataTableName == "")
                return;

            if (GlobalVariable.g_sInsertTableFieldName == "")
                return;

            // Only a Closed connection is opened. It then stays open across ticks until a stop
            // path closes it.
            try
            {
                //每隔一段时间获取数据
                if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Closed)
                    GlobalVariable.g_cnDatabaseLink.Open();
                string sValue = GetSaveDataValue();
                if (sValue == "")
                {
                    // Invoke blocks this pool thread until saveDataExit has run on the UI thread.
                    // When InvokeRequired is false, no UI reset happens.
                    if (InvokeRequired) // 在主线程中更新UI
                    {
                        SaveDataExit Saveset = new SaveDataExit(saveDataExit);
                        Invoke(Saveset);
                    }
                    return;
                }

                //开始存储数据
                string sSql = "INSERT INTO [" + GlobalVariable.g_sSaveDataTableName.Replace("]", "") + "](" + GlobalVariable.g_sInsertTableFieldName + ") VALUES(" + sValue + ")";
                // The table name sits in square brackets with any ']' removed, so it stays one
                // bracketed identifier. Columns come from GetTableSaveFiled and values from
                // GetSaveDataValue in matching order. Table T with one field gives INSERT INTO
                // [T](A_1__V,SaveTime) VALUES(1.00000000, followed by the quoted stamp.
                OleDbCommand cmd = new OleDbCommand(sSql, GlobalVariable.g_cnDatabaseLink);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The error is only logged and the timer continues, so a persistent failure writes
                // one log line per interval.
                Writelog("error = " + e.Message);
            }
        }

        /// <summary>
        /// Waits the given milliseconds while pumping window messages, so the UI keeps repainting.
        /// The unsigned subtraction stays correct when the tick count wraps: a start of 4294967290
        /// and a current value of 4 give 10. The loop polls continuously for the whole wait.
        /// </summary>
        private static void DelayMS(uint ms)
        {
            UInt32 startTime = GetTickCount();
            while (GetTickCount() - startTime < ms)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Loads the text table for a language code, relabels the toolbar, stores the code as
        /// default and relabels the language submenu. Submenu items are addressed by position, so
        /// LoadLanguage must have created at least as many as the dictionary returns. A shortfall,
        /// bad cast or missing key throws into the catch, which shows the message; labels set
        /// before that point remain.
        /// </summary>
        private void UpdateLanguage(string sLanguage)
        {
            try
            {
                // An empty language code changes nothing.
                if (sLanguage == "")
                    return;

                //load text string by language;
                string filename = Application.StartupPath + @"\Config\Language.xml";
                if (!File.Exists(filename))
                {
                    MessageBox.Show("Language.xml isn't Exists!");
                    return;
                }

                //基本对话框中字符串
                FlanguageList = Language.ReadUILanguage(filename, "IT9000", sLanguage);
                // When the reader returns null, the toolbar keeps its current texts, but the code
                // is still saved as default below.
                if (FlanguageList != null)
                {
                    this.btnConfig.Text = FlanguageList["Config"];
                    this.btnConfig.Tooltip = FlanguageList["ConfigTitle"];
                    this.btnMultiDevice.Text = FlanguageList["MultiDevices"];
                    this.btnMultiDevice.Tooltip = FlanguageList["MultiDevicesTitle"];
                    this.btnDataFieldSetting.Text = FlanguageList["DataSetting"];
                    this.btnDataFieldSetting.Tooltip = FlanguageList["DataSettingTitle"];
                    this.btnSaveData.Text = FlanguageList["SaveData"];
                    this.btnSaveData.Tooltip = FlanguageList["SaveDataTitle"];
                    this.btnQueryData.Text = FlanguageList["DataQuery"];
                    this.btnQueryData.Tooltip = FlanguageList["DataQueryTitle"];
                    this.btnLanguage.Text = FlanguageList["Language"];
                    this.btnLanguage.Tooltip = FlanguageList["LanguageTitle"];
                    this.btnExit.Text = FlanguageList["Exit"];
                    this.btnExit.Tooltip = FlanguageList["ExitTitle"];
                    this.btnAbout.Text = FlanguageList["About"];
                    this.btnAbout.Tooltip = FlanguageList["About"];
                }
                // LoadLanguage reads this stored default, so the next start opens in the language
                // picked last.
                Language.SaveDefaultLanguage(filename, sLanguage);
                Dictionary<string, string> UITestList = Language.ReadMenuItemLanguage(filename, sLanguage);
                if (UITestList != null)
                {
                    Int32 iIndex = 0;
                    // Item i receives the i-th dictionary entry: the display name as Text and the
                    // language code as Tag. This relies on the dictionary returning entries in the
                    // same order as when LoadLanguage built the items.
                    foreach (KeyValuePair<string, string> kvp in UITestList)
                    {
                        ButtonItem btn = (ButtonItem)this.btnLanguage.SubItems[iIndex++];
                        btn.Text = kvp.Key;
                        btn.Tag = kvp.Value;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Click handler shared by the language submenu items. The item's Tag carries the language
        /// code. It is applied to the main window, then to every open plugin instance. The catch
        /// swallows failures, so an instance that throws stops the loop, and later instances keep
        /// their old language.
        /// </summary>
        private void ClickLanguageMenuItem(object sender, EventArgs e)
        {
            try
            {
                // The cast needs a string Tag, which LoadLanguage assigns from the dictionary
                // value. All items share OptionGroup "1", grouping them as one choice.
                FsUILanugage = (string)((ButtonItem)sender).Tag;
                ((ButtonItem)sender).Checked = true;
                UpdateLanguage(FsUILanugage);

                //load each device language
                foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
                    ((IIT9000Plugin)cd.IT9000Data).UpdateUILanguage(FsUILanugage);
            }
            catch { }
        }

        /// <summary>
        /// Builds the language submenu at startup from Language.xml, then applies the stored
        /// default. Nothing clears SubItems first, so a second call would append a second set of
        /// items. If the file is missing, the user is told, the problem is logged and FlanguageList
        /// stays null.
        /// </summary>
        private void LoadLanguage()
        {
            try
            {
                //load text string by language;
                string filename = Application.StartupPath + @"\Config\Language.xml";
                if (!File.Exists(filename))
                {
                    MessageBox.Show("Language.xml isn't Exists!");
                    Log.WriteLog("Language.xml isn't Exists!");
                    return;
                }
                //增加语言菜单
                FsUILanugage = Language.ReadDefaultLanguage(filename);
                Dictionary<string, string> UILanguageList = Language.ReadMenuItemLanguage(filename, FsUILanugage);
                if (UILanguageList != null)
                {
                    Int32 iIndex = 0;
                    foreach (KeyValuePair<string, string> kvp in UILanguageList)
                    {
                        // Items are named Language0, Language1 and so on in dictionary order.
                        // UpdateLanguage later addresses them by the same positions.
                        ButtonItem btn = new ButtonItem("Language" + (iIndex++).ToString());
                        btn.Text = kvp.Key;
                        btn.Tag = kvp.Value;
                        if (kvp.Value == FsUILanugage)
                            btn.Checked = true;
                        btn.OptionGroup = "1";
                        btn.Click += ClickLanguageMenuItem;
                        this.btnLanguage.SubItems.Add(btn);
                    }
                }
                // The default is applied after the items exist, so UpdateLanguage can relabel them
                // by position.
                UpdateLanguage(FsUILanugage);
            }
            catch { }
        }

        /// <summary>
        /// Splits a serial interface parameter at commas. Element 0 comes back through sCommName,
        /// and elements 1 to 4 are rejoined as the result. "P,a,b,c,d,e" gives "P" and "a,b,c,d"; a
        /// sixth element is dropped. Fewer than five elements throws IndexOutOfRangeException.
        /// </summary>
        private string GetNewDeviceBaudRate(string sInterfaceParam, ref string sCommName)
        {
            string[] cBaudRate = sInterfaceParam.Split(new Char[] { ',' });
            sCommName = cBaudRate[0];
            return cBaudRate[1] + "," + cBaudRate[2] + "," + cBaudRate[3] + "," + cBaudRate[4];
        }

        /// <summary>
        /// Finds the first relation whose channel list holds the device. Its type text, lower-cased
        /// and trimmed, maps to 1 parallel, 2 series, 3 sync, else 0. A 0 also means not found, and
        /// sRelationName is then unchanged. Stored aliases are upper-cased but sDeviceName is
        /// compared as given, so callers pass it upper-case.
        /// </summary>
        private int GetDeviceRelationType(string sDeviceName, ref string sRelationName)
        {
            foreach (CRelationConfig rc in GlobalVariable.g_lRelationConfig)
            {
                foreach (CSetValuePerRate srate in rc.lSelectChannelList)
                {
                    if (srate.sAliasName.Trim().ToUpper() == sDeviceName)
                    {
                        sRelationName = rc.RelationAlias;
                        string sRalationType = rc.RelationType.ToLower().Trim();
                        if (sRalationType == "parallel")
                            return 1;
                        else if (sRalationType == "series")
                            return 2;
                        else if (sRalationType == "sync")
                            return 3;
                        else
                            return 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetDeviceRelationType, returning the member's share value. Returns 1.0
        /// when the device is in no relation.
        /// </summary>
        private float GetSetValuePerRate(string sDeviceName)
        {
            foreach (CRelationConfig rc in GlobalVariable.g_lRelationConfig)
            {
                foreach (CSetValuePerRate srate in rc.lSelectChannelList)
                {
                    if (srate.sAliasName.Trim().ToUpper() == sDeviceName)
                    {
                        return srate.fPerRate;
                    }
                }
            }
            return 1.0f;
        }

        /// <summary>
        /// Looks for the device alias, compared case-sensitively, in one model's series groups. On
        /// a match it returns the group alias and the member's share as text with a "." point. 0.5
        /// printed as "0,5" in a comma culture becomes "0.5", so the INI value does not depend on
        /// the regional setting.
        /// </summary>
        private bool isSerisesDevice(CMachineModelConfigInformation cmm, String sDeviceAliasName, ref string sSeriesAlias, ref String sSHARE)
        {
            foreach (CSeriesInformation si in cmm.SPSConfigInformation.lSeriesList)
            {
                foreach (CAliasInformation ai in si.lAliasList)
                {
                    if (String.Equals(ai.AliasName, sDeviceAliasName))
                    {
                        sSeriesAlias = si.sAliasName;
                        string sShare = ai.fPerRate.ToString();
                        sSHARE = sShare.Replace(FsDecimalPoint, ".");
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parallel counterpart of isSerisesDevice, with the same matching and share formatting
        /// over lParallelList.
        /// </summary>
        private bool isParallelDevice(CMachineModelConfigInformation cmm, String sDeviceAliasName, ref string sParallelAlias, ref String sSHARE)
        {
            foreach (CParallelInformation pi in cmm.SPSConfigInformation.lParallelList)
            {
                foreach (CAliasInformation ai in pi.lAliasList)
                {
                    if (String.Equals(ai.AliasName, sDeviceAliasName))
                    {
                        sParallelAlias = pi.sAliasName;
                        string sShare = ai.fPerRate.ToString();
                        sSHARE = sShare.Replace(FsDecimalPoint, ".");
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when the named series group lists the device directly. Only entries with AliasType
        /// 0 count as devices. Other entry types are skipped, so nested groups are not followed.
        /// </summary>
        private bool isExistsDeviceAliasFromSeriseList(CMachineModelConfigInformation cmm, string sSeriseAliase, String sDeviceAliasName)
        {
            foreach (CSeriesInformation si in cmm.SPSConfigInformation.lSeriesList)
            {
                if (String.Equals(si.sAliasName, sSeriseAliase))
                {
                    foreach (CAliasInformation ai in si.lAliasList)
                    {
                        if (ai.AliasType == 0)//device
                        {
                            if (String.Equals(ai.AliasName, sDeviceAliasName))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parallel counterpart of isExistsDeviceAliasFromSeriseList, counting only AliasType 0
        /// entries of the named group.
        /// </summary>
        private bool isExistsDeviceAliasFromParallelList(CMachineModelConfigInformation cmm, string sParallelAliase, String sDeviceAliasName)
        {
            foreach (CParallelInformation pi in cmm.SPSConfigInformation.lParallelList)
            {
                if (String.Equals(pi.sAliasName, sParallelAliase))
                {
                    foreach (CAliasInformation ai in pi.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            if (String.Equals(ai.AliasName, sDeviceAliasName))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether a device belongs to a sync group, directly or through a member group. In
        /// each sync entry, AliasType 1 names a series group and 2 a parallel group, checked with
        /// the two helpers above. Any other type is compared with the device alias itself. The
        /// first matching sync group's alias is returned.
        /// </summary>
        private bool isSyncDevice(CMachineModelConfigInformation cmm, String sDeviceAliasName, ref string sSyncAlias)
        {
            foreach (CSynchronizationInformation ssi in cmm.SPSConfigInformation.lSynchronizationList)
            {
                foreach (CAliasInformation ai in ssi.lAliasList)
                {
                    if (ai.AliasType == 1)
                    {
                        bool bSeries = isExistsDeviceAliasFromSeriseList(cmm, ai.AliasName, sDeviceAliasName);
                        if (bSeries)
                        {
                            sSyncAlias = ssi.sAliasName;
                            return true;
                        }
                    }
                    else if (ai.AliasType == 2)
                    {
                        bool bParalle = isExistsDeviceAliasFromParallelList(cmm, ai.AliasName, sDeviceAliasName);
                        if (bParalle)
                        {
                            sSyncAlias = ssi.sAliasName;
                            return true;
                        }
                    }
                    else if (String.Equals(ai.AliasName, sDeviceAliasName))
                    {
                        sSyncAlias = ssi.sAliasName;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites Config\BaseConfig.ini from g_MachineModelConfigInformationList, one DeviceN
        /// section per written channel. The old file is deleted first, so an empty model list
        /// leaves no file. Numbering runs across all models in list order from Device1. A channel
        /// whose group flag is 1 writes one section for its whole group. Every other channel gets
        /// default link values, then overwrites them from its group membership.
        /// </summary>
        private void CreateNewBaseConfigIniFile()
        {
            string filename = Application.StartupPath + @"\Config\BaseConfig.ini";
            if (File.Exists(filename))
                File.Delete(filename);

            if (GlobalVariable.g_MachineModelConfigInformationList.Count == 0)
                return;

            try
            {
                IniFileOperation cIni = new IniFileOperation(filename);
                Int32 iChannel = 0;
                // Records group names already written. Series, parallel and sync names share this
                // one list, so any name is written once whatever its kind.
                List<string> lWrittenGroupNames = new List<string>();
                foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)//channel
                    {
                        // Only a channel with the series flag 1 enters this branch. A channel that
                        // names a group with another flag value falls through to the per-channel
                        // branch at the end and is written on its own.
                        if (dbc.sSeriesName != "" && dbc.iSeriesType == 1)
                        {
                            if (lWrittenGroupNames.IndexOf(dbc.sSeriesName) == -1)
                            {
                                lWrittenGroupNames.Add(dbc.sSeriesName);

                                // The counter moves only for sections actually written, keeping
                                // section numbers without gaps.
                                iChannel++;
                                string sDeviceCommName = "";
                                string sDeviceBaudRate = "";
                                // The INI device name is alias@channel; alias "A" with channel "2"
                                // gives "A@2". GetNewSingleDeviceInformation matches names in the
                                // same form.
                                string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                                // Only the exact strings "RS232" and "RS485" take the serial path,
                                // where BAUDRATE gets the parameter tail and LOADSOURCE the port.
                                // Every other interface leaves BAUDRATE empty and gets its VISA
                                // resource text as LOADSOURCE.
                                if (string.Equals(dbc.sDeviceInterface, "RS232"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);
                                else if (string.Equals(dbc.sDeviceInterface, "RS485"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);

                                cIni.WriteValue("Device" + iChannel.ToString(), "DEVICENAME", sAliasName);
                                cIni.WriteValue("Device" + iChannel.ToString(), "CHANNEL", "CH" + dbc.sChannelNumber);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE", cmm.sMachineModel);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE1", cmm.sDeviceType);
                                if (sDeviceBaudRate == "")
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", "");
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", GetVisaInterfaceName(dbc.sDeviceInterface, dbc.sInterfaceParamter));
                                }
                                else
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", sDeviceBaudRate);
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", sDeviceCommName);
                                }
                                cIni.WriteValue("Device" + iChannel.ToString(), "LOADADDR", dbc.sAddress);
                                cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "0");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", "1");
                                cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SYNCHRO", "");
                                // Every section ends with READTIMEFLAG 300, the same value for all
                                // channels.
                                cIni.WriteValue("Device" + iChannel.ToString(), "READTIMEFLAG", "300");
                            }
                        }
                        else if (dbc.sParallelName != "" && dbc.iParallelType == 1)
                        {
                            // Same section layout as the series branch, written once for each
                            // parallel group met with flag 1.
                            if (lWrittenGroupNames.IndexOf(dbc.sParallelName) == -1)
                            {
                                lWrittenGroupNames.Add(dbc.sParallelName);

                                iChannel++;
                                string sDeviceCommName = "";
                                string sDeviceBaudRate = "";
                                string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                                if (string.Equals(dbc.sDeviceInterface, "RS232"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);
                                else if (string.Equals(dbc.sDeviceInterface, "RS485"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);

                                cIni.WriteValue("Device" + iChannel.ToString(), "DEVICENAME", sAliasName);
                                cIni.WriteValue("Device" + iChannel.ToString(), "CHANNEL", "CH" + dbc.sChannelNumber);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE", cmm.sMachineModel);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE1", cmm.sDeviceType);
                                if (sDeviceBaudRate == "")
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", "");
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", GetVisaInterfaceName(dbc.sDeviceInterface, dbc.sInterfaceParamter));
                                }
                                else
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", sDeviceBaudRate);
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", sDeviceCommName);
                                }
                                cIni.WriteValue("Device" + iChannel.ToString(), "LOADADDR", dbc.sAddress);
                                cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "0");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", "1");
                                cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SYNCHRO", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "READTIMEFLAG", "300");
                            }
                        }
                        else if (dbc.sSynchronizationName != "" && dbc.iSynchronizationType == 1)
                        {
                            // Same layout again, once for each sync group met with flag 1.
                            if (lWrittenGroupNames.IndexOf(dbc.sSynchronizationName) == -1)
                            {
                                lWrittenGroupNames.Add(dbc.sSynchronizationName);

                                iChannel++;
                                string sDeviceCommName = "";
                                string sDeviceBaudRate = "";
                                string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                                if (string.Equals(dbc.sDeviceInterface, "RS232"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);
                                else if (string.Equals(dbc.sDeviceInterface, "RS485"))
                                    sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);

                                cIni.WriteValue("Device" + iChannel.ToString(), "DEVICENAME", sAliasName);
                                cIni.WriteValue("Device" + iChannel.ToString(), "CHANNEL", "CH" + dbc.sChannelNumber);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE", cmm.sMachineModel);
                                cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE1", cmm.sDeviceType);
                                if (sDeviceBaudRate == "")
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", "");
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", GetVisaInterfaceName(dbc.sDeviceInterface, dbc.sInterfaceParamter));
                                }
                                else
                                {
                                    cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", sDeviceBaudRate);
                                    cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", sDeviceCommName);
                                }
                                cIni.WriteValue("Device" + iChannel.ToString(), "LOADADDR", dbc.sAddress);
                                cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "0");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", "1");
                                cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "SYNCHRO", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "READTIMEFLAG", "300");
                            }
                        }
                        else
                        {
                            // A channel not standing for a group. LINKTYPE 0, SHARE 1 and empty
                            // JOINNO and SYNCHRO are written first, so every key exists even when
                            // no group matches.
                            iChannel++;
                            string sDeviceCommName = "";
                            string sDeviceBaudRate = "";
                            string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                            if (string.Equals(dbc.sDeviceInterface, "RS232"))
                                sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);
                            else if (string.Equals(dbc.sDeviceInterface, "RS485"))
                                sDeviceBaudRate = GetNewDeviceBaudRate(dbc.sInterfaceParamter, ref sDeviceCommName);

                            cIni.WriteValue("Device" + iChannel.ToString(), "DEVICENAME", sAliasName);
                            cIni.WriteValue("Device" + iChannel.ToString(), "CHANNEL", "CH" + dbc.sChannelNumber);
                            cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE", cmm.sMachineModel);
                            cIni.WriteValue("Device" + iChannel.ToString(), "DRIVERTYPE1", cmm.sDeviceType);
                            if (sDeviceBaudRate == "")
                            {
                                cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", "");
                                cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", GetVisaInterfaceName(dbc.sDeviceInterface, dbc.sInterfaceParamter));
                            }
                            else
                            {
                                cIni.WriteValue("Device" + iChannel.ToString(), "BAUDRATE", sDeviceBaudRate);
                                cIni.WriteValue("Device" + iChannel.ToString(), "LOADSOURCE", sDeviceCommName);
                            }
                            cIni.WriteValue("Device" + iChannel.ToString(), "LOADADDR", dbc.sAddress);
                            cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "0");
                            cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", "1");
                            cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", "");
                            cIni.WriteValue("Device" + iChannel.ToString(), "SYNCHRO", "");

                            string sGroupAlias = "";
                            string currentShare = "";
                            // Membership is looked up with the alias@channel text, so the SPS
                            // lists must hold that form to match. Series writes LINKTYPE 2 and
                            // parallel LINKTYPE 1. If a channel appeared in both, the parallel
                            // values written second would remain.
                            bool bSeries = isSerisesDevice(cmm, sAliasName, ref sGroupAlias, ref currentShare);
                            if (bSeries)
                            {
                                cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "2");
                                cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", sGroupAlias);
                                cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", currentShare);
                            }
                            bool bParallel = isParallelDevice(cmm, sAliasName, ref sGroupAlias, ref currentShare);
                            if (bParallel)
                            {
                                cIni.WriteValue("Device" + iChannel.ToString(), "LINKTYPE", "1");
                                cIni.WriteValue("Device" + iChannel.ToString(), "JOINNO", sGroupAlias);
                                cIni.WriteValue("Device" + iChannel.ToString(), "SHARE", currentShare);
                            }
                            // sGroupAlias is reused here. SYNCHRO only receives a value when the
                            // sync lookup matches, so a stale series or parallel name is never
                            // written into it.
                            bool bSync = isSyncDevice(cmm, sAliasName, ref sGroupAlias);
                            if (bSync)
                            {
                                cIni.WriteValue("Device" + iChannel.ToString(), "SYNCHRO", sGroupAlias);
                            }

                            cIni.WriteValue("Device" + iChannel.ToString(), "READTIMEFLAG", "300");
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Any failure stops the remaining sections and is reported in a message box.
                MessageBox.Show("CreateBaseConfigIniFile Error!\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Loads one assembly and registers each type that implements an interface named
        /// IIT9000Plugin. A temporary instance is created only to read PlugName and Description;
        /// windows later create fresh instances from the stored Type. An exception, such as a file
        /// that is not a loadable assembly, shows its message and skips the rest of that file.
        /// </summary>
        private void LoadAddin(string path)
        {
            try
            {
                // Assembly.LoadFrom brings the file into the current application domain, where it
                // stays loaded for the life of the process.
                Assembly asmPlugin = Assembly.LoadFrom(path);
                Type[] ts = asmPlugin.GetTypes();
                foreach (Type t in ts)
                {
                    // The interface is matched by simple name, so a type implementing any
                    // interface called IIT9000Plugin qualifies.
                    Type pluginInterface = t.GetInterface("IIT9000Plugin");
                    if (pluginInterface != null)
                    {
                        // Creating by full type name needs a public parameterless constructor;
                        // without one it throws into the catch.
                        object o = asmPlugin.CreateInstance(t.ToString());
                        IIT9000Plugin iaddin = (IIT9000Plugin)o;
                        PluginInfo pi = new PluginInfo();
                        pi.PluginName = iaddin.PlugName;
                        pi.PluginType = t;
                        // Every plugin type is registered, whether or not its description marks it
                        // as a device plugin.
                        GlobalVariable.g_lIT9000PluginList.Add(pi);
                        //加载硬件设备
                        string[] desc = iaddin.Description.Split(new Char[] { ';' });
                        // A Description that splits on ';' into exactly four parts, with "0"
                        // first, adds a model entry built from part 1 and the plugin name. Other
                        // part counts register the plugin but add no model.
                        if (desc.Length == 4)
                        {
                            if (desc[0] == "0") //plugin is device plugin
                            {
                                // CreateNewBaseConfigIniFile and the device lookups iterate these
                                // model entries, which is why IT9000_Shown loads plugins before
                                // LoadHardwareConfigFile.
                                CMachineModelConfigInformation cmmInfo = new CMachineModelConfigInformation(desc[1], pi.PluginName);
                                GlobalVariable.g_MachineModelConfigInformationList.Add(cmmInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Loads every .dll in the Plugin folder under the startup path, one at a time. A missing
        /// folder makes GetFiles throw out of this method, which has no catch of its own.
        /// </summary>
        private void LoadPluginInformation()
        {
            string[] files = System.IO.Directory.GetFiles(Application.StartupPath + "\\Plugin", "*.dll");
            for (int num = 0; num < files.Length; num++)
            {
                LoadAddin(files[num]);
            }
        }

        /// <summary>
        /// Finds the hardware entry whose sub-device alias@channel equals sAlias, ignoring case and
        /// surrounding spaces, and returns its type and model. Both ref values stay unchanged when
        /// nothing matches.
        /// </summary>
        private void GetRelationDeviceTypeAndModel(string sAlias, ref string sType, ref string sModel)
        {
            foreach (CHardWareConfig cHdConfig in GlobalVariable.g_lHardwareList)
            {
                foreach (CSubHDConfig cSubHD in cHdConfig.lSubDeviceList)
                {
                    string sAliasName = cSubHD.sMappingName + "@" + cSubHD.iChannelNum.ToString();
                    if (sAliasName.Trim().ToUpper() == sAlias.Trim().ToUpper())
                    {
                        sType = cHdConfig.cBaseConfig.sDeviceType;
                        sModel = cHdConfig.cBaseConfig.sMachineModel;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Turns an interface type and parameter into the resource text used for VisaDesc and
        /// LOADSOURCE. Type matching ignores case and surrounding spaces. Serial types return the
        /// text before the first comma; a parameter without a comma makes Substring throw. USB and
        /// GPIB pass through. ETHERNET turns "X" into "TCPIP0::X::SOCKET". Unknown types give "".
        /// </summary>
        private string GetVisaInterfaceName(string sInterfaceType, string sInterfacePrm)
        {
            if (sInterfaceType.Trim().ToUpper() == "RS232")
            {
                Int32 iIndex = sInterfacePrm.IndexOf(',');
                string visaString = sInterfacePrm.Substring(0, iIndex);
                return visaString;
            }
            else if (sInterfaceType.Trim().ToUpper() == "RS485")
            {
                Int32 iIndex = sInterfacePrm.IndexOf(',');
                string visaString = sInterfacePrm.Substring(0, iIndex);
                return visaString;
            }
            else if (sInterfaceType.Trim().ToUpper() == "USB")
            {
                return sInterfacePrm;
            }
            else if (sInterfaceType.Trim().ToUpper() == "GPIB")
            {
                return sInterfacePrm;
            }
            else if (sInterfaceType.Trim().ToUpper() == "ETHERNET")
            {
                return "TCPIP0::" + sInterfacePrm + "::SOCKET";
            }
            else
                return "";
        }

        /// <summary>
        /// Finds the configured channel whose trimmed alias@channel equals sDeviceName exactly and
        /// returns its description, or null. It also fills spsi with the channel's model, group
        /// names and flags, address, RS485 flag and device class. spsi is untouched when nothing
        /// matches.
        /// </summary>
        private CDeviceInformation GetNewSingleDeviceInformation(string sDeviceName, ref SPSInformation spsi)
        {
            CDeviceInformation cDi = new CDeviceInformation();
            cDi.lSubDevicelList = new List<CSubDeviceInformation>();

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                {
                    string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                    if (String.Equals(sAliasName.Trim(), sDeviceName))
                    {
                        // DeviceID is always 1, the same value
                        // AddChannelDeviceToRelationDeviceList uses.
                        cDi.DeviceID = 1;
                        cDi.Name = sDeviceName;
                        cDi.Actkind = cmm.sDeviceType;
                        cDi.VirKind = cmm.sDeviceType; //ensure it is correct
                        cDi.Type = cmm.sMachineModel;
                        cDi.Interface = dbc.sDeviceInterface;
                        cDi.InterfacePrm = dbc.sInterfaceParamter;
                        cDi.VisaDesc = GetVisaInterfaceName(cDi.Interface, cDi.InterfacePrm);
                        // The address text must be numeric, or Convert.ToInt32 throws out of this
                        // method.
                        cDi.Addr = Convert.ToInt32(dbc.sAddress);

                        //update for SPSInformation
                        spsi.sMachineModel = cmm.sMachineModel;
                        spsi.SeriseName = dbc.sSeriesName;
                        spsi.iSeriseType = dbc.iSeriesType;
                        spsi.ParallelName = dbc.sParallelName;
                        spsi.iParallelType = dbc.iParallelType;
                        spsi.SyncName = dbc.sSynchronizationName;
                        spsi.iSyncType = dbc.iSynchronizationType;
                        spsi.sChannelNumber = dbc.sChannelNumber;
                        spsi.sAddress = dbc.sAddress;
                        // Ordinal, case-sensitive check, so only the exact text "RS485" counts.
                        spsi.isRS485 = dbc.sDeviceInterface.Equals("RS485");
                        // Device class from the lower-cased type text: "load" gives 0, "power"
                        // gives 1, anything else 2.
                        if (cmm.sDeviceType.ToLower() == "load")
                            spsi.iDeviceType = 0;
                        else if (cmm.sDeviceType.ToLower() == "power")
                            spsi.iDeviceType = 1;
                        else
                            spsi.iDeviceType = 2;
                        return cDi;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Trimmed, case-insensitive check of whether an alias is among a relation's selected
        /// channels.
        /// </summary>
        private bool IsExistDeviceFromRelationDeviceList(CRelationConfig rcf, string sDeviceName)
        {
            foreach (CSetValuePerRate r in rcf.lSelectChannelList)
            {
                if (r.sAliasName.Trim().ToLower() == sDeviceName.Trim().ToLower())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a device description to rf for each hardware sub-device whose alias@channel is in
        /// the relation. Interface data comes from the hardware's base configuration, not from the
        /// model list GetNewSingleDeviceInformation uses.
        /// </summary>
        private void AddChannelDeviceToRelationDeviceList(CRelationConfig rcf, CRelationInfo rf)
        {
            foreach (CHardWareConfig hd in GlobalVariable.g_lHardwareList)
            {
                foreach (CSubHDConfig sbhd in hd.lSubDeviceList)
                {
                    string sAliasName = sbhd.sMappingName + "@" + sbhd.iChannelNum.ToString();
                    if (IsExistDeviceFromRelationDeviceList(rcf, sAliasName))
                    {
                        CDeviceInformation cDi = new CDeviceInformation();
                        cDi.lSubDevicelList = new List<CSubDeviceInformation>();
                        cDi.DeviceID = 1;
                        cDi.Name = sAliasName;
                        cDi.Actkind = hd.cBaseConfig.sDeviceType;
                        cDi.VirKind = cDi.Actkind; //ensure it is correct
                        cDi.Type = hd.cBaseConfig.sMachineModel;
                        cDi.Interface = hd.cBaseConfig.sInterfaceType;
                        cDi.InterfacePrm = hd.cBaseConfig.sInterfaceParam;
                        cDi.VisaDesc = GetVisaInterfaceName(cDi.Interface, cDi.InterfacePrm);
                        cDi.Addr = hd.cBaseConfig.iAddress;
                        rf.DeviceInformationList.Add(cDi);
                    }
                }
            }
        }

        /// <summary>
        /// Looks for a tab titled with the alias, ignoring case, and selects it when found. Callers
        /// use a true result both to skip opening a second window and to bring the existing one
        /// forward.
        /// </summary>
        public bool isExistsDeviceWindow(string sAlias)
        {
            for (int i = 0; i < this.tabMainForm.Tabs.Count; i++)
            {
                SuperTabItem spl = (SuperTabItem)this.tabMainForm.Tabs[i];
                if (spl.Text.ToUpper() == sAlias.ToUpper())
                {
                    this.tabMainForm.SelectedTab = spl;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// True when the relation named sSPSName lists sDeviceAlias. The relation alias is
        /// upper-cased before being compared with sSPSName as given, so the caller passes an
        /// upper-case name.
        /// </summary>
        private bool IsExistsDeviceNameFromSPS(string sSPSName, string sDeviceAlias)
        {
            foreach (CRelationConfig rc in GlobalVariable.g_lRelationConfig)
            {
                if (rc.RelationAlias.Trim().ToUpper() == sSPSName)
                {
                    foreach (CSetValuePerRate sr in rc.lSelectChannelList)
                    {
                        if (sr.sAliasName.Trim().ToLower() == sDeviceAlias.Trim().ToLower())
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Opens plugin windows for a relation chosen from a menu item. The item text, trimmed and
        /// upper-cased, serves as both tab title and relation name, and an existing tab with that
        /// title is only selected. Otherwise each virtual device of the relation whose model
        /// matches a registered plugin is opened and hosted in a tab.
        /// </summary>
        private void ClickRelationDevice(object sender, EventArgs e)
        {
            string sAlias = ((ButtonItem)sender).Text.Trim().ToUpper();

            if (isExistsDeviceWindow(sAlias))
                return;

            foreach (CVirtualDevice cVd in GlobalVariable.g_lVirtualDeviceList)
            {
                if (IsExistsDeviceNameFromSPS(sAlias, cVd.sAliasName))
                {

                    foreach (PluginInfo pi in GlobalVariable.g_lIT9000PluginList)
                    {
                        if (pi.PluginName.Trim().ToUpper() == cVd.sMachineModel.Trim().ToUpper())
                        {
                            try
                            {
                                CDeviceInstanceData cDeviceInstanceData = new CDeviceInstanceData();
                                cDeviceInstanceData.sDeviceAlias = sAlias;
                                cDeviceInstanceData.lDataField = new List<string>();
                                // A fresh plugin instance for each window; the instance made in
                                // LoadAddin is not reused.
                                cDeviceInstanceData.IT9000Data = Activator.CreateInstance(pi.PluginType);
                                // Group windows pass false as the second argument, single-device
                                // windows pass true.
                                Form frm = ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).Initialize(cVd.iHardwareAddr, false, Convert.ToInt32(cVd.sChannelNumber));
                                // A null form means the plugin could not open the device. Nothing
                                // is registered then, and the failure text is shown only when a
                                // language list is loaded.
                                if (frm != null)
                                {
                                    // The entry in g_DeviceInstanceList is what the save timer,
                                    // the field dialog and the tab-close handler find by alias.
                                    GlobalVariable.g_DeviceInstanceList.Add(cDeviceInstanceData);

                                    SuperTabItem STitem = this.tabMainForm.CreateTab(sAlias);
                                    // Clearing TopLevel lets the form be added as a child control
                                    // of the tab panel. Fill docking and no border make it look
                                    // like part of the tab.
                                    frm.TopLevel = false;
                                    frm.FormBorderStyle = FormBorderStyle.None;
                                    frm.Dock = DockStyle.Fill;
                                    frm.Visible = true;
                                    // The form name is compared in tabMainForm_TabItemClose to
                                    // tell device forms from the multi-device form.
                                    frm.Name = sAlias;

                                    STitem.AttachedControl.Controls.Add(frm);

                                    // After the tab is selected, the plugin receives the current
                                    // language, and the Config button is disabled while device
                                    // windows are open. tabMainForm_TabItemClose enables it again.
                                    this.tabMainForm.SelectedTab = STitem;
                                    //Set Show Language By Set
                                    ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).UpdateUILanguage(FsUILanugage);

                                    //Cannot change Device Config
                                    this.btnConfig.Enabled = false;
                                }
                                else
                                {
                                    if (FlanguageList != null)
                                        MessageBox.Show(FlanguageList["DeviceOpenFail"] + "\r\n" + sAlias);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive lookup of the plugin Type registered under a model name; null when none
        /// matches.
        /// </summary>
        private Type GetPluginTypeFroDeviceType(string sDeviceType)
        {
            //load plugin dll
            foreach (PluginInfo pi in GlobalVariable.g_lIT9000PluginList)
            {
                if (pi.PluginName.Trim().ToUpper() == sDeviceType.Trim().ToUpper())
                    return pi.PluginType;
            }

            return null;
        }

        /// <summary>
        /// Checks only top-level tree nodes, with a case-sensitive text comparison.
        /// </summary>
        private bool isExistsTreeNode(String sAlias)
        {
            for (int i = 0; i < this.treeviewDeviceList.Nodes.Count; i++)
            {
                TreeNode tn = this.treeviewDeviceList.Nodes[i];
                if (string.Equals(tn.Text, sAlias))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Registers a detected device in g_lVirtualDeviceList and makes sure the tree shows it. A
        /// device in a series, parallel or sync group, checked in that order, adds only its group
        /// node, once. A standalone device gets its own node and also joins
        /// g_lSingleVirtualDeviceList. If the device is not configured, cDi is null and reading
        /// cDi.Type throws; the message is shown and nothing is added.
        /// </summary>
        private void AddNewDeviceToVirtualDeviceList(string sDeviceName, Int32 iDeviceAddress, string sChannelNumber)
        {
            // Stored as iType for every device, independent of the node image chosen below.
            int imageIndex = 2;
            SPSInformation spsi = new SPSInformation();
            CDeviceInformation cDi = GetNewSingleDeviceInformation(sDeviceName, ref spsi);

            try
            {
                CVirtualDevice cVd = new CVirtualDevice();
                cVd.iHardwareAddr = iDeviceAddress;
                cVd.sAliasName = sDeviceName;
                cVd.sMachineModel = cDi.Type;
                cVd.iType = imageIndex;
                cVd.sChannelNumber = sChannelNumber;
                cVd.iAddress = cDi.Addr;
                // Ordinal check. The flag later decides whether a single-device form's Tag carries
                // the bus address.
                cVd.isRS485 = cDi.Interface.Equals("RS485");

                if (spsi.SeriseName != "")
                {
                    // Series and parallel names share sSerisOrParaName. ClickNewRelationDevice
                    // matches a group node's text against it or against the sync name.
                    cVd.sSerisOrParaName = spsi.SeriseName;
                    if (!this.isExistsTreeNode(spsi.SeriseName))
                    {
                        TreeNode tn = this.treeviewDeviceList.Nodes.Add(spsi.SeriseName);
                        // The image index marks the node kind: 2 series, 1 parallel, 0 sync, 3
                        // single. treeviewDeviceList_DoubleClick treats 3 as single and every
                        // other value as a group.
                        tn.ImageIndex = tn.SelectedImageIndex = 2;
                    }
                }
                else if (spsi.ParallelName != "")
                {
                    cVd.sSerisOrParaName = spsi.ParallelName;
                    if (!this.isExistsTreeNode(spsi.ParallelName))
                    {
                        TreeNode tn = this.treeviewDeviceList.Nodes.Add(spsi.ParallelName);
                        tn.ImageIndex = tn.SelectedImageIndex = 1;
                    }
                }
                else if (spsi.SyncName != "")
                {
                    cVd.sSynrName = spsi.SyncName;
                    if (!this.isExistsTreeNode(spsi.SyncName))
                    {
                        TreeNode tn = this.treeviewDeviceList.Nodes.Add(spsi.SyncName);
                        tn.ImageIndex = tn.SelectedImageIndex = 0;
                    }
                }
                else
                {
                    if (!this.isExistsTreeNode(sDeviceName))
                    {
                        TreeNode tn = this.treeviewDeviceList.Nodes.Add(sDeviceName);
                        tn.ImageIndex = tn.SelectedImageIndex = 3;
                    }
                    GlobalVariable.g_lSingleVirtualDeviceList.Add(cVd);
                }

                // Every detected device, grouped or not, ends up here. The window-opening handlers
                // search this list.
                GlobalVariable.g_lVirtualDeviceList.Add(cVd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        #region "Set PV3100 Parallel"
        /// <summary>
        /// Counts configured channels of one model whose parallel group name matches. With three
        /// channels in group "P" it returns 3, which is sent as the group size.
        /// </summary>
        private Int32 GetPV3100ParallelDeviceCount(List<CDeviceBaseConfigInformation> lst, string sParallelName)
        {
            Int32 iCount = 0;
            foreach (CDeviceBaseConfigInformation dbc in lst)
            {
                // Ordinal, case-sensitive comparison of the group name.
                if (dbc.sParallelName.Equals(sParallelName))
                    iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Switches every channel of a parallel group to parallel operation through text commands
        /// on one board handle. For each member: select it, set remote, set the role and group (the
        /// named device is master), reboot, wait ten seconds, then set remote again. Afterwards the
        /// master channel is selected.
        /// </summary>
        private void SetPV3100Parallel(Int32 iDeviceAddress, string sDeviceName, string sParallelName)
        {
            bool bIsHavePara = true;

            //获取设备类型
            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            // The 255-byte buffer is decoded with the system default encoding. Zero bytes and
            // whitespace are trimmed from both ends, and the text is upper-cased so the substring
            // tests ignore case.
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            // Element 1, the model field in the usual *IDN? layout, is tested next. The master
            // role command is sent only when the field lacks the tested substring. A reply with
            // fewer than two fields throws out of this method to the caller's catch.
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });

            //版本控制
            bIsHavePara = !sVersionInfomation[1].Contains("IT-M32");

            //对指定型号下的设备遍历，并设置成Parallel模式
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100" || cmm.sMachineModel.Trim() == "PV3200")
                {
                    Int32 iMasterChanNumber = -1;
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                        if (dbc.sParallelName.Equals(sParallelName))
                        {
                            // Channel selection comes before every per-member command, because all
                            // members share the same board handle.
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");

                            if (sAliasName == sDeviceName)
                            {
                                //master 主机
                                iMasterChanNumber = Convert.ToInt32(dbc.sChannelNumber);
                                // Only the master role command depends on the identification test;
                                // group and member count are always sent.
                                if (bIsHavePara)
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE MAST");
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:GRO A");
                                // The member count comes from the configuration, not from the
                                // boards detected.
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:NUMB " + GetPV3100ParallelDeviceCount(cmm.lDeviceBaseInforamtionList, sParallelName).ToString());
                            }
                            else
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE SLAV");
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:GRO A");
                            }
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REB");
                            // Each member blocks the calling thread for ten seconds, and this runs
                            // on the UI thread. A three-member group takes at least 31 seconds
                            // with the window frozen.
                            Thread.Sleep(10000);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                        }
                    }

                    // -1 means the named device was not among the members, and no channel is
                    // reselected.
                    if (iMasterChanNumber != -1)
                    {
                        Thread.Sleep(1000);
                        // After all reboots, the master channel is selected again so later
                        // commands address it.
                        IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + iMasterChanNumber.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Parallel setup for the second model family. The named device gets the master role only
        /// when the identification reply contains both tested substrings. Every member is still
        /// selected, set remote, rebooted and given ten seconds before remote is set again. No
        /// group, count or slave commands are sent.
        /// </summary>
        private void SetPV3100DParallel(Int32 iDeviceAddress, string sDeviceName, string sParallelName)
        {
            bool bIsHavePara = true;
            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });
            // Here the master role needs both substrings in the model field.
            bIsHavePara = sVersionInfomation[1].Contains("IT-M31") && sVersionInfomation[1].Contains("D");

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100D")
                {
                    Int32 iMasterChanNumber = -1;
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                        if (dbc.sParallelName.Equals(sParallelName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            if (sAliasName == sDeviceName)
                            {
                                //master 主机
                                iMasterChanNumber = Convert.ToInt32(dbc.sChannelNumber);
                                if (bIsHavePara)
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE MAST");
                            }
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REB");
                            Thread.Sleep(10000);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                        }
                    }
                    if (iMasterChanNumber != -1)
                    {
                        Thread.Sleep(1000);
                        IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + iMasterChanNumber.ToString());
                    }
                }
            }
        }
        #endregion

        #region "Set PV3100 Sync"
        /// <summary>
        /// Sync setup: each member channel is selected and set remote. The named device also gets
        /// duplicate link mode, and every member gets link 1. The identification reply is read
        /// first, so a reply without a second field throws here too.
        /// </summary>
        private void SetPV3100Sync(Int32 iDeviceAddress, string sDeviceName, string sSyncName)
        {
            bool bIsHavePara = true;

            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });
            bIsHavePara = !sVersionInfomation[1].Contains("IT-M32");

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100" || cmm.sMachineModel.Trim() == "PV3200")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                        if (dbc.sSynchronizationName.Equals(sSyncName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            if (sAliasName == sDeviceName)
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK:MODE DUPL");
                            // Every member, the named device included, ends with link 1.
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK 1");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like SetPV3100Sync, except the named device first gets the single role and a ten-second
        /// wait before its link mode is set.
        /// </summary>
        private void SetPV3100DSync(Int32 iDeviceAddress, string sDeviceName, string sSyncName)
        {
            bool bIsHavePara = true;

            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });
            bIsHavePara = sVersionInfomation[1].Contains("IT-M31") && sVersionInfomation[1].Contains("D");

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100D")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                        if (dbc.sSynchronizationName.Equals(sSyncName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            if (sAliasName == sDeviceName)
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE SING");
                                // Ten-second wait between the role change and the link mode
                                // command.
                                Thread.Sleep(10000);
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK:MODE DUPL");
                            }
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK 1");
                        }
                    }
                }
            }
        }
        #endregion

        #region "Set PV3100 Single"
        /// <summary>
        /// Returns one standalone channel to single operation. Remote is set first. Over RS485, the
        /// configured address is sent before the identification query. For the matching channel,
        /// the single role, a reboot and a ten-second wait happen only when the identification test
        /// allows the role. Then remote is set again and linking switched off.
        /// </summary>
        private void SetPV3100SingleMode(Int32 iDeviceAddress, string sDeviceName, SPSInformation spsi)
        {
            bool bIsHavePara = true;
            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
            if (spsi.isRS485)
            {
                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "ADDR " + spsi.sAddress);
            }

            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });
            bIsHavePara = !sVersionInfomation[1].Contains("IT-M32");

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100" || cmm.sMachineModel.Trim() == "PV3200")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                        if (sAliasName.Trim().Equals(sDeviceName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            if (bIsHavePara)
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE SING");
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REB");
                                Thread.Sleep(10000);
                            }

                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            // The ";:" separator chains a second command from the root of the
                            // command tree, so channel selection and link off go out in one write.
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber + ";:LINK 0");
                            // Only the first matching channel is changed; the return also skips
                            // later model entries.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-mode counterpart for the second family. The single role depends on the
        /// identification test, but the reboot and ten-second wait happen for every match.
        /// </summary>
        private void SetPV3100DSingleMode(Int32 iDeviceAddress, string sDeviceName, SPSInformation spsi)
        {
            bool bIsHavePara = true;
            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
            if (spsi.isRS485)
            {
                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "ADDR " + spsi.sAddress);
            }

            Byte[] bMsg = new Byte[255];
            Array.Clear(bMsg, 0, bMsg.Length);
            IteVirtualLayerClass.IteDC_ReadCmd(iDeviceAddress, "*IDN?", bMsg);
            string sMsg = System.Text.Encoding.Default.GetString(bMsg, 0, 255).Trim('\0').Trim().ToUpper();
            string[] sVersionInfomation = sMsg.Split(new Char[] { ',' });
            bIsHavePara = sVersionInfomation[1].Contains("IT-M31") && sVersionInfomation[1].Contains("D");

            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3100D")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                        if (sAliasName.Trim().Equals(sDeviceName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                            if (bIsHavePara)
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE SING");
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REB");
                            Thread.Sleep(10000);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region "Set PV85G+ Sync"
        /// <summary>
        /// Sync setup without an identification query. Every member channel gets remote and
        /// duplicate link mode, each sent as a chained command prefixed with its channel selection.
        /// </summary>
        private void SetPV85GPlusSync(Int32 iDeviceAddress, string sDeviceName, string sSyncName)
        {
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV85GPlus")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                        if (dbc.sSynchronizationName.Equals(sSyncName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber + ";:SYST:REM");
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber + ";:LINK:MODE DUPL");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects the named channel, sets it remote and turns link mode off, both as
        /// channel-prefixed chained commands. Stops at the first match.
        /// </summary>
        private void SetPV85GPluseSingleMode(Int32 iDeviceAddress, string sDeviceName)
        {
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV85GPlus")
                {
                    foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                    {
                        string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                        if (sAliasName.Trim().Equals(sDeviceName))
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber + ";:SYST:REM");
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber + ";:LINK:MODE OFF");
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region "Set PV3600 And PV3700"
        /// <summary>
        /// Same count as GetPV3100ParallelDeviceCount, applied to this family's channel list.
        /// </summary>
        private Int32 GetPV3600ParallelDeviceCount(List<CDeviceBaseConfigInformation> lst, string sParallelName)
        {
            Int32 iCount = 0;
            foreach (CDeviceBaseConfigInformation dbc in lst)
            {
                if (dbc.sParallelName.Equals(sParallelName))
                    iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Parallel setup for the third model family, with the same role, group, count, reboot and
        /// ten-second wait sequence as SetPV3100Parallel but no identification check. Exceptions
        /// are swallowed separately for each model entry.
        /// </summary>
        private void SetPV3600Parallel(Int32 iDeviceAddress, string sDeviceName, string sParallelName)
        {
            //对指定型号下的设备遍历，并设置成Parallel模式
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3000")
                {
                    try
                    {
                        // A splash form is created for each matching model entry. It is shown and
                        // refreshed before the first command, so it paints while the waits block
                        // the UI thread.
                        frmSplash frmSplash = new frmSplash(this);
                        frmSplash.Show();
                        frmSplash.Refresh();
                        Int32 iMasterChanNumber = -1;
                        foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                        {
                            string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                            if (dbc.sParallelName.Equals(sParallelName))
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                                if (sAliasName == sDeviceName)
                                {
                                    //master 主机
                                    iMasterChanNumber = Convert.ToInt32(dbc.sChannelNumber);
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE MAST");
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:GRO A");
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:NUMB " + GetPV3600ParallelDeviceCount(cmm.lDeviceBaseInforamtionList, sParallelName).ToString());
                                }
                                else
                                {
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:ROLE SLAV");
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "PAR:GRO A");
                                }
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REB");
                                // Ten seconds per member here as well, on the UI thread.
                                Thread.Sleep(10000);
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                            }
                        }
                        // The splash closes before the final one-second wait and the master
                        // channel reselection.
                        frmSplash.Dispose();

                        if (iMasterChanNumber != -1)
                        {
                            Thread.Sleep(1000);
                            IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + iMasterChanNumber.ToString());
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Sync setup for the third family: the same command sequence as SetPV3100Sync, with no
        /// identification query, shown behind a splash form.
        /// </summary>
        private void SetPV3600Sync(Int32 iDeviceAddress, string sDeviceName, string sSyncName)
        {
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3000")
                {
                    try
                    {
                        frmSplash frmSplash = new frmSplash(this);
                        frmSplash.Show();
                        frmSplash.Refresh();
                        foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                        {
                            string sAliasName = dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber;
                            if (dbc.sSynchronizationName.Equals(sSyncName))
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                                if (sAliasName == sDeviceName)
                                    IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK:MODE DUPL");
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "LINK 1");
                            }
                        }
                        frmSplash.Dispose();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Single mode for the third family only selects the channel and sets it remote.
        /// </summary>
        private void SetPV3600SingleMode(Int32 iDeviceAddress, string sDeviceName)
        {
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (cmm.sMachineModel.Trim() == "PV3000")
                {
                    try
                    {
                        frmSplash frmSplash = new frmSplash(this);
                        frmSplash.Show();
                        frmSplash.Refresh();

                        foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                        {
                            string sAliasName = dbc.sAliasName + "@" + dbc.sChannelNumber;
                            if (sAliasName.Trim().Equals(sDeviceName))
                            {
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "CHAN " + dbc.sChannelNumber);
                                IteVirtualLayerClass.IteDC_WriteCmd(iDeviceAddress, "SYST:REM");
                                // The splash is disposed before the early return as well as after
                                // the loop.
                                frmSplash.Dispose();
                                return;
                            }
                        }
                        frmSplash.Dispose();
                    }
                    catch (Exception) { }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the text after '@' in a driver device name, so "A@2" gives "2". A name with no
        /// '@' or more than one gives the default "1".
        /// </summary>
        private string GetDeviceChannelNumber(string sDeviceName)
        {
            string sChannelNumber = "1";
            try
            {
                string[] sDeviceBaseInfo = sDeviceName.Split(new Char[] { '@' });
                if (sDeviceBaseInfo.Length == 2)
                {
                    sChannelNumber = sDeviceBaseInfo[1];
                }
            }
            catch { }
            return sChannelNumber;
        }

        /// <summary>
        /// Enumerates the boards the driver layer reports and configures each before recording it
        /// in lst. A nonzero GetStatus result is recorded as the board's status with no group name,
        /// and the board is not configured. Otherwise its group role is applied by the model
        /// setters. Any exception ends the scan, keeps what was recorded and shows the message.
        /// </summary>
        private void GetConfigVirtualDeviceList(List<CConfigVirtualDevice> lst)
        {
            Int32 iActiveBoards = 0;
            // SystemTest writes board handles into this 255-element array and the active count
            // into iActiveBoards.
            Int32[] boards = new Int32[255];

            try
            {
                Int32 iRes = IteVirtualLayerClass.SystemTest(boards, ref iActiveBoards);

                // boards[i] is the handle stored later as the device's hardware address and used
                // for every command and Initialize call for that board.
                for (Int32 i = 0; i < iActiveBoards; i++)
                {
                    Byte[] bDeviceName = new Byte[255];
                    IteVirtualLayerClass.GetDeviceName(boards[i], bDeviceName);
                    // The name is decoded from the fixed buffer with the default encoding,
                    // trailing zero bytes removed. It is the alias@channel text used to look up
                    // the configuration.
                    string sDeviceName = System.Text.Encoding.Default.GetString(bDeviceName, 0, 255).Trim('\0');
                    string sChannel = GetDeviceChannelNumber(sDeviceName);

                    Int32 iIDNSTAT = 0;
                    Int32 iCanUse = IteVirtualLayerClass.GetStatus(boards[i], ref iIDNSTAT);
                    // Configuration is skipped for a board with a nonzero result, and that result
                    // becomes its status.
                    if (iCanUse != 0)
                    {
                        CConfigVirtualDevice c1 = new CConfigVirtualDevice(sDeviceName, "", iCanUse, boards[i], sChannel);
                        lst.Add(c1);
                        continue;
                    }

                    string sSPSName = "";
                    SPSInformation sps = new SPSInformation();
                    // The lookup fills sps, whose group fields choose the branch below.
                    CDeviceInformation cDi = GetNewSingleDeviceInformation(sDeviceName, ref sps);

                    // A series name is recorded only for iSeriesType 0. For type 1, sSPSName stays
                    // empty, no series commands are sent, and GetVirtualDeviceInfo skips its
                    // all-members check for that board. Parallel and sync names are always
                    // recorded, and their commands go out only for type 1.
                    if (!String.IsNullOrEmpty(sps.SeriseName))
                    {
                        if (sps.iSeriseType == 0)
                            sSPSName = sps.SeriseName;
                    }
                    else if (!String.IsNullOrEmpty(sps.ParallelName))
                    {
                        sSPSName = sps.ParallelName;
                        if (sps.iParallelType == 1)
                        {
                            if (sps.sMachineModel.Trim().Equals("PV3100") || sps.sMachineModel.Trim().Equals("PV3200"))
                                SetPV3100Parallel(boards[i], sDeviceName, sps.ParallelName);
                            else if (sps.sMachineModel.Trim().Equals("PV3100D"))
                                SetPV3100DParallel(boards[i], sDeviceName, sps.ParallelName);
                            else if (sps.sMachineModel.Trim().Equals("PV3000"))
                            {
                                SetPV3600Parallel(boards[i], sDeviceName, sps.ParallelName);
                            }
                        }
                    }
                    else if (!String.IsNullOrEmpty(sps.SyncName))
                    {
                        sSPSName = sps.SyncName;
                        if (sps.iSyncType == 1)
                        {
                            if (sps.sMachineModel.Trim().Equals("PV3100") || sps.sMachineModel.Trim().Equals("PV3200"))
                                SetPV3100Sync(boards[i], sDeviceName, sps.SyncName);
                            else if (sps.sMachineModel.Trim().Equals("PV3100D"))
                                SetPV3100DSync(boards[i], sDeviceName, sps.SyncName);
                            else if (sps.sMachineModel.Trim().Equals("PV3000"))
                                SetPV3600Sync(boards[i], sDeviceName, sps.SyncName);
                            else if (sps.sMachineModel.Trim().Equals("PV85GPlus"))
                                SetPV85GPlusSync(boards[i], sDeviceName, sps.SyncName);
                        }
                    }
                    else if (sps.sMachineModel.Trim().Equals("PV3100") || sps.sMachineModel.Trim().Equals("PV3200"))
                    {
                        // Boards in no group are set to single mode by model. Models without a
                        // setter get no commands.
                        SetPV3100SingleMode(boards[i], sDeviceName, sps);
                    }
                    else if (sps.sMachineModel.Trim().Equals("PV3100D"))
                    {
                        SetPV3100DSingleMode(boards[i], sDeviceName, sps);
                    }
                    else if (sps.sMachineModel.Trim().Equals("PV3000"))
                    {
                        SetPV3600SingleMode(boards[i], sDeviceName);
                    }
                    else if (sps.sMachineModel.Trim().Equals("PV85GPlus"))
                    {
                        SetPV85GPluseSingleMode(boards[i], sDeviceName);
                    }

                    // iIDNSTAT, filled by GetStatus, is the status GetVirtualDeviceInfo compares
                    // with 1.
                    CConfigVirtualDevice c = new CConfigVirtualDevice(sDeviceName, sSPSName, iIDNSTAT, boards[i], sChannel);
                    lst.Add(c);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Rebuilds the device tree and virtual device lists from a fresh board scan. Standalone
        /// boards with status 1 are added directly. A grouped board is added only if every scanned
        /// board with the same group name has status 1. With members A at 1 and B at -101, neither
        /// is added and B's error is reported. Other statuses each add one message line.
        /// </summary>
        private void GetVirtualDeviceInfo()
        {
            List<CConfigVirtualDevice> lst = new List<CConfigVirtualDevice>();
            // Lists and tree are cleared first, so a rescan starts empty. Open tabs and
            // g_DeviceInstanceList are left as they are.
            GlobalVariable.g_lVirtualDeviceList.Clear();
            GlobalVariable.g_lSingleVirtualDeviceList.Clear();
            this.treeviewDeviceList.Nodes.Clear();
            GetConfigVirtualDeviceList(lst);
            StringBuilder sb = new StringBuilder();
            for (Int32 i = 0; i < lst.Count; i++)
            {
                CConfigVirtualDevice c = lst[i];
                // iStatus holds the IDN status or the driver error code, and 1 means the device
                // responded.
                if (c.iStatus == 1)
                {
                    if (c.sSPSName.Length == 0)
                        AddNewDeviceToVirtualDeviceList(c.sVirtualDeviceName, c.iDeviceAddressList, c.sChannelNumber);
                    else
                    {
                        // Starts true. The first member of the same group whose status is not 1
                        // clears it. A board compares with itself too, which passes because its
                        // own status is 1.
                        bool bIsHaveDevice = true;
                        for (Int32 k = 0; k < lst.Count; k++)
                        {
                            CConfigVirtualDevice cNext = lst[k];
                            if (cNext.sSPSName.Equals(c.sSPSName) && cNext.iStatus != 1)
                            {
                                bIsHaveDevice = false;
                                break;
                            }
                        }
                        if (bIsHaveDevice)
                        {
                            AddNewDeviceToVirtualDeviceList(c.sVirtualDeviceName, c.iDeviceAddressList, c.sChannelNumber);
                        }
                    }
                }
                else
                {
                    // Codes outside this list add no message, and the device is left out. Codes 0
                    // and -106 share one text. These lookups index FlanguageList directly, so they
                    // need the language list loaded.
                    switch (c.iStatus)
                    {
                        case 0:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_106"] + "\r\n");
                            break;
                        case -100:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_100"] + "\r\n");
                            break;
                        case -101:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_101"] + "\r\n");
                            break;
                        case -102:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_102"] + "\r\n");
                            break;
                        case -103:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_103"] + "\r\n");
                            break;
                        case -104:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_104"] + "\r\n");
                            break;
                        case -105:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_105"] + "\r\n");
                            break;
                        case -106:
                            sb.Append(c.sVirtualDeviceName + "----" + FlanguageList["Error_106"] + "\r\n");
                            break;
                    }
                }
            }
            // A single message box lists every failing device, one per line.
            if (sb.Length != 0)
                MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// Regenerates the INI from the in-memory configuration, then starts the board scan. Both
        /// startup and a confirmed hardware configuration dialog come through here.
        /// </summary>
        private void CreateHardwareDeviceFromHardwareConfig()
        {
            CreateNewBaseConfigIniFile();
            GetVirtualDeviceInfo();
        }

        /// <summary>
        /// Without Config\HardwareConfig.xml nothing happens and the tree stays empty. Otherwise
        /// the file is read through XmlHardwareConfig, then the INI and device list are rebuilt.
        /// </summary>
        private void LoadHardwareConfigFile()
        {
            string xmlFile = Application.StartupPath + "\\Config\\HardwareConfig.xml";
            if (!System.IO.File.Exists(xmlFile))
                return;

            XmlHardwareConfig hw = new XmlHardwareConfig(xmlFile);
            hw.GetHardwareConfigList();
            CreateHardwareDeviceFromHardwareConfig();
        }

        /// <summary>
        /// Same sequence for Config\device.xml, read through XmlDeviceList.
        /// </summary>
        private void LoadXMLConfigFile()
        {
            string xmlFile = Application.StartupPath + "\\Config\\device.xml";
            if (!System.IO.File.Exists(xmlFile))
                return;

            XmlDeviceList deviceConfigFile = new XmlDeviceList(xmlFile);
            deviceConfigFile.GetDeviceList();
            CreateHardwareDeviceFromHardwareConfig();
        }

        /// <summary>
        /// Only creates the connection for DB\SaveDb.mdb; the first save tick opens it. Without the
        /// file, g_cnDatabaseLink keeps its previous value, and btnSaveData_Click warns when it is
        /// null.
        /// </summary>
        private void LinkToAccessDatabase()
        {
            string dbFile = Application.StartupPath + "\\DB\\SaveDb.mdb";
            if (!System.IO.File.Exists(dbFile))
                return;

            //oledb 链接access
            try
            {
                // Jet 4.0 OLE DB provider for the .mdb file. Constructing the connection does not
                // open it, so a provider problem shows up on the first save tick.
                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFile;
                GlobalVariable.g_cnDatabaseLink = new OleDbConnection(connStr);
            }
            catch { }
        }

        /// <summary>
        /// Only warns when the driver layer DLL is missing from the startup folder; startup
        /// continues. The warning text comes from FlanguageList, which LoadLanguage must have
        /// loaded.
        /// </summary>
        private void LoadDllLibrary()
        {
            //Check boards driver
            string strFile = Application.StartupPath + "\\IteVirtualLayer.dll";
            if (!System.IO.File.Exists(strFile))
            {
                MessageBox.Show(FlanguageList["IteVirtualLayerIsNotExists"]);
            }
        }

        /// <summary>
        /// Fills the field setting dialog with each open instance that has a data object, plus the
        /// fields already selected for it. An error leaves the lists partly filled.
        /// </summary>
        private void AddDeviceAliasToDataFieldSelectForm(frmSaveDataFieldSetting fm)
        {
            try
            {
                foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
                {
                    if (cd.IT9000Data != null)
                    {
                        fm.lstDeviceAlias.Items.Add(cd.sDeviceAlias);
                        foreach (string sFiled in cd.lDataField)
                        {
                            fm.lstSaveFiled.Items.Add(sFiled);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the save table through RunSaveData and puts the toolbar into its saving state.
        /// It does not create the timer; btnSaveData_Click does that on its own start path.
        /// </summary>
        private void StartDataSave()
        {
            if (!RunSaveData()) //设置PK
                return;

            btnSaveData.Tag = "1";
            if (FlanguageList != null)
            {
                btnSaveData.Text = FlanguageList["StopSave"];
                btnSaveData.Tooltip = FlanguageList["StopSaveTitle"];
            }
            else
            {
                btnSaveData.Text = "Stop Save";
                btnSaveData.Tooltip = "Stop Data";
            }
            btnSaveData.ImageIndex = 6;

            btnDataFieldSetting.Enabled = false;
            btnQueryData.Enabled = false;
        }

        /// <summary>
        /// Returns the toolbar to idle and closes the shared connection if it is open. The timer is
        /// left alone.
        /// </summary>
        private void StopDataSave()
        {
            btnSaveData.Tag = "0";
            if (FlanguageList != null)
            {
                btnSaveData.Text = FlanguageList["SaveData"];
                btnSaveData.Tooltip = FlanguageList["SaveDataTitle"];
            }
            else
            {
                btnSaveData.Text = "Save Data";
                btnSaveData.Tooltip = "Start Save Data";
            }
            btnSaveData.ImageIndex = 5;

            btnDataFieldSetting.Enabled = true;
            btnQueryData.Enabled = true;
            if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Open)
                GlobalVariable.g_cnDatabaseLink.Close();
        }

        /// <summary>
        /// Case-insensitive search of open instances by alias. Returns the data object, or null.
        /// </summary>
        private object GetIT9000DataInterfaceFromDeviceAlias(string sAlias)
        {
            try
            {
                foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
                {
                    if (cd.sDeviceAlias.Trim().ToUpper() == sAlias.Trim().ToUpper())
                        return cd.IT9000Data;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Builds the CREATE TABLE column list and, through the ref argument, the matching INSERT
        /// column list, in GetSaveDataValue's order. '@' and ':' become '_', so "A@1::V" gives the
        /// VarChar(20) column "A_1__V". With any field, an Id AUTOINCREMENT key is prepended and
        /// SaveTime VarChar(30) appended. Id stays out of the insert list, so the database fills
        /// it.
        /// </summary>
        private string GetTableSaveFiled(ref string sInserTableFeild)
        {
            string sTableColumns = "";
            foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
            {
                foreach (string sFild in cd.lDataField)
                {
                    string sNewName = sFild.Replace('@', '_');
                    sNewName = sNewName.Replace(':', '_');
                    if (sTableColumns == "")
                    {
                        sTableColumns = sNewName + " VarChar(20)";
                        sInserTableFeild = sNewName;
                    }
                    else
                    {
                        sTableColumns = sTableColumns + "," + sNewName + " VarChar(20)";
                        sInserTableFeild = sInserTableFeild + "," + sNewName;
                    }
                }
            }

            if (sTableColumns != "")
            {
                sTableColumns = "Id AUTOINCREMENT PRIMARY KEY," + sTableColumns + ",SaveTime VarChar(30)";
                sInserTableFeild = sInserTableFeild + ",SaveTime";
            }
            return sTableColumns;
        }

        /// <summary>
        /// Prepares the table for a run and stores its name and insert list in GlobalVariable for
        /// SaveDataThread. Returns false when no field is selected, the dialog is cancelled, the
        /// name is empty, creation fails or anything throws. For an existing name, Yes drops and
        /// recreates the table. No falls through to the final true, so rows append to the existing
        /// table.
        /// </summary>
        private bool RunSaveData()
        {
            try
            {
                string sInserTableFeild = "";
                string sTableColumns = GetTableSaveFiled(ref sInserTableFeild);
                if (sTableColumns == "")
                {
                    if (FlanguageList != null)
                        MessageBox.Show(FlanguageList["SaveTableHasnotSelectFieldName"]);
                    else
                        MessageBox.Show("Save Table Has not Select FieldName");
                    return false;
                }

                // FlanguageList may be null here; the dialog receives whatever is loaded.
                frmInputBox fm = new frmInputBox(FlanguageList);
                // The default name is "Table" followed by the current time as yyyy_MM_dd_HH_mm_ss.
                fm.edtTableName.Text = "Table" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    // An emptied name aborts without a message; the default name is accepted as it
                    // is.
                    if (fm.edtTableName.Text == "")
                        return false;
                    GlobalVariable.g_sSaveDataTableName = fm.edtTableName.Text;
                    // Stored before creation is known to succeed. A false result means the timer
                    // is never created, so these values go unused until the next run.
                    GlobalVariable.g_sInsertTableFieldName = sInserTableFeild;

                    if (GlobalVariable.isTableExists(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName))
                    {
                        if (FlanguageList != null)
                        {
                            if (MessageBox.Show(FlanguageList["tablealreadyexists"], FlanguageList["Overwritten"],
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName);
                                // CreateTable's result becomes the return value.
                                return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableColumns);
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("table already exists,overwritten?", "overwritten"
                                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName);
                                return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableColumns);
                            }
                        }
                    }
                    else
                    {
                        return GlobalVariable.CreateTable(GlobalVariable.g_cnDatabaseLink, GlobalVariable.g_sSaveDataTableName, sTableColumns);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                if (FlanguageList != null)
                    MessageBox.Show(FlanguageList["SaveDataFail"] + "\r\n" + e.Message);
                else
                    MessageBox.Show("SaveData Fail!\r\n" + e.Message);
                return false;
            }

            // Reached only when the user chose to keep an existing table.
            return true;
        }
        #region "Form Event"

        /// <summary>
        /// Opens the hardware configuration dialog; on OK the INI and device list are rebuilt.
        /// Errors are swallowed.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            try
            {
                frmHardwareConfig tempForm = new frmHardwareConfig(this);
                if (tempForm.ShowDialog() == DialogResult.OK)
                {
                    CreateHardwareDeviceFromHardwareConfig();
                }
                tempForm.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Calls DisposePlug on each open plugin instance. This runs before FormClosed, which then
        /// saves the configuration.
        /// </summary>
        private void IT9000_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (CDeviceInstanceData cd in GlobalVariable.g_DeviceInstanceList)
                ((IIT9000Plugin)cd.IT9000Data).DisposePlug();
        }

        /// <summary>
        /// Writes the in-memory configuration back. device.xml and HardwareConfig.xml are deleted,
        /// then regenerated through their writer classes, so a failure while writing leaves no
        /// file. The shared connection is then closed and cleared.
        /// </summary>
        private void IT9000_FormClosed(object sender, FormClosedEventArgs e)
        {
            string xmlFile = Application.StartupPath + "\\Config\\device.xml";
            if (System.IO.File.Exists(xmlFile))
            {
                System.IO.File.Delete(xmlFile);
            }
            XmlDeviceList deviceConfigFile = new XmlDeviceList(xmlFile);
            deviceConfigFile.SaveDeviceList();
            xmlFile = Application.StartupPath + "\\Config\\HardwareConfig.xml";
            if (System.IO.File.Exists(xmlFile))
            {
                System.IO.File.Delete(xmlFile);
            }

            XmlHardwareConfig hwConfigFile = new XmlHardwareConfig(xmlFile);
            hwConfigFile.SaveHardwareConfigFile();
            try
            {
                // When the connection was never created the field is null, Close throws, and the
                // catch ignores it.
                GlobalVariable.g_cnDatabaseLink.Close();
                GlobalVariable.g_cnDatabaseLink = null;
            }
            catch { }
        }

        private void IT9000_Load(object sender, EventArgs e)
        {
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing and FormClosed, which dispose the plugins and save the
            // configuration.
            this.Close();
        }

        /// <summary>
        /// Shows the field selection dialog with the current interval. After OK, only the interval
        /// is read back here. It becomes the timer period, in milliseconds, of the next run.
        /// </summary>
        private void btnDataFieldSetting_Click(object sender, EventArgs e)
        {
            try
            {
                frmSaveDataFieldSetting tempForm = new frmSaveDataFieldSetting(this);
                tempForm.edtSaveIntervalTime.Value = GlobalVariable.g_iSaveDataIntervalTime;
                AddDeviceAliasToDataFieldSelectForm(tempForm);
                if (tempForm.ShowDialog() == DialogResult.OK) //save interval time update
                {
                    GlobalVariable.g_iSaveDataIntervalTime = (int)tempForm.edtSaveIntervalTime.Value;
                }
                tempForm.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Toggles saving through the "0"/"1" Tag. To start, RunSaveData must succeed. The toolbar
        /// then shows stop, and field setting and query are disabled, keeping the column list fixed
        /// during the run. To stop, the toolbar is restored, then the timer is disposed and the
        /// connection closed.
        /// </summary>
        private void btnSaveData_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning does not return. The handler continues to RunSaveData, whose catch
                // reports any failure.
                if (GlobalVariable.g_cnDatabaseLink == null)
                {
                    if (FlanguageList != null)
                        MessageBox.Show(FlanguageList["DatabaseLinkFail"]);
                    else
                        MessageBox.Show("Database Link Fail!");
                }

                // The Tag is compared as text: only exactly "0" starts a run, and any other value
                // stops one.
                if (btnSaveData.Tag.ToString() == "0")
                {
                    if (!RunSaveData()) //设置PK
                    {
                        return;
                    }
                    btnSaveData.Tag = "1";
                    if (FlanguageList != null)
                    {
                        btnSaveData.Text = FlanguageList["StopSave"];
                        btnSaveData.Tooltip = FlanguageList["StopSaveTitle"];
                    }
                    else
                    {
                        btnSaveData.Text = "Stop Save";
                        btnSaveData.Tooltip = "Stop Data";
                    }
                    btnSaveData.ImageIndex = 6;

                    btnDataFieldSetting.Enabled = false;
                    btnQueryData.Enabled = false;

                    TimerCallback tc = new TimerCallback(SaveDataThread);
                    // A due time of 0 writes the first row at once. An interval of 0 would make
                    // the timer fire only once.
                    FSaveDataThread = new System.Threading.Timer(tc, null, 0, GlobalVariable.g_iSaveDataIntervalTime);
                }
                else
                {
                    btnSaveData.Tag = "0";
                    if (FlanguageList != null)
                    {
                        btnSaveData.Text = FlanguageList["SaveData"];
                        btnSaveData.Tooltip = FlanguageList["SaveDataTitle"];
                    }
                    else
                    {
                        btnSaveData.Text = "Save Data";
                        btnSaveData.Tooltip = "Start Save Data";
                    }
                    btnSaveData.ImageIndex = 5;

                    btnDataFieldSetting.Enabled = true;
                    btnQueryData.Enabled = true;

                    // The UI is reset before the timer is disposed, so a tick already running may
                    // still insert one more row.
                    CloseSaveDataThread();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the query dialog modally; its result is not acted on.
        /// </summary>
        private void btnQueryData_Click(object sender, EventArgs e)
        {
            try
            {
                frmQueryData tempForm = new frmQueryData(this);
                if (tempForm.ShowDialog() == DialogResult.OK)
                {
                }
                tempForm.Dispose();
            }
            catch { }

        }

        /// <summary>
        /// Cleans up when a tab's close button is used. The multi-device form, recognised by its
        /// localized name, is just closed. For any other hosted form, the matching instance is
        /// removed from g_DeviceInstanceList, so the save timer stops reading it, and the form is
        /// closed. FlanguageList must be loaded for the name test; otherwise the catch skips the
        /// rest.
        /// </summary>
        private void tabMainForm_TabItemClose(object sender, SuperTabStripTabItemCloseEventArgs e)
        {
            try
            {
                SuperTabItem stl = (SuperTabItem)e.Tab;
                foreach (Control ctl in stl.AttachedControl.Controls)
                {
                    if (ctl is Form)
                    {
                        if (ctl.Name == FlanguageList["MultiDevices"])
                        {
                            (ctl as Form).Close();
                        }
                        else
                        {
                            // Searching backwards removes the newest instance with the tab's
                            // alias, then stops after that one removal.
                            for (Int32 j = GlobalVariable.g_DeviceInstanceList.Count - 1; j >= 0; j--)
                            {
                                CDeviceInstanceData cd = GlobalVariable.g_DeviceInstanceList[j];
                                if (cd.sDeviceAlias.Trim().ToUpper() == stl.Text.Trim().ToUpper())
                                {
                                    GlobalVariable.g_DeviceInstanceList.RemoveAt(j);
                                    break;
                                }
                            }
                            (ctl as Form).Close();
                        }
                    }
                }
                stl.Refresh();
                // The Config, multi-device and language buttons return only when at most one tab
                // is counted at this point.
                if (this.tabMainForm.Tabs.Count <= 1)
                {
                    this.btnConfig.Enabled = true;
                    this.btnMultiDevice.Enabled = true;
                    this.btnLanguage.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the about dialog modally and disposes it afterwards.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            try
            {
                AboutBox1 tempForm = new AboutBox1(this);
                tempForm.ShowDialog();
                tempForm.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Opens a window for a standalone tree node. The first plugin whose name matches the
        /// device model is instantiated and initialised with true. For some models the form's Tag
        /// gets the channel, prefixed with the bus address and '|' over RS485; address 5 and
        /// channel 2 give "5|2". Other models get no Tag. Configuration and language buttons are
        /// then disabled.
        /// </summary>
        public void ClickNewSingleDevice(string sAlias)
        {
            foreach (CVirtualDevice cVd in GlobalVariable.g_lVirtualDeviceList)
            {
                // Ignores case; the stored alias is trimmed.
                if (sAlias.ToUpper() == cVd.sAliasName.Trim().ToUpper())
                {
                    foreach (PluginInfo pi in GlobalVariable.g_lIT9000PluginList)
                    {
                        if (pi.PluginName.Trim().ToUpper() == cVd.sMachineModel.Trim().ToUpper())
                        {
                            try
                            {
                                CDeviceInstanceData cDeviceInstanceData = new CDeviceInstanceData();
                                cDeviceInstanceData.sDeviceAlias = sAlias;
                                cDeviceInstanceData.lDataField = new List<string>();
                                cDeviceInstanceData.IT9000Data = Activator.CreateInstance(pi.PluginType);
                                Form frm = ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).Initialize(cVd.iHardwareAddr, true, Convert.ToInt32(cVd.sChannelNumber));
                                if (frm != null)
                                {
                                    string sPluginName = pi.PluginName.Trim().ToUpper();
                                    if (sPluginName == "PV3100" || sPluginName == "PV3200")
                                    {
                                        if (cVd.isRS485)
                                            frm.Tag = cVd.iAddress.ToString() + "|" + cVd.sChannelNumber;
                                        else
                                            frm.Tag = cVd.sChannelNumber;
                                    }
                                    else if (sPluginName == "PV3000")
                                    {
                                        frm.Tag = cVd.sChannelNumber;
                                    }
                                    else if (sPluginName == "PV3100D")
                                    {
                                        if (cVd.isRS485)
                                            frm.Tag = cVd.iAddress.ToString() + "|" + cVd.sChannelNumber;
                                        else
                                            frm.Tag = cVd.sChannelNumber;
                                    }

                                    GlobalVariable.g_DeviceInstanceList.Add(cDeviceInstanceData);

                                    SuperTabItem STitem = this.tabMainForm.CreateTab(sAlias);
                                    frm.TopLevel = false;
                                    frm.FormBorderStyle = FormBorderStyle.None;
                                    frm.Dock = DockStyle.Fill;
                                    frm.Visible = true;
                                    frm.Name = sAlias;

                                    STitem.AttachedControl.Controls.Add(frm);

                                    this.tabMainForm.SelectedTab = STitem;
                                    ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).UpdateUILanguage(FsUILanugage);

                                    this.btnConfig.Enabled = false;
                                    this.btnLanguage.Enabled = false;
                                }
                                else
                                {
                                    if (FlanguageList != null)
                                        MessageBox.Show(FlanguageList["DeviceOpenFail"] + "\r\n" + sAlias);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            // Stops after the first matching plugin, whether or not the window
                            // opened.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a group window. The first virtual device whose series/parallel or sync name equals
        /// the node text, and whose model has a plugin, supplies the address and channel. The
        /// return ends the search after that one attempt, even when Initialize returned null.
        /// </summary>
        private void ClickNewRelationDevice(string sAlias)
        {
            foreach (CVirtualDevice cVd in GlobalVariable.g_lVirtualDeviceList)
            {
                if (string.Equals(sAlias, cVd.sSerisOrParaName) || string.Equals(sAlias, cVd.sSynrName))
                {
                    foreach (PluginInfo pi in GlobalVariable.g_lIT9000PluginList)
                    {
                        if (pi.PluginName.Trim().ToUpper() == cVd.sMachineModel.Trim().ToUpper())
                        {
                            try
                            {
                                CDeviceInstanceData cDeviceInstanceData = new CDeviceInstanceData();
                                cDeviceInstanceData.sDeviceAlias = sAlias;
                                cDeviceInstanceData.lDataField = new List<string>();
                                cDeviceInstanceData.IT9000Data = Activator.CreateInstance(pi.PluginType);
                                Form frm = ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).Initialize(cVd.iHardwareAddr, false, Convert.ToInt32(cVd.sChannelNumber));
                                if (frm != null)
                                {
                                    GlobalVariable.g_DeviceInstanceList.Add(cDeviceInstanceData);

                                    SuperTabItem STitem = this.tabMainForm.CreateTab(sAlias);
                                    // Group windows always get the plain channel as Tag, with no
                                    // address prefix.
                                    frm.Tag = cVd.sChannelNumber;
                                    frm.TopLevel = false;
                                    frm.FormBorderStyle = FormBorderStyle.None;
                                    frm.Dock = DockStyle.Fill;
                                    frm.Visible = true;
                                    frm.Name = sAlias;

                                    STitem.AttachedControl.Controls.Add(frm);

                                    this.tabMainForm.SelectedTab = STitem;
                                    ((IIT9000Plugin)cDeviceInstanceData.IT9000Data).UpdateUILanguage(FsUILanugage);

                                    this.btnConfig.Enabled = false;
                                    this.btnLanguage.Enabled = false;
                                }
                                else
                                {
                                    if (FlanguageList != null)
                                        MessageBox.Show(FlanguageList["DeviceOpenFail"] + "\r\n" + sAlias);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens or focuses the window for the selected node. The image index decides between a
        /// single device (3) and a group.
        /// </summary>
        private void treeviewDeviceList_DoubleClick(object sender, EventArgs e)
        {
            TreeNode tn = this.treeviewDeviceList.SelectedNode;
            if (tn == null)
                return;

            int iImageIndex = tn.ImageIndex;
            string sAlias = tn.Text;
            if (!isExistsDeviceWindow(sAlias))
            {
                if (iImageIndex == 3)
                    ClickNewSingleDevice(sAlias);
                else
                    ClickNewRelationDevice(sAlias);
            }
        }

        /// <summary>
        /// Finds the model of a name that is a channel alias@channel or a series, parallel or sync
        /// group alias. Each model's channels are checked before its groups, and models in list
        /// order. Returns "" when nothing matches. Both parts of the channel alias are trimmed
        /// here, unlike in the other lookups.
        /// </summary>
        private string GetMachineModelFromAlias(string sAliasName)
        {
            foreach (CMachineModelConfigInformation cmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                foreach (CDeviceBaseConfigInformation dbc in cmm.lDeviceBaseInforamtionList)
                {
                    if (string.Equals(dbc.sAliasName.Trim() + "@" + dbc.sChannelNumber.Trim(), sAliasName))
                    {
                        return cmm.sMachineModel;
                    }
                }
                foreach (CSeriesInformation si in cmm.SPSConfigInformation.lSeriesList)
                {
                    if (string.Equals(si.sAliasName.Trim(), sAliasName))
                    {
                        return cmm.sMachineModel;
                    }
                }
                foreach (CParallelInformation pi in cmm.SPSConfigInformation.lParallelList)
                {
                    if (string.Equals(pi.sAliasName.Trim(), sAliasName))
                    {
                        return cmm.sMachineModel;
                    }
                }
                foreach (CSynchronizationInformation ssi in cmm.SPSConfigInformation.lSynchronizationList)
                {
                    if (string.Equals(ssi.sAliasName.Trim(), sAliasName))
                    {
                        return cmm.sMachineModel;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Enables field setting and save when the selected tab's model offers any data names. A
        /// new plugin instance is created only to ask for its list, and the cast needs the type to
        /// implement IIT9000Data. A tab whose title matches no model leaves the buttons as they
        /// are.
        /// </summary>
        private void SetDataSaveStatue()
        {
            if (this.tabMainForm.SelectedTab == null)
                return;

            string sMachineModel = GetMachineModelFromAlias(this.tabMainForm.SelectedTab.Text);
            if (sMachineModel == "")
                return;

            foreach (PluginInfo pi in GlobalVariable.g_lIT9000PluginList)
            {
                if (pi.PluginName.Trim().ToUpper() == sMachineModel.Trim().ToUpper())
                {
                    IIT9000Plugin plugin = (IIT9000Plugin)Activator.CreateInstance(pi.PluginType);
                    List<CDataField> lDataNameList = ((IIT9000Data)plugin).GetDataNameList();
                    this.btnDataFieldSetting.Enabled = lDataNameList.Count > 0;
                    this.btnSaveData.Enabled = lDataNameList.Count > 0;
                }
            }
        }

        /// <summary>
        /// Ignored until startup has finished, since the plugin list it consults is filled in
        /// IT9000_Shown.
        /// </summary>
        private void tabMainForm_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (!FbShowForm)
                return;
            SetDataSaveStatue();
        }

        /// <summary>
        /// Runs startup once the window is visible. The language list is loaded first for later
        /// messages. Plugins then register the model entries the hardware step iterates, and the
        /// board scan builds on that configuration. The database connection and driver check come
        /// last.
        /// </summary>
        private void IT9000_Shown(object sender, EventArgs e)
        {
            // The log file is created before anything else, because LoadLanguage writes to it
            // through Log.
            string sLogFile = Application.StartupPath + "\\IT9000.Log";
            Log.CreateLogFile(sLogFile);
            LoadLanguage();
            LoadPluginInformation();
            LoadHardwareConfigFile();
            LinkToAccessDatabase();
            LoadDllLibrary();
            // Set last, so tab changes during startup leave the data buttons alone.
            FbShowForm = true;
        }

        /// <summary>
        /// Copies each standalone virtual device into the list handed to the multi-device plugin;
        /// grouped devices are not included.
        /// </summary>
        private List<CMulDeviceBaseInformation> GetMulDeviceInformationList()
        {
            List<CMulDeviceBaseInformation> lst = new List<CMulDeviceBaseInformation>();
            try
            {
                foreach (CVirtualDevice cVd in GlobalVariable.g_lSingleVirtualDeviceList)
                {
                    CMulDeviceBaseInformation mdi = new CMulDeviceBaseInformation();
                    mdi.DeviceAliasName = cVd.sAliasName;
                    mdi.DeviceType = cVd.sMachineModel;
                    mdi.iHardwareAddr = cVd.iHardwareAddr;
                    mdi.sChannelNumber = cVd.sChannelNumber;
                    lst.Add(mdi);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return lst;
        }

        /// <summary>
        /// Loads MulDevice.dll from the startup folder. For each type implementing
        /// IIT9000MulDevice, it initialises an instance with the standalone devices and hosts its
        /// form in a tab titled with the localized "MultiDevices" text. That title and form name
        /// are how the toolbar and tab-close handlers find it again. Assembly.CreateInstance's
        /// result is only tested for null; a second instance does the work.
        /// </summary>
        private void LoadMulDevicePlugin()
        {
            string sFile = Application.StartupPath + "\\MulDevice.dll";
            if (File.Exists(sFile))
            {
                try
                {
                    Assembly asmPlugin = Assembly.LoadFrom(sFile);
                    Type[] ts = asmPlugin.GetTypes();
                    foreach (Type t in ts)
                    {
                        Type pluginInterface = t.GetInterface("IIT9000MulDevice");
                        if (pluginInterface != null)
                        {
                            object o = asmPlugin.CreateInstance(t.ToString());
                            IIT9000MulDevice iMulDevice = (IIT9000MulDevice)o;
                            if (iMulDevice != null)
                            {
                                object oMulDevice = Activator.CreateInstance(t);
                                Form frm = ((IIT9000MulDevice)oMulDevice).Initialize(GetMulDeviceInformationList());
                                if (frm != null)
                                {
                                    SuperTabItem STitem = this.tabMainForm.CreateTab(FlanguageList["MultiDevices"]);
                                    frm.TopLevel = false;
                                    frm.FormBorderStyle = FormBorderStyle.None;
                                    frm.Dock = DockStyle.Fill;
                                    frm.Visible = true;
                                    frm.Name = FlanguageList["MultiDevices"];

                                    STitem.AttachedControl.Controls.Add(frm);

                                    this.tabMainForm.SelectedTab = STitem;
                                    ((IIT9000MulDevice)oMulDevice).UpdateUILanguage(FsUILanugage);

                                    // Configuration, language and multi-device buttons stay
                                    // disabled while this tab is open.
                                    this.btnConfig.Enabled = false;
                                    this.btnLanguage.Enabled = false;
                                    this.btnMultiDevice.Enabled = false;
                                }
                                else
                                {
                                    if (FlanguageList != null)
                                        MessageBox.Show(FlanguageList["DeviceOpenFail"] + "\r\n" + FlanguageList["MultiDevices"]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("MulDevice.dll Not Exists");
            }
        }

        /// <summary>
        /// Loads the multi-device window when FIIT9000MulDevice is null. Otherwise it selects the
        /// tab titled with the localized name. The designer creates this button hidden.
        /// </summary>
        private void btnMultiDevice_Click(object sender, EventArgs e)
        {
            try
            {
                if (FIIT9000MulDevice == null)
                {
                    LoadMulDevicePlugin();
                }
                else
                {
                    foreach (SuperTabItem stl in this.tabMainForm.Tabs)
                    {
                        if (stl.Text == FlanguageList["MultiDevices"])
                        {
                            this.tabMainForm.SelectedTab = stl;
                            break;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Designer dispose pattern: on an explicit dispose, releases the components container,
        /// which owns the image lists and style manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar of nine items on top, the device tree docked left using
        /// imageList2, a splitter, and the tab control filling the rest. btnSaveData starts with
        /// Tag "0" and image 5, and the toggle switches between imageList1 entries 5 and 6. This
        /// method also wires the toolbar, tab, tree and form lifecycle events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IT9000));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnConfig = new DevComponents.DotNetBar.ButtonItem();
            this.btnMultiDevice = new DevComponents.DotNetBar.ButtonItem();
            this.btnDataFieldSetting = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveData = new DevComponents.DotNetBar.ButtonItem();
            this.btnQueryData = new DevComponents.DotNetBar.ButtonItem();
            this.btnLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.btnAbout = new DevComponents.DotNetBar.ButtonItem();
            this.btnExit = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.treeviewDeviceList = new System.Windows.Forms.TreeView();
            this.expandableSplitter2 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.tabMainForm = new DevComponents.DotNetBar.SuperTabControl();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.bar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.bar1.Images = this.imageList1;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnConfig,
            this.btnMultiDevice,
            this.btnDataFieldSetting,
            this.btnSaveData,
            this.btnQueryData,
            this.btnLanguage,
            this.btnAbout,
            this.btnExit,
            this.buttonItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1259, 41);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Aqualix Icon 32.ico");
            this.imageList1.Images.SetKeyName(1, "Aqualix Icon 20.ico");
            this.imageList1.Images.SetKeyName(2, "c.ico");
            this.imageList1.Images.SetKeyName(3, "Aqualix Icon 26.ico");
            this.imageList1.Images.SetKeyName(4, "ico_ACCICONS0039.ico");
            this.imageList1.Images.SetKeyName(5, "ico_OUTLLIBR0072.ico");
            this.imageList1.Images.SetKeyName(6, "ico_OUTLLIBR0074.ico");
            this.imageList1.Images.SetKeyName(7, "CHINA.ICO");
            this.imageList1.Images.SetKeyName(8, "Read Me 6.ico");
            this.imageList1.Images.SetKeyName(9, "Aqualix Icon 31.ico");
            // 
            // btnConfig
            // 
            this.btnConfig.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnConfig.ImageIndex = 0;
            this.btnConfig.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Medium;
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Text = "Config";
            this.btnConfig.Tooltip = "Hardware Config";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnMultiDevice
            // 
            this.btnMultiDevice.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnMultiDevice.ImageIndex = 9;
            this.btnMultiDevice.Name = "btnMultiDevice";
            this.btnMultiDevice.Text = "Multiple Devices";
            this.btnMultiDevice.Visible = false;
            this.btnMultiDevice.Click += new System.EventHandler(this.btnMultiDevice_Click);
            // 
            // btnDataFieldSetting
            // 
            this.btnDataFieldSetting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDataFieldSetting.ImageIndex = 3;
            this.btnDataFieldSetting.Name = "btnDataFieldSetting";
            this.btnDataFieldSetting.Text = "Data Setting";
            this.btnDataFieldSetting.Tooltip = "Select Save Data Field";
            this.btnDataFieldSetting.Click += new System.EventHandler(this.btnDataFieldSetting_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSaveData.ImageIndex = 5;
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Tag = "0";
            this.btnSaveData.Text = "Save Data";
            this.btnSaveData.Tooltip = "Start Save Data";
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // btnQueryData
            // 
            this.btnQueryData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQueryData.ImageIndex = 1;
            this.btnQueryData.Name = "btnQueryData";
            this.btnQueryData.Text = "Data Query";
            this.btnQueryData.Tooltip = "Query Save Data";
            this.btnQueryData.Click += new System.EventHandler(this.btnQueryData_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLanguage.ImageIndex = 8;
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Text = "Language";
            // 
            // btnAbout
            // 
            this.btnAbout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAbout.ImageIndex = 4;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Text = "About";
            this.btnAbout.Tooltip = "About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnExit
            // 
            this.btnExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnExit.ImageIndex = 2;
            this.btnExit.Name = "btnExit";
            this.btnExit.Text = "Exit";
            this.btnExit.Tooltip = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "0.ico");
            this.imageList2.Images.SetKeyName(1, "14.ico");
            this.imageList2.Images.SetKeyName(2, "27.ico");
            this.imageList2.Images.SetKeyName(3, "35.ICO");
            // 
            // treeviewDeviceList
            // 
            this.treeviewDeviceList.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeviewDeviceList.ImageIndex = 0;
            this.treeviewDeviceList.ImageList = this.imageList2;
            this.treeviewDeviceList.Location = new System.Drawing.Point(0, 41);
            this.treeviewDeviceList.Name = "treeviewDeviceList";
            this.treeviewDeviceList.SelectedImageIndex = 0;
            this.treeviewDeviceList.ShowLines = false;
            this.treeviewDeviceList.Size = new System.Drawing.Size(224, 814);
            this.treeviewDeviceList.TabIndex = 17;
            this.treeviewDeviceList.DoubleClick += new System.EventHandler(this.treeviewDeviceList_DoubleClick);
            // 
            // expandableSplitter2
            // 
            this.expandableSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.expandableSplitter2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
            this.expandableSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.expandableSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter2.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
            this.expandableSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.expandableSplitter2.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
            this.expandableSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter2.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
            this.expandableSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.expandableSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitter2.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
            this.expandableSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.expandableSplitter2.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
            this.expandableSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
            this.expandableSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.expandableSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.expandableSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.Location = new System.Drawing.Point(224, 41);
            this.expandableSplitter2.Name = "expandableSplitter2";
            this.expandableSplitter2.Size = new System.Drawing.Size(12, 814);
            this.expandableSplitter2.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter2.TabIndex = 18;
            this.expandableSplitter2.TabStop = false;
            // 
            // tabMainForm
            // 
            this.tabMainForm.BackColor = System.Drawing.Color.White;
            this.tabMainForm.CloseButtonOnTabsVisible = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabMainForm.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabMainForm.ControlBox.MenuBox.Name = "";
            this.tabMainForm.ControlBox.Name = "";
            this.tabMainForm.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabMainForm.ControlBox.MenuBox,
            this.tabMainForm.ControlBox.CloseBox});
            this.tabMainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMainForm.ForeColor = System.Drawing.Color.Black;
            this.tabMainForm.Location = new System.Drawing.Point(236, 41);
            this.tabMainForm.Name = "tabMainForm";
            this.tabMainForm.ReorderTabsEnabled = true;
            this.tabMainForm.SelectedTabFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.tabMainForm.SelectedTabIndex = -1;
            this.tabMainForm.Size = new System.Drawing.Size(1023, 814);
            this.tabMainForm.TabFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabMainForm.TabIndex = 20;
            this.tabMainForm.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.tabMainForm_SelectedTabChanged);
            this.tabMainForm.TabItemClose += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripTabItemCloseEventArgs>(this.tabMainForm_TabItemClose);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Windows7Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // IT9000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1259, 855);
            this.Controls.Add(this.tabMainForm);
            this.Controls.Add(this.expandableSplitter2);
            this.Controls.Add(this.treeviewDeviceList);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IT9000";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IT9000";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IT9000_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IT9000_FormClosed);
            this.Load += new System.EventHandler(this.IT9000_Load);
            this.Shown += new System.EventHandler(this.IT9000_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMainForm)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Parameterless void delegate matching the signature of StopDataSave.
        /// </summary>
        private delegate void DelegateStopDataSave();

        /// <summary>
        /// Delegate type SaveDataThread uses to run saveDataExit on the UI thread through Invoke.
        /// </summary>
        private delegate void SaveDataExit();
    }
}
