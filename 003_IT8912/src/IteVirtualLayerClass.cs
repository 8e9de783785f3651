using System.Runtime.InteropServices;

namespace IT8912
{
    /// <summary>
    /// 仪器驱动 IteVirtualLayer.dll 的函数 (Ansi 字串, stdcall).
    /// Every function returns 1 on success and 0 on failure (see Error). Queries fill the
    /// caller's buffer (255 bytes) with a NUL-terminated reply.
    /// </summary>
    public static class IteVirtualLayerClass
    {
        /// <summary>
        /// 写命令 (SCPI)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_WriteCmd(int address, string scmd);

        /// <summary>
        /// 写查询命令并把回复读入 reChar (以 NUL 结尾)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteDC_ReadCmd(int address, string scmd, byte[] reChar);

        /// <summary>
        /// 按 printf 格式 (如 "CURR:TRAN:ALEV %f") 写一个浮点值
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int VtSIWrite(int address, string sformat, float fvalue);

        /// <summary>
        /// 回到本地 (面板) 操作
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_LocalMode(int address);

        /// <summary>
        /// 发出一次总线触发
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTrigger(int address);

        /// <summary>
        /// 设定 InputState
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetInputState(int address, string svalue);

        /// <summary>
        /// 设定 RemoteSense
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetRemoteSense(int address, string svalue);

        /// <summary>
        /// 设定 VoltRange
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetVoltRange(int address, string svalue);

        /// <summary>
        /// 设定 CurrRange
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetCurrRange(int address, string svalue);

        /// <summary>
        /// 设定 PowRange
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetPowRange(int address, string svalue);

        /// <summary>
        /// 设定 ResRange
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetResRange(int address, string svalue);

        /// <summary>
        /// 设定 LedRange
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetLedRange(int address, string svalue);

        /// <summary>
        /// 设定 LedVolt
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetLedVolt(int address, string svalue);

        /// <summary>
        /// 设定 LedCurr
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetLedCurr(int address, string svalue);

        /// <summary>
        /// 设定 LedCoef
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetLedCoef(int address, string svalue);

        /// <summary>
        /// 设定 TranState
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranState(int address, string svalue);

        /// <summary>
        /// 设定 TranMode
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranMode(int address, string svalue);

        /// <summary>
        /// 设定 TranLevelA
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranLevelA(int address, string svalue);

        /// <summary>
        /// 设定 TranLevelB
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranLevelB(int address, string svalue);

        /// <summary>
        /// 设定 TranWidthA
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranWidthA(int address, string svalue);

        /// <summary>
        /// 设定 TranWidthB
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetTranWidthB(int address, string svalue);

        /// <summary>
        /// 设定 CurrSlewPositive
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetCurrSlewPositive(int address, string svalue);

        /// <summary>
        /// 设定 CurrSlewNegative
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetCurrSlewNegative(int address, string svalue);

        /// <summary>
        /// 设定 ListSave
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetListSave(int address, string svalue);

        /// <summary>
        /// 设定 ListRecall
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetListRecall(int address, string svalue);

        /// <summary>
        /// 设定 List 第 sstep 步的值
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetListVolt(int address, string sstep, string svalue);

        /// <summary>
        /// 设定 List 第 sstep 步的时间
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_SetListWidth(int address, string sstep, string svalue);

        /// <summary>
        /// 查询 LedVolt (swhich: "MAX", "MIN" 或 "" 为当前值)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetLedVolt(int address, string swhich, byte[] reChar);

        /// <summary>
        /// 查询 LedCurr (swhich: "MAX", "MIN" 或 "" 为当前值)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetLedCurr(int address, string swhich, byte[] reChar);

        /// <summary>
        /// 查询 LedCoef (swhich: "MAX", "MIN" 或 "" 为当前值)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetLedCoef(int address, string swhich, byte[] reChar);

        /// <summary>
        /// 查询 CurrRange (swhich: "MAX", "MIN" 或 "" 为当前值)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetCurrRange(int address, string swhich, byte[] reChar);

        /// <summary>
        /// 查询 LedRange (swhich: "MAX", "MIN" 或 "" 为当前值)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetLedRange(int address, string swhich, byte[] reChar);

        /// <summary>
        /// 查询 questionable 状态条件寄存器
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetStatQuesCond(int address, byte[] reChar);

        /// <summary>
        /// 查询输入状态 ("1" 为 ON)
        /// </summary>
        [DllImport("IteVirtualLayer.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int IteLoad_GetInputState(int address, byte[] reChar);
    }

    /// <summary>
    /// IteVirtualLayerClass 函数的返回值
    /// </summary>
    public enum Error
    {
        Fail = 0,
        Success = 1
    }
}
