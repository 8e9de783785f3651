/*
 * Reads the electronic load's current run state back from the instrument and makes the form's
 * transient and list controls match it. It first fetches the status question condition, treats bit
 * 0x80 as "a run is happening", then queries TRAN? and FUNC:MODE? to choose transient, list or
 * fixed handling. In transient mode it reads the transition mode for whichever of the CC, CV, CR
 * or CW buttons is highlighted in magenta, plus the slew state. In list mode it reads LIST:SLOW?
 * and reloads the program grid. Each branch then sets button text, colour and visibility and calls
 * SetDyncRunFormStatue or SetProgramRunFormStatue, and some branches also record FsFuncMode.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.OleDb;  //该空间内有列出常用的OleDb访问模式的操作过程

using DevComponents.DotNetBar;
using AxisDigitalLibrary;

namespace IT8912
{
    public partial class IT8912Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Nothing on the form changes if the status read fails or returns an empty string, and a
        /// non-numeric reply makes Convert.ToUInt16 throw.
        /// </summary>
        private void InitTranOrListRunStatue()
        {
            String sResult = "";
            Byte[] tagBytes;

            // Each reply lands in this zeroed 255-byte buffer, and the unused tail of zeros is
            // stripped by Trim('\0') after decoding.
            tagBytes = new Byte[255];
            System.Array.Clear(tagBytes, 0, tagBytes.Length);
            if (IteVirtualLayerClass.IteLoad_GetStatQuesCond(FiHardwareAddr, tagBytes) == (int)Error.Success)
            {
                sResult = System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0');
                sResult = sResult.Trim();
                if (sResult != "")
                {
                    FcMeasureData.iQuesStatus = Convert.ToUInt16(sResult);
                    // Bit 7 of the status word marks an active run: a status of 128 or 130 gives
                    // true, while 2 gives false.
                    bool bIsRunHappen = ((FcMeasureData.iQuesStatus & 0x80) == 0x80);
                    bool bIsRunDyncMode = false;
                    bool bIsRunListMode = false;
                    System.Array.Clear(tagBytes, 0, tagBytes.Length);
                    if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "TRAN?", tagBytes) == (int)Error.Success)
                    {
                        sResult = System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0');
                        sResult = sResult.Trim();
                        bIsRunDyncMode = (sResult == "1");//测试是否已经进入动态模式0:FIXed 1:TRANsient 2:LIST
                    }
                    if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "FUNC:MODE?", tagBytes) == (int)Error.Success)
                    {
                        // The reply is lower-cased so an upper-case LIST reply still matches.
                        sResult = System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0').Trim().ToLower();
                        sResult = sResult.Trim();
                        bIsRunListMode = (sResult == "list");
                    }
                    // When TRAN? reports 1, the transient branch wins even if FUNC:MODE? also
                    // answered list.
                    if (bIsRunDyncMode)
                    {
                        string StransMode = "";
                        System.Array.Clear(tagBytes, 0, tagBytes.Length);
                        // The transition mode is read for whichever of the CC, CV, CR or CW
                        // buttons is magenta. If none is, no query runs, the buffer stays zeroed,
                        // StransMode becomes empty and the toggle radio gets selected.
                        if (btnCC.ColorTable == eButtonColor.MagentaWithBackground)
                        {
                            IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:TRAN:MODE?", tagBytes);
                        }
                        else if (btnCV.ColorTable == eButtonColor.MagentaWithBackground)
                        {
                            IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:TRAN:MODE?", tagBytes);
                        }
                        else if (btnCR.ColorTable == eButtonColor.MagentaWithBackground)
                        {
                            IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:TRAN:MODE?", tagBytes);
                        }
                        else if (btnCW.ColorTable == eButtonColor.MagentaWithBackground)
                        {
                            IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:TRAN:MODE?", tagBytes);
                        }
                        StransMode = System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0').Trim().ToLower();
                        // Any reply other than continuous or pulse, including an empty one,
                        // selects the toggle radio button.
                        if (StransMode == "continuous")
                        {
                            rdbTransitionContinuous.Checked = true;
                        }
                        else if (StransMode == "pulse")
                        {
                            rdbTransitionPulse.Checked = true;
                        }
                        else
                        {
                            rdbTransitionToggle.Checked = true;
                        }

                        System.Array.Clear(tagBytes, 0, tagBytes.Length);
                        // If this read fails, both slew-rate radio buttons keep their current
                        // state.
                        if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:STAT?", tagBytes) == (int)Error.Success)
                        {
                            if (System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0').Trim() == "1") // Low
                            {
                                rdbTransitionLowRate.Checked = true;
                            }
                            else
                            {
                                rdbTransitionHighRate.Checked = true;
                            }
                        }
                        // In continuous mode the trigger button becomes the Stop control and the
                        // download button is hidden. In pulse or toggle mode the download button
                        // becomes Stop and the trigger button keeps its Trig role for firing
                        // triggers.
                        if (bIsRunHappen)
                        {
                            if (StransMode == "continuous")
                            {
                                SetDyncRunFormStatue(true);
                                btnTransTrig.Text = FlanguageList["Stop"];
                                btnTransTrig.ColorTable = eButtonColor.BlueWithBackground;
                                btnTransitionDownLoad.Text = FlanguageList["DownLoad"];
                                btnTransitionDownLoad.ColorTable = eButtonColor.OrangeWithBackground;
                                btnTransitionDownLoad.Visible = false;
                            }
                            else if ((StransMode == "pulse") || (StransMode == "toggle"))
                            {
                                btnTransitionDownLoad.Text = FlanguageList["Stop"];
                                btnTransitionDownLoad.ColorTable = eButtonColor.BlueWithBackground;
                                btnTransitionDownLoad.Visible = true;
                                btnTransTrig.Text = FlanguageList["Trig"];
                                SetDyncRunFormStatue(true);
                            }
                            // This and the TRAN mode flag apply even when StransMode matches
                            // neither branch above.
                            btnTransTrig.Visible = true;
                            FsFuncMode = "TRAN";
                        }
                        else
                        {
                            // With no run in progress, the transient controls are still put in
                            // their dynamic state, but FsFuncMode is left as it was.
                            btnTransTrig.ColorTable = eButtonColor.OrangeWithBackground;
                            btnTransTrig.Visible = true;
                            btnTransitionDownLoad.Text = FlanguageList["Stop"];
                            btnTransitionDownLoad.ColorTable = eButtonColor.BlueWithBackground;
                            SetDyncRunFormStatue(true);
                        }
                    }
                    else if (bIsRunListMode)
                    {
                        System.Array.Clear(tagBytes, 0, tagBytes.Length);
                        if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "LIST:SLOW?", tagBytes) == (int)Error.Success)
                        {
                            // A reply of 0 selects the high list rate. Any other successful reply
                            // selects the low rate, and a failed read leaves both radio buttons
                            // unchanged.
                            if (System.Text.Encoding.Default.GetString(tagBytes, 0, 255).Trim('\0').Trim() == "0")
                            {
                                rdbListHighRate.Checked = true;
                            }
                            else
                            {
                                rdbListLowRate.Checked = true;
                            }
                        }
                        grdProgram.Rows.Clear();
                        LoadListFileIndex(1, false);

                        // Both paths untick running the sequence from the PC, disable the short
                        // switch and enter the program-run form state. Only an active run also
                        // turns the run button into Stop and sets FsFuncMode to LIST.
                        if (bIsRunHappen)
                        {
                            ckxRunSequencefromPC.Checked = false;
                            btnProgramRun.ColorTable = eButtonColor.Flat;
                            btnProgramRun.Text = FlanguageList["Stop"];
                            FsFuncMode = "LIST";
                            switchShortOnOff.Enabled = false;
                            SetProgramRunFormStatue(true);
                        }
                        else
                        {
                            ckxRunSequencefromPC.Checked = false;
                            switchShortOnOff.Enabled = false;
                            SetProgramRunFormStatue(true);
                        }
                    }
                    else
                    {
                        // Fixed mode restores the DownLoad and Trig labels, hides the trigger
                        // button and takes the transient controls out of their running state.
                        FsFuncMode = "FIX";
                        btnTransitionDownLoad.Visible = true;
                        btnTransitionDownLoad.Text = FlanguageList["DownLoad"];
                        btnTransTrig.Text = FlanguageList["Trig"];
                        btnTransTrig.Visible = false;
                        btnTransitionDownLoad.ColorTable = eButtonColor.OrangeWithBackground;
                        SetDyncRunFormStatue(false);
                    }
                }
            }
        }
    }
}
