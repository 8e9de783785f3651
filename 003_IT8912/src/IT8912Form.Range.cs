/*
 * Reads range limits and setpoints from the electronic load by sending text queries through
 * IteVirtualLayerClass, stores them in FcMaxMinValue, then calls SaveCurrentSet and
 * SetControlParamterRange so the form's controls follow the device. Each reply is decoded from a
 * 255-byte buffer with Encoding.Default, padded NULs are trimmed, and '.' is swapped for
 * FsDecimalPoint before Convert.ToSingle; outgoing values are converted the other way. The range
 * button handler sends a new range for whichever mode button has the MagentaWithBackground color,
 * re-reads that mode's limits, and then adjusts form and grid ranges. The knob handler writes the
 * knob position as the active mode's setpoint. Both handlers hold GlobalVariable.LockSession from
 * WaitOne to Set, so they never talk to the device while other code waiting on that handle does.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;

namespace IT8912
{
    public partial class IT8912Form : Form
    {
        //采集不同模式下，负载对应的电流、电压、功率和电阻的量程和设置值，并且同步到控件界面上.
        #region 量程处理

        void ReadAndChangeVoltRange()
        {
            // The whole 255-byte buffer is decoded after every read, so it must hold only the
            // reply plus zero padding; a new array starts all zero, and each later query clears it
            // first.
            byte[] ReadBuf = new byte[255];
            string sTemp = "";

            //获取电压量程最大值
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT? MAX", ReadBuf) == (int)Error.Success)
            {
                // Trim('\0') removes the zero padding, so a reply shorter than the buffer parses
                // as just its text.
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                // The device answers with '.', but Convert.ToSingle parses with the current
                // culture; with FsDecimalPoint set to ",", the reply "30.000" becomes "30,000"
                // before parsing.
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                // An empty reply leaves the previous FcMaxMinValue field unchanged; a failed read
                // skips the whole block the same way.
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxVoltage = Convert.ToSingle(sTemp);
                }
            }

            //获取电压量程最小值    2013-5-23修改最小值为十进制显示是多加0.01V
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            // Cleared so that bytes left from a longer earlier reply cannot remain past a shorter
            // new one and be parsed together with it.
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT? MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // The stored minimum is 0.01 above the reported one, so a reply of "0.000"
                    // gives fMinVoltage 0.01.
                    FcMaxMinValue.fMinVoltage = Convert.ToSingle(sTemp) + 0.01f;
                }
            }


            //获取当前电压设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT?", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // This setpoint is read after the limits, so SaveCurrentSet and
                    // SetControlParamterRange below see the limit and setpoint values together.
                    FcMaxMinValue.fSetVoltage = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }


        /// <summary>
        /// Follows the same three-query pattern as ReadAndChangeVoltRange, using the CURR? queries
        /// and the current fields of FcMaxMinValue.
        /// </summary>
        void ReadAndChangeCurrRange()
        {
            byte[] ReadBuf = new byte[255];
            string sTemp = "";


            //获取电流量程最大值
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR? MAX", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxCurrent = Convert.ToSingle(sTemp);
                }
            }


            //获取电流量程最小值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR? MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // As with voltage, the stored minimum current is 0.01 above the reply, so
                    // "0.000" becomes 0.01.
                    FcMaxMinValue.fMinCurrent = Convert.ToSingle(sTemp) + 0.01f;
                }
            }


            //获取当前电流设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR?", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fSetCurrent = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }


        /// <summary>
        /// Follows the same pattern for power with the POW? queries; SaveCurrentSet and
        /// SetControlParamterRange run even when every query failed, using whatever values
        /// FcMaxMinValue already held.
        /// </summary>
        void ReadAndChangePowerRange()
        {
            byte[] ReadBuf = new byte[255];
            string sTemp = "";

            //获取功率量程最大值
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW? MAX", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxPower = Convert.ToSingle(sTemp);
                }
            }

            //获取功率量程最小值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW? MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // The 0.01 offset is added here too, so a power minimum of "0.000" is stored
                    // as 0.01.
                    FcMaxMinValue.fMinPower = Convert.ToSingle(sTemp) + 0.01f;
                }
            }

            //获取当前功率设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW?", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fSetPower = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }

        /// <summary>
        /// 设置量程按钮。按照当前所选模式（CV、CC、CW、CR），设置对应的量程，
        /// 并调整表盘和新增量程编辑框的取值范围。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSetRange_Click(object sender, EventArgs e)
        {
            // The finally block releases LockSession even if a device call or a parse throws, so
            // other waiters are not blocked forever.
            try
            {
                // WaitOne blocks this UI thread until the handle is signaled, so a long device
                // exchange elsewhere freezes the form until it ends.
                GlobalVariable.LockSession.WaitOne();

                //设置量程
                string sRange = edtSetRange.Value.ToString();
                // The editor's text uses the local separator, but the device needs '.'; with a ','
                // locale, "3,5" becomes "3.5".
                sRange = sRange.Replace(FsDecimalPoint, ".");

                //判断CV模式按钮是否按下
                if (btnCV.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // The range is sent before the read-back, so the limits read next belong to
                    // the new range. The set call's return value is not checked.
                    IteVirtualLayerClass.IteLoad_SetVoltRange(FiHardwareAddr, sRange);
                    // fVoltageRange keeps the value the user requested, not the maximum read back;
                    // SetGridColumnParamterRange below uses this requested value.
                    FcMaxMinValue.fVoltageRange = (float)edtSetRange.Value;
                    // The read-back ends with SaveCurrentSet and SetControlParamterRange, so the
                    // control ranges are already refreshed before JudgeAndSetFormRangeValue runs.
                    ReadAndChangeVoltRange();

                    //判断设置值是否超出范围，并且调整不同量程模式下控件的取值范围
                    JudgeAndSetFormRangeValue("CV", edtSetRange.Value);

                    //用设定的最大量程和最小值填充Grid控件中某一列的取值范围
                    SetGridColumnParamterRange(FcMaxMinValue.fVoltageRange, FcMaxMinValue.fMinVoltage);
                }
                else if (btnCC.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // The current range is handled the same way as voltage: send the range, record
                    // the requested value, then re-read the limits and the setpoint.
                    IteVirtualLayerClass.IteLoad_SetCurrRange(FiHardwareAddr, sRange);
                    // The grid column later gets this requested range as its maximum and the
                    // re-read fMinCurrent as its minimum.
                    FcMaxMinValue.fCurrentRange = (float)edtSetRange.Value;
                    ReadAndChangeCurrRange();

                    //判断设置值是否超出范围，并且调整不同量程模式下控件的取值范围
                    JudgeAndSetFormRangeValue("CC", edtSetRange.Value);

                    //用设定的最大量程和最小值填充Grid控件中某一列的取值范围
                    SetGridColumnParamterRange(FcMaxMinValue.fCurrentRange, FcMaxMinValue.fMinCurrent);
                }
                else if (btnCW.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // The power range is handled the same way, using the CW mode button and the
                    // power fields.
                    IteVirtualLayerClass.IteLoad_SetPowRange(FiHardwareAddr, sRange);
                    // The requested power range is stored before ReadAndChangePowerRange, because
                    // the grid call after it reads fPowerRange.
                    FcMaxMinValue.fPowerRange = (float)edtSetRange.Value;
                    ReadAndChangePowerRange();

                    //判断设置值是否超出范围，并且调整不同量程模式下控件的取值范围
                    JudgeAndSetFormRangeValue("CW", edtSetRange.Value);

                    //用设定的最大量程和最小值填充Grid控件中某一列的取值范围
                    SetGridColumnParamterRange(FcMaxMinValue.fPowerRange, FcMaxMinValue.fMinPower);
                }

                else if (btnCR.ColorTable == eButtonColor.MagentaWithBackground)

                {
                    // In CR mode the resistance range is sent and stored the same way, and
                    // fResRange and fMinRes are then passed to the grid.
                    IteVirtualLayerClass.IteLoad_SetResRange(FiHardwareAddr, sRange);
                    FcMaxMinValue.fResRange = (float)edtSetRange.Value;
                    ReadAndChangeResRange();

                    //判断设置值是否超出范围，并且调整不同量程模式下控件的取值范围
                    JudgeAndSetFormRangeValue("CR", edtSetRange.Value);

                    //用设定的最大量程和最小值填充Grid控件中某一列的取值范围
                    SetGridColumnParamterRange(FcMaxMinValue.fResRange, FcMaxMinValue.fMinRes);
                }

                // This runs after the mode checks in every case, even when no mode button has the
                // active color and nothing was sent to the device.
                knobSetValue.PositionMax = edtSetRange.Value;//无论如何改变，表盘的范围必须为量程值
            }
            finally
            {
                // Signals the handle so the next waiter on LockSession can use the device.
                GlobalVariable.LockSession.Set();
            }
        }


        /// <summary>
        /// Queries the LED voltage with "MAX", "MIN", and an empty argument; the third reply is
        /// stored as fSetLedVolt.
        /// </summary>
        void ReadAndChangeLedVoltRange()
        {
            byte[] ReadBuf = new byte[255];
            string sTemp = "";

            //获取LED电压量程最大值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major  

            // This clear repeats the zeroing of a new array and has no effect on the first read.
            if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MAX", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxLedVolt = Convert.ToSingle(sTemp);
                }
            }

            //获取LED电压量程最小值    2013-5-23修改最小值为十进制显示是多加0.01V
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // The minimum LED voltage also gets the 0.01 offset, matching the other
                    // minimums.
                    FcMaxMinValue.fMinLedVolt = Convert.ToSingle(sTemp) + 0.01f;
                }
            }

            //获取LED电压当前设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fSetLedVolt = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }


        /// <summary>
        /// Uses the same sequence as the LED voltage read, through IteLoad_GetLedCurr, filling the
        /// LED current fields.
        /// </summary>
        void ReadAndChangeLedCurrRange()
        {
            byte[] ReadBuf = new byte[255];
            string sTemp = "";

            //获取LED电流量程最大值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major  
            if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MAX", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxLedCurr = Convert.ToSingle(sTemp);
                }
            }


            //获取LED电流量程最小值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // The minimum LED current is stored 0.01 above the reported value.
                    FcMaxMinValue.fMinLedCurr = Convert.ToSingle(sTemp) + 0.01f;
                }
            }


            //获取LED电流当前设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fSetLedCurr = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }


        /// <summary>
        /// Uses the same sequence through IteLoad_GetLedCoef, filling the LED coefficient fields.
        /// It ends, like the others, by saving settings and refreshing control ranges.
        /// </summary>
        void ReadAndChangeLedCoefRange()
        {
            byte[] ReadBuf = new byte[255];
            string sTemp = "";

            //获取LED系数量程最大值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MAX", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fMaxLedCoef = Convert.ToSingle(sTemp);
                }
            }


            //获取LED系数量程最小值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MIN", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    // The 0.01 offset applies to the coefficient minimum too, so a reply of
                    // "0.000" is stored as 0.01.
                    FcMaxMinValue.fMinLedCoef = Convert.ToSingle(sTemp) + 0.01f;
                }
            }


            //获取LED系数当前设置值
            Array.Clear(ReadBuf, 0, ReadBuf.Length); //清楚数组array的前x个major 
            if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "", ReadBuf) == (int)Error.Success)
            {
                sTemp = Encoding.Default.GetString(ReadBuf, 0, 255).Trim('\0');
                sTemp = sTemp.Replace(".", FsDecimalPoint);
                if (sTemp != "")
                {
                    FcMaxMinValue.fSetLedCoef = Convert.ToSingle(sTemp);
                }
            }

            //保存当前设置值
            SaveCurrentSet();

            //调整界面控件的参数范围
            SetControlParamterRange();
        }

        #endregion


        #region 内部控件事件

        //   值波动表盘停止旋转触发的事件
        void knobSetValue_OnPositionChangeFinished(object sender, EventArgs e)
        {
            // Code that changes controls itself sets FbInitSet to true, so this handler returns
            // without writing to the device; that stops programmatic changes from echoing back as
            // commands.
            if (FbInitSet==true)  //初始化界面时是否改变表盘的值
            {
                return;
            }

            try
            {
                // The lock is taken only after the FbInitSet check, so ignored events never wait
                // on the handle.
                GlobalVariable.LockSession.WaitOne();

                //设置相应模式下的输出值
                string sSetValue = string.Format("{0:F" + knobSetValue.TickLabelPrecision.ToString() + "}", knobSetValue.Position);

                //判断CV模式按钮是否按下
                if (btnCV.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // sSetValue is rounded to TickLabelPrecision decimals before it is stored, so
                    // the saved setpoint matches what is sent. With precision 2 and position
                    // 12.345, both become 12.35, written as "12.35" to the device.
                    FcMaxMinValue.fSetVoltage = Convert.ToSingle(sSetValue);
                    // The formatted text uses the local separator, and this swap gives the device
                    // the '.' form of the same number.
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + sSetValue);
                }
                else if (btnCC.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    FcMaxMinValue.fSetCurrent = Convert.ToSingle(sSetValue);
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + sSetValue);
                }
                else if (btnCW.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    FcMaxMinValue.fSetPower = Convert.ToSingle(sSetValue);
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + sSetValue);
                }
                else if (btnCR.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // In CR mode one of two radio buttons chooses the command: RES for the
                    // resistance value or RES:VDR for the VD value. If neither is checked, nothing
                    // is sent.
                    if (rdbCRValue.Checked)
                    {
                        FcMaxMinValue.fSetRes = Convert.ToSingle(sSetValue);
                        sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + sSetValue);
                    }
                    else if (rdbCRVD.Checked)
                    {
                        FcMaxMinValue.fSetCRVD = Convert.ToSingle(sSetValue);
                        sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES:VDR " + sSetValue);

                        // Setting FbInitSet first makes handlers that test it, such as this one,
                        // return early while edtVDValue is updated from code.
                        FbInitSet = true;  // 此行和下行只是指定新增量程和表盘的值相同，并无其他任何含义
                        
                        // edtVDValue now shows the same CR VD value that was just written to the
                        // device.
                        edtVDValue.Value = FcMaxMinValue.fSetCRVD;
                        
                        // Clearing the flag here lets later user turns of the knob reach the
                        // device again.
                        FbInitSet = false;
                    }
                }
                else if (btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    // Each LED branch writes one quantity and then re-reads the other two, so
                    // their limits and setpoints come from the device after the write.
                    FcMaxMinValue.fSetLedVolt = Convert.ToSingle(sSetValue);
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteLoad_SetLedVolt(FiHardwareAddr, sSetValue);

                    // Each re-read ends with SaveCurrentSet and SetControlParamterRange, so these
                    // two calls save settings and refresh control ranges twice.
                    ReadAndChangeLedCurrRange();
                    ReadAndChangeLedCoefRange();
                }
                else if (btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    FcMaxMinValue.fSetLedCurr = Convert.ToSingle(sSetValue);
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteLoad_SetLedCurr(FiHardwareAddr, sSetValue);

                    // After an LED current write, the LED voltage and LED coefficient values are
                    // read back from the device.
                    ReadAndChangeLedVoltRange();
                    ReadAndChangeLedCoefRange();
                }
                else if (btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
                {
                    FcMaxMinValue.fSetLedCoef = Convert.ToSingle(sSetValue);
                    sSetValue = sSetValue.Replace(FsDecimalPoint, ".");
                    IteVirtualLayerClass.IteLoad_SetLedCoef(FiHardwareAddr, sSetValue);

                    // After an LED coefficient write, the LED voltage and LED current values are
                    // read back from the device.
                    ReadAndChangeLedVoltRange();
                    ReadAndChangeLedCurrRange();
                }
            }
            finally
            {
                // The lock is released whichever branch ran, including when none matched or a call
                // threw.
                GlobalVariable.LockSession.Set();
            }
        }

        #endregion
    }
}
