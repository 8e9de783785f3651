/*
 * Polls the load on a background thread and keeps FcMeasureData current, then has the UI thread
 * show each reading. Each cycle takes GlobalVariable.LockSession, reads voltage and current, works
 * out power and resistance, and reads either the LED values or the CR-LED VD. It then reads input
 * state, the status register, and the transient, list and remote-sense flags. After releasing the
 * lock it posts updateMeasureValue with BeginInvoke, which refreshes meters, lamps and plots and
 * ends a battery discharge once its stop condition holds. FbReadMeasureData both keeps the loop
 * running and makes already-queued updates return after CloseMeasureDataThread. SetInputState and
 * SetParamterValue switch to the UI thread and send commands under the same lock.
 */
using System;
using System.Text;
using System.Threading;

namespace IT8912
{
    /// <summary>
    /// 读取仪表数据的线程: 联机后周期读取负载的测量值与状态, 更新 FcMeasureData、
    /// 表头、状态灯与两条曲线 (与主程序 frmMultiDevices 的 ReadMeterDataThread 相同的做法);
    /// 电池放电运行中还累计放电容量, 并在截止条件满足时结束放电。
    /// </summary>
    public partial class IT8912Form
    {
        /// <summary>
        /// 两次读取之间的间隔 (毫秒)
        /// </summary>
        private const int ReadMeasureInterval = 100;

        /// <summary>
        /// Null while no poller exists; StartReadMeasureDataThread creates one only when null, and
        /// CloseMeasureDataThread clears it so a later start makes a new thread.
        /// </summary>
        private Thread FReadMeasureDataThread = null;
        /// <summary>
        /// Written by the UI thread and read by the poller on every pass, so volatile makes the
        /// stop request visible without a lock.
        /// </summary>
        private volatile bool FbReadMeasureData = false;

        /// <summary>
        /// dTime is seconds since the poller started and becomes the plots' X value; the flags are
        /// computed on the poller and passed by value.
        /// </summary>
        private delegate void UpdateMeasureValue(double dTime, bool bRun, bool bTran, bool bList, bool bRemoteSense);

        //开启读取仪表数据的线程
        private void StartReadMeasureDataThread()
        {
            // A second call while a poller exists does nothing, so two threads never query the
            // load at once.
            if (FReadMeasureDataThread == null)
            {
                FbReadMeasureData = true;
                FReadMeasureDataThread = new Thread(new ParameterizedThreadStart(ReadMeasureDataThread));
                FReadMeasureDataThread.IsBackground = true;
                FReadMeasureDataThread.Start(this);
            }
        }

        //关闭读取仪表数据的线程
        private void CloseMeasureDataThread()
        {
            // The thread is asked to stop and waited for, so it never holds LockSession when the
            // caller goes on to send its own commands. UI updates are posted with BeginInvoke,
            // so waiting here on the UI thread cannot dead-lock.
            if (FReadMeasureDataThread != null)
            {
                FbReadMeasureData = false;
                // Waits at most 2000 ms; the field is cleared whether or not the thread has ended
                // by then.
                FReadMeasureDataThread.Join(2000);
                FReadMeasureDataThread = null;
            }
        }

        /// <summary>
        /// 一次读取的回复 (去掉结尾的 NUL); 读取失败时为 ""
        /// </summary>
        private static string Reply(Func<byte[], int> read)
        {
            // Decodes all 255 bytes with the system ANSI code page, then strips NULs and
            // whitespace, so "12.345\0\0…" becomes "12.345"; a failed driver call yields "", which
            // callers treat as "no new value".
            byte[] buffer = new byte[255];
            return read(buffer) == (int)Error.Success ? Encoding.Default.GetString(buffer, 0, 255).Trim('\0').Trim() : "";
        }

        private string ReadMeasureText(string sCommand)
        {
            return Reply(b => IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, sCommand, b));
        }

        /// <summary>
        /// 回复转为数值; 回复为空时返回 false, 原值不变
        /// </summary>
        private bool ToMeasureValue(string strData, ref double dValue)
        {
            // An empty reply leaves dValue untouched and returns false, so the caller keeps the
            // previous reading in FcMeasureData.
            if (strData == "")
                return false;
            // The load replies with '.', which is swapped for the local separator FsDecimalPoint
            // before parsing; e.g. "1.5" becomes "1,5" when that separator is a comma. A
            // non-numeric reply throws FormatException, which the loop catches, skipping the rest
            // of that cycle.
            dValue = Convert.ToDouble(strData.Replace(".", FsDecimalPoint));
            return true;
        }

