using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using AxiPlotLibrary;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;

namespace IT8912
{
    public partial class IT8912Form : Form
    {
        /// <summary>
        /// Mode and hot-key buttons each share one handler, told apart by Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IT8912Form));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barToolBar = new DevComponents.DotNetBar.Bar();
            this.label22 = new System.Windows.Forms.Label();
            this.btnOnLine = new DevComponents.DotNetBar.ButtonItem();
            this.btnOffLine = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.btnQueryData = new DevComponents.DotNetBar.ButtonItem();
            this.btnClearProtect = new DevComponents.DotNetBar.ButtonItem();
            this.btnLoadParamter = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveParamter = new DevComponents.DotNetBar.ButtonItem();
            this.panMainRight = new System.Windows.Forms.Panel();
            this.tabMainControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.grpScan = new System.Windows.Forms.GroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.grdScan = new System.Windows.Forms.DataGridView();
            this.colSCanStart = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSCanStop = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSCanStep = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSCanDelay = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colScanLoop = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.panScanControl = new System.Windows.Forms.Panel();
            this.btnScanRun = new DevComponents.DotNetBar.ButtonX();
            this.btnScanDelete = new System.Windows.Forms.Button();
            this.btnScanAdd = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.grpCurrentRiseFallTime = new System.Windows.Forms.GroupBox();
            this.edtCurrPulseTime = new System.Windows.Forms.TextBox();
            this.lblCurrPSTime = new System.Windows.Forms.Label();
            this.edtCurrDownTime = new System.Windows.Forms.TextBox();
            this.lblCurrDownTime = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.edtCurrUpTime = new System.Windows.Forms.TextBox();
            this.edtCurrRiseFall2 = new System.Windows.Forms.NumericUpDown();
            this.edtCurrRiseFall1 = new System.Windows.Forms.NumericUpDown();
            this.btnReadBack = new System.Windows.Forms.Button();
            this.lblCurrUpTime = new System.Windows.Forms.Label();
            this.btnCurrRiseFall = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.grpTransition = new System.Windows.Forms.GroupBox();
            this.grpTriggerRate = new System.Windows.Forms.GroupBox();
            this.rdbTransitionLowRate = new System.Windows.Forms.RadioButton();
            this.rdbTransitionHighRate = new System.Windows.Forms.RadioButton();
            this.btnTransTrig = new DevComponents.DotNetBar.ButtonX();
            this.grpTriggerMode = new System.Windows.Forms.GroupBox();
            this.btnTransitionDownLoad = new DevComponents.DotNetBar.ButtonX();
            this.rdbTransitionToggle = new System.Windows.Forms.RadioButton();
            this.rdbTransitionPulse = new System.Windows.Forms.RadioButton();
            this.rdbTransitionContinuous = new System.Windows.Forms.RadioButton();
            this.btnTransitionDelete = new System.Windows.Forms.Button();
            this.btnTransitionAdd = new System.Windows.Forms.Button();
            this.grdTransition = new System.Windows.Forms.DataGridView();
            this.colLevelA = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colWidthA = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSlewA = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colLevelB = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colWidthB = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSlewB = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.grpHotKey = new System.Windows.Forms.GroupBox();
            this.btnHotKey8 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey7 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey6 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey5 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey4 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey3 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey2 = new DevComponents.DotNetBar.ButtonX();
            this.btnHotKey1 = new DevComponents.DotNetBar.ButtonX();
            this.tabFastSet = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.grdProgram = new System.Windows.Forms.DataGridView();
            this.colStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgramValue = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colProgramDelay = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colProgramUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colListSlew = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.panProgramControl = new System.Windows.Forms.Panel();
            this.grpListRate = new System.Windows.Forms.GroupBox();
            this.rdbListLowRate = new System.Windows.Forms.RadioButton();
            this.rdbListHighRate = new System.Windows.Forms.RadioButton();
            this.grpListSaveArea = new System.Windows.Forms.GroupBox();
            this.pgbDownList = new System.Windows.Forms.ProgressBar();
            this.btnProgramDownLoad = new System.Windows.Forms.Button();
            this.btnListLoad = new System.Windows.Forms.Button();
            this.cbxListFileIndex = new System.Windows.Forms.ComboBox();
            this.lblListFileIndex = new System.Windows.Forms.Label();
            this.btnProgramExport = new System.Windows.Forms.Button();
            this.btnProgramImport = new System.Windows.Forms.Button();
            this.btnProgramRun = new DevComponents.DotNetBar.ButtonX();
            this.ckxRunSequencefromPC = new System.Windows.Forms.CheckBox();
            this.btnProgramInsert = new System.Windows.Forms.Button();
            this.btnProgramDelete = new System.Windows.Forms.Button();
            this.btnProgramAdd = new System.Windows.Forms.Button();
            this.grpRunTimes = new System.Windows.Forms.GroupBox();
            this.lblProgramRunCount = new System.Windows.Forms.Label();
            this.edtRunTimes = new AxisDigitalLibrary.AxiIntegerOutputX();
            this.rdbRunTimesCustom = new System.Windows.Forms.RadioButton();
            this.rdbRunTimesRepeat = new System.Windows.Forms.RadioButton();
            this.rdbRunTimesOnce = new System.Windows.Forms.RadioButton();
            this.tabProgram = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.grpDischargeCondition = new System.Windows.Forms.GroupBox();
            this.grdBattery = new System.Windows.Forms.DataGridView();
            this.colBatteryStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBatteryValue = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colBatteryDelay = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSUnits = new System.Windows.Forms.Label();
            this.edtSaveIntervalTime = new System.Windows.Forms.NumericUpDown();
            this.lblSaveInterval = new System.Windows.Forms.Label();
            this.ckxBatteryLoop = new System.Windows.Forms.CheckBox();
            this.btnBatteryExport = new System.Windows.Forms.Button();
            this.btnBatteryImport = new System.Windows.Forms.Button();
            this.btnBatteryInsert = new System.Windows.Forms.Button();
            this.btnBatteryDelete = new System.Windows.Forms.Button();
            this.btnBatteryAdd = new System.Windows.Forms.Button();
            this.btnBatteryRun = new DevComponents.DotNetBar.ButtonX();
            this.grpValue = new System.Windows.Forms.GroupBox();
            this.edtDischargeCapability = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.lblDischargeCapability = new System.Windows.Forms.Label();
            this.lblDischargeTime = new System.Windows.Forms.Label();
            this.edtDischargeTime = new AxisDigitalLibrary.AxiSevenSegmentClockX();
            this.grpBatteryStopCondition = new System.Windows.Forms.GroupBox();
            this.rdbStopTime = new System.Windows.Forms.CheckBox();
            this.rdbStopCapability = new System.Windows.Forms.CheckBox();
            this.rdbStopVoltage = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtStopTimeS = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.edtStopTimeM = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.edtStopTimeH = new System.Windows.Forms.NumericUpDown();
            this.edtStopCapability = new AxisAnalogLibrary.AxiAnalogOutputX();
            this.edtStopVoltage = new AxisAnalogLibrary.AxiAnalogOutputX();
            this.tabBattery = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.grdGONG = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShort = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGongMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewDoubleInputColumn15 = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.dataGridViewDoubleInputColumn16 = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colGoNGType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colMax = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colMin = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colDelay = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colPass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel16 = new System.Windows.Forms.Panel();
            this.btnGoNGExport = new System.Windows.Forms.Button();
            this.btnGoNGImport = new System.Windows.Forms.Button();
            this.btnGONGInsert = new System.Windows.Forms.Button();
            this.btnGONGDelete = new System.Windows.Forms.Button();
            this.btnGONGAdd = new System.Windows.Forms.Button();
            this.btnGONGRun = new DevComponents.DotNetBar.ButtonX();
            this.tabGONG = new DevComponents.DotNetBar.SuperTabItem();
            this.panMainLeft = new System.Windows.Forms.Panel();
            this.panPlotArea = new System.Windows.Forms.Panel();
            this.pltCurrent = new AxiPlotLibrary.AxiPlotX();
            this.pltVoltage = new AxiPlotLibrary.AxiPlotX();
            this.panDisplaySetArea = new System.Windows.Forms.Panel();
            this.panKonbSetValue = new System.Windows.Forms.Panel();
            this.knobSetValue = new AxisAnalogLibrary.AxiKnobX();
            this.panDisplayArea = new System.Windows.Forms.Panel();
            this.edtVDValue = new AxisAnalogLibrary.AxiAnalogOutputX();
            this.edtMeasureCRVD = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.label11 = new System.Windows.Forms.Label();
            this.rdbCRVD = new System.Windows.Forms.RadioButton();
            this.rdbCRValue = new System.Windows.Forms.RadioButton();
            this.ledRRV = new AxisDigitalLibrary.AxiLedRectangleX();
            this.label8 = new System.Windows.Forms.Label();
            this.ledFAN = new AxisDigitalLibrary.AxiLedRectangleX();
            this.label7 = new System.Windows.Forms.Label();
            this.ledOSC = new AxisDigitalLibrary.AxiLedRectangleX();
            this.label6 = new System.Windows.Forms.Label();
            this.ledTrig = new AxisDigitalLibrary.AxiLedRectangleX();
            this.label2 = new System.Windows.Forms.Label();
            this.ledTRAN = new AxisDigitalLibrary.AxiLedRectangleX();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMeterResUnit2 = new System.Windows.Forms.Label();
            this.ledLIST = new AxisDigitalLibrary.AxiLedRectangleX();
            this.lblList = new System.Windows.Forms.Label();
            this.edtMeasureLC = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.edtMeasureLA = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.edtMeasureLV = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.lblMeasureLA = new System.Windows.Forms.Label();
            this.lblMeasureLV = new System.Windows.Forms.Label();
            this.edtSetRange = new AxisAnalogLibrary.AxiAnalogOutputX();
            this.btnSetRange = new System.Windows.Forms.Button();
            this.btnLedCoef = new DevComponents.DotNetBar.ButtonX();
            this.btnLedCurr = new DevComponents.DotNetBar.ButtonX();
            this.btnLedVolt = new DevComponents.DotNetBar.ButtonX();
            this.btnCW = new DevComponents.DotNetBar.ButtonX();
            this.btnCR = new DevComponents.DotNetBar.ButtonX();
            this.btnCV = new DevComponents.DotNetBar.ButtonX();
            this.btnCC = new DevComponents.DotNetBar.ButtonX();
            this.ledLRV = new AxisDigitalLibrary.AxiLedRectangleX();
            this.lblLRV = new System.Windows.Forms.Label();
            this.ledOT = new AxisDigitalLibrary.AxiLedRectangleX();
            this.lblOT = new System.Windows.Forms.Label();
            this.ledOP = new AxisDigitalLibrary.AxiLedRectangleX();
            this.ledOC = new AxisDigitalLibrary.AxiLedRectangleX();
            this.ledOV = new AxisDigitalLibrary.AxiLedRectangleX();
            this.lblOP = new System.Windows.Forms.Label();
            this.lblOC = new System.Windows.Forms.Label();
            this.lblOV = new System.Windows.Forms.Label();
            this.edtMeasureW = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.edtMeasureOhm = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.lblMeasureW = new System.Windows.Forms.Label();
            this.edtMeasureA = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.lblMeasureA = new System.Windows.Forms.Label();
            this.edtMeasureV = new AxisAnalogLibrary.AxiSevenSegmentAnalogX();
            this.lblMeasureV = new System.Windows.Forms.Label();
            this.panMainControl = new System.Windows.Forms.Panel();
            this.lblResLowRange = new System.Windows.Forms.Label();
            this.lblResHighRange = new System.Windows.Forms.Label();
            this.switchResHighLowRange = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.lblCRLedOff = new System.Windows.Forms.Label();
            this.lblCRLedOn = new System.Windows.Forms.Label();
            this.switchCRLED = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.lblLEDLowRange = new System.Windows.Forms.Label();
            this.lblLedHighRange = new System.Windows.Forms.Label();
            this.switchLEDHighLowRange = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.lblSenseOff = new System.Windows.Forms.Label();
            this.lblSenseOn = new System.Windows.Forms.Label();
            this.switchSenseOnOff = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.lblShortOff = new System.Windows.Forms.Label();
            this.lblShortOn = new System.Windows.Forms.Label();
            this.switchShortOnOff = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.lblInputOff = new System.Windows.Forms.Label();
            this.lblInputOn = new System.Windows.Forms.Label();
            this.switchInputOnOff = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.popVoltageMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popResume = new System.Windows.Forms.ToolStripMenuItem();
            this.popZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.popZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.popPartialZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.popCurrentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popCurrentMenuResume = new System.Windows.Forms.ToolStripMenuItem();
            this.popCurrentMenuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.popCurrentMenuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.popCurrentMenuZoomBox = new System.Windows.Forms.ToolStripMenuItem();
            this.timerBattery = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barToolBar)).BeginInit();
            this.barToolBar.SuspendLayout();
            this.panMainRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMainControl)).BeginInit();
            this.tabMainControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.grpScan.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScan)).BeginInit();
            this.panScanControl.SuspendLayout();
            this.panel8.SuspendLayout();
            this.grpCurrentRiseFallTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrRiseFall2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrRiseFall1)).BeginInit();
            this.grpTransition.SuspendLayout();
            this.grpTriggerRate.SuspendLayout();
            this.grpTriggerMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransition)).BeginInit();
            this.grpHotKey.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProgram)).BeginInit();
            this.panProgramControl.SuspendLayout();
            this.grpListRate.SuspendLayout();
            this.grpListSaveArea.SuspendLayout();
            this.grpRunTimes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtRunTimes)).BeginInit();
            this.superTabControlPanel3.SuspendLayout();
            this.grpDischargeCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBattery)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).BeginInit();
            this.grpValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDischargeCapability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDischargeTime)).BeginInit();
            this.grpBatteryStopCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopCapability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopVoltage)).BeginInit();
            this.superTabControlPanel4.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGONG)).BeginInit();
            this.panel16.SuspendLayout();
            this.panMainLeft.SuspendLayout();
            this.panPlotArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pltCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltVoltage)).BeginInit();
            this.panDisplaySetArea.SuspendLayout();
            this.panKonbSetValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knobSetValue)).BeginInit();
            this.panDisplayArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVDValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureCRVD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledRRV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledTrig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledTRAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLIST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSetRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLRV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureOhm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureV)).BeginInit();
            this.panMainControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switchResHighLowRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchCRLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchLEDHighLowRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchSenseOnOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchShortOnOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchInputOnOff)).BeginInit();
            this.popVoltageMenu.SuspendLayout();
            this.popCurrentMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // barToolBar
            // 
            this.barToolBar.AccessibleDescription = "bar1 (bar1)";
            this.barToolBar.AccessibleName = "bar1";
            this.barToolBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barToolBar.AntiAlias = true;
            this.barToolBar.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(255, 0, 0);
            this.barToolBar.Controls.Add(this.label22);
            this.barToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.barToolBar.Font = new System.Drawing.Font("宋体", 9F);
            this.barToolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOnLine,
            this.btnOffLine,
            this.labelItem1,
            this.labelItem3,
            this.btnQueryData,
            this.btnClearProtect,
            this.btnLoadParamter,
            this.btnSaveParamter});
            this.barToolBar.Location = new System.Drawing.Point(0, 0);
            this.barToolBar.Name = "barToolBar";
            this.barToolBar.SingleLineColor = System.Drawing.SystemColors.ButtonShadow;
            this.barToolBar.Size = new System.Drawing.Size(1191, 41);
            this.barToolBar.Stretch = true;
            this.barToolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barToolBar.TabIndex = 5;
            this.barToolBar.TabStop = false;
            this.barToolBar.Text = "bar1";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ForeColor = System.Drawing.Color.Blue;
            this.label22.Location = new System.Drawing.Point(687, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 12);
            this.label22.TabIndex = 147;
            this.label22.Text = "Ver 1.0.2.4";
            // 
            // btnOnLine
            // 
            this.btnOnLine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOnLine.Image = ((System.Drawing.Image)(resources.GetObject("btnOnLine.Image")));
            this.btnOnLine.Name = "btnOnLine";
            this.btnOnLine.Text = "OnLine";
            this.btnOnLine.Click += new System.EventHandler(this.btnOnLine_Click);
            // 
            // btnOffLine
            // 
            this.btnOffLine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOffLine.Enabled = false;
            this.btnOffLine.Image = ((System.Drawing.Image)(resources.GetObject("btnOffLine.Image")));
            this.btnOffLine.Name = "btnOffLine";
            this.btnOffLine.Text = "OffLine";
            this.btnOffLine.Click += new System.EventHandler(this.btnOffLine_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            // 
            // labelItem3
            // 
            this.labelItem3.Name = "labelItem3";
            // 
            // btnQueryData
            // 
            this.btnQueryData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQueryData.Image = ((System.Drawing.Image)(resources.GetObject("btnQueryData.Image")));
            this.btnQueryData.ImageIndex = 1;
            this.btnQueryData.Name = "btnQueryData";
            this.btnQueryData.Text = "Data Query";
            this.btnQueryData.Click += new System.EventHandler(this.btnQueryData_Click);
            // 
            // btnClearProtect
            // 
            this.btnClearProtect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClearProtect.Enabled = false;
            this.btnClearProtect.Image = ((System.Drawing.Image)(resources.GetObject("btnClearProtect.Image")));
            this.btnClearProtect.Name = "btnClearProtect";
            this.btnClearProtect.Text = "ClearProtect";
            this.btnClearProtect.Click += new System.EventHandler(this.btnClearProtect_Click);
            // 
            // btnLoadParamter
            // 
            this.btnLoadParamter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLoadParamter.Enabled = false;
            this.btnLoadParamter.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadParamter.Image")));
            this.btnLoadParamter.Name = "btnLoadParamter";
            this.btnLoadParamter.Text = "LoadParamter";
            this.btnLoadParamter.Click += new System.EventHandler(this.btnLoadParamter_Click);
            // 
            // btnSaveParamter
            // 
            this.btnSaveParamter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSaveParamter.Enabled = false;
            this.btnSaveParamter.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveParamter.Image")));
            this.btnSaveParamter.Name = "btnSaveParamter";
            this.btnSaveParamter.Text = "SaveParamter";
            this.btnSaveParamter.Click += new System.EventHandler(this.btnSaveParamter_Click);
            // 
            // panMainRight
            // 
            this.panMainRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panMainRight.Controls.Add(this.tabMainControl);
            this.panMainRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panMainRight.Enabled = false;
            this.panMainRight.Location = new System.Drawing.Point(801, 41);
            this.panMainRight.Name = "panMainRight";
            this.panMainRight.Size = new System.Drawing.Size(390, 776);
            this.panMainRight.TabIndex = 7;
            // 
            // tabMainControl
            // 
            this.tabMainControl.ControlBox.CloseBox.Name = "";
            this.tabMainControl.ControlBox.MenuBox.Name = "";
            this.tabMainControl.ControlBox.Name = "";
            this.tabMainControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabMainControl.ControlBox.MenuBox,
            this.tabMainControl.ControlBox.CloseBox});
            this.tabMainControl.Controls.Add(this.superTabControlPanel3);
            this.tabMainControl.Controls.Add(this.superTabControlPanel1);
            this.tabMainControl.Controls.Add(this.superTabControlPanel2);
            this.tabMainControl.Controls.Add(this.superTabControlPanel4);
            this.tabMainControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMainControl.Location = new System.Drawing.Point(0, 0);
            this.tabMainControl.Name = "tabMainControl";
            this.tabMainControl.ReorderTabsEnabled = true;
            this.tabMainControl.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabMainControl.SelectedTabIndex = 0;
            this.tabMainControl.Size = new System.Drawing.Size(386, 772);
            this.tabMainControl.TabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabMainControl.TabIndex = 7;
            this.tabMainControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabFastSet,
            this.tabProgram,
            this.tabGONG,
            this.tabBattery});
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.panel9);
            this.superTabControlPanel1.Controls.Add(this.panel8);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(386, 746);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.tabFastSet;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.grpScan);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 553);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(386, 193);
            this.panel9.TabIndex = 1;
            // 
            // grpScan
            // 
            this.grpScan.Controls.Add(this.panel13);
            this.grpScan.Controls.Add(this.panScanControl);
            this.grpScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpScan.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpScan.Location = new System.Drawing.Point(0, 0);
            this.grpScan.Name = "grpScan";
            this.grpScan.Size = new System.Drawing.Size(386, 193);
            this.grpScan.TabIndex = 93;
            this.grpScan.TabStop = false;
            this.grpScan.Text = "Scan";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.grdScan);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(3, 21);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(380, 136);
            this.panel13.TabIndex = 1;
            // 
            // grdScan
            // 
            this.grdScan.AllowUserToAddRows = false;
            this.grdScan.AllowUserToResizeColumns = false;
            this.grdScan.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdScan.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdScan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdScan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSCanStart,
            this.colSCanStop,
            this.colSCanStep,
            this.colSCanDelay,
            this.colScanLoop});
            this.grdScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdScan.Location = new System.Drawing.Point(0, 0);
            this.grdScan.MultiSelect = false;
            this.grdScan.Name = "grdScan";
            this.grdScan.RowHeadersVisible = false;
            this.grdScan.RowHeadersWidth = 50;
            this.grdScan.RowTemplate.Height = 23;
            this.grdScan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdScan.Size = new System.Drawing.Size(380, 136);
            this.grdScan.TabIndex = 35;
            // 
            // colSCanStart
            // 
            this.colSCanStart.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSCanStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSCanStart.HeaderText = "Start";
            this.colSCanStart.Increment = 1D;
            this.colSCanStart.MaxValue = 65535D;
            this.colSCanStart.MinValue = 0D;
            this.colSCanStart.Name = "colSCanStart";
            this.colSCanStart.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSCanStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSCanStart.Width = 70;
            // 
            // colSCanStop
            // 
            this.colSCanStop.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSCanStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSCanStop.HeaderText = "Stop";
            this.colSCanStop.Increment = 1D;
            this.colSCanStop.MaxValue = 65535D;
            this.colSCanStop.MinValue = 0D;
            this.colSCanStop.Name = "colSCanStop";
            this.colSCanStop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSCanStop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSCanStop.Width = 70;
            // 
            // colSCanStep
            // 
            this.colSCanStep.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSCanStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSCanStep.HeaderText = "Step";
            this.colSCanStep.Increment = 1D;
            this.colSCanStep.MaxValue = 1000D;
            this.colSCanStep.MinValue = -1000D;
            this.colSCanStep.Name = "colSCanStep";
            this.colSCanStep.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSCanStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSCanStep.Width = 70;
            // 
            // colSCanDelay
            // 
            this.colSCanDelay.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSCanDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSCanDelay.HeaderText = "Delay";
            this.colSCanDelay.Increment = 1D;
            this.colSCanDelay.MaxValue = 65535D;
            this.colSCanDelay.MinValue = 0.1D;
            this.colSCanDelay.Name = "colSCanDelay";
            this.colSCanDelay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSCanDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSCanDelay.Width = 70;
            // 
            // colScanLoop
            // 
            this.colScanLoop.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colScanLoop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colScanLoop.HeaderText = "Loop";
            this.colScanLoop.MaxValue = 99999;
            this.colScanLoop.MinValue = 1;
            this.colScanLoop.Name = "colScanLoop";
            this.colScanLoop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colScanLoop.Width = 70;
            // 
            // panScanControl
            // 
            this.panScanControl.Controls.Add(this.btnScanRun);
            this.panScanControl.Controls.Add(this.btnScanDelete);
            this.panScanControl.Controls.Add(this.btnScanAdd);
            this.panScanControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panScanControl.Location = new System.Drawing.Point(3, 157);
            this.panScanControl.Name = "panScanControl";
            this.panScanControl.Size = new System.Drawing.Size(380, 33);
            this.panScanControl.TabIndex = 0;
            // 
            // btnScanRun
            // 
            this.btnScanRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnScanRun.BackColor = System.Drawing.Color.Transparent;
            this.btnScanRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnScanRun.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScanRun.Location = new System.Drawing.Point(304, 4);
            this.btnScanRun.Name = "btnScanRun";
            this.btnScanRun.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnScanRun.Size = new System.Drawing.Size(65, 24);
            this.btnScanRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnScanRun.TabIndex = 103;
            this.btnScanRun.Tag = "3";
            this.btnScanRun.Text = "Run";
            this.btnScanRun.TextColor = System.Drawing.Color.Black;
            this.btnScanRun.Click += new System.EventHandler(this.btnScanRun_Click);
            // 
            // btnScanDelete
            // 
            this.btnScanDelete.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScanDelete.Location = new System.Drawing.Point(69, 4);
            this.btnScanDelete.Name = "btnScanDelete";
            this.btnScanDelete.Size = new System.Drawing.Size(59, 26);
            this.btnScanDelete.TabIndex = 62;
            this.btnScanDelete.Text = "Delete";
            this.btnScanDelete.UseVisualStyleBackColor = true;
            this.btnScanDelete.Click += new System.EventHandler(this.btnScanDelete_Click);
            // 
            // btnScanAdd
            // 
            this.btnScanAdd.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScanAdd.Location = new System.Drawing.Point(6, 4);
            this.btnScanAdd.Name = "btnScanAdd";
            this.btnScanAdd.Size = new System.Drawing.Size(59, 26);
            this.btnScanAdd.TabIndex = 61;
            this.btnScanAdd.Text = "Add";
            this.btnScanAdd.UseVisualStyleBackColor = true;
            this.btnScanAdd.Click += new System.EventHandler(this.btnScanAdd_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.grpCurrentRiseFallTime);
            this.panel8.Controls.Add(this.grpTransition);
            this.panel8.Controls.Add(this.grpHotKey);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(386, 553);
            this.panel8.TabIndex = 0;
            // 
            // grpCurrentRiseFallTime
            // 
            this.grpCurrentRiseFallTime.Controls.Add(this.edtCurrPulseTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.lblCurrPSTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.edtCurrDownTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.lblCurrDownTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.btnClear);
            this.grpCurrentRiseFallTime.Controls.Add(this.edtCurrUpTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.edtCurrRiseFall2);
            this.grpCurrentRiseFallTime.Controls.Add(this.edtCurrRiseFall1);
            this.grpCurrentRiseFallTime.Controls.Add(this.btnReadBack);
            this.grpCurrentRiseFallTime.Controls.Add(this.lblCurrUpTime);
            this.grpCurrentRiseFallTime.Controls.Add(this.btnCurrRiseFall);
            this.grpCurrentRiseFallTime.Controls.Add(this.label9);
            this.grpCurrentRiseFallTime.Controls.Add(this.label10);
            this.grpCurrentRiseFallTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpCurrentRiseFallTime.Location = new System.Drawing.Point(3, 123);
            this.grpCurrentRiseFallTime.Name = "grpCurrentRiseFallTime";
            this.grpCurrentRiseFallTime.Size = new System.Drawing.Size(381, 129);
            this.grpCurrentRiseFallTime.TabIndex = 97;
            this.grpCurrentRiseFallTime.TabStop = false;
            this.grpCurrentRiseFallTime.Text = "Current Rise/Fall Time";
            // 
            // edtCurrPulseTime
            // 
            this.edtCurrPulseTime.Enabled = false;
            this.edtCurrPulseTime.Location = new System.Drawing.Point(56, 92);
            this.edtCurrPulseTime.Name = "edtCurrPulseTime";
            this.edtCurrPulseTime.ReadOnly = true;
            this.edtCurrPulseTime.Size = new System.Drawing.Size(98, 23);
            this.edtCurrPulseTime.TabIndex = 114;
            this.edtCurrPulseTime.Text = "0.000000";
            this.edtCurrPulseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCurrPSTime
            // 
            this.lblCurrPSTime.AutoSize = true;
            this.lblCurrPSTime.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrPSTime.Location = new System.Drawing.Point(8, 94);
            this.lblCurrPSTime.Name = "lblCurrPSTime";
            this.lblCurrPSTime.Size = new System.Drawing.Size(29, 19);
            this.lblCurrPSTime.TabIndex = 113;
            this.lblCurrPSTime.Text = "PS";
            // 
            // edtCurrDownTime
            // 
            this.edtCurrDownTime.Enabled = false;
            this.edtCurrDownTime.Location = new System.Drawing.Point(203, 60);
            this.edtCurrDownTime.Name = "edtCurrDownTime";
            this.edtCurrDownTime.ReadOnly = true;
            this.edtCurrDownTime.Size = new System.Drawing.Size(105, 23);
            this.edtCurrDownTime.TabIndex = 112;
            this.edtCurrDownTime.Text = "0.000000";
            this.edtCurrDownTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCurrDownTime
            // 
            this.lblCurrDownTime.AutoSize = true;
            this.lblCurrDownTime.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrDownTime.Location = new System.Drawing.Point(157, 62);
            this.lblCurrDownTime.Name = "lblCurrDownTime";
            this.lblCurrDownTime.Size = new System.Drawing.Size(49, 19);
            this.lblCurrDownTime.TabIndex = 111;
            this.lblCurrDownTime.Text = "Down";
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(318, 57);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(58, 29);
            this.btnClear.TabIndex = 110;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // edtCurrUpTime
            // 
            this.edtCurrUpTime.Enabled = false;
            this.edtCurrUpTime.Location = new System.Drawing.Point(55, 59);
            this.edtCurrUpTime.Name = "edtCurrUpTime";
            this.edtCurrUpTime.ReadOnly = true;
            this.edtCurrUpTime.Size = new System.Drawing.Size(98, 23);
            this.edtCurrUpTime.TabIndex = 109;
            this.edtCurrUpTime.Text = "0.000000";
            this.edtCurrUpTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // edtCurrRiseFall2
            // 
            this.edtCurrRiseFall2.DecimalPlaces = 4;
            this.edtCurrRiseFall2.Location = new System.Drawing.Point(203, 25);
            this.edtCurrRiseFall2.Name = "edtCurrRiseFall2";
            this.edtCurrRiseFall2.Size = new System.Drawing.Size(109, 23);
            this.edtCurrRiseFall2.TabIndex = 107;
            this.edtCurrRiseFall2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // edtCurrRiseFall1
            // 
            this.edtCurrRiseFall1.DecimalPlaces = 4;
            this.edtCurrRiseFall1.Location = new System.Drawing.Point(55, 25);
            this.edtCurrRiseFall1.Name = "edtCurrRiseFall1";
            this.edtCurrRiseFall1.Size = new System.Drawing.Size(98, 23);
            this.edtCurrRiseFall1.TabIndex = 106;
            this.edtCurrRiseFall1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnReadBack
            // 
            this.btnReadBack.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReadBack.Location = new System.Drawing.Point(282, 93);
            this.btnReadBack.Name = "btnReadBack";
            this.btnReadBack.Size = new System.Drawing.Size(92, 29);
            this.btnReadBack.TabIndex = 105;
            this.btnReadBack.Text = "ReadBack";
            this.btnReadBack.UseVisualStyleBackColor = true;
            this.btnReadBack.Click += new System.EventHandler(this.btnReadBack_Click);
            // 
            // lblCurrUpTime
            // 
            this.lblCurrUpTime.AutoSize = true;
            this.lblCurrUpTime.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrUpTime.Location = new System.Drawing.Point(8, 62);
            this.lblCurrUpTime.Name = "lblCurrUpTime";
            this.lblCurrUpTime.Size = new System.Drawing.Size(29, 19);
            this.lblCurrUpTime.TabIndex = 104;
            this.lblCurrUpTime.Text = "Up";
            // 
            // btnCurrRiseFall
            // 
            this.btnCurrRiseFall.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrRiseFall.Location = new System.Drawing.Point(318, 20);
            this.btnCurrRiseFall.Name = "btnCurrRiseFall";
            this.btnCurrRiseFall.Size = new System.Drawing.Size(58, 29);
            this.btnCurrRiseFall.TabIndex = 102;
            this.btnCurrRiseFall.Text = "Set";
            this.btnCurrRiseFall.UseVisualStyleBackColor = true;
            this.btnCurrRiseFall.Click += new System.EventHandler(this.btnCurrRiseFall_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(157, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 19);
            this.label9.TabIndex = 101;
            this.label9.Text = "A2";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(8, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 19);
            this.label10.TabIndex = 99;
            this.label10.Text = "A1";
            // 
            // grpTransition
            // 
            this.grpTransition.Controls.Add(this.grpTriggerRate);
            this.grpTransition.Controls.Add(this.btnTransTrig);
            this.grpTransition.Controls.Add(this.grpTriggerMode);
            this.grpTransition.Controls.Add(this.btnTransitionDelete);
            this.grpTransition.Controls.Add(this.btnTransitionAdd);
            this.grpTransition.Controls.Add(this.grdTransition);
            this.grpTransition.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpTransition.Location = new System.Drawing.Point(3, 257);
            this.grpTransition.Name = "grpTransition";
            this.grpTransition.Size = new System.Drawing.Size(381, 292);
            this.grpTransition.TabIndex = 92;
            this.grpTransition.TabStop = false;
            this.grpTransition.Text = "Transition";
            // 
            // grpTriggerRate
            // 
            this.grpTriggerRate.Controls.Add(this.rdbTransitionLowRate);
            this.grpTriggerRate.Controls.Add(this.rdbTransitionHighRate);
            this.grpTriggerRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpTriggerRate.Location = new System.Drawing.Point(10, 244);
            this.grpTriggerRate.Name = "grpTriggerRate";
            this.grpTriggerRate.Size = new System.Drawing.Size(366, 44);
            this.grpTriggerRate.TabIndex = 108;
            this.grpTriggerRate.TabStop = false;
            this.grpTriggerRate.Text = "Trigger Rate";
            // 
            // rdbTransitionLowRate
            // 
            this.rdbTransitionLowRate.AutoSize = true;
            this.rdbTransitionLowRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbTransitionLowRate.Location = new System.Drawing.Point(254, 19);
            this.rdbTransitionLowRate.Name = "rdbTransitionLowRate";
            this.rdbTransitionLowRate.Size = new System.Drawing.Size(109, 18);
            this.rdbTransitionLowRate.TabIndex = 68;
            this.rdbTransitionLowRate.Text = "Low-Rate(mS)";
            this.rdbTransitionLowRate.UseVisualStyleBackColor = true;
            // 
            // rdbTransitionHighRate
            // 
            this.rdbTransitionHighRate.AutoSize = true;
            this.rdbTransitionHighRate.Checked = true;
            this.rdbTransitionHighRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbTransitionHighRate.Location = new System.Drawing.Point(4, 19);
            this.rdbTransitionHighRate.Name = "rdbTransitionHighRate";
            this.rdbTransitionHighRate.Size = new System.Drawing.Size(116, 18);
            this.rdbTransitionHighRate.TabIndex = 67;
            this.rdbTransitionHighRate.TabStop = true;
            this.rdbTransitionHighRate.Text = "High-Rate(uS)";
            this.rdbTransitionHighRate.UseVisualStyleBackColor = true;
            // 
            // btnTransTrig
            // 
            this.btnTransTrig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTransTrig.BackColor = System.Drawing.Color.Transparent;
            this.btnTransTrig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTransTrig.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransTrig.Location = new System.Drawing.Point(303, 149);
            this.btnTransTrig.Name = "btnTransTrig";
            this.btnTransTrig.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnTransTrig.Size = new System.Drawing.Size(65, 25);
            this.btnTransTrig.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTransTrig.TabIndex = 105;
            this.btnTransTrig.Tag = "0";
            this.btnTransTrig.Text = "Trig";
            this.btnTransTrig.TextColor = System.Drawing.Color.Black;
            this.btnTransTrig.Visible = false;
            this.btnTransTrig.Click += new System.EventHandler(this.btnTransTrig_Click);
            // 
            // grpTriggerMode
            // 
            this.grpTriggerMode.Controls.Add(this.btnTransitionDownLoad);
            this.grpTriggerMode.Controls.Add(this.rdbTransitionToggle);
            this.grpTriggerMode.Controls.Add(this.rdbTransitionPulse);
            this.grpTriggerMode.Controls.Add(this.rdbTransitionContinuous);
            this.grpTriggerMode.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpTriggerMode.Location = new System.Drawing.Point(9, 182);
            this.grpTriggerMode.Name = "grpTriggerMode";
            this.grpTriggerMode.Size = new System.Drawing.Size(366, 58);
            this.grpTriggerMode.TabIndex = 61;
            this.grpTriggerMode.TabStop = false;
            this.grpTriggerMode.Text = "Trigger Mode";
            // 
            // btnTransitionDownLoad
            // 
            this.btnTransitionDownLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTransitionDownLoad.BackColor = System.Drawing.Color.Transparent;
            this.btnTransitionDownLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTransitionDownLoad.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransitionDownLoad.Location = new System.Drawing.Point(294, 20);
            this.btnTransitionDownLoad.Name = "btnTransitionDownLoad";
            this.btnTransitionDownLoad.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnTransitionDownLoad.Size = new System.Drawing.Size(65, 25);
            this.btnTransitionDownLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTransitionDownLoad.TabIndex = 104;
            this.btnTransitionDownLoad.Tag = "0";
            this.btnTransitionDownLoad.Text = "DownLoad";
            this.btnTransitionDownLoad.TextColor = System.Drawing.Color.Black;
            this.btnTransitionDownLoad.Click += new System.EventHandler(this.btnTransitionDownLoad_Click);
            // 
            // rdbTransitionToggle
            // 
            this.rdbTransitionToggle.AutoSize = true;
            this.rdbTransitionToggle.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbTransitionToggle.Location = new System.Drawing.Point(208, 22);
            this.rdbTransitionToggle.Name = "rdbTransitionToggle";
            this.rdbTransitionToggle.Size = new System.Drawing.Size(67, 18);
            this.rdbTransitionToggle.TabIndex = 69;
            this.rdbTransitionToggle.Text = "Toggle";
            this.rdbTransitionToggle.UseVisualStyleBackColor = true;
            // 
            // rdbTransitionPulse
            // 
            this.rdbTransitionPulse.AutoSize = true;
            this.rdbTransitionPulse.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbTransitionPulse.Location = new System.Drawing.Point(121, 22);
            this.rdbTransitionPulse.Name = "rdbTransitionPulse";
            this.rdbTransitionPulse.Size = new System.Drawing.Size(60, 18);
            this.rdbTransitionPulse.TabIndex = 68;
            this.rdbTransitionPulse.Text = "Pulse";
            this.rdbTransitionPulse.UseVisualStyleBackColor = true;
            // 
            // rdbTransitionContinuous
            // 
            this.rdbTransitionContinuous.AutoSize = true;
            this.rdbTransitionContinuous.Checked = true;
            this.rdbTransitionContinuous.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbTransitionContinuous.Location = new System.Drawing.Point(4, 22);
            this.rdbTransitionContinuous.Name = "rdbTransitionContinuous";
            this.rdbTransitionContinuous.Size = new System.Drawing.Size(95, 18);
            this.rdbTransitionContinuous.TabIndex = 67;
            this.rdbTransitionContinuous.TabStop = true;
            this.rdbTransitionContinuous.Text = "Continuous";
            this.rdbTransitionContinuous.UseVisualStyleBackColor = true;
            // 
            // btnTransitionDelete
            // 
            this.btnTransitionDelete.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransitionDelete.Location = new System.Drawing.Point(68, 149);
            this.btnTransitionDelete.Name = "btnTransitionDelete";
            this.btnTransitionDelete.Size = new System.Drawing.Size(59, 26);
            this.btnTransitionDelete.TabIndex = 60;
            this.btnTransitionDelete.Text = "Delete";
            this.btnTransitionDelete.UseVisualStyleBackColor = true;
            this.btnTransitionDelete.Click += new System.EventHandler(this.btnTransitionDelete_Click);
            // 
            // btnTransitionAdd
            // 
            this.btnTransitionAdd.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransitionAdd.Location = new System.Drawing.Point(5, 149);
            this.btnTransitionAdd.Name = "btnTransitionAdd";
            this.btnTransitionAdd.Size = new System.Drawing.Size(59, 26);
            this.btnTransitionAdd.TabIndex = 59;
            this.btnTransitionAdd.Text = "Add";
            this.btnTransitionAdd.UseVisualStyleBackColor = true;
            this.btnTransitionAdd.Click += new System.EventHandler(this.btnTransitionAdd_Click);
            // 
            // grdTransition
            // 
            this.grdTransition.AllowUserToAddRows = false;
            this.grdTransition.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdTransition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdTransition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTransition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLevelA,
            this.colWidthA,
            this.colSlewA,
            this.colLevelB,
            this.colWidthB,
            this.colSlewB});
            this.grdTransition.Location = new System.Drawing.Point(5, 18);
            this.grdTransition.MultiSelect = false;
            this.grdTransition.Name = "grdTransition";
            this.grdTransition.RowHeadersVisible = false;
            this.grdTransition.RowHeadersWidth = 50;
            this.grdTransition.RowTemplate.Height = 23;
            this.grdTransition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdTransition.Size = new System.Drawing.Size(370, 123);
            this.grdTransition.TabIndex = 31;
            // 
            // colLevelA
            // 
            this.colLevelA.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colLevelA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colLevelA.DisplayFormat = "N3";
            this.colLevelA.HeaderText = "LevelA(A)";
            this.colLevelA.Increment = 1D;
            this.colLevelA.MaxValue = 65535D;
            this.colLevelA.MinValue = 0D;
            this.colLevelA.Name = "colLevelA";
            this.colLevelA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLevelA.Width = 80;
            // 
            // colWidthA
            // 
            this.colWidthA.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colWidthA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colWidthA.DisplayFormat = "N5";
            this.colWidthA.HeaderText = "WidthA(S)";
            this.colWidthA.Increment = 1D;
            this.colWidthA.MaxValue = 100D;
            this.colWidthA.MinValue = 4E-05D;
            this.colWidthA.Name = "colWidthA";
            this.colWidthA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWidthA.Width = 80;
            // 
            // colSlewA
            // 
            this.colSlewA.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSlewA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSlewA.DisplayFormat = "N3";
            this.colSlewA.HeaderText = "SlewA(A/uS)";
            this.colSlewA.Increment = 1D;
            this.colSlewA.MaxValue = 5D;
            this.colSlewA.MinValue = 0.01D;
            this.colSlewA.Name = "colSlewA";
            this.colSlewA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlewA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlewA.Width = 80;
            // 
            // colLevelB
            // 
            this.colLevelB.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colLevelB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colLevelB.HeaderText = "LevelB(A)";
            this.colLevelB.Increment = 1D;
            this.colLevelB.MaxValue = 65535D;
            this.colLevelB.MinValue = 0D;
            this.colLevelB.Name = "colLevelB";
            this.colLevelB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colLevelB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLevelB.Width = 80;
            // 
            // colWidthB
            // 
            this.colWidthB.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colWidthB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colWidthB.DisplayFormat = "N5";
            this.colWidthB.HeaderText = "WidthB(S)";
            this.colWidthB.Increment = 1D;
            this.colWidthB.MaxValue = 100D;
            this.colWidthB.MinValue = 4E-05D;
            this.colWidthB.Name = "colWidthB";
            this.colWidthB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colWidthB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWidthB.Width = 80;
            // 
            // colSlewB
            // 
            this.colSlewB.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSlewB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colSlewB.DisplayFormat = "N3";
            this.colSlewB.HeaderText = "SlewB(A/uS)";
            this.colSlewB.Increment = 1D;
            this.colSlewB.MaxValue = 5D;
            this.colSlewB.MinValue = 0.01D;
            this.colSlewB.Name = "colSlewB";
            this.colSlewB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSlewB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSlewB.Width = 80;
            // 
            // grpHotKey
            // 
            this.grpHotKey.Controls.Add(this.btnHotKey8);
            this.grpHotKey.Controls.Add(this.btnHotKey7);
            this.grpHotKey.Controls.Add(this.btnHotKey6);
            this.grpHotKey.Controls.Add(this.btnHotKey5);
            this.grpHotKey.Controls.Add(this.btnHotKey4);
            this.grpHotKey.Controls.Add(this.btnHotKey3);
            this.grpHotKey.Controls.Add(this.btnHotKey2);
            this.grpHotKey.Controls.Add(this.btnHotKey1);
            this.grpHotKey.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpHotKey.Location = new System.Drawing.Point(4, 7);
            this.grpHotKey.Name = "grpHotKey";
            this.grpHotKey.Size = new System.Drawing.Size(381, 112);
            this.grpHotKey.TabIndex = 90;
            this.grpHotKey.TabStop = false;
            this.grpHotKey.Text = "HotKey";
            // 
            // btnHotKey8
            // 
            this.btnHotKey8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey8.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey8.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey8.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey8.Location = new System.Drawing.Point(289, 66);
            this.btnHotKey8.Name = "btnHotKey8";
            this.btnHotKey8.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey8.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey8.TabIndex = 106;
            this.btnHotKey8.Tag = "7";
            this.btnHotKey8.Text = "0.0";
            this.btnHotKey8.TextColor = System.Drawing.Color.Black;
            this.btnHotKey8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey7
            // 
            this.btnHotKey7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey7.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey7.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey7.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey7.Location = new System.Drawing.Point(195, 66);
            this.btnHotKey7.Name = "btnHotKey7";
            this.btnHotKey7.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey7.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey7.TabIndex = 105;
            this.btnHotKey7.Tag = "6";
            this.btnHotKey7.Text = "0.0";
            this.btnHotKey7.TextColor = System.Drawing.Color.Black;
            this.btnHotKey7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey6
            // 
            this.btnHotKey6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey6.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey6.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey6.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey6.Location = new System.Drawing.Point(101, 66);
            this.btnHotKey6.Name = "btnHotKey6";
            this.btnHotKey6.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey6.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey6.TabIndex = 104;
            this.btnHotKey6.Tag = "5";
            this.btnHotKey6.Text = "0.0";
            this.btnHotKey6.TextColor = System.Drawing.Color.Black;
            this.btnHotKey6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey5
            // 
            this.btnHotKey5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey5.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey5.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey5.Location = new System.Drawing.Point(7, 66);
            this.btnHotKey5.Name = "btnHotKey5";
            this.btnHotKey5.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey5.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey5.TabIndex = 103;
            this.btnHotKey5.Tag = "4";
            this.btnHotKey5.Text = "0.0";
            this.btnHotKey5.TextColor = System.Drawing.Color.Black;
            this.btnHotKey5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey4
            // 
            this.btnHotKey4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey4.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey4.Location = new System.Drawing.Point(289, 20);
            this.btnHotKey4.Name = "btnHotKey4";
            this.btnHotKey4.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey4.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey4.TabIndex = 102;
            this.btnHotKey4.Tag = "3";
            this.btnHotKey4.Text = "0.0";
            this.btnHotKey4.TextColor = System.Drawing.Color.Black;
            this.btnHotKey4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey3
            // 
            this.btnHotKey3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey3.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey3.Location = new System.Drawing.Point(195, 20);
            this.btnHotKey3.Name = "btnHotKey3";
            this.btnHotKey3.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey3.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey3.TabIndex = 101;
            this.btnHotKey3.Tag = "2";
            this.btnHotKey3.Text = "0.0";
            this.btnHotKey3.TextColor = System.Drawing.Color.Black;
            this.btnHotKey3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey2
            // 
            this.btnHotKey2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey2.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey2.Location = new System.Drawing.Point(101, 20);
            this.btnHotKey2.Name = "btnHotKey2";
            this.btnHotKey2.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey2.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey2.TabIndex = 100;
            this.btnHotKey2.Tag = "1";
            this.btnHotKey2.Text = "0.0";
            this.btnHotKey2.TextColor = System.Drawing.Color.Black;
            this.btnHotKey2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // btnHotKey1
            // 
            this.btnHotKey1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHotKey1.BackColor = System.Drawing.Color.Transparent;
            this.btnHotKey1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHotKey1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHotKey1.Location = new System.Drawing.Point(7, 20);
            this.btnHotKey1.Name = "btnHotKey1";
            this.btnHotKey1.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnHotKey1.Size = new System.Drawing.Size(86, 36);
            this.btnHotKey1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnHotKey1.TabIndex = 99;
            this.btnHotKey1.Tag = "0";
            this.btnHotKey1.Text = "0.0";
            this.btnHotKey1.TextColor = System.Drawing.Color.Black;
            this.btnHotKey1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHotKey1_MouseDown);
            // 
            // tabFastSet
            // 
            this.tabFastSet.AttachedControl = this.superTabControlPanel1;
            this.tabFastSet.GlobalItem = false;
            this.tabFastSet.Name = "tabFastSet";
            this.tabFastSet.Text = "FastSet";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.panel15);
            this.superTabControlPanel2.Controls.Add(this.panProgramControl);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(386, 772);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.tabProgram;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.grdProgram);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(0, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(386, 532);
            this.panel15.TabIndex = 1;
            // 
            // grdProgram
            // 
            this.grdProgram.AllowUserToAddRows = false;
            this.grdProgram.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdProgram.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProgram.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStep,
            this.colProgramValue,
            this.colProgramDelay,
            this.colProgramUnit,
            this.colListSlew});
            this.grdProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProgram.Location = new System.Drawing.Point(0, 0);
            this.grdProgram.MultiSelect = false;
            this.grdProgram.Name = "grdProgram";
            this.grdProgram.RowHeadersVisible = false;
            this.grdProgram.RowHeadersWidth = 50;
            this.grdProgram.RowTemplate.Height = 23;
            this.grdProgram.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdProgram.Size = new System.Drawing.Size(386, 532);
            this.grdProgram.TabIndex = 32;
            // 
            // colStep
            // 
            this.colStep.HeaderText = "Step";
            this.colStep.Name = "colStep";
            this.colStep.ReadOnly = true;
            this.colStep.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStep.Width = 60;
            // 
            // colProgramValue
            // 
            this.colProgramValue.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colProgramValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.colProgramValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.colProgramValue.DisplayFormat = "N3";
            this.colProgramValue.HeaderText = "Value";
            this.colProgramValue.Increment = 1D;
            this.colProgramValue.MaxValue = 65535D;
            this.colProgramValue.MinValue = 0D;
            this.colProgramValue.Name = "colProgramValue";
            this.colProgramValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProgramValue.Width = 80;
            // 
            // colProgramDelay
            // 
            this.colProgramDelay.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colProgramDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle5.Format = "N5";
            dataGridViewCellStyle5.NullValue = null;
            this.colProgramDelay.DefaultCellStyle = dataGridViewCellStyle5;
            this.colProgramDelay.DisplayFormat = "N5";
            this.colProgramDelay.HeaderText = "Delay";
            this.colProgramDelay.Increment = 1D;
            this.colProgramDelay.MaxValue = 3600D;
            this.colProgramDelay.MinValue = 2E-05D;
            this.colProgramDelay.Name = "colProgramDelay";
            this.colProgramDelay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProgramDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProgramDelay.Width = 80;
            // 
            // colProgramUnit
            // 
            this.colProgramUnit.HeaderText = "Unit";
            this.colProgramUnit.Items.AddRange(new object[] {
            "H",
            "M",
            "S"});
            this.colProgramUnit.Name = "colProgramUnit";
            this.colProgramUnit.Width = 60;
            // 
            // colListSlew
            // 
            this.colListSlew.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colListSlew.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle6.Format = "N3";
            dataGridViewCellStyle6.NullValue = null;
            this.colListSlew.DefaultCellStyle = dataGridViewCellStyle6;
            this.colListSlew.DisplayFormat = "N3";
            this.colListSlew.HeaderText = "Slew(A/us)";
            this.colListSlew.Increment = 1D;
            this.colListSlew.MaxValue = 1.2D;
            this.colListSlew.MinValue = 0.001D;
            this.colListSlew.Name = "colListSlew";
            this.colListSlew.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colListSlew.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colListSlew.Width = 80;
            // 
            // panProgramControl
            // 
            this.panProgramControl.Controls.Add(this.grpListRate);
            this.panProgramControl.Controls.Add(this.grpListSaveArea);
            this.panProgramControl.Controls.Add(this.btnProgramExport);
            this.panProgramControl.Controls.Add(this.btnProgramImport);
            this.panProgramControl.Controls.Add(this.btnProgramRun);
            this.panProgramControl.Controls.Add(this.ckxRunSequencefromPC);
            this.panProgramControl.Controls.Add(this.btnProgramInsert);
            this.panProgramControl.Controls.Add(this.btnProgramDelete);
            this.panProgramControl.Controls.Add(this.btnProgramAdd);
            this.panProgramControl.Controls.Add(this.grpRunTimes);
            this.panProgramControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panProgramControl.Location = new System.Drawing.Point(0, 532);
            this.panProgramControl.Name = "panProgramControl";
            this.panProgramControl.Size = new System.Drawing.Size(386, 240);
            this.panProgramControl.TabIndex = 0;
            // 
            // grpListRate
            // 
            this.grpListRate.Controls.Add(this.rdbListLowRate);
            this.grpListRate.Controls.Add(this.rdbListHighRate);
            this.grpListRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpListRate.Location = new System.Drawing.Point(8, 40);
            this.grpListRate.Name = "grpListRate";
            this.grpListRate.Size = new System.Drawing.Size(381, 44);
            this.grpListRate.TabIndex = 127;
            this.grpListRate.TabStop = false;
            this.grpListRate.Text = "List Rate";
            // 
            // rdbListLowRate
            // 
            this.rdbListLowRate.AutoSize = true;
            this.rdbListLowRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbListLowRate.Location = new System.Drawing.Point(254, 19);
            this.rdbListLowRate.Name = "rdbListLowRate";
            this.rdbListLowRate.Size = new System.Drawing.Size(109, 18);
            this.rdbListLowRate.TabIndex = 68;
            this.rdbListLowRate.Text = "Low-Rate(mS)";
            this.rdbListLowRate.UseVisualStyleBackColor = true;
            this.rdbListLowRate.Click += new System.EventHandler(this.rdbListLowRate_Click);
            // 
            // rdbListHighRate
            // 
            this.rdbListHighRate.AutoSize = true;
            this.rdbListHighRate.Checked = true;
            this.rdbListHighRate.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbListHighRate.Location = new System.Drawing.Point(4, 19);
            this.rdbListHighRate.Name = "rdbListHighRate";
            this.rdbListHighRate.Size = new System.Drawing.Size(116, 18);
            this.rdbListHighRate.TabIndex = 67;
            this.rdbListHighRate.TabStop = true;
            this.rdbListHighRate.Text = "High-Rate(uS)";
            this.rdbListHighRate.UseVisualStyleBackColor = true;
            this.rdbListHighRate.Click += new System.EventHandler(this.rdbListHighRate_Click);
            // 
            // grpListSaveArea
            // 
            this.grpListSaveArea.Controls.Add(this.pgbDownList);
            this.grpListSaveArea.Controls.Add(this.btnProgramDownLoad);
            this.grpListSaveArea.Controls.Add(this.btnListLoad);
            this.grpListSaveArea.Controls.Add(this.cbxListFileIndex);
            this.grpListSaveArea.Controls.Add(this.lblListFileIndex);
            this.grpListSaveArea.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpListSaveArea.Location = new System.Drawing.Point(7, 147);
            this.grpListSaveArea.Name = "grpListSaveArea";
            this.grpListSaveArea.Size = new System.Drawing.Size(381, 54);
            this.grpListSaveArea.TabIndex = 126;
            this.grpListSaveArea.TabStop = false;
            this.grpListSaveArea.Text = "List Save Area";
            // 
            // pgbDownList
            // 
            this.pgbDownList.Location = new System.Drawing.Point(6, 18);
            this.pgbDownList.Name = "pgbDownList";
            this.pgbDownList.Size = new System.Drawing.Size(372, 30);
            this.pgbDownList.Step = 1;
            this.pgbDownList.TabIndex = 174;
            this.pgbDownList.Visible = false;
            // 
            // btnProgramDownLoad
            // 
            this.btnProgramDownLoad.BackColor = System.Drawing.SystemColors.Control;
            this.btnProgramDownLoad.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramDownLoad.Location = new System.Drawing.Point(302, 20);
            this.btnProgramDownLoad.Name = "btnProgramDownLoad";
            this.btnProgramDownLoad.Size = new System.Drawing.Size(76, 26);
            this.btnProgramDownLoad.TabIndex = 123;
            this.btnProgramDownLoad.Text = "DownLoad";
            this.btnProgramDownLoad.UseVisualStyleBackColor = false;
            this.btnProgramDownLoad.Click += new System.EventHandler(this.btnProgramDownLoad_Click);
            // 
            // btnListLoad
            // 
            this.btnListLoad.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnListLoad.Location = new System.Drawing.Point(226, 20);
            this.btnListLoad.Name = "btnListLoad";
            this.btnListLoad.Size = new System.Drawing.Size(76, 26);
            this.btnListLoad.TabIndex = 122;
            this.btnListLoad.Text = "Load";
            this.btnListLoad.UseVisualStyleBackColor = true;
            this.btnListLoad.Click += new System.EventHandler(this.btnListLoad_Click);
            // 
            // cbxListFileIndex
            // 
            this.cbxListFileIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxListFileIndex.FormattingEnabled = true;
            this.cbxListFileIndex.Items.AddRange(new object[] {
            "FILE1",
            "FILE2",
            "FILE3",
            "FILE4",
            "FILE5",
            "FILE6",
            "FILE7"});
            this.cbxListFileIndex.Location = new System.Drawing.Point(74, 23);
            this.cbxListFileIndex.Name = "cbxListFileIndex";
            this.cbxListFileIndex.Size = new System.Drawing.Size(152, 22);
            this.cbxListFileIndex.TabIndex = 1;
            // 
            // lblListFileIndex
            // 
            this.lblListFileIndex.AutoSize = true;
            this.lblListFileIndex.Location = new System.Drawing.Point(3, 26);
            this.lblListFileIndex.Name = "lblListFileIndex";
            this.lblListFileIndex.Size = new System.Drawing.Size(70, 14);
            this.lblListFileIndex.TabIndex = 0;
            this.lblListFileIndex.Text = "FileIndex";
            // 
            // btnProgramExport
            // 
            this.btnProgramExport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramExport.Location = new System.Drawing.Point(325, 6);
            this.btnProgramExport.Name = "btnProgramExport";
            this.btnProgramExport.Size = new System.Drawing.Size(57, 26);
            this.btnProgramExport.TabIndex = 115;
            this.btnProgramExport.Text = "Export";
            this.btnProgramExport.UseVisualStyleBackColor = true;
            this.btnProgramExport.Click += new System.EventHandler(this.btnProgramExport_Click);
            // 
            // btnProgramImport
            // 
            this.btnProgramImport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramImport.Location = new System.Drawing.Point(246, 6);
            this.btnProgramImport.Name = "btnProgramImport";
            this.btnProgramImport.Size = new System.Drawing.Size(57, 26);
            this.btnProgramImport.TabIndex = 114;
            this.btnProgramImport.Text = "Import";
            this.btnProgramImport.UseVisualStyleBackColor = true;
            this.btnProgramImport.Click += new System.EventHandler(this.btnProgramImport_Click);
            // 
            // btnProgramRun
            // 
            this.btnProgramRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnProgramRun.BackColor = System.Drawing.Color.Transparent;
            this.btnProgramRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnProgramRun.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramRun.Location = new System.Drawing.Point(8, 207);
            this.btnProgramRun.Name = "btnProgramRun";
            this.btnProgramRun.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnProgramRun.Size = new System.Drawing.Size(65, 24);
            this.btnProgramRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnProgramRun.TabIndex = 104;
            this.btnProgramRun.Tag = "3";
            this.btnProgramRun.Text = "Run";
            this.btnProgramRun.TextColor = System.Drawing.Color.Black;
            this.btnProgramRun.Click += new System.EventHandler(this.btnProgramRun_Click);
            // 
            // ckxRunSequencefromPC
            // 
            this.ckxRunSequencefromPC.AutoSize = true;
            this.ckxRunSequencefromPC.Checked = true;
            this.ckxRunSequencefromPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckxRunSequencefromPC.Location = new System.Drawing.Point(79, 215);
            this.ckxRunSequencefromPC.Name = "ckxRunSequencefromPC";
            this.ckxRunSequencefromPC.Size = new System.Drawing.Size(144, 16);
            this.ckxRunSequencefromPC.TabIndex = 103;
            this.ckxRunSequencefromPC.Text = "Run sequence from PC";
            this.ckxRunSequencefromPC.UseVisualStyleBackColor = true;
            this.ckxRunSequencefromPC.Visible = false;
            // 
            // btnProgramInsert
            // 
            this.btnProgramInsert.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramInsert.Location = new System.Drawing.Point(84, 6);
            this.btnProgramInsert.Name = "btnProgramInsert";
            this.btnProgramInsert.Size = new System.Drawing.Size(59, 26);
            this.btnProgramInsert.TabIndex = 65;
            this.btnProgramInsert.Text = "Insert";
            this.btnProgramInsert.UseVisualStyleBackColor = true;
            this.btnProgramInsert.Click += new System.EventHandler(this.btnProgramInsert_Click);
            // 
            // btnProgramDelete
            // 
            this.btnProgramDelete.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramDelete.Location = new System.Drawing.Point(165, 6);
            this.btnProgramDelete.Name = "btnProgramDelete";
            this.btnProgramDelete.Size = new System.Drawing.Size(59, 26);
            this.btnProgramDelete.TabIndex = 64;
            this.btnProgramDelete.Text = "Delete";
            this.btnProgramDelete.UseVisualStyleBackColor = true;
            this.btnProgramDelete.Click += new System.EventHandler(this.btnProgramDelete_Click);
            // 
            // btnProgramAdd
            // 
            this.btnProgramAdd.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnProgramAdd.Location = new System.Drawing.Point(3, 6);
            this.btnProgramAdd.Name = "btnProgramAdd";
            this.btnProgramAdd.Size = new System.Drawing.Size(59, 26);
            this.btnProgramAdd.TabIndex = 63;
            this.btnProgramAdd.Text = "Add";
            this.btnProgramAdd.UseVisualStyleBackColor = true;
            this.btnProgramAdd.Click += new System.EventHandler(this.btnProgramAdd_Click);
            // 
            // grpRunTimes
            // 
            this.grpRunTimes.Controls.Add(this.lblProgramRunCount);
            this.grpRunTimes.Controls.Add(this.edtRunTimes);
            this.grpRunTimes.Controls.Add(this.rdbRunTimesCustom);
            this.grpRunTimes.Controls.Add(this.rdbRunTimesRepeat);
            this.grpRunTimes.Controls.Add(this.rdbRunTimesOnce);
            this.grpRunTimes.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpRunTimes.Location = new System.Drawing.Point(8, 89);
            this.grpRunTimes.Name = "grpRunTimes";
            this.grpRunTimes.Size = new System.Drawing.Size(380, 54);
            this.grpRunTimes.TabIndex = 62;
            this.grpRunTimes.TabStop = false;
            this.grpRunTimes.Text = "RunTimes";
            // 
            // lblProgramRunCount
            // 
            this.lblProgramRunCount.AutoSize = true;
            this.lblProgramRunCount.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProgramRunCount.ForeColor = System.Drawing.Color.Blue;
            this.lblProgramRunCount.Location = new System.Drawing.Point(317, 24);
            this.lblProgramRunCount.Name = "lblProgramRunCount";
            this.lblProgramRunCount.Size = new System.Drawing.Size(20, 19);
            this.lblProgramRunCount.TabIndex = 71;
            this.lblProgramRunCount.Text = "1";
            // 
            // edtRunTimes
            // 
            this.edtRunTimes.Location = new System.Drawing.Point(250, 22);
            this.edtRunTimes.Name = "edtRunTimes";
            this.edtRunTimes.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtRunTimes.OcxState")));
            this.edtRunTimes.Size = new System.Drawing.Size(59, 23);
            this.edtRunTimes.TabIndex = 70;
            // 
            // rdbRunTimesCustom
            // 
            this.rdbRunTimesCustom.AutoSize = true;
            this.rdbRunTimesCustom.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbRunTimesCustom.Location = new System.Drawing.Point(177, 22);
            this.rdbRunTimesCustom.Name = "rdbRunTimesCustom";
            this.rdbRunTimesCustom.Size = new System.Drawing.Size(67, 18);
            this.rdbRunTimesCustom.TabIndex = 69;
            this.rdbRunTimesCustom.Text = "Custom";
            this.rdbRunTimesCustom.UseVisualStyleBackColor = true;
            // 
            // rdbRunTimesRepeat
            // 
            this.rdbRunTimesRepeat.AutoSize = true;
            this.rdbRunTimesRepeat.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbRunTimesRepeat.Location = new System.Drawing.Point(89, 22);
            this.rdbRunTimesRepeat.Name = "rdbRunTimesRepeat";
            this.rdbRunTimesRepeat.Size = new System.Drawing.Size(67, 18);
            this.rdbRunTimesRepeat.TabIndex = 68;
            this.rdbRunTimesRepeat.Text = "Repeat";
            this.rdbRunTimesRepeat.UseVisualStyleBackColor = true;
            // 
            // rdbRunTimesOnce
            // 
            this.rdbRunTimesOnce.AutoSize = true;
            this.rdbRunTimesOnce.Checked = true;
            this.rdbRunTimesOnce.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbRunTimesOnce.Location = new System.Drawing.Point(15, 22);
            this.rdbRunTimesOnce.Name = "rdbRunTimesOnce";
            this.rdbRunTimesOnce.Size = new System.Drawing.Size(53, 18);
            this.rdbRunTimesOnce.TabIndex = 67;
            this.rdbRunTimesOnce.TabStop = true;
            this.rdbRunTimesOnce.Text = "Once";
            this.rdbRunTimesOnce.UseVisualStyleBackColor = true;
            // 
            // tabProgram
            // 
            this.tabProgram.AttachedControl = this.superTabControlPanel2;
            this.tabProgram.GlobalItem = false;
            this.tabProgram.Name = "tabProgram";
            this.tabProgram.Text = "Program";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.grpDischargeCondition);
            this.superTabControlPanel3.Controls.Add(this.panel1);
            this.superTabControlPanel3.Controls.Add(this.grpValue);
            this.superTabControlPanel3.Controls.Add(this.grpBatteryStopCondition);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(386, 746);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.tabBattery;
            // 
            // grpDischargeCondition
            // 
            this.grpDischargeCondition.Controls.Add(this.grdBattery);
            this.grpDischargeCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDischargeCondition.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpDischargeCondition.Location = new System.Drawing.Point(0, 219);
            this.grpDischargeCondition.Name = "grpDischargeCondition";
            this.grpDischargeCondition.Size = new System.Drawing.Size(386, 474);
            this.grpDischargeCondition.TabIndex = 114;
            this.grpDischargeCondition.TabStop = false;
            this.grpDischargeCondition.Text = "Discharge Condition";
            // 
            // grdBattery
            // 
            this.grdBattery.AllowUserToAddRows = false;
            this.grdBattery.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdBattery.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.grdBattery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdBattery.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBatteryStep,
            this.colBatteryValue,
            this.colBatteryDelay});
            this.grdBattery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBattery.Location = new System.Drawing.Point(3, 21);
            this.grdBattery.MultiSelect = false;
            this.grdBattery.Name = "grdBattery";
            this.grdBattery.RowHeadersVisible = false;
            this.grdBattery.RowHeadersWidth = 50;
            this.grdBattery.RowTemplate.Height = 23;
            this.grdBattery.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdBattery.Size = new System.Drawing.Size(380, 450);
            this.grdBattery.TabIndex = 35;
            // 
            // colBatteryStep
            // 
            this.colBatteryStep.HeaderText = "Step";
            this.colBatteryStep.Name = "colBatteryStep";
            this.colBatteryStep.ReadOnly = true;
            this.colBatteryStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBatteryStep.Width = 80;
            // 
            // colBatteryValue
            // 
            this.colBatteryValue.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colBatteryValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle8.Format = "N3";
            dataGridViewCellStyle8.NullValue = null;
            this.colBatteryValue.DefaultCellStyle = dataGridViewCellStyle8;
            this.colBatteryValue.DisplayFormat = "N3";
            this.colBatteryValue.HeaderText = "Value";
            this.colBatteryValue.Increment = 1D;
            this.colBatteryValue.MaxValue = 65535D;
            this.colBatteryValue.MinValue = 0D;
            this.colBatteryValue.Name = "colBatteryValue";
            this.colBatteryValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBatteryValue.Width = 140;
            // 
            // colBatteryDelay
            // 
            this.colBatteryDelay.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colBatteryDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle9.Format = "N5";
            this.colBatteryDelay.DefaultCellStyle = dataGridViewCellStyle9;
            this.colBatteryDelay.HeaderText = "Delay";
            this.colBatteryDelay.MinValue = 1;
            this.colBatteryDelay.Name = "colBatteryDelay";
            this.colBatteryDelay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBatteryDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBatteryDelay.Width = 140;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSUnits);
            this.panel1.Controls.Add(this.edtSaveIntervalTime);
            this.panel1.Controls.Add(this.lblSaveInterval);
            this.panel1.Controls.Add(this.ckxBatteryLoop);
            this.panel1.Controls.Add(this.btnBatteryExport);
            this.panel1.Controls.Add(this.btnBatteryImport);
            this.panel1.Controls.Add(this.btnBatteryInsert);
            this.panel1.Controls.Add(this.btnBatteryDelete);
            this.panel1.Controls.Add(this.btnBatteryAdd);
            this.panel1.Controls.Add(this.btnBatteryRun);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 693);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 53);
            this.panel1.TabIndex = 113;
            // 
            // lblSUnits
            // 
            this.lblSUnits.AutoSize = true;
            this.lblSUnits.Location = new System.Drawing.Point(166, 33);
            this.lblSUnits.Name = "lblSUnits";
            this.lblSUnits.Size = new System.Drawing.Size(11, 12);
            this.lblSUnits.TabIndex = 150;
            this.lblSUnits.Text = "S";
            // 
            // edtSaveIntervalTime
            // 
            this.edtSaveIntervalTime.DecimalPlaces = 1;
            this.edtSaveIntervalTime.Location = new System.Drawing.Point(95, 29);
            this.edtSaveIntervalTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.edtSaveIntervalTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edtSaveIntervalTime.Name = "edtSaveIntervalTime";
            this.edtSaveIntervalTime.Size = new System.Drawing.Size(67, 22);
            this.edtSaveIntervalTime.TabIndex = 149;
            this.edtSaveIntervalTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtSaveIntervalTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSaveInterval
            // 
            this.lblSaveInterval.AutoSize = true;
            this.lblSaveInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveInterval.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaveInterval.Location = new System.Drawing.Point(6, 34);
            this.lblSaveInterval.Name = "lblSaveInterval";
            this.lblSaveInterval.Size = new System.Drawing.Size(83, 12);
            this.lblSaveInterval.TabIndex = 148;
            this.lblSaveInterval.Text = "Save Interval";
            // 
            // ckxBatteryLoop
            // 
            this.ckxBatteryLoop.AutoSize = true;
            this.ckxBatteryLoop.Location = new System.Drawing.Point(327, 33);
            this.ckxBatteryLoop.Name = "ckxBatteryLoop";
            this.ckxBatteryLoop.Size = new System.Drawing.Size(48, 16);
            this.ckxBatteryLoop.TabIndex = 125;
            this.ckxBatteryLoop.Text = "Loop";
            this.ckxBatteryLoop.UseVisualStyleBackColor = true;
            // 
            // btnBatteryExport
            // 
            this.btnBatteryExport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryExport.Location = new System.Drawing.Point(261, 3);
            this.btnBatteryExport.Name = "btnBatteryExport";
            this.btnBatteryExport.Size = new System.Drawing.Size(57, 26);
            this.btnBatteryExport.TabIndex = 124;
            this.btnBatteryExport.Text = "Export";
            this.btnBatteryExport.UseVisualStyleBackColor = true;
            this.btnBatteryExport.Click += new System.EventHandler(this.btnBatteryExport_Click);
            // 
            // btnBatteryImport
            // 
            this.btnBatteryImport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryImport.Location = new System.Drawing.Point(199, 3);
            this.btnBatteryImport.Name = "btnBatteryImport";
            this.btnBatteryImport.Size = new System.Drawing.Size(57, 26);
            this.btnBatteryImport.TabIndex = 123;
            this.btnBatteryImport.Text = "Import";
            this.btnBatteryImport.UseVisualStyleBackColor = true;
            this.btnBatteryImport.Click += new System.EventHandler(this.btnBatteryImport_Click);
            // 
            // btnBatteryInsert
            // 
            this.btnBatteryInsert.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryInsert.Location = new System.Drawing.Point(71, 3);
            this.btnBatteryInsert.Name = "btnBatteryInsert";
            this.btnBatteryInsert.Size = new System.Drawing.Size(59, 26);
            this.btnBatteryInsert.TabIndex = 122;
            this.btnBatteryInsert.Text = "Insert";
            this.btnBatteryInsert.UseVisualStyleBackColor = true;
            this.btnBatteryInsert.Click += new System.EventHandler(this.btnBatteryInsert_Click);
            // 
            // btnBatteryDelete
            // 
            this.btnBatteryDelete.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryDelete.Location = new System.Drawing.Point(135, 3);
            this.btnBatteryDelete.Name = "btnBatteryDelete";
            this.btnBatteryDelete.Size = new System.Drawing.Size(59, 26);
            this.btnBatteryDelete.TabIndex = 121;
            this.btnBatteryDelete.Text = "Delete";
            this.btnBatteryDelete.UseVisualStyleBackColor = true;
            this.btnBatteryDelete.Click += new System.EventHandler(this.btnBatteryDelete_Click);
            // 
            // btnBatteryAdd
            // 
            this.btnBatteryAdd.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryAdd.Location = new System.Drawing.Point(7, 3);
            this.btnBatteryAdd.Name = "btnBatteryAdd";
            this.btnBatteryAdd.Size = new System.Drawing.Size(59, 26);
            this.btnBatteryAdd.TabIndex = 120;
            this.btnBatteryAdd.Text = "Add";
            this.btnBatteryAdd.UseVisualStyleBackColor = true;
            this.btnBatteryAdd.Click += new System.EventHandler(this.btnBatteryAdd_Click);
            // 
            // btnBatteryRun
            // 
            this.btnBatteryRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBatteryRun.BackColor = System.Drawing.Color.Transparent;
            this.btnBatteryRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBatteryRun.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBatteryRun.Location = new System.Drawing.Point(324, 3);
            this.btnBatteryRun.Name = "btnBatteryRun";
            this.btnBatteryRun.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnBatteryRun.Size = new System.Drawing.Size(56, 24);
            this.btnBatteryRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBatteryRun.TabIndex = 109;
            this.btnBatteryRun.Tag = "3";
            this.btnBatteryRun.Text = "Run";
            this.btnBatteryRun.TextColor = System.Drawing.Color.Black;
            this.btnBatteryRun.Click += new System.EventHandler(this.btnBatteryRun_Click);
            // 
            // grpValue
            // 
            this.grpValue.Controls.Add(this.edtDischargeCapability);
            this.grpValue.Controls.Add(this.lblDischargeCapability);
            this.grpValue.Controls.Add(this.lblDischargeTime);
            this.grpValue.Controls.Add(this.edtDischargeTime);
            this.grpValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpValue.Location = new System.Drawing.Point(0, 112);
            this.grpValue.Name = "grpValue";
            this.grpValue.Size = new System.Drawing.Size(386, 107);
            this.grpValue.TabIndex = 112;
            this.grpValue.TabStop = false;
            // 
            // edtDischargeCapability
            // 
            this.edtDischargeCapability.Enabled = true;
            this.edtDischargeCapability.Location = new System.Drawing.Point(184, 60);
            this.edtDischargeCapability.Name = "edtDischargeCapability";
            this.edtDischargeCapability.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtDischargeCapability.OcxState")));
            this.edtDischargeCapability.Size = new System.Drawing.Size(172, 34);
            this.edtDischargeCapability.TabIndex = 75;
            // 
            // lblDischargeCapability
            // 
            this.lblDischargeCapability.AutoSize = true;
            this.lblDischargeCapability.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDischargeCapability.Location = new System.Drawing.Point(20, 72);
            this.lblDischargeCapability.Name = "lblDischargeCapability";
            this.lblDischargeCapability.Size = new System.Drawing.Size(113, 12);
            this.lblDischargeCapability.TabIndex = 11;
            this.lblDischargeCapability.Text = "Discharge Capacity";
            // 
            // lblDischargeTime
            // 
            this.lblDischargeTime.AutoSize = true;
            this.lblDischargeTime.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDischargeTime.Location = new System.Drawing.Point(20, 24);
            this.lblDischargeTime.Name = "lblDischargeTime";
            this.lblDischargeTime.Size = new System.Drawing.Size(89, 12);
            this.lblDischargeTime.TabIndex = 10;
            this.lblDischargeTime.Text = "Discharge Time";
            // 
            // edtDischargeTime
            // 
            this.edtDischargeTime.Location = new System.Drawing.Point(184, 15);
            this.edtDischargeTime.Name = "edtDischargeTime";
            this.edtDischargeTime.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtDischargeTime.OcxState")));
            this.edtDischargeTime.Size = new System.Drawing.Size(172, 32);
            this.edtDischargeTime.TabIndex = 9;
            // 
            // grpBatteryStopCondition
            // 
            this.grpBatteryStopCondition.Controls.Add(this.rdbStopTime);
            this.grpBatteryStopCondition.Controls.Add(this.rdbStopCapability);
            this.grpBatteryStopCondition.Controls.Add(this.rdbStopVoltage);
            this.grpBatteryStopCondition.Controls.Add(this.label4);
            this.grpBatteryStopCondition.Controls.Add(this.edtStopTimeS);
            this.grpBatteryStopCondition.Controls.Add(this.label3);
            this.grpBatteryStopCondition.Controls.Add(this.edtStopTimeM);
            this.grpBatteryStopCondition.Controls.Add(this.label5);
            this.grpBatteryStopCondition.Controls.Add(this.edtStopTimeH);
            this.grpBatteryStopCondition.Controls.Add(this.edtStopCapability);
            this.grpBatteryStopCondition.Controls.Add(this.edtStopVoltage);
            this.grpBatteryStopCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpBatteryStopCondition.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpBatteryStopCondition.Location = new System.Drawing.Point(0, 0);
            this.grpBatteryStopCondition.Name = "grpBatteryStopCondition";
            this.grpBatteryStopCondition.Size = new System.Drawing.Size(386, 112);
            this.grpBatteryStopCondition.TabIndex = 93;
            this.grpBatteryStopCondition.TabStop = false;
            this.grpBatteryStopCondition.Text = "Stop Condition";
            // 
            // rdbStopTime
            // 
            this.rdbStopTime.AutoSize = true;
            this.rdbStopTime.Location = new System.Drawing.Point(22, 84);
            this.rdbStopTime.Name = "rdbStopTime";
            this.rdbStopTime.Size = new System.Drawing.Size(89, 18);
            this.rdbStopTime.TabIndex = 13;
            this.rdbStopTime.Text = "Stop Time";
            this.rdbStopTime.UseVisualStyleBackColor = true;
            // 
            // rdbStopCapability
            // 
            this.rdbStopCapability.AutoSize = true;
            this.rdbStopCapability.Location = new System.Drawing.Point(22, 54);
            this.rdbStopCapability.Name = "rdbStopCapability";
            this.rdbStopCapability.Size = new System.Drawing.Size(131, 18);
            this.rdbStopCapability.TabIndex = 12;
            this.rdbStopCapability.Text = "Stop Capability";
            this.rdbStopCapability.UseVisualStyleBackColor = true;
            // 
            // rdbStopVoltage
            // 
            this.rdbStopVoltage.AutoSize = true;
            this.rdbStopVoltage.Location = new System.Drawing.Point(22, 24);
            this.rdbStopVoltage.Name = "rdbStopVoltage";
            this.rdbStopVoltage.Size = new System.Drawing.Size(110, 18);
            this.rdbStopVoltage.TabIndex = 11;
            this.rdbStopVoltage.Text = "Stop Voltage";
            this.rdbStopVoltage.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(360, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 14);
            this.label4.TabIndex = 10;
            this.label4.Text = "S";
            // 
            // edtStopTimeS
            // 
            this.edtStopTimeS.Location = new System.Drawing.Point(313, 83);
            this.edtStopTimeS.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.edtStopTimeS.Name = "edtStopTimeS";
            this.edtStopTimeS.Size = new System.Drawing.Size(43, 25);
            this.edtStopTimeS.TabIndex = 9;
            this.edtStopTimeS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(296, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "M";
            // 
            // edtStopTimeM
            // 
            this.edtStopTimeM.Location = new System.Drawing.Point(247, 83);
            this.edtStopTimeM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.edtStopTimeM.Name = "edtStopTimeM";
            this.edtStopTimeM.Size = new System.Drawing.Size(43, 25);
            this.edtStopTimeM.TabIndex = 7;
            this.edtStopTimeM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtStopTimeM.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(232, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 6;
            this.label5.Text = "H";
            // 
            // edtStopTimeH
            // 
            this.edtStopTimeH.Location = new System.Drawing.Point(186, 83);
            this.edtStopTimeH.Name = "edtStopTimeH";
            this.edtStopTimeH.Size = new System.Drawing.Size(43, 25);
            this.edtStopTimeH.TabIndex = 5;
            this.edtStopTimeH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // edtStopCapability
            // 
            this.edtStopCapability.Location = new System.Drawing.Point(186, 53);
            this.edtStopCapability.Name = "edtStopCapability";
            this.edtStopCapability.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtStopCapability.OcxState")));
            this.edtStopCapability.Size = new System.Drawing.Size(104, 23);
            this.edtStopCapability.TabIndex = 4;
            // 
            // edtStopVoltage
            // 
            this.edtStopVoltage.Location = new System.Drawing.Point(186, 22);
            this.edtStopVoltage.Name = "edtStopVoltage";
            this.edtStopVoltage.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtStopVoltage.OcxState")));
            this.edtStopVoltage.Size = new System.Drawing.Size(104, 23);
            this.edtStopVoltage.TabIndex = 3;
            // 
            // tabBattery
            // 
            this.tabBattery.AttachedControl = this.superTabControlPanel3;
            this.tabBattery.GlobalItem = false;
            this.tabBattery.Name = "tabBattery";
            this.tabBattery.Text = "Battery";
            this.tabBattery.Visible = false;
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.panel17);
            this.superTabControlPanel4.Controls.Add(this.panel16);
            this.superTabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.Size = new System.Drawing.Size(386, 772);
            this.superTabControlPanel4.TabIndex = 0;
            this.superTabControlPanel4.TabItem = this.tabGONG;
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.grdGONG);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel17.Location = new System.Drawing.Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(386, 739);
            this.panel17.TabIndex = 1;
            // 
            // grdGONG
            // 
            this.grdGONG.AllowUserToAddRows = false;
            this.grdGONG.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdGONG.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.grdGONG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGONG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.colShort,
            this.colGongMode,
            this.dataGridViewDoubleInputColumn15,
            this.dataGridViewDoubleInputColumn16,
            this.colGoNGType,
            this.colMax,
            this.colMin,
            this.colDelay,
            this.colPass});
            this.grdGONG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGONG.Location = new System.Drawing.Point(0, 0);
            this.grdGONG.MultiSelect = false;
            this.grdGONG.Name = "grdGONG";
            this.grdGONG.RowHeadersVisible = false;
            this.grdGONG.RowHeadersWidth = 50;
            this.grdGONG.RowTemplate.Height = 23;
            this.grdGONG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdGONG.Size = new System.Drawing.Size(386, 739);
            this.grdGONG.TabIndex = 33;
            this.grdGONG.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdGONG_CellValidating);
            this.grdGONG.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdGONG_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Step";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // colShort
            // 
            this.colShort.HeaderText = "Short";
            this.colShort.Name = "colShort";
            this.colShort.Width = 50;
            // 
            // colGongMode
            // 
            this.colGongMode.HeaderText = "Mode";
            this.colGongMode.Items.AddRange(new object[] {
            "CV",
            "CC",
            "CR",
            "CW"});
            this.colGongMode.Name = "colGongMode";
            this.colGongMode.Width = 60;
            // 
            // dataGridViewDoubleInputColumn15
            // 
            this.dataGridViewDoubleInputColumn15.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewDoubleInputColumn15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewDoubleInputColumn15.DisplayFormat = "N3";
            this.dataGridViewDoubleInputColumn15.HeaderText = "Set";
            this.dataGridViewDoubleInputColumn15.Increment = 1D;
            this.dataGridViewDoubleInputColumn15.MaxValue = 65535D;
            this.dataGridViewDoubleInputColumn15.MinValue = 0D;
            this.dataGridViewDoubleInputColumn15.Name = "dataGridViewDoubleInputColumn15";
            this.dataGridViewDoubleInputColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewDoubleInputColumn15.Width = 60;
            // 
            // dataGridViewDoubleInputColumn16
            // 
            this.dataGridViewDoubleInputColumn16.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.dataGridViewDoubleInputColumn16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dataGridViewDoubleInputColumn16.DisplayFormat = "N3";
            this.dataGridViewDoubleInputColumn16.HeaderText = "Measure";
            this.dataGridViewDoubleInputColumn16.Increment = 1D;
            this.dataGridViewDoubleInputColumn16.MaxValue = 99999D;
            this.dataGridViewDoubleInputColumn16.MinValue = -99999D;
            this.dataGridViewDoubleInputColumn16.Name = "dataGridViewDoubleInputColumn16";
            this.dataGridViewDoubleInputColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewDoubleInputColumn16.Width = 80;
            // 
            // colGoNGType
            // 
            this.colGoNGType.HeaderText = "Type";
            this.colGoNGType.Items.AddRange(new object[] {
            "V",
            "I",
            "R",
            "W",
            "LV",
            "LA",
            "LC"});
            this.colGoNGType.Name = "colGoNGType";
            this.colGoNGType.Width = 50;
            // 
            // colMax
            // 
            this.colMax.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colMax.DisplayFormat = "N3";
            this.colMax.HeaderText = "Max";
            this.colMax.Increment = 1D;
            this.colMax.MaxValue = 65535D;
            this.colMax.MinValue = 0D;
            this.colMax.Name = "colMax";
            this.colMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMax.Width = 80;
            // 
            // colMin
            // 
            this.colMin.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colMin.DisplayFormat = "N3";
            this.colMin.HeaderText = "Min";
            this.colMin.Increment = 1D;
            this.colMin.MaxValue = 65535D;
            this.colMin.MinValue = 0D;
            this.colMin.Name = "colMin";
            this.colMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMin.Width = 80;
            // 
            // colDelay
            // 
            this.colDelay.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colDelay.HeaderText = "Delay(S)";
            this.colDelay.Increment = 1D;
            this.colDelay.MaxValue = 65535D;
            this.colDelay.MinValue = 0.1D;
            this.colDelay.Name = "colDelay";
            this.colDelay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDelay.Width = 80;
            // 
            // colPass
            // 
            this.colPass.HeaderText = "Pass";
            this.colPass.Name = "colPass";
            this.colPass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPass.Width = 50;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.btnGoNGExport);
            this.panel16.Controls.Add(this.btnGoNGImport);
            this.panel16.Controls.Add(this.btnGONGInsert);
            this.panel16.Controls.Add(this.btnGONGDelete);
            this.panel16.Controls.Add(this.btnGONGAdd);
            this.panel16.Controls.Add(this.btnGONGRun);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel16.Location = new System.Drawing.Point(0, 739);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(386, 33);
            this.panel16.TabIndex = 0;
            // 
            // btnGoNGExport
            // 
            this.btnGoNGExport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoNGExport.Location = new System.Drawing.Point(258, 4);
            this.btnGoNGExport.Name = "btnGoNGExport";
            this.btnGoNGExport.Size = new System.Drawing.Size(57, 26);
            this.btnGoNGExport.TabIndex = 117;
            this.btnGoNGExport.Text = "Export";
            this.btnGoNGExport.UseVisualStyleBackColor = true;
            this.btnGoNGExport.Click += new System.EventHandler(this.btnGoNGExport_Click);
            // 
            // btnGoNGImport
            // 
            this.btnGoNGImport.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoNGImport.Location = new System.Drawing.Point(196, 4);
            this.btnGoNGImport.Name = "btnGoNGImport";
            this.btnGoNGImport.Size = new System.Drawing.Size(57, 26);
            this.btnGoNGImport.TabIndex = 116;
            this.btnGoNGImport.Text = "Import";
            this.btnGoNGImport.UseVisualStyleBackColor = true;
            this.btnGoNGImport.Click += new System.EventHandler(this.btnGoNGImport_Click);
            // 
            // btnGONGInsert
            // 
            this.btnGONGInsert.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGONGInsert.Location = new System.Drawing.Point(68, 4);
            this.btnGONGInsert.Name = "btnGONGInsert";
            this.btnGONGInsert.Size = new System.Drawing.Size(59, 26);
            this.btnGONGInsert.TabIndex = 108;
            this.btnGONGInsert.Text = "Insert";
            this.btnGONGInsert.UseVisualStyleBackColor = true;
            this.btnGONGInsert.Click += new System.EventHandler(this.btnGONGInsert_Click);
            // 
            // btnGONGDelete
            // 
            this.btnGONGDelete.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGONGDelete.Location = new System.Drawing.Point(132, 4);
            this.btnGONGDelete.Name = "btnGONGDelete";
            this.btnGONGDelete.Size = new System.Drawing.Size(59, 26);
            this.btnGONGDelete.TabIndex = 107;
            this.btnGONGDelete.Text = "Delete";
            this.btnGONGDelete.UseVisualStyleBackColor = true;
            this.btnGONGDelete.Click += new System.EventHandler(this.btnGONGDelete_Click);
            // 
            // btnGONGAdd
            // 
            this.btnGONGAdd.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGONGAdd.Location = new System.Drawing.Point(4, 4);
            this.btnGONGAdd.Name = "btnGONGAdd";
            this.btnGONGAdd.Size = new System.Drawing.Size(59, 26);
            this.btnGONGAdd.TabIndex = 106;
            this.btnGONGAdd.Text = "Add";
            this.btnGONGAdd.UseVisualStyleBackColor = true;
            this.btnGONGAdd.Click += new System.EventHandler(this.btnGONGAdd_Click);
            // 
            // btnGONGRun
            // 
            this.btnGONGRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGONGRun.BackColor = System.Drawing.Color.Transparent;
            this.btnGONGRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGONGRun.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGONGRun.Location = new System.Drawing.Point(322, 6);
            this.btnGONGRun.Name = "btnGONGRun";
            this.btnGONGRun.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnGONGRun.Size = new System.Drawing.Size(58, 24);
            this.btnGONGRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGONGRun.TabIndex = 105;
            this.btnGONGRun.Tag = "3";
            this.btnGONGRun.Text = "Run";
            this.btnGONGRun.TextColor = System.Drawing.Color.Black;
            this.btnGONGRun.Click += new System.EventHandler(this.btnGONGRun_Click);
            // 
            // tabGONG
            // 
            this.tabGONG.AttachedControl = this.superTabControlPanel4;
            this.tabGONG.GlobalItem = false;
            this.tabGONG.Name = "tabGONG";
            this.tabGONG.Text = "GO/NG";
            // 
            // panMainLeft
            // 
            this.panMainLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panMainLeft.Controls.Add(this.panPlotArea);
            this.panMainLeft.Controls.Add(this.panDisplaySetArea);
            this.panMainLeft.Controls.Add(this.panMainControl);
            this.panMainLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMainLeft.Location = new System.Drawing.Point(0, 41);
            this.panMainLeft.Name = "panMainLeft";
            this.panMainLeft.Size = new System.Drawing.Size(801, 776);
            this.panMainLeft.TabIndex = 8;
            // 
            // panPlotArea
            // 
            this.panPlotArea.Controls.Add(this.pltCurrent);
            this.panPlotArea.Controls.Add(this.pltVoltage);
            this.panPlotArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPlotArea.Location = new System.Drawing.Point(0, 0);
            this.panPlotArea.Name = "panPlotArea";
            this.panPlotArea.Size = new System.Drawing.Size(372, 700);
            this.panPlotArea.TabIndex = 3;
            this.panPlotArea.Resize += new System.EventHandler(this.panPlotArea_Resize);
            // 
            // pltCurrent
            // 
            this.pltCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pltCurrent.Enabled = true;
            this.pltCurrent.Location = new System.Drawing.Point(0, 238);
            this.pltCurrent.Name = "pltCurrent";
            this.pltCurrent.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pltCurrent.OcxState")));
            this.pltCurrent.Size = new System.Drawing.Size(372, 462);
            this.pltCurrent.TabIndex = 13;
            this.pltCurrent.OnMouseDown += new AxiPlotLibrary.IiPlotXEvents_OnMouseDownEventHandler(this.pltCurrent_OnMouseDown);
            // 
            // pltVoltage
            // 
            this.pltVoltage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pltVoltage.Enabled = true;
            this.pltVoltage.Location = new System.Drawing.Point(0, 0);
            this.pltVoltage.Name = "pltVoltage";
            this.pltVoltage.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pltVoltage.OcxState")));
            this.pltVoltage.Size = new System.Drawing.Size(372, 238);
            this.pltVoltage.TabIndex = 12;
            this.pltVoltage.OnMouseDown += new AxiPlotLibrary.IiPlotXEvents_OnMouseDownEventHandler(this.pltVoltage_OnMouseDown);
            // 
            // panDisplaySetArea
            // 
            this.panDisplaySetArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panDisplaySetArea.Controls.Add(this.panKonbSetValue);
            this.panDisplaySetArea.Controls.Add(this.panDisplayArea);
            this.panDisplaySetArea.Dock = System.Windows.Forms.DockStyle.Right;
            this.panDisplaySetArea.Location = new System.Drawing.Point(372, 0);
            this.panDisplaySetArea.Name = "panDisplaySetArea";
            this.panDisplaySetArea.Size = new System.Drawing.Size(425, 700);
            this.panDisplaySetArea.TabIndex = 2;
            // 
            // panKonbSetValue
            // 
            this.panKonbSetValue.Controls.Add(this.knobSetValue);
            this.panKonbSetValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panKonbSetValue.Location = new System.Drawing.Point(0, 386);
            this.panKonbSetValue.Name = "panKonbSetValue";
            this.panKonbSetValue.Size = new System.Drawing.Size(421, 310);
            this.panKonbSetValue.TabIndex = 2;
            // 
            // knobSetValue
            // 
            this.knobSetValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knobSetValue.Location = new System.Drawing.Point(0, 0);
            this.knobSetValue.Name = "knobSetValue";
            this.knobSetValue.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("knobSetValue.OcxState")));
            this.knobSetValue.Size = new System.Drawing.Size(421, 310);
            this.knobSetValue.TabIndex = 14;
            this.knobSetValue.OnPositionChangeFinished += new System.EventHandler(this.knobSetValue_OnPositionChangeFinished);
            // 
            // panDisplayArea
            // 
            this.panDisplayArea.Controls.Add(this.edtVDValue);
            this.panDisplayArea.Controls.Add(this.edtMeasureCRVD);
            this.panDisplayArea.Controls.Add(this.label11);
            this.panDisplayArea.Controls.Add(this.rdbCRVD);
            this.panDisplayArea.Controls.Add(this.rdbCRValue);
            this.panDisplayArea.Controls.Add(this.ledRRV);
            this.panDisplayArea.Controls.Add(this.label8);
            this.panDisplayArea.Controls.Add(this.ledFAN);
            this.panDisplayArea.Controls.Add(this.label7);
            this.panDisplayArea.Controls.Add(this.ledOSC);
            this.panDisplayArea.Controls.Add(this.label6);
            this.panDisplayArea.Controls.Add(this.ledTrig);
            this.panDisplayArea.Controls.Add(this.label2);
            this.panDisplayArea.Controls.Add(this.ledTRAN);
            this.panDisplayArea.Controls.Add(this.label1);
            this.panDisplayArea.Controls.Add(this.lblMeterResUnit2);
            this.panDisplayArea.Controls.Add(this.ledLIST);
            this.panDisplayArea.Controls.Add(this.lblList);
            this.panDisplayArea.Controls.Add(this.edtMeasureLC);
            this.panDisplayArea.Controls.Add(this.edtMeasureLA);
            this.panDisplayArea.Controls.Add(this.edtMeasureLV);
            this.panDisplayArea.Controls.Add(this.lblMeasureLA);
            this.panDisplayArea.Controls.Add(this.lblMeasureLV);
            this.panDisplayArea.Controls.Add(this.edtSetRange);
            this.panDisplayArea.Controls.Add(this.btnSetRange);
            this.panDisplayArea.Controls.Add(this.btnLedCoef);
            this.panDisplayArea.Controls.Add(this.btnLedCurr);
            this.panDisplayArea.Controls.Add(this.btnLedVolt);
            this.panDisplayArea.Controls.Add(this.btnCW);
            this.panDisplayArea.Controls.Add(this.btnCR);
            this.panDisplayArea.Controls.Add(this.btnCV);
            this.panDisplayArea.Controls.Add(this.btnCC);
            this.panDisplayArea.Controls.Add(this.ledLRV);
            this.panDisplayArea.Controls.Add(this.lblLRV);
            this.panDisplayArea.Controls.Add(this.ledOT);
            this.panDisplayArea.Controls.Add(this.lblOT);
            this.panDisplayArea.Controls.Add(this.ledOP);
            this.panDisplayArea.Controls.Add(this.ledOC);
            this.panDisplayArea.Controls.Add(this.ledOV);
            this.panDisplayArea.Controls.Add(this.lblOP);
            this.panDisplayArea.Controls.Add(this.lblOC);
            this.panDisplayArea.Controls.Add(this.lblOV);
            this.panDisplayArea.Controls.Add(this.edtMeasureW);
            this.panDisplayArea.Controls.Add(this.edtMeasureOhm);
            this.panDisplayArea.Controls.Add(this.lblMeasureW);
            this.panDisplayArea.Controls.Add(this.edtMeasureA);
            this.panDisplayArea.Controls.Add(this.lblMeasureA);
            this.panDisplayArea.Controls.Add(this.edtMeasureV);
            this.panDisplayArea.Controls.Add(this.lblMeasureV);
            this.panDisplayArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDisplayArea.Enabled = false;
            this.panDisplayArea.Location = new System.Drawing.Point(0, 0);
            this.panDisplayArea.Name = "panDisplayArea";
            this.panDisplayArea.Size = new System.Drawing.Size(421, 386);
            this.panDisplayArea.TabIndex = 1;
            // 
            // edtVDValue
            // 
            this.edtVDValue.Location = new System.Drawing.Point(326, 354);
            this.edtVDValue.Name = "edtVDValue";
            this.edtVDValue.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtVDValue.OcxState")));
            this.edtVDValue.Size = new System.Drawing.Size(77, 27);
            this.edtVDValue.TabIndex = 162;
            this.edtVDValue.Visible = false;
            this.edtVDValue.OnChange += new System.EventHandler(this.edtVDValue_OnChange);
            // 
            // edtMeasureCRVD
            // 
            this.edtMeasureCRVD.Enabled = true;
            this.edtMeasureCRVD.Location = new System.Drawing.Point(233, 147);
            this.edtMeasureCRVD.Name = "edtMeasureCRVD";
            this.edtMeasureCRVD.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureCRVD.OcxState")));
            this.edtMeasureCRVD.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureCRVD.TabIndex = 161;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(391, 159);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 19);
            this.label11.TabIndex = 160;
            this.label11.Text = "V";
            // 
            // rdbCRVD
            // 
            this.rdbCRVD.AutoSize = true;
            this.rdbCRVD.Enabled = false;
            this.rdbCRVD.Location = new System.Drawing.Point(368, 333);
            this.rdbCRVD.Name = "rdbCRVD";
            this.rdbCRVD.Size = new System.Drawing.Size(35, 16);
            this.rdbCRVD.TabIndex = 159;
            this.rdbCRVD.Text = "VD";
            this.rdbCRVD.UseVisualStyleBackColor = true;
            this.rdbCRVD.Click += new System.EventHandler(this.rdbCRVD_Click);
            // 
            // rdbCRValue
            // 
            this.rdbCRValue.AutoSize = true;
            this.rdbCRValue.Checked = true;
            this.rdbCRValue.Enabled = false;
            this.rdbCRValue.Location = new System.Drawing.Point(327, 333);
            this.rdbCRValue.Name = "rdbCRValue";
            this.rdbCRValue.Size = new System.Drawing.Size(35, 16);
            this.rdbCRValue.TabIndex = 158;
            this.rdbCRValue.TabStop = true;
            this.rdbCRValue.Text = "CR";
            this.rdbCRValue.UseVisualStyleBackColor = true;
            this.rdbCRValue.Click += new System.EventHandler(this.rdbCRValue_Click);
            // 
            // ledRRV
            // 
            this.ledRRV.Location = new System.Drawing.Point(72, 222);
            this.ledRRV.Name = "ledRRV";
            this.ledRRV.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledRRV.OcxState")));
            this.ledRRV.Size = new System.Drawing.Size(30, 26);
            this.ledRRV.TabIndex = 157;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(99, 225);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 19);
            this.label8.TabIndex = 156;
            this.label8.Text = "RRV";
            // 
            // ledFAN
            // 
            this.ledFAN.Location = new System.Drawing.Point(270, 222);
            this.ledFAN.Name = "ledFAN";
            this.ledFAN.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledFAN.OcxState")));
            this.ledFAN.Size = new System.Drawing.Size(30, 26);
            this.ledFAN.TabIndex = 155;
            this.ledFAN.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(297, 225);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 19);
            this.label7.TabIndex = 154;
            this.label7.Text = "FAN";
            this.label7.Visible = false;
            // 
            // ledOSC
            // 
            this.ledOSC.Location = new System.Drawing.Point(7, 222);
            this.ledOSC.Name = "ledOSC";
            this.ledOSC.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledOSC.OcxState")));
            this.ledOSC.Size = new System.Drawing.Size(30, 26);
            this.ledOSC.TabIndex = 153;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(33, 225);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 19);
            this.label6.TabIndex = 152;
            this.label6.Text = "OSC";
            // 
            // ledTrig
            // 
            this.ledTrig.Location = new System.Drawing.Point(336, 222);
            this.ledTrig.Name = "ledTrig";
            this.ledTrig.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledTrig.OcxState")));
            this.ledTrig.Size = new System.Drawing.Size(30, 26);
            this.ledTrig.TabIndex = 151;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(365, 225);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 19);
            this.label2.TabIndex = 150;
            this.label2.Text = "TRIG";
            // 
            // ledTRAN
            // 
            this.ledTRAN.Location = new System.Drawing.Point(138, 222);
            this.ledTRAN.Name = "ledTRAN";
            this.ledTRAN.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledTRAN.OcxState")));
            this.ledTRAN.Size = new System.Drawing.Size(30, 26);
            this.ledTRAN.TabIndex = 149;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(166, 225);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 19);
            this.label1.TabIndex = 148;
            this.label1.Text = "TRAN";
            // 
            // lblMeterResUnit2
            // 
            this.lblMeterResUnit2.AutoSize = true;
            this.lblMeterResUnit2.Font = new System.Drawing.Font("宋体", 14.25F);
            this.lblMeterResUnit2.Location = new System.Drawing.Point(164, 72);
            this.lblMeterResUnit2.Name = "lblMeterResUnit2";
            this.lblMeterResUnit2.Size = new System.Drawing.Size(28, 19);
            this.lblMeterResUnit2.TabIndex = 138;
            this.lblMeterResUnit2.Text = "Ω";
            // 
            // ledLIST
            // 
            this.ledLIST.Location = new System.Drawing.Point(336, 190);
            this.ledLIST.Name = "ledLIST";
            this.ledLIST.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledLIST.OcxState")));
            this.ledLIST.Size = new System.Drawing.Size(30, 26);
            this.ledLIST.TabIndex = 117;
            // 
            // lblList
            // 
            this.lblList.AutoSize = true;
            this.lblList.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblList.Location = new System.Drawing.Point(366, 193);
            this.lblList.Name = "lblList";
            this.lblList.Size = new System.Drawing.Size(49, 19);
            this.lblList.TabIndex = 116;
            this.lblList.Text = "LIST";
            // 
            // edtMeasureLC
            // 
            this.edtMeasureLC.Enabled = true;
            this.edtMeasureLC.Location = new System.Drawing.Point(7, 147);
            this.edtMeasureLC.Name = "edtMeasureLC";
            this.edtMeasureLC.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureLC.OcxState")));
            this.edtMeasureLC.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureLC.TabIndex = 115;
            // 
            // edtMeasureLA
            // 
            this.edtMeasureLA.Enabled = true;
            this.edtMeasureLA.Location = new System.Drawing.Point(233, 103);
            this.edtMeasureLA.Name = "edtMeasureLA";
            this.edtMeasureLA.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureLA.OcxState")));
            this.edtMeasureLA.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureLA.TabIndex = 113;
            // 
            // edtMeasureLV
            // 
            this.edtMeasureLV.Enabled = true;
            this.edtMeasureLV.Location = new System.Drawing.Point(7, 103);
            this.edtMeasureLV.Name = "edtMeasureLV";
            this.edtMeasureLV.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureLV.OcxState")));
            this.edtMeasureLV.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureLV.TabIndex = 112;
            // 
            // lblMeasureLA
            // 
            this.lblMeasureLA.AutoSize = true;
            this.lblMeasureLA.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMeasureLA.Location = new System.Drawing.Point(391, 116);
            this.lblMeasureLA.Name = "lblMeasureLA";
            this.lblMeasureLA.Size = new System.Drawing.Size(19, 19);
            this.lblMeasureLA.TabIndex = 111;
            this.lblMeasureLA.Text = "A";
            // 
            // lblMeasureLV
            // 
            this.lblMeasureLV.AutoSize = true;
            this.lblMeasureLV.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMeasureLV.Location = new System.Drawing.Point(166, 116);
            this.lblMeasureLV.Name = "lblMeasureLV";
            this.lblMeasureLV.Size = new System.Drawing.Size(19, 19);
            this.lblMeasureLV.TabIndex = 110;
            this.lblMeasureLV.Text = "V";
            // 
            // edtSetRange
            // 
            this.edtSetRange.Location = new System.Drawing.Point(96, 255);
            this.edtSetRange.Name = "edtSetRange";
            this.edtSetRange.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtSetRange.OcxState")));
            this.edtSetRange.Size = new System.Drawing.Size(114, 27);
            this.edtSetRange.TabIndex = 109;
            // 
            // btnSetRange
            // 
            this.btnSetRange.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetRange.Location = new System.Drawing.Point(6, 254);
            this.btnSetRange.Name = "btnSetRange";
            this.btnSetRange.Size = new System.Drawing.Size(84, 29);
            this.btnSetRange.TabIndex = 108;
            this.btnSetRange.Text = "Range";
            this.btnSetRange.UseVisualStyleBackColor = true;
            this.btnSetRange.Click += new System.EventHandler(this.btnSetRange_Click);
            // 
            // btnLedCoef
            // 
            this.btnLedCoef.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLedCoef.BackColor = System.Drawing.Color.Transparent;
            this.btnLedCoef.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedCoef.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLedCoef.Location = new System.Drawing.Point(222, 328);
            this.btnLedCoef.Name = "btnLedCoef";
            this.btnLedCoef.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnLedCoef.Size = new System.Drawing.Size(74, 26);
            this.btnLedCoef.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLedCoef.TabIndex = 107;
            this.btnLedCoef.Tag = "7";
            this.btnLedCoef.Text = "LED C";
            this.btnLedCoef.TextColor = System.Drawing.Color.Black;
            this.btnLedCoef.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnLedCurr
            // 
            this.btnLedCurr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLedCurr.BackColor = System.Drawing.Color.Transparent;
            this.btnLedCurr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedCurr.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLedCurr.Location = new System.Drawing.Point(114, 328);
            this.btnLedCurr.Name = "btnLedCurr";
            this.btnLedCurr.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnLedCurr.Size = new System.Drawing.Size(74, 26);
            this.btnLedCurr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLedCurr.TabIndex = 106;
            this.btnLedCurr.Tag = "6";
            this.btnLedCurr.Text = "LED A";
            this.btnLedCurr.TextColor = System.Drawing.Color.Black;
            this.btnLedCurr.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnLedVolt
            // 
            this.btnLedVolt.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLedVolt.BackColor = System.Drawing.Color.Transparent;
            this.btnLedVolt.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedVolt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLedVolt.Location = new System.Drawing.Point(6, 328);
            this.btnLedVolt.Name = "btnLedVolt";
            this.btnLedVolt.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnLedVolt.Size = new System.Drawing.Size(74, 26);
            this.btnLedVolt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLedVolt.TabIndex = 105;
            this.btnLedVolt.Tag = "5";
            this.btnLedVolt.Text = "LED V";
            this.btnLedVolt.TextColor = System.Drawing.Color.Black;
            this.btnLedVolt.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnCW
            // 
            this.btnCW.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCW.BackColor = System.Drawing.Color.Transparent;
            this.btnCW.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCW.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCW.Location = new System.Drawing.Point(222, 294);
            this.btnCW.Name = "btnCW";
            this.btnCW.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCW.Size = new System.Drawing.Size(74, 26);
            this.btnCW.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCW.TabIndex = 101;
            this.btnCW.Tag = "4";
            this.btnCW.Text = "CW";
            this.btnCW.TextColor = System.Drawing.Color.Black;
            this.btnCW.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnCR
            // 
            this.btnCR.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCR.BackColor = System.Drawing.Color.Transparent;
            this.btnCR.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCR.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCR.Location = new System.Drawing.Point(325, 294);
            this.btnCR.Name = "btnCR";
            this.btnCR.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCR.Size = new System.Drawing.Size(74, 26);
            this.btnCR.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCR.TabIndex = 100;
            this.btnCR.Tag = "3";
            this.btnCR.Text = "CR";
            this.btnCR.TextColor = System.Drawing.Color.Black;
            this.btnCR.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnCV
            // 
            this.btnCV.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCV.BackColor = System.Drawing.Color.Transparent;
            this.btnCV.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCV.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCV.Location = new System.Drawing.Point(114, 294);
            this.btnCV.Name = "btnCV";
            this.btnCV.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCV.Size = new System.Drawing.Size(74, 26);
            this.btnCV.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCV.TabIndex = 99;
            this.btnCV.Tag = "2";
            this.btnCV.Text = "CV";
            this.btnCV.TextColor = System.Drawing.Color.Black;
            this.btnCV.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnCC
            // 
            this.btnCC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCC.BackColor = System.Drawing.Color.Transparent;
            this.btnCC.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCC.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCC.Location = new System.Drawing.Point(6, 294);
            this.btnCC.Name = "btnCC";
            this.btnCC.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnCC.Size = new System.Drawing.Size(74, 26);
            this.btnCC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCC.TabIndex = 98;
            this.btnCC.Tag = "1";
            this.btnCC.Text = "CC";
            this.btnCC.TextColor = System.Drawing.Color.Black;
            this.btnCC.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // ledLRV
            // 
            this.ledLRV.Location = new System.Drawing.Point(270, 190);
            this.ledLRV.Name = "ledLRV";
            this.ledLRV.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledLRV.OcxState")));
            this.ledLRV.Size = new System.Drawing.Size(30, 26);
            this.ledLRV.TabIndex = 93;
            // 
            // lblLRV
            // 
            this.lblLRV.AutoSize = true;
            this.lblLRV.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLRV.Location = new System.Drawing.Point(297, 193);
            this.lblLRV.Name = "lblLRV";
            this.lblLRV.Size = new System.Drawing.Size(39, 19);
            this.lblLRV.TabIndex = 92;
            this.lblLRV.Text = "LRV";
            // 
            // ledOT
            // 
            this.ledOT.Location = new System.Drawing.Point(204, 190);
            this.ledOT.Name = "ledOT";
            this.ledOT.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledOT.OcxState")));
            this.ledOT.Size = new System.Drawing.Size(30, 26);
            this.ledOT.TabIndex = 91;
            // 
            // lblOT
            // 
            this.lblOT.AutoSize = true;
            this.lblOT.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOT.Location = new System.Drawing.Point(232, 193);
            this.lblOT.Name = "lblOT";
            this.lblOT.Size = new System.Drawing.Size(29, 19);
            this.lblOT.TabIndex = 90;
            this.lblOT.Text = "OT";
            // 
            // ledOP
            // 
            this.ledOP.Location = new System.Drawing.Point(138, 190);
            this.ledOP.Name = "ledOP";
            this.ledOP.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledOP.OcxState")));
            this.ledOP.Size = new System.Drawing.Size(30, 26);
            this.ledOP.TabIndex = 89;
            // 
            // ledOC
            // 
            this.ledOC.Location = new System.Drawing.Point(72, 190);
            this.ledOC.Name = "ledOC";
            this.ledOC.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledOC.OcxState")));
            this.ledOC.Size = new System.Drawing.Size(30, 26);
            this.ledOC.TabIndex = 88;
            // 
            // ledOV
            // 
            this.ledOV.Location = new System.Drawing.Point(6, 190);
            this.ledOV.Name = "ledOV";
            this.ledOV.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ledOV.OcxState")));
            this.ledOV.Size = new System.Drawing.Size(30, 26);
            this.ledOV.TabIndex = 87;
            // 
            // lblOP
            // 
            this.lblOP.AutoSize = true;
            this.lblOP.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOP.Location = new System.Drawing.Point(166, 193);
            this.lblOP.Name = "lblOP";
            this.lblOP.Size = new System.Drawing.Size(29, 19);
            this.lblOP.TabIndex = 86;
            this.lblOP.Text = "OP";
            // 
            // lblOC
            // 
            this.lblOC.AutoSize = true;
            this.lblOC.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOC.Location = new System.Drawing.Point(100, 193);
            this.lblOC.Name = "lblOC";
            this.lblOC.Size = new System.Drawing.Size(29, 19);
            this.lblOC.TabIndex = 85;
            this.lblOC.Text = "OC";
            // 
            // lblOV
            // 
            this.lblOV.AutoSize = true;
            this.lblOV.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOV.Location = new System.Drawing.Point(33, 193);
            this.lblOV.Name = "lblOV";
            this.lblOV.Size = new System.Drawing.Size(29, 19);
            this.lblOV.TabIndex = 84;
            this.lblOV.Text = "OV";
            // 
            // edtMeasureW
            // 
            this.edtMeasureW.Enabled = true;
            this.edtMeasureW.Location = new System.Drawing.Point(233, 59);
            this.edtMeasureW.Name = "edtMeasureW";
            this.edtMeasureW.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureW.OcxState")));
            this.edtMeasureW.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureW.TabIndex = 80;
            // 
            // edtMeasureOhm
            // 
            this.edtMeasureOhm.Enabled = true;
            this.edtMeasureOhm.Location = new System.Drawing.Point(7, 59);
            this.edtMeasureOhm.Name = "edtMeasureOhm";
            this.edtMeasureOhm.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureOhm.OcxState")));
            this.edtMeasureOhm.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureOhm.TabIndex = 79;
            // 
            // lblMeasureW
            // 
            this.lblMeasureW.AutoSize = true;
            this.lblMeasureW.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMeasureW.Location = new System.Drawing.Point(391, 73);
            this.lblMeasureW.Name = "lblMeasureW";
            this.lblMeasureW.Size = new System.Drawing.Size(19, 19);
            this.lblMeasureW.TabIndex = 78;
            this.lblMeasureW.Text = "W";
            // 
            // edtMeasureA
            // 
            this.edtMeasureA.Enabled = true;
            this.edtMeasureA.Location = new System.Drawing.Point(233, 15);
            this.edtMeasureA.Name = "edtMeasureA";
            this.edtMeasureA.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureA.OcxState")));
            this.edtMeasureA.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureA.TabIndex = 76;
            // 
            // lblMeasureA
            // 
            this.lblMeasureA.AutoSize = true;
            this.lblMeasureA.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMeasureA.Location = new System.Drawing.Point(391, 27);
            this.lblMeasureA.Name = "lblMeasureA";
            this.lblMeasureA.Size = new System.Drawing.Size(19, 19);
            this.lblMeasureA.TabIndex = 75;
            this.lblMeasureA.Text = "A";
            // 
            // edtMeasureV
            // 
            this.edtMeasureV.Enabled = true;
            this.edtMeasureV.Location = new System.Drawing.Point(7, 15);
            this.edtMeasureV.Name = "edtMeasureV";
            this.edtMeasureV.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtMeasureV.OcxState")));
            this.edtMeasureV.Size = new System.Drawing.Size(156, 34);
            this.edtMeasureV.TabIndex = 74;
            // 
            // lblMeasureV
            // 
            this.lblMeasureV.AutoSize = true;
            this.lblMeasureV.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMeasureV.Location = new System.Drawing.Point(166, 27);
            this.lblMeasureV.Name = "lblMeasureV";
            this.lblMeasureV.Size = new System.Drawing.Size(19, 19);
            this.lblMeasureV.TabIndex = 73;
            this.lblMeasureV.Text = "V";
            // 
            // panMainControl
            // 
            this.panMainControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panMainControl.Controls.Add(this.lblResLowRange);
            this.panMainControl.Controls.Add(this.lblResHighRange);
            this.panMainControl.Controls.Add(this.switchResHighLowRange);
            this.panMainControl.Controls.Add(this.lblCRLedOff);
            this.panMainControl.Controls.Add(this.lblCRLedOn);
            this.panMainControl.Controls.Add(this.switchCRLED);
            this.panMainControl.Controls.Add(this.lblLEDLowRange);
            this.panMainControl.Controls.Add(this.lblLedHighRange);
            this.panMainControl.Controls.Add(this.switchLEDHighLowRange);
            this.panMainControl.Controls.Add(this.lblSenseOff);
            this.panMainControl.Controls.Add(this.lblSenseOn);
            this.panMainControl.Controls.Add(this.switchSenseOnOff);
            this.panMainControl.Controls.Add(this.lblShortOff);
            this.panMainControl.Controls.Add(this.lblShortOn);
            this.panMainControl.Controls.Add(this.switchShortOnOff);
            this.panMainControl.Controls.Add(this.lblInputOff);
            this.panMainControl.Controls.Add(this.lblInputOn);
            this.panMainControl.Controls.Add(this.switchInputOnOff);
            this.panMainControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panMainControl.Enabled = false;
            this.panMainControl.Location = new System.Drawing.Point(0, 700);
            this.panMainControl.Name = "panMainControl";
            this.panMainControl.Size = new System.Drawing.Size(797, 72);
            this.panMainControl.TabIndex = 1;
            this.panMainControl.Paint += new System.Windows.Forms.PaintEventHandler(this.panMainControl_Paint);
            // 
            // lblResLowRange
            // 
            this.lblResLowRange.AutoSize = true;
            this.lblResLowRange.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResLowRange.Location = new System.Drawing.Point(573, 47);
            this.lblResLowRange.Name = "lblResLowRange";
            this.lblResLowRange.Size = new System.Drawing.Size(91, 14);
            this.lblResLowRange.TabIndex = 71;
            this.lblResLowRange.Text = "Res LowRange";
            // 
            // lblResHighRange
            // 
            this.lblResHighRange.AutoSize = true;
            this.lblResHighRange.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResHighRange.Location = new System.Drawing.Point(573, 7);
            this.lblResHighRange.Name = "lblResHighRange";
            this.lblResHighRange.Size = new System.Drawing.Size(98, 14);
            this.lblResHighRange.TabIndex = 70;
            this.lblResHighRange.Text = "Res HighRange";
            // 
            // switchResHighLowRange
            // 
            this.switchResHighLowRange.Location = new System.Drawing.Point(529, 4);
            this.switchResHighLowRange.Name = "switchResHighLowRange";
            this.switchResHighLowRange.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchResHighLowRange.OcxState")));
            this.switchResHighLowRange.Size = new System.Drawing.Size(38, 61);
            this.switchResHighLowRange.TabIndex = 69;
            this.switchResHighLowRange.OnChange += new System.EventHandler(this.switchResHighLowRange_OnChange);
            // 
            // lblCRLedOff
            // 
            this.lblCRLedOff.AutoSize = true;
            this.lblCRLedOff.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCRLedOff.Location = new System.Drawing.Point(445, 49);
            this.lblCRLedOff.Name = "lblCRLedOff";
            this.lblCRLedOff.Size = new System.Drawing.Size(77, 14);
            this.lblCRLedOff.TabIndex = 68;
            this.lblCRLedOff.Text = "CR_LED Off";
            // 
            // lblCRLedOn
            // 
            this.lblCRLedOn.AutoSize = true;
            this.lblCRLedOn.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCRLedOn.Location = new System.Drawing.Point(445, 9);
            this.lblCRLedOn.Name = "lblCRLedOn";
            this.lblCRLedOn.Size = new System.Drawing.Size(70, 14);
            this.lblCRLedOn.TabIndex = 67;
            this.lblCRLedOn.Text = "CR_LED On";
            // 
            // switchCRLED
            // 
            this.switchCRLED.Location = new System.Drawing.Point(401, 6);
            this.switchCRLED.Name = "switchCRLED";
            this.switchCRLED.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchCRLED.OcxState")));
            this.switchCRLED.Size = new System.Drawing.Size(38, 61);
            this.switchCRLED.TabIndex = 66;
            this.switchCRLED.OnChange += new System.EventHandler(this.switchCRLED_OnChange);
            // 
            // lblLEDLowRange
            // 
            this.lblLEDLowRange.AutoSize = true;
            this.lblLEDLowRange.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLEDLowRange.Location = new System.Drawing.Point(294, 49);
            this.lblLEDLowRange.Name = "lblLEDLowRange";
            this.lblLEDLowRange.Size = new System.Drawing.Size(91, 14);
            this.lblLEDLowRange.TabIndex = 65;
            this.lblLEDLowRange.Text = "LED LowRange";
            // 
            // lblLedHighRange
            // 
            this.lblLedHighRange.AutoSize = true;
            this.lblLedHighRange.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLedHighRange.Location = new System.Drawing.Point(294, 9);
            this.lblLedHighRange.Name = "lblLedHighRange";
            this.lblLedHighRange.Size = new System.Drawing.Size(98, 14);
            this.lblLedHighRange.TabIndex = 64;
            this.lblLedHighRange.Text = "LED HighRange";
            // 
            // switchLEDHighLowRange
            // 
            this.switchLEDHighLowRange.Location = new System.Drawing.Point(250, 6);
            this.switchLEDHighLowRange.Name = "switchLEDHighLowRange";
            this.switchLEDHighLowRange.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchLEDHighLowRange.OcxState")));
            this.switchLEDHighLowRange.Size = new System.Drawing.Size(38, 61);
            this.switchLEDHighLowRange.TabIndex = 63;
            this.switchLEDHighLowRange.OnChange += new System.EventHandler(this.switchLEDHighLowRange_OnChange);
            // 
            // lblSenseOff
            // 
            this.lblSenseOff.AutoSize = true;
            this.lblSenseOff.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSenseOff.Location = new System.Drawing.Point(164, 49);
            this.lblSenseOff.Name = "lblSenseOff";
            this.lblSenseOff.Size = new System.Drawing.Size(70, 14);
            this.lblSenseOff.TabIndex = 59;
            this.lblSenseOff.Text = "Sense Off";
            // 
            // lblSenseOn
            // 
            this.lblSenseOn.AutoSize = true;
            this.lblSenseOn.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSenseOn.Location = new System.Drawing.Point(164, 9);
            this.lblSenseOn.Name = "lblSenseOn";
            this.lblSenseOn.Size = new System.Drawing.Size(63, 14);
            this.lblSenseOn.TabIndex = 58;
            this.lblSenseOn.Text = "Sense On";
            // 
            // switchSenseOnOff
            // 
            this.switchSenseOnOff.Location = new System.Drawing.Point(122, 6);
            this.switchSenseOnOff.Name = "switchSenseOnOff";
            this.switchSenseOnOff.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchSenseOnOff.OcxState")));
            this.switchSenseOnOff.Size = new System.Drawing.Size(38, 61);
            this.switchSenseOnOff.TabIndex = 57;
            this.switchSenseOnOff.OnChange += new System.EventHandler(this.switchSenseOnOff_OnChange);
            // 
            // lblShortOff
            // 
            this.lblShortOff.AutoSize = true;
            this.lblShortOff.Enabled = false;
            this.lblShortOff.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShortOff.Location = new System.Drawing.Point(723, 48);
            this.lblShortOff.Name = "lblShortOff";
            this.lblShortOff.Size = new System.Drawing.Size(70, 14);
            this.lblShortOff.TabIndex = 56;
            this.lblShortOff.Text = "Short Off";
            this.lblShortOff.Visible = false;
            // 
            // lblShortOn
            // 
            this.lblShortOn.AutoSize = true;
            this.lblShortOn.Enabled = false;
            this.lblShortOn.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShortOn.Location = new System.Drawing.Point(723, 8);
            this.lblShortOn.Name = "lblShortOn";
            this.lblShortOn.Size = new System.Drawing.Size(63, 14);
            this.lblShortOn.TabIndex = 55;
            this.lblShortOn.Text = "Short On";
            this.lblShortOn.Visible = false;
            // 
            // switchShortOnOff
            // 
            this.switchShortOnOff.Location = new System.Drawing.Point(679, 5);
            this.switchShortOnOff.Name = "switchShortOnOff";
            this.switchShortOnOff.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchShortOnOff.OcxState")));
            this.switchShortOnOff.Size = new System.Drawing.Size(38, 61);
            this.switchShortOnOff.TabIndex = 54;
            this.switchShortOnOff.Visible = false;
            this.switchShortOnOff.OnChange += new System.EventHandler(this.switchShortOnOff_OnChange);
            // 
            // lblInputOff
            // 
            this.lblInputOff.AutoSize = true;
            this.lblInputOff.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInputOff.Location = new System.Drawing.Point(41, 49);
            this.lblInputOff.Name = "lblInputOff";
            this.lblInputOff.Size = new System.Drawing.Size(70, 14);
            this.lblInputOff.TabIndex = 53;
            this.lblInputOff.Text = "Input Off";
            // 
            // lblInputOn
            // 
            this.lblInputOn.AutoSize = true;
            this.lblInputOn.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInputOn.Location = new System.Drawing.Point(41, 9);
            this.lblInputOn.Name = "lblInputOn";
            this.lblInputOn.Size = new System.Drawing.Size(63, 14);
            this.lblInputOn.TabIndex = 52;
            this.lblInputOn.Text = "Input On";
            // 
            // switchInputOnOff
            // 
            this.switchInputOnOff.Location = new System.Drawing.Point(3, 6);
            this.switchInputOnOff.Name = "switchInputOnOff";
            this.switchInputOnOff.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchInputOnOff.OcxState")));
            this.switchInputOnOff.Size = new System.Drawing.Size(38, 61);
            this.switchInputOnOff.TabIndex = 51;
            this.switchInputOnOff.OnChange += new System.EventHandler(this.switchInputOnOff_OnChange);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Windows7Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(255, 163, 26));
            // 
            // popVoltageMenu
            // 
            this.popVoltageMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popResume,
            this.popZoomOut,
            this.popZoomIn,
            this.popPartialZoom});
            this.popVoltageMenu.Name = "contextMenuStrip1";
            this.popVoltageMenu.Size = new System.Drawing.Size(147, 92);
            // 
            // popResume
            // 
            this.popResume.Name = "popResume";
            this.popResume.Size = new System.Drawing.Size(146, 22);
            this.popResume.Text = "Resume";
            this.popResume.Click += new System.EventHandler(this.popResume_Click);
            // 
            // popZoomOut
            // 
            this.popZoomOut.Name = "popZoomOut";
            this.popZoomOut.Size = new System.Drawing.Size(146, 22);
            this.popZoomOut.Text = "Zoom Out";
            this.popZoomOut.Click += new System.EventHandler(this.popZoomOut_Click);
            // 
            // popZoomIn
            // 
            this.popZoomIn.Name = "popZoomIn";
            this.popZoomIn.Size = new System.Drawing.Size(146, 22);
            this.popZoomIn.Text = "Zoom In";
            this.popZoomIn.Click += new System.EventHandler(this.popZoomIn_Click);
            // 
            // popPartialZoom
            // 
            this.popPartialZoom.Name = "popPartialZoom";
            this.popPartialZoom.Size = new System.Drawing.Size(146, 22);
            this.popPartialZoom.Text = "PartialZoom";
            this.popPartialZoom.Click += new System.EventHandler(this.popPartialZoom_Click);
            // 
            // popCurrentMenu
            // 
            this.popCurrentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popCurrentMenuResume,
            this.popCurrentMenuZoomOut,
            this.popCurrentMenuZoomIn,
            this.popCurrentMenuZoomBox});
            this.popCurrentMenu.Name = "contextMenuStrip1";
            this.popCurrentMenu.Size = new System.Drawing.Size(147, 92);
            // 
            // popCurrentMenuResume
            // 
            this.popCurrentMenuResume.Name = "popCurrentMenuResume";
            this.popCurrentMenuResume.Size = new System.Drawing.Size(146, 22);
            this.popCurrentMenuResume.Text = "Resume";
            this.popCurrentMenuResume.Click += new System.EventHandler(this.popCurrentMenuResume_Click);
            // 
            // popCurrentMenuZoomOut
            // 
            this.popCurrentMenuZoomOut.Name = "popCurrentMenuZoomOut";
            this.popCurrentMenuZoomOut.Size = new System.Drawing.Size(146, 22);
            this.popCurrentMenuZoomOut.Text = "Zoom Out";
            this.popCurrentMenuZoomOut.Click += new System.EventHandler(this.popCurrentMenuZoomOut_Click);
            // 
            // popCurrentMenuZoomIn
            // 
            this.popCurrentMenuZoomIn.Name = "popCurrentMenuZoomIn";
            this.popCurrentMenuZoomIn.Size = new System.Drawing.Size(146, 22);
            this.popCurrentMenuZoomIn.Text = "Zoom In";
            this.popCurrentMenuZoomIn.Click += new System.EventHandler(this.popCurrentMenuZoomIn_Click);
            // 
            // popCurrentMenuZoomBox
            // 
            this.popCurrentMenuZoomBox.Name = "popCurrentMenuZoomBox";
            this.popCurrentMenuZoomBox.Size = new System.Drawing.Size(146, 22);
            this.popCurrentMenuZoomBox.Text = "PartialZoom";
            this.popCurrentMenuZoomBox.Click += new System.EventHandler(this.popCurrentMenuZoomBox_Click);
            // 
            // timerBattery
            // 
            this.timerBattery.Interval = 1000;
            this.timerBattery.Tick += new System.EventHandler(this.timerBattery_Tick);
            // 
            // IT8912Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1191, 817);
            this.Controls.Add(this.panMainLeft);
            this.Controls.Add(this.panMainRight);
            this.Controls.Add(this.barToolBar);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "IT8912Form";
            this.Text = "IT8912Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IT8912Form_FormClosing);
            this.Load += new System.EventHandler(this.IT8912Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barToolBar)).EndInit();
            this.barToolBar.ResumeLayout(false);
            this.barToolBar.PerformLayout();
            this.panMainRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMainControl)).EndInit();
            this.tabMainControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.grpScan.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScan)).EndInit();
            this.panScanControl.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.grpCurrentRiseFallTime.ResumeLayout(false);
            this.grpCurrentRiseFallTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrRiseFall2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCurrRiseFall1)).EndInit();
            this.grpTransition.ResumeLayout(false);
            this.grpTriggerRate.ResumeLayout(false);
            this.grpTriggerRate.PerformLayout();
            this.grpTriggerMode.ResumeLayout(false);
            this.grpTriggerMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransition)).EndInit();
            this.grpHotKey.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProgram)).EndInit();
            this.panProgramControl.ResumeLayout(false);
            this.panProgramControl.PerformLayout();
            this.grpListRate.ResumeLayout(false);
            this.grpListRate.PerformLayout();
            this.grpListSaveArea.ResumeLayout(false);
            this.grpListSaveArea.PerformLayout();
            this.grpRunTimes.ResumeLayout(false);
            this.grpRunTimes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtRunTimes)).EndInit();
            this.superTabControlPanel3.ResumeLayout(false);
            this.grpDischargeCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBattery)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).EndInit();
            this.grpValue.ResumeLayout(false);
            this.grpValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDischargeCapability)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDischargeTime)).EndInit();
            this.grpBatteryStopCondition.ResumeLayout(false);
            this.grpBatteryStopCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopTimeH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopCapability)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStopVoltage)).EndInit();
            this.superTabControlPanel4.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGONG)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panMainLeft.ResumeLayout(false);
            this.panPlotArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pltCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pltVoltage)).EndInit();
            this.panDisplaySetArea.ResumeLayout(false);
            this.panKonbSetValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.knobSetValue)).EndInit();
            this.panDisplayArea.ResumeLayout(false);
            this.panDisplayArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVDValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureCRVD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledRRV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledTrig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledTRAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLIST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureLV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSetRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledLRV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureOhm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMeasureV)).EndInit();
            this.panMainControl.ResumeLayout(false);
            this.panMainControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switchResHighLowRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchCRLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchLEDHighLowRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchSenseOnOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchShortOnOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchInputOnOff)).EndInit();
            this.popVoltageMenu.ResumeLayout(false);
            this.popCurrentMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
