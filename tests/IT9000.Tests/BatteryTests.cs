/*
 * Drives the plugin's battery-discharge page through its form, with xUnit, against an online load
 * panel. Battery sets up the panel and records every table and temp file a test makes, so its
 * Dispose can remove them and turn the input off. Each test adds discharge rows, clicks handlers
 * through UiDriver, and answers any dialog or message box in a callback. It then checks the grid,
 * the panel's SCPI replies, the logged database rows and the exported files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AxisAnalogLibrary;
using DevComponents.DotNetBar;
using IT9000InterfaceDll;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// An online IT8912 panel in CC mode with its input off. Dispose drops the battery tables and
    /// deletes the files the test made, and returns the load to what it was.
    /// </summary>
    public sealed class Battery : IDisposable
    {
        public readonly Panel Panel = new Panel();
        public readonly List<string> Tables = new List<string>(), Files = new List<string>();
        /// <summary>
        /// Built before the setup writes below, so it is created while the panel still has its
        /// previous FUNC, CURR and INP state.
        /// </summary>
        private readonly Kept load;

        public Battery()
        {
            load = new Kept(Panel, "FUNC", "CURR", "INP");
            // Input is turned off before the mode change, so switching to CC never happens with
            // the load drawing current.
            Panel.Write("INP 0");
            Panel.Write("FUNC CURRENT");
            Panel.Online();
        }

        public Form Form { get { return Panel.Form; } }
        public T Control<T>(string sName) { return Panel.Control<T>(sName); }
        /// <summary>
        /// Reads the form's private language dictionary, so tests expect message text in whatever
        /// language the form has loaded.
        /// </summary>
        public string Text(string sKey) { return UiDriver.Field<Dictionary<string, string>>(Form, "FlanguageList")[sKey]; }
        public DataGridView Grid { get { return Control<DataGridView>("grdBattery"); } }
        public ButtonX Run { get { return Control<ButtonX>("btnBatteryRun"); } }
        /// <summary>
        /// Running is inferred from the Run button's colour: the magenta colour table counts as
        /// running, and any other colour counts as stopped.
        /// </summary>
        public bool Running { get { return Run.ColorTable == eButtonColor.MagentaWithBackground; } }

        public string TempFile(string sName)
        {
            string sPath = Path.Combine(Path.GetTempPath(), sName);
            // Any file left from an earlier run is removed first, and the path is registered so
            // Dispose deletes it again.
            File.Delete(sPath);
            Files.Add(sPath);
            return sPath;
        }

        /// <summary>Add, then the value and delay typed into the new row.</summary>
        public void AddRow(double fValue, int iDelay)
        {
            UiDriver.Click(Form, "btnBatteryAdd_Click");
            // The Add handler is taken to append at the end. Cells 1 and 2 hold value and delay,
            // and cell 0 is left to the form.
            DataGridViewRow row = Grid.Rows[Grid.Rows.Count - 1];
            row.Cells[1].Value = fValue;
            row.Cells[2].Value = iDelay;
        }

        /// <summary>Run: names the table in frmInputBox (OK). Returns the message boxes shown.</summary>
        public List<string> Start(string sTable)
        {
            // The table is registered before the click, so Dispose drops it even if starting fails
            // part way.
            Tables.Add(sTable);
            return UiDriver.WithDialogs(() => UiDriver.Click(Form, "btnBatteryRun_Click"), f =>
            {
                ((frmInputBox)f).edtTableName.Text = sTable;
                f.DialogResult = DialogResult.OK;
            });
        }

        public void Stop()
        {
            // The same Run handler toggles the run off. No dialog may appear when stopping.
            Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(Form, "btnBatteryRun_Click")));
        }

        /// <summary>The table's rows as the plugin's database holds them (through its OleDb stand-in).</summary>
        public DataTable Rows(string sTable)
        {
            DataSet ds = new DataSet();
            // The adapter type is taken from the form's own assembly by name and bound to the
            // form's FcnDatabaseLink, so the test reads through the plugin's connection. The rows
            // come back ordered by Id.
            object adapter = Activator.CreateInstance(Form.GetType().Assembly.GetType("System.Data.OleDb.OleDbDataAdapter"),
                "select * from [" + sTable + "] order by Id", UiDriver.Field<object>(Form, "FcnDatabaseLink"));
            UiDriver.Call(adapter, "Fill", ds);
            return ds.Tables[0];
        }

        /// <summary>Answers Mono's file dialog: it runs as a form whose owner is the dialog.</summary>
        public static void ChooseFile(Form f, string sPath)
        {
            // The callback's form is not the dialog itself. Its owner field holds the dialog,
            // whose combo box and button are set and clicked.
            object dialog = UiDriver.Field<object>(f, "owner");
            UiDriver.Field<ComboBox>(dialog, "fileNameComboBox").Text = sPath;
            UiDriver.Field<Button>(dialog, "openSaveButton").PerformClick();
        }

        public void Dispose()
        {
            try
            {
                // The run is ended before its tables are dropped.
                if (Running) Stop();
                foreach (string sTable in Tables)
                    if ((bool)UiDriver.Call(Form, "isTableExists", sTable)) UiDriver.Call(Form, "DetelteTableName", sTable);
                foreach (string sFile in Files) File.Delete(sFile);
            }
            finally
            {
                // The finally block runs even when cleanup throws. The input is forced off before
                // the kept settings are restored, and the panel is disposed last.
                Panel.Write("INP 0");
                load.Dispose();
                Panel.Dispose();
            }
        }
    }

    public class BatteryTests
    {
        /// <summary>
        /// Cell and column values may be boxed numbers or strings with a '.' decimal point.
        /// Invariant culture parses both the same way under the de-DE test.
        /// </summary>
        private static double Number(object o) { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }

        [Fact]
        public void BatteryRunStepsTheLoadLogsRowsAndDataQueryShowsThem()
        {
            const string sTable = "BatteryTests_Run";
            using (Battery b = new Battery())
            {
                b.AddRow(1.0, 1);
                b.AddRow(2.0, 1);
                // Rows are logged every half second.
                b.Control<NumericUpDown>("edtSaveIntervalTime").Value = 0.5m;
                Assert.Empty(b.Start(sTable));
                Assert.True(b.Running);
                Assert.Equal("1", b.Panel.Query("INP?"));
                // Each row lasts 1 s, so after 2.5 s the run is on the second step and the load
                // current must read 2.0 A.
                UiDriver.Pump(2500);
                Assert.Equal(2.0, Number(b.Panel.Query("CURR?")), 3);

                // Stop ends the run, its timer and the log.
                b.Stop();
                Assert.False(b.Running);
                Assert.False(b.Control<Timer>("timerBattery").Enabled);
                Assert.Null(UiDriver.Field<System.Threading.Thread>(b.Form, "FBatteryThread"));
                Assert.Null(UiDriver.Field<object>(b.Form, "FSaveDataThread"));
                Assert.Equal("0", b.Panel.Query("INP?"));
                DataTable rows = b.Rows(sTable);
                // The count is a range rather than an exact number, to allow for timer jitter over
                // the run.
                Assert.InRange(rows.Rows.Count, 4, 7);
                DataRow last = rows.Rows[rows.Rows.Count - 1];
                Assert.Equal(2.0, Number(last["CurrentA"]), 3);
                Assert.InRange(Number(last["Capability"]), 0.0005, 0.002);
                // After another second the count must be unchanged, which shows logging really
                // stopped with the run.
                UiDriver.Pump(1000);
                Assert.Equal(rows.Rows.Count, b.Rows(sTable).Rows.Count);

                // The plugin's Data Query lists the table, shows its rows, exports them and deletes it.
                List<string> saved = rows.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToList();
                string sCsv = b.TempFile("BatteryTests_Query.csv");
                // Assertions inside the dialog callback are caught and rethrown after the dialog
                // closes, keeping their original stack. The finally block closes the form so a
                // failure does not leave it open.
                ExceptionDispatchInfo failed = null;
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnQueryData_Click"), f =>
                {
                    try
                    {
                        ListBox tables = UiDriver.Field<ListBox>(f, "lstTableName");
                        Assert.Contains(sTable, tables.Items.Cast<string>());
                        // Selecting the table in the list is what fills the grid checked next.
                        tables.SelectedItem = sTable;
                        DataGridView grid = UiDriver.Field<DataGridView>(f, "dataGridView1");
                        Assert.Equal(saved, grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));

                        Assert.Equal(new[] { b.Text("ExportFinished") },
                            UiDriver.WithDialogs(() => UiDriver.Click(f, "tbnExport_Click"), dialog => Battery.ChooseFile(dialog, sCsv)));
                        // The export separator is the form's FsCSV character. The expected header
                        // and rows are written with commas and then converted to it.
                        string sSeparator = UiDriver.Field<char>(b.Form, "FsCSV").ToString();
                        Assert.Equal(new[] { "Id,Voltage,CurrentA,Capability,TestTime,SaveTime" }.Concat(saved).Select(s => s.Replace(",", sSeparator)),
                            File.ReadAllLines(sCsv));

                        // The delete confirmation is answered Yes, and the list must then drop the
                        // table.
                        Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(f, "tbnDelete_Click"), AnswerMessage(DialogResult.Yes)));
                        Assert.DoesNotContain(sTable, tables.Items.Cast<string>());
                    }
                    catch (Exception e) { failed = ExceptionDispatchInfo.Capture(e); }
                    finally { f.Close(); }
                }));
                if (failed != null) failed.Throw();
                // Checked after the query form closes, so the table must be gone from the database
                // itself, not only from the list.
                Assert.False((bool)UiDriver.Call(b.Form, "isTableExists", sTable));
            }
        }

        /// <summary>Answers a message box (the name marks it for UiDriver).</summary>
        private static Action<Form> AnswerMessage(DialogResult answer)
        {
            return f => f.DialogResult = answer;
        }

        [Fact]
        public void DecimalCommaCultureStillLogsTheRows()
        {
            // 小数点为逗号的系统 (de-DE): 记录的数值仍以 "." 写入, 每个间隔一行
            CultureInfo old = System.Threading.Thread.CurrentThread.CurrentCulture;
            // DefaultThreadCurrentCulture is set as well, so threads the plugin starts during the
            // run also use de-DE, not only the test thread.
            CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (Battery b = new Battery())
                {
                    b.AddRow(1.0, 1);
                    b.Control<NumericUpDown>("edtSaveIntervalTime").Value = 0.5m;
                    Assert.Empty(b.Start("BatteryTests_Comma"));
                    UiDriver.Pump(1200);
                    b.Stop();
                    // About 1.2 s at a 0.5 s interval, so two to four rows are accepted.
                    Assert.InRange(b.Rows("BatteryTests_Comma").Rows.Count, 2, 4);
                }
            }
            finally
            {
                // Both settings are restored even if the test fails, so later tests run under the
                // original culture.
                CultureInfo.DefaultThreadCurrentCulture = null;
                System.Threading.Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void CancelledTableNameLeavesRunEnabledForTheNextRun()
        {
            using (Battery b = new Battery())
            {
                b.AddRow(1.0, 1);
                // Start is bypassed because Cancel creates no table to register for cleanup.
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnBatteryRun_Click"), f => f.DialogResult = DialogResult.Cancel));
                Assert.False(b.Running);
                // After the cancel, Run must still be enabled and a normal start must then work.
                Assert.True(b.Run.Enabled);
                Assert.Empty(b.Start("BatteryTests_AfterCancel"));
                Assert.True(b.Running);
            }
        }

        [Fact]
        public void LoadedStopConditionIsTheOnlyOneTickedAndEndsTheRun()
        {
            using (Battery b = new Battery())
            {
                string sFile = b.TempFile("BatteryTests_Stop.IT8900");
                b.Panel.Write("CURR 10");
                // The 60 s step outlasts the test, so only a stop condition can end the run.
                b.AddRow(10.0, 60);
                string[] checks = { "rdbStopVoltage", "rdbStopCapability", "rdbStopTime" };
                // Only the capability stop is ticked before saving.
                foreach (string sCheck in checks) b.Control<CheckBox>(sCheck).Checked = sCheck == "rdbStopCapability";
                b.Control<AxiAnalogOutputX>("edtStopCapability").Value = 0.005;
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnSaveParamter_Click"), f => Battery.ChooseFile(f, sFile)));

                // Voltage is ticked after saving, so loading the file must untick it again for the
                // next assertion to pass.
                b.Control<CheckBox>("rdbStopVoltage").Checked = true;
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnLoadParamter_Click"), f => Battery.ChooseFile(f, sFile)));
                Assert.Equal(new[] { false, true, false }, checks.Select(s => b.Control<CheckBox>(s).Checked));

                Assert.Empty(b.Start("BatteryTests_Capability"));
                Stopwatch watch = Stopwatch.StartNew();
                while (b.Running && watch.Elapsed.TotalSeconds < 6) UiDriver.Pump(50);
                Assert.False(b.Running);
                // At 10 A, 0.005 Ah takes 0.005 × 3600 / 10 = 1.8 s, well inside the 6 s wait. The
                // upper bound allows for one late sample.
                Assert.InRange(b.Control<AxiSevenSegmentAnalogX>("edtDischargeCapability").Value, 0.005, 0.006);
            }
        }

        [Fact]
        public void TimeStopConditionEndsTheRunWithCapabilityOfCurrentTimesTime()
        {
            using (Battery b = new Battery())
            {
                b.Panel.Write("CURR 10");
                b.AddRow(10.0, 60);
                b.Control<CheckBox>("rdbStopVoltage").Checked = false;
                b.Control<CheckBox>("rdbStopCapability").Checked = false;
                b.Control<CheckBox>("rdbStopTime").Checked = true;
                b.Control<NumericUpDown>("edtStopTimeH").Value = 0;
                b.Control<NumericUpDown>("edtStopTimeM").Value = 0;
                b.Control<NumericUpDown>("edtStopTimeS").Value = 5;
                // The watch starts before Start, so the measured time includes the table-name
                // dialog.
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Empty(b.Start("BatteryTests_Time"));
                while (b.Running && watch.Elapsed.TotalSeconds < 8) UiDriver.Pump(50);
                double fSeconds = watch.Elapsed.TotalSeconds;
                Assert.False(b.Running);
                // The 5 s stop time, plus timer lag, must land between 4.8 and 6.0 s.
                Assert.InRange(fSeconds, 4.8, 6.0);
                Assert.False(b.Control<Timer>("timerBattery").Enabled);
                Assert.Null(UiDriver.Field<object>(b.Form, "FSaveDataThread"));
                Assert.Equal("0", b.Panel.Query("INP?"));
                double fCapability = b.Control<AxiSevenSegmentAnalogX>("edtDischargeCapability").Value;
                // Ah: 10 A for the 5 s shown.
                AxisDigitalLibrary.AxiSevenSegmentClockX clock = b.Control<AxisDigitalLibrary.AxiSevenSegmentClockX>("edtDischargeTime");
                // The clock must show exactly 5 s, from 0 h, 0 m and 5 s.
                Assert.Equal(5, clock.Hours * 3600 + clock.Minutes * 60 + clock.Seconds);
                // 10 A × 4.9 s / 3600 ≈ 0.01361 Ah and 10 A × 5.3 s / 3600 ≈ 0.01472 Ah bound the
                // displayed capability.
                Assert.InRange(fCapability, 10.0 * 4.9 / 3600, 10.0 * 5.3 / 3600);
            }
        }

        [Fact]
        public void BatteryRowsExportAndImportAndANonNumericFieldIsRefused()
        {
            using (Battery b = new Battery())
            {
                b.AddRow(1.0, 1);
                b.AddRow(2.0, 3);
                b.Grid.CurrentCell = b.Grid.Rows[1].Cells[1];
                // Insert places a new row at the current row index 1. The test expects its delay
                // cell to be 60.
                UiDriver.Click(b.Form, "btnBatteryInsert_Click");
                Assert.Equal(3, b.Grid.Rows.Count);
                Assert.Equal("60", Convert.ToString(b.Grid.Rows[1].Cells[2].Value));
                b.Grid.CurrentCell = b.Grid.Rows[1].Cells[1];
                UiDriver.Click(b.Form, "btnBatteryDelete_Click");
                Func<List<string>> rows = () => b.Grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Number(c.Value)))).ToList();
                List<string> shown = rows();
                // After the inserted row is deleted, the first column is renumbered, so the former
                // third row now reads 2.
                Assert.Equal(new[] { "1|1|1", "2|2|3" }, shown);

                string sCsv = b.TempFile("BatteryTests.csv");
                Assert.Equal(new[] { b.Text("ExportFinished") },
                    UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnBatteryExport_Click"), f => Battery.ChooseFile(f, sCsv)));
                // The grid is emptied, so the import alone must bring the rows back.
                b.Grid.Rows.Clear();
                Assert.Equal(new[] { b.Text("ImportFinished") },
                    UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnBatteryImport_Click"), f => Battery.ChooseFile(f, sCsv)));
                Assert.Equal(shown, rows());

                // 换模式时保存放电表; 清空一格后再换: 提示错误, 表里仍是上次保存的行
                Action switchAndBack = () =>
                {
                    foreach (string sMode in new[] { "btnCV", "btnCC" })
                        UiDriver.Call(b.Form, "btnCC_Click", b.Control<ButtonX>(sMode), EventArgs.Empty);
                };
                // Switching from CV back to CC with valid rows shows no message.
                Assert.Empty(UiDriver.WithDialogs(switchAndBack));
                b.Grid.Rows[0].Cells[1].Value = "";
                // With a cell emptied, the switch shows exactly one message, and the grid must
                // still hold the rows saved before.
                Assert.Single(UiDriver.WithDialogs(switchAndBack));
                Assert.Equal(shown, rows());

                string sSeparator = UiDriver.Field<char>(b.Form, "FsCSV").ToString();
                // The file has a header line and then "2", "x" on its third line. The non-numeric
                // delay is what import must refuse.
                File.WriteAllLines(sCsv, new[] { "Value" + sSeparator + "Delay", "1" + sSeparator + "2", "2" + sSeparator + "x" });
                string sReason = "";
                try { Convert.ToDouble("x"); } catch (FormatException e) { sReason = e.Message; }
                // Row [3] counts the header as row 1, and column [2] is the delay field.
                Assert.Equal(new[] { b.Text("ImportFail") + "---" + b.Text("Row") + "[3]" + b.Text("Column") + "[2]\r\n" + sReason },
                    UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnBatteryImport_Click"), f => Battery.ChooseFile(f, sCsv)));
                // A failed import leaves the grid empty rather than half filled.
                Assert.Empty(b.Grid.Rows);
            }
        }

        /// <summary>
        /// Snapshots every setting the parameter file is expected to carry as comparable strings:
        /// all five grids, eight hot keys, three stop checks, the stop time and the stop values.
        /// </summary>
        private static List<string> Settings(Battery b)
        {
            List<string> all = new List<string>();
            foreach (string sGrid in new[] { "grdTransition", "grdScan", "grdProgram", "grdGONG", "grdBattery" })
                foreach (DataGridViewRow row in b.Control<DataGridView>(sGrid).Rows)
                    all.Add(sGrid + ":" + string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))));
            for (int i = 1; i <= 8; i++) all.Add(b.Control<ButtonX>("btnHotKey" + i).Text);
            foreach (string sCheck in new[] { "rdbStopVoltage", "rdbStopCapability", "rdbStopTime" })
                all.Add(sCheck + ":" + b.Control<CheckBox>(sCheck).Checked);
            foreach (string sTime in new[] { "edtStopTimeH", "edtStopTimeM", "edtStopTimeS" })
                all.Add(sTime + ":" + b.Control<NumericUpDown>(sTime).Value);
            all.Add("StopVoltage:" + b.Control<AxiAnalogOutputX>("edtStopVoltage").Value);
            all.Add("StopCapability:" + b.Control<AxiAnalogOutputX>("edtStopCapability").Value);
            return all;
        }

        [Fact]
        public void ParametersSavedChangedAndLoadedComeBackAsSaved()
        {
            using (Battery b = new Battery())
            {
                string sFile = b.TempFile("BatteryTests.IT8900");
                ButtonX hotKey = b.Control<ButtonX>("btnHotKey1");
                // The new text keeps the hot key's decimal count. For example, "1.00" has length 4
                // and the point at 1, giving F2 and "3.00". Without a point, IndexOf returns -1
                // and the format becomes F followed by the full length.
                hotKey.Text = 3.0.ToString("F" + (hotKey.Text.Length - hotKey.Text.IndexOf('.') - 1));
                // One row is added to each other grid, so every grid has something to save.
                foreach (string sAdd in new[] { "btnTransitionAdd_Click", "btnScanAdd_Click", "btnProgramAdd_Click", "btnGONGAdd_Click" })
                    UiDriver.Click(b.Form, sAdd);
                b.AddRow(1.5, 3);
                b.AddRow(2.0, 4);
                b.Control<CheckBox>("rdbStopCapability").Checked = true;
                b.Control<AxiAnalogOutputX>("edtStopCapability").Value = 2.5;
                b.Control<NumericUpDown>("edtStopTimeS").Value = 7;
                List<string> saved = Settings(b);

                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnSaveParamter_Click"), f => Battery.ChooseFile(f, sFile)));
                Assert.True(File.Exists(sFile));

                hotKey.Text = "5";
                foreach (string sGrid in new[] { "grdTransition", "grdScan", "grdProgram", "grdGONG", "grdBattery" })
                    b.Control<DataGridView>(sGrid).Rows.Clear();
                b.Control<CheckBox>("rdbStopCapability").Checked = false;
                b.Control<AxiAnalogOutputX>("edtStopCapability").Value = 0;
                b.Control<NumericUpDown>("edtStopTimeS").Value = 0;
                // This confirms the edits really changed the snapshot, so matching it after
                // loading proves the file restored it.
                Assert.NotEqual(saved, Settings(b));

                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(b.Form, "btnLoadParamter_Click"), f => Battery.ChooseFile(f, sFile)));
                Assert.Equal(saved, Settings(b));
            }
        }
    }
}
