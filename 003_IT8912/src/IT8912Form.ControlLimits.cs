/*
 * Sets the limits, precision and unit labels of the setting knob, the range field and the table
 * columns from whichever operation mode button is highlighted, and moves table data between grids
 * and CSV files. SetControlParamterRange reads the mode from the button colour that
 * ClearOperationModeStatue resets, then copies bounds from FcMaxMinValue into the controls. It
 * calls SetGridColumnParamterRange for the grid columns and SetInterfaceParamter with a mode index
 * from 0 to 6. The two importers skip a title line, split lines on FsCSV and fill grid columns
 * from index 1 on. The exporter writes the header texts and then the cell values in the same
 * order, and SetOnLineMode switches which controls can be used depending on its flag.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace IT8912
{
    public partial class IT8912Form : System.Windows.Forms.Form
    {
		#region IT8912FormFunction
        #region Private
        /// <summary>
        /// Applies one max/min pair to the level, scan, program and battery columns, so values
        /// typed into the tables stay within the active mode's bounds. The scan step column is the
        /// exception: its minimum is fixed at 0.0001 instead of fMin, so in every mode the step
        /// stays above zero.
        /// </summary>
        private void SetGridColumnParamterRange(double fMax,double fMin)
        {
            colLevelA.MaxValue = fMax; colLevelA.MinValue = fMin;
            colLevelB.MaxValue = fMax; colLevelB.MinValue = fMin;

            colSCanStart.MaxValue = fMax; colSCanStart.MinValue = fMin;
            colSCanStep.MaxValue = fMax;colSCanStep.MinValue = 0.0001;
            colSCanStop.MaxValue = fMax;colSCanStop.MinValue = fMin;
            
            colProgramValue.MaxValue = fMax;colProgramValue.MinValue = fMin;
            colBatteryValue.MaxValue = fMax;colBatteryValue.MinValue = fMin;
        }

        /// <summary>
        /// The active mode is read from which mode button has the MagentaWithBackground color table, so
        /// ClearOperationModeStatue must reset all buttons before one is marked, or an earlier
        /// branch in this chain can win. Each branch sets knob precision, limits and position, the
        /// range field, the transition width limits, the table limits and the unit suffixes for
        /// that mode.
        /// </summary>
        private void SetControlParamterRange()
        {
            
            // When FbSingle is set, this is the baseline for every mode: the list groups are
            // disabled and the battery tab is shown. The CC branch enables the list groups again,
            // and the CV and LED branches hide the tab. CR and CW leave the tab visible.
            if(FbSingle)
            {
                
                this.grpListSaveArea.Enabled = false;
                this.grpListRate.Enabled = false;
                this.tabBattery.Visible = true;
            }

            // Baseline for all modes: trigger rate is off and the scan and program panels are on.
            // CC turns trigger rate back on, and the three LED branches turn both panels off.
            this.grpTriggerRate.Enabled = false;
            this.panScanControl.Enabled = true;
            this.panProgramControl.Enabled = true;           
            
            if (this.btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                if(FbSingle)
                {
                    this.grpListSaveArea.Enabled = true;
                    this.grpListRate.Enabled = true;
                }

                this.grpTriggerRate.Enabled = true;

                // The range button and field are changed only while btnGONGRun shows the localized
                // "Run" text. They are then disabled while the short switch is active. With any
                // other button text they keep their current enabled state.
                if (this.btnGONGRun.Text == FlanguageList["Run"])
                {
                    this.btnSetRange.Enabled = !this.switchShortOnOff.Active;
                    this.edtSetRange.Enabled = !this.switchShortOnOff.Active;
                }

                // Precision and bounds are written before Position, so the stored set point is
                // assigned to a knob that already carries this mode's limits.
                this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iAPric;
                this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iAPric;
                this.knobSetValue.PositionMax = FcMaxMinValue.fMaxCurrent;
                this.knobSetValue.PositionMin = FcMaxMinValue.fMinCurrent;
                this.knobSetValue.Position = FcMaxMinValue.fSetCurrent;
                this.edtSetRange.ValueMax = FcMaxMinValue.fCurrRangeMax;
                this.edtSetRange.ValueMin = FcMaxMinValue.fCurrRangeMin;
                this.edtSetRange.Value = FcMaxMinValue.fCurrentRange;

                this.colWidthA.MaxValue = FcMaxMinValue.fTranCurrentMaxWidth;
                this.colWidthB.MaxValue = FcMaxMinValue.fTranCurrentMaxWidth;
                this.colWidthA.MinValue = FcMaxMinValue.fTranCurrentMinWidth;
                this.colWidthB.MinValue = FcMaxMinValue.fTranCurrentMinWidth;

                // "N" plus the precision gives a numeric format string. For example, an iAPric of
                // 3 gives "N3", so battery values show three decimals.
                colBatteryValue.DisplayFormat = "N" + FcMaxMinValue.iAPric.ToString();
                // The grid columns get the same current bounds as the knob. SetInterfaceParamter
                // receives 0 here; the other branches pass 1 for CV, 2 for CR, 3 for CW and 4 to 6
                // for the LED modes.
                SetGridColumnParamterRange(FcMaxMinValue.fMaxCurrent, FcMaxMinValue.fMinCurrent);
                SetInterfaceParamter(0);

                this.btnProgramDownLoad.Visible = true;

                // Columns 0, 2, 3 and 5 of grdTransition are relabelled with the localized name
                // plus this mode's unit. Columns 1 and 4 are not touched here.
                grdTransition.Columns[0].HeaderText = FlanguageList["LevelA"] + "(A)";
                grdTransition.Columns[2].HeaderText = FlanguageList["SlewA"] + "(A/uS)";
                grdTransition.Columns[3].HeaderText = FlanguageList["LevelB"] + "(A)";
                grdTransition.Columns[5].HeaderText = FlanguageList["SlewB"] + "(A/uS)";
            }
            else if (this.btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                // CV hides the battery tab. The CC and CW branches leave its visibility as the
                // baseline above set it.
                this.tabBattery.Visible = false;

                if (this.btnGONGRun.Text == FlanguageList["Run"])
                {
                    this.btnSetRange.Enabled = !this.switchShortOnOff.Active;
                    this.edtSetRange.Enabled = !this.switchShortOnOff.Active;
                }

                this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iVPric;
                this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iVPric;
                this.knobSetValue.PositionMax = FcMaxMinValue.fMaxVoltage;
                this.knobSetValue.PositionMin = FcMaxMinValue.fMinVoltage;
                this.knobSetValue.Position = FcMaxMinValue.fSetVoltage;
                this.edtSetRange.ValueMax = FcMaxMinValue.fVoltRangeMax;
                this.edtSetRange.ValueMin = FcMaxMinValue.fVoltRangeMin;
                this.edtSetRange.Value = FcMaxMinValue.fVoltageRange;

                this.colWidthA.MaxValue = FcMaxMinValue.fTranVoltageMaxWidth;
                this.colWidthB.MaxValue = FcMaxMinValue.fTranVoltageMaxWidth;
                this.colWidthA.MinValue = FcMaxMinValue.fTranVoltageMinWidth;
                this.colWidthB.MinValue = FcMaxMinValue.fTranVoltageMinWidth;

                colBatteryValue.DisplayFormat = "N" + FcMaxMinValue.iVPric.ToString();
                SetGridColumnParamterRange(FcMaxMinValue.fMaxVoltage, FcMaxMinValue.fMinVoltage);
                SetInterfaceParamter(1);

                // The program download button is shown only in the CC branch. The CV, CR and CW
                // branches hide it, and the LED branches leave it as it was.
                this.btnProgramDownLoad.Visible = false;

                grdTransition.Columns[0].HeaderText = FlanguageList["LevelA"] + "(V)";
                grdTransition.Columns[2].HeaderText = FlanguageList["SlewA"] + "(V/uS)";
                grdTransition.Columns[3].HeaderText = FlanguageList["LevelB"] + "(V)";
                grdTransition.Columns[5].HeaderText = FlanguageList["SlewB"] + "(V/uS)";
            }
            else if (this.btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                // CR has two sub-settings. rdbCRValue uses the resistance precision and bounds.
                // rdbCRVD uses the voltage precision and bounds, with fSetCRVD as the position. If
                // neither is checked, the knob and range field keep what the previous mode left in
                // them.
                if (this.rdbCRValue.Checked)
                {
                    this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iRPric;
                    this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iRPric;
                    this.knobSetValue.PositionMax = FcMaxMinValue.fMaxRes;
                    this.knobSetValue.PositionMin = FcMaxMinValue.fMinRes;
                    this.knobSetValue.Position  = FcMaxMinValue.fSetRes;
                    this.edtSetRange.ValueMax = FcMaxMinValue.fResRangeMax;
                    this.edtSetRange.ValueMin = FcMaxMinValue.fResRangeMin;
                    this.edtSetRange.Value = FcMaxMinValue.fResRange;
                }
                else if (this.rdbCRVD.Checked)
                {
                    this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iVPric;
                    this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iVPric;
                    this.knobSetValue.PositionMax = FcMaxMinValue.fMaxVoltage;
                    this.knobSetValue.PositionMin = FcMaxMinValue.fMinVoltage;
                    this.knobSetValue.Position = FcMaxMinValue.fSetCRVD;
                    this.edtSetRange.ValueMax = FcMaxMinValue.fVoltRangeMax;
                    this.edtSetRange.ValueMin = FcMaxMinValue.fVoltRangeMin;
                    this.edtSetRange.Value = FcMaxMinValue.fVoltageRange;
                }
                    

                // In both CR sub-settings, the width limits, battery format, grid bounds and
                // header units below come from the resistance values. Unlike CC, CV and CW, CR
                // does not change the range controls' enabled state.
                this.colWidthA.MaxValue = FcMaxMinValue.fTranResMaxWidth;
                this.colWidthB.MaxValue = FcMaxMinValue.fTranResMaxWidth;
                this.colWidthA.MinValue = FcMaxMinValue.fTranResMinWidth;
                this.colWidthB.MinValue = FcMaxMinValue.fTranResMinWidth;

                colBatteryValue.DisplayFormat = "N" + FcMaxMinValue.iRPric.ToString();
                SetGridColumnParamterRange(FcMaxMinValue.fMaxRes, FcMaxMinValue.fMinRes);
                SetInterfaceParamter(2);

                this.btnProgramDownLoad.Visible = false;

                grdTransition.Columns[0].HeaderText = FlanguageList["LevelA"] + "(Ω)";
                grdTransition.Columns[2].HeaderText = FlanguageList["SlewA"] + "(Ω/uS)";
                grdTransition.Columns[3].HeaderText = FlanguageList["LevelB"] + "(Ω)";
                grdTransition.Columns[5].HeaderText = FlanguageList["SlewB"] + "(Ω/uS)";
            }
            else if (this.btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                if (this.btnGONGRun.Text == FlanguageList["Run"])
                {
                    this.btnSetRange.Enabled = !this.switchShortOnOff.Active;
                    this.edtSetRange.Enabled = !this.switchShortOnOff.Active;
                }

                this.knobSetValue.PositionDisplayPrecision =FcMaxMinValue.iWPric;
                this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iWPric;
                this.knobSetValue.PositionMax = FcMaxMinValue.fMaxPower;
                this.knobSetValue.PositionMin = FcMaxMinValue.fMinPower;
                this.knobSetValue.Position = FcMaxMinValue.fSetPower;
                this.edtSetRange.ValueMax = FcMaxMinValue.fPowerRangeMax;
                this.edtSetRange.ValueMin = FcMaxMinValue.fPowerRangeMin;
                this.edtSetRange.Value = FcMaxMinValue.fPowerRange;

                this.colWidthA.MaxValue = FcMaxMinValue.fTranPowerMaxWidth;
                this.colWidthB.MaxValue = FcMaxMinValue.fTranPowerMaxWidth;
                this.colWidthA.MinValue = FcMaxMinValue.fTranPowerMinWidth;
                this.colWidthB.MinValue = FcMaxMinValue.fTranPowerMinWidth;

                this.colBatteryValue.DisplayFormat = "N" + FcMaxMinValue.iWPric.ToString();
                SetGridColumnParamterRange(FcMaxMinValue.fMaxPower, FcMaxMinValue.fMinPower);
                SetInterfaceParamter(3);

                this.btnProgramDownLoad.Visible = false;

                grdTransition.Columns[0].HeaderText = FlanguageList["LevelA"] + "(W)";
                grdTransition.Columns[2].HeaderText = FlanguageList["SlewA"] + "(W/uS)";
                grdTransition.Columns[3].HeaderText = FlanguageList["LevelB"] + "(W)";
                grdTransition.Columns[5].HeaderText = FlanguageList["SlewB"] + "(W/uS)";
            }
            else if (this.btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                // The LED modes disable the range controls outright and only set the range field's
                // value, to the mode maximum. They also set no transition width limits, battery
                // format or header units, so those keep whatever the last CC, CV, CR or CW
                // selection wrote.
                this.tabBattery.Visible = false;
                this.edtSetRange.Enabled = false;
                this.btnSetRange.Enabled = false;
            
              this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iLedPric;
              this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iLedPric;
              this.knobSetValue.PositionMax = FcMaxMinValue.fMaxLedVolt;
              this.knobSetValue.PositionMin = FcMaxMinValue.fMinLedVolt;
              this.knobSetValue.Position = FcMaxMinValue.fSetLedVolt;
              this.edtSetRange.Value = FcMaxMinValue.fMaxLedVolt;

              SetGridColumnParamterRange(FcMaxMinValue.fMaxLedVolt, FcMaxMinValue.fMinLedVolt);
              SetInterfaceParamter(4);

              // The scan and program panels were enabled at the top of the method; only the LED
              // branches turn them off again.
              this.panScanControl.Enabled = false;
              this.panProgramControl.Enabled = false;

            }

            else if (this.btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {

                // Same pattern as the LED voltage branch, but using the LED current bounds and set
                // point. SetInterfaceParamter receives index 5.
                this.tabBattery.Visible = false;
                this.edtSetRange.Enabled = false;
                this.btnSetRange.Enabled = false;
            
                this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iLedPric;
                this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iLedPric;
                this.knobSetValue.PositionMax = FcMaxMinValue.fMaxLedCurr;
                this.knobSetValue.PositionMin = FcMaxMinValue.fMinLedCurr;
                this.knobSetValue.Position = FcMaxMinValue.fSetLedCurr;
                this.edtSetRange.Value = FcMaxMinValue.fMaxLedCurr;

                SetGridColumnParamterRange(FcMaxMinValue.fMaxLedCurr, FcMaxMinValue.fMinLedCurr);
                SetInterfaceParamter(5);

                
                this.panScanControl.Enabled = false;
                this.panProgramControl.Enabled = false;
            }
            else if (this.btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {

                // Same pattern again, using the LED coefficient bounds and set point.
                // SetInterfaceParamter receives index 6.
                this.tabBattery.Visible = false;
                this.edtSetRange.Enabled = false;
                this.btnSetRange.Enabled = false;
            
                this.knobSetValue.PositionDisplayPrecision = FcMaxMinValue.iLedPric;
                this.knobSetValue.TickLabelPrecision = FcMaxMinValue.iLedPric;
                this.knobSetValue.PositionMax = FcMaxMinValue.fMaxLedCoef;
                this.knobSetValue.PositionMin = FcMaxMinValue.fMinLedCoef;
                this.knobSetValue.Position = FcMaxMinValue.fSetLedCoef;
                this.edtSetRange.Value = FcMaxMinValue.fMaxLedCoef;

                SetGridColumnParamterRange(FcMaxMinValue.fMaxLedCoef, FcMaxMinValue.fMinLedCoef);
                SetInterfaceParamter(6);

                this.panScanControl.Enabled = false;
                this.panProgramControl.Enabled = false;
            }
            
            // Without FbSingle, this runs after the mode branch and overrides it. The PC sequence
            // checkbox, the list groups and the transition group are disabled whatever mode was
            // chosen, including the list groups the CC branch enabled.
            if (!FbSingle)
            {
                this.ckxRunSequencefromPC.Enabled = false;
                this.grpListSaveArea.Enabled = false;
                this.grpListRate.Enabled = false;
                this.grpTransition.Enabled = false;
            }          
        }

        /// <summary>
        /// Reads a CSV whose first line is a title and adds one grid row for each line that splits
        /// into exactly nine fields. Lines with any other field count are skipped without a
        /// message. Fields are lower-cased and trimmed for the checks, then stored upper-cased.
        /// Returns false after a message box if the file cannot be opened or if any read or
        /// conversion throws. Rows added before the exception stay in the grid.
        /// </summary>
        private Boolean ImportGONGCSV(DataGridView dv, string filename)
        {
            StreamReader rCSV = null;

            try
            {
                // Opening is done in its own try, so an open failure shows the bare exception
                // message. Failures while reading get the localized ImportFail prefix instead.
                rCSV = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.ASCII);
            }
           catch(Exception e) 
            {
               MessageBox.Show(e.Message);
               return false;
            }

           string strCSV = "";
           string[] strSplit = null;
           
           try
           {
               int columnOffset = 1;
               rCSV.ReadLine();//First line is custom title.

               while ((strCSV = rCSV.ReadLine()) != null)
               {
                   strSplit = strCSV.Split(FsCSV);
                   if (strSplit.Length == 9)
                   {
                       // The row is added before validation, and a line that fails a check has its
                       // partly filled row removed again. The break ends filling that row but keeps
                       // reading the file.
                       int n = dv.Rows.Add();
                       int strSplitIndexOffset = 0;
                       // Field i-1 feeds column i, so nine fields fill columns 1 through 9. Column
                       // 0 is left for the grid itself.
                       for (int i = columnOffset; i < dv.ColumnCount; i++)
                       {
                           string str = strSplit[strSplitIndexOffset].ToLower().Trim();
                           if (i == 1)
                           {
                               // Column 1 accepts only true or false, in any letter case.
                               if (str != "true" && str != "false")
                                   break;
                           }
                           else if (i == 2)//OperatingMode
                           {
                               // Column 2 holds the operating mode. It accepts cv, cc, cr and cw,
                               // plus the three two-letter codes that also appear in the column 5
                               // check.
                               if (str != "cv" && str != "cc" && str != "cr" && str != "cw" 
                                   && str != "lv"  && str != "la"  && str != "lc" )
                                   break;
                           }
                           else if (i == 3 || i == 6 || i == 7 || i == 8)
                           {
                               Convert.ToDouble(str);
                           }
                           else if (i == 5)
                           {
                               // Column 5 accepts v, i, r and w, or the same two-letter codes as
                               // column 2.
                               if (str != "v" && str != "i" && str != "r" && str != "w" 
                                    && str != "lv"  && str != "la"  && str != "lc")
                                   break;
                           }

                        
                           dv.Rows[n].Cells[i].Value = str.ToUpper();
                           strSplitIndexOffset++;
                       }
                       // The counter falls short only when a break happened. For example, an
                       // unknown mode in column 2 stops it at 1, which is below 9 for a ten-column
                       // grid, so the partial row is removed.
                       if (strSplitIndexOffset < dv.ColumnCount - columnOffset)
                           dv.Rows.RemoveAt(n);
                   }
               }
           }
           catch(Exception e)
           {
               MessageBox.Show(FlanguageList["ImportFail"] + "\r\n" + e.Message);
               return false;
           }
           finally
           {
               rCSV.Close();
           }

            return true;
        }

        /// <summary>
        /// Uses the same file handling as the other importer. It accepts lines of exactly four
        /// fields and fills columns 1 to 3 of a four-column grid. Fields are stored as read,
        /// without trimming or case change. Only the last column is checked.
        /// </summary>
        private Boolean ImportProgramCSV(DataGridView dv, string filename)
        {
            StreamReader rCSV = null;

            try
            {
                rCSV = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.ASCII);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            string strCSV = "";
            string[] strSplit = null;
            try
            {
                int columnOffset = 1;
                rCSV.ReadLine();//First line is custom title.

                while ((strCSV = rCSV.ReadLine()) != null)
                {
                    strSplit = strCSV.Split(FsCSV);
                    if (strSplit.Length == 4)
                    {
                        int n = dv.Rows.Add();
                        int strSplitIndexOffset = 0;
                        for (int i = columnOffset; i < dv.ColumnCount; i++)
                        {
                            string str = strSplit[strSplitIndexOffset];
                            
                            if(i== dv.ColumnCount-1)
                            {
                                // The last field is parsed and clamped to colListSlew's bounds.
                                // For example, a field of 5 with MaxValue 2 stores 2. A clamped
                                // cell gets the double bound, while an in-range cell keeps the
                                // original string. A non-numeric field throws, and the import ends
                                // with the ImportFail message while earlier rows stay.
                                double dvalue= Convert.ToDouble(str);
                                if(dvalue<this.colListSlew.MinValue)
                                {
                                    dv.Rows[n].Cells[i].Value = this.colListSlew.MinValue;
                                }
                                else if(dvalue>this.colListSlew.MaxValue)
                                {
                                    dv.Rows[n].Cells[i].Value = this.colListSlew.MaxValue;
                                }
                                else
                                {
                                    dv.Rows[n].Cells[i].Value = str;
                                }
                                
                            }
                            else
                            {
                                dv.Rows[n].Cells[i].Value = str;
                            }
                            strSplitIndexOffset++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(FlanguageList["ImportFail"] + "\r\n" + e.Message);
                return false;
            }
            finally
            {
                rCSV.Close();
            }

            return true;
        }

        /// <summary>
        /// bSkipStepColumn set to true leaves out grid column 0, matching the importers, which start filling
        /// at column 1. The header row comes from the column header texts.
        /// </summary>
        private void ExportCSV(DataGridView dv, string filename,bool bSkipStepColumn)
        {
            try
            {
                // Passing false overwrites any existing file. Text is written in the system
                // default encoding, while both importers read ASCII.
                using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Default))
                {
                    StringBuilder rowvalue = new StringBuilder();
                    int columnOffset = 0;

                    // Skipping column 0 makes the exported columns line up with the importers,
                    // which fill from column 1.
                    if (bSkipStepColumn)
                        columnOffset = 1;

                    rowvalue.Clear();
                    for (int j = columnOffset; j < dv.ColumnCount; j++)
                    {
                        // The last column gets no trailing separator, so each line has one
                        // separator fewer than it has fields.
                        if (j == dv.ColumnCount - 1)
                        {
                            rowvalue.Append(dv.Columns[j].HeaderText);
                        }
                        else
                        {
                            rowvalue.Append(dv.Columns[j].HeaderText + FsCSV.ToString());
                        }
                    }
                    sw.WriteLine(rowvalue.ToString());

                    // Data rows follow the header in grid order, with each cell written through
                    // ToString.
                    for (int i = 0; i < dv.Rows.Count; i++)
                    {
                        rowvalue.Clear();
                        for (int j = columnOffset; j < dv.ColumnCount; j++)
                        {
                            if (j == dv.ColumnCount - 1)
                            {
                                rowvalue.Append(dv.Rows[i].Cells[j].Value.ToString());
                            }
                            else
                            {
                                rowvalue.Append(dv.Rows[i].Cells[j].Value.ToString() + FsCSV.ToString());
                            }
                        }

                        sw.WriteLine(rowvalue.ToString());
                    }

                    sw.Flush();
                    sw.Close();
            }
               
            }
            catch (Exception e)
            {
                // On failure the method returns before the finished message, so the user sees only
                // the ExportFail box.
                MessageBox.Show(FlanguageList["ExportFail"] + "\r\n" + e.Message);
                return;
            }

           
            MessageBox.Show(FlanguageList["ExportFinished"]);
        }

        #endregion

        #region IT8912Form
        #region ModeOnOff
        /// <summary>
        /// Sets every mode button back to the unselected color so that at most one can be magenta,
        /// which is the state SetControlParamterRange reads the mode from.
        /// </summary>
        private void ClearOperationModeStatue()
        {
            this.btnCC.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCV.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCR.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCW.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedVolt.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedCurr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLedCoef.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;

        }


        /// <summary>
        /// The online and offline buttons always have opposite enabled states, so only one of them
        /// can be clicked. The display area, knob, main panels and parameter load and save buttons
        /// are usable only while bOnLine is true.
        /// </summary>
        private void SetOnLineMode(bool bOnLine)
        {
            this.btnOnLine.Enabled = !bOnLine;
            this.btnOffLine.Enabled = bOnLine;

            this.panDisplayArea.Enabled = bOnLine;
            this.knobSetValue.Enabled = bOnLine;

            this.panMainRight.Enabled = bOnLine;
            this.panMainControl.Enabled = bOnLine;
            this.btnLoadParamter.Enabled = bOnLine;
            this.btnSaveParamter.Enabled = bOnLine;
        }

       
        #endregion
        #endregion
        #endregion
    }
}
