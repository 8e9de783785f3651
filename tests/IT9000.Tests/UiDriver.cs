using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IT9000.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: handlers by name, private fields by name, and
    /// modal dialogs answered from a UI timer while ShowDialog/MessageBox runs.
    /// </summary>
    public static class UiDriver
    {
        /// <summary>
        /// The installed program: the host's output folder, where this test assembly is built.
        /// </summary>
        public static readonly string Folder = Path.GetDirectoryName(typeof(UiDriver).Assembly.Location);

        private static readonly string[] Installed = { "Config", "Plugin", "DB", "IteVirtualLayer.dll" };

        /// <summary>
        /// The program finds its files under Application.StartupPath, which under the test runner is
        /// the runner's folder: link the installed program's folders there for the run.
        /// </summary>
        static UiDriver()
        {
            string sStartup = Application.StartupPath;
            if (sStartup == Folder) return;
            List<string> made = new List<string>();
            foreach (string sName in Installed)
            {
                string sLink = Path.Combine(sStartup, sName);
                Mono.Unix.UnixFileSystemInfo entry;
                if (Mono.Unix.UnixFileSystemInfo.TryGetFileSystemEntry(sLink, out entry) && entry.Exists)
                {
                    // A link left by an earlier run that was stopped is pointed here again.
                    if (!entry.IsSymbolicLink) continue;
                    entry.Delete();
                }
                Mono.Unix.UnixFileSystemInfo.GetFileSystemEntry(Path.Combine(Folder, sName)).CreateSymbolicLink(sLink);
                made.Add(sLink);
            }
            AppDomain.CurrentDomain.DomainUnload += delegate
            {
                foreach (string sLink in made) File.Delete(sLink);
                File.Delete(Path.Combine(sStartup, "IT9000.Log"));
            };
        }

        public static string PathOf(string sRelative)
        {
            return Path.Combine(Folder, sRelative.Replace('\\', '/'));
        }

        /// <summary>
        /// Empties the program's static lists, which each start of the main window fills again.
        /// </summary>
        public static void ResetHost()
        {
            foreach (FieldInfo f in typeof(GlobalVariable).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                System.Collections.IList list = f.GetValue(null) as System.Collections.IList;
                if (list != null) list.Clear();
            }
            GlobalVariable.g_iDeviceIndex = 1;
        }

        public static T Field<T>(object o, string sName)
        {
            return (T)Member(o.GetType(), sName).GetValue(o);
        }

        public static object Call(object o, string sName, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object form, string sHandler)
        {
            Call(form, sHandler, form, EventArgs.Empty);
        }

        private static FieldInfo Member(Type t, string sName)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(sName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f;
            }
            throw new MissingFieldException(sName);
        }

        /// <summary>
        /// Runs action (which opens modal forms) while each handler in turn answers the next new
        /// top-level form: a handler gets the form and closes it. Returns the texts of message
        /// boxes that no handler took.
        /// </summary>
        public static List<string> WithDialogs(Action action, params Action<Form>[] handlers)
        {
            List<string> messages = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (seen.Contains(f) || !f.Visible || !f.Modal) continue;
                    seen.Add(f);
                    if (f.GetType().Name == "MessageBoxForm" && (queue.Count == 0 || !(queue.Peek().Method.Name.Contains("Message"))))
                    {
                        messages.Add(MessageText(f));
                        f.Close();
                    }
                    else if (queue.Count > 0)
                        queue.Dequeue()(f);
                    else
                        f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return messages;
        }

        public static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi != null ? (string)fi.GetValue(f) : f.Text;
        }

        public static void Pump(int iMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
