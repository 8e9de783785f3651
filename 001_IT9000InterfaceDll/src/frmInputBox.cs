/*
 * Dialog asking for a table name: btnOK and btnCancel are the Accept and Cancel buttons and set
 * DialogResult, so the caller reads edtTableName.Text after ShowDialog returns OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IT9000InterfaceDll
{
    /// <summary>
    /// 输入保存数据的表名 (主程序与插件共用)。
    /// Asks for the table name; edtTableName holds the name when OK is pressed.
    /// </summary>
    public class frmInputBox : Form
    {
        private Label lblTableName;
        public TextBox edtTableName;
        private Button btnOK;
        private Button btnCancel;

        public frmInputBox(Dictionary<string, string> languageList)
        {
            InitializeComponent();
            string sTitle;
            // A null list, or a missing key, keeps the designer's English text; "TableName" sets
            // both the label and the window caption.
            if (languageList != null)
            {
                if (languageList.TryGetValue("TableName", out sTitle)) { lblTableName.Text = sTitle; this.Text = sTitle; }
                if (languageList.TryGetValue("OK", out sTitle)) btnOK.Text = sTitle;
                if (languageList.TryGetValue("Cancel", out sTitle)) btnCancel.Text = sTitle;
            }
        }

        private void InitializeComponent()
        {
            this.lblTableName = new System.Windows.Forms.Label();
            this.edtTableName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTableName
            // 
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new System.Drawing.Point(12, 15);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Text = "Table Name";
            // 
            // edtTableName
            // 
            this.edtTableName.Location = new System.Drawing.Point(12, 36);
            this.edtTableName.Name = "edtTableName";
            this.edtTableName.Size = new System.Drawing.Size(300, 21);
            this.edtTableName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(156, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmInputBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 107);
            this.Controls.Add(this.lblTableName);
            this.Controls.Add(this.edtTableName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