        //读取仪表数据的线程
        private void ReadMeasureDataThread(object fm)
        {
            // Start time of this poller; plot X values are seconds from here.
            DateTime dtStart = DateTime.Now;
            DateTime dtLast = dtStart;
            // Remembers whether the previous cycle was already in a discharge, so the first
            // discharging cycle integrates from FdtBatteryStartTime instead of from the last poll.
            bool bBattery = false;

            while (FbReadMeasureData)
            {
                bool bRun = false, bTran = false, bList = false, bRemoteSense = false;
                try
                {
                    // Every driver call below happens while holding LockSession, so other senders
                    // cannot interleave commands; the finally releases it even when a reply fails
                    // to parse.
                    GlobalVariable.LockSession.WaitOne();
                    try
                    {
                        double dValue = 0;
                        //表頭V, A; 功率与电阻由两者算出 (与 GoNG 相同)
                        if (ToMeasureValue(ReadMeasureText("MEAS:VOLT?"), ref dValue))
                            FcMeasureData.fVoltage = dValue;
                        if (ToMeasureValue(ReadMeasureText("MEAS:CURR?"), ref dValue))
                            FcMeasureData.fCurrent = dValue;
                        //电池放电: 运行中由测得的电流累计放电容量 (Ah), 从放电开始时刻算起
                        DateTime dtNow = DateTime.Now;
                        if (FbRunBattery)
                            FcMeasureData.fCapability += FcMeasureData.fCurrent * (dtNow - (bBattery ? dtLast : FdtBatteryStartTime)).TotalHours;
                        bBattery = FbRunBattery;
                        dtLast = dtNow;
                        FcMeasureData.fPower = FcMeasureData.fVoltage * FcMeasureData.fCurrent;
                        // With zero current a fixed large value is shown instead of the infinity
                        // or NaN that double division would give.
                        FcMeasureData.fResistance = FcMeasureData.fCurrent != 0 ? FcMeasureData.fVoltage / FcMeasureData.fCurrent : 9999999;

                        // In LED mode the three LED queries ("" asks for the present value)
                        // replace the RES:VDR? query, so fCRLedVD keeps its last value.
                        if (FbLED)
                        {
                            if (ToMeasureValue(Reply(b => IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "", b)), ref dValue))
                                FcMeasureData.fLedVoltage = dValue;
                            if (ToMeasureValue(Reply(b => IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "", b)), ref dValue))
                                FcMeasureData.fLedCurrent = dValue;
                            if (ToMeasureValue(Reply(b => IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "", b)), ref dValue))
                                FcMeasureData.fLedCoer = dValue;
                        }
                        else if (ToMeasureValue(ReadMeasureText("RES:VDR?"), ref dValue))
                            FcMeasureData.fCRLedVD = dValue;

                        //输入状态
                        FcMeasureData.bOnOff = Reply(b => IteVirtualLayerClass.IteLoad_GetInputState(FiHardwareAddr, b)) == "1";

                        //运行状态: 0x80 为运行中 (与 InitTranOrListRunStatue 相同)
                        string sStatus = Reply(b => IteVirtualLayerClass.IteLoad_GetStatQuesCond(FiHardwareAddr, b));
                        // An empty reply keeps the previous status word.
                        if (sStatus != "")
                            FcMeasureData.iQuesStatus = Convert.ToUInt16(sStatus);
                        // Bit 7 marks a running sequence; e.g. a reply of "128" sets bRun, "3"
                        // does not.
                        bRun = (FcMeasureData.iQuesStatus & 0x80) == 0x80;
                        FcMeasureData.bTranOnOff = ReadMeasureText("TRAN?") == "1";
                        // Transient and list lamps light only while running; the list check
                        // ignores the reply's case.
                        bTran = bRun && FcMeasureData.bTranOnOff;
                        bList = bRun && ReadMeasureText("FUNC:MODE?").ToLower() == "list";
                        bRemoteSense = ReadMeasureText("REM:SENS?") == "1";
                    }
                    finally
                    {
                        GlobalVariable.LockSession.Set();
                    }

