using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IT9000.窗体
{
    partial class frmHardwareConfig
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.tabControlMain = new TabControl();
            this.tagFirstDevice = new TabPage();
            this.advDeviceInformation = new DataGridView();
            this.colDeviceAlias = new DataGridViewTextBoxColumn();
            this.colDeviceInterface = new DataGridViewComboBoxColumn();
            this.colDeviceParamter = new DataGridViewTextBoxColumn();
            this.colChannelNumber = new DataGridViewTextBoxColumn();
            this.colSeries = new DataGridViewTextBoxColumn();
            this.colParallel = new DataGridViewTextBoxColumn();
            this.colSynchronization = new DataGridViewTextBoxColumn();
            this.colAddress = new DataGridViewTextBoxColumn();
            this.btnDeleteDevice = new Button();
            this.btnAddDevice = new Button();
            this.btnSPSConfig = new Button();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.btnProgramExport = new Button();
            this.btnImport = new Button();
            this.tabControlMain.SuspendLayout();
            this.tagFirstDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advDeviceInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tagFirstDevice);
            this.tabControlMain.Location = new System.Drawing.Point(12, 14);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(775, 268);
            this.tabControlMain.TabIndex = 0;
            // 
            // tagFirstDevice
            // 
            this.tagFirstDevice.Controls.Add(this.advDeviceInformation);
            this.tagFirstDevice.Location = new System.Drawing.Point(4, 24);
            this.tagFirstDevice.Name = "tagFirstDevice";
            this.tagFirstDevice.Padding = new System.Windows.Forms.Padding(3);
            this.tagFirstDevice.Size = new System.Drawing.Size(767, 240);
            this.tagFirstDevice.TabIndex = 0;
            this.tagFirstDevice.Text = "FirstDevice";
            this.tagFirstDevice.UseVisualStyleBackColor = true;
            // 
            // advDeviceInformation
            // 
            this.advDeviceInformation.AllowUserToAddRows = false;
            this.advDeviceInformation.AllowUserToDeleteRows = false;
            this.advDeviceInformation.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.advDeviceInformation.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.advDeviceInformation.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.advDeviceInformation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.advDeviceInformation.Columns.AddRange(new DataGridViewColumn[] {
                                this.colDeviceAlias,
                                this.colDeviceInterface,
                                this.colDeviceParamter,
                                this.colChannelNumber,
                                this.colSeries,
                                this.colParallel,
                                this.colSynchronization,
                                this.colAddress});
            this.advDeviceInformation.Dock = DockStyle.Fill;
            this.advDeviceInformation.Location = new System.Drawing.Point(3, 3);
            this.advDeviceInformation.MultiSelect = false;
            this.advDeviceInformation.Name = "advDeviceInformation";
            this.advDeviceInformation.RowHeadersVisible = false;
            this.advDeviceInformation.RowTemplate.Height = 23;
            this.advDeviceInformation.Size = new System.Drawing.Size(761, 234);
            this.advDeviceInformation.TabIndex = 29;
            this.advDeviceInformation.CellDoubleClick += new DataGridViewCellEventHandler(this.advDeviceInformation_CellDoubleClick);
            this.advDeviceInformation.CellValidating += new DataGridViewCellValidatingEventHandler(this.advDeviceInformation_CellValidating);
            this.advDeviceInformation.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.advDeviceInformation_EditingControlShowing);
            // 
            // colDeviceAlias
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDeviceAlias.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDeviceAlias.HeaderText = "DeviceAlias";
            this.colDeviceAlias.MaxInputLength = 20;
            this.colDeviceAlias.Name = "colDeviceAlias";
            this.colDeviceAlias.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDeviceInterface
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDeviceInterface.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDeviceInterface.HeaderText = "DeviceInterface";
            this.colDeviceInterface.Items.AddRange(new object[] {
                                "RS232",
                                "USB",
                                "GPIB",
                                "Ethernet",
                                "RS485"});
            this.colDeviceInterface.Name = "colDeviceInterface";
            this.colDeviceInterface.Resizable = DataGridViewTriState.True;
            this.colDeviceInterface.Width = 110;
            // 
            // colDeviceParamter
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDeviceParamter.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDeviceParamter.HeaderText = "InterfaceParamter";
            this.colDeviceParamter.Name = "colDeviceParamter";
            this.colDeviceParamter.ReadOnly = true;
            this.colDeviceParamter.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDeviceParamter.Width = 120;
            // 
            // colChannelNumber
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = "0";
            this.colChannelNumber.DefaultCellStyle = dataGridViewCellStyle6;
            this.colChannelNumber.HeaderText = "ChannelNumber";
            this.colChannelNumber.Name = "colChannelNumber";
            this.colChannelNumber.Resizable = DataGridViewTriState.True;
            this.colChannelNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colChannelNumber.Width = 90;
            // 
            // colSeries
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSeries.DefaultCellStyle = dataGridViewCellStyle7;
            this.colSeries.HeaderText = "Series";
            this.colSeries.Name = "colSeries";
            this.colSeries.ReadOnly = true;
            this.colSeries.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colParallel
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colParallel.DefaultCellStyle = dataGridViewCellStyle8;
            this.colParallel.HeaderText = "Parallel";
            this.colParallel.Name = "colParallel";
            this.colParallel.ReadOnly = true;
            this.colParallel.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colSynchronization
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSynchronization.DefaultCellStyle = dataGridViewCellStyle9;
            this.colSynchronization.HeaderText = "Synchronization";
            this.colSynchronization.Name = "colSynchronization";
            this.colSynchronization.ReadOnly = true;
            this.colSynchronization.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colAddress
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colAddress.DefaultCellStyle = dataGridViewCellStyle10;
            this.colAddress.HeaderText = "Address";
            this.colAddress.Name = "colAddress";
            this.colAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // btnDeleteDevice
            // 
            this.btnDeleteDevice.Location = new System.Drawing.Point(97, 289);
            this.btnDeleteDevice.Name = "btnDeleteDevice";
            this.btnDeleteDevice.Size = new System.Drawing.Size(81, 27);
            this.btnDeleteDevice.TabIndex = 33;
            this.btnDeleteDevice.Text = "Delete";
            this.btnDeleteDevice.UseVisualStyleBackColor = true;
            this.btnDeleteDevice.Click += new System.EventHandler(this.btnDeleteDevice_Click);
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.Location = new System.Drawing.Point(16, 289);
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.Size = new System.Drawing.Size(81, 27);
            this.btnAddDevice.TabIndex = 32;
            this.btnAddDevice.Text = "Add";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            this.btnAddDevice.Click += new System.EventHandler(this.btnAddDevice_Click);
            // 
            // btnSPSConfig
            // 
            this.btnSPSConfig.Location = new System.Drawing.Point(178, 289);
            this.btnSPSConfig.Name = "btnSPSConfig";
            this.btnSPSConfig.Size = new System.Drawing.Size(201, 27);
            this.btnSPSConfig.TabIndex = 34;
            this.btnSPSConfig.Text = "Series/Parallel/Sync Config";
            this.btnSPSConfig.UseVisualStyleBackColor = true;
            this.btnSPSConfig.Click += new System.EventHandler(this.btnSPSConfig_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(631, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 36;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(712, 288);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 27);
            this.btnExit.TabIndex = 37;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnProgramExport
            // 
            this.btnProgramExport.Font = new System.Drawing.Font("Arial", 9F);
            this.btnProgramExport.Location = new System.Drawing.Point(468, 289);
            this.btnProgramExport.Name = "btnProgramExport";
            this.btnProgramExport.Size = new System.Drawing.Size(74, 26);
            this.btnProgramExport.TabIndex = 126;
            this.btnProgramExport.Text = "Export";
            this.btnProgramExport.UseVisualStyleBackColor = true;
            this.btnProgramExport.Click += new System.EventHandler(this.btnProgramExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(386, 289);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(74, 26);
            this.btnImport.TabIndex = 127;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // frmHardwareConfig
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(795, 323);
            this.ControlBox = false;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnProgramExport);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSPSConfig);
            this.Controls.Add(this.btnDeleteDevice);
            this.Controls.Add(this.btnAddDevice);
            this.Controls.Add(this.tabControlMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHardwareConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "HardwareConfig";
            this.tabControlMain.ResumeLayout(false);
            this.tagFirstDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advDeviceInformation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private TabControl tabControlMain;
        private TabPage tagFirstDevice;
        private DataGridView advDeviceInformation;
        private Button btnDeleteDevice;
        private Button btnAddDevice;
        private Button btnSPSConfig;
        private Button btnSave;
        private Button btnExit;
        private DataGridViewTextBoxColumn colDeviceAlias;
        private DataGridViewComboBoxColumn colDeviceInterface;
        private DataGridViewTextBoxColumn colDeviceParamter;
        private DataGridViewTextBoxColumn colChannelNumber;
        private DataGridViewTextBoxColumn colSeries;
        private DataGridViewTextBoxColumn colParallel;
        private DataGridViewTextBoxColumn colSynchronization;
        private DataGridViewTextBoxColumn colAddress;
        private Button btnProgramExport;
        private Button btnImport;
    }
}
