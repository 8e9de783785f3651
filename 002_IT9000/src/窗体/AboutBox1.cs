/*
 * About dialog showing the executing assembly's name and version, with the caption taken from the
 * main form's "About" language entry when it exists.
 */
using System.Reflection;
using System.Windows.Forms;

namespace IT9000.窗体
{
    /// <summary>
    /// 关于: 程序名称与版本。
    /// </summary>
    public class AboutBox1 : Form
    {
        private Label lblProductName;
        private Label lblVersion;
        private Button btnOK;

        public AboutBox1(IT9000 frmMain)
        {
            InitializeComponent();
            AssemblyName an = Assembly.GetExecutingAssembly().GetName();
            this.lblProductName.Text = an.Name;
            this.lblVersion.Text = "Version " + an.Version.ToString();
            // frmMain must not be null, since FlanguageList is read from it.
            if (frmMain.FlanguageList != null && frmMain.FlanguageList.ContainsKey("About"))
                this.Text = frmMain.FlanguageList["About"];
        }

        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(12, 15);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(276, 28);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(276, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(213, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 119);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
