/*
 * Holds the state the IT8912Form partial class shares: the designer controls, the run-time fields
 * and two kernel32 imports. GetLocaleInfo is bound without a CharSet, so it marshals the
 * StringBuilder as ANSI; the builder's capacity must be at least the length argument, and a return
 * of 0 means failure. GetTickCount counts milliseconds as a uint that wraps after about 49.7 days,
 * and unsigned subtraction of two readings still gives the elapsed time across one wrap. No field
 * has an initializer apart from components, so each starts as null, false or 0 until assigned.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace IT8912
{
    /// <summary>
    /// IT8912Form 的字段声明: 设计器控件 (IT8912Form.Designer.cs 的 InitializeComponent 所建),
    /// 运行状态字段, 以及各分部文件调用的 kernel32 函数.
    /// Field declarations of the form: the designer controls built in IT8912Form.Designer.cs, the
    /// run-time state the partial files share, and the kernel32 imports they call.
    /// </summary>
    public partial class IT8912Form : System.Windows.Forms.Form
    {
        #region kernel32
        /// <summary>
        /// 取系统区域设置 (构造函数用 2048, 12 取列表分隔符作 CSV 分隔符)
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetLocaleInfo(int d, int s, StringBuilder k, int dd);

        /// <summary>
        /// 系统启动后的毫秒数 (DelayMS 用)
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();
        #endregion

        #region 运行状态 Run-time state
        //机具硬件地址 (传给 IteVirtualLayerClass 的每个调用)
        private int FiHardwareAddr;
        //机具的最大最小值与设定值
        private CMaxMinValue FcMaxMinValue;
        //界面设定参数 (保存/载入 *.IT8900 参数文件)
        private CSetParamter FcSetParamterData;
        //量测数据, 与插件类 IT8912 共用
        private CMeasureData FcMeasureData;
        //界面语言 (Config\Language.xml 的 Root/IT8912 节)
        internal Dictionary<string, string> FlanguageList;
        //系统小数点分隔符
        private string FsDecimalPoint;
        //CSV 文件分隔符 (系统列表分隔符)
        internal char FsCSV;
        //运行模式: FIX, TRAN, LIST
        private string FsFuncMode;
        //电池放电数据表名
        private string FsBatteryTableName;
        //初始化设定中, 为 true 时开关/旋钮的事件不下发命令
        private bool FbInitSet;
        //是否为 LED 机型 (IT8912E)
        private bool FbLED;
        //是否单机使用 (false: 多机联动)
        private bool FbSingle;
        //List 是否运行中
        private bool FbListRun;
        //电池放电是否运行中
        private bool FbRunBattery;
        //电池数据库连接 (DB\BatteryDB.mdb)
        internal OleDbConnection FcnDatabaseLink;
        //电池放电开始时间
        private DateTime FdtBatteryStartTime;
        //Scan / Program / GoNG / Battery 线程
        private Thread FScanThread;
        /// <summary>
        /// A Thread can be started only once; calling Start again on the same instance throws
        /// ThreadStateException, so each new run needs a new Thread stored in these fields.
        /// </summary>
        private Thread FProgramThread;
        /// <summary>
        /// Controls on this form belong to the UI thread; code running on these threads must reach
        /// them through Invoke or BeginInvoke.
        /// </summary>
        private Thread FGONGThread;
        /// <summary>
        /// Each field keeps only a reference; clearing it does not stop a thread that is still
        /// running.
        /// </summary>
        private Thread FBatteryThread;
        //电池数据定时存盘
        private System.Threading.Timer FSaveDataThread;
        #endregion

        #region 设计器控件 Designer fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// barToolBar is a DotNetBar Bar; its ButtonItem and LabelItem entries are bar items, not
        /// Controls, so they live in the bar's Items collection rather than in the form's Controls.
        /// </summary>
        private DevComponents.DotNetBar.Bar barToolBar;
        private System.Windows.Forms.Label label22;
        private DevComponents.DotNetBar.ButtonItem btnOnLine;
        private DevComponents.DotNetBar.ButtonItem btnOffLine;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ButtonItem btnQueryData;
        private DevComponents.DotNetBar.ButtonItem btnClearProtect;
        private DevComponents.DotNetBar.ButtonItem btnLoadParamter;
        private DevComponents.DotNetBar.ButtonItem btnSaveParamter;
        private System.Windows.Forms.Panel panMainRight;
        /// <summary>
        /// tabMainControl is a DotNetBar SuperTabControl. Four SuperTabControlPanel fields and four
        /// SuperTabItem fields (tabFastSet, tabProgram, tabBattery, tabGONG) are declared; each
        /// item displays the panel attached to it as its page.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabMainControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox grpScan;
        private System.Windows.Forms.Panel panel13;
        /// <summary>
        /// grdScan has four DataGridViewDoubleInputColumn columns for start, stop, step and delay
        /// and one DataGridViewIntegerInputColumn for the loop count, so loop cells take whole
        /// numbers only.
        /// </summary>
        private System.Windows.Forms.DataGridView grdScan;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSCanStart;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSCanStop;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSCanStep;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSCanDelay;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn colScanLoop;
        private System.Windows.Forms.Panel panScanControl;
        /// <summary>
        /// btnScanRun is a DotNetBar ButtonX, while btnScanAdd and btnScanDelete are standard
        /// WinForms Buttons.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnScanRun;
        private System.Windows.Forms.Button btnScanDelete;
        private System.Windows.Forms.Button btnScanAdd;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.GroupBox grpCurrentRiseFallTime;
        /// <summary>
        /// The up, down and pulse time fields are TextBoxes, so their Text is free text with no
        /// numeric check, unlike the NumericUpDown fields edtCurrRiseFall1 and edtCurrRiseFall2.
        /// </summary>
        private System.Windows.Forms.TextBox edtCurrPulseTime;
        private System.Windows.Forms.Label lblCurrPSTime;
        private System.Windows.Forms.TextBox edtCurrDownTime;
        private System.Windows.Forms.Label lblCurrDownTime;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox edtCurrUpTime;
        /// <summary>
        /// NumericUpDown.Value is a decimal held within Minimum and Maximum; assigning a value
        /// outside that range throws ArgumentOutOfRangeException, so values read from a file or the
        /// instrument need clamping before they are assigned.
        /// </summary>
        private System.Windows.Forms.NumericUpDown edtCurrRiseFall2;
        private System.Windows.Forms.NumericUpDown edtCurrRiseFall1;
        private System.Windows.Forms.Button btnReadBack;
        private System.Windows.Forms.Label lblCurrUpTime;
        private System.Windows.Forms.Button btnCurrRiseFall;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox grpTransition;
        /// <summary>
        /// RadioButtons only exclude each other inside one parent container, so the box that holds
        /// each rate and trigger-mode button decides which other buttons it turns off.
        /// </summary>
        private System.Windows.Forms.GroupBox grpTriggerRate;
        private System.Windows.Forms.RadioButton rdbTransitionLowRate;
        private System.Windows.Forms.RadioButton rdbTransitionHighRate;
        private DevComponents.DotNetBar.ButtonX btnTransTrig;
        private System.Windows.Forms.GroupBox grpTriggerMode;
        private DevComponents.DotNetBar.ButtonX btnTransitionDownLoad;
        private System.Windows.Forms.RadioButton rdbTransitionToggle;
        private System.Windows.Forms.RadioButton rdbTransitionPulse;
        private System.Windows.Forms.RadioButton rdbTransitionContinuous;
        private System.Windows.Forms.Button btnTransitionDelete;
        private System.Windows.Forms.Button btnTransitionAdd;
        /// <summary>
        /// grdTransition has six double input columns: level, width and slew for state A, then the
        /// same three for state B.
        /// </summary>
        private System.Windows.Forms.DataGridView grdTransition;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colLevelA;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colWidthA;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSlewA;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colLevelB;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colWidthB;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSlewB;
        private System.Windows.Forms.GroupBox grpHotKey;
        /// <summary>
        /// Eight hot-key ButtonX fields, btnHotKey1 to btnHotKey8, are declared here in reverse
        /// order; field order has no effect on layout or tab order.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnHotKey8;
        private DevComponents.DotNetBar.ButtonX btnHotKey7;
        private DevComponents.DotNetBar.ButtonX btnHotKey6;
        private DevComponents.DotNetBar.ButtonX btnHotKey5;
        private DevComponents.DotNetBar.ButtonX btnHotKey4;
        private DevComponents.DotNetBar.ButtonX btnHotKey3;
        private DevComponents.DotNetBar.ButtonX btnHotKey2;
        private DevComponents.DotNetBar.ButtonX btnHotKey1;
        private DevComponents.DotNetBar.SuperTabItem tabFastSet;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private System.Windows.Forms.Panel panel15;
        /// <summary>
        /// grdProgram combines a plain text step column, double input columns for value, delay and
        /// slew, and the combo box column colProgramUnit.
        /// </summary>
        private System.Windows.Forms.DataGridView grdProgram;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStep;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colProgramValue;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colProgramDelay;
        /// <summary>
        /// A DataGridViewComboBoxColumn cell whose value is not among its Items raises the grid's
        /// DataError event when shown, so units loaded from a file must match an item exactly.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn colProgramUnit;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colListSlew;
        private System.Windows.Forms.Panel panProgramControl;
        private System.Windows.Forms.GroupBox grpListRate;
        private System.Windows.Forms.RadioButton rdbListLowRate;
        private System.Windows.Forms.RadioButton rdbListHighRate;
        private System.Windows.Forms.GroupBox grpListSaveArea;
        /// <summary>
        /// ProgressBar.Value must stay within Minimum and Maximum; a value outside throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ProgressBar pgbDownList;
        private System.Windows.Forms.Button btnProgramDownLoad;
        private System.Windows.Forms.Button btnListLoad;
        /// <summary>
        /// SelectedIndex is -1 while no list file index is chosen, which is also the state of an
        /// empty list.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxListFileIndex;
        private System.Windows.Forms.Label lblListFileIndex;
        private System.Windows.Forms.Button btnProgramExport;
        private System.Windows.Forms.Button btnProgramImport;
        private DevComponents.DotNetBar.ButtonX btnProgramRun;
        private System.Windows.Forms.CheckBox ckxRunSequencefromPC;
        private System.Windows.Forms.Button btnProgramInsert;
        private System.Windows.Forms.Button btnProgramDelete;
        private System.Windows.Forms.Button btnProgramAdd;
        private System.Windows.Forms.GroupBox grpRunTimes;
        private System.Windows.Forms.Label lblProgramRunCount;
        /// <summary>
        /// edtRunTimes is an Axis integer output control; the Once, Repeat and Custom run-count
        /// options are RadioButtons, so only one of them is checked within their shared container.
        /// </summary>
        private AxisDigitalLibrary.AxiIntegerOutputX edtRunTimes;
        private System.Windows.Forms.RadioButton rdbRunTimesCustom;
        private System.Windows.Forms.RadioButton rdbRunTimesRepeat;
        private System.Windows.Forms.RadioButton rdbRunTimesOnce;
        private DevComponents.DotNetBar.SuperTabItem tabProgram;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private System.Windows.Forms.GroupBox grpDischargeCondition;
        /// <summary>
        /// grdBattery uses a double input column for values and an integer input column for delays,
        /// so delays are whole numbers while values may be fractional.
        /// </summary>
        private System.Windows.Forms.DataGridView grdBattery;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBatteryStep;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colBatteryValue;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn colBatteryDelay;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSUnits;
        private System.Windows.Forms.NumericUpDown edtSaveIntervalTime;
        private System.Windows.Forms.Label lblSaveInterval;
        private System.Windows.Forms.CheckBox ckxBatteryLoop;
        private System.Windows.Forms.Button btnBatteryExport;
        private System.Windows.Forms.Button btnBatteryImport;
        private System.Windows.Forms.Button btnBatteryInsert;
        private System.Windows.Forms.Button btnBatteryDelete;
        private System.Windows.Forms.Button btnBatteryAdd;
        private DevComponents.DotNetBar.ButtonX btnBatteryRun;
        private System.Windows.Forms.GroupBox grpValue;
        /// <summary>
        /// Two seven-segment displays: edtDischargeCapability is an analog readout and
        /// edtDischargeTime a clock-style readout.
        /// </summary>
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtDischargeCapability;
        private System.Windows.Forms.Label lblDischargeCapability;
        private System.Windows.Forms.Label lblDischargeTime;
        private AxisDigitalLibrary.AxiSevenSegmentClockX edtDischargeTime;
        private System.Windows.Forms.GroupBox grpBatteryStopCondition;
        /// <summary>
        /// rdbStopTime, rdbStopCapability and rdbStopVoltage are CheckBoxes, not RadioButtons, so
        /// any combination of the three stop conditions, including none, can be ticked at once.
        /// </summary>
        private System.Windows.Forms.CheckBox rdbStopTime;
        private System.Windows.Forms.CheckBox rdbStopCapability;
        private System.Windows.Forms.CheckBox rdbStopVoltage;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The stop time is entered in three NumericUpDown fields, edtStopTimeH, edtStopTimeM and
        /// edtStopTimeS, each clamped to its own Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown edtStopTimeS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown edtStopTimeM;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown edtStopTimeH;
        /// <summary>
        /// edtStopCapability and edtStopVoltage are Axis analog output controls, not
        /// NumericUpDowns, so the decimal range rule of the NumericUpDown fields does not apply to
        /// them.
        /// </summary>
        private AxisAnalogLibrary.AxiAnalogOutputX edtStopCapability;
        private AxisAnalogLibrary.AxiAnalogOutputX edtStopVoltage;
        private DevComponents.DotNetBar.SuperTabItem tabBattery;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private System.Windows.Forms.Panel panel17;
        /// <summary>
        /// grdGONG has ten columns: a text column, the check box column colShort, two combo box
        /// columns (colGongMode, colGoNGType), five double input columns and the text column
        /// colPass.
        /// </summary>
        private System.Windows.Forms.DataGridView grdGONG;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// A check box cell in a new row can hold null rather than false until it is set, so
        /// reading it as bool needs a null check.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colShort;
        private System.Windows.Forms.DataGridViewComboBoxColumn colGongMode;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn dataGridViewDoubleInputColumn15;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn dataGridViewDoubleInputColumn16;
        private System.Windows.Forms.DataGridViewComboBoxColumn colGoNGType;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colMax;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colMin;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPass;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Button btnGoNGExport;
        private System.Windows.Forms.Button btnGoNGImport;
        private System.Windows.Forms.Button btnGONGInsert;
        private System.Windows.Forms.Button btnGONGDelete;
        private System.Windows.Forms.Button btnGONGAdd;
        private DevComponents.DotNetBar.ButtonX btnGONGRun;
        private DevComponents.DotNetBar.SuperTabItem tabGONG;
        private System.Windows.Forms.Panel panMainLeft;
        private System.Windows.Forms.Panel panPlotArea;
        /// <summary>
        /// Voltage and current are drawn on two separate AxiPlotX charts, so each keeps its own
        /// axes and data.
        /// </summary>
        private AxiPlotLibrary.AxiPlotX pltCurrent;
        private AxiPlotLibrary.AxiPlotX pltVoltage;
        private System.Windows.Forms.Panel panDisplaySetArea;
        private System.Windows.Forms.Panel panKonbSetValue;
        private AxisAnalogLibrary.AxiKnobX knobSetValue;
        private System.Windows.Forms.Panel panDisplayArea;
        /// <summary>
        /// edtVDValue is an analog output control and edtMeasureCRVD a seven-segment readout;
        /// rdbCRVD and rdbCRValue are a RadioButton pair, so checking one clears the other when
        /// they share a parent.
        /// </summary>
        private AxisAnalogLibrary.AxiAnalogOutputX edtVDValue;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureCRVD;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rdbCRVD;
        private System.Windows.Forms.RadioButton rdbCRValue;
        /// <summary>
        /// Eleven AxiLedRectangleX indicators are declared (RRV, FAN, OSC, Trig, TRAN, LIST, LRV,
        /// OT, OP, OC, OV), each with a Label field declared beside it.
        /// </summary>
        private AxisDigitalLibrary.AxiLedRectangleX ledRRV;
        private System.Windows.Forms.Label label8;
        private AxisDigitalLibrary.AxiLedRectangleX ledFAN;
        private System.Windows.Forms.Label label7;
        private AxisDigitalLibrary.AxiLedRectangleX ledOSC;
        private System.Windows.Forms.Label label6;
        private AxisDigitalLibrary.AxiLedRectangleX ledTrig;
        private System.Windows.Forms.Label label2;
        private AxisDigitalLibrary.AxiLedRectangleX ledTRAN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMeterResUnit2;
        private AxisDigitalLibrary.AxiLedRectangleX ledLIST;
        private System.Windows.Forms.Label lblList;
        /// <summary>
        /// Seven AxiSevenSegmentAnalogX readouts are declared from here to edtMeasureV: LC, LA, LV,
        /// W, Ohm, A and V.
        /// </summary>
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureLC;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureLA;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureLV;
        private System.Windows.Forms.Label lblMeasureLA;
        private System.Windows.Forms.Label lblMeasureLV;
        /// <summary>
        /// edtSetRange is an analog output control paired by name with the standard Button
        /// btnSetRange.
        /// </summary>
        private AxisAnalogLibrary.AxiAnalogOutputX edtSetRange;
        private System.Windows.Forms.Button btnSetRange;
        /// <summary>
        /// Seven ButtonX fields: btnLedCoef, btnLedCurr and btnLedVolt, then btnCW, btnCR, btnCV
        /// and btnCC.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnLedCoef;
        private DevComponents.DotNetBar.ButtonX btnLedCurr;
        private DevComponents.DotNetBar.ButtonX btnLedVolt;
        private DevComponents.DotNetBar.ButtonX btnCW;
        private DevComponents.DotNetBar.ButtonX btnCR;
        private DevComponents.DotNetBar.ButtonX btnCV;
        private DevComponents.DotNetBar.ButtonX btnCC;
        private AxisDigitalLibrary.AxiLedRectangleX ledLRV;
        private System.Windows.Forms.Label lblLRV;
        private AxisDigitalLibrary.AxiLedRectangleX ledOT;
        private System.Windows.Forms.Label lblOT;
        private AxisDigitalLibrary.AxiLedRectangleX ledOP;
        private AxisDigitalLibrary.AxiLedRectangleX ledOC;
        private AxisDigitalLibrary.AxiLedRectangleX ledOV;
        private System.Windows.Forms.Label lblOP;
        private System.Windows.Forms.Label lblOC;
        private System.Windows.Forms.Label lblOV;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureW;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureOhm;
        private System.Windows.Forms.Label lblMeasureW;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureA;
        private System.Windows.Forms.Label lblMeasureA;
        private AxisAnalogLibrary.AxiSevenSegmentAnalogX edtMeasureV;
        private System.Windows.Forms.Label lblMeasureV;
        private System.Windows.Forms.Panel panMainControl;
        private System.Windows.Forms.Label lblResLowRange;
        private System.Windows.Forms.Label lblResHighRange;
        /// <summary>
        /// Six AxiSwitchToggleX switches are declared, for resistance range, CR LED, LED range,
        /// sense, short and input, each with a pair of Label fields for its two positions.
        /// </summary>
        private AxisDigitalLibrary.AxiSwitchToggleX switchResHighLowRange;
        private System.Windows.Forms.Label lblCRLedOff;
        private System.Windows.Forms.Label lblCRLedOn;
        private AxisDigitalLibrary.AxiSwitchToggleX switchCRLED;
        private System.Windows.Forms.Label lblLEDLowRange;
        private System.Windows.Forms.Label lblLedHighRange;
        private AxisDigitalLibrary.AxiSwitchToggleX switchLEDHighLowRange;
        private System.Windows.Forms.Label lblSenseOff;
        private System.Windows.Forms.Label lblSenseOn;
        private AxisDigitalLibrary.AxiSwitchToggleX switchSenseOnOff;
        private System.Windows.Forms.Label lblShortOff;
        private System.Windows.Forms.Label lblShortOn;
        private AxisDigitalLibrary.AxiSwitchToggleX switchShortOnOff;
        private System.Windows.Forms.Label lblInputOff;
        private System.Windows.Forms.Label lblInputOn;
        private AxisDigitalLibrary.AxiSwitchToggleX switchInputOnOff;
        /// <summary>
        /// styleManager1 is the DotNetBar StyleManager, which sets the color style used by the
        /// DotNetBar controls on the form.
        /// </summary>
        private DevComponents.DotNetBar.StyleManager styleManager1;
        /// <summary>
        /// Two ContextMenuStrips with four items each: popVoltageMenu has resume, zoom out, zoom in
        /// and partial zoom; popCurrentMenu has resume, zoom out, zoom in and zoom box.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip popVoltageMenu;
        private System.Windows.Forms.ToolStripMenuItem popResume;
        private System.Windows.Forms.ToolStripMenuItem popZoomOut;
        private System.Windows.Forms.ToolStripMenuItem popZoomIn;
        private System.Windows.Forms.ToolStripMenuItem popPartialZoom;
        private System.Windows.Forms.ContextMenuStrip popCurrentMenu;
        private System.Windows.Forms.ToolStripMenuItem popCurrentMenuResume;
        private System.Windows.Forms.ToolStripMenuItem popCurrentMenuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem popCurrentMenuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem popCurrentMenuZoomBox;
        /// <summary>
        /// timerBattery is a System.Windows.Forms.Timer whose Tick runs on the UI thread, while
        /// FSaveDataThread is a System.Threading.Timer whose callback runs on a thread-pool thread
        /// and cannot touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerBattery;
        #endregion
    }
}
