/*
 * Shared static state and database helpers for the whole program. The two native entry points send
 * and read commands by device address through IteVirtualLayer.dll. The OleDb helpers quote the
 * table name, open the given connection if it is closed, run one statement, and close the
 * connection again in finally, so the link is always left closed after a call. The static lists
 * and handles hold configuration, device instances and data-saving settings that any code in the
 * program can read or change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IT9000
{
    public static class GlobalVariable
    {
        /// <summary>
        /// Both imports marshal the command as an ANSI string with stdcall. ReadCmd takes a byte
        /// array that the caller allocates, and the raw int result goes straight back to the
        /// caller.
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_WriteCmd(int address, string scmd);

        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_ReadCmd(int address, string scmd, byte[] reChar);

        /// <summary>
        /// Wraps the name in square brackets and doubles every closing bracket inside it. For
        /// example, "a]b" becomes "[a]]b]", so the name cannot end the bracketed identifier early.
        /// </summary>
        private static string QuoteTableName(string sTableName)
        {
            if (sTableName == null) return sTableName;
            return "[" + sTableName.Replace("]", "]]") + "]";
        }

        #region 从数据库查询表是否存在，存在返回true,不存在返回false
        /// <summary>
        /// 从数据库查询表是否存在，存在返回true,不存在返回false
        /// </summary>
        /// <param name="link">数据库链路</param>
        public static bool isTableExists(OleDbConnection link, string sTableName)
        {
            // A table counts as existing when "select *" on it runs without an exception. Any
            // failure, including a bad connection, returns false. The finally block closes the
            // link even if it was already open when passed in.
            bool bRet = false;
            if (link == null) return bRet;
            try
            {
                string sql = "select * from " + QuoteTableName(sTableName);
                if (link.State == ConnectionState.Closed) link.Open();
                OleDbCommand comm = new OleDbCommand(sql, link);
                OleDbDataReader sqlReader = comm.ExecuteReader();
                sqlReader.Close();
                bRet = true;
            }
            catch
            {
                bRet = false;
            }
            finally
            {
                if (link.State == ConnectionState.Open)
                    link.Close();
            }
            return bRet;
        }
        #endregion


        #region 新建表格
        /// <summary>
        /// 新建表格
        /// </summary>
        public static bool CreateTable(OleDbConnection link, string sTableName, string sql)
        {
            // The sql argument holds only the column definitions. For example, table "Data" with
            // "ID int" becomes "CREATE TABLE [Data](ID int)". On failure the error is shown in a
            // message box and false is returned.
            try
            {
                if (link == null) return false;
                sql = "CREATE TABLE " + QuoteTableName(sTableName) + "(" + sql + ")";

                if (link.State == ConnectionState.Closed) link.Open();

                OleDbCommand comm = new OleDbCommand(sql, link);
                comm.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            finally
            {
                // This inner try swallows any exception thrown while closing. That includes a null
                // link, because finally still runs after the early return above.
                try
                {
                    if (link.State == ConnectionState.Open)
                        link.Close();
                }
                catch (Exception)
                {

                }
            }
            return true;
        }
        #endregion


        #region 删除表格
        /// <summary>
        /// 删除表格
        /// </summary>
        public static void DetelteTableName(OleDbConnection link, string sTableName)
        {
            // Errors are shown in a message box and not returned. The caller cannot tell whether
            // the drop succeeded.
            try
            {
                if (link == null) return;
                string sql = "drop TABLE " + QuoteTableName(sTableName);

                if (link.State == ConnectionState.Closed) link.Open();

                OleDbCommand comm = new OleDbCommand(sql, link);
                comm.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (link != null)
                    link.Close();
            }
        }
        #endregion



        #region GLOBLE VARIABLE
        public static List<PluginInfo> g_lIT9000PluginList = new List<PluginInfo>();            //IT9000插件类型
        public static List<CHardWareConfig> g_lHardwareList = new List<CHardWareConfig>();      //IT9000硬件配置
        public static List<CRelationConfig> g_lRelationConfig = new List<CRelationConfig>();    //IT9000SPS关系列表配置
        public static List<CVirtualDevice> g_lVirtualDeviceList = new List<CVirtualDevice>();   //IT9000虚拟设备配置
        public static List<CVirtualDevice> g_lSingleVirtualDeviceList = new List<CVirtualDevice>();   //IT9000单设备指令虚拟设备配置
        public static List<CVirtualDevice> g_lDisplayMultiVirtualDeviceList = new List<CVirtualDevice>(); //IT9000多设备显示使用虚拟设备配置
        public static List<CDeviceInstanceData> g_DeviceInstanceList = new List<CDeviceInstanceData>();   //IT9000设备协议链接类型

        public static List<CMachineModelConfigInformation> g_MachineModelConfigInformationList = new List<CMachineModelConfigInformation>();   //IT9000设备型号配置
       
        public static int g_iDeviceIndex = 1;                                               //IT9000设备实例索引,从1开始,累加，用于创建设备实例
        public static OleDbConnection g_cnDatabaseLink = null;                              //数据保存链路
        public static string g_sSaveDataTableName = "";                                     //创建保存数据表格的名称
        public static string g_sInsertTableFieldName = "";                                  //插入数据记录名称语句
        public static int g_iSaveDataIntervalTime = 1000;                                   //间隔时间设定
        

        /// <summary>
        /// Both handles start signaled and reset automatically. Each WaitOne lets exactly one
        /// thread through and blocks the others until that thread calls Set, so each handle acts as
        /// a lock.
        /// </summary>
        public static EventWaitHandle g_LockSaveDataList = new EventWaitHandle(true, EventResetMode.AutoReset);     //保存数据锁
        public static EventWaitHandle LockSession = new EventWaitHandle(true, EventResetMode.AutoReset);     //链路锁

        #endregion

    }
}
