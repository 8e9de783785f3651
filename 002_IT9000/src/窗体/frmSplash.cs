/*
 * Borderless, topmost "Please wait..." window; making the main form its Owner keeps it above that
 * form and closes it with it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IT9000.窗体
{
    /// <summary>
    /// 设置仪器时显示的 "请稍候" 小窗口。
    /// </summary>
    public class frmSplash : Form
    {
        private Label lblWait;

        public frmSplash(IT9000 frmMain)
        {
            InitializeComponent();
            this.Owner = frmMain;
        }

        private void InitializeComponent()
        {
            this.lblWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWait.Font = new System.Drawing.Font("Arial", 12F);
            this.lblWait.Name = "lblWait";
            this.lblWait.Text = "Please wait...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSplash
            // 
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.Add(this.lblWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
