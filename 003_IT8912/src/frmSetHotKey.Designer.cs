namespace IT8912
{
    partial class frmSetHotKey
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetHotKey));
            this.edtValue = new AxisAnalogLibrary.AxiAnalogOutputX();
            this.btnSetting = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.edtValue)).BeginInit();
            this.SuspendLayout();
            // 
            // edtValue
            // 
            this.edtValue.Location = new System.Drawing.Point(12, 12);
            this.edtValue.Name = "edtValue";
            this.edtValue.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("edtValue.OcxState")));
            this.edtValue.Size = new System.Drawing.Size(100, 23);
            this.edtValue.TabIndex = 0;
            // 
            // btnSetting
            // 
            this.btnSetting.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSetting.Location = new System.Drawing.Point(118, 12);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(75, 23);
            this.btnSetting.TabIndex = 1;
            this.btnSetting.Text = "Setting";
            this.btnSetting.UseVisualStyleBackColor = true;
            // 
            // frmSetHotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 45);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.edtValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetHotKey";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SetHotKey";
            ((System.ComponentModel.ISupportInitialize)(this.edtValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public AxisAnalogLibrary.AxiAnalogOutputX edtValue;
        private System.Windows.Forms.Button btnSetting;
    }
}
