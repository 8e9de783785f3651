/*
 * P/Invoke declarations for the IteVirtualLayer.dll instrument driver, all stdcall, with strings
 * sent as ANSI bytes in the system code page. Commands go out through IteDC_WriteCmd and
 * IteDC_ReadCmd, which take an int address; the other functions enumerate boards and resources.
 * Every result buffer is a caller-allocated byte array that the driver fills in place, and no
 * length is passed with it, so its size is all the room the driver gets.
 */
using System;
using System.Runtime.InteropServices;

namespace IT9000
{
    /// <summary>
    /// 仪器驱动 IteVirtualLayer.dll 的接口 (stdcall, ANSI 字符串)。
    /// </summary>
    public static class IteVirtualLayerClass
    {
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_WriteCmd(int address, string scmd);

        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_ReadCmd(int address, string scmd, byte[] reChar);

        /// <summary>
        /// 扫描所有板卡: boards 填入句柄, iActiveBoards 为有效个数。
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SystemTest(int[] boards, ref int iActiveBoards);

        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetDeviceName(int board, byte[] name);

        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetStatus(int board, ref int iIDNSTAT);

        /// <summary>
        /// 枚举资源: 每个名称占 100 字节 (以 NUL 填充), iActualNum 为个数。
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_GetSeries(byte[] szTemp, ref int iActualNum);

        /// <summary>
        /// Same argument shape as IteDC_GetSeries. For that call, name k starts at byte k*100, so
        /// three names need a buffer of at least 300 bytes.
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_GetUsb(byte[] szTemp, ref int iActualNum);

        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_GetGpib(byte[] szTemp, ref int iActualNum);
    }
}
