/*
 * Writes timestamped lines to one log file. CreateLogFile must be called first to delete any old
 * file and store the path; otherwise sFileName is null and WriteLog throws.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using IT9000;


namespace IT9000
{
    public static class Log
    {

        private static string sFileName;
        #region 创建保存Log的文件
        /// <summary>
        /// 创建保存Log的文件
        /// </summary>
        /// <param name="sLogName">Log文件的路径名称</param>
        public static void CreateLogFile(string sLogName)
        {
            if (File.Exists(sLogName)) File.Delete(sLogName);
            sFileName = sLogName;
        }
        #endregion

        #region 写日志
        /// <summary>
        /// 将控制日志写入文件中去
        /// </summary>
        /// <param name="sText">控制内容</param>
        public static void WriteLog(string sText)
        {
            // Each call reopens the file in append mode and closes it again. Lines use the system
            // default encoding and a culture-dependent timestamp followed by a tab.
            FileStream myStream = new FileStream(sFileName, FileMode.Append);
            StreamWriter myWriter = new StreamWriter(myStream, Encoding.Default);
            myWriter.WriteLine(DateTime.Now.ToString() + "\t" + sText);
            myWriter.Close();
            myStream.Close();
        }
        #endregion
    }
}
