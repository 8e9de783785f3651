/*
 * Drives the hardware configuration dialog by calling its event handlers by name, then checks what
 * reached the grid, BaseConfig.ini, the main window's device tree, the global device lists and the
 * saved XML. Each test runs inside ConfigSandbox, which swaps the three Config files out before
 * the test and back afterwards and resets the host's static state on both sides. Dialog and Step
 * route every modal form and message box through UiDriver.WithDialogs and collect the unanswered
 * boxes in a shown list, which the tests assert on only after the dialog has closed. AddTwoDevices
 * and AddParallelGroup build the shared starting state. Rows, TreeNodes and ReadIni turn the
 * results into plain strings for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using IT9000.窗体;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// The Config job: frmHardwareConfig and its dialogs, Config\BaseConfig.ini, the driver scan and the device
    /// tree, Config\HardwareConfig.xml at exit and at the next start.
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// Each path is relative and resolved through UiDriver.PathOf; the sandbox saves, deletes
        /// and restores exactly these three files.
        /// </summary>
        private static readonly string[] ConfigFiles = { @"Config\HardwareConfig.xml", @"Config\BaseConfig.ini", @"Config\device.xml" };

        /// <summary>
        /// Keeps the installed Config files as they were found and the host's static lists empty around a
        /// test. The test starts with a HardwareConfig.xml that holds the plugin's model " PV8900" and no
        /// devices (the reader creates the model when the plugin has not registered it).
        /// </summary>
        private sealed class ConfigSandbox : IDisposable
        {
            /// <summary>
            /// Holds each resolved path with the file's bytes at construction, or null when the
            /// file did not exist, so Dispose can tell a file to restore from a file to remove.
            /// </summary>
            private readonly Dictionary<string, byte[]> FSaved = new Dictionary<string, byte[]>();

            /// <summary>
            /// Each file is read before it is deleted; File.Delete does nothing for an absent file,
            /// so a missing file is just recorded as null.
            /// </summary>
            public ConfigSandbox()
            {
                foreach (string s in ConfigFiles)
                {
                    string sPath = UiDriver.PathOf(s);
                    FSaved[sPath] = File.Exists(sPath) ? File.ReadAllBytes(sPath) : null;
                    File.Delete(sPath);
                }
                // The starting model has all four lists empty, so any device, group or tree node a
                // test later sees came from the test's own actions.
                File.WriteAllText(UiDriver.PathOf(@"Config\HardwareConfig.xml"),
                    "<Root><MachineModel Model=\" PV8900\" DeviceType=\"Load\"><DeviceList/><SeriesList/><ParallelList/><SyncList/></MachineModel></Root>");
                // The host is reset only after the starting XML is in place, so the next start
                // reads this file.
                UiDriver.ResetHost();
            }

            public void Dispose()
            {
                // The host is reset before the files are restored, so static lists filled by this
                // test do not carry over into the next one.
                UiDriver.ResetHost();
                foreach (KeyValuePair<string, byte[]> kv in FSaved)
                {
                    // null means the file was absent before the test, so whatever the test wrote
                    // at that path is removed rather than left behind.
                    if (kv.Value == null) File.Delete(kv.Key);
                    else File.WriteAllBytes(kv.Key, kv.Value);
                }
            }
        }

        /// <summary>
        /// Runs open (which shows one modal form) and lets body act on that form; body must close it. The
        /// message boxes no one answered go to shown. A failure inside body closes the form and is thrown
        /// here, so no assertion runs inside the dialog's message loop.
        /// </summary>
        private static void Dialog(List<string> shown, Action open, Action<Form> body)
        {
            // The lambda captures failure, and it is checked only after WithDialogs returns, which
            // is after the modal loop has ended.
            Exception failure = null;
            // WithDialogs returns the texts of the message boxes it had to close; they are
            // appended so that a test can assert that none appeared.
            shown.AddRange(UiDriver.WithDialogs(open, f =>
            {
                // Closing the form on failure lets the modal call return; otherwise the form would
                // stay open and the exception would be lost inside its message loop.
                try { body(f); }
                catch (Exception e) { failure = e; f.Close(); }
            }));
            // Rethrows outside the dialog, with the opening delegate's method name in the message
            // and the original exception kept as the inner exception.
            if (failure != null) throw new InvalidOperationException("in " + open.Method.Name, failure);
        }

        /// <summary>
        /// A step inside a dialog that may show message boxes: they are closed and collected.
        /// </summary>
        private static void Step(List<string> shown, Action action)
        {
            // No form callback is given, so any form or message box the action shows is dismissed
            // and only its text is kept.
            shown.AddRange(UiDriver.WithDialogs(action));
        }

        /// <summary>
        /// Edits one grid cell as a user does: the editing control (text box or interface combo box) gets
        /// the value and the edit is committed, which runs CellValidating / SelectedIndexChanged.
        /// </summary>
        private static void EditCell(DataGridView dgv, int iRow, int iColumn, string sValue)
        {
            // BeginEdit acts on the current cell, so the cell must be made current first;
            // BeginEdit(true) selects the existing text so the new value replaces it.
            dgv.CurrentCell = dgv[iColumn, iRow];
            dgv.BeginEdit(true);
            ComboBox cbx = dgv.EditingControl as ComboBox;
            // The interface column edits through a combo box; setting SelectedItem, not Text,
            // raises SelectedIndexChanged as a user's choice would.
            if (cbx != null) cbx.SelectedItem = sValue;
            else dgv.EditingControl.Text = sValue;
            // EndEdit commits the value, so the form's validation runs here and not at some later
            // step.
            dgv.EndEdit();
        }

        private static DataGridView Grid(frmHardwareConfig f)
        {
            // The grid is fetched through a non-public method of the form; the tests always work
            // on whichever grid it returns at that moment.
            return (DataGridView)UiDriver.Call(f, "GetCurrentDataGridView");
        }

        private static List<string[]> Rows(DataGridView dgv)
        {
            // Every cell becomes its string form, and a null value becomes an empty string; the
            // tests then pick cells by column index, such as r[0] for the alias or r[2] for the
            // parameters.
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        private static List<string> TreeNodes(IT9000 main)
        {
            // Reads only the top-level nodes, so a parallel group shows up as its name alone and
            // its member devices are not listed.
            return UiDriver.Field<TreeView>(main, "treeviewDeviceList").Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
        }

        /// <summary>
        /// BaseConfig.ini as section name -> key -> value.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> ReadIni()
        {
            // A line starting with "[" opens a new section, so "[Device1]" gives the key
            // "Device1". A line containing "=" is split at the first "=", so "BAUDRATE=9600,0,8,1"
            // gives the key BAUDRATE and the value "9600,0,8,1". Any other line is ignored, and
            // nothing is trimmed.
            Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> section = null;
            foreach (string sLine in File.ReadAllLines(UiDriver.PathOf(@"Config\BaseConfig.ini")))
            {
                if (sLine.StartsWith("[")) ini[sLine.Trim('[', ']')] = section = new Dictionary<string, string>();
                else if (sLine.Contains("=")) section[sLine.Substring(0, sLine.IndexOf('='))] = sLine.Substring(sLine.IndexOf('=') + 1);
            }
            return ini;
        }

        /// <summary>
        /// Add, Add, then the aliases LoadA and LoadB typed into the alias cells (channels 0 and 1).
        /// </summary>
        private static void AddTwoDevices(List<string> shown, frmHardwareConfig f)
        {
            // Two presses of Add create rows 0 and 1; the tests later expect the alias and channel
            // joined as "LoadA@0" and "LoadB@1".
            Step(shown, () => UiDriver.Click(f, "btnAddDevice_Click"));
            Step(shown, () => UiDriver.Click(f, "btnAddDevice_Click"));
            // Grid(f) is called inside each step, so every edit targets the grid that is current
            // when it runs.
            Step(shown, () => EditCell(Grid(f), 0, 0, "LoadA"));
            Step(shown, () => EditCell(Grid(f), 1, 0, "LoadB"));
        }

        /// <summary>
        /// SPS Config → select the Parallel root → Add → alias, check every device, OK → OK.
        /// </summary>
        private static void AddParallelGroup(List<string> shown, frmHardwareConfig f, string sAlias)
        {
            Dialog(shown, () => UiDriver.Click(f, "btnSPSConfig_Click"), sps =>
            {
                // Nodes[1] is the second root of the SPS tree; Add creates the new group under
                // whichever node is selected.
                TreeView tv = UiDriver.Field<TreeView>(sps, "treeView1");
                tv.SelectedNode = tv.Nodes[1];
                Dialog(shown, () => UiDriver.Click(sps, "btnAdd_Click"), add =>
                {
                    ((frmAddSPSConfig)add).edtAlias.Text = sAlias;
                    CheckedListBox lst = UiDriver.Field<CheckedListBox>(add, "lstDeviceList");
                    // Checks every listed device, so after AddTwoDevices both devices join the
                    // group.
                    for (int i = 0; i < lst.Items.Count; i++) lst.SetItemChecked(i, true);
                    // OK on the add form runs as a Step, so any message box it raises is closed
                    // and recorded in shown.
                    Step(shown, () => UiDriver.Click(add, "btnOK_Click"));
                });
                // The SPS form's own OK button is clicked; the outer Dialog relies on this to
                // close the form and return.
                UiDriver.Field<Button>(sps, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// The first device keeps its default interface, while the second is switched to USB and
        /// then given a driver-enumerated resource through the interface dialog. Save must then
        /// write one ini section per device and put both ungrouped devices in the tree as
        /// alias@channel.
        /// </summary>
        [Fact]
        public void ConfigWithInterfaceDialogWritesIniScansAndFillsTree()
        {
            using (new ConfigSandbox())
            {
                List<string> shown = new List<string>();
                IT9000 main = HostStartTests.StartMainWindow(shown);
                try
                {
                    List<string> usb = null, gpib = null, rows = null;
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        frmHardwareConfig f = (frmHardwareConfig)form;
                        AddTwoDevices(shown, f);
                        // 第二台改为 USB: 参数先填默认值, 再从接口对话框里选驱动枚举的资源
                        Step(shown, () => EditCell(Grid(f), 1, 1, "USB"));
                        // The parameter column is captured between the USB switch and the
                        // interface dialog, so it shows the defaults: the serial default for row 0
                        // and "USB:" for row 1.
                        rows = Rows(Grid(f)).Select(r => r[2]).ToList();
                        // Calls the double-click handler directly for column 2, row 1, the second
                        // device's parameter cell, which opens the interface dialog.
                        Dialog(shown, () => UiDriver.Call(f, "advDeviceInformation_CellDoubleClick", Grid(f), new DataGridViewCellEventArgs(2, 1)), dlg =>
                        {
                            ComboBox cbxUsb = UiDriver.Field<ComboBox>(dlg, "cbxUSBDevice");
                            usb = cbxUsb.Items.Cast<string>().ToList();
                            gpib = UiDriver.Field<ComboBox>(dlg, "cbxGPIBDevice").Items.Cast<string>().ToList();
                            // Picks the first enumerated USB resource; the ini assertion later
                            // expects exactly usb[0].
                            cbxUsb.SelectedIndex = 0;
                            Step(shown, () => UiDriver.Click(dlg, "btnOK_Click"));
                        });
                        Step(shown, () => UiDriver.Click(f, "btnSave_Click"));
                    });

                    Assert.Empty(shown);
                    Assert.Equal(new[] { "ASRL1::INSTR,9600,0,8,1", "USB:" }, rows);
                    Assert.Contains("USB0::0xFFFF::0x8912::SIM891200001::INSTR", usb);
                    Assert.Contains("GPIB0::1::INSTR", gpib);

                    Dictionary<string, Dictionary<string, string>> ini = ReadIni();
                    Assert.Equal(new[] { "Device1", "Device2" }, ini.Keys);
                    Assert.Equal("LoadA@0", ini["Device1"]["DEVICENAME"]);
                    // The serial default "ASRL1::INSTR,9600,0,8,1" shown in the grid is stored
                    // split at its first comma: the resource goes under LOADSOURCE and the rest
                    // under BAUDRATE.
                    Assert.Equal("ASRL1::INSTR", ini["Device1"]["LOADSOURCE"]);
                    Assert.Equal("9600,0,8,1", ini["Device1"]["BAUDRATE"]);
                    Assert.Equal("LoadB@1", ini["Device2"]["DEVICENAME"]);
                    Assert.Equal(usb[0], ini["Device2"]["LOADSOURCE"]);
                    // DRIVERTYPE copies the model string exactly, including its leading space.
                    Assert.Equal(" PV8900", ini["Device2"]["DRIVERTYPE"]);
                    Assert.Equal(new[] { "LoadA@0", "LoadB@1" }, TreeNodes(main));
                    // Two ungrouped devices give two entries in the single-device list.
                    Assert.Equal(2, GlobalVariable.g_lSingleVirtualDeviceList.Count);
                }
                finally { main.Close(); }
            }
        }

        /// <summary>
        /// Builds a parallel group, deletes it and builds it again under the same name. Deletion
        /// must leave the Parallel root empty, and the rebuilt group must appear in the tree, in
        /// the virtual device list and in every ini section.
        /// </summary>
        [Fact]
        public void ParallelGroupOfTwoDevicesGoesToIniAndTree()
        {
            using (new ConfigSandbox())
            {
                List<string> shown = new List<string>();
                IT9000 main = HostStartTests.StartMainWindow(shown);
                try
                {
                    List<string> afterDelete = null;
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        frmHardwareConfig f = (frmHardwareConfig)form;
                        AddTwoDevices(shown, f);
                        // 建组, 删除, 再建: 删除后树上和配置里都不再有这个组
                        AddParallelGroup(shown, f, "PAR1");
                        Dialog(shown, () => UiDriver.Click(f, "btnSPSConfig_Click"), sps =>
                        {
                            TreeView tv = UiDriver.Field<TreeView>(sps, "treeView1");
                            // Nodes[1].Nodes[0] is the group just created under the Parallel root.
                            tv.SelectedNode = tv.Nodes[1].Nodes[0];
                            Step(shown, () => UiDriver.Click(sps, "btnDelete_Click"));
                            // Read after Delete while the SPS form is still open, so it reflects
                            // that form's own tree.
                            afterDelete = tv.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                            UiDriver.Field<Button>(sps, "btnOK").PerformClick();
                        });
                        AddParallelGroup(shown, f, "PAR1");
                        Step(shown, () => UiDriver.Click(f, "btnSave_Click"));
                    });

                    Assert.Empty(shown);
                    Assert.Empty(afterDelete);
                    // The main tree shows only the group node and not its two member devices.
                    Assert.Equal(new[] { "PAR1" }, TreeNodes(main));
                    Assert.Equal(new[] { "LoadA@0", "LoadB@1" }, GlobalVariable.g_lVirtualDeviceList.Where(v => v.sSerisOrParaName == "PAR1").Select(v => v.sAliasName));
                    Dictionary<string, Dictionary<string, string>> ini = ReadIni();
                    Assert.Equal(new[] { "Device1", "Device2" }, ini.Keys);
                    foreach (Dictionary<string, string> device in ini.Values)
                    {
                        // Both sections carry the same link fields, and with two members each
                        // device's SHARE is "0.5".
                        Assert.Equal("1", device["LINKTYPE"]);
                        Assert.Equal("PAR1", device["JOINNO"]);
                        Assert.Equal("0.5", device["SHARE"]);
                    }
                }
                finally { main.Close(); }
            }
        }

        /// <summary>
        /// Presses Save on several invalid grid states and records each refusal's message text
        /// under a case name. It also checks that a typed duplicate alias is undone. The form must
        /// never get a DialogResult, and no ini file may be written.
        /// </summary>
        [Fact]
        public void OkRefusesEmptyAliasDuplicateAliasAndInterfaceClash()
        {
            using (new ConfigSandbox())
            {
                List<string> shown = new List<string>();
                IT9000 main = HostStartTests.StartMainWindow(shown);
                try
                {
                    Dictionary<string, string> refusals = new Dictionary<string, string>();
                    DialogResult result = DialogResult.None;
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        frmHardwareConfig f = (frmHardwareConfig)form;
                        AddTwoDevices(shown, f);
                        DataGridView dgv = Grid(f);
                        // pressOk uses WithDialogs directly rather than Step, so the refusal texts
                        // are kept per case and do not land in shown, which must stay empty; it
                        // also records the form's DialogResult after every press.
                        Action<string> pressOk = sCase =>
                        {
                            refusals[sCase] = string.Join("|", UiDriver.WithDialogs(() => UiDriver.Click(f, "btnSave_Click")));
                            result = f.DialogResult;
                        };
                        // An empty alias is entered through the editor, so the cell's validation
                        // accepts it and the refusal comes only from Save.
                        Step(shown, () => EditCell(dgv, 0, 0, ""));
                        pressOk("empty");
                        // 重复和冲突的行 (如导入的文件所给): 两台都在 RS232 默认参数、地址 0 上
                        dgv[0, 0].Value = "LoadB";
                        dgv[3, 0].Value = "1";
                        pressOk("duplicate");
                        // Only the alias is restored; the expected refusal for this case names the
                        // device parameter across rows 1 and 2.
                        dgv[0, 0].Value = "LoadA";
                        pressOk("clash");
                        // 粘贴进来的地址 (按键过滤不到, 离开时的检查也放过): 接口对话框的 OK 提示地址无效
                        Step(shown, () => EditCell(dgv, 1, 1, "Ethernet"));
                        // The second row's interface is now Ethernet, so the double-click on its
                        // parameter cell opens the interface dialog for an IP address.
                        Dialog(shown, () => UiDriver.Call(f, "advDeviceInformation_CellDoubleClick", dgv, new DataGridViewCellEventArgs(2, 1)), dlg =>
                        {
                            UiDriver.Field<TextBox>(dlg, "edtIPAddress").Text = "::ffff:192.168.0.1";
                            refusals["address"] = string.Join("|", UiDriver.WithDialogs(() => UiDriver.Click(dlg, "btnOK_Click")));
                            // The refused OK leaves the dialog open, so Cancel is what closes it
                            // and drops the bad address.
                            dlg.DialogResult = DialogResult.Cancel;
                        });
                        // 输入与第一行重复的别名: 编辑被拒绝并撤销, 模型里的别名不变
                        refusals["typed"] = string.Join("|", UiDriver.WithDialogs(() => EditCell(dgv, 1, 0, "LoadA")));
                        // The rejected text is still in the editing cell; CancelEdit throws it
                        // away.
                        dgv.CancelEdit();
                        // Reads the model list directly to show that the refused edit never
                        // reached it.
                        refusals["model"] = GlobalVariable.g_MachineModelConfigInformationList[0].lDeviceBaseInforamtionList[1].sAliasName;
                        // Exit closes the form without saving.
                        UiDriver.Field<Button>(f, "btnExit").PerformClick();
                    });

                    Assert.Empty(shown);
                    // None shows that no press of Save closed the form.
                    Assert.Equal(DialogResult.None, result);
                    Assert.Contains(main.FlanguageList["DeviceAlias"] + " " + main.FlanguageList["CannotEmpty"], refusals["empty"]);
                    Assert.Contains(main.FlanguageList["ChannelNumber"] + " " + main.FlanguageList["MustUniqueness"] + "----" + main.FlanguageList["Row"] + "[1][2]", refusals["duplicate"]);
                    Assert.Contains(main.FlanguageList["DeviceParamter"] + " " + main.FlanguageList["MustUniqueness"] + "----" + main.FlanguageList["Row"] + "[1][2]", refusals["clash"]);
                    Assert.Equal(main.FlanguageList["InvalidIPaddress"], refusals["address"]);
                    Assert.Equal(main.FlanguageList["DeviceAlias"] + " " + main.FlanguageList["And"] + " " + main.FlanguageList["ChannelNumber"] + " " + main.FlanguageList["MustUniqueness"], refusals["typed"]);
                    Assert.Equal("LoadB", refusals["model"]);
                    // The sandbox deleted the ini and no save succeeded, so the file must still be
                    // absent.
                    Assert.False(File.Exists(UiDriver.PathOf(@"Config\BaseConfig.ini")));
                }
                finally { main.Close(); }
            }
        }

        /// <summary>
        /// Exports the two rows to a temporary CSV, deletes a device, imports the CSV back, and
        /// then imports a malformed file. The grid must end with the exported rows, and the model
        /// must still hold two devices.
        /// </summary>
        [Fact]
        public void ExportThenImportGivesTheSameRows()
        {
            // A GUID makes the name unique per run; ChangeExtension turns "…_N.csv" into
            // "…_N.bad.csv" next to it.
            string sCsv = Path.Combine(Path.GetTempPath(), "IT9000ConfigTests_" + Guid.NewGuid().ToString("N") + ".csv");
            string sBad = Path.ChangeExtension(sCsv, ".bad.csv");
            using (new ConfigSandbox())
            {
                List<string> shown = new List<string>();
                IT9000 main = HostStartTests.StartMainWindow(shown);
                try
                {
                    List<string[]> exported = null, imported = null;
                    int iModelDevices = 0;
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        frmHardwareConfig f = (frmHardwareConfig)form;
                        AddTwoDevices(shown, f);
                        exported = Rows(Grid(f));
                        // The export handler's save dialog is answered with sCsv.
                        Dialog(shown, () => UiDriver.Click(f, "btnProgramExport_Click"), dlg => AnswerFileDialog(dlg, sCsv));
                        // Removing a device gives the import something to restore; the later
                        // equality check shows it brought both rows back.
                        Step(shown, () => UiDriver.Click(f, "btnDeleteDevice_Click"));
                        Dialog(shown, () => UiDriver.Click(f, "btnImport_Click"), dlg => AnswerFileDialog(dlg, sCsv));
                        // 格式不对的文件: 导入失败, 本页的设备保持不变
                        File.WriteAllText(sBad, "a,b\r\nonly,three,fields\r\n");
                        Dialog(shown, () => UiDriver.Click(f, "btnImport_Click"), dlg => AnswerFileDialog(dlg, sBad));
                        imported = Rows(Grid(f));
                        iModelDevices = GlobalVariable.g_MachineModelConfigInformationList[0].lDeviceBaseInforamtionList.Count;
                        UiDriver.Field<Button>(f, "btnExit").PerformClick();
                    });

                    // The three message boxes are not answered inside any Dialog body, so they
                    // reach shown, and these must be the only ones, in this order.
                    Assert.Equal(new[] { main.FlanguageList["ExportFinished"], main.FlanguageList["ImportFinished"],
                        main.FlanguageList["ImportFail"] + "\r\n" + main.FlanguageList["IncorrectFileFormat"] }, shown);
                    Assert.Equal(2, exported.Count);
                    Assert.Equal(exported, imported);
                    Assert.Equal(2, iModelDevices);
                }
                finally
                {
                    main.Close();
                    // Both temporary files are removed even if the test fails; File.Delete ignores
                    // a missing file.
                    File.Delete(sCsv);
                    File.Delete(sBad);
                }
            }
        }

        /// <summary>
        /// Mono's file dialog form: the file name goes into its editable combo box, then its accept button.
        /// </summary>
        private static void AnswerFileDialog(Form dlg, string sFileName)
        {
            // all must be declared before it is assigned so that the lambda can call itself; it
            // lists every nested control depth-first.
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            // The first combo box that takes typed text gets the file name; First throws if the
            // form has none.
            all(dlg).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFileName;
            ((Button)dlg.AcceptButton).PerformClick();
        }

        /// <summary>
        /// Configures two devices in a parallel group, then leaves through the main window's exit
        /// handler and checks the XML that it wrote. The ini is then deleted and the host
        /// restarted. The new session must rebuild the same tree, write the ini again with the same
        /// device names, and show the same alias, channel and group in the grid.
        /// </summary>
        [Fact]
        public void ExitSavesConfigurationAndNextStartShowsSameTree()
        {
            using (new ConfigSandbox())
            {
                List<string> shown = new List<string>();
                IT9000 main = HostStartTests.StartMainWindow(shown);
                List<string> before;
                try
                {
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        frmHardwareConfig f = (frmHardwareConfig)form;
                        AddTwoDevices(shown, f);
                        AddParallelGroup(shown, f, "PAR1");
                        Step(shown, () => UiDriver.Click(f, "btnSave_Click"));
                    });
                    before = TreeNodes(main);
                }
                finally { UiDriver.Click(main, "btnExit_Click"); }

                XElement model = XDocument.Load(UiDriver.PathOf(@"Config\HardwareConfig.xml")).Root.Element("MachineModel");
                Assert.Equal(" PV8900", model.Attribute("Model").Value);
                Assert.Equal(new[] { "LoadA", "LoadB" }, model.Element("DeviceList").Elements("DeviceInfo").Select(d => d.Attribute("AliasName").Value));
                Assert.Equal("PAR1", model.Element("ParallelList").Element("ParallelInfo").Attribute("AliasName").Value);
                // With the ini gone, the later ini assertion can pass only if the second start
                // writes it again from the XML.
                File.Delete(UiDriver.PathOf(@"Config\BaseConfig.ini"));

                // Clears the static lists so that the second start has nothing to go on but the
                // files.
                UiDriver.ResetHost();
                main = HostStartTests.StartMainWindow(shown);
                try
                {
                    List<string[]> rows = null;
                    Dialog(shown, () => UiDriver.Click(main, "btnConfig_Click"), form =>
                    {
                        rows = Rows(Grid((frmHardwareConfig)form));
                        UiDriver.Field<Button>(form, "btnExit").PerformClick();
                    });

                    Assert.Empty(shown);
                    Assert.Equal(new[] { "PAR1" }, before);
                    Assert.Equal(before, TreeNodes(main));
                    Assert.Equal(new[] { "LoadA@0", "LoadB@1" }, ReadIni().Values.Select(d => d["DEVICENAME"]));
                    // Columns 0, 3 and 5 hold the alias, channel and group, so the first row must
                    // read "LoadA|0|PAR1".
                    Assert.Equal(new[] { "LoadA|0|PAR1", "LoadB|1|PAR1" }, rows.Select(r => r[0] + "|" + r[3] + "|" + r[5]));
                }
                finally { main.Close(); }
            }
        }
    }
}
