/*
 * Starts the host's main window under UiDriver's dialog answering and checks what its Shown
 * sequence sets up: the language table, the toolbar labels, the language menu, the tab area's
 * layout, and the language choice kept in Config\Language.xml. StartMainWindow is shared with the
 * Panel fixture, which opens every plugin panel on a freshly started window. Each test closes its
 * window in finally, and the language test switches back to English so the shipped Config is left
 * as it was found.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using Xunit;

namespace IT9000.Tests
{
    /// <summary>
    /// The start: the main window's Shown sequence against the shipped Config, and the language menu.
    /// </summary>
    public class HostStartTests
    {
        /// <summary>
        /// Message-box texts raised while the window is built and shown go into the caller's list,
        /// so a test can assert that none appeared. The state is forced to Normal so that a test
        /// can set Size directly.
        /// </summary>
        internal static IT9000 StartMainWindow(List<string> messages)
        {
            IT9000 main = null;
            messages.AddRange(UiDriver.WithDialogs(() =>
            {
                main = new IT9000();
                main.WindowState = FormWindowState.Normal;
                main.Show();
                // Pumping while WithDialogs' timer is still running lets the Shown handlers and
                // any dialogs they open run and be answered before the window is returned.
                UiDriver.Pump(300);
            }));
            return main;
        }

        /// <summary>
        /// Reads the Name attribute of MenuSetting/DefaultLanguage from the installed Language.xml,
        /// which holds the language the next start will load.
        /// </summary>
        private static string DefaultLanguage()
        {
            return XDocument.Load(UiDriver.PathOf(@"Config\Language.xml")).Root.Element("MenuSetting").Element("DefaultLanguage").Attribute("Name").Value;
        }

        [Fact]
        public void ShownLoadsLanguageMenuAndToolbar()
        {
            List<string> messages = new List<string>();
            IT9000 main = StartMainWindow(messages);
            try
            {
                Assert.Empty(messages);
                Assert.NotNull(main.FlanguageList);
                ButtonItem btnConfig = UiDriver.Field<ButtonItem>(main, "btnConfig");
                // Matching the "Config" entry of the language table shows that Shown relabelled
                // the toolbar from the loaded language.
                Assert.Equal(main.FlanguageList["Config"], btnConfig.Text);
                ButtonItem btnLanguage = UiDriver.Field<ButtonItem>(main, "btnLanguage");
                Assert.Equal(2, btnLanguage.SubItems.Count);
                Assert.True(UiDriver.Field<bool>(main, "FbShowForm"));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void TabAreaFollowsTheWindowSize()
        {
            List<string> messages = new List<string>();
            IT9000 main = StartMainWindow(messages);
            try
            {
                main.Size = new System.Drawing.Size(1800, 1000);
                UiDriver.Pump(200);
                SuperTabControl tabMainForm = UiDriver.Field<SuperTabControl>(main, "tabMainForm");
                Assert.Equal(main.ClientSize.Width, tabMainForm.Right);
                Assert.Equal(main.ClientSize.Height, tabMainForm.Bottom);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void LanguageSwitchRelabelsAndIsRememberedAtNextStart()
        {
            List<string> messages = new List<string>();
            IT9000 main = StartMainWindow(messages);
            ButtonItem btnLanguage = UiDriver.Field<ButtonItem>(main, "btnLanguage");
            try
            {
                // Index 1 is the CN entry. The file is checked before the window closes, so the
                // choice is written at the moment of the click.
                UiDriver.Call(btnLanguage.SubItems[1], "PerformClick");
                Assert.Equal("CN", DefaultLanguage());
                Assert.Equal("配置", main.FlanguageList["Config"]);
                Assert.Equal(main.FlanguageList["Config"], UiDriver.Field<ButtonItem>(main, "btnConfig").Text);
                main.Close();

                // The same list is reused, so the final Assert.Empty covers both starts.
                main = StartMainWindow(messages);
                Assert.Equal("配置", UiDriver.Field<ButtonItem>(main, "btnConfig").Text);
                Assert.True(((ButtonItem)UiDriver.Field<ButtonItem>(main, "btnLanguage").SubItems[1]).Checked);
            }
            finally
            {
                // Index 0 restores English. Running this in finally puts Language.xml back even
                // when an assertion above fails, and the check after the block confirms it.
                UiDriver.Call(UiDriver.Field<ButtonItem>(main, "btnLanguage").SubItems[0], "PerformClick");
                main.Close();
            }
            Assert.Equal("English", DefaultLanguage());
            Assert.Empty(messages);
        }
    }
}
