/*
 * A dialog that lists every single virtual device alias as a checkable item, pre-checking those
 * already in the global display list. On OK the global display list is cleared and refilled with
 * the device objects whose aliases are checked, in the order of the single device list. Cancel
 * leaves the global list unchanged. The constructor stores the main form for captions and fills
 * the list at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IT9000InterfaceDll;
using DevComponents.DotNetBar;
namespace IT9000.窗体
{
    public class frmSelectMultiDevice : Office2007Form
    {
        private CheckedListBox lstSelectDevice;
        private Button tbnCancel;
        private Button tbnOK;
        private Label lblSelectDevice;
        public CheckBox ckxAllDevices;
        /// <summary>
        /// Reads the stored main form, so it must run after the constructor assigns FIT9000. Lookup
        /// failures are swallowed and leave the remaining designer captions.
        /// </summary>
        private void UpdateUILanguage()
        {
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;
            try
            {
                this.Text = FIT9000.FlanguageList["UseDevice"];
                this.lblSelectDevice.Text = FIT9000.FlanguageList["UseDevice"];
                this.tbnOK.Text = FIT9000.FlanguageList["OK"];
                this.tbnCancel.Text = FIT9000.FlanguageList["Cancel"];
                this.ckxAllDevices.Text = FIT9000.FlanguageList["SelectAll"];
            }
            catch
            {
            }
        }

        private global::IT9000.IT9000 FIT9000 = null;
        private System.ComponentModel.IContainer components = null;
        public frmSelectMultiDevice(global::IT9000.IT9000 frmMain)
        {
            InitializeComponent();
            FIT9000 = frmMain;
            UpdateUILanguage();
            // Runs after InitializeComponent, since it adds items to lstSelectDevice.
            DisplayDeviceList();
        }
        /// <summary>
        /// Returns true only when every item is checked; an empty list counts as all selected.
        /// </summary>
        private bool IsSelectAllItem(CheckedListBox lst)
        {
            bool bSelectAll = true;
            for (int index = 0; index < lst.Items.Count; index++)
            {
                if (lst.GetItemChecked(index) == false)
                {
                    bSelectAll = false;
                    break;
                }
            }
            return bSelectAll;
        }
        /// <summary>
        /// An item is checked when its alias equals, case-sensitively, an alias in the display
        /// list. The select-all box is then set from the result; with no devices it ends checked.
        /// Any exception stops filling silently.
        /// </summary>
        private void DisplayDeviceList()
        {
            try
            {
                foreach (var m in GlobalVariable.g_lSingleVirtualDeviceList)
                {
                    lstSelectDevice.Items.Add(m.sAliasName);
                }
                if (GlobalVariable.g_lDisplayMultiVirtualDeviceList.Count > 0)
                {
                    for (int index = 0; index < lstSelectDevice.Items.Count; index++)
                    {
                        String sSelectAlias = lstSelectDevice.Items[index].ToString();
                        foreach (var m in GlobalVariable.g_lDisplayMultiVirtualDeviceList)
                        {
                            if (sSelectAlias == m.sAliasName)
                            {
                                lstSelectDevice.SetItemChecked(index, true);
                                break;
                            }
                        }
                    }
                }
                ckxAllDevices.Checked = IsSelectAllItem(lstSelectDevice);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps each checked alias back to the first device carrying it and adds that object. tbnOK
        /// has DialogResult OK, so the form closes after this handler runs.
        /// </summary>
        private void tbnOK_Click(object sender, EventArgs e)
        {
            GlobalVariable.g_lDisplayMultiVirtualDeviceList.Clear();
            for (int index = 0; index < lstSelectDevice.Items.Count; index++)
            {
                if (lstSelectDevice.GetItemChecked(index) == true)
                {
                    foreach(var m in GlobalVariable.g_lSingleVirtualDeviceList)
                        if (lstSelectDevice.Items[index].ToString() == m.sAliasName)
                        {
                            GlobalVariable.g_lDisplayMultiVirtualDeviceList.Add(m);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Wired to ckxAllDevices; Click fires after the toggle, so Checked holds the new state
        /// applied to every device.
        /// </summary>
        private void ckxAllDataField_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < lstSelectDevice.Items.Count; index++)
                lstSelectDevice.SetItemChecked(index, ckxAllDevices.Checked);
        }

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
            this.lstSelectDevice = new System.Windows.Forms.CheckedListBox();
            this.tbnCancel = new System.Windows.Forms.Button();
            this.tbnOK = new System.Windows.Forms.Button();
            this.lblSelectDevice = new System.Windows.Forms.Label();
            this.ckxAllDevices = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lstSelectDevice
            // 
            this.lstSelectDevice.FormattingEnabled = true;
            this.lstSelectDevice.Location = new System.Drawing.Point(7, 30);
            this.lstSelectDevice.Name = "lstSelectDevice";
            this.lstSelectDevice.Size = new System.Drawing.Size(154, 327);
            this.lstSelectDevice.TabIndex = 14;
            // 
            // tbnCancel
            // 
            this.tbnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tbnCancel.Location = new System.Drawing.Point(102, 378);
            this.tbnCancel.Name = "tbnCancel";
            this.tbnCancel.Size = new System.Drawing.Size(58, 27);
            this.tbnCancel.TabIndex = 13;
            this.tbnCancel.Text = "Cancel";
            this.tbnCancel.UseVisualStyleBackColor = true;
            // 
            // tbnOK
            // 
            this.tbnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.tbnOK.Location = new System.Drawing.Point(7, 378);
            this.tbnOK.Name = "tbnOK";
            this.tbnOK.Size = new System.Drawing.Size(58, 27);
            this.tbnOK.TabIndex = 12;
            this.tbnOK.Text = "OK";
            this.tbnOK.UseVisualStyleBackColor = true;
            this.tbnOK.Click += new System.EventHandler(this.tbnOK_Click);
            // 
            // lblSelectDevice
            // 
            this.lblSelectDevice.AutoSize = true;
            this.lblSelectDevice.Location = new System.Drawing.Point(5, 10);
            this.lblSelectDevice.Name = "lblSelectDevice";
            this.lblSelectDevice.Size = new System.Drawing.Size(70, 15);
            this.lblSelectDevice.TabIndex = 11;
            this.lblSelectDevice.Text = "Use Device";
            // 
            // ckxAllDataField
            // 
            this.ckxAllDevices.AutoSize = true;
            this.ckxAllDevices.Location = new System.Drawing.Point(120, 8);
            this.ckxAllDevices.Name = "ckxAllDataField";
            this.ckxAllDevices.Size = new System.Drawing.Size(39, 19);
            this.ckxAllDevices.TabIndex = 146;
            this.ckxAllDevices.Text = "All";
            this.ckxAllDevices.UseVisualStyleBackColor = true;
            this.ckxAllDevices.Click += new System.EventHandler(this.ckxAllDataField_Click);
            // 
            // frmSelectMultiDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(170, 408);
            this.Controls.Add(this.ckxAllDevices);
            this.Controls.Add(this.lstSelectDevice);
            this.Controls.Add(this.tbnCancel);
            this.Controls.Add(this.tbnOK);
            this.Controls.Add(this.lblSelectDevice);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectMultiDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Use Device";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
