namespace IT9000.窗体
{
    partial class frmInterfaceConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelRS232 = new DevComponents.DotNetBar.TabControlPanel();
            this.cbxStopBit = new System.Windows.Forms.ComboBox();
            this.lblStopBit = new System.Windows.Forms.Label();
            this.cbxDataBit = new System.Windows.Forms.ComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cbxCheckBit = new System.Windows.Forms.ComboBox();
            this.lblParityCheck = new System.Windows.Forms.Label();
            this.cbxBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbxSerialPort = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.tabItemRS232 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelNet = new DevComponents.DotNetBar.TabControlPanel();
            this.edtIPPort = new System.Windows.Forms.NumericUpDown();
            this.edtIPAddress = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.tabItemNet = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelGPIB = new DevComponents.DotNetBar.TabControlPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxGPIBDevice = new System.Windows.Forms.ComboBox();
            this.tabItemGPIB = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelUSB = new DevComponents.DotNetBar.TabControlPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxUSBDevice = new System.Windows.Forms.ComboBox();
            this.tabItemUSB = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.regularExpressionValidator1 = new DevComponents.DotNetBar.Validator.RegularExpressionValidator();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanelRS232.SuspendLayout();
            this.tabControlPanelNet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtIPPort)).BeginInit();
            this.tabControlPanelGPIB.SuspendLayout();
            this.tabControlPanelUSB.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanelNet);
            this.tabControl1.Controls.Add(this.tabControlPanelUSB);
            this.tabControl1.Controls.Add(this.tabControlPanelGPIB);
            this.tabControl1.Controls.Add(this.tabControlPanelRS232);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(310, 251);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemRS232);
            this.tabControl1.Tabs.Add(this.tabItemGPIB);
            this.tabControl1.Tabs.Add(this.tabItemUSB);
            this.tabControl1.Tabs.Add(this.tabItemNet);
            // 
            // tabControlPanelRS232
            // 
            this.tabControlPanelRS232.Controls.Add(this.cbxStopBit);
            this.tabControlPanelRS232.Controls.Add(this.lblStopBit);
            this.tabControlPanelRS232.Controls.Add(this.cbxDataBit);
            this.tabControlPanelRS232.Controls.Add(this.lblDataBits);
            this.tabControlPanelRS232.Controls.Add(this.cbxCheckBit);
            this.tabControlPanelRS232.Controls.Add(this.lblParityCheck);
            this.tabControlPanelRS232.Controls.Add(this.cbxBaudRate);
            this.tabControlPanelRS232.Controls.Add(this.lblBaudRate);
            this.tabControlPanelRS232.Controls.Add(this.cbxSerialPort);
            this.tabControlPanelRS232.Controls.Add(this.lblComPort);
            this.tabControlPanelRS232.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelRS232.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanelRS232.Name = "tabControlPanelRS232";
            this.tabControlPanelRS232.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelRS232.Size = new System.Drawing.Size(310, 226);
            this.tabControlPanelRS232.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelRS232.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelRS232.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelRS232.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelRS232.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelRS232.Style.GradientAngle = 90;
            this.tabControlPanelRS232.TabIndex = 1;
            this.tabControlPanelRS232.TabItem = this.tabItemRS232;
            this.tabControlPanelRS232.Text = "RS232/485";
            // 
            // cbxStopBit
            // 
            this.cbxStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStopBit.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxStopBit.FormattingEnabled = true;
            this.cbxStopBit.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.cbxStopBit.Location = new System.Drawing.Point(148, 178);
            this.cbxStopBit.Name = "cbxStopBit";
            this.cbxStopBit.Size = new System.Drawing.Size(150, 24);
            this.cbxStopBit.TabIndex = 43;
            // 
            // lblStopBit
            // 
            this.lblStopBit.AutoSize = true;
            this.lblStopBit.BackColor = System.Drawing.Color.Transparent;
            this.lblStopBit.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStopBit.Location = new System.Drawing.Point(12, 182);
            this.lblStopBit.Name = "lblStopBit";
            this.lblStopBit.Size = new System.Drawing.Size(72, 22);
            this.lblStopBit.TabIndex = 42;
            this.lblStopBit.Text = "StopBit";
            // 
            // cbxDataBit
            // 
            this.cbxDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataBit.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDataBit.FormattingEnabled = true;
            this.cbxDataBit.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cbxDataBit.Location = new System.Drawing.Point(148, 138);
            this.cbxDataBit.Name = "cbxDataBit";
            this.cbxDataBit.Size = new System.Drawing.Size(150, 24);
            this.cbxDataBit.TabIndex = 41;
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.BackColor = System.Drawing.Color.Transparent;
            this.lblDataBits.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataBits.Location = new System.Drawing.Point(12, 141);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(81, 22);
            this.lblDataBits.TabIndex = 40;
            this.lblDataBits.Text = "DataBits";
            // 
            // cbxCheckBit
            // 
            this.cbxCheckBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCheckBit.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxCheckBit.FormattingEnabled = true;
            this.cbxCheckBit.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.cbxCheckBit.Location = new System.Drawing.Point(148, 97);
            this.cbxCheckBit.Name = "cbxCheckBit";
            this.cbxCheckBit.Size = new System.Drawing.Size(150, 24);
            this.cbxCheckBit.TabIndex = 39;
            // 
            // lblParityCheck
            // 
            this.lblParityCheck.AutoSize = true;
            this.lblParityCheck.BackColor = System.Drawing.Color.Transparent;
            this.lblParityCheck.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParityCheck.Location = new System.Drawing.Point(12, 100);
            this.lblParityCheck.Name = "lblParityCheck";
            this.lblParityCheck.Size = new System.Drawing.Size(116, 22);
            this.lblParityCheck.TabIndex = 38;
            this.lblParityCheck.Text = "Parity Check";
            // 
            // cbxBaudRate
            // 
            this.cbxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBaudRate.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxBaudRate.FormattingEnabled = true;
            this.cbxBaudRate.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "115200"});
            this.cbxBaudRate.Location = new System.Drawing.Point(148, 56);
            this.cbxBaudRate.Name = "cbxBaudRate";
            this.cbxBaudRate.Size = new System.Drawing.Size(150, 24);
            this.cbxBaudRate.TabIndex = 37;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.BackColor = System.Drawing.Color.Transparent;
            this.lblBaudRate.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBaudRate.Location = new System.Drawing.Point(12, 59);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(94, 22);
            this.lblBaudRate.TabIndex = 36;
            this.lblBaudRate.Text = "BaudRate";
            // 
            // cbxSerialPort
            // 
            this.cbxSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSerialPort.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSerialPort.FormattingEnabled = true;
            this.cbxSerialPort.Location = new System.Drawing.Point(148, 15);
            this.cbxSerialPort.Name = "cbxSerialPort";
            this.cbxSerialPort.Size = new System.Drawing.Size(150, 24);
            this.cbxSerialPort.TabIndex = 35;
            // 
            // lblComPort
            // 
            this.lblComPort.AutoSize = true;
            this.lblComPort.BackColor = System.Drawing.Color.Transparent;
            this.lblComPort.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComPort.Location = new System.Drawing.Point(12, 19);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(91, 22);
            this.lblComPort.TabIndex = 34;
            this.lblComPort.Text = "Com Port";
            // 
            // tabItemRS232
            // 
            this.tabItemRS232.AttachedControl = this.tabControlPanelRS232;
            this.tabItemRS232.Name = "tabItemRS232";
            this.tabItemRS232.Text = "RS232/485";
            // 
            // tabControlPanelNet
            // 
            this.tabControlPanelNet.Controls.Add(this.edtIPPort);
            this.tabControlPanelNet.Controls.Add(this.edtIPAddress);
            this.tabControlPanelNet.Controls.Add(this.lblPort);
            this.tabControlPanelNet.Controls.Add(this.lblIPAddress);
            this.tabControlPanelNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelNet.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanelNet.Name = "tabControlPanelNet";
            this.tabControlPanelNet.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelNet.Size = new System.Drawing.Size(310, 226);
            this.tabControlPanelNet.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelNet.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelNet.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelNet.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelNet.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelNet.Style.GradientAngle = 90;
            this.tabControlPanelNet.TabIndex = 4;
            this.tabControlPanelNet.TabItem = this.tabItemNet;
            // 
            // edtIPPort
            // 
            this.edtIPPort.Location = new System.Drawing.Point(131, 83);
            this.edtIPPort.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.edtIPPort.Name = "edtIPPort";
            this.edtIPPort.Size = new System.Drawing.Size(157, 21);
            this.edtIPPort.TabIndex = 57;
            this.edtIPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIPPort_KeyPress);
            this.edtIPPort.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            // 
            // edtIPAddress
            // 
            this.edtIPAddress.Location = new System.Drawing.Point(131, 37);
            this.edtIPAddress.Name = "edtIPAddress";
            this.edtIPAddress.Size = new System.Drawing.Size(157, 21);
            this.edtIPAddress.TabIndex = 54;
            this.edtIPAddress.Text = "192.168.0.1";
            this.edtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtIPAddress_KeyPress);
            this.edtIPAddress.Leave += new System.EventHandler(this.edtIPAddress_Leave);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(12, 85);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(45, 22);
            this.lblPort.TabIndex = 50;
            this.lblPort.Text = "Port";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPAddress.Location = new System.Drawing.Point(12, 41);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(105, 22);
            this.lblIPAddress.TabIndex = 49;
            this.lblIPAddress.Text = "IP Address";
            // 
            // tabItemNet
            // 
            this.tabItemNet.AttachedControl = this.tabControlPanelNet;
            this.tabItemNet.Name = "tabItemNet";
            this.tabItemNet.Text = "Ethernet";
            // 
            // tabControlPanelGPIB
            // 
            this.tabControlPanelGPIB.Controls.Add(this.label2);
            this.tabControlPanelGPIB.Controls.Add(this.cbxGPIBDevice);
            this.tabControlPanelGPIB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelGPIB.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanelGPIB.Name = "tabControlPanelGPIB";
            this.tabControlPanelGPIB.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelGPIB.Size = new System.Drawing.Size(310, 226);
            this.tabControlPanelGPIB.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelGPIB.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelGPIB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelGPIB.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelGPIB.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelGPIB.Style.GradientAngle = 90;
            this.tabControlPanelGPIB.TabIndex = 2;
            this.tabControlPanelGPIB.TabItem = this.tabItemGPIB;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 22);
            this.label2.TabIndex = 44;
            this.label2.Text = "GPIB";
            // 
            // cbxGPIBDevice
            // 
            this.cbxGPIBDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGPIBDevice.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxGPIBDevice.FormattingEnabled = true;
            this.cbxGPIBDevice.Location = new System.Drawing.Point(4, 62);
            this.cbxGPIBDevice.Name = "cbxGPIBDevice";
            this.cbxGPIBDevice.Size = new System.Drawing.Size(302, 24);
            this.cbxGPIBDevice.TabIndex = 43;
            // 
            // tabItemGPIB
            // 
            this.tabItemGPIB.AttachedControl = this.tabControlPanelGPIB;
            this.tabItemGPIB.Name = "tabItemGPIB";
            this.tabItemGPIB.Text = "GPIB";
            // 
            // tabControlPanelUSB
            // 
            this.tabControlPanelUSB.Controls.Add(this.label1);
            this.tabControlPanelUSB.Controls.Add(this.cbxUSBDevice);
            this.tabControlPanelUSB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelUSB.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanelUSB.Name = "tabControlPanelUSB";
            this.tabControlPanelUSB.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelUSB.Size = new System.Drawing.Size(310, 226);
            this.tabControlPanelUSB.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelUSB.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelUSB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelUSB.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelUSB.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelUSB.Style.GradientAngle = 90;
            this.tabControlPanelUSB.TabIndex = 3;
            this.tabControlPanelUSB.TabItem = this.tabItemUSB;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 22);
            this.label1.TabIndex = 42;
            this.label1.Text = "USB";
            // 
            // cbxUSBDevice
            // 
            this.cbxUSBDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUSBDevice.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxUSBDevice.FormattingEnabled = true;
            this.cbxUSBDevice.Location = new System.Drawing.Point(4, 62);
            this.cbxUSBDevice.Name = "cbxUSBDevice";
            this.cbxUSBDevice.Size = new System.Drawing.Size(302, 24);
            this.cbxUSBDevice.TabIndex = 41;
            // 
            // tabItemUSB
            // 
            this.tabItemUSB.AttachedControl = this.tabControlPanelUSB;
            this.tabItemUSB.Name = "tabItemUSB";
            this.tabItemUSB.Text = "USB";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Location = new System.Drawing.Point(148, 258);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(229, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // regularExpressionValidator1
            // 
            this.regularExpressionValidator1.ErrorMessage = "IP Address Error";
            this.regularExpressionValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            this.regularExpressionValidator1.ValidationExpression = "^(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])$";
            // 
            // frmInterfaceConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(310, 292);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInterfaceConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interface Config";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanelRS232.ResumeLayout(false);
            this.tabControlPanelRS232.PerformLayout();
            this.tabControlPanelNet.ResumeLayout(false);
            this.tabControlPanelNet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtIPPort)).EndInit();
            this.tabControlPanelGPIB.ResumeLayout(false);
            this.tabControlPanelGPIB.PerformLayout();
            this.tabControlPanelUSB.ResumeLayout(false);
            this.tabControlPanelUSB.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelRS232;
        private System.Windows.Forms.ComboBox cbxStopBit;
        private System.Windows.Forms.Label lblStopBit;
        private System.Windows.Forms.ComboBox cbxDataBit;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.ComboBox cbxCheckBit;
        private System.Windows.Forms.Label lblParityCheck;
        private System.Windows.Forms.ComboBox cbxBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbxSerialPort;
        private System.Windows.Forms.Label lblComPort;
        private DevComponents.DotNetBar.TabItem tabItemRS232;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelGPIB;
        private DevComponents.DotNetBar.TabItem tabItemGPIB;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelUSB;
        private DevComponents.DotNetBar.TabItem tabItemUSB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxUSBDevice;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelNet;
        private DevComponents.DotNetBar.TabItem tabItemNet;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblIPAddress;
        private DevComponents.DotNetBar.Validator.RegularExpressionValidator regularExpressionValidator1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxGPIBDevice;
        private System.Windows.Forms.TextBox edtIPAddress;
        private System.Windows.Forms.NumericUpDown edtIPPort;
    }
}
