/*
 * A modal dialog for editing one instrument interface setting: serial (RS232/485), USB, GPIB or
 * Ethernet. The constructor fills the device lists through IteVirtualLayerClass, picks default
 * serial values, then localizes labels from the main window's FlanguageList. A caller then uses
 * SetInterfaceParamter, which hides every tab except the one for the given type and loads the
 * parameter string into its controls. After OK, GetInterfaceParam rebuilds a string in the same
 * format from whichever tab is visible. Tab visibility is the state that isConfigOK and
 * GetInterfaceParam branch on, so SetInterfaceParamter should run before the dialog is shown.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net;

namespace IT9000.窗体
{
    public partial class frmInterfaceConfig : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Main window passed to the constructor; its FlanguageList supplies every localized
        /// caption and message box text in this form.
        /// </summary>
        private IT9000 FIT9000;

        private void UpdateUILanguage()
        {
            // With no window or list, captions keep the English text set in InitializeComponent.
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;
            // One failing lookup is logged and ends the block, so captions after it keep their
            // previous text.
            try
            {
                this.Text = FIT9000.FlanguageList["InterfaceConfig"];
                lblComPort.Text = FIT9000.FlanguageList["ComPort"];
                lblBaudRate.Text = FIT9000.FlanguageList["BaudRate"];
                lblParityCheck.Text = FIT9000.FlanguageList["ParityCheck"];
                lblDataBits.Text = FIT9000.FlanguageList["DataBits"];
                lblStopBit.Text = FIT9000.FlanguageList["StopBit"];
                lblIPAddress.Text = FIT9000.FlanguageList["IPAddress"];
                lblPort.Text = FIT9000.FlanguageList["Port"];
                btnOK.Text = FIT9000.FlanguageList["OK"];
                btnCancel.Text = FIT9000.FlanguageList["Cancel"];
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("UpdateUILanguage-------------Error = " + ex.Message);
            }
        }

        private void SetAllVisiable(bool b)
        {
            tabItemRS232.Visible = b;
            tabItemUSB.Visible = b;
            tabItemGPIB.Visible = b;
            tabItemNet.Visible = b;
        }

        private bool IsValidIP(string ip)
        {
            if (Regex.IsMatch(ip, @"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"))
            {
                string[] ss = ip.Split('.');
                if (ss.Length == 4 || ss.Length == 6)
                {
                    int n0, n1, n2, n3;
                    if (int.TryParse(ss[0], out n0) && int.TryParse(ss[1], out n1) && int.TryParse(ss[2], out n2) && int.TryParse(ss[3], out n3)
                        && (n0 < 256) && n1 < 256 && n2 < 256 && n3 < 256)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// The native call fills szTemp with fixed 100-byte records and sets iActualNum to their
        /// count. Record i starts at byte i * 100, is decoded with the system default encoding, and
        /// has its NUL padding trimmed. Any exception is swallowed, which can leave the list empty
        /// or partly filled.
        /// </summary>
        private void AddSerialPortToCombobox()
        {
            this.cbxSerialPort.Items.Clear();
            try
            {
                int iActualNum = 0;
                byte[] szTemp = new byte[102400];
                IteVirtualLayerClass.IteDC_GetSeries(szTemp, ref iActualNum);

                for (int i = 0; i < iActualNum; i++)
                {
                    String number = System.Text.Encoding.Default.GetString(szTemp, i * 100, 100).Trim('\0');
                    this.cbxSerialPort.Items.Add(number);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same 100-byte record layout as the serial port list, but reads USB devices.
        /// </summary>
        private void AddUSBDeviceToCombobox()
        {
            this.cbxUSBDevice.Items.Clear();
            try
            {
                int iActualNum = 0;
                byte[] szTemp = new byte[102400];
                IteVirtualLayerClass.IteDC_GetUsb(szTemp, ref iActualNum);

                for (int i = 0; i < iActualNum; i++)
                {
                    String number = System.Text.Encoding.Default.GetString(szTemp, i * 100, 100).Trim('\0');
                    this.cbxUSBDevice.Items.Add(number);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same record layout for GPIB devices. The constructor never preselects an entry
        /// from this list.
        /// </summary>
        private void AddGPIBDeviceToCombobox()
        {
            this.cbxGPIBDevice.Items.Clear();
            try
            {
                int iActualNum = 0;
                byte[] szTemp = new byte[102400];
                IteVirtualLayerClass.IteDC_GetGpib(szTemp, ref iActualNum);

                for (int i = 0; i < iActualNum; i++)
                {
                    String number = System.Text.Encoding.Default.GetString(szTemp, i * 100, 100).Trim('\0');
                    this.cbxGPIBDevice.Items.Add(number);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Expects exactly five comma-separated fields, for example "COM3,9600,0,8,1". Any other
        /// count leaves the constructor defaults in place.
        /// </summary>
        private void InitCommConfig(string sConfig)
        {
            try
            {
                string[] sValue = sConfig.Split(',');
                if (sValue.GetLength(0) == 5)
                {
                    // IndexOf returns -1 for text not in the list, and assigning -1 clears the
                    // selection.
                    this.cbxSerialPort.SelectedIndex = this.cbxSerialPort.Items.IndexOf(sValue[0]);
                    this.cbxBaudRate.SelectedIndex = this.cbxBaudRate.Items.IndexOf(sValue[1]);
                     
                    // Parity is stored as an index into None/Odd/Even/Mark/Space, not as text. A
                    // non-number or out-of-range index throws, and the empty catch leaves data
                    // bits and stop bits unchanged.
                    this.cbxCheckBit.SelectedIndex = Convert.ToInt32(sValue[2]);
                    this.cbxDataBit.SelectedIndex = this.cbxDataBit.Items.IndexOf(sValue[3]);
                    this.cbxStopBit.SelectedIndex = this.cbxStopBit.Items.IndexOf(sValue[4]);
                }
            }
            catch { }
        }

        private void InitNetConfig(string sConfig)
        {
            try
            {
                string[] separator = new string[] { "::" };
                string[] sValue = sConfig.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                if (sValue.GetLength(0) == 2)
                {
                    this.edtIPAddress.Text = sValue[0];
                    // A non-numeric port throws and is swallowed, leaving the address already set
                    // by the edtIPAddress.Text assignment above in place.
                    this.edtIPPort.Value = Convert.ToInt32(sValue[1]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Only the first visible tab is checked, in the order serial, GPIB, USB, Ethernet. GPIB
        /// accepts anything. If no tab is visible, the method returns true.
        /// </summary>
        private bool isConfigOK()
        {
            if (this.tabItemRS232.Visible)
            {
                if (cbxSerialPort.SelectedIndex == -1)
                {
                    MessageBox.Show(FIT9000.FlanguageList["ComPortCannotEmpty"]);
                    return false;
                }
                // These serial fields fail without a message box, so OK simply does nothing.
                if (cbxBaudRate.SelectedIndex == -1) return false;
                if (cbxCheckBit.SelectedIndex == -1) return false;
                if (cbxDataBit.SelectedIndex == -1) return false;
                if (cbxStopBit.SelectedIndex == -1) return false;
            }
            else if(this.tabItemGPIB.Visible)
            {
            }
            else if (this.tabItemUSB.Visible)
            {
                if (cbxUSBDevice.SelectedIndex == -1)
                {
                    MessageBox.Show(FIT9000.FlanguageList["USBCannotEmpty"]);
                    return false;
                }
            }
            else if (this.tabItemNet.Visible)
            {
                if (!IsValidIP(this.edtIPAddress.Text))
                {
                    MessageBox.Show(FIT9000.FlanguageList["InvalidIPaddress"]);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// With the default item lists, these indices select 9600 baud, None parity, 8 data bits
        /// and 1 stop bit. FIT9000 must be assigned before UpdateUILanguage, or that method's null
        /// guard returns early.
        /// </summary>
        public frmInterfaceConfig(IT9000 frmMain)
        {
            InitializeComponent();
            AddSerialPortToCombobox();
            AddUSBDeviceToCombobox();
            AddGPIBDeviceToCombobox();
            if (cbxSerialPort.Items.Count > 0) cbxSerialPort.SelectedIndex = 0;
            cbxBaudRate.SelectedIndex = 2;
            cbxCheckBit.SelectedIndex = 0;
            cbxDataBit.SelectedIndex = 3;
            cbxStopBit.SelectedIndex = 0;
            if (cbxUSBDevice.Items.Count > 0) cbxUSBDevice.SelectedIndex = 0;

            FIT9000 = frmMain;
            UpdateUILanguage();
        }
        /// <summary>
        /// The type is compared case-insensitively, and rs232 and rs485 share the serial tab. An
        /// unknown type leaves every tab hidden; GetInterfaceParam then returns "" and isConfigOK
        /// returns true.
        /// </summary>
        public void SetInterfaceParamter(string sType, string sParmater)
        {
            SetAllVisiable(false);
            if (sType.ToLower() == "rs232")
            {
                tabItemRS232.Visible = true;
                InitCommConfig(sParmater);
            }
            else if (sType.ToLower() == "rs485")
            {
                tabItemRS232.Visible = true;
                InitCommConfig(sParmater);
            }
            else if (sType.ToLower() == "usb")
            {
                tabItemUSB.Visible = true;
                // The device name must match a list entry exactly; otherwise the selection is
                // cleared.
                cbxUSBDevice.SelectedIndex = this.cbxUSBDevice.Items.IndexOf(sParmater);
            }
            else if (sType.ToLower() == "gpib")
            {
                tabItemGPIB.Visible = true;
                cbxGPIBDevice.SelectedIndex = this.cbxGPIBDevice.Items.IndexOf(sParmater);
            }
            else if (sType.ToLower() == "ethernet")
            {
                tabItemNet.Visible = true;
                InitNetConfig(sParmater);
            }
        }

        public string GetInterfaceParam()
        {
            string sPam = "";
            if(this.tabItemRS232.Visible)
            {
                // This mirrors the format InitCommConfig reads, with parity as an index, so a
                // string like "COM3,9600,0,8,1" round-trips.
                sPam = this.cbxSerialPort.Text + ","
                    + this.cbxBaudRate.Text + ","
                    + this.cbxCheckBit.SelectedIndex.ToString() + ","
                    + this.cbxDataBit.Text + ","
                    + this.cbxStopBit.Text;
            }
            else if(this.tabItemUSB.Visible)
            {
                sPam = this.cbxUSBDevice.Text;
            }
            else if (this.tabItemNet.Visible)
            {
                // The decimal Value prints without a fraction (for example "30000"), so
                // InitNetConfig's Convert.ToInt32 can read it back.
                sPam = this.edtIPAddress.Text + "::" + this.edtIPPort.Value.ToString();
            }
            else if (this.tabItemGPIB.Visible)
            {
                sPam = this.cbxGPIBDevice.Text;
            }
            return sPam;
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. A failed check leaves it open. Cancel
        /// closes it through the DialogResult set in the designer.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if(!isConfigOK())
                return;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void edtIPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (Keys.Back) stays allowed so the user can delete digits.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits, '.' and backspace get through. The full address format is checked on Leave
        /// and again when OK is pressed.
        /// </summary>
        private void edtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '.') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This uses IPAddress.TryParse, while the OK path uses IsValidIP, so an address can pass
        /// one check and fail the other. Focus puts the cursor back in the box after the message.
        /// </summary>
        private void edtIPAddress_Leave(object sender, EventArgs e)
        {
            IPAddress Ip = null;
            if (!IPAddress.TryParse(edtIPAddress.Text, out Ip))
            {
                MessageBox.Show(FIT9000.FlanguageList["InvalidIPaddress"]);
                edtIPAddress.Focus();
            }
        }
    }
}
