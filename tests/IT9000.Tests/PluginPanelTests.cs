/*
 * Builds the IT8912 panel as the host would open it. The Panel constructor writes a hardware
 * config holding a single device, starts the main window, selects the alias node in the device
 * tree and double-clicks it, and then takes the form from the newly selected tab. Tests reach the
 * form's private fields by name, the simulated load through IteVirtualLayerClass at the form's
 * hardware address, and the plugin instance through the host's device list. Dispose closes the
 * window, empties the host's static lists and deletes config files, so the next Panel starts the
 * same way. Kept snapshots load settings and writes them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AxisAnalogLibrary;
using AxisDigitalLibrary;
using DevComponents.DotNetBar;
using IT9000InterfaceDll;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// The IT8912 plugin as the host joins it: one configured PV8900 device, its panel in a tab.
    /// </summary>
    public sealed class Panel : IDisposable
    {
        /// <summary>
        /// The device tree shows the configured device under this text, and the opened tab is
        /// titled with it.
        /// </summary>
        public const string Alias = "LOAD1@1";
        /// <summary>The simulated LED variant (IT8912E) among the driver's USB resources.</summary>
        public const string LedResource = "USB0::0xFFFF::0x8912::SIM8912E00001::INSTR";
        /// <summary>
        /// {0} is filled with the resource by string.Format. The single DeviceInfo entry means
        /// opening it puts exactly one instance in g_DeviceInstanceList.
        /// </summary>
        private const string HardwareConfig =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><Root><MachineModel Model=\" PV8900\" DeviceType=\"Load\"><DeviceList>" +
            "<DeviceInfo AliasName=\"LOAD1\" DeviceInterface=\"USB\" InterfaceParamter=\"{0}\" ChannelNumber=\"1\" " +
            "SeriesName=\"\" SeriesType=\"0\" ParallelName=\"\" ParallelType=\"0\" SynchronizationName=\"\" SynchronizationType=\"0\" Address=\"0\" />" +
            "</DeviceList><SeriesList /><ParallelList /><SyncList /></MachineModel></Root>";

        /// <summary>
        /// Collects the texts of every message box raised while the window starts, the panel opens,
        /// the panel goes online or a switch is toggled; tests expect it to stay empty.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public IT9000 Main;
        public SuperTabItem Tab;
        public Form Form;

        /// <summary>
        /// Uses the default simulated resource; the other constructor takes another one, such as
        /// LedResource.
        /// </summary>
        public Panel() : this("USB0::0xFFFF::0x8912::SIM891200001::INSTR") { }

        public Panel(string sResource)
        {
            // The config is overwritten before the window starts, so the host loads this device
            // list.
            File.WriteAllText(UiDriver.PathOf(@"Config\HardwareConfig.xml"), string.Format(HardwareConfig, sResource));
            Main = HostStartTests.StartMainWindow(Messages);
            TreeView tree = UiDriver.Field<TreeView>(Main, "treeviewDeviceList");
            // If the alias is not found, the selection becomes null and the double-click that
            // follows has no node to open.
            tree.SelectedNode = FindNode(tree.Nodes, Alias);
            Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Call(Main, "treeviewDeviceList_DoubleClick", tree, EventArgs.Empty)));
            // The double-click selects the new tab, and the plugin form is the first control
            // hosted in it.
            Tab = UiDriver.Field<SuperTabControl>(Main, "tabMainForm").SelectedTab;
            Form = (Form)Tab.AttachedControl.Controls[0];
            UiDriver.Pump(200);
        }

        /// <summary>
        /// Read from the form on each use, so Write and Query always address the device that the
        /// open panel holds.
        /// </summary>
        public int Address { get { return UiDriver.Field<int>(Form, "FiHardwareAddr"); } }

        public T Control<T>(string sName) { return UiDriver.Field<T>(Form, sName); }

        /// <summary>Sends a command to the simulated load as another program on the bus would.</summary>
        public void Write(string sCommand) { Assert.Equal(1, IteVirtualLayerClass.IteDC_WriteCmd(Address, sCommand)); }

        /// <summary>
        /// A return value of 1 from ReadCmd counts as success. The reply fills a 255-byte buffer,
        /// is decoded with the default encoding, and has its unused trailing NUL bytes trimmed.
        /// </summary>
        public string Query(string sCommand)
        {
            byte[] buffer = new byte[255];
            Assert.Equal(1, IteVirtualLayerClass.IteDC_ReadCmd(Address, sCommand, buffer));
            return System.Text.Encoding.Default.GetString(buffer).Trim('\0');
        }

        public void Online()
        {
            Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Click(Form, "btnOnLine_Click")));
        }

        /// <summary>Flips a switch as the user's click does.</summary>
        public void Toggle(string sSwitch)
        {
            // Calling the switch's own OnClick runs the same path as a user's click, including the
            // form's handlers for the switch.
            AxiSwitchToggleX sw = Control<AxiSwitchToggleX>(sSwitch);
            Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Call(sw, "OnClick", EventArgs.Empty)));
        }

        /// <summary>
        /// Reads the first device instance, so it is valid only while the panel's tab is open;
        /// closing the tab empties the list.
        /// </summary>
        public IIT9000Data Plugin { get { return (IIT9000Data)GlobalVariable.g_DeviceInstanceList[0].IT9000Data; } }

        /// <summary>
        /// Searches depth-first and returns the first node whose text matches, or null.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, string sText)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == sText) return n;
                TreeNode found = FindNode(n.Nodes, sText);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Closing inside WithDialogs dismisses any dialog the close opens. ResetHost clears the
        /// host's static lists and sets g_iDeviceIndex back to 1, and the deletes remove the
        /// hardware config written by the constructor and two other config files, so none of them
        /// is found at the next start.
        /// </summary>
        public void Dispose()
        {
            UiDriver.WithDialogs(() => Main.Close());
            UiDriver.ResetHost();
            foreach (string sFile in new[] { "HardwareConfig.xml", "BaseConfig.ini", "device.xml" })
                File.Delete(UiDriver.PathOf(@"Config\" + sFile));
        }
    }

    /// <summary>
    /// Reads the load settings a test changes and writes them back, in the order given, when
    /// disposed (ranges before the values they bound).
    /// </summary>
    public sealed class Kept : IDisposable
    {
        private readonly Panel panel;
        private readonly string[] headers, values;

        public Kept(Panel p, params string[] settings)
        {
            panel = p;
            headers = settings;
            // Values are queried once, at construction, before the test changes anything.
            values = Array.ConvertAll(settings, h => p.Query(h + "?"));
        }

        public void Dispose()
        {
            // Writes back in the order the settings were given; for example, Kept(panel, "FUNC",
            // "CURR", "VOLT") sends FUNC first, then CURR, then VOLT.
            for (int i = 0; i < headers.Length; i++) panel.Write(headers[i] + " " + values[i]);
        }
    }

    public class PluginPanelTests
    {
        [Fact]
        public void PanelOpensInTabAndClosingTheTabRemovesIt()
        {
            using (Panel panel = new Panel())
            {
                Assert.Empty(panel.Messages);
                Assert.Equal(Panel.Alias, panel.Tab.Text);
                Assert.Equal("IT8912Form", panel.Form.GetType().Name);
                Assert.Single(GlobalVariable.g_DeviceInstanceList);
                // btnConfig is disabled while a device panel is open and enabled again once the
                // tab is closed.
                Assert.False(UiDriver.Field<ButtonItem>(panel.Main, "btnConfig").Enabled);

                SuperTabControl tabs = UiDriver.Field<SuperTabControl>(panel.Main, "tabMainForm");
                // Closing the tab also removes the plugin instance from the host's list.
                UiDriver.Call(tabs, "CloseTab", panel.Tab);
                Assert.Equal(0, tabs.Tabs.Count);
                Assert.Empty(GlobalVariable.g_DeviceInstanceList);
                Assert.True(UiDriver.Field<ButtonItem>(panel.Main, "btnConfig").Enabled);
            }
        }

        [Fact]
        public void OnlineReadsTheLoadStateAndOfflineReturnsItToLocal()
        {
            using (Panel panel = new Panel())
            {
                // Input, remote sense and the current rise/fall time are set on the load before
                // going online, so the switches and the field can only show them if Online reads
                // them back.
                panel.Write("INP 1");
                panel.Write("REM:SENS 1");
                panel.Write("SENSE:TIME:CURRENT1 7");
                panel.Online();
                Assert.Empty(panel.Messages);
                Assert.True(panel.Control<AxiSwitchToggleX>("switchInputOnOff").Active);
                Assert.True(panel.Control<AxiSwitchToggleX>("switchSenseOnOff").Active);
                Assert.False(panel.Control<ButtonItem>("btnOnLine").Enabled);
                Assert.Equal(7m, panel.Control<NumericUpDown>("edtCurrRiseFall1").Value);

                // Going offline enables btnOnLine again and clears the measurement thread field.
                panel.Messages.AddRange(UiDriver.WithDialogs(() => UiDriver.Click(panel.Form, "btnOffLine_Click")));
                Assert.Empty(panel.Messages);
                Assert.True(panel.Control<ButtonItem>("btnOnLine").Enabled);
                Assert.Null(UiDriver.Field<System.Threading.Thread>(panel.Form, "FReadMeasureDataThread"));
            }
        }

        [Fact]
        public void MeasurementLoopShowsTheLoadAndFeedsTheHost()
        {
            using (Panel panel = new Panel())
            {
                // The load is set to current mode at 1 A with its input off. After the toggle
                // turns the input on, the pump lets the measurement loop update the displays.
                panel.Write("INP 0");
                panel.Write("FUNC CURRENT");
                panel.Write("CURR 1");
                panel.Online();
                panel.Toggle("switchInputOnOff");
                UiDriver.Pump(600);
                Assert.Empty(panel.Messages);
                double dVoltage = panel.Control<AxiSevenSegmentAnalogX>("edtMeasureV").Value;
                Assert.Equal(1.0, panel.Control<AxiSevenSegmentAnalogX>("edtMeasureA").Value, 3);
                // The voltage is only checked for a loose range because the simulated load decides
                // it. It is kept to compare with what the plugin reports to the host.
                Assert.InRange(dVoltage, 1.0, 80.0);

                // The plots advance, and their menus zoom the view and resume auto-scaling.
                AxiPlotLibrary.AxiPlotX plot = panel.Control<AxiPlotLibrary.AxiPlotX>("pltVoltage");
                Assert.NotEmpty(UiDriver.Field<List<double>>(plot.get_Channel(0), "X"));
                UiDriver.Click(panel.Form, "popZoomIn_Click");
                Assert.False(UiDriver.Field<bool>(plot, "autoX"));
                UiDriver.Click(panel.Form, "popResume_Click");
                Assert.True(UiDriver.Field<bool>(plot, "autoX"));

                object value = 0.0;
                // GetData fills value by reference, and matching the displayed voltage shows that
                // the host is fed the same reading the panel shows.
                panel.Plugin.GetData("Voltage", ref value);
                Assert.Equal(dVoltage, (double)value, 3);

                panel.Toggle("switchInputOnOff");
                UiDriver.Pump(600);
                // Once the input is off, the next readings show zero current.
                Assert.Equal(0.0, panel.Control<AxiSevenSegmentAnalogX>("edtMeasureA").Value, 3);

                ((IIT9000Action)panel.Plugin).ExceuteAction("SetInputOn", "");
                Assert.Equal("1", panel.Query("INP?"));
                panel.Plugin.SetData("Current", 2.5);
                Assert.Equal("2.5", panel.Query("CURR?"));
            }
        }

        [Fact]
        public void SetDataBecomesThePanelsSetValueForItsMode()
        {
            // Kept restores FUNC, CURR and VOLT after the test, in that order.
            using (Panel panel = new Panel())
            using (new Kept(panel, "FUNC", "CURR", "VOLT"))
            {
                panel.Write("FUNC CURRENT");
                panel.Online();
                AxiKnobX knob = panel.Control<AxiKnobX>("knobSetValue");
                panel.Plugin.SetData("Current", 2.5);
                Assert.Equal(2.5, knob.Position, 3);
                // In current mode a voltage value leaves the knob unchanged; the knob takes 11.5
                // only once CV is chosen through the shared mode handler, and the load then holds
                // it.
                panel.Plugin.SetData("Voltage", 11.5);
                Assert.Equal(2.5, knob.Position, 3);
                Assert.Empty(UiDriver.WithDialogs(() => UiDriver.Call(panel.Form, "btnCC_Click", panel.Control<ButtonX>("btnCV"), EventArgs.Empty)));
                Assert.Equal(11.5, knob.Position, 3);
                Assert.Equal("11.5", panel.Query("VOLT?"));
            }
        }
    }
}
