/*
 * Drives the load's Program and GoNG tabs through an online panel and checks both the grids and
 * what the load reports over its command channel. ProgramPanel records the load's state when it is
 * built. A test then fills a grid by clicking its Add handler and setting the new row's cells, and
 * runs other handlers as button clicks would, with dialog handlers answering any file dialogs.
 * Results are read back as pipe-joined rows or as query replies. Dispose writes file 2 back first
 * and the working list after it, because saving file 2 goes through the working list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxisDigitalLibrary;
using DevComponents.DotNetBar;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// An online IT8912 panel in CC with the input off, for its Program and GoNG tabs. Dispose puts
    /// back the load's mode, current, input, working list and list file 2.
    /// </summary>
    public sealed class ProgramPanel : IDisposable
    {
        public readonly Panel Panel = new Panel();
        private readonly Kept load;
        private readonly List<string> list, file2;

        public ProgramPanel()
        {
            // Created before the constructor writes anything, so it is given the FUNC, CURR and
            // INP settings as the test found them.
            load = new Kept(Panel, "FUNC", "CURR", "INP");
            list = ListState();
            Panel.Write("LIST:RCL 2");
            file2 = ListState();
            list.ForEach(Panel.Write);
            Panel.Write("INP 0");
            Panel.Write("FUNC CURRENT");
            // Fixed mode keeps the load out of list mode until a test's run switches it in.
            Panel.Write("FUNC:MODE FIX");
            Panel.Online();
        }

        /// <summary>The load's working list as the commands that set it again.</summary>
        private List<string> ListState()
        {
            // The step count is read first because it bounds the per-step queries. With 3 steps
            // this gives 4 header commands plus 3 × 3 step commands, 13 in all.
            int iSteps = int.Parse(Panel.Query("LIST:STEP?"));
            // LIST:STEP comes before the per-step commands, so replaying the list in order sets
            // the step count before any step's level, width or slew.
            List<string> cmds = new List<string> { "LIST:RANG " + Panel.Query("LIST:RANG?"), "LIST:SLOW " + Panel.Query("LIST:SLOW?"),
                "LIST:COUN " + Panel.Query("LIST:COUN?"), "LIST:STEP " + iSteps };
            for (int i = 1; i <= iSteps; i++)
                foreach (string sKey in new[] { "LEV", "WID", "SLEW" })
                    cmds.Add("LIST:" + sKey + " " + i + "," + Panel.Query("LIST:" + sKey + "? " + i));
            return cmds;
        }

        /// <summary>
        /// Reads the form's own message table, so expected texts follow the form's language. An
        /// unknown key throws KeyNotFoundException.
        /// </summary>
        public string Text(string sKey) { return UiDriver.Field<Dictionary<string, string>>(Panel.Form, "FlanguageList")[sKey]; }

        public DataGridView Grid(string sName) { return Panel.Control<DataGridView>(sName); }

        /// <summary>Runs a handler as its button's click does; returns the message boxes no dialog handler took.</summary>
        public List<string> Click(string sHandler, params Action<Form>[] dialogs)
        {
            return UiDriver.WithDialogs(() => UiDriver.Click(Panel.Form, sHandler), dialogs);
        }

        /// <summary>One row per entry, made by the Add button and typed from column 1 on.</summary>
        public void Fill(DataGridView grid, string sAdd, params object[][] rows)
        {
            // Each Add click appends a row, so the last row is the one just made. Entry i goes to
            // cell i + 1, so {"1.5", "0.5", "S", "0.2"} fills cells 1 to 4.
            foreach (object[] row in rows)
            {
                Click(sAdd);
                for (int i = 0; i < row.Length; i++)
                    grid.Rows[grid.Rows.Count - 1].Cells[i + 1].Value = row[i];
            }
        }

        public static List<string> Rows(DataGridView grid)
        {
            // A null cell joins as empty, so cells 1, null, "2" give "1||2".
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        /// <summary>Runs until the run button leaves its running colour (at most 5 s).</summary>
        public void WhileRunning(ButtonX run, Action poll)
        {
            // poll runs before each 20 ms pump while the button is Flat. If the button is not Flat
            // on entry, poll never runs.
            for (DateTime end = DateTime.Now.AddSeconds(5); run.ColorTable == eButtonColor.Flat && DateTime.Now < end; UiDriver.Pump(20))
                poll();
        }

        /// <summary>Mono's file dialogs run as a form whose owner is the dialog: type the name, press Open or Save.</summary>
        public static Action<Form> FileName(string sPath)
        {
            return f =>
            {
                object dialog = UiDriver.Field<object>(f, "owner");
                UiDriver.Field<ComboBox>(dialog, "fileNameComboBox").Text = sPath;
                UiDriver.Field<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        public void Dispose()
        {
            // Loading file 2's commands into the working list and then saving to 2 puts file 2
            // back. The working list is written only afterwards because this save leaves file 2's
            // content in it.
            file2.ForEach(Panel.Write);
            Panel.Write("LIST:SAV 2");
            list.ForEach(Panel.Write);
            // A test's run may leave the input on or the load in list mode, so both are set back
            // before load.Dispose.
            Panel.Write("INP 0");
            Panel.Write("FUNC:MODE FIX");
            load.Dispose();
            Panel.Dispose();
        }
    }

    public class ProgramGoNGTests
    {
        // The simulated load sinks from 12 V behind 0.1 ohm: 11.9 V at 1 A, 11.8 V at 2 A.
        private static readonly object[] PassAt1A = { false, "CC", "1", "0", "V", "11.95", "11.85", "0.2", "" };

        [Fact]
        public void ListDownloadedToFileTwoLoadsBackAndRunsInListMode()
        {
            using (ProgramPanel p = new ProgramPanel())
            {
                DataGridView grid = p.Grid("grdProgram");
                p.Fill(grid, "btnProgramAdd_Click", new object[] { "1.5", "0.5", "S", "0.2" }, new object[] { "3", "0.25", "S", "0.5" },
                    new object[] { "0.75", "2", "S", "1" });
                List<string> rows = ProgramPanel.Rows(grid);
                // The file index has to be chosen before Download, which saves into the selected
                // file.
                p.Panel.Control<ComboBox>("cbxListFileIndex").SelectedItem = "FILE2";
                Assert.Equal(new[] { p.Text("DownLoadFinished") }, p.Click("btnProgramDownLoad_Click"));

                // Another list in the load's working list: Load has to recall file 2.
                p.Panel.Write("LIST:STEP 2");
                p.Panel.Write("LIST:LEV 1,9");
                // With the grid cleared, matching rows can only come from what Load reads back
                // from the load.
                grid.Rows.Clear();
                Assert.Equal(new[] { p.Text("LoadFinished") }, p.Click("btnListLoad_Click"));
                Assert.Equal(rows, ProgramPanel.Rows(grid));

                p.Panel.Control<CheckBox>("ckxRunSequencefromPC").Checked = false;
                Assert.Empty(p.Click("btnProgramRun_Click"));
                // With the sequence not run from the PC, the load itself runs the list: it is in
                // LIST mode, its input is on, and it is at the first step's 1.5 A.
                Assert.Equal(new[] { "LIST", "1", "1.5" }, new[] { "FUNC:MODE?", "INP?", "MEAS:CURR?" }.Select(p.Panel.Query));
                // A second click on the same handler stops the run, and the load returns to fixed
                // mode.
                Assert.Empty(p.Click("btnProgramRun_Click"));
                Assert.Equal("FIXED", p.Panel.Query("FUNC:MODE?"));
            }
        }

        [Fact]
        public void PcRunStepsTheLoadThroughEachRowForEachLoop()
        {
            using (ProgramPanel p = new ProgramPanel())
            {
                p.Panel.Write("CURR 1");
                p.Fill(p.Grid("grdProgram"), "btnProgramAdd_Click", new object[] { "2", "0.3", "S", "0.1" }, new object[] { "3", "0.3", "S", "0.1" });
                p.Panel.Control<RadioButton>("rdbRunTimesCustom").Checked = true;
                p.Panel.Control<AxiIntegerOutputX>("edtRunTimes").Value = 2;
                ButtonX run = p.Panel.Control<ButtonX>("btnProgramRun");
                Assert.Empty(p.Click("btnProgramRun_Click"));
                Assert.Equal(eButtonColor.Flat, run.ColorTable);

                List<string> set = new List<string> { "1" };
                p.WhileRunning(run, () =>
                {
                    string s = p.Panel.Query("CURR?");
                    if (set.Last() != s) set.Add(s);
                });
                Assert.Equal(new[] { "1", "2", "3", "2", "3" }, set);
                Assert.Equal("2", p.Panel.Control<Label>("lblProgramRunCount").Text);
                // The button leaves Flat when the run ends, which is also what stops WhileRunning.
                Assert.Equal(eButtonColor.OrangeWithBackground, run.ColorTable);

                // 清空一格后再运行: 提示错误, 按上次保存的两行运行
                p.Grid("grdProgram").Rows[0].Cells[1].Value = "";
                // The current goes back to 1 A so the second trace starts from the same value as
                // the first.
                p.Panel.Write("CURR 1");
                // The single message box is the empty-cell error, and the run goes ahead anyway.
                Assert.Single(p.Click("btnProgramRun_Click"));
                set = new List<string> { "1" };
                p.WhileRunning(run, () =>
                {
                    string s = p.Panel.Query("CURR?");
                    if (set.Last() != s) set.Add(s);
                });
                Assert.Equal(new[] { "1", "2", "3", "2", "3" }, set);
            }
        }

        [Fact]
        public void GoNGRunJudgesWhatTheLoadMeasuresInEachRow()
        {
            using (ProgramPanel p = new ProgramPanel())
            {
                DataGridView grid = p.Grid("grdGONG");
                // PassAt1A is static and shared by the tests, so the row is cloned before it is
                // changed.
                object[] at2A = (object[])PassAt1A.Clone();
                // Entry 2 is the current, so this row sets 2 A. At 2 A the load gives 11.8 V,
                // below the 11.85 lower limit, so the row fails.
                at2A[2] = "2";
                p.Fill(grid, "btnGONGAdd_Click", PassAt1A, at2A);
                ButtonX run = p.Panel.Control<ButtonX>("btnGONGRun");
                Assert.Empty(p.Click("btnGONGRun_Click"));
                Assert.Equal(eButtonColor.Flat, run.ColorTable);
                p.WhileRunning(run, () => { });

                Assert.Equal(eButtonColor.OrangeWithBackground, run.ColorTable);
                // Column 9 holds each row's verdict.
                Assert.Equal(new[] { p.Text("PASS"), p.Text("NOPASS") }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[9].Value));
                Assert.Equal(11.9, Convert.ToDouble(grid.Rows[0].Cells[4].Value), 3);
                Assert.Equal(double.Parse(p.Panel.Query("MEAS:VOLT?"), CultureInfo.InvariantCulture), Convert.ToDouble(grid.Rows[1].Cells[4].Value), 3);
                Assert.Equal(new[] { "CURRENT", "2", "1" }, new[] { "FUNC?", "CURR?", "INP?" }.Select(p.Panel.Query));
            }
        }

        [Fact]
        public void CsvExportThenImportGivesTheSameRows()
        {
            // Fixed names in the temp folder, deleted in finally even when an assertion fails.
            string sProgram = Path.Combine(Path.GetTempPath(), "ProgramGoNGTests_Program.csv");
            string sGoNG = Path.Combine(Path.GetTempPath(), "ProgramGoNGTests_GoNG.csv");
            try
            {
                using (ProgramPanel p = new ProgramPanel())
                {
                    DataGridView program = p.Grid("grdProgram");
                    p.Fill(program, "btnProgramAdd_Click", new object[] { "2", "0.3", "M", "0.1" }, new object[] { "3", "1.5", "S", "0.5" });
                    DataGridView gong = p.Grid("grdGONG");
                    p.Fill(gong, "btnGONGAdd_Click", PassAt1A, new object[] { true, "CV", "5", "0", "I", "3", "1", "0.5", "" });

                    foreach (var grid in new[] { Tuple.Create(program, "Program", sProgram), Tuple.Create(gong, "GoNG", sGoNG) })
                    {
                        // The importer keeps the file's text upper-cased: True comes back as TRUE.
                        List<string> rows = ProgramPanel.Rows(grid.Item1).Select(s => s.ToUpperInvariant()).ToList();
                        // The handler name is built from the tuple, for example
                        // "btnGoNGExport_Click", and the dialog handler types the path and presses
                        // Save.
                        Assert.Equal(new[] { p.Text("ExportFinished") }, p.Click("btn" + grid.Item2 + "Export_Click", ProgramPanel.FileName(grid.Item3)));
                        // A GoNG line with an unknown mode is skipped whole, leaving no half-filled row.
                        if (grid.Item1 == gong)
                            File.AppendAllLines(grid.Item3, new[] { File.ReadLines(grid.Item3).Last().Replace("CV", "XX") });
                        // The grid is cleared so the compared rows can come only from the file.
                        grid.Item1.Rows.Clear();
                        Assert.Equal(new[] { p.Text("ImportFinished") }, p.Click("btn" + grid.Item2 + "Import_Click", ProgramPanel.FileName(grid.Item3)));
                        // Both sides are upper-cased, so the rows must match apart from case.
                        Assert.Equal(rows, ProgramPanel.Rows(grid.Item1).Select(s => s.ToUpperInvariant()));
                    }
                }
            }
            finally
            {
                File.Delete(sProgram);
                File.Delete(sGoNG);
            }
        }

        [Fact]
        public void DecimalTypedIntoAnAddedRowIsCommitted()
        {
            using (ProgramPanel p = new ProgramPanel())
            {
                DataGridView grid = p.Grid("grdProgram");
                p.Click("btnProgramAdd_Click");
                // The edit goes through the grid's editing control, as typing would, so the grid's
                // own parse and validation run.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "2.5";
                Assert.True(grid.EndEdit());
                // The cell holds the double 2.5, not the typed string.
                Assert.Equal(2.5, grid.Rows[0].Cells[1].Value);
                // N3 uses the current culture, so the expected text follows its decimal separator,
                // for example "2.500".
                Assert.Equal(2.5.ToString("N3"), grid.Rows[0].Cells[1].FormattedValue);
            }
        }

        [Fact]
        public void GoNGRefusesAnEmptyOrOutOfRangeSetting()
        {
            using (ProgramPanel p = new ProgramPanel())
            {
                DataGridView grid = p.Grid("grdGONG");
                p.Fill(grid, "btnGONGAdd_Click", PassAt1A);
                // The message ends in the load's own current limits. With a minimum of "0" and a
                // range of "30", this is "[0-30]".
                string sRange = "[" + p.Panel.Query("CURR? MIN") + "-" + p.Panel.Query("CURR:RANG?") + "]";
                foreach (string[] entry in new[] { new[] { "", p.Text("ValueCanNotBeEmpty") }, new[] { "50", p.Text("ValueRange") + sRange } })
                {
                    grid.CurrentCell = grid.Rows[0].Cells[3];
                    bool bEnded = true;
                    Assert.Equal(new[] { entry[1] }, UiDriver.WithDialogs(() =>
                    {
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = entry[0];
                        bEnded = grid.EndEdit();
                    }));
                    // EndEdit returning false means the grid refused the value.
                    Assert.False(bEnded);
                    // The edit is cancelled so the next entry starts from the cell's committed
                    // value, which stays "1".
                    grid.CancelEdit();
                    Assert.Equal("1", grid.Rows[0].Cells[3].Value);
                }
            }
        }
    }
}