                    // Posted after the lock is released, so the UI thread never waits on
                    // LockSession; the handle test avoids posting before the window exists.
                    if (this.IsHandleCreated && !this.IsDisposed)
                        this.BeginInvoke(new UpdateMeasureValue(updateMeasureValue),
                            new object[] { (DateTime.Now - dtStart).TotalSeconds, bRun, bTran, bList, bRemoteSense });
                }
                catch (FormatException)
                {
                }
                catch (InvalidOperationException)
                {
                    // The form went away between the test and BeginInvoke.
                    break;
                }
                // Outside the try, so even a cycle cut short by a parse error pauses; a cycle
                // lasts 100 ms plus the query time.
                Thread.Sleep(ReadMeasureInterval);
            }
        }

        /// <summary>
        /// 在界面线程上更新表头、状态灯与曲线
        /// </summary>
        private void updateMeasureValue(double dTime, bool bRun, bool bTran, bool bList, bool bRemoteSense)
        {
            // Drops updates queued before the poller was told to stop.
            if (!FbReadMeasureData)
                return;
            edtMeasureV.Value = FcMeasureData.fVoltage;
            edtMeasureA.Value = FcMeasureData.fCurrent;
            edtMeasureW.Value = FcMeasureData.fPower;
            edtMeasureOhm.Value = FcMeasureData.fResistance;
            edtMeasureCRVD.Value = FcMeasureData.fCRLedVD;
            if (FbLED)
            {
                edtMeasureLV.Value = FcMeasureData.fLedVoltage;
                edtMeasureLA.Value = FcMeasureData.fLedCurrent;
                edtMeasureLC.Value = FcMeasureData.fLedCoer;
            }

            ledTRAN.Active = bTran;
            ledLIST.Active = bList;
            ledTrig.Active = bRun;
            ledRRV.Active = bRemoteSense;
            // Remote and local sense lamps are always opposite.
            ledLRV.Active = !bRemoteSense;

            pltVoltage.get_Channel(0).AddXY(dTime, FcMeasureData.fVoltage);
            pltCurrent.get_Channel(0).AddXY(dTime, FcMeasureData.fCurrent);

            //电池放电: 显示容量; 达到截止条件时结束放电, 与按 Stop 相同
            if (FbRunBattery)
            {
                edtDischargeCapability.Value = FcMeasureData.fCapability;
                if (BatteryStopConditionMet())
                {
                    // The battery timer handler runs once with the current readings, then the
                    // discharge is stopped and its thread closed, in that order.
                    timerBattery_Tick(timerBattery, EventArgs.Empty);
                    StopBattery();
                    CloseBatteryThread();
                }
            }
        }

        /// <summary>
        /// 截止条件 (SaveBatteryData 在放电开始时记下): 0 电压降到截止电压, 1 容量达到截止容量,
        /// 2 放电时间达到截止时间
        /// </summary>
        private bool BatteryStopConditionMet()
        {
            // Case 2 compares whole seconds, e.g. 1 h 30 min 0 s gives 5400 s; any other condition
            // value returns false, so the discharge never ends on its own.
            switch (FcSetParamterData.iStopCondition)
            {
                case 0:
                    return FcMeasureData.fVoltage <= FcSetParamterData.fStopVoltage;
                case 1:
                    return FcMeasureData.fCapability >= FcSetParamterData.fStopCapt;
                case 2:
                    return (DateTime.Now - FdtBatteryStartTime).TotalSeconds >=
                        FcSetParamterData.iStopTimeH * 3600 + FcSetParamterData.iStopTimeM * 60 + FcSetParamterData.iStopTimeS;
            }
            return false;
        }

        #region 插件接口 (IT8912 类的 ExceuteAction 与 SetData 调用)
        /// <summary>
        /// 打开或关闭输入: 与用户拨动 Input 开关相同
        /// </summary>
        internal void SetInputState(bool bOn)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has applied the change.
                this.Invoke(new Action<bool>(SetInputState), bOn);
                return;
            }
            switchInputOnOff.Active = bOn;
            // Calls the change handler directly so the same path as the user's toggle runs.
            switchInputOnOff_OnChange(switchInputOnOff, EventArgs.Empty);
        }

        /// <summary>
        /// 设定值: sCommand 为 VOLT、CURR 或 POW; 该值也成为面板上此模式的设定值 (与表盘相同)
        /// </summary>
        internal void SetParamterValue(string sCommand, object Value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, object>(SetParamterValue), sCommand, Value);
                return;
            }
            double dValue = Convert.ToDouble(Value);
            // Reverses the parsing rule: the local separator becomes '.', so 1,5 is sent as "CURR
            // 1.5".
            string sValue = dValue.ToString().Replace(FsDecimalPoint, ".");
            try
            {
                GlobalVariable.LockSession.WaitOne();
                IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, sCommand + " " + sValue);
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
            float fValue = (float)dValue;
            // Anything other than VOLT or CURR is stored as the power setting against the CW
            // button.
            DevComponents.DotNetBar.ButtonX btnMode = btnCW;
            if (sCommand == "VOLT") { FcMaxMinValue.fSetVoltage = fValue; btnMode = btnCV; }
            else if (sCommand == "CURR") { FcMaxMinValue.fSetCurrent = fValue; btnMode = btnCC; }
            else FcMaxMinValue.fSetPower = fValue;
            // The knob moves only when this mode's button carries the MagentaWithBackground color
            // table.
            if (btnMode.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                knobSetValue.Position = fValue;
        }
        #endregion
    }
}
