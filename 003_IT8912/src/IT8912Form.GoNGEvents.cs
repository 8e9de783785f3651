using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IT8912
{

    public partial class IT8912Form : Form
    {
        /// <summary>
        /// Clamps the set value in column 3 of every GoNG row to the range allowed for that row's
        /// mode in column 2, writing the limit back as a string. The mode is trimmed and
        /// upper-cased, and rows with an empty mode are skipped. A margin of 0.0001 is allowed past
        /// each limit. With fCurrentRange 30, a CC value of 30.00005 is kept, while 30.001 becomes
        /// "30".
        /// </summary>
        private void AdjustmentGoNGValue()
        {
            // Walks rows by index and only rewrites cells, so the row count does not change during
            // the loop.
            for (int i = 0; i < this.grdGONG.Rows.Count; i++)
            {
                // Column 2 holds the mode code; its Value must be non-null here because ToString
                // is called on it directly.
                string strCellValue = this.grdGONG.Rows[i].Cells[2].Value.ToString().ToUpper().Trim();
                if (strCellValue != "")
                {
                    // Each mode compares column 3 as a double against its own upper limit first,
                    // then its lower limit, so at most one limit is written per row.
                    if (strCellValue == "CC")
                    {
                        // For CC, a value above the current range plus the margin is replaced by
                        // the range itself.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fCurrentRange + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fCurrentRange.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinCurrent - 0.0001))
                        {
                            // For CC, a value below the minimum current minus the margin is raised
                            // to that minimum.
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinCurrent.ToString();
                        }
                    }
                    else if (strCellValue == "CV")
                    {
                        // CV is bounded by the voltage range and the minimum voltage.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fVoltageRange + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fVoltageRange.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinVoltage - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinVoltage.ToString();
                        }
                    }
                    else if (strCellValue == "CR")
                    {
                        // CR is bounded by the resistance limits.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fMaxRes + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMaxRes.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinRes - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinRes.ToString();
                        }
                    }
                    else if (strCellValue == "CW")
                    {
                        // CW is bounded by the power range and the minimum power.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fPowerRange + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fPowerRange.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinPower - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinPower.ToString();
                        }
                    }
                    else if (strCellValue == "LV")
                    {
                        // LV is bounded by the LED voltage limits.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fMaxLedVolt + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMaxLedVolt.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinLedVolt - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinLedVolt.ToString();
                        }
                    }
                    else if (strCellValue == "LA")
                    {
                        // LA is bounded by the LED current limits.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fMaxLedCurr + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMaxLedCurr.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinLedCurr - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinLedCurr.ToString();
                        }
                    }
                    else if (strCellValue == "LC")
                    {
                        // LC is bounded by the LED coefficient limits. Any other mode code leaves
                        // column 3 untouched.
                        if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) > (FcMaxMinValue.fMaxLedCoef + 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMaxLedCoef.ToString();
                        }
                        else if (Convert.ToDouble(grdGONG.Rows[i].Cells[3].Value.ToString()) < (FcMaxMinValue.fMinLedCoef - 0.0001))
                        {
                            this.grdGONG.Rows[i].Cells[3].Value = FcMaxMinValue.fMinLedCoef.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the GoNG grid with rows read from a chosen CSV file. After a successful import,
        /// the rows are sorted and then clamped to their mode ranges.
        /// </summary>
        private void btnGoNGImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.DefaultExt = "csv";
            fileDialog.Filter = "csv files|*.csv";
            fileDialog.Title = "Import CSV File";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string sFilePathName = fileDialog.FileName;
                // The extension test is case-insensitive because the name is upper-cased first, so
                // "data.Csv" passes.
                if (sFilePathName.Trim().ToUpper().EndsWith("CSV"))
                {
                    // The grid is emptied before importing, so a failed import leaves whatever
                    // ImportGONGCSV managed to add and nothing from before.
                    this.grdGONG.Rows.Clear();
                    if (ImportGONGCSV(this.grdGONG, sFilePathName))
                    {
                        // Column 9 is blanked on every imported row, so values carried in the file
                        // for that column are discarded.
                        for (int i = 0; i < this.grdGONG.Rows.Count; i++)
                        {
                            this.grdGONG.Rows[i].Cells[9].Value = "";
                        }
                        // Sorting runs before clamping, so clamping works on the final row order.
                        this.SortGoNG();
                        this.AdjustmentGoNGValue();
                        MessageBox.Show(FlanguageList["ImportFinished"]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the GoNG grid to a CSV file. Nothing happens when the grid has no rows.
        /// </summary>
        private void btnGoNGExport_Click(object sender, EventArgs e)
        {
            if (this.grdGONG.Rows.Count == 0)
            {
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "csv files|*.csv";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Export CSV File";

            if (DialogResult.OK == saveDialog.ShowDialog())
            {
                string sFilePathName = saveDialog.FileName;
                // A chosen name that does not end in CSV, in any letter case, is silently ignored.
                if (sFilePathName.Trim().ToUpper().EndsWith("CSV"))
                {
                    // The third argument is passed as true for both GoNG and battery exports.
                    ExportCSV(this.grdGONG, sFilePathName, true);
                }
            }
        }

        /// <summary>
        /// Toggles GoNG testing between running and stopped, using the button's color table as the
        /// state flag: Flat means running. The grid data is saved first, whatever the new state.
        /// </summary>
        private void btnGONGRun_Click(object sender, EventArgs e)
        {
            this.SaveGONGData();
            // Currently running, so switch to stopped: restore the orange look and the "Run"
            // caption, unlock the form and close the worker thread.
            if (btnGONGRun.ColorTable == DevComponents.DotNetBar.eButtonColor.Flat)
            {
                btnGONGRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                btnGONGRun.Text = FlanguageList["Run"];
                this.SetGoNGRunFormStatue(false);
                this.CloseGoNGThread();
            }
            else
            {
                // Currently stopped, so switch to running: show "Stop", lock the form for the run
                // and start the worker.
                btnGONGRun.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
                btnGONGRun.Text = FlanguageList["Stop"];
                this.SetGoNGRunFormStatue(true);
                // A worker is only created when the field is null. If the previous thread
                // reference is still held, no new thread starts.
                if (FGONGThread == null)
                {
                    // The worker receives the GoNG data list as its start parameter rather than
                    // reading the grid.
                    FGONGThread = new Thread(new ParameterizedThreadStart(GoNGThread));
                    // As a background thread it does not keep the process alive when the form
                    // exits.
                    FGONGThread.IsBackground = true;
                    FGONGThread.Start(FcSetParamterData.lGoNGDataList);
                }
            }
        }

        /// <summary>
        /// Opens the voltage plot's context menu at the click point when the event reports button
        /// code 2. Other buttons fall through to the plot's own handling.
        /// </summary>
        private void pltVoltage_OnMouseDown(object sender, AxiPlotLibrary.IiPlotXEvents_OnMouseDownEvent e)
        {
            if (e.button == 2)
            {
                popVoltageMenu.Show(pltVoltage, e.x, e.y);
            }
        }

        /// <summary>
        /// Same as the voltage handler, but for the current plot and its menu.
        /// </summary>
        private void pltCurrent_OnMouseDown(object sender, AxiPlotLibrary.IiPlotXEvents_OnMouseDownEvent e)
        {
            if (e.button == 2)
            {
                popCurrentMenu.Show(pltCurrent, e.x, e.y);
            }
        }

        /// <summary>
        /// Each voltage menu item forwards to the matching button on the plot's first toolbar.
        /// </summary>
        private void popResume_Click(object sender, EventArgs e)
        {
            pltVoltage.get_ToolBar(0).DoButtonClickResume();
        }

        private void popZoomOut_Click(object sender, EventArgs e)
        {
            pltVoltage.get_ToolBar(0).DoButtonClickZoomOut();
        }

        private void popZoomIn_Click(object sender, EventArgs e)
        {
            pltVoltage.get_ToolBar(0).DoButtonClickZoomIn();
        }

        /// <summary>
        /// The check mark is flipped locally on each click and is not read back from the toolbar,
        /// so the two can only stay in step while every toggle goes through this item.
        /// </summary>
        private void popPartialZoom_Click(object sender, EventArgs e)
        {
            popPartialZoom.Checked = !popPartialZoom.Checked;
            pltVoltage.get_ToolBar(0).DoButtonClickZoomBox();
        }

        /// <summary>
        /// The current plot's menu items mirror the voltage plot's items, but act on pltCurrent's
        /// first toolbar.
        /// </summary>
        private void popCurrentMenuResume_Click(object sender, EventArgs e)
        {
            pltCurrent.get_ToolBar(0).DoButtonClickResume();
        }

        private void popCurrentMenuZoomOut_Click(object sender, EventArgs e)
        {
            pltCurrent.get_ToolBar(0).DoButtonClickZoomOut();
        }

        private void popCurrentMenuZoomIn_Click(object sender, EventArgs e)
        {
            pltCurrent.get_ToolBar(0).DoButtonClickZoomIn();
        }

        /// <summary>
        /// Like the voltage zoom box, the menu check mark is toggled independently of the toolbar's
        /// own state.
        /// </summary>
        private void popCurrentMenuZoomBox_Click(object sender, EventArgs e)
        {
            popCurrentMenuZoomBox.Checked = !popCurrentMenuZoomBox.Checked;
            pltCurrent.get_ToolBar(0).DoButtonClickZoomBox();
        }

        /// <summary>
        /// Rejects edits to column 3 that are empty or outside the range for the row's mode.
        /// Setting e.Cancel keeps the user in the cell until the value is acceptable.
        /// </summary>
        private void grdGONG_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            float fTemp = 0;
            // Only the set-value column is validated; other columns pass unchecked.
            if (e.ColumnIndex == 3)
            {
                // The mode is compared exactly as stored, without trimming or upper-casing, unlike
                // AdjustmentGoNGValue.
                if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "CV")
                {
                    // FormattedValue is the text being committed, not the value still stored in
                    // the cell.
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // The text is parsed as a double with the current culture and then narrowed to
                    // float before the range test.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    // The margin here is 0.00001, ten times tighter than the 0.0001 used when
                    // clamping imported rows. With fVoltageRange 60, the value 60.000005 passes
                    // and 60.0001 is rejected.
                    if (fTemp > (FcMaxMinValue.fVoltageRange + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinVoltage - 0.00001))
                    {
                        // The message shows the accepted range as "[min-max]" after the localized
                        // prefix.
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinVoltage.ToString() + "-" + FcMaxMinValue.fVoltageRange.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "CC")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // CC uses the current range and the minimum current.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fCurrentRange + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinCurrent - 0.00001))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinCurrent.ToString() + "-" + FcMaxMinValue.fCurrentRange.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "CR")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fMaxRes) ||
                        fTemp < (FcMaxMinValue.fMinRes))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinRes.ToString() + "-" + FcMaxMinValue.fMaxRes.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "CW")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // CW uses the power range and the minimum power.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fPowerRange + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinPower - 0.00001))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinPower.ToString() + "-" + FcMaxMinValue.fPowerRange.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "LV")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // LV uses the LED voltage limits.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fMaxLedVolt + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinLedVolt - 0.00001))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinLedVolt.ToString() + "-" + FcMaxMinValue.fMaxLedVolt.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "LA")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // LA uses the LED current limits.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fMaxLedCurr + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinLedCurr - 0.00001))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinLedCurr.ToString() + "-" + FcMaxMinValue.fMaxLedCurr.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
                else if (grdGONG.Rows[e.RowIndex].Cells[2].Value.ToString() == "LC")
                {
                    string sTemp = e.FormattedValue.ToString();
                    if (sTemp == "")
                    {
                        MessageBox.Show(FlanguageList["ValueCanNotBeEmpty"]);
                        e.Cancel = true;
                        return;
                    }
                    // LC uses the LED coefficient limits.
                    fTemp = (float)Convert.ToDouble(sTemp);
                    if (fTemp > (FcMaxMinValue.fMaxLedCoef + 0.00001) ||
                        fTemp < (FcMaxMinValue.fMinLedCoef - 0.00001))
                    {
                        MessageBox.Show(FlanguageList["ValueRange"] + "[" + FcMaxMinValue.fMinLedCoef.ToString() + "-" + FcMaxMinValue.fMaxLedCoef.ToString() + "]");
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Closing the window delegates all shutdown work to CloseForm.
        /// </summary>
        private void IT8912Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.CloseForm();
        }

        /// <summary>
        /// Unhooks the mode-change handler when the editing combo box loses focus. Because the grid
        /// reuses its editing control, leaving the handler attached would make it fire for later
        /// edits too.
        /// </summary>
        public void GoNGModeCombox_Leave(object sender, EventArgs e)
        {
            (sender as ComboBox).SelectedIndexChanged -= GoNGModeComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Clamps the current row's set value to the range of the mode just picked in the editing
        /// combo box. Attaching Leave here pairs each subscription made in
        /// grdGONG_EditingControlShowing with a later removal.
        /// </summary>
        public void GoNGModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combox = (sender as ComboBox);
            combox.Leave += GoNGModeCombox_Leave;
            try
            {
                // A null selection, or no current row, skips clamping, but the short pause below
                // still runs when only the selection is null.
                if (combox.SelectedItem != null)
                {
                    if (grdGONG.CurrentRow == null)
                    {
                        return;
                    }
                    int iRow = grdGONG.CurrentRow.Index;
                    double dValue = 0;
                    string sValue = "";
                    // The mode comes from the combo box text, which is the new choice, not the
                    // value already committed to column 2.
                    string sMode = combox.Text;
                    if (sMode == "CV")
                    {
                        // An empty set value is left alone; otherwise it is parsed and clamped
                        // with no tolerance margin. For CV with fVoltageRange 60, a value of 75
                        // becomes 60.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fVoltageRange)
                            {
                                // Unlike AdjustmentGoNGValue, the limit is stored as a number
                                // rather than a string.
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fVoltageRange;
                            }
                            else if (dValue < FcMaxMinValue.fMinVoltage)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinVoltage;
                            }
                        }
                    }
                    else if (sMode == "CC")
                    {
                        // CC clamps to the current range and the minimum current.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fCurrentRange)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fCurrentRange;
                            }
                            else if (dValue < FcMaxMinValue.fMinCurrent)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinCurrent;
                            }
                        }
                    }
                    else if (sMode == "CR")
                    {
                        // CR clamps to the resistance limits.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fMaxRes)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMaxRes;
                            }
                            else if (dValue < FcMaxMinValue.fMinRes)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinRes;
                            }
                        }
                    }
                    else if (sMode == "CW")
                    {
                        // CW clamps to the power range and the minimum power.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fPowerRange)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fPowerRange;
                            }
                            else if (dValue < FcMaxMinValue.fMinPower)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinPower;
                            }
                        }
                    }
                    else if (sMode == "LV")
                    {
                        // LV clamps to the LED voltage limits.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fMaxLedVolt)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMaxLedVolt;
                            }
                            else if (dValue < FcMaxMinValue.fMinLedVolt)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinLedVolt;
                            }
                        }
                    }
                    else if (sMode == "LA")
                    {
                        // LA clamps to the LED current limits.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fMaxLedCurr)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMaxLedCurr;
                            }
                            else if (dValue < FcMaxMinValue.fMinLedCurr)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinLedCurr;
                            }
                        }
                    }
                    else if (sMode == "LC")
                    {
                        // LC clamps to the LED coefficient limits.
                        sValue = grdGONG.Rows[iRow].Cells[3].Value.ToString();
                        if (sValue != "")
                        {
                            dValue = Convert.ToDouble(sValue);
                            if (dValue > FcMaxMinValue.fMaxLedCoef)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMaxLedCoef;
                            }
                            else if (dValue < FcMaxMinValue.fMinLedCoef)
                            {
                                grdGONG.Rows[iRow].Cells[3].Value = FcMaxMinValue.fMinLedCoef;
                            }
                        }
                    }
                }
                // Blocks the UI thread for 100 ms after every selection change.
                Thread.Sleep(100);
            }
            catch (Exception oe)
            {
                // Parse failures and other errors are reported in a message box, and the cell
                // keeps its value.
                MessageBox.Show(oe.Message);
            }
        }

        /// <summary>
        /// Hooks the mode-change handler onto the combo box the grid shows when a column 2 cell
        /// enters edit mode.
        /// </summary>
        private void grdGONG_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView datagridview = sender as DataGridView;
            // Column 2 is the mode column. The cast below expects its editor to be a ComboBox.
            if (datagridview.CurrentCell.RowIndex != -1 && datagridview.CurrentCell.ColumnIndex == 2)
            {
                ComboBox combox = e.Control as ComboBox;
                combox.SelectedIndexChanged += GoNGModeComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Clears the device's protection state after first turning the input off and, when remote
        /// sense is active, turning sense off. The whole sequence holds the shared session lock so
        /// no other device I/O interleaves.
        /// </summary>
        private void btnClearProtect_Click(object sender, EventArgs e)
        {
            try
            {
                // The lock is a wait handle shared through GlobalVariable. The finally block
                // always signals it again, even if a call throws.
                GlobalVariable.LockSession.WaitOne();
                IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "0");
                // FbInitSet is raised only while the switch is changed in code, then dropped
                // straight away, so the UI update can be told apart from a user toggle.
                FbInitSet = true;
                switchInputOnOff.Active = false;
                FbInitSet = false;
                // Sense is turned off only when the ledRRV indicator is lit.
                if (this.ledRRV.Active == true)
                {
                    IteVirtualLayerClass.IteLoad_SetRemoteSense(FiHardwareAddr, "0");
                    FbInitSet = true;
                    switchSenseOnOff.Active = false;
                    FbInitSet = false;
                }
                // The protection clear command is sent last, after input and sense are off.
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "PROT:CLE");
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }

        /// <summary>
        /// Fills grdProgram from the device's list settings, optionally recalling list file iIndex
        /// first. It returns false on any failed call or exception. Device replies are read into a
        /// 255-byte buffer that is zeroed before each read and then stripped of NULs and
        /// whitespace.
        /// </summary>
        private bool LoadListFileIndex(int iIndex, bool bLoad)
        {
            try
            {
                byte[] ReadDataByte = new byte[255];
                // The session lock is taken for all device reads. The finally block releases it
                // and hides the progress bar on every exit, including the early returns.
                GlobalVariable.LockSession.WaitOne();
                if (bLoad)
                {
                    // A recall status of 0 counts as failure. When bLoad is false, the settings
                    // already on the device are read.
                    if (IteVirtualLayerClass.IteLoad_SetListRecall(FiHardwareAddr, iIndex.ToString()) == 0)
                    {
                        return false;
                    }
                }
                Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                // If the rate query does not return 1, both rate buttons are left as they were. A
                // reply of "0" selects high rate, and any other reply selects low rate.
                if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:SLOW?", ReadDataByte) == 1)
                {
                    if (Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim() == "0")
                    {
                        this.rdbListHighRate.Checked = true;
                    }
                    else
                    {
                        this.rdbListLowRate.Checked = true;
                    }
                }
                Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                // The repeat count selects a mode. 1 means once, and 65535 means repeat. Any other
                // count, such as 5, selects custom and puts 5 into edtRunTimes.
                if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:COUN?", ReadDataByte) == 0)
                {
                    return false;
                }
                string sValue = Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim();
                int iCount = Convert.ToInt32(sValue);
                if (iCount == 1)
                {
                    this.rdbRunTimesOnce.Checked = true;
                }
                else if (iCount == 65535)
                {
                    this.rdbRunTimesRepeat.Checked = true;
                }
                else
                {
                    this.rdbRunTimesCustom.Checked = true;
                    this.edtRunTimes.Value = iCount;
                }
                Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                // The step count sets the progress bar maximum and the loop bound. Steps are
                // numbered from 1 in the queries.
                if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:STEP?", ReadDataByte) == 0)
                {
                    return false;
                }
                sValue = Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim();
                int iStep = Convert.ToInt32(sValue);
                this.pgbDownList.Visible = true;
                this.pgbDownList.Value = 0;
                this.pgbDownList.Maximum = iStep;
                for (int i = 1; i <= iStep; i++)
                {
                    // The row is added before its reads, so a failure partway through leaves
                    // earlier and partial rows in the grid for the caller to clear.
                    int iRow = this.grdProgram.Rows.Add();
                    Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                    if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:LEV? " + i.ToString(), ReadDataByte) == 0)
                    {
                        return false;
                    }
                    sValue = Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim();
                    // The device reply uses '.', which is swapped for the local decimal separator
                    // before parsing. With FsDecimalPoint "," the reply "1.5" becomes "1,5".
                    sValue = sValue.Replace(".", FsDecimalPoint);
                    double dValue = Convert.ToDouble(sValue);
                    // The level is clamped to the current limits. An in-range value is stored as
                    // the localized text, and an out-of-range one as the numeric limit.
                    if (dValue > FcMaxMinValue.fMaxCurrent)
                    {
                        this.grdProgram.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMaxCurrent;
                    }
                    else if (dValue < FcMaxMinValue.fMinCurrent)
                    {
                        this.grdProgram.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMinCurrent;
                    }
                    else
                    {
                        this.grdProgram.Rows[iRow].Cells[1].Value = sValue;
                    }

                    Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                    // The step width is clamped to the transient current width limits.
                    if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:WID? " + i.ToString(), ReadDataByte) == 0)
                    {
                        return false;
                    }
                    sValue = Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim();
                    sValue = sValue.Replace(".", FsDecimalPoint);
                    dValue = Convert.ToDouble(sValue);
                    if (dValue > FcMaxMinValue.fTranCurrentMaxWidth)
                    {
                        this.grdProgram.Rows[iRow].Cells[2].Value = FcMaxMinValue.fTranCurrentMaxWidth;
                    }
                    else if (dValue < FcMaxMinValue.fTranCurrentMinWidth)
                    {
                        this.grdProgram.Rows[iRow].Cells[2].Value = FcMaxMinValue.fTranCurrentMinWidth;
                    }
                    else
                    {
                        this.grdProgram.Rows[iRow].Cells[2].Value = sValue;
                    }
                    // Column 3 is filled with the fixed text "S" for every loaded step.
                    this.grdProgram.Rows[iRow].Cells[3].Value = "S";

                    Array.Clear(ReadDataByte, 0, ReadDataByte.Length);
                    // The slew value is clamped to the positive current slew limits.
                    if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:SLEW? " + i.ToString(), ReadDataByte) == 0)
                    {
                        return false;
                    }
                    sValue = Encoding.Default.GetString(ReadDataByte, 0, 255).Trim('\0').Trim();
                    sValue = sValue.Replace(".", FsDecimalPoint);
                    dValue = Convert.ToDouble(sValue);
                    if (dValue > FcMaxMinValue.fMaxCurrSlewPos)
                    {
                        this.grdProgram.Rows[iRow].Cells[4].Value = FcMaxMinValue.fMaxCurrSlewPos;
                    }
                    else if (dValue < FcMaxMinValue.fMinCurrSlewPos)
                    {
                        this.grdProgram.Rows[iRow].Cells[4].Value = FcMaxMinValue.fMinCurrSlewPos;
                    }
                    else
                    {
                        this.grdProgram.Rows[iRow].Cells[4].Value = sValue;
                    }
                    this.pgbDownList.Value = i;
                }
                // Sorting runs only after every step has loaded successfully.
                this.SortProgram();
            }
            catch
            {
                return false;
            }
            finally
            {
                this.pgbDownList.Visible = false;
                GlobalVariable.LockSession.Set();
            }
            return true;
        }

        /// <summary>
        /// Loads the list file chosen in the combo box into an emptied program grid and reports the
        /// outcome.
        /// </summary>
        private void btnListLoad_Click(object sender, EventArgs e)
        {
            this.grdProgram.Rows.Clear();
            // Combo box positions start at 0 while the file indices sent to the device start at 1,
            // so the first entry loads file 1.
            if (this.LoadListFileIndex(this.cbxListFileIndex.SelectedIndex + 1, true) == false)
            {
                MessageBox.Show(FlanguageList["LoadFail"]);
                // On failure the grid is cleared again, discarding any rows loaded before the
                // error.
                this.grdProgram.Rows.Clear();
                return;
            }
            MessageBox.Show(FlanguageList["LoadFinished"]);
        }

        /// <summary>
        /// Appends a row and then sorts the battery grid.
        /// </summary>
        private void btnBatteryAdd_Click(object sender, EventArgs e)
        {
            this.BatteryAddRow();
            this.SortBattery();
        }

        private void btnBatteryInsert_Click(object sender, EventArgs e)
        {
            // With no current row, insert falls back to appending at the end.
            if (this.grdBattery.CurrentRow == null)
            {
                this.BatteryAddRow();
                this.SortBattery();
                return;
            }
            int iRow = this.grdBattery.CurrentRow.Index;
            // The new row goes at the current row's index, so the selected row and those below it
            // move down by one.
            this.grdBattery.Rows.Insert(iRow, 1);
            // The new row takes the maximum for whichever mode button is MagentaWithBackground; if
            // none is, column 1 stays empty. Column 2 defaults to 60.
            if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                this.grdBattery.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMaxCurrent;
            }
            else if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                this.grdBattery.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMaxVoltage;
            }
            else if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                this.grdBattery.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMaxRes;
            }
            else if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                this.grdBattery.Rows[iRow].Cells[1].Value = FcMaxMinValue.fMaxPower;
            }
            this.grdBattery.Rows[iRow].Cells[2].Value = 60;
            this.SortBattery();
        }
        /// <summary>
        /// Removes the current battery row, then sorts the remaining rows.
        /// </summary>
        private void btnBatteryDelete_Click(object sender, EventArgs e)
        {
            if (this.grdBattery.CurrentRow == null)
            {
                return;
            }
            int iRow = this.grdBattery.CurrentRow.Index;
            if (iRow < 0)
            {
                return;
            }
            this.grdBattery.Rows.RemoveAt(iRow);
            this.SortBattery();
        }

        /// <summary>
        /// Replaces the battery grid with rows from a chosen CSV, then sorts and clamps them.
        /// </summary>
        private void btnBatteryImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.DefaultExt = "csv";
            fileDialog.Filter = "csv files|*.csv";
            fileDialog.Title = "Import CSV File";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // The grid is emptied as soon as a file is picked, before the extension check, so
                // even a rejected name leaves it empty.
                this.grdBattery.Rows.Clear();
                string sFilePathName = fileDialog.FileName;
                if (sFilePathName.Trim().ToUpper().EndsWith("CSV"))
                {
                    if (ImportBatteryCSV(this.grdBattery, sFilePathName))
                    {
                        this.SortBattery();
                        this.AdjustmentBatteryValue();
                        MessageBox.Show(FlanguageList["ImportFinished"]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the battery grid to a CSV file, with the same empty-grid and extension rules as
        /// the GoNG export.
        /// </summary>
        private void btnBatteryExport_Click(object sender, EventArgs e)
        {
            if (this.grdBattery.Rows.Count == 0)
            {
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "csv files|*.csv";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Export CSV File";

            if (DialogResult.OK == saveDialog.ShowDialog())
            {
                string sFilePathName = saveDialog.FileName;
                if (sFilePathName.Trim().ToUpper().EndsWith("CSV"))
                {
                    ExportCSV(this.grdBattery, sFilePathName, true);
                }
            }
        }

        /// <summary>
        /// Prepares a Jet OLE DB connection to DB\BatteryDB.mdb under the application folder. The
        /// connection is only created here; the table methods open it when needed.
        /// </summary>
        private void LinkToAccessDatabase()
        {
            string path = Application.StartupPath + "\\DB\\BatteryDB.mdb";
            // When the file is missing, FcnDatabaseLink is not assigned, and the table methods
            // then return false.
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            try
            {
                string sConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
                this.FcnDatabaseLink = new OleDbConnection(sConnectionString);
            }
            catch
            {
                MessageBox.Show(FlanguageList["DatabaseLinkFail"]);
            }
        }

        /// <summary>
        /// Reports whether a table exists by running a select on it and treating any error as
        /// absence. The connection is closed again afterwards if it is open.
        /// </summary>
        public bool isTableExists(string sTableName)
        {
            bool result = false;
            if (this.FcnDatabaseLink == null)
            {
                return result;
            }
            try
            {
                // Closing brackets in the name are doubled to keep it inside the bracket quoting.
                // "a]b" becomes "[a]]b]".
                string sql = "select * from [" + sTableName.Replace("]", "]]") + "]";
                if (this.FcnDatabaseLink.State == ConnectionState.Closed)
                {
                    this.FcnDatabaseLink.Open();
                }
                OleDbCommand cmd = new OleDbCommand(sql, this.FcnDatabaseLink);
                // Only success matters, so the reader is closed without reading rows.
                cmd.ExecuteReader().Close();
                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
                if (this.FcnDatabaseLink.State == ConnectionState.Open)
                {
                    this.FcnDatabaseLink.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a table, where sql is the column definition list placed inside the parentheses.
        /// Errors are shown in a message box and give false.
        /// </summary>
        public bool CreateTable(string sTableName, string sql)
        {
            try
            {
                if (this.FcnDatabaseLink == null)
                {
                    return false;
                }
                // For name "Cell" and sql "ID INT, V DOUBLE", the statement becomes "CREATE TABLE
                // [Cell](ID INT, V DOUBLE)".
                sql = "CREATE TABLE [" + sTableName.Replace("]", "]]") + "](" + sql + ")";
                if (this.FcnDatabaseLink.State == ConnectionState.Closed)
                {
                    this.FcnDatabaseLink.Open();
                }
                OleDbCommand cmd = new OleDbCommand(sql, this.FcnDatabaseLink);
                cmd.ExecuteNonQuery();
            }
            catch (Exception oe)
            {
                MessageBox.Show(oe.Message);
                return false;
            }
            finally
            {
                // The connection is closed if it was opened, so each table method leaves it
                // closed.
                if (this.FcnDatabaseLink.State == ConnectionState.Open)
                {
                    this.FcnDatabaseLink.Close();
                }
            }
            return true;
        }
    }
}
