/*
 * Drives the host's data recording through its own forms: a Recording fixture brings an IT8912
 * panel online with its input on, then opens Data Setting, Save Data and Data Query by calling the
 * host's click handlers through UiDriver and answering each dialog with a callback.
 * UiDriver.WithDialogs returns a list of message texts, which most steps expect to be empty and a
 * few compare with the host's language strings. Rows are read back through the host's
 * OleDbDataAdapter on the shared GlobalVariable.g_cnDatabaseLink. The tests share that connection
 * and the global save interval, which Dispose restores along with the load settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IT9000InterfaceDll;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// An online IT8912 panel with its input on (CC 1 A), driven through the host's Data Setting, Save Data
    /// and Data Query forms. Dispose drops the tables the test recorded into and returns the load and the
    /// save interval to what they were.
    /// </summary>
    public sealed class Recording : IDisposable
    {
        public readonly Panel Panel = new Panel();
        public List<string> Aliases, Offered, Listed;
        /// <summary>
        /// Created before the constructor writes INP, FUNC and CURR, with those three headers, and
        /// disposed near the end of Dispose.
        /// </summary>
        private readonly Kept load;
        /// <summary>
        /// Read when the fixture is built, before ChooseFields changes the global interval, so
        /// Dispose can put it back.
        /// </summary>
        private readonly int interval = GlobalVariable.g_iSaveDataIntervalTime;
        /// <summary>
        /// Every name passed to Start, repeats included; Dispose drops whichever of them exist.
        /// </summary>
        private readonly List<string> tables = new List<string>();

        public Recording()
        {
            load = new Kept(Panel, "FUNC", "CURR", "INP");
            // Leaves the load in current mode at 1 A with its input off, then brings the panel
            // online and clicks its input switch on.
            Panel.Write("INP 0");
            Panel.Write("FUNC CURRENT");
            Panel.Write("CURR 1");
            Panel.Online();
            Panel.Toggle("switchInputOnOff");
            UiDriver.Pump(600);
        }

        /// <summary>
        /// Tests compare messages through this lookup, so they match whatever language the main
        /// form has loaded.
        /// </summary>
        public string Text(string sKey) { return Panel.Main.FlanguageList[sKey]; }

        public ButtonItem Button(string sName) { return UiDriver.Field<ButtonItem>(Panel.Main, sName); }

        /// <summary>Data Setting: picks the panel's alias, ticks the fields, Add, the interval, Save.</summary>
        public List<string> ChooseFields(int iMilliseconds, params string[] fields)
        {
            // Returns the messages shown during the dialog. Aliases, Offered and Listed are filled
            // inside the form, so they describe it as it was open; Listed is read after Add and
            // before Save.
            return UiDriver.WithDialogs(() => UiDriver.Click(Panel.Main, "btnDataFieldSetting_Click"), f =>
            {
                ListBox alias = UiDriver.Field<ListBox>(f, "lstDeviceAlias");
                CheckedListBox offered = UiDriver.Field<CheckedListBox>(f, "lstDataField");
                Aliases = alias.Items.Cast<string>().ToList();
                alias.SelectedItem = Panel.Alias;
                Offered = offered.Items.Cast<string>().ToList();
                // A field not offered gives IndexOf -1, and SetItemChecked then throws, failing
                // the test inside the dialog.
                foreach (string sField in fields)
                    offered.SetItemChecked(offered.Items.IndexOf(sField), true);
                UiDriver.Click(f, "btnAdd_Click");
                Listed = UiDriver.Field<CheckedListBox>(f, "lstSaveFiled").Items.Cast<string>().ToList();
                // Out-of-range values make NumericUpDown throw rather than clamp.
                UiDriver.Field<NumericUpDown>(f, "edtSaveIntervalTime").Value = iMilliseconds;
                UiDriver.Click(f, "tbnSave_Click");
            });
        }

        /// <summary>Save Data: names the table in frmInputBox (OK); more answers the dialogs after it.</summary>
        public List<string> Start(string sTable, params Action<Form>[] more)
        {
            // Recorded before the dialog runs, so a table that exists after a failed or cancelled
            // start is still dropped.
            tables.Add(sTable);
            Action<Form> name = f =>
            {
                ((frmInputBox)f).edtTableName.Text = sTable;
                f.DialogResult = DialogResult.OK;
            };
            // The table-name answer always runs first; the callbacks in more answer the dialogs
            // that follow, in order.
            return UiDriver.WithDialogs(() => UiDriver.Click(Panel.Main, "btnSaveData_Click"), new[] { name }.Concat(more).ToArray());
        }

        public void Stop()
        {
            // The same button stops a running save; no message is expected.
            Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(Panel.Main, "btnSaveData_Click")));
        }

        public void Record(string sTable, int iMilliseconds)
        {
            // Always records Voltage and Current every 500 ms; iMilliseconds is only how long the
            // recording runs.
            Assert.Empty(ChooseFields(500, "Voltage", "Current"));
            Assert.Empty(Start(sTable));
            UiDriver.Pump(iMilliseconds);
            Stop();
        }

        /// <summary>The table's rows as the database holds them (through the host's OleDb stand-in).</summary>
        public DataTable Rows(string sTable)
        {
            DataSet ds = new DataSet();
            // Built by reflection from GlobalVariable's assembly so the host's own OleDb type is
            // used. The name is bracketed and rows come back in Id order.
            object adapter = Activator.CreateInstance(typeof(GlobalVariable).Assembly.GetType("System.Data.OleDb.OleDbDataAdapter"),
                "select * from [" + sTable + "] order by Id", GlobalVariable.g_cnDatabaseLink);
            // A closed connection is opened for the fill and closed again, so this works whether
            // or not a save is running.
            UiDriver.Call(adapter, "Fill", ds);
            return ds.Tables[0];
        }

        public bool Exists(string sTable)
        {
            return GlobalVariable.isTableExists(GlobalVariable.g_cnDatabaseLink, sTable);
        }

        /// <summary>Data Query: act on the open form, then close it. A failed assertion is rethrown here.</summary>
        public void Query(Action<Form> act)
        {
            // The callback runs inside WithDialogs, so a failure is captured there and the form is
            // always closed, letting WithDialogs return; Throw then rethrows it with its first
            // stack trace.
            ExceptionDispatchInfo failed = null;
            Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(Panel.Main, "btnQueryData_Click"), f =>
            {
                try { act(f); }
                catch (Exception e) { failed = ExceptionDispatchInfo.Capture(e); }
                finally { f.Close(); }
            }));
            if (failed != null) failed.Throw();
        }

        public void Dispose()
        {
            // A Tag of "1" marks a save in progress; the tests expect "0" once saving has stopped
            // or was refused.
            if (Button("btnSaveData").Tag.ToString() == "1") Stop();
            foreach (string sTable in tables)
                if (Exists(sTable)) GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, sTable);
            GlobalVariable.g_iSaveDataIntervalTime = interval;
            load.Dispose();
            Panel.Dispose();
        }
    }

    public class DataRecordTests
    {
        /// <summary>
        /// Each test records into its own table, so leftovers from one cannot meet another's
        /// checks.
        /// </summary>
        private const string Recorded = "DataRecordTests_Recorded", Queried = "DataRecordTests_Queried", Deleted = "DataRecordTests_Deleted",
            Ended = "DataRecordTests_Ended", Restarted = "DataRecordTests_Restarted";

        /// <summary>Answers a message box (the name marks it for UiDriver) and keeps its text and caption.</summary>
        private static Action<Form> AnswerMessage(DialogResult answer, List<string> asked)
        {
            return f =>
            {
                // Kept as "text|caption", the form the tests compare against.
                asked.Add(UiDriver.MessageText(f) + "|" + f.Text);
                f.DialogResult = answer;
            };
        }

        /// <summary>Mono's SaveFileDialog runs as a form whose owner is the dialog: type the name, press Save.</summary>
        private static void SaveAs(Form f, string sPath)
        {
            // The form's owner field is the dialog itself; its name box and Save button are
            // reached through it.
            object dialog = UiDriver.Field<object>(f, "owner");
            UiDriver.Field<ComboBox>(dialog, "fileNameComboBox").Text = sPath;
            UiDriver.Field<Button>(dialog, "openSaveButton").PerformClick();
        }

        [Fact]
        public void DataSettingOffersThePanelsFieldsAndKeepsTheChoice()
        {
            using (Recording r = new Recording())
            {
                Assert.Empty(r.ChooseFields(500, "Voltage", "Current"));
                // Only this panel's alias is offered, and its four measurements are listed in this
                // order.
                Assert.Equal(new[] { Panel.Alias }, r.Aliases);
                Assert.Equal(new[] { "Voltage", "Current", "Power", "Resistance" }, r.Offered);
                // Chosen fields are listed as alias::field and stored on the device instance.
                string[] chosen = { "LOAD1@1::Voltage", "LOAD1@1::Current" };
                Assert.Equal(chosen, r.Listed);
                Assert.Equal(chosen, GlobalVariable.g_DeviceInstanceList[0].lDataField);
                Assert.Equal(500, GlobalVariable.g_iSaveDataIntervalTime);

                // Adding with nothing ticked leaves the earlier choice as it was.
                Assert.Empty(r.ChooseFields(500));
                Assert.Equal(chosen, r.Listed);
            }
        }

        [Fact]
        public void SaveDataRecordsTheLoadEveryIntervalUntilStop()
        {
            using (Recording r = new Recording())
            {
                Assert.Empty(r.ChooseFields(500, "Voltage", "Current"));
                Assert.Empty(r.Start(Recorded));
                // While saving, the button reads as Stop and queries are disabled.
                Assert.Equal(r.Text("StopSave"), r.Button("btnSaveData").Text);
                Assert.False(r.Button("btnQueryData").Enabled);
                UiDriver.Pump(3000);
                r.Stop();
                Assert.True(r.Button("btnQueryData").Enabled);

                DataTable rows = r.Rows(Recorded);
                // 3000 ms at 500 ms gives about six rows; the 5 to 8 range allows for timer slack.
                Assert.InRange(rows.Rows.Count, 5, 8);
                double dVoltage = double.Parse(r.Panel.Query("MEAS:VOLT?"), CultureInfo.InvariantCulture);
                Assert.InRange(dVoltage, 1.0, 80.0);
                foreach (DataRow row in rows.Rows)
                {
                    // Column names are the listed fields with '@' as '_' and '::' as '__'
                    // (LOAD1@1::Voltage gives LOAD1_1__Voltage). Values are stored as text and
                    // compared to three decimal places; the current must be the 1 A set up in the
                    // constructor.
                    Assert.Equal(dVoltage, double.Parse((string)row["LOAD1_1__Voltage"], CultureInfo.InvariantCulture), 3);
                    Assert.Equal(1.0, double.Parse((string)row["LOAD1_1__Current"], CultureInfo.InvariantCulture), 3);
                }
                // After Stop, no timer adds rows.
                UiDriver.Pump(1000);
                Assert.Equal(rows.Rows.Count, r.Rows(Recorded).Rows.Count);

                // The same name again asks to overwrite; Yes starts the table afresh.
                List<string> asked = new List<string>();
                Assert.Empty(r.Start(Recorded, AnswerMessage(DialogResult.Yes, asked)));
                r.Stop();
                Assert.Equal(new[] { r.Text("tablealreadyexists") + "|" + r.Text("Overwritten") }, asked);
                // Overwriting empties the table; the run is stopped at once, so at most two rows.
                Assert.InRange(r.Rows(Recorded).Rows.Count, 0, 2);
            }
        }

        [Fact]
        public void DataQueryShowsTheRecordedRowsInOrderAndExportsThem()
        {
            using (Recording r = new Recording())
            {
                r.Record(Queried, 1200);
                // Each row joined with commas, the same form the grid and the CSV are compared in.
                List<string> saved = r.Rows(Queried).Rows.Cast<DataRow>().Select(row => string.Join(",", row.ItemArray)).ToList();
                Assert.NotEmpty(saved);
                string sCsv = Path.Combine(Path.GetTempPath(), "DataRecordTests.csv");
                File.Delete(sCsv);
                try
                {
                    r.Query(f =>
                    {
                        ListBox tables = UiDriver.Field<ListBox>(f, "lstTableName");
                        Assert.Contains(Queried, tables.Items.Cast<string>());
                        tables.SelectedItem = Queried;
                        DataGridView grid = UiDriver.Field<DataGridView>(f, "dataGridView1");
                        // The grid shows the database rows unchanged and in the same order.
                        Assert.Equal(saved, grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));

                        List<string> messages = UiDriver.WithDialogs(() => UiDriver.Click(f, "tbnExport_Click"), dialog => SaveAs(dialog, sCsv));
                        Assert.Equal(new[] { r.Text("ExportFinished") }, messages);
                        // The export uses the form's FsCSV separator, so the expected lines swap
                        // commas for it; the header has Id, the chosen columns and SaveTime.
                        string sSeparator = UiDriver.Field<char>(f, "FsCSV").ToString();
                        Assert.Equal(new[] { "Id,LOAD1_1__Voltage,LOAD1_1__Current,SaveTime" }.Concat(saved).Select(s => s.Replace(",", sSeparator)),
                            File.ReadAllLines(sCsv));
                    });
                }
                finally { File.Delete(sCsv); }
            }
        }

        [Fact]
        public void DataQueryDeletesTheTableOnlyWhenConfirmed()
        {
            using (Recording r = new Recording())
            {
                r.Record(Deleted, 600);
                List<string> asked = new List<string>();
                r.Query(f =>
                {
                    ListBox tables = UiDriver.Field<ListBox>(f, "lstTableName");
                    tables.SelectedItem = Deleted;
                    // No keeps the table; Yes removes it from the list and the database. Both
                    // clicks ask the same question.
                    Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(f, "tbnDelete_Click"), AnswerMessage(DialogResult.No, asked)));
                    Assert.True(r.Exists(Deleted));
                    Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(f, "tbnDelete_Click"), AnswerMessage(DialogResult.Yes, asked)));
                    Assert.DoesNotContain(Deleted, tables.Items.Cast<string>());
                });
                Assert.Equal(2, asked.Count);
                Assert.All(asked, s => Assert.Equal(r.Text("DeleteThisTable") + "|" + r.Text("Warn"), s));
                Assert.False(r.Exists(Deleted));
            }
        }

        [Fact]
        public void SaveDataNeedsChosenFieldsAndATableNameAndOpeningAPanelEnablesIt()
        {
            using (Recording r = new Recording())
            {
                // No field chosen: refused before a table name is asked.
                Assert.Equal(new[] { r.Text("SaveTableHasnotSelectFieldName") },
                    UiDriver.WithDialogs(() => UiDriver.Click(r.Panel.Main, "btnSaveData_Click")));
                Assert.Equal("0", r.Button("btnSaveData").Tag);

                // Cancel at the table name: nothing starts, no table.
                Assert.Empty(r.ChooseFields(500, "Voltage"));
                // Cancel at frmInputBox starts nothing.
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Click(r.Panel.Main, "btnSaveData_Click"), f => f.DialogResult = DialogResult.Cancel));
                Assert.Equal("0", r.Button("btnSaveData").Tag);

                // A run whose panel is closed finds no field and ends itself.
                Assert.Empty(r.Start(Ended));
                UiDriver.Pump(600);
                // Closes the panel's tab while recording; after 2500 ms the run has ended by
                // itself and Tag is back to "0".
                UiDriver.Call(UiDriver.Field<SuperTabControl>(r.Panel.Main, "tabMainForm"), "CloseTab", r.Panel.Tab);
                UiDriver.Pump(2500);
                Assert.Equal("0", r.Button("btnSaveData").Tag);

                // Selecting a panel's tab sets Data Setting and Save Data from its data fields.
                r.Button("btnDataFieldSetting").Enabled = r.Button("btnSaveData").Enabled = false;
                TreeView tree = UiDriver.Field<TreeView>(r.Panel.Main, "treeviewDeviceList");
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Call(r.Panel.Main, "treeviewDeviceList_DoubleClick", tree, EventArgs.Empty)));
                Assert.True(r.Button("btnDataFieldSetting").Enabled);
                Assert.True(r.Button("btnSaveData").Enabled);

                // The next run's rows are timed from the clock again, not from the ended run.
                Assert.Empty(r.ChooseFields(500, "Voltage"));
                // SaveTime is kept to the second.
                DateTime start = DateTime.Now;
                // Truncated to the whole second because SaveTime keeps no fraction: 10:15:30.7
                // becomes 10:15:30, so a first row stamped 10:15:30 still falls in range.
                start = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerSecond));
                Assert.Empty(r.Start(Restarted));
                UiDriver.Pump(300);
                r.Stop();
                // The first row's time must lie between the truncated start and now, which a time
                // carried over from the ended run would fail.
                Assert.InRange(DateTime.ParseExact((string)r.Rows(Restarted).Rows[0]["SaveTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    start, DateTime.Now);
            }
        }
    }
}
