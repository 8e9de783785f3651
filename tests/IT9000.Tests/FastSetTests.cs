/*
 * Drives the load panel's handlers by name against a simulated instrument and then reads the
 * instrument's state back through text queries on panel. Each test first lists in Kept the
 * instrument settings it changes, brings the panel online, and then works the controls. Click,
 * Mode, Radio, Knob and HotKey set a control and call the handler the designer would wire to it,
 * closing any message box and adding its text to panel.Messages. Every test ends by asserting that
 * no message appeared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AxisAnalogLibrary;
using AxisDigitalLibrary;
using DevComponents.DotNetBar;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// The IT8912 panel's switches, set value and Fast Set tab, run through the handlers as the
    /// designer wires them, against the simulated load.
    /// </summary>
    public class FastSetTests
    {
        /// <summary>
        /// Invariant culture keeps "0.001" parsing the same on any machine locale.
        /// </summary>
        private static double Number(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

        private static void Click(Panel panel, string sHandler, object sender = null)
        {
            // The handler receives sender, or the form when none is given, and EventArgs.Empty;
            // any message box it raises is closed and recorded.
            panel.Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Call(panel.Form, sHandler, sender ?? panel.Form, EventArgs.Empty)));
        }

        /// <summary>
        /// Every mode button goes through btnCC_Click, so only the sender tells the handler which
        /// mode was chosen.
        /// </summary>
        private static void Mode(Panel panel, string sButton) { Click(panel, "btnCC_Click", panel.Control<ButtonX>(sButton)); }

        private static void Radio(Panel panel, string sName)
        {
            // The radio is checked first and its Click handler runs after, the order a real click
            // produces.
            panel.Control<RadioButton>(sName).Checked = true;
            Click(panel, sName + "_Click");
        }

        private static void Knob(Panel panel, double fValue)
        {
            AxiKnobX knob = panel.Control<AxiKnobX>("knobSetValue");
            // Position is set directly and then the drag-finished handler runs with the knob as
            // sender, so only one value is sent.
            knob.Position = fValue;
            Click(panel, "knobSetValue_OnPositionChangeFinished", knob);
        }

        private static void HotKey(Panel panel, ButtonX key, MouseButtons button, params Action<Form>[] dialogs)
        {
            // A mouse-down with the chosen button on the hot key; the callbacks given act on the
            // forms the press opens, in order.
            panel.Messages.AddRange(UiDriver.WithDialogs(
                () => UiDriver.Call(panel.Form, "btnHotKey1_MouseDown", key, new MouseEventArgs(button, 1, 0, 0, 0)), dialogs));
        }

        private static void Fill(DataGridView grid, params object[] cells)
        {
            // Fills row 0 from left to right with the values exactly as given, strings as typed.
            for (int i = 0; i < cells.Length; i++) grid.Rows[0].Cells[i].Value = cells[i];
        }

        [Fact]
        public void SwitchesSetTheLoad()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "INP", "REM:SENS", "RES:LED", "RES:RANG"))
            {
                panel.Online();
                // Pairs a switch name with the query for its setting, hence the loop's step of
                // two.
                string[] switches = { "switchInputOnOff", "INP?", "switchSenseOnOff", "REM:SENS?", "switchCRLED", "RES:LED?", "switchResHighLowRange", "RES:RANG?" };
                for (int i = 0; i < switches.Length; i += 2)
                {
                    AxiSwitchToggleX sw = panel.Control<AxiSwitchToggleX>(switches[i]);
                    string sBefore = panel.Query(switches[i + 1]);
                    Assert.True(sw.Enabled, switches[i]);
                    // The switch's starting state must mirror the instrument, where "1" means on.
                    Assert.Equal(sBefore == "1", sw.Active);
                    // The first toggle must flip the setting, and the second must restore it.
                    panel.Toggle(switches[i]);
                    Assert.Equal(sBefore == "1" ? "0" : "1", panel.Query(switches[i + 1]));
                    panel.Toggle(switches[i]);
                    Assert.Equal(sBefore, panel.Query(switches[i + 1]));
                }
                // The PV8900 device is not the LED model, and nothing in the plugin enables Clear Protect.
                Assert.False(panel.Control<AxiSwitchToggleX>("switchLEDHighLowRange").Enabled);
                Assert.False(panel.Control<ButtonItem>("btnClearProtect").Enabled);
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void LedModelSwitchesRangeAndSetsLedValues()
        {
            using (Panel panel = new Panel(Panel.LedResource))
            using (new Kept(panel, "FUNC", "LED:RANG", "LED:VOLT"))
            {
                panel.Online();
                // FbLED is the form's own flag, which must be set when the panel connects with the
                // LED resource.
                Assert.True(UiDriver.Field<bool>(panel.Form, "FbLED"));
                AxiSwitchToggleX sw = panel.Control<AxiSwitchToggleX>("switchLEDHighLowRange");
                Assert.True(sw.Enabled);
                string sBefore = panel.Query("LED:RANG?");
                panel.Toggle("switchLEDHighLowRange");
                Assert.NotEqual(sBefore, panel.Query("LED:RANG?"));

                Mode(panel, "btnLedVolt");
                Assert.Equal("LED", panel.Query("FUNC?"));
                Knob(panel, 12);
                Assert.Equal(12, Number(panel.Query("LED:VOLT?")), 3);
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void SetValueFollowsCrRadiosVdBoxKnobAndRange()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "FUNC", "CURR:RANG", "RES:RANG", "RES", "RES:VDR"))
            {
                // Preset before Online, so the panel starts in CC on a known resistance range and
                // the CR button has a real change to make.
                panel.Write("FUNC CURRENT");
                panel.Write("RES:RANG 1");
                panel.Online();
                Mode(panel, "btnCR");
                Assert.Equal("RESISTANCE", panel.Query("FUNC?"));
                Radio(panel, "rdbCRVD");
                AxiAnalogOutputX vd = panel.Control<AxiAnalogOutputX>("edtVDValue");
                Assert.True(vd.Visible);
                Knob(panel, 5);
                // In VD mode the knob writes RES:VDR and not RES, and the VD box follows the knob.
                Assert.Equal("5", panel.Query("RES:VDR?"));
                Assert.Equal(5.0, vd.Value, 3);
                vd.Value = 7;
                // A value typed in the VD box is sent through its OnChange handler, so RES:VDR
                // moves from 5 to 7.
                Click(panel, "edtVDValue_OnChange", vd);
                Assert.Equal("7", panel.Query("RES:VDR?"));
                // Back in value mode, the knob writes RES instead.
                Radio(panel, "rdbCRValue");
                Knob(panel, 30);
                Assert.Equal("30", panel.Query("RES?"));

                Mode(panel, "btnCC");
                Assert.Equal("CURRENT", panel.Query("FUNC?"));
                Assert.True(panel.Control<Button>("btnSetRange").Enabled);
                panel.Control<AxiAnalogOutputX>("edtSetRange").Value = 20;
                Click(panel, "btnSetRange_Click");
                Assert.Equal("20", panel.Query("CURR:RANG?"));
                // After a range of 20 is set, the knob's maximum follows it.
                Assert.Equal(20.0, panel.Control<AxiKnobX>("knobSetValue").PositionMax, 3);
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void HotKeyRightClickStoresAValueWithinTheModeLimitsAndLeftClickSendsIt()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "FUNC", "CURR"))
            {
                panel.Write("FUNC CURRENT");
                panel.Online();
                ButtonX key = panel.Control<ButtonX>("btnHotKey3");
                // The -1 values are overwritten only if the dialog callback runs.
                double fMin = -1, fMax = -1, fTooHigh = -1;
                HotKey(panel, key, MouseButtons.Right, f =>
                {
                    AxiAnalogOutputX edt = UiDriver.Field<AxiAnalogOutputX>(f, "edtValue");
                    fMin = edt.ValueMin;
                    fMax = edt.ValueMax;
                    // A value of 1000 above the limit reads back as the maximum, which shows the
                    // box clamps it.
                    edt.Value = 1000;
                    fTooHigh = edt.Value;
                    edt.Value = 2.34;
                    f.DialogResult = DialogResult.OK;
                });
                // The lower limit comes from the instrument's minimum current and the upper limit
                // from the present current range.
                Assert.Equal(Number(panel.Query("CURR? MIN")), fMin, 3);
                Assert.Equal(Number(panel.Query("CURR:RANG?")), fMax, 3);
                Assert.Equal(fMax, fTooHigh);
                Assert.Equal("2.340", key.Text);   // CC 的快捷键显示三位小数

                // A left click sends the stored value, and the knob follows it to 2.34.
                HotKey(panel, key, MouseButtons.Left);
                Assert.Equal("2.34", panel.Query("CURR?"));
                Assert.Equal(2.34, panel.Control<AxiKnobX>("knobSetValue").Position, 3);
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void RiseFallSetReadBackAndClear()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "SENSE:TIME:CURRENT1", "SENSE:TIME:CURRENT2"))
            {
                panel.Online();
                panel.Control<NumericUpDown>("edtCurrRiseFall1").Value = 0.001m;
                // 0.001 and 12 exercise a small and a large value; both must read back exactly.
                panel.Control<NumericUpDown>("edtCurrRiseFall2").Value = 12m;
                Click(panel, "btnCurrRiseFall_Click");
                Assert.Equal("0.001", panel.Query("SENSE:TIME:CURRENT1?"));
                Assert.Equal("12", panel.Query("SENSE:TIME:CURRENT2?"));

                Click(panel, "btnReadBack_Click");
                string[] shown = { "edtCurrUpTime", "SENS:TIME:CURR:UP?", "edtCurrDownTime", "SENS:TIME:CURR:DOWN?", "edtCurrPulseTime", "SENS:CURR:POS:PULS?" };
                for (int i = 0; i < shown.Length; i += 2)
                {
                    Assert.NotEqual("0", panel.Query(shown[i + 1]));
                    // Read-back values are shown in milliseconds, so a query answer of "0.5" must
                    // show as "500mS"; a zero answer is ruled out first so the check proves a real
                    // read.
                    Assert.Equal((Number(panel.Query(shown[i + 1])) * 1000).ToString() + "mS", panel.Control<TextBox>(shown[i]).Text);
                }

                Click(panel, "btnClear_Click");
                // Clear leaves zero formatted with five decimals.
                Assert.Equal("0.00000", panel.Control<TextBox>("edtCurrUpTime").Text);
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void TransientDownLoadsAndTriggersInContinuousPulseAndToggle()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "INP", "FUNC", "TRAN", "CURR:TRAN:MODE", "CURR:TRAN:ALEV", "CURR:TRAN:BLEV", "CURR:TRAN:AWID", "CURR:TRAN:BWID",
                "CURR:SLEW:POS", "CURR:SLEW:NEG", "CURR:SLEW:STAT", "TRIG:SOUR"))
            {
                panel.Write("INP 0");
                panel.Write("FUNC CURRENT");
                panel.Online();
                DataGridView grid = panel.Control<DataGridView>("grdTransition");
                ButtonX trig = panel.Control<ButtonX>("btnTransTrig");
                // Two rows are added and the second is deleted, which checks Add and Delete and
                // leaves one row to fill.
                Click(panel, "btnTransitionAdd_Click");
                Click(panel, "btnTransitionAdd_Click");
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Click(panel, "btnTransitionDelete_Click");
                Assert.Equal(1, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // The grid gives A's slew before B's level, yet the download maps A's slew to the
                // rising slew and B's to the falling one, as the next assertion shows: 0.5 goes to
                // CURR:SLEW:POS and 0.25 to CURR:SLEW:NEG.
                Fill(grid, "1", "0.001", "0.5", "3", "0.002", "0.25");   // as typed: level, width, slew for A and B

                foreach (string sMode in new[] { "Continuous", "Pulse", "Toggle" })
                {
                    panel.Control<RadioButton>("rdbTransition" + sMode).Checked = true;
                    Click(panel, "btnTransitionDownLoad_Click");
                    Assert.Equal(sMode.ToUpper(), panel.Query("CURR:TRAN:MODE?"));
                    // TRAN? is "1" because the download also switches the transient on.
                    Assert.Equal(new[] { "1", "3", "0.001", "0.002", "0.5", "0.25", "1" }, Array.ConvertAll(
                        new[] { "CURR:TRAN:ALEV?", "CURR:TRAN:BLEV?", "CURR:TRAN:AWID?", "CURR:TRAN:BWID?", "CURR:SLEW:POS?", "CURR:SLEW:NEG?", "TRAN?" }, panel.Query));
                    Assert.True(trig.Visible);

                    Click(panel, "btnTransTrig_Click");
                    Assert.Equal("1", panel.Query("INP?"));
                    Assert.Equal("128", panel.Query("STAT:QUES:COND?"));   // triggered and running
                    Click(panel, sMode == "Continuous" ? "btnTransTrig_Click" : "btnTransitionDownLoad_Click");   // Stop
                    Assert.Equal("0", panel.Query("TRAN?"));
                    Assert.Equal("0", panel.Query("INP?"));
                    // The trigger button is hidden again once the transient stops.
                    Assert.False(trig.Visible);
                }
                Assert.Empty(panel.Messages);
            }
        }

        [Fact]
        public void ScanStepsTheLoadFromStartToStopAndEndsWithTheInputOff()
        {
            using (Panel panel = new Panel())
            using (new Kept(panel, "INP", "FUNC", "CURR"))
            {
                panel.Write("INP 0");
                panel.Write("FUNC CURRENT");
                panel.Write("CURR 0");
                panel.Online();
                DataGridView grid = panel.Control<DataGridView>("grdScan");
                // As in the transient test, the second added row is deleted so that one row
                // remains.
                Click(panel, "btnScanAdd_Click");
                Click(panel, "btnScanAdd_Click");
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Click(panel, "btnScanDelete_Click");
                Assert.Equal(1, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // Start 1, stop 3 and step 0.5 should give 1, 1.5, 2, 2.5 and 3, five values.
                Fill(grid, "1", "3", "0.5", "0.2", "1");   // start, stop, step, delay (s), loops

                List<string> values = new List<string>();
                Click(panel, "btnScanRun_Click");
                Assert.Equal("1", panel.Query("INP?"));
                // Polls every 20 ms for up to 5 s while the scan thread field is set; the pump
                // lets the UI thread run so the scan can progress.
                for (DateTime end = DateTime.Now.AddSeconds(5); UiDriver.Field<System.Threading.Thread>(panel.Form, "FScanThread") != null && DateTime.Now < end; UiDriver.Pump(20))
                {
                    string s = panel.Query("CURR?");
                    // Records each new non-zero value once; 0 is the current set before the run,
                    // so it is left out.
                    if (s != "0" && (values.Count == 0 || values[values.Count - 1] != s)) values.Add(s);
                }
                Assert.Equal(new[] { "1", "1.5", "2", "2.5", "3" }, values);
                Assert.Equal("0", panel.Query("INP?"));
                Assert.False(panel.Control<AxiSwitchToggleX>("switchInputOnOff").Active);
                // After the scan ends, the run button must show this color table.
                Assert.Equal(eButtonColor.OrangeWithBackground, panel.Control<ButtonX>("btnScanRun").ColorTable);
                Assert.Empty(panel.Messages);

                // 换模式时保存扫描表; 清空一格后再换: 提示错误, 表里仍是上次保存的行
                Mode(panel, "btnCV");
                Mode(panel, "btnCC");
                // The emptied first cell makes the next save fail, which must give exactly one
                // message and leave the saved 1.0 in the row.
                grid.Rows[0].Cells[0].Value = "";
                Mode(panel, "btnCV");
                Mode(panel, "btnCC");
                Assert.Single(panel.Messages);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(1.0, Convert.ToDouble(grid.Rows[0].Cells[0].Value), 3);
            }
        }
    }
}
