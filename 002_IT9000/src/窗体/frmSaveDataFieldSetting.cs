/*
 * A dialog that turns a user's pick of device data fields into "alias::field" entries and writes
 * them into the global device instances. Choosing an alias fills the middle list from the matching
 * device's data name list. Add copies the checked fields into the save list, skipping exact
 * duplicates, and Delete removes the checked entries. Save clears lDataField on every global
 * device instance, then hands each entry to the device named before "::" and returns OK. The two
 * "All" checkboxes push their state to every item of their list and are recomputed when a list's
 * selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IT9000InterfaceDll;
using DevComponents.DotNetBar;
namespace IT9000.窗体
{
    public class frmSaveDataFieldSetting : Office2007Form
    {
        private Label lblDeviceAlias;
        private Label lblDataField;
        private Label lblSaveField;
        private Button btnAdd;
        private Button btnDelete;
        private Button tbnSave;
        private Button tbnCancel;
        public ListBox lstDeviceAlias;
        private CheckedListBox lstDataField;
        private Label lblSaveInterval;
        private Label lblSUnits;
        public CheckedListBox lstSaveFiled;
        public CheckBox ckxAllDataField;
        public CheckBox ckxAllSaveField;
        public NumericUpDown edtSaveIntervalTime;

        /// <summary>
        /// Sets captions from the main form's language table by fixed keys. If frmMain or its table
        /// is null, the designer texts stay. A failed lookup is swallowed, so captions set before
        /// the failing key keep their new text and later ones keep the designer text.
        /// </summary>
        private void UpdateUILanguage(global::IT9000.IT9000 frmMain)
        {
            if (frmMain == null || frmMain.FlanguageList == null) return;
            try
            {
                this.Text = frmMain.FlanguageList["DataSettingTitle"];
                this.lblDeviceAlias.Text = frmMain.FlanguageList["DeviceAlias"];
                this.lblDataField.Text = frmMain.FlanguageList["DataField"];
                this.lblSaveField.Text = frmMain.FlanguageList["SaveField"];
                this.btnAdd.Text = frmMain.FlanguageList["Add"];
                this.btnDelete.Text = frmMain.FlanguageList["Delete"];
                this.lblSaveInterval.Text = frmMain.FlanguageList["SaveInterval"];
                this.tbnSave.Text = frmMain.FlanguageList["SaveData"];
                this.tbnCancel.Text = frmMain.FlanguageList["Cancel"];
                this.lblSUnits.Text = frmMain.FlanguageList["MS"];
                // Both select-all boxes share the "SelectAll" key.
                this.ckxAllDataField.Text = frmMain.FlanguageList["SelectAll"];
                this.ckxAllSaveField.Text = frmMain.FlanguageList["SelectAll"];
            }
            catch
            {
            }
        }

        private System.ComponentModel.IContainer components = null;

        public frmSaveDataFieldSetting(global::IT9000.IT9000 frmMain)
        {
            InitializeComponent();
            // Runs after InitializeComponent because the controls it writes to are created there.
            UpdateUILanguage(frmMain);
        }

        /// <summary>
        /// Finds the first relation config whose RelationAlias matches sName, ignoring case and
        /// surrounding spaces, and returns the sAliasName of its first selected channel. Returns ""
        /// when no config matches or the first match has no channels; later configs with the same
        /// alias are never checked.
        /// </summary>
        private string GetFirstDeviceNameFromRelationDevice(string sName)
        {
            foreach (var m in GlobalVariable.g_lRelationConfig)
            {
                if (m.RelationAlias.Trim().ToUpper() == sName.Trim().ToUpper())
                {
                    if (m.lSelectChannelList.Count > 0)
                    {
                        CSetValuePerRate o = m.lSelectChannelList[0];
                        return o.sAliasName;
                    }
                    else
                    {
                        return "";
                    }

                }
            }
            return "";
        }
        /// <summary>
        /// Returns sMachineModel of the first model config holding sAliasName. Base device entries
        /// match on "alias@channel", e.g. alias "PS1" with channel "2" matches "PS1@2"; series,
        /// parallel and synchronization entries match on the alias alone. Only the stored values
        /// are trimmed and the comparison is case-sensitive, so sAliasName must carry no padding.
        /// Returns "" when nothing matches.
        /// </summary>
        private string GetMachineModelFromAlias(string sAliasName)
        {
            foreach (var m in GlobalVariable.g_MachineModelConfigInformationList)
            {
                foreach (var detail in m.lDeviceBaseInforamtionList)
                {
                    if (String.Equals(detail.sAliasName.Trim() + "@" + detail.sChannelNumber.Trim(),sAliasName) )
                    {
                        return m.sMachineModel;
                    }
                }
                // Within one model, base devices are searched first, then series, parallel and
                // synchronization lists in that order.
                foreach (var detail in m.SPSConfigInformation.lSeriesList)
                {
                    if (String.Equals(detail.sAliasName.Trim(), sAliasName))
                    {
                        return m.sMachineModel;
                    }
                }
                foreach (var detail in m.SPSConfigInformation.lParallelList)
                {
                    if (String.Equals(detail.sAliasName.Trim(), sAliasName))
                    {
                        return m.sMachineModel;
                    }
                }
                foreach (var detail in m.SPSConfigInformation.lSynchronizationList)
                {
                    if (String.Equals(detail.sAliasName.Trim(), sAliasName))
                    {
                        return m.sMachineModel;
                    }
                }                

            }
            return "";
        }
        /// <summary>
        /// Refills the data-field list from every device instance whose alias matches the
        /// selection, ignoring case and padding; if several match, all their names are appended.
        /// Setting the select-all boxes' Checked does not raise their Click handlers, so item
        /// checks in the save list are left as they were. Any exception ends the refill silently,
        /// keeping the items added so far.
        /// </summary>
        private void lstDeviceAlias_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstDeviceAlias.SelectedIndex < 0) return;
                ckxAllDataField.Checked = false;
                ckxAllSaveField.Checked = false;
                String sSelectAlias = lstDeviceAlias.Items[lstDeviceAlias.SelectedIndex].ToString();
                lstDataField.Items.Clear();

                foreach (var m in GlobalVariable.g_DeviceInstanceList)
                {
                    if (m.sDeviceAlias.Trim().ToUpper() == sSelectAlias.Trim().ToUpper())
                    {
                        // Instances without IT9000Data add no fields.
                        if (m.IT9000Data != null)
                        {
                            List<CDataField> vList = ((IIT9000Data)m.IT9000Data).GetDataNameList();

                            foreach (var item in vList)
                            {
                                lstDataField.Items.Add(item.DataName);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Exact, case-sensitive match; the foreach cast expects every save-list item to be a
        /// string.
        /// </summary>
        private bool isExistsField(String sFieldName)
        {
            foreach (String item in lstSaveFiled.Items)
            {
                if (item == sFieldName) return true;
            }
            return false;
        }
        /// <summary>
        /// Adds each checked field as "alias::field", e.g. "DC1::Voltage", so the owning device can
        /// be recovered when saving. Entries already present are skipped, so repeated clicks add
        /// nothing new. Does nothing when no alias is selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstDeviceAlias.SelectedIndex < 0) return;
            String sAliasName = lstDeviceAlias.Items[lstDeviceAlias.SelectedIndex].ToString();
            try
            {
                for (int index = 0; index < lstDataField.Items.Count; index++)
                {
                    if (lstDataField.GetItemChecked(index) == true)
                    {
                        String sField = sAliasName + "::" + lstDataField.Items[index].ToString();
                        if (isExistsField(sField)) continue;
                        lstSaveFiled.Items.Add(sField);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift the indices still to visit; going forward
        /// would skip the item after each removal.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = lstSaveFiled.Items.Count - 1; index >= 0; index--)
                {
                    if (lstSaveFiled.GetItemChecked(index) == true)
                    {
                        lstSaveFiled.Items.RemoveAt(index);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the first device instance whose alias matches ignoring case and padding, or null
        /// when none matches or the search throws.
        /// </summary>
        private CDeviceInstanceData GetSaveDataClass(String sDeviceAlias)
        {
            try
            {
                foreach (var m in GlobalVariable.g_DeviceInstanceList)
                {
                    if (m.sDeviceAlias.Trim().ToUpper() == sDeviceAlias.Trim().ToUpper())
                    {
                        return m;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Splits at "::", dropping empty pieces, and uses the first piece as the device alias. The
        /// whole entry, not just the field name, is appended to that device's lDataField:
        /// "DC1::Voltage" adds "DC1::Voltage" to device DC1. Entries whose device is not found are
        /// dropped, and an entry with no non-empty piece throws on index 0 and is skipped.
        /// </summary>
        private void AddDataFiledToList(String sFieldName)
        {
            try
            {
                String[] sSplit = { "::" };
                String[] sDataInformation = sFieldName.Split(sSplit, StringSplitOptions.RemoveEmptyEntries);

                CDeviceInstanceData vSaveData = GetSaveDataClass(sDataInformation[0]);

                if (vSaveData != null)
                {
                    vSaveData.lDataField.Add(sFieldName);
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Every device's lDataField is cleared first, so a device with no entry in the save list
        /// ends up with an empty list rather than its old fields.
        /// </summary>
        private void tbnSave_Click(object sender, EventArgs e)
        {
            foreach (var m in GlobalVariable.g_DeviceInstanceList)
            {
                m.lDataField.Clear();
            }

            for(int index = 0; index <lstSaveFiled.Items.Count;index++)
            {
                AddDataFiledToList(lstSaveFiled.Items[index].ToString());
            }

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Click fires after the box toggles, so Checked already holds the new state that is copied
        /// to every item.
        /// </summary>
        private void ckxAllDataField_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < lstDataField.Items.Count; index++)
                lstDataField.SetItemChecked(index, ckxAllDataField.Checked);
        }

        private void ckxAllSaveField_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < lstSaveFiled.Items.Count; index++)
                lstSaveFiled.SetItemChecked(index, ckxAllSaveField.Checked);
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
        /// Keeps the select-all box in step with the data-field list whenever its selection
        /// changes.
        /// </summary>
        private void lstDataField_SelectedValueChanged(object sender, EventArgs e)
        {
            ckxAllDataField.Checked = IsSelectAllItem(lstDataField);
        }

        private void lstSaveFiled_SelectedValueChanged(object sender, EventArgs e)
        {
            ckxAllSaveField.Checked = IsSelectAllItem(lstSaveFiled);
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
            this.lblDeviceAlias = new System.Windows.Forms.Label();
            this.lstDeviceAlias = new System.Windows.Forms.ListBox();
            this.lblDataField = new System.Windows.Forms.Label();
            this.lblSaveField = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.tbnSave = new System.Windows.Forms.Button();
            this.tbnCancel = new System.Windows.Forms.Button();
            this.lstDataField = new System.Windows.Forms.CheckedListBox();
            this.lstSaveFiled = new System.Windows.Forms.CheckedListBox();
            this.lblSaveInterval = new System.Windows.Forms.Label();
            this.edtSaveIntervalTime = new System.Windows.Forms.NumericUpDown();
            this.lblSUnits = new System.Windows.Forms.Label();
            this.ckxAllDataField = new System.Windows.Forms.CheckBox();
            this.ckxAllSaveField = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDeviceAlias
            // 
            this.lblDeviceAlias.AutoSize = true;
            this.lblDeviceAlias.Location = new System.Drawing.Point(12, 10);
            this.lblDeviceAlias.Name = "lblDeviceAlias";
            this.lblDeviceAlias.Size = new System.Drawing.Size(73, 15);
            this.lblDeviceAlias.TabIndex = 0;
            this.lblDeviceAlias.Text = "Device Alias";
            // 
            // lstDeviceAlias
            // 
            this.lstDeviceAlias.FormattingEnabled = true;
            this.lstDeviceAlias.ItemHeight = 15;
            this.lstDeviceAlias.Location = new System.Drawing.Point(12, 28);
            this.lstDeviceAlias.Name = "lstDeviceAlias";
            this.lstDeviceAlias.Size = new System.Drawing.Size(116, 334);
            this.lstDeviceAlias.TabIndex = 1;
            this.lstDeviceAlias.SelectedIndexChanged += new System.EventHandler(this.lstDeviceAlias_SelectedIndexChanged);
            // 
            // lblDataField
            // 
            this.lblDataField.AutoSize = true;
            this.lblDataField.Location = new System.Drawing.Point(134, 10);
            this.lblDataField.Name = "lblDataField";
            this.lblDataField.Size = new System.Drawing.Size(63, 15);
            this.lblDataField.TabIndex = 2;
            this.lblDataField.Text = "Data Field";
            // 
            // lblSaveField
            // 
            this.lblSaveField.AutoSize = true;
            this.lblSaveField.Location = new System.Drawing.Point(360, 6);
            this.lblSaveField.Name = "lblSaveField";
            this.lblSaveField.Size = new System.Drawing.Size(64, 15);
            this.lblSaveField.TabIndex = 4;
            this.lblSaveField.Text = "Save Field";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(296, 294);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 27);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(296, 328);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(61, 27);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tbnSave
            // 
            this.tbnSave.Location = new System.Drawing.Point(350, 372);
            this.tbnSave.Name = "tbnSave";
            this.tbnSave.Size = new System.Drawing.Size(99, 27);
            this.tbnSave.TabIndex = 8;
            this.tbnSave.Text = "Save Data";
            this.tbnSave.UseVisualStyleBackColor = true;
            this.tbnSave.Click += new System.EventHandler(this.tbnSave_Click);
            // 
            // tbnCancel
            // 
            this.tbnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tbnCancel.Location = new System.Drawing.Point(453, 372);
            this.tbnCancel.Name = "tbnCancel";
            this.tbnCancel.Size = new System.Drawing.Size(67, 27);
            this.tbnCancel.TabIndex = 9;
            this.tbnCancel.Text = "Cancel";
            this.tbnCancel.UseVisualStyleBackColor = true;
            // 
            // lstDataField
            // 
            this.lstDataField.FormattingEnabled = true;
            this.lstDataField.Location = new System.Drawing.Point(136, 28);
            this.lstDataField.Name = "lstDataField";
            this.lstDataField.Size = new System.Drawing.Size(154, 327);
            this.lstDataField.TabIndex = 10;
            this.lstDataField.SelectedValueChanged += new System.EventHandler(this.lstDataField_SelectedValueChanged);
            // 
            // lstSaveFiled
            // 
            this.lstSaveFiled.FormattingEnabled = true;
            this.lstSaveFiled.Location = new System.Drawing.Point(363, 27);
            this.lstSaveFiled.Name = "lstSaveFiled";
            this.lstSaveFiled.Size = new System.Drawing.Size(154, 327);
            this.lstSaveFiled.TabIndex = 13;
            this.lstSaveFiled.SelectedValueChanged += new System.EventHandler(this.lstSaveFiled_SelectedValueChanged);
            // 
            // lblSaveInterval
            // 
            this.lblSaveInterval.AutoSize = true;
            this.lblSaveInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveInterval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveInterval.Location = new System.Drawing.Point(12, 378);
            this.lblSaveInterval.Name = "lblSaveInterval";
            this.lblSaveInterval.Size = new System.Drawing.Size(73, 15);
            this.lblSaveInterval.TabIndex = 142;
            this.lblSaveInterval.Text = "SaveInterval";
            // 
            // edtSaveIntervalTime
            // 
            this.edtSaveIntervalTime.Location = new System.Drawing.Point(95, 375);
            this.edtSaveIntervalTime.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.edtSaveIntervalTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtSaveIntervalTime.Name = "edtSaveIntervalTime";
            this.edtSaveIntervalTime.Size = new System.Drawing.Size(67, 21);
            this.edtSaveIntervalTime.TabIndex = 143;
            this.edtSaveIntervalTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblSUnits
            // 
            this.lblSUnits.AutoSize = true;
            this.lblSUnits.Location = new System.Drawing.Point(166, 379);
            this.lblSUnits.Name = "lblSUnits";
            this.lblSUnits.Size = new System.Drawing.Size(26, 15);
            this.lblSUnits.TabIndex = 144;
            this.lblSUnits.Text = "mS";
            // 
            // ckxAllDataField
            // 
            this.ckxAllDataField.AutoSize = true;
            this.ckxAllDataField.Location = new System.Drawing.Point(223, 5);
            this.ckxAllDataField.Name = "ckxAllDataField";
            this.ckxAllDataField.Size = new System.Drawing.Size(39, 19);
            this.ckxAllDataField.TabIndex = 145;
            this.ckxAllDataField.Text = "All";
            this.ckxAllDataField.UseVisualStyleBackColor = true;
            this.ckxAllDataField.Click += new System.EventHandler(this.ckxAllDataField_Click);
            // 
            // ckxAllSaveField
            // 
            this.ckxAllSaveField.AutoSize = true;
            this.ckxAllSaveField.Location = new System.Drawing.Point(448, 5);
            this.ckxAllSaveField.Name = "ckxAllSaveField";
            this.ckxAllSaveField.Size = new System.Drawing.Size(39, 19);
            this.ckxAllSaveField.TabIndex = 146;
            this.ckxAllSaveField.Text = "All";
            this.ckxAllSaveField.UseVisualStyleBackColor = true;
            this.ckxAllSaveField.Click += new System.EventHandler(this.ckxAllSaveField_Click);
            // 
            // frmSaveDataFieldSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(527, 401);
            this.Controls.Add(this.ckxAllSaveField);
            this.Controls.Add(this.ckxAllDataField);
            this.Controls.Add(this.lblSUnits);
            this.Controls.Add(this.edtSaveIntervalTime);
            this.Controls.Add(this.lblSaveInterval);
            this.Controls.Add(this.lstSaveFiled);
            this.Controls.Add(this.lstDataField);
            this.Controls.Add(this.tbnCancel);
            this.Controls.Add(this.tbnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblSaveField);
            this.Controls.Add(this.lblDataField);
            this.Controls.Add(this.lstDeviceAlias);
            this.Controls.Add(this.lblDeviceAlias);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveDataFieldSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Save Data Field";
            ((System.ComponentModel.ISupportInitialize)(this.edtSaveIntervalTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
