/*
 * Drives the IT8912 panel against the simulated load to check how the chosen mode and a run's
 * state show as button colours. The load is addressed through the same bus the panel uses. Each
 * test queries the setting it will change and writes it back at the end. The theory puts the load
 * in another function, goes online, picks a mode through the shared click handler, and then sets a
 * value with the knob and with a hot key. The scan test presses the run button twice to start and
 * stop its thread.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AxisAnalogLibrary;
using DevComponents.DotNetBar;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// The IT8912 panel keeps the selected mode and each run's state as a button's ColorTable:
    /// selected mode MagentaWithBackground, other modes OrangeWithBackground; run buttons idle in
    /// the designer's OrangeWithBackground.
    /// </summary>
    public class ModeColourTests
    {
        /// <summary>
        /// All four mode buttons go through one handler, btnCC_Click, which takes the mode from the
        /// sender.
        /// </summary>
        private static readonly string[] Modes = { "btnCC", "btnCV", "btnCR", "btnCW" };

        /// <summary>
        /// The load's replies use '.' as the decimal point, as in "2.5", so they are parsed with
        /// the invariant culture whatever the machine's locale is.
        /// </summary>
        private static double Number(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>
        /// sLoadFunc puts the load in a function other than the tested one, so the click must
        /// change the mode. For example, for btnCC the load starts in VOLT, so btnCV is magenta
        /// after going online. sRoot is the command header for the mode's set value, and fValue is
        /// a value to set within its range.
        /// </summary>
        [Theory]
        [InlineData("btnCC", "VOLT", "CURR", 3.0)]
        [InlineData("btnCV", "CURR", "VOLT", 6.0)]
        [InlineData("btnCR", "CURR", "RES", 20.0)]
        [InlineData("btnCW", "CURR", "POW", 8.0)]
        public void ChosenModeDrivesKnobRangeAndHotKey(string sButton, string sLoadFunc, string sRoot, double fValue)
        {
            using (Panel panel = new Panel())
            {
                string sSaved = panel.Query(sRoot + "?");
                panel.Write("FUNC " + sLoadFunc);
                panel.Online();
                // After going online the highlight follows the load's own function: VOLT lights
                // btnCV and CURR lights btnCC.
                Assert.Equal(eButtonColor.MagentaWithBackground, panel.Control<ButtonX>(sLoadFunc == "VOLT" ? "btnCV" : "btnCC").ColorTable);

                ButtonX button = panel.Control<ButtonX>(sButton);
                panel.Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Call(panel.Form, "btnCC_Click", button, EventArgs.Empty)));
                foreach (string sMode in Modes)
                    Assert.Equal(sMode == sButton ? eButtonColor.MagentaWithBackground : eButtonColor.OrangeWithBackground,
                        panel.Control<ButtonX>(sMode).ColorTable);

                AxiKnobX knob = panel.Control<AxiKnobX>("knobSetValue");
                // The knob's maximum must equal the load's MAX reply for the mode's header, to
                // three decimals.
                Assert.Equal(Number(panel.Query(sRoot + "? MAX")), knob.PositionMax, 3);
                knob.Position = fValue;
                // The handler is called directly because setting Position does not raise it; the
                // query then shows that the load holds fValue.
                UiDriver.Call(panel.Form, "knobSetValue_OnPositionChangeFinished", knob, EventArgs.Empty);
                Assert.Equal(fValue, Number(panel.Query(sRoot + "?")), 3);

                ButtonX hotKey = panel.Control<ButtonX>("btnHotKey1");
                // The hot key's value is taken from its Text, so setting it to "4" and pressing
                // the key must leave the load at 4.
                hotKey.Text = "4";
                UiDriver.Call(panel.Form, "btnHotKey1_MouseDown", hotKey, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(4.0, Number(panel.Query(sRoot + "?")), 3);
                Assert.Empty(panel.Messages);

                // Restores the saved set value and leaves the load in current mode.
                panel.Write(sRoot + " " + sSaved);
                panel.Write("FUNC CURRENT");
            }
        }

        [Fact]
        public void ScanRunStartsOnFirstPressAndStopsOnSecond()
        {
            using (Panel panel = new Panel())
            {
                string sSaved = panel.Query("CURR?");
                // Input starts off so that the run switching it on can be seen.
                panel.Write("INP 0");
                panel.Write("FUNC CURRENT");
                panel.Online();
                DataGridView grid = panel.Control<DataGridView>("grdScan");
                UiDriver.Click(panel.Form, "btnScanAdd_Click");
                // A scan row is added and made the current cell before the run is pressed.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                ButtonX run = panel.Control<ButtonX>("btnScanRun");
                Assert.Equal(eButtonColor.OrangeWithBackground, run.ColorTable);

                // The first press creates the scan thread, turns the button DarkBlue and switches
                // the input on. The pump then gives the thread time to run.
                UiDriver.Click(panel.Form, "btnScanRun_Click");
                Assert.NotNull(UiDriver.Field<System.Threading.Thread>(panel.Form, "FScanThread"));
                Assert.Equal(eButtonColor.DarkBlue, run.ColorTable);
                Assert.Equal("1", panel.Query("INP?"));
                UiDriver.Pump(200);

                // The second press clears the thread field and switches the input off, and the
                // button returns to its idle colour.
                UiDriver.Click(panel.Form, "btnScanRun_Click");
                Assert.Null(UiDriver.Field<System.Threading.Thread>(panel.Form, "FScanThread"));
                Assert.Equal(eButtonColor.OrangeWithBackground, run.ColorTable);
                Assert.Equal("0", panel.Query("INP?"));
                Assert.Empty(panel.Messages);

                panel.Write("CURR " + sSaved);
            }
        }
    }
}
