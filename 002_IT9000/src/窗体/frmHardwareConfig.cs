/*
 * Lets the user edit, for each machine model in
 * GlobalVariable.g_MachineModelConfigInformationList, that model's device list, with one tab and
 * one grid per model built at construction. Edits go both into the grid and into the matching
 * CDeviceBaseConfigInformation object, which is found by model name (the tab text) and row index,
 * so the row order of each grid must match the order of its model list. Alias and channel number
 * form the key "alias@channel", which series, parallel and synchronization groups use to name
 * their members, so renaming or deleting a device also rewrites or prunes those groups. Changes
 * land in the shared list as they are made; OK only validates and sets DialogResult, and import
 * and export move the current tab's eight columns through a CSV file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using IT9000InterfaceDll;



namespace IT9000.窗体
{
    public partial class frmHardwareConfig : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Main-window object that supplies the language table FlanguageList and the CSV separator
        /// FsCSV, and is handed to the child dialogs opened from this form.
        /// </summary>
        IT9000 FIT9000;

        //储存当前Gridview控件的指针
        DataGridView FCurrentDataGridView = null;

        /// <summary>
        /// The calls run in a fixed order: the model tabs and their grids must exist before their
        /// headers are translated and before rows are loaded, because both later steps find each
        /// grid by walking the tab pages.
        /// </summary>
        public frmHardwareConfig(IT9000 frmMain)
        {
            InitializeComponent();
            // Mono 的 DataGridView 在首次编辑下拉单元格时才创建 BindingContext, 随即重绑定并把当前单元格移回 (0,0),
            // 编辑控件为 null; 这里先建好 BindingContext。
            BindingContext = new BindingContext();
            // Must be assigned before UpdateUILanguage, which returns at once when this field is
            // null.
            FIT9000 = frmMain;
            // Builds one tab per model; the first model reuses the designer page, so the tab text
            // is what later matches a tab to its model entry.
            CreateMachineModelPage();
            // Relabels the designer grid and every grid cloned from it, overwriting the header
            // texts copied during page creation.
            UpdateUILanguage();
            // Fills each grid from the model list in list order, which sets up the row index to
            // list index mapping used by GetDeviceBaseConfigInformation.
            DisplayConfigInformation();
        }

        /// <summary>
        /// Returns the first DataGridView placed directly on the page, or null when the page holds
        /// none; pages built by this form each hold exactly one grid.
        /// </summary>
        private DataGridView GetCurrentDataGridViewControl(TabPage page)
        {
            foreach (Control c in page.Controls)
            {
                if (c is DataGridView)
                {
                    return c as DataGridView;
                }
            }
            return null;
        }

        /// <summary>
        /// For each tab, finds the model entries whose sMachineModel equals the tab text and
        /// appends one row per device, in the order the device list holds them.
        /// </summary>
        private void DisplayConfigInformation()
        {
            foreach (TabPage page in tabControlMain.TabPages)
            {
                string sMachineModel = page.Text;
                foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    if (string.Equals(cm.sMachineModel, sMachineModel))
                    {
                        // Every page that matches a model was created with a grid, either in the
                        // designer or in CreateMachineModelPage, so a grid is found here.
                        DataGridView dgv = GetCurrentDataGridViewControl(page);
                        foreach (CDeviceBaseConfigInformation dbc in cm.lDeviceBaseInforamtionList)
                        {
                            // 网格只有 8 列 (sMode 没有列; Mono 对多出的值抛异常)
                            dgv.Rows.Add(dbc.sAliasName
                                , dbc.sDeviceInterface
                                , dbc.sInterfaceParamter
                                , dbc.sChannelNumber
                                , dbc.sSeriesName
                                , dbc.sParallelName
                                , dbc.sSynchronizationName
                                , dbc.sAddress
                                );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the form title, the eight column headers of each grid and the button texts with
        /// entries from the language table; with no table, everything keeps its designer text.
        /// </summary>
        private void UpdateUILanguage()
        {
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;
            // A lookup that throws is swallowed, and the assignments after it are skipped, so the
            // remaining labels keep whatever text they had.
            try
            {
                this.Text = FIT9000.FlanguageList["ConfigTitle"];
                foreach (TabPage page in tabControlMain.TabPages)
                {
                    foreach (Control c in page.Controls)
                    {
                        if (c is DataGridView)
                        {
                            DataGridView dgv = c as DataGridView;
                            // Header positions 0 to 7 follow the fixed column layout: alias,
                            // interface, parameter, channel, series, parallel, synchronization,
                            // address.
                            dgv.Columns[0].HeaderText = FIT9000.FlanguageList["DeviceAlias"];
                            dgv.Columns[1].HeaderText = FIT9000.FlanguageList["DeviceInterface"];
                            dgv.Columns[2].HeaderText = FIT9000.FlanguageList["DeviceParamter"];
                            dgv.Columns[3].HeaderText = FIT9000.FlanguageList["ChannelNumber"];
                            dgv.Columns[4].HeaderText = FIT9000.FlanguageList["Series"];
                            dgv.Columns[5].HeaderText = FIT9000.FlanguageList["Parallel"];
                            dgv.Columns[6].HeaderText = FIT9000.FlanguageList["Synchronization"];
                            dgv.Columns[7].HeaderText = FIT9000.FlanguageList["Address"];
                        }
                    }
                }
                btnAddDevice.Text = FIT9000.FlanguageList["Add"];
                btnDeleteDevice.Text = FIT9000.FlanguageList["Delete"];
                btnSPSConfig.Text = FIT9000.FlanguageList["SPSConfig"];
                btnSave.Text = FIT9000.FlanguageList["OK"];
                btnExit.Text = FIT9000.FlanguageList["Exit"];
                btnImport.Text = FIT9000.FlanguageList["Import"];
                btnProgramExport.Text = FIT9000.FlanguageList["Export"];
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first model in the list takes over the designer tab and grid; each further model
        /// gets a new tab and a new grid whose columns are copied from the designer grid. The model
        /// name becomes the tab text and sDeviceType goes into the tab Tag, which validation
        /// messages show. With an empty model list the first tab keeps its designer text and
        /// matches no model.
        /// </summary>
        private void CreateMachineModelPage()
        {
            bool bFirstPage = false;
            foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (!bFirstPage)
                {
                    bFirstPage = true;
                    tagFirstDevice.Text = cm.sMachineModel;
                    tagFirstDevice.Tag = cm.sDeviceType;
                }
                else
                {
                    TabPage page = new TabPage(cm.sMachineModel);
                    page.Tag = cm.sDeviceType;
                    tabControlMain.TabPages.Add(page);

                    // Set up to match the designer grid: no user-added or user-deleted rows,
                    // single selection and no row headers.
                    DataGridView dgv = new DataGridView();
                    dgv.AllowUserToAddRows = false;
                    dgv.AllowUserToDeleteRows = false;
                    dgv.AllowUserToResizeRows = false;
                    dgv.AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.MultiSelect = false;
                    dgv.RowHeadersVisible = false;
                    // The same three handlers serve every grid; they work out which grid raised
                    // the event from the sender argument.
                    dgv.EditingControlShowing += advDeviceInformation_EditingControlShowing;
                    dgv.CellDoubleClick += advDeviceInformation_CellDoubleClick;
                    dgv.CellValidating += advDeviceInformation_CellValidating;
                    // Setting Parent adds the grid to the page's Controls, which is where
                    // GetCurrentDataGridViewControl looks for it.
                    dgv.Parent = page;
                    dgv.Dock = DockStyle.Fill;

                    // Each new column is built on the designer column's cell template, so column 1
                    // edits through a combo box cell like the designer grid.
                    for (int i = 0; i < advDeviceInformation.Columns.Count; i++)
                    {
                        DataGridViewColumn col = new DataGridViewColumn(advDeviceInformation.Columns[i].CellTemplate);
                        // Columns 0, 1, 3 and 7 stay editable, matching the designer; the
                        // parameter column is changed through the double-click dialog and columns
                        // 4 to 6 through the series/parallel/sync dialog.
                        if (i == 0 || i == 1 || i == 3 || i == 7)
                            col.ReadOnly = false;
                        else
                            col.ReadOnly = true;
                        // Header text and width come from the designer column; the header text is
                        // replaced again by UpdateUILanguage.
                        col.HeaderText = advDeviceInformation.Columns[i].HeaderText;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.Width = advDeviceInformation.Columns[i].Width;
                        dgv.Columns.Add(col);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the numeric key filter when the editing text box loses focus, because the grid
        /// reuses the same editing control for other text cells.
        /// </summary>
        public void NumericEditBox_Leave(object sender, EventArgs e)
        {
            TextBox EditBox = sender as TextBox;
            EditBox.KeyPress -= EditingControl_KeyPress;
        }
        /// <summary>
        /// Detaches the alias key filter on leave, for the same reason as the numeric filter.
        /// </summary>
        public void DeviceAlias_Leave(object sender, EventArgs e)
        {
            TextBox EditBox = sender as TextBox;
            EditBox.KeyPress -= DeviceAlias_KeyPress;
        }
        /// <summary>
        /// Key filter for the channel and address cells: Backspace and Enter always pass, a digit
        /// passes while the text is shorter than three characters, and any other key passes only
        /// while text is selected and would be replaced. For example, with "12" typed, '5' gives
        /// "125"; a further '6' is rejected unless some of the text is selected.
        /// </summary>
        private void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without a recorded grid no filtering takes place and every key is accepted.
            if (FCurrentDataGridView == null) return;
            TextBox EditBox = sender as TextBox;
            // Hooks the leave handler from inside the key handler so that the filter is removed
            // once the user leaves the cell.
            EditBox.Leave += NumericEditBox_Leave;

            // The length counts the whole current text, not the caret position, so the
            // three-character limit applies wherever the digit would go.
            int iLength = EditBox.Text.Length;

            //非控制非数字字符全不接受
            if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Enter)//允许控制键进入  
                e.Handled = false;
            else if (Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && iLength < 3)//允许数字进入
            {
                e.Handled = false;
            }
            else
            {
                // A selection lets the key through, because the typed character replaces the
                // selected text instead of making it longer.
                if (EditBox.SelectionLength > 0)//允许选择进入
                {
                    e.Handled = false;
                }
                else
                    e.Handled = true;//拒绝非数字字符进入
            }
        }
        /// <summary>
        /// Key filter for the alias cell: letters, digits, Backspace, Enter and '_' pass; every
        /// other character, including '@', is rejected. That keeps a typed alias free of the '@'
        /// that joins alias and channel number in group keys.
        /// </summary>
        private void DeviceAlias_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (FCurrentDataGridView == null) return;
            TextBox EditBox = sender as TextBox;
            // Same pattern as the numeric filter: the leave handler removes this filter when the
            // cell loses focus.
            EditBox.Leave += DeviceAlias_Leave;

            //非控制非数字字符全不接受
            if (!((!char.IsLetterOrDigit(e.KeyChar)) && e.KeyChar != (char)Keys.Back && e.KeyChar !=
                    (char)Keys.Enter) || (e.KeyChar == '_'))//允许控制键进入  
                e.Handled = false;
            else
            {
                // Spaces, punctuation other than '_' and other control keys are swallowed.
                e.Handled = true;//拒绝非数字字符进入
            }
        }
        /// <summary>
        /// Detaches the interface handler when the combo box loses focus, because the grid reuses
        /// the same combo box editing control for later edits.
        /// </summary>
        public void DeviceInterfaceCombox_Leave(object sender, EventArgs e)
        {
            ComboBox cbx = sender as ComboBox;
            cbx.SelectedIndexChanged -= DeviceInterface_SelectedIndexChanged;
        }
        /// <summary>
        /// When a new interface is picked, it writes that interface's default parameter string into
        /// column 2 of the current row and, if a model entry exists at the same index, stores the
        /// interface name and parameter there too. The item text is compared in lower case, so the
        /// match does not depend on case.
        /// </summary>
        public void DeviceInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FCurrentDataGridView == null) return;
            if (tabControlMain.SelectedTab == null) return;
            ComboBox cbx = sender as ComboBox;
            // The model is taken from the selected tab, which is the tab holding the grid being
            // edited.
            string sMachineModel = tabControlMain.SelectedTab.Text;

            cbx.Leave += DeviceInterfaceCombox_Leave;

            try
            {
                // The grid row index is used as the index into the model's device list, relying on
                // both being kept in the same order.
                CDeviceBaseConfigInformation dbc = GetDeviceBaseConfigInformation(sMachineModel
                    , FCurrentDataGridView.CurrentRow.Index);
                if (cbx.SelectedItem != null)
                {
                    string sItem = cbx.SelectedItem as string;
                    if (sItem.ToLower() == "rs232")
                    {
                        // The grid cell is set before the null check, so a row without a model
                        // entry still shows the default parameter.
                        FCurrentDataGridView.CurrentRow.Cells[2].Value = "ASRL1::INSTR,9600,0,8,1";
                        if (dbc == null) return;
                        dbc.sDeviceInterface = "RS232";
                        dbc.sInterfaceParamter = "ASRL1::INSTR,9600,0,8,1";
                    }
                    else if (sItem.ToLower() == "rs485")
                    {
                        FCurrentDataGridView.CurrentRow.Cells[2].Value = "ASRL1::INSTR,9600,0,8,1";
                        if (dbc == null) return;
                        dbc.sDeviceInterface = "RS485";
                        dbc.sInterfaceParamter = "ASRL1::INSTR,9600,0,8,1";
                    }
                    else if (sItem.ToLower() == "usb")
                    {
                        FCurrentDataGridView.CurrentRow.Cells[2].Value = "USB:";
                        if (dbc == null) return;
                        dbc.sDeviceInterface = "USB";
                        dbc.sInterfaceParamter = "USB:";
                    }
                    else if (sItem.ToLower() == "gpib")
                    {
                        FCurrentDataGridView.CurrentRow.Cells[2].Value = "GPIB0::";
                        if (dbc == null) return;
                        dbc.sDeviceInterface = "GPIB";
                        dbc.sInterfaceParamter = "GPIB0::";
                    }
                    else if (sItem.ToLower() == "ethernet")
                    {
                        FCurrentDataGridView.CurrentRow.Cells[2].Value = "192.168.0.1::30000";
                        if (dbc == null) return;
                        dbc.sDeviceInterface = "Ethernet";
                        dbc.sInterfaceParamter = "192.168.0.1::30000";
                    }
                }
                // Any exception in the lookup or assignments is shown in a message box and the
                // handler ends.
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }
        /// <summary>
        /// Records the grid being edited in FCurrentDataGridView, which the key and selection
        /// handlers need, then attaches the handler for the cell's column: the alias filter for
        /// column 0, the interface handler for column 1 and the numeric filter for columns 3 and 7.
        /// Each attached handler removes itself when its editing control loses focus.
        /// </summary>
        private void advDeviceInformation_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            FCurrentDataGridView = sender as DataGridView;
            // A current cell outside any row gets no handler.
            if (FCurrentDataGridView.CurrentCell.RowIndex == -1) return;
            if (FCurrentDataGridView.CurrentCell.ColumnIndex == 0)
            {
                // e.Control is the grid's editing control for the cell; for a text column it is a
                // TextBox, which the key handlers cast the sender to.
                e.Control.KeyPress += DeviceAlias_KeyPress;
            }
            else if (FCurrentDataGridView.CurrentCell.ColumnIndex == 1)
            {
                (e.Control as ComboBox).SelectedIndexChanged += DeviceInterface_SelectedIndexChanged;
            }
            else if (FCurrentDataGridView.CurrentCell.ColumnIndex == 3 || FCurrentDataGridView.CurrentCell.ColumnIndex == 7)
            {
                // The channel number and the address share one numeric filter, limited to three
                // digits.
                e.Control.KeyPress += EditingControl_KeyPress;
            }
        }
        /// <summary>
        /// 参数界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void advDeviceInformation_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row have row index -1 and are ignored.
            if (e.RowIndex == -1) return;
            // Only the read-only parameter column opens the interface dialog; double-clicks on
            // other columns do nothing here.
            if (e.ColumnIndex == 2)
            {
                try
                {
                    // The dialog gets the main window object, and the row's current interface and
                    // parameter are passed to it before it is shown.
                    frmInterfaceConfig m_Paraconfig = new frmInterfaceConfig(FIT9000);
                    // 添加接口参数设置
                    string sDeviceInterface = (string)((DataGridView)sender).Rows[e.RowIndex].Cells[1].Value;
                    // The cell values are cast to string, so a non-string value in either cell
                    // throws and ends in the message box below.
                    string sInterfaceParam = (string)((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value;
                    // Seeds the dialog with the row's current interface and parameter.
                    m_Paraconfig.SetInterfaceParamter(sDeviceInterface, sInterfaceParam);

                    // Only an OK result changes anything: the new parameter goes into the grid
                    // cell and into the model entry found by the same row index.
                    if (m_Paraconfig.ShowDialog() == DialogResult.OK)
                    {
                        string sInteraceParamter = m_Paraconfig.GetInterfaceParam();
                        ((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value = sInteraceParamter;
                        
                        // The model comes from the selected tab, which holds the grid that was
                        // double-clicked.
                        string sMachineModel = tabControlMain.SelectedTab.Text;
                        CDeviceBaseConfigInformation dbc = GetDeviceBaseConfigInformation(sMachineModel, e.RowIndex);
                        if (dbc == null) return;
                        dbc.sInterfaceParamter = sInteraceParamter;
                    }
                    // The dialog is disposed after the result has been read.
                    m_Paraconfig.Dispose();

                }
                catch (Exception ex)
                {
                    // Errors from the dialog or from the casts are shown, and the row is left as
                    // it was before the double-click.
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
        }
        #region 新增查询参数设置
        /// <summary>
        /// Proposes a new alias of the form model_n: n counts up from 1 until no device in any
        /// model has that alias on channel "1". For model "M" with devices M_1@1 and M_2@1 present,
        /// tries M_1@1 and M_2@1, then returns "M_3". After 9999 taken names it falls back to the
        /// bare model name.
        /// </summary>
        private string GetInitMachineModelAlias(string sMachineModel)
        {
            for (int i = 1; i < 10000; i++)
            {
                // Only channel "1" is tested, so an existing M_1 on another channel does not block
                // the name M_1.
                string s = sMachineModel + "_" + i.ToString() + "@1";
                bool bIsExistAlias = false;
                foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    foreach (CDeviceBaseConfigInformation dbc in cm.lDeviceBaseInforamtionList)
                    {
                        // Searches every model, not just the current one, so the proposed key is
                        // unique across tabs.
                        if (string.Equals(dbc.sAliasName + "@" + dbc.sChannelNumber, s))
                        {
                            bIsExistAlias = true;
                            break;
                        }
                    }
                    if (bIsExistAlias)
                    {
                        break;
                    }
                }
                // The returned alias has no channel suffix; the caller stores the channel
                // separately.
                if (!bIsExistAlias) return (sMachineModel + "_" + i.ToString());
            }
            return sMachineModel;
        }
        /// <summary>
        /// Returns the smallest channel number, from 0 upward, for which no device in any model has
        /// this parameter string followed by that number. For example, if two devices on parameter
        /// P use channels 0 and 1, it returns "2". After 10000 taken numbers it returns "10000".
        /// </summary>
        private string GetInitDeviceChannelNumber(string sInterfaceParamter)
        {
            for (int i = 0; i < 10000; i++)
            {
                string sParamter = sInterfaceParamter + i.ToString();
                bool bIsExistParamter = false;
                foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    foreach (CDeviceBaseConfigInformation dbc in cm.lDeviceBaseInforamtionList)
                    {
                        // Parameter and channel are joined with no separator before comparing
                        // them.
                        if (string.Equals(dbc.sInterfaceParamter + dbc.sChannelNumber, sParamter))
                        {
                            bIsExistParamter = true;
                            break;
                        }
                    }
                    if (bIsExistParamter)
                    {
                        break;
                    }
                }
                if (!bIsExistParamter) return i.ToString();
            }
            return "10000";
        }

        /// <summary>
        /// Returns the first model entry whose name equals the given name exactly, or null when
        /// none matches; callers pass the selected tab text.
        /// </summary>
        private CMachineModelConfigInformation GetMachineModelConfigInformation(string sMachineModel)
        {
            foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (String.Equals(cm.sMachineModel, sMachineModel))
                    return cm;
            }
            return null;
        }
        /// <summary>
        /// Same search as GetCurrentDataGridViewControl, but on the selected tab; it needs a
        /// selected tab, because SelectedTab is dereferenced without a check.
        /// </summary>
        private DataGridView GetCurrentDataGridView()
        {
            foreach (Control c in tabControlMain.SelectedTab.Controls)
            {
                if (c is DataGridView)
                {
                    return c as DataGridView;
                }
            }
            return null;
        }

        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected tab or when the tab text matches no model.
            if (tabControlMain.SelectedTab == null) return;
            CMachineModelConfigInformation cm = GetMachineModelConfigInformation(tabControlMain.SelectedTab.Text);
            if (cm == null) return;

            try
            {
                DataGridView dgv = GetCurrentDataGridView();
                if (dgv == null) return;
                CDeviceBaseConfigInformation DeviceInformation = new CDeviceBaseConfigInformation();
                
                #region 初始化
                // The alias is chosen so that alias@1 is not yet used in any model.
                DeviceInformation.sAliasName = GetInitMachineModelAlias(tabControlMain.SelectedTab.Text);
                // The first device on an empty grid gets the default serial interface and
                // parameter and the first free channel number for that parameter.
                if (dgv.Rows.Count == 0)
                {
                    DeviceInformation.sDeviceInterface = "RS232";
                    DeviceInformation.sInterfaceParamter = "ASRL1::INSTR,9600,0,8,1";
                    DeviceInformation.sChannelNumber = GetInitDeviceChannelNumber(DeviceInformation.sInterfaceParamter);
                    DeviceInformation.sAddress = "0";
                }
                else
                {
                    // Later devices copy the interface and parameter of the last row. The channel
                    // is one more than the last row's channel when its parameter is non-empty,
                    // otherwise "1": after a row on channel "3" the new device gets "4". A
                    // non-numeric or empty last channel makes Convert.ToInt32 throw, so no device
                    // is added and the message is shown.
                    DeviceInformation.sDeviceInterface = dgv.Rows[dgv.RowCount - 1].Cells[1].Value.ToString();
                    DeviceInformation.sInterfaceParamter = dgv.Rows[dgv.RowCount - 1].Cells[2].Value.ToString();
                    // Reading Value.ToString() on a null cell also throws and lands in the same
                    // catch.
                    if (dgv.Rows[dgv.RowCount - 1].Cells[2].Value.ToString() != "")
                        DeviceInformation.sChannelNumber = (Convert.ToInt32(dgv.Rows[dgv.RowCount - 1].Cells[3].Value.ToString()) + 1).ToString();
                    else
                        DeviceInformation.sChannelNumber = "1";
                    DeviceInformation.sAddress = "0";
                }
                #endregion
                // The entry is appended to the model list and the row is appended to the grid, so
                // both keep the same index.
                cm.lDeviceBaseInforamtionList.Add(DeviceInformation);
                // Columns 4 to 6 are blank because a new device belongs to no series, parallel or
                // synchronization group yet.
                dgv.Rows.Add(DeviceInformation.sAliasName
                     , DeviceInformation.sDeviceInterface
                     , DeviceInformation.sInterfaceParamter
                     , DeviceInformation.sChannelNumber
                     , ""
                     , ""
                     , ""
                     , DeviceInformation.sAddress
                    );
            }
            catch (Exception ex)
            {
                // Errors are shown; if the failure happens before the model list is changed,
                // neither the list nor the grid gains the device.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes a series or parallel group name from the first synchronization group that lists
        /// it, and drops that synchronization group if it becomes empty.
        /// </summary>
        private void DeleteSPAliasFromSyncList(CMachineModelConfigInformation cm, string sAlias)
        {
            foreach (CSynchronizationInformation cs in cm.SPSConfigInformation.lSynchronizationList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cs.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias))
                    {
                        // Leaving both loops right after Remove matters: moving on through a List
                        // that has just been changed inside foreach throws
                        // InvalidOperationException.
                        cs.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    // Only an empty synchronization group is removed; one with a single member
                    // left stays in the list.
                    if (cs.lAliasList.Count == 0)
                        cm.SPSConfigInformation.lSynchronizationList.Remove(cs);
                    break;
                }
            }
        }
        /// <summary>
        /// Removes a synchronization group name from the first series group and from the first
        /// parallel group that list it, dropping either group if it becomes empty.
        /// </summary>
        private void DeleteSyncAliasFromSPList(CMachineModelConfigInformation cm, string sAlias)
        {
            foreach (CSeriesInformation cs in cm.SPSConfigInformation.lSeriesList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cs.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias))
                    {
                        cs.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    if (cs.lAliasList.Count == 0)
                        cm.SPSConfigInformation.lSeriesList.Remove(cs);
                    break;
                }
            }
            foreach (CParallelInformation cs in cm.SPSConfigInformation.lParallelList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cs.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias))
                    {
                        cs.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    if (cs.lAliasList.Count == 0)
                        cm.SPSConfigInformation.lParallelList.Remove(cs);
                    break;
                }
            }
        }
        /// <summary>
        /// iColumnIndex is the grid column of the group name: 4 is series, 5 is parallel, 6 is sync. It
        /// blanks every occurrence of sName in that column and in the matching model field.
        /// </summary>
        private void ClearSPSNameFromDeviceInformation(DataGridView dgv, CMachineModelConfigInformation cm,
            int iColumnIndex, string sName)
        {
            // The grid column is scanned by index and a model field is chosen by the same index,
            // so both views lose the group name together.
            for (int iRow = 0; iRow < dgv.RowCount; iRow++)
            {
                if (dgv.Rows[iRow].Cells[iColumnIndex].Value.ToString() == sName)
                    dgv.Rows[iRow].Cells[iColumnIndex].Value = "";
            }
            // Only devices of the given model are cleared; other models are not touched.
            for (int iDGV = 0; iDGV < cm.lDeviceBaseInforamtionList.Count; iDGV++)
            {
                CDeviceBaseConfigInformation CD = cm.lDeviceBaseInforamtionList[iDGV];
                if (iColumnIndex == 4)
                {
                    if (CD.sSeriesName == sName)
                        CD.sSeriesName = "";
                }
                if (iColumnIndex == 5)
                {
                    if (CD.sParallelName == sName)
                        CD.sParallelName = "";
                }

                if (iColumnIndex == 6)
                {
                    if (CD.sSynchronizationName == sName)
                        CD.sSynchronizationName = "";
                }
            }
        }

        /// <summary>
        /// Removes the device keyed alias@channel from the model list, then takes that key out of
        /// the first series, parallel and synchronization group containing it. A group left with
        /// one member or none is dissolved: its name is blanked in the grid and the device fields,
        /// it is removed from the groups that reference it, and it leaves its list. The grid row
        /// itself is left for the caller to remove.
        /// </summary>
        private void DeleteDeviceAliasFromHardwareConfig(DataGridView dgv, CMachineModelConfigInformation cm, string sAlias,
            string sChannelNumber)
        {
            for (int i = 0; i < cm.lDeviceBaseInforamtionList.Count; i++)
            {
                CDeviceBaseConfigInformation dbc = cm.lDeviceBaseInforamtionList[i];
                // Devices are matched by the alias@channel key, not by row index.
                if (string.Equals(dbc.sAliasName + "@" + dbc.sChannelNumber, sAlias + "@" + sChannelNumber))
                {
                    // Only the first matching entry is removed, and the loop stops right after
                    // Remove.
                    cm.lDeviceBaseInforamtionList.Remove(dbc);
                    break;
                }
            }
            // 查找在Series里的通道
            foreach (CSeriesInformation cs in cm.SPSConfigInformation.lSeriesList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cs.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias + "@" + sChannelNumber))
                    {
                        cs.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    // A group needs at least two members. For example, if series S has members A@1
                    // and B@1 and A@1 is deleted, S is dissolved and B@1's series column is
                    // cleared.
                    if (cs.lAliasList.Count <= 1)
                    {
                        // Series and parallel group names can appear as members of synchronization
                        // groups, so the dissolved group's name is also removed there.
                        ClearSPSNameFromDeviceInformation(dgv, cm, 4, cs.sAliasName);
                        DeleteSPAliasFromSyncList(cm, cs.sAliasName);
                        cm.SPSConfigInformation.lSeriesList.Remove(cs);
                    }
                    break;
                }
            }


            // 查找在Paralle上的通道
            foreach (CParallelInformation cp in cm.SPSConfigInformation.lParallelList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cp.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias + "@" + sChannelNumber))
                    {

                        cp.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    if (cp.lAliasList.Count <= 1)
                    {
                        // Same dissolving steps as for series, applied to column 5 and the
                        // parallel list.
                        ClearSPSNameFromDeviceInformation(dgv, cm, 5, cp.sAliasName);
                        DeleteSPAliasFromSyncList(cm, cp.sAliasName);
                        cm.SPSConfigInformation.lParallelList.Remove(cp);
                    }
                    break;
                }
            }

            // 查找在Synchronization上的通道
            foreach (CSynchronizationInformation cg in cm.SPSConfigInformation.lSynchronizationList)
            {
                bool bFindAlias = false;
                foreach (CAliasInformation ai in cg.lAliasList)
                {
                    if (string.Equals(ai.AliasName, sAlias + "@" + sChannelNumber))
                    {
                        cg.lAliasList.Remove(ai);
                        bFindAlias = true;
                        break;
                    }
                }
                if (bFindAlias)
                {
                    if (cg.lAliasList.Count <= 1)
                    {
                        // A dissolved synchronization group is cleared from column 6 and its name
                        // is removed from the series and parallel member lists.
                        ClearSPSNameFromDeviceInformation(dgv, cm, 6, cg.sAliasName);
                        DeleteSyncAliasFromSPList(cm, cg.sAliasName);
                        cm.SPSConfigInformation.lSynchronizationList.Remove(cg);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteDevice_Click(object sender, EventArgs e)
        {
            // Needs a selected tab that matches a model; otherwise nothing is deleted.
            if (tabControlMain.SelectedTab == null) return;
            CMachineModelConfigInformation cm = GetMachineModelConfigInformation(tabControlMain.SelectedTab.Text);
            if (cm == null) return;

            try
            {
                DataGridView dgv = GetCurrentDataGridViewControl(tabControlMain.SelectedTab);
                if (dgv == null) return;
                // An empty grid has no current row to delete.
                if (dgv.Rows.Count == 0) return;
                // The model and its groups are cleaned up, keyed by the row's alias and channel,
                // before the grid row is removed, because the key is read from that row.
                DeleteDeviceAliasFromHardwareConfig(dgv, cm, (string)dgv.CurrentRow.Cells[0].Value, (string)dgv.CurrentRow.Cells[3].Value);
                // CurrentRow is null when the grid has no current cell; that throws here and ends
                // in the message box, after the model cleanup has already run.
                int iRowindex = dgv.CurrentRow.Index;
                if (iRowindex < 0) return;
                dgv.Rows.RemoveAt(iRowindex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Public lookup by exact model name; it returns the first match or null, like
        /// GetMachineModelConfigInformation.
        /// </summary>
        public CMachineModelConfigInformation GetMachineModelFromList(string sModel)
        {
            foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (String.Equals(cm.sMachineModel, sModel))
                    return cm;
            }
            return null;
        }
        /// <summary>
        /// Validation run before OK. The first pass covers every tab: it reports empty alias,
        /// interface or parameter cells with the model's device type and 1-based row, and sets
        /// empty channel cells to "0". The second pass covers only the selected tab: it checks that
        /// no cell is empty, that alias plus channel is unique, and that interface plus parameter
        /// is not reused on the same channel (RS232 and RS485 also compare the address). A message
        /// is shown and false returned at the first failing check.
        /// </summary>
        private bool IsValidChannelAlias()
        {
            try
            {
                StringBuilder sErrorInfo = new StringBuilder();

                // The error text builds up across tabs, but it is shown and the method returns as
                // soon as a tab has an error, so each message lists the problems of one tab.
                for (int k = 0; k < tabControlMain.TabPages.Count; k++)
                {
                    foreach (Control c in tabControlMain.TabPages[k].Controls)
                    {
                        if (c is DataGridView)
                        {
                            DataGridView dgvLocal = c as DataGridView;
                            if (dgvLocal == null)
                            {
                                continue;
                            }
                            int iIndex = 0;
                            int iCount = dgvLocal.Rows.Count;
                            for (int i = 0; i < iCount; i++)
                            {
                                iIndex = i + 1;
                                if (dgvLocal.Rows[i].Cells[0].Value == null
                                    || dgvLocal.Rows[i].Cells[0].Value.ToString() == "")
                                {
                                    // The tab Tag holds the model's sDeviceType, set in
                                    // CreateMachineModelPage, so messages name the device type and
                                    // not the tab text.
                                    sErrorInfo.Append(FIT9000.FlanguageList["DeviceAlias"] + " "
                                        + FIT9000.FlanguageList["CannotEmpty"]
                                        + "----" + FIT9000.FlanguageList["DeviceModel"]
                                        + "[" + (string)tabControlMain.TabPages[k].Tag + "]----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                                if (dgvLocal.Rows[i].Cells[1].Value == null
                                    || dgvLocal.Rows[i].Cells[1].Value.ToString() == "")
                                {
                                    sErrorInfo.Append(FIT9000.FlanguageList["DeviceInterface"] + " " + FIT9000.FlanguageList["CannotEmpty"]
                                        + "----" + FIT9000.FlanguageList["DeviceModel"]
                                        + "[" + (string)tabControlMain.TabPages[k].Tag + "]----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                                if (dgvLocal.Rows[i].Cells[2].Value == null
                                    || dgvLocal.Rows[i].Cells[2].Value.ToString() == "")
                                {
                                    sErrorInfo.Append(FIT9000.FlanguageList["DeviceParamter"] + " " + FIT9000.FlanguageList["CannotEmpty"]
                                        + "----" + FIT9000.FlanguageList["DeviceModel"]
                                        + "[" + (string)tabControlMain.TabPages[k].Tag + "]----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                                if (dgvLocal.Rows[i].Cells[3].Value == null
                                    || dgvLocal.Rows[i].Cells[3].Value.ToString() == "")
                                {
                                    // A blank channel is filled with "0" in the grid rather than
                                    // reported, so the later checks always see a value; the model
                                    // entry is not updated here.
                                    dgvLocal.Rows[i].Cells[3].Value = "0";
                                }
                            }
                            if (sErrorInfo.Length > 0)
                            {
                                MessageBox.Show(sErrorInfo.ToString());
                                return false;
                            }
                            // Each page holds one grid, so the search stops at the first one
                            // found.
                            break;
                        }
                    }
                }

                // The uniqueness checks below look only at the tab that is shown when OK is
                // pressed.
                foreach (Control c in tabControlMain.SelectedTab.Controls)
                {
                    if (c is DataGridView)
                    {
                        StringBuilder sErrorInfo1 = new StringBuilder();
                        int iIndex = 0;
                        int iCount = (c as DataGridView).Rows.Count;
                        for (int i = 0; i < iCount; i++)
                        {
                            iIndex = i + 1;
                            string s = "";
                            if ((c as DataGridView).Rows[i].Cells[0].Value == null)
                            {
                                sErrorInfo1.Append(FIT9000.FlanguageList["DeviceAlias"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                            }
                            else
                            {
                                s = (c as DataGridView).Rows[i].Cells[0].Value.ToString();
                                if (s == "")
                                {
                                    sErrorInfo1.Append(FIT9000.FlanguageList["DeviceAlias"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                            }


                            if ((c as DataGridView).Rows[i].Cells[1].Value == null)
                            {
                                sErrorInfo1.Append(FIT9000.FlanguageList["DeviceInterface"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                            }
                            else
                            {
                                s = (c as DataGridView).Rows[i].Cells[1].Value.ToString();
                                if (s == "")
                                {
                                    sErrorInfo1.Append(FIT9000.FlanguageList["DeviceInterface"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                            }

                            if ((c as DataGridView).Rows[i].Cells[2].Value == null)
                            {
                                sErrorInfo1.Append(FIT9000.FlanguageList["DeviceParamter"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                            }
                            else
                            {
                                s = (c as DataGridView).Rows[i].Cells[2].Value.ToString();
                                if (s == "")
                                {
                                    sErrorInfo1.Append(FIT9000.FlanguageList["DeviceParamter"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                            }

                            if ((c as DataGridView).Rows[i].Cells[3].Value == null)
                            {
                                sErrorInfo1.Append(FIT9000.FlanguageList["ChannelNumber"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                            }
                            else
                            {
                                s = (c as DataGridView).Rows[i].Cells[3].Value.ToString();
                                if (s == "")
                                {
                                    sErrorInfo1.Append(FIT9000.FlanguageList["ChannelNumber"] + " " + FIT9000.FlanguageList["CannotEmpty"] + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "\n");
                                }
                            }
                        }
                        if (sErrorInfo1.Length > 0)
                        {
                            MessageBox.Show(sErrorInfo1.ToString());
                            return false;
                        }

                        // Every pair of rows is compared once, with j always after i; messages
                        // give both 1-based row numbers.
                        for (int i = 0; i < iCount - 1; i++)
                        {
                            iIndex = i + 1;
                            string sAlias = (c as DataGridView).Rows[i].Cells[0].Value.ToString();
                            string sChannelNumber = (c as DataGridView).Rows[i].Cells[3].Value.ToString();
                            for (int j = i + 1; j < iCount; j++)
                            {
                                int jIndex = j + 1;
                                string sCheckAlias = (c as DataGridView).Rows[j].Cells[0].Value.ToString();
                                string sCheckChannelNumber = (c as DataGridView).Rows[j].Cells[3].Value.ToString();

                                // Rows 1 and 3 both holding alias A on channel 2 produce a message
                                // naming rows [1][3].
                                if (sAlias == sCheckAlias && sChannelNumber == sCheckChannelNumber)
                                {
                                    sErrorInfo1.Append(FIT9000.FlanguageList["DeviceAlias"] + " " + FIT9000.FlanguageList["And"] + " "
                                                        + FIT9000.FlanguageList["ChannelNumber"] + " "
                                                        + FIT9000.FlanguageList["MustUniqueness"]
                                                        + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString()
                                                        + "]" + "[" + jIndex.ToString() + "]" + "\n");
                                }
                            }
                        }

                        if (sErrorInfo1.Length > 0)
                        {
                            MessageBox.Show(sErrorInfo1.ToString());
                            return false;
                        }

                        for (int i = 0; i < iCount - 1; i++)
                        {
                            iIndex = i + 1;
                            string sInterface = (c as DataGridView).Rows[i].Cells[1].Value.ToString();
                            string sInteraceParamter = (c as DataGridView).Rows[i].Cells[2].Value.ToString();
                            string sChannelNumber = (c as DataGridView).Rows[i].Cells[3].Value.ToString();
                            string sAddress = (c as DataGridView).Rows[i].Cells[7].Value.ToString();
                            for (int j = i + 1; j < iCount; j++)
                            {
                                int jIndex = j + 1;
                                string sCheckInterface = (c as DataGridView).Rows[j].Cells[1].Value.ToString();
                                string sCheckInteraceParamter = (c as DataGridView).Rows[j].Cells[2].Value.ToString();
                                string sCheckChannelNumber = (c as DataGridView).Rows[j].Cells[3].Value.ToString();
                                string sCheckAddress = (c as DataGridView).Rows[j].Cells[7].Value.ToString();

                                // Two rows clash only when they share both the interface and the
                                // full parameter string.
                                if (sInterface == sCheckInterface && sInteraceParamter == sCheckInteraceParamter)
                                {
                                    // On RS232 and RS485 a shared parameter is allowed when either
                                    // the address or the channel differs. For example, two RS232
                                    // rows with the same parameter on channel 1 pass with
                                    // addresses 1 and 2, but fail when both addresses are 1.
                                    if (sInterface == "RS232" || sInterface == "RS485")
                                    {
                                        if (sAddress == sCheckAddress && sChannelNumber == sCheckChannelNumber)
                                        {
                                            sErrorInfo1.Append(FIT9000.FlanguageList["DeviceParamter"] + " " + FIT9000.FlanguageList["MustUniqueness"]
                                            + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "[" + jIndex.ToString() + "]" + "\n");
                                        }
                                    }
                                    else
                                    {
                                        // On other interfaces a shared parameter is allowed only
                                        // when the channels differ.
                                        if (sChannelNumber == sCheckChannelNumber)
                                        {
                                            sErrorInfo1.Append(FIT9000.FlanguageList["DeviceParamter"] + " " + FIT9000.FlanguageList["MustUniqueness"]
                                            + "----" + FIT9000.FlanguageList["Row"] + "[" + iIndex.ToString() + "]" + "[" + jIndex.ToString() + "]" + "\n");
                                        }
                                    }

                                }
                            }
                        }

                        if (sErrorInfo1.Length > 0)
                        {
                            MessageBox.Show(sErrorInfo1.ToString());
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null address cell read with ToString, is shown and
                // counts as failed validation.
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        #region 新功能2011-9-1 Series/Parallel/Synchronization列显示设置
        /// <summary>
        /// Copies each device's group names and address from the model into columns 4 to 7,
        /// matching rows to devices by the alias@channel key rather than by index. Each group type
        /// number goes into the cell's Tag, and a row with no matching device keeps its current
        /// values.
        /// </summary>
        private void DisplaySPSInformationToGrid(DataGridView dgv, CMachineModelConfigInformation rcMMC)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // A null alias or channel cell throws here, because ToString is called without a
                // null check.
                string sAlias = dgv.Rows[i].Cells[0].Value.ToString() + "@" + dgv.Rows[i].Cells[3].Value.ToString();
                foreach (CDeviceBaseConfigInformation dbc in rcMMC.lDeviceBaseInforamtionList)
                {
                    if (String.Equals(sAlias, dbc.sAliasName + "@" + dbc.sChannelNumber))
                    {
                        dgv.Rows[i].Cells[4].Value = dbc.sSeriesName;
                        // The type numbers go into cell Tags so that they stay with the row
                        // without being displayed.
                        dgv.Rows[i].Cells[4].Tag = dbc.iSeriesType;
                        dgv.Rows[i].Cells[5].Value = dbc.sParallelName;
                        dgv.Rows[i].Cells[5].Tag = dbc.iParallelType;
                        dgv.Rows[i].Cells[6].Value = dbc.sSynchronizationName;
                        dgv.Rows[i].Cells[6].Tag = dbc.iSynchronizationType;
                        dgv.Rows[i].Cells[7].Value = dbc.sAddress;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Opens the series/parallel/sync dialog for the selected tab's model, passing the model by
        /// ref; only an OK result refreshes the group columns from the model.
        /// </summary>
        private void btnSPSConfig_Click(object sender, EventArgs e)
        {
            DataGridView dgv = GetCurrentDataGridViewControl(tabControlMain.SelectedTab);
            if (dgv == null) return;
            // The model is looked up by the tab text, like the other handlers.
            CMachineModelConfigInformation cm = GetMachineModelConfigInformation(tabControlMain.SelectedTab.Text);
            if (cm == null) return;
            frmSPSDevice frmSPSConfig = new frmSPSDevice(FIT9000, ref cm);
            if (frmSPSConfig.ShowDialog() == DialogResult.OK)
            {
                DisplaySPSInformationToGrid(dgv, cm);
            }
            // The dialog is disposed once its result has been handled.
            frmSPSConfig.Dispose();
        }
        #endregion
        /// <summary>
        /// Setting DialogResult on the modal form closes it; when validation fails the form stays
        /// open with the grid unchanged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!IsValidChannelAlias()) return;

            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 判断别名@通道是否唯一
        /// </summary>
        /// <returns></returns>
        private bool isValidDeviceAlias(DataGridView currentDataGridView, int iCurrentRow, string sCurrentAliasName)
        {
            // Checks the proposed key against every row on every tab. In the grid being edited the
            // edited row is skipped, so saving an unchanged value passes. The first clash shows
            // the uniqueness message and returns false.
            for (int iPage = 0; iPage < tabControlMain.TabPages.Count; iPage++)
            {
                DataGridView findDGV = GetCurrentDataGridViewControl(tabControlMain.TabPages[iPage]);
                if (findDGV == null) continue;

                if (findDGV == currentDataGridView)
                {
                    for (int i = 0; i < findDGV.Rows.Count; i++)
                    {
                        if (i == iCurrentRow) continue;
                        // Null cells become empty strings through ?., so a row with no alias on
                        // channel 2 gives the key "@2".
                        string s = findDGV.Rows[i].Cells[0].Value?.ToString() + "@"
                            + findDGV.Rows[i].Cells[3].Value?.ToString();
                        if (string.Equals(s, sCurrentAliasName))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["DeviceAlias"] + " " + FIT9000.FlanguageList["And"] + " "
                                                        + FIT9000.FlanguageList["ChannelNumber"] + " "
                                                        + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < findDGV.Rows.Count; i++)
                    {
                        string s = findDGV.Rows[i].Cells[0].Value?.ToString() + "@"
                            + findDGV.Rows[i].Cells[3].Value?.ToString();
                        if (string.Equals(s, sCurrentAliasName))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["DeviceAlias"] + " " + FIT9000.FlanguageList["And"] + " "
                                                        + FIT9000.FlanguageList["ChannelNumber"] + " "
                                                        + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Maps a grid row index to the device at the same position in the named model's list.
        /// Returns null when the model is missing or the index is past the end of the list. The
        /// mapping holds because loading, adding and deleting change the list and the grid in step.
        /// </summary>
        private CDeviceBaseConfigInformation GetDeviceBaseConfigInformation(string sMachineModel, int iIndex)
        {
            foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (string.Equals(cm.sMachineModel, sMachineModel))
                {
                    if (cm.lDeviceBaseInforamtionList.Count > iIndex)
                        return cm.lDeviceBaseInforamtionList[iIndex];
                    else
                        return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Renames a member key from source alias@channel to replacement alias@channel in the first
        /// series, first parallel and first synchronization group that contain it, within the named
        /// model only. Groups that do not list the source key are left unchanged.
        /// </summary>
        private void ReplaceSPSDeviceAlias(string sMachineModel, string sSourceAliasName, string sSourceChannelNumber,
            string sReplaceAliasName, string sReplaceChannelNumber)
        {


            foreach (CMachineModelConfigInformation cm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (string.Equals(cm.sMachineModel, sMachineModel))
                {
                    foreach (CSeriesInformation cs in cm.SPSConfigInformation.lSeriesList)
                    {
                        bool bFindAlias = false;
                        foreach (CAliasInformation ai in cs.lAliasList)
                        {
                            if (string.Equals(ai.AliasName, sSourceAliasName + "@" + sSourceChannelNumber))
                            {
                                ai.AliasName = sReplaceAliasName + "@" + sReplaceChannelNumber;
                                bFindAlias = true;
                                break;
                            }
                        }
                        if (bFindAlias)
                        {
                            break;
                        }
                    }

                    foreach (CParallelInformation cs in cm.SPSConfigInformation.lParallelList)
                    {
                        bool bFindAlias = false;
                        foreach (CAliasInformation ai in cs.lAliasList)
                        {
                            if (string.Equals(ai.AliasName, sSourceAliasName + "@" + sSourceChannelNumber))
                            {
                                ai.AliasName = sReplaceAliasName + "@" + sReplaceChannelNumber;
                                bFindAlias = true;
                                break;
                            }
                        }
                        if (bFindAlias)
                        {
                            break;
                        }
                    }

                    foreach (CSynchronizationInformation cs in cm.SPSConfigInformation.lSynchronizationList)
                    {
                        bool bFindAlias = false;
                        foreach (CAliasInformation ai in cs.lAliasList)
                        {
                            if (string.Equals(ai.AliasName, sSourceAliasName + "@" + sSourceChannelNumber))
                            {
                                ai.AliasName = sReplaceAliasName + "@" + sReplaceChannelNumber;
                                bFindAlias = true;
                                break;
                            }
                        }
                        if (bFindAlias)
                        {
                            break;
                        }
                    }
                    // Only the first model with a matching name is processed.
                    return;
                }
            }
        }

        /// <summary>
        /// Runs when a cell is about to be committed. e.FormattedValue holds the new text while the
        /// cell Value still holds the old one, which is how the old alias or channel is read for
        /// the group rename. Column 1 is not handled here because interface changes are stored when
        /// a combo box item is picked.
        /// </summary>
        private void advDeviceInformation_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                DataGridView dgvLocal = (DataGridView)sender;

                if (dgvLocal == null) return;
                if (tabControlMain.SelectedTab == null) return;
                // The device is located by the selected tab's model and the row index.
                string sMachineModel = tabControlMain.SelectedTab.Text;
                string s = "";
                CDeviceBaseConfigInformation dbc = null;
                switch (e.ColumnIndex)
                {
                    case 0:
                        // The proposed key is the new alias joined to the row's current channel.
                        s = e.FormattedValue + "@" + dgvLocal.Rows[e.RowIndex].Cells[3].Value?.ToString();
                        // A duplicate key keeps the editor open and leaves the model alias and
                        // the SPS entries as they were.
                        if (!isValidDeviceAlias(dgvLocal, e.RowIndex, s))
                        {
                            e.Cancel = true;
                            return;
                        }

                        // 修改当前对象名称
                        dbc = GetDeviceBaseConfigInformation(sMachineModel, e.RowIndex);
                        if (dbc == null) return;
                        // The device entry takes the new alias. The group rename then passes the
                        // old alias from the cell and the new one from the entry, so for alias A
                        // on channel 1 renamed to B, A@1 becomes B@1 in each group.
                        dbc.sAliasName = (string)e.FormattedValue;

                        // 修改SPS列表中的名称
                        ReplaceSPSDeviceAlias(sMachineModel, (string)dgvLocal.Rows[e.RowIndex].Cells[0].Value,
                            (string)dgvLocal.Rows[e.RowIndex].Cells[3].Value, dbc.sAliasName,
                            (string)dgvLocal.Rows[e.RowIndex].Cells[3].Value);
                        break;
                    case 3:
                        // For a channel edit, the key is the row's current alias joined to the new
                        // channel text.
                        s = dgvLocal.Rows[e.RowIndex].Cells[0].Value?.ToString() + "@" + (string)e.FormattedValue;
                        // A clash cancels the edit and keeps the editor open, so the model entry
                        // and the groups keep the old channel.
                        if (!isValidDeviceAlias(dgvLocal, e.RowIndex, s))
                        {
                            e.Cancel = true;
                            return;
                        }

                        // 修改当前对象名称
                        dbc = GetDeviceBaseConfigInformation(sMachineModel, e.RowIndex);
                        if (dbc == null) return;
                        // The device entry takes the new channel before the group rename runs.
                        dbc.sChannelNumber = (string)e.FormattedValue;
                        // Groups change from alias@old-channel to alias@new-channel; the old
                        // channel still comes from the uncommitted cell.
                        ReplaceSPSDeviceAlias(sMachineModel, (string)dgvLocal.Rows[e.RowIndex].Cells[0].Value,
                            (string)dgvLocal.Rows[e.RowIndex].Cells[3].Value, (string)dgvLocal.Rows[e.RowIndex].Cells[0].Value,
                            dbc.sChannelNumber);
                        break;
                    // The address needs no uniqueness check here; it is only stored on the device
                    // entry.
                    case 7:
                        dbc = GetDeviceBaseConfigInformation(sMachineModel, e.RowIndex);
                        if (dbc == null) return;
                        dbc.sAddress = (string)e.FormattedValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a missing row, are shown and the edit is allowed to complete.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes every row of the given grid together with its model entry and group memberships,
        /// using the selected tab's model. It returns without changes when there is no tab, no
        /// grid, no rows or no matching model.
        /// </summary>
        private void ClearCurrentConfig(DataGridView dgv)
        {
            if (tabControlMain.SelectedTab == null) return;
            if (dgv == null) return;
            if (dgv.Rows.Count == 0) return;
            CMachineModelConfigInformation cm = GetMachineModelConfigInformation(tabControlMain.SelectedTab.Text);
            if (cm == null) return;

            try
            {
                // Rows go from last to first so that removing a row never shifts the rows still to
                // be visited; with three rows, indices 2, 1 and 0 are removed in that order.
                for (int i = dgv.Rows.Count - 1; i >= 0; i--)
                {
                    DeleteDeviceAliasFromHardwareConfig(dgv, cm, (string)dgv.Rows[i].Cells[0].Value, (string)dgv.Rows[i].Cells[3].Value);
                    dgv.Rows.RemoveAt(i);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Appends one new device entry per grid row to the selected tab's model, taking all eight
        /// columns as strings. A null cell makes ToString throw, so the rows after it are not added
        /// and the entries already appended stay.
        /// </summary>
        private void AddConfigInformation(DataGridView dv)
        {
            CMachineModelConfigInformation cm = GetMachineModelConfigInformation(tabControlMain.SelectedTab.Text);
            if (cm == null) return;

            try
            {
                for (int i = 0; i < dv.Rows.Count; i++)
                {
                    CDeviceBaseConfigInformation DeviceInformation = new CDeviceBaseConfigInformation();

                    DeviceInformation.sAliasName = dv.Rows[i].Cells[0].Value.ToString();
                    DeviceInformation.sDeviceInterface = dv.Rows[i].Cells[1].Value.ToString();
                    DeviceInformation.sInterfaceParamter = dv.Rows[i].Cells[2].Value.ToString();
                    DeviceInformation.sChannelNumber = dv.Rows[i].Cells[3].Value.ToString();
                    DeviceInformation.sSeriesName = dv.Rows[i].Cells[4].Value.ToString();
                    DeviceInformation.sParallelName = dv.Rows[i].Cells[5].Value.ToString();
                    DeviceInformation.sSynchronizationName = dv.Rows[i].Cells[6].Value.ToString();
                    DeviceInformation.sAddress = dv.Rows[i].Cells[7].Value.ToString();

                    // Entries are appended in row order, so each row again lines up with the entry
                    // at the same index.
                    cm.lDeviceBaseInforamtionList.Add(DeviceInformation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="filename"></param>
        private bool ImportConfigCSV(DataGridView dv, string filename)
        {
            // Reads a CSV file into the given grid: the header line is skipped, and each further
            // line must split into exactly eight fields. It returns false after showing a message
            // if the file cannot be opened, a line has the wrong field count, or a cell cannot be
            // filled.
            System.IO.FileStream fs = null;
            System.IO.StreamReader sr = null;
            // 导入CSV文件
            try
            {
                // The file is opened read-only and other readers are allowed while it is open.
                fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                // 与 ExportCSV 相同的编码, 非 ASCII 别名才能原样读回
                sr = new System.IO.StreamReader(fs, Encoding.Default);
            }
            catch (Exception ex)
            {
                // An open failure returns before the grid is cleared, so the grid keeps its rows.
                MessageBox.Show(ex.Message);
                return false;
            }
            string strLine = "";
            string[] aryLine = null;
            // Counting starts at 1 for the header, so the first data line is reported as row 2.
            int iRow = 1;
            int iColumn = 0;
            // 在导入之前清除原数据
            dv.Rows.Clear();
            try
            {
                // The header line holds translated column names and is not compared with anything,
                // so files exported under another language still load.
                sr.ReadLine();
                while ((strLine = sr.ReadLine()) != null)
                {
                    // The split that follows breaks the line only at separators followed by an
                    // even number of double quotes up to the end of the line, that is, separators
                    // outside quotes. With ',' as separator, A,RS232,"x,y",1,,,,0 gives eight
                    // fields, because the comma inside "x,y" has one quote after it. Regex.Escape
                    // makes separator characters that are special in a regular expression match
                    // literally.
                    iRow++;
                    // 引号内的分隔符不拆分 (见 CsvValue)
                    aryLine = System.Text.RegularExpressions.Regex.Split(strLine,
                        System.Text.RegularExpressions.Regex.Escape(FIT9000.FsCSV.ToString()) + "(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                    // A line with more or fewer than eight fields stops the import; rows already
                    // read stay in this grid, which the import button uses only as a scratch grid.
                    if (aryLine.Length != 8)
                    {
                        MessageBox.Show(FIT9000.FlanguageList["ImportFail"] + "\r\n" + FIT9000.FlanguageList["IncorrectFileFormat"]);
                        return false;
                    }
                    // Rows.Add() appends an empty row and returns its index, and that row's cells
                    // are then filled one by one.
                    int rIndex = dv.Rows.Add();
                    int j = 0;
                    iColumn = 0;
                    for (int i = 0; i < dv.ColumnCount; i++)
                    {
                        // The column is tracked for the error message; Trim('"') removes the
                        // quotes that CsvValue puts around values containing the separator.
                        iColumn = i;
                        dv.Rows[rIndex].Cells[i].Value = aryLine[j++].Trim('"');
                    }
                }
                // The reader is closed only after every line has been read.
                sr.Close();
            }
            catch (Exception ex)
            {
                // On any read or fill error the grid is emptied, so a partial import is never
                // kept.
                dv.Rows.Clear();
                MessageBox.Show(FIT9000.FlanguageList["ImportFail"] + "---"
                    + FIT9000.FlanguageList["Row"] + "[" + iRow.ToString() + "]"
                    + FIT9000.FlanguageList["Column"] + "[" + iColumn.ToString() + "]"
                    + "\r\n" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 含分隔符的值 (如 RS232 参数 "ASRL1::INSTR,9600,0,8,1") 加双引号, ImportConfigCSV 按引号拆分。
        /// </summary>
        private string CsvValue(object oValue)
        {
            // A value that contains the separator is wrapped in double quotes, which lets the
            // import split stay outside it; a null cell makes ToString throw, which ExportCSV
            // catches.
            string s = oValue.ToString();
            return s.IndexOf(FIT9000.FsCSV) >= 0 ? "\"" + s + "\"" : s;
        }

        /// <summary>
        /// Writes the header row and then one line per row, joined by FIT9000.FsCSV. Values that
        /// contain the separator are quoted by CsvValue. The grid is expected to have 8 columns so
        /// that import accepts the file.
        /// </summary>
        private void ExportCSV(DataGridView dv, string filename)
        {
            try
            {
                // Uses the same encoding as ImportConfigCSV, and the file is overwritten, not
                // appended to.
                using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Default))
                {
                    // 表头
                    StringBuilder sbLine = new StringBuilder();
                    // The header uses the grid's current, translated header texts; the import
                    // skips this line.
                    for (int i = 0; i < dv.ColumnCount; i++)
                    {
                        if (i == dv.ColumnCount - 1)
                            sbLine.Append(dv.Columns[i].HeaderText);
                        else
                            sbLine.Append(dv.Columns[i].HeaderText + FIT9000.FsCSV);
                    }
                    sw.WriteLine(sbLine.ToString());

                    // 数据
                    for (int j = 0; j < dv.Rows.Count; j++)
                    {
                        sbLine.Clear();
                        for (int i = 0; i < dv.ColumnCount; i++)
                        {
                            if (i == dv.ColumnCount - 1)
                                sbLine.Append(CsvValue(dv.Rows[j].Cells[i].Value));
                            else
                                sbLine.Append(CsvValue(dv.Rows[j].Cells[i].Value) + FIT9000.FsCSV);
                        }
                        sw.WriteLine(sbLine.ToString());
                    }
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(FIT9000.FlanguageList["ExportFail"]
                    + "\r\n" + ex.Message);
                return;
            }
            // The finished message appears only when writing completed without an exception.
            MessageBox.Show(FIT9000.FlanguageList["ExportFinished"]);
            return;
        }
        /// <summary>
        /// Exports the selected tab's grid; an empty grid opens no dialog.
        /// </summary>
        private void btnProgramExport_Click(object sender, EventArgs e)
        {
            DataGridView dgv = GetCurrentDataGridView();
            if (dgv == null) return;
            if (dgv.Rows.Count == 0) return;

            SaveFileDialog SaveFile = new SaveFileDialog();
            SaveFile.Filter = "csv files|*.csv";
            SaveFile.FilterIndex = 1;
            SaveFile.RestoreDirectory = true;
            SaveFile.Title = "Export CSV File";// 标题
            if (SaveFile.ShowDialog() == DialogResult.OK)
            {
                string sFileName = SaveFile.FileName;
                // Only a file name ending in CSV, in any case and after trimming, is written; any
                // other name is ignored without a message.
                if (sFileName.Trim().ToUpper().EndsWith("CSV"))
                    ExportCSV(dgv, sFileName);
            }
        }
        /// <summary>
        /// Imports a CSV into the selected tab: the file is read into a scratch grid first, and
        /// only a fully successful read replaces the tab's devices and their group memberships.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            DataGridView dgv = GetCurrentDataGridView();
            if (dgv == null) return;

            // 导入CSV文件
            OpenFileDialog fd = new OpenFileDialog();
            fd.DefaultExt = "csv";
            fd.Filter = "csv files|*.csv";
            fd.Title = "Import CSV File";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is checked for a CSV ending before anything is read.
                string sFileName = fd.FileName;
                // Any other file name leaves the tab as it was.
                if (sFileName.Trim().ToUpper().EndsWith("CSV"))
                {
                    // 先读入同列数的临时表格; 读取成功后才删除本页原有的设备和SPS成员,
                    // 读取失败时本页的配置保持不变
                    DataGridView dgvFile = new DataGridView();
                    // With no user-added rows, the scratch grid's Rows.Count counts only rows read
                    // from the file.
                    dgvFile.AllowUserToAddRows = false;
                    // The scratch grid gets the same column count as the target, eight, so each of
                    // the eight fields lands in a cell.
                    dgvFile.ColumnCount = dgv.ColumnCount;
                    if (ImportConfigCSV(dgvFile, sFileName))
                    {
                        // Removes the old devices from the model and from the groups they belonged
                        // to, keyed by each row's alias and channel, before the new rows arrive.
                        ClearCurrentConfig(dgv);
                        // Empties the grid even when ClearCurrentConfig returned early without
                        // removing rows.
                        dgv.Rows.Clear();
                        foreach (DataGridViewRow row in dgvFile.Rows)
                        {
                            // Copies the cell values row by row into the real grid, keeping the
                            // file order.
                            object[] values = new object[dgvFile.ColumnCount];
                            for (int i = 0; i < values.Length; i++)
                                values[i] = row.Cells[i].Value;
                            dgv.Rows.Add(values);
                        }
                        // New model entries are appended in the same row order, so the row index
                        // to list index mapping holds for the imported rows.
                        AddConfigInformation(dgv);
                        MessageBox.Show(FIT9000.FlanguageList["ImportFinished"]);
                    }
                    // The scratch grid is disposed whether or not the import succeeded.
                    dgvFile.Dispose();
                }
            }
        }
    }
}
