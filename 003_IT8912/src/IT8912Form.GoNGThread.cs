/*
 * Runs a list of go/no-go settings against the instrument at FiHardwareAddr on a worker thread,
 * reads back measurements after each one, and reports progress to the form through Invoke. Every
 * instrument access is wrapped in GlobalVariable.LockSession.WaitOne and a Set in finally, so the
 * session is released even when a command throws. CloseGoNGThread aborts that worker. The same
 * file also loads UI label titles for one language from an XML file. OpenInput and CloseInput
 * switch the instrument input and keep switchInputOnOff in step with it.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Threading;

using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using AxisDigitalLibrary;
using AxisAnalogLibrary;


namespace IT8912
{
    public partial class IT8912Form : Form
    {
        #region Thread
        /// <summary>
        /// GONG計算Thread
        /// </summary>
        /// <param name="obj"></param>
        private void GoNGThread(object obj)
        {
            // Every step of the sequence runs inside this one try, so an exception in any step
            // ends the whole run and the stop update is then posted from the catch.
            try
            {
                // A wrong argument type throws InvalidCastException here, which the outer bare
                // catch handles by posting the stop update.
                List<CGONGData> clGONGData = (List<CGONGData>)obj;

                // Entries run strictly in list order, each in the same sequence: configure, input
                // on, measure, report, delay, report again. Input is never turned off between
                // entries in this method.
                for (int iSetIndex = 0; iSetIndex < clGONGData.Count; iSetIndex++)
                {
                    CGONGData clGONG = clGONGData[iSetIndex];
                    try
                    {
                        // The lock is held across all configuration writes so no other session
                        // user can interleave commands between the mode, setpoint, short and
                        // input-on steps.
                        GlobalVariable.LockSession.WaitOne();

                        //關閉Input不連續
                        IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 0");

                        string val = clGONG.fSetting.ToString();
                        // fSetting is formatted in the current culture, and its decimal separator
                        // is then swapped for a period. For example, if FsDecimalPoint is a comma,
                        // 1,5 becomes "1.5" before it goes into the command text.
                        val = val.Replace(FsDecimalPoint, ".");

                        // Any mode other than CC, CV, CR or CW falls to the LED branch. That
                        // branch sends FUNC LED even when sMode is none of LV, LA or LC, and in
                        // that case no setpoint is written.
                        if (clGONG.sMode == "CC")
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC CURRENT");
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + val);
                        }
                        else if (clGONG.sMode == "CV")
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC VOLT");
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + val);
                        }
                        else if (clGONG.sMode == "CR")
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC RES");
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + val);
                        }
                        else if (clGONG.sMode == "CW")
                        {
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC POW");
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + val);
                        }
                        else
                        {
                            //LED
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "FUNC LED");
                            if (clGONG.sMode == "LV")
                            {
                                IteVirtualLayerClass.IteLoad_SetLedVolt(FiHardwareAddr, val);
                            }
                            else if (clGONG.sMode == "LA")
                            {
                                IteVirtualLayerClass.IteLoad_SetLedCurr(FiHardwareAddr, val);
                            }
                            else if (clGONG.sMode == "LC")
                            {
                                IteVirtualLayerClass.IteLoad_SetLedCoef(FiHardwareAddr, val);
                            }
                        }

                        //Input Short
                        if (clGONG.bShort)
                        {
                            // Short is cleared with INP:SHOR 0 at the start of every entry, so it
                            // is on only for entries whose bShort is true and never carries over
                            // from the previous entry.
                            IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "INP:SHOR 1");
                        }

                        //Input ON
                        IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "1");
                    }
                    finally
                    {
                        // Released before Invoke so the UI thread can take the lock while the
                        // worker is blocked waiting on it.
                        GlobalVariable.LockSession.Set();
                    }

                    //Update OperationMode
                    if (this.InvokeRequired)
                    {
                        UpdateOperationMode uom = new UpdateOperationMode(UpdateOperationModeThread);
                        // Invoke is synchronous, so the worker waits for this UI update to finish.
                        // When called on the UI thread itself, InvokeRequired is false and nothing
                        // is posted.
                        this.Invoke(uom, new object[]{clGONG.sMode, clGONG.fSetting, clGONG.bShort});
                    }

                    #region 顯示儀錶板資料
                    try
                    {
                        //表頭V
                        GlobalVariable.LockSession.WaitOne();
                        // One 255-byte buffer is reused for every query and cleared before each
                        // later one, so a short reply cannot keep trailing bytes from an earlier,
                        // longer reply.
                        byte[] bufferReply = new byte[255];
                        if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "MEAS:VOLT?", bufferReply) == (int)Error.Success)
                        {
                            string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                            strData = strData.Replace(".", FsDecimalPoint);

                            if (strData != "")
                            {
                                FcMeasureData.fVoltage = (float)Convert.ToDouble(strData);
                            }
                        }

                        //表頭A
                        Array.Clear(bufferReply, 0, bufferReply.Length);
                        if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "MEAS:CURR?", bufferReply) == (int)Error.Success)
                        {
                            string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                            strData = strData.Replace(".", FsDecimalPoint);

                            if (strData != "")
                            {
                                FcMeasureData.fCurrent = (float)Convert.ToDouble(strData);
                            }
                        }
                        // Power is computed from whatever voltage and current are held, stale
                        // values included; for example, 12 V times 2 A gives 24 W.
                        FcMeasureData.fPower = FcMeasureData.fVoltage * FcMeasureData.fCurrent;

                        //計算RW
                        if (FcMeasureData.fCurrent != 0)
                        {
                            // For example, 12 V divided by 2 A gives 6. Zero current stores the
                            // fixed value 9999999 instead of dividing.
                            FcMeasureData.fResistance = FcMeasureData.fVoltage / FcMeasureData.fCurrent;
                        }
                        else
                        {
                            FcMeasureData.fResistance = 9999999;
                        }

                        // FbLED chooses between the three LED readings and the single RES:VDR?
                        // reading stored in fCRLedVD.
                        if (FbLED)
                        {
                            //表頭LedV
                            Array.Clear(bufferReply, 0, bufferReply.Length);
                            if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "", bufferReply) == (int)Error.Success)
                            {
                                string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                                strData = strData.Replace(".", FsDecimalPoint);

                                if (strData != "")
                                {
                                    FcMeasureData.fLedVoltage = (float)Convert.ToDouble(strData);
                                }
                            }

                            //表頭LedA
                            Array.Clear(bufferReply, 0, bufferReply.Length);
                            if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "", bufferReply) == (int)Error.Success)
                            {
                                string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                                strData = strData.Replace(".", FsDecimalPoint);

                                if (strData != "")
                                {
                                    FcMeasureData.fLedCurrent = (float)Convert.ToDouble(strData);
                                }
                            }

                            //表頭LedCoer
                            Array.Clear(bufferReply, 0, bufferReply.Length);
                            if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "", bufferReply) == (int)Error.Success)
                            {
                                string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                                strData = strData.Replace(".", FsDecimalPoint);

                                if (strData != "")
                                {
                                    FcMeasureData.fLedCoer = (float)Convert.ToDouble(strData);
                                }
                            }
                        }
                        else
                        {
                            //表頭Vr
                            Array.Clear(bufferReply, 0, bufferReply.Length);
                            // Only this reading is taken when FbLED is false, so the LED fields
                            // keep their last values.
                            if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:VDR?", bufferReply) == (int)Error.Success)
                            {
                                string strData = Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
                                strData = strData.Replace(".", FsDecimalPoint);

                                if (strData != "")
                                {
                                    FcMeasureData.fCRLedVD = (float)Convert.ToDouble(strData);
                                }
                            }
                        }
                    }
                    finally
                    {
                        GlobalVariable.LockSession.Set();
                    }
                    #endregion 顯示儀錶板資料

                    if (this.InvokeRequired)
                    {
                        UpdateGoNGMeasureValue uaum = new UpdateGoNGMeasureValue(UpdateGoNGMeasureValueThread);
                        // Posted before the delay with the entry's sType and its index, so the
                        // form can tie the result to that list row.
                        this.Invoke(uaum, new object[] { clGONG.sType, iSetIndex });
                    }

                    //Delay
                    Thread.Sleep((int)(clGONG.fDelay * 1000));

                    // The delay is fDelay seconds converted to milliseconds, so 0.5 gives 500 ms.
                    // FcMeasureData is not re-read before this second post, so it carries the same
                    // values this method stored.
                    if (this.InvokeRequired)
                    {
                        UpdateGoNGMeasureValue uaum = new UpdateGoNGMeasureValue(UpdateGoNGMeasureValueThread);
                        this.Invoke(uaum, new object[] { clGONG.sType, iSetIndex });
                    }
                }

                // Reached only after every entry has completed without an exception.
                if (this.InvokeRequired)
                {
                    UpdateMeterValue umv = new UpdateMeterValue(updateGongStopThread);
                    this.Invoke(umv);
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch
            {
                // Any exception other than ThreadAbortException still posts the stop update, and a
                // failure of that Invoke is swallowed. An abort from CloseGoNGThread is caught
                // empty above, so no stop update is posted in that case.
                try
                {
                    if (this.InvokeRequired)
                    {
                        UpdateMeterValue umv = new UpdateMeterValue(updateGongStopThread);
                        this.Invoke(umv);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 關閉GONG計算Thread
        /// </summary>
        private void CloseGoNGThread()
        {
            if (FGONGThread != null)
            {
                // Raises ThreadAbortException in the worker, which ends it without the stop
                // update. The field is then cleared, so a second call does nothing.
                FGONGThread.Abort();
                FGONGThread = null;
            }
        }
        #endregion

        /// <summary>
        /// Delay mini sec
        /// </summary>
        /// <param name="ms"></param>
        private static void DelayMS(uint ms)
        {
            // Busy-waits while pumping window messages, so the form stays responsive during the
            // wait.
            uint iStartTick = GetTickCount();

            // Unsigned subtraction keeps the elapsed time correct across tick wraparound: with a
            // start of 4294967290 and a current tick of 10, the difference is 16.
            while (GetTickCount() - iStartTick < ms)
            {
                Application.DoEvents();
            }
        }

        #region 由xml讀取語系
        private Dictionary<string, string> ReadUILanguage(string sXmlName, string sLanguage)
        {
            // A missing file returns null rather than an empty dictionary.
            if (!File.Exists(sXmlName))
            {
                return null;
            }

            Dictionary<string, string> UILangDictionary = new Dictionary<string, string>();
            try
            {
                XDocument xDoc = XDocument.Load(sXmlName);
                IEnumerable<XNode> elements;
                XElement xRoot = xDoc.Element("Root");
                // The path is Root/IT8912. If either element is missing, a NullReferenceException
                // follows, which is caught and leads to the null return.
                XElement xStart = xRoot.Element("IT8912");

                elements = xStart.Descendants("Language");
                foreach (XNode xNode in elements)
                {
                    if (xNode is XElement)
                    {
                        XElement xSubElement = (XElement)xNode;
                        // The first Language whose Name matches wins. A Language without a Name
                        // attribute throws, and the whole read returns null.
                        if (xSubElement.Attribute("Name").Value == sLanguage)
                        {
                            IEnumerable<XNode> xSubLabel = xSubElement.Descendants("Label");
                            foreach (XNode xSubLabelNode in xSubLabel)
                            {
                                if (xSubLabelNode is XElement)
                                {
                                    XElement xSubElementName = (XElement)xSubLabelNode;
                                    // A duplicate label Name makes Add throw, so the whole
                                    // language is discarded and null is returned. A missing Name
                                    // or Title attribute has the same result.
                                    UILangDictionary.Add(xSubElementName.Attribute("Name").Value, xSubElementName.Attribute("Title").Value);
                                }
                            }
                            return UILangDictionary;
                        }
                    }
                }
            }
            catch
            {

            }
            // Also reached when no Language matches sLanguage.
            return null;
        }
        #endregion

        #region 關Input
        private void CloseInput()
        {
            try
            {
                GlobalVariable.LockSession.WaitOne();

                // The current state is taken from the switch rather than queried from the
                // instrument, so the command is sent only if the switch shows the input as on.
                if (switchInputOnOff.Active)
                {
                    IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "0");

                    // FbInitSet is true only for the duration of the Active assignment, which
                    // brings the switch into line with the command just sent.
                    FbInitSet = true;
                    switchInputOnOff.Active = false;
                    FbInitSet = false;
                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }
        #endregion

        #region 開Input
        private void OpenInput()
        {
            try
            {
                GlobalVariable.LockSession.WaitOne();

                // Mirrors CloseInput: the command is sent only when the switch shows the input as
                // off, and the switch is then set under FbInitSet.
                if (!switchInputOnOff.Active)
                {
                    IteVirtualLayerClass.IteLoad_SetInputState(FiHardwareAddr, "1");

                    FbInitSet = true;
                    switchInputOnOff.Active = true;
                    FbInitSet = false;

                }
            }
            finally
            {
                GlobalVariable.LockSession.Set();
            }
        }
        #endregion

    }
}
