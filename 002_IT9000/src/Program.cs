/*
 * Entry point: runs the IT9000 main form on an STA thread, with visual styles on and GDI text
 * rendering as the default.
 */
using System;
using System.Windows.Forms;

namespace IT9000
{
    static class Program
    {
        /// <summary>
        /// 程序入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IT9000());
        }
    }
}
