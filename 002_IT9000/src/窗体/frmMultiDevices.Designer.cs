namespace IT9000.窗体
{
    partial class frmMultiDevices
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultiDevices));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panControl = new System.Windows.Forms.Panel();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.lblSUnits = new System.Windows.Forms.Label();
            this.edtSaveIntervalTime = new System.Windows.Forms.NumericUpDown();
            this.lblSaveInterval = new System.Windows.Forms.Label();
            this.lblInputOff = new System.Windows.Forms.Label();
            this.lblInputOn = new System.Windows.Forms.Label();
            this.switchOnOff = new AxisDigitalLibrary.AxiSwitchToggleX();
            this.grdReadTimeData = new System.Windows.Forms.DataGridView();
            this.colAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMeasureV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetV = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colButtonV = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colMeasureA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetA = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchOnOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReadTimeData)).BeginInit();
            this.SuspendLayout();
            // 
            // panControl
            // 
            this.panControl.Controls.Add(this.btnSaveData);
            this.panControl.Controls.Add(this.lblSUnits);
            this.panControl.Controls.Add(this.edtSaveIntervalTime);
            this.panControl.Controls.Add(this.lblSaveInterval);
            this.panControl.Controls.Add(this.lblInputOff);
            this.panControl.Controls.Add(this.lblInputOn);
            this.panControl.Controls.Add(this.switchOnOff);
            this.panControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panControl.Location = new System.Drawing.Point(0, 381);
            this.panControl.Name = "panControl";
            this.panControl.Size = new System.Drawing.Size(696, 69);
            this.panControl.TabIndex = 0;
            // 
            // btnSaveData
            // 
            this.btnSaveData.Location = new System.Drawing.Point(268, 39);
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(97, 23);
            this.btnSaveData.TabIndex = 148;
            this.btnSaveData.Tag = "0";
            this.btnSaveData.Text = "Save Data";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSUnits
            // 
            this.lblSUnits.AutoSize = true;
            this.lblSUnits.Location = new System.Drawing.Point(239, 44);
            this.lblSUnits.Name = "lblSUnits";
            this.lblSUnits.Size = new System.Drawing.Size(23, 14);
            this.lblSUnits.TabIndex = 147;
            this.lblSUnits.Text = "mS";
            // 
            // edtSaveIntervalTime
            // 
            this.edtSaveIntervalTime.Location = new System.Drawing.Point(168, 40);
            this.edtSaveIntervalTime.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.edtSaveIntervalTime.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.edtSaveIntervalTime.Name = "edtSaveIntervalTime";
            this.edtSaveIntervalTime.Size = new System.Drawing.Size(67, 22);
            this.edtSaveIntervalTime.TabIndex = 146;
            this.edtSaveIntervalTime.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // lblSaveInterval
            // 
            this.lblSaveInterval.AutoSize = true;
            this.lblSaveInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveInterval.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaveInterval.Location = new System.Drawing.Point(85, 45);
            this.lblSaveInterval.Name = "lblSaveInterval";
            this.lblSaveInterval.Size = new System.Drawing.Size(77, 12);
            this.lblSaveInterval.TabIndex = 145;
            this.lblSaveInterval.Text = "SaveInterval";
            // 
            // lblInputOff
            // 
            this.lblInputOff.AutoSize = true;
            this.lblInputOff.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInputOff.Location = new System.Drawing.Point(41, 48);
            this.lblInputOff.Name = "lblInputOff";
            this.lblInputOff.Size = new System.Drawing.Size(28, 14);
            this.lblInputOff.TabIndex = 65;
            this.lblInputOff.Text = "Off";
            // 
            // lblInputOn
            // 
            this.lblInputOn.AutoSize = true;
            this.lblInputOn.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInputOn.Location = new System.Drawing.Point(41, 8);
            this.lblInputOn.Name = "lblInputOn";
            this.lblInputOn.Size = new System.Drawing.Size(21, 14);
            this.lblInputOn.TabIndex = 64;
            this.lblInputOn.Text = "On";
            // 
            // switchOnOff
            // 
            this.switchOnOff.Location = new System.Drawing.Point(3, 5);
            this.switchOnOff.Name = "switchOnOff";
            this.switchOnOff.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("switchOnOff.OcxState")));
            this.switchOnOff.Size = new System.Drawing.Size(38, 61);
            this.switchOnOff.TabIndex = 63;
            this.switchOnOff.OnChange += new System.EventHandler(this.switchOnOff_OnChange);
            // 
            // grdReadTimeData
            // 
            this.grdReadTimeData.AllowUserToAddRows = false;
            this.grdReadTimeData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdReadTimeData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdReadTimeData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdReadTimeData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAlias,
            this.colMeasureV,
            this.colSetV,
            this.colButtonV,
            this.colMeasureA,
            this.colSetA});
            this.grdReadTimeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReadTimeData.Location = new System.Drawing.Point(0, 0);
            this.grdReadTimeData.MultiSelect = false;
            this.grdReadTimeData.Name = "grdReadTimeData";
            this.grdReadTimeData.RowHeadersVisible = false;
            this.grdReadTimeData.RowHeadersWidth = 50;
            this.grdReadTimeData.RowTemplate.Height = 23;
            this.grdReadTimeData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdReadTimeData.Size = new System.Drawing.Size(696, 381);
            this.grdReadTimeData.TabIndex = 34;
            this.grdReadTimeData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdReadTimeData_CellContentClick);
            this.grdReadTimeData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdReadTimeData_CellDoubleClick);
            this.grdReadTimeData.Resize += new System.EventHandler(this.grdReadTimeData_Resize);
            // 
            // colAlias
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAlias.DefaultCellStyle = dataGridViewCellStyle2;
            this.colAlias.HeaderText = "Alias";
            this.colAlias.Name = "colAlias";
            this.colAlias.ReadOnly = true;
            this.colAlias.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colMeasureV
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMeasureV.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMeasureV.HeaderText = "Measure Voltage(V)";
            this.colMeasureV.Name = "colMeasureV";
            this.colMeasureV.ReadOnly = true;
            this.colMeasureV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMeasureV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMeasureV.Width = 120;
            // 
            // colSetV
            // 
            this.colSetV.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSetV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSetV.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSetV.DisplayFormat = "N3";
            this.colSetV.HeaderText = "Voltage(V)";
            this.colSetV.Increment = 1D;
            this.colSetV.MaxValue = 99999D;
            this.colSetV.MinValue = 0D;
            this.colSetV.Name = "colSetV";
            this.colSetV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colButtonV
            // 
            this.colButtonV.HeaderText = "Set";
            this.colButtonV.Name = "colButtonV";
            this.colButtonV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colButtonV.UseColumnTextForButtonValue = true;
            this.colButtonV.Width = 50;
            // 
            // colMeasureA
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMeasureA.DefaultCellStyle = dataGridViewCellStyle5;
            this.colMeasureA.HeaderText = "Measure Current(A)";
            this.colMeasureA.Name = "colMeasureA";
            this.colMeasureA.ReadOnly = true;
            this.colMeasureA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMeasureA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMeasureA.Width = 120;
            // 
            // colSetA
            // 
            this.colSetA.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.colSetA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSetA.DefaultCellStyle = dataGridViewCellStyle6;
            this.colSetA.DisplayFormat = "N3";
            this.colSetA.HeaderText = "Current(A)";
            this.colSetA.Increment = 1D;
            this.colSetA.MaxValue = 99999D;
            this.colSetA.MinValue = 0D;
            this.colSetA.Name = "colSetA";
            this.colSetA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.HeaderText = "Set";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn1.Width = 50;
            // 
            // frmMultiDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(696, 450);
            this.Controls.Add(this.grdReadTimeData);
            this.Controls.Add(this.panControl);
            this.Font = new System.Drawing.Font("Calibri", 9F);
            this.Name = "frmMultiDevices";
            this.Text = "frmMultiDevices";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMultiDevices_FormClosing);
            this.Shown += new System.EventHandler(this.frmMultiDevices_Shown);
            this.panControl.ResumeLayout(false);
            this.panControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchOnOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReadTimeData)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panControl;
        private System.Windows.Forms.DataGridView grdReadTimeData;
        private System.Windows.Forms.Label lblInputOff;
        private System.Windows.Forms.Label lblInputOn;
        private AxisDigitalLibrary.AxiSwitchToggleX switchOnOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlias;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMeasureV;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSetV;
        private System.Windows.Forms.DataGridViewButtonColumn colButtonV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMeasureA;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSetA;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.Label lblSUnits;
        public System.Windows.Forms.NumericUpDown edtSaveIntervalTime;
        private System.Windows.Forms.Label lblSaveInterval;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
    }
}
