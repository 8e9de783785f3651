/*
 * Runs the scan sweep and the PC-timed program list against the instrument on worker threads. It
 * also switches the form's controls between idle and running for the dynamic, scan and program
 * features. ScanThread and ProgramThread format each value, send it as a text command while
 * holding GlobalVariable.LockSession, and push it back to the UI through Invoke of
 * updateSetValueThread. They then sleep for the step's delay. The current mode is whichever mode
 * button carries MagentaWithBackground. After its last loop a thread invokes a stop method that
 * restores the Run button and controls and clears its thread field, while the Close methods abort
 * the stored thread instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;
using IT8912;

namespace IT8912
{
	public partial class IT8912Form : Form
	{
        /// <summary>
        /// Enables each listed control when bRun is false and disables it when true, so one call
        /// locks or unlocks the panel around a dynamic run. The LED controls are touched only when
        /// FbLED is set.
        /// </summary>
        private void SetDyncRunFormStatue(bool bRun)
		{
			btnCC.Enabled = !bRun;
			btnCV.Enabled = !bRun;
			btnCR.Enabled = !bRun;
			btnCW.Enabled = !bRun;
			if(FbLED)
			{
				btnLedVolt.Enabled = !bRun;
				btnLedCurr.Enabled = !bRun;
				btnLedCoef.Enabled = !bRun;
				switchLEDHighLowRange.Enabled = !bRun;
			}
			// btnSetRange is left alone while CR or an LED mode is selected. btnCC_Click keeps it
			// disabled in those modes, and enabling it here would undo that.
			if(btnCR.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedVolt.ColorTable != eButtonColor.MagentaWithBackground && 
				btnLedCurr.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedCoef.ColorTable != eButtonColor.MagentaWithBackground)
			{
				btnSetRange.Enabled = !bRun;
			}
			knobSetValue.Enabled = !bRun;
			rdbTransitionContinuous.Enabled = !bRun;
			rdbTransitionPulse.Enabled = !bRun;
			rdbTransitionToggle.Enabled = !bRun;
			btnTransitionAdd.Enabled = !bRun;
			btnTransitionDelete.Enabled = !bRun;
			btnScanRun.Enabled = !bRun;
			grpHotKey.Enabled = !bRun;
			btnListLoad.Enabled = !bRun;
			btnProgramDownLoad.Enabled = !bRun;
			btnProgramRun.Enabled = !bRun;
			btnGONGRun.Enabled = !bRun;
			btnLoadParamter.Enabled = !bRun;
			btnSaveParamter.Enabled = !bRun;
			switchShortOnOff.Enabled = !bRun;
            btnBatteryRun.Enabled = !bRun;
            
		}

		/// <summary>
		/// Scan counterpart of the run-state toggle. It also toggles the whole panMainControl and
		/// the scan row buttons. btnScanRun is not in its list, so that button stays usable while a
		/// scan runs.
		/// </summary>
		private void SetScanRunFormStatue(bool bRun)
		{
			btnCC.Enabled = !bRun;
			btnCV.Enabled = !bRun;
			btnCR.Enabled = !bRun;
			btnCW.Enabled = !bRun;
			panMainControl.Enabled = !bRun;
			// An active short also keeps btnSetRange untouched. This matches
			// switchShortOnOff_OnChange, which disables the range controls while the input is
			// shorted.
			if(btnCR.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedVolt.ColorTable != eButtonColor.MagentaWithBackground && 
				btnLedCurr.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedCoef.ColorTable != eButtonColor.MagentaWithBackground &&
				!switchShortOnOff.Active)
			{
				btnSetRange.Enabled = !bRun;
			}
			knobSetValue.Enabled = !bRun;
			if(FbLED)
			{
				btnLedVolt.Enabled = !bRun;
				btnLedCurr.Enabled = !bRun;
				btnLedCoef.Enabled = !bRun;
				switchLEDHighLowRange.Enabled = !bRun;
			}
			knobSetValue.Enabled = !bRun;
			btnTransitionDownLoad.Enabled = !bRun;
			btnScanAdd.Enabled = !bRun;
			btnScanDelete.Enabled = !bRun;
			grpHotKey.Enabled = !bRun;
			btnListLoad.Enabled = !bRun;
			btnProgramDownLoad.Enabled = !bRun;
			btnProgramRun.Enabled = !bRun;
			btnGONGRun.Enabled = !bRun;
			btnLoadParamter.Enabled = !bRun;
			btnSaveParamter.Enabled = !bRun;
			btnBatteryRun.Enabled = !bRun;
			// The rise/fall-time group is switched only on forms where FbLED is false.
			if(!FbLED)
			{
				grpCurrentRiseFallTime.Enabled = !bRun;
			}
		}

		/// <summary>
		/// Called on the UI thread through Invoke. It stores the value in the set field of the mode
		/// whose button is MagentaWithBackground, the selected-mode colour.
		/// </summary>
		private void updateSetValueThread(double fSetValue)
		{
			// The knob always moves. If none of the seven mode buttons is selected, no stored set
			// value changes.
			knobSetValue.Position = fSetValue;
			if (btnCC.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetCurrent = (float) fSetValue;
			} 
			else if (btnCV.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetVoltage = (float) fSetValue;
			} 
			else if  (btnCW.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetPower = (float) fSetValue;
			} 
			else if  (btnCR.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetRes = (float) fSetValue;
			}
			else if  (btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetLedVolt = (float) fSetValue;
			} 
			else if  (btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetLedCurr = (float) fSetValue;
			} 
			else if  (btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
			{
				FcMaxMinValue.fSetLedCoef = (float) fSetValue;
			} 
		}

		/// <summary>
		/// Returns the scan UI to idle on the UI thread. Clearing FScanThread lets the next run
		/// create a new thread, and CloseInput is called last, after the controls are re-enabled.
		/// </summary>
		private void StopScanRun()
		{
			btnScanRun.ColorTable = eButtonColor.OrangeWithBackground;
			btnScanRun.Text = FlanguageList["Run"];
			SetScanRunFormStatue(false);
			FScanThread = null;
			//解锁
			CloseInput();
		}

		/// <summary>
		/// Target of the UpdateMeterValue delegate that ScanThread invokes after its last loop, so
		/// StopScanRun runs on the UI thread.
		/// </summary>
		private void updateScanThread()
		{
			StopScanRun();
		}

		/// <summary>
		/// Worker body; obj must be a CScanThreadParmat. iLoop counts full sweeps from fStart to
		/// fStop, with each point held for fDelay seconds. The sweep climbs when fStart is below
		/// fStop and otherwise descends, including when the two are equal. Here iMode 2 sends POW
		/// and 3 sends RES, the reverse of ProgramThread's numbering.
		/// </summary>
		private void ScanThread(object obj)
		{
			CScanThreadParmat cScanParam;
			int i;
			bool bReversal;
			double fValue;
			string strText;
			UpdateSetValue	MyUpdateSetValue;
			UpdateMeterValue MyUpdateMeterValue;
			try
			{
				cScanParam = (CScanThreadParmat)obj;
				for(i=0;i<cScanParam.data.iLoop;i++)
				{
					// bReversal marks that fValue has been clamped to fStop. The pass after that
					// sends fStop, sleeps and leaves the while loop, so every sweep ends exactly
					// on fStop.
					bReversal = false;
					if(cScanParam.data.fStart < cScanParam.data.fStop)
					{
						fValue = cScanParam.data.fStart;
						// Example: fStart 1, fStop 2 and fStep 0.4 send 1, 1.4 and 1.8; then 2.2
						// is clamped to 2 and sent as the last point. A zero or negative fStep
						// never reaches fStop, so the sweep then runs until the thread is aborted.
						while(fValue <= cScanParam.data.fStop)
						{
							try
							{
								// The lock is held only for the write. The UI update and the sleep
								// happen outside it, so other senders are not held up during the
								// delay.
								GlobalVariable.LockSession.WaitOne();
								strText = fValue.ToString();
								// ToString uses the current culture, and swapping its separator
								// for a point gives the text sent to the instrument. For example,
								// 1,5 becomes 1.5 when FsDecimalPoint is a comma.
								strText = strText.Replace(FsDecimalPoint,".");
								switch(cScanParam.iMode)
								{
									case 0:		//CC
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + strText);  
										break;
									case 1:		//CV
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + strText);  
										break;
									case 2:		//CW
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + strText);  
										break;
									case 3:		//CR
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + strText);  
										break;
									case 4:		//LED:Volt
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:VOLT " + strText);  
										break;
									case 5:		//LED:Current
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:CURR " + strText);  
										break;
									case 6:		//LED:COEF
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:COEF " + strText);  
										break;
								}
							}
							finally
							{
								GlobalVariable.LockSession.Set();
							}
							// Invoke is synchronous, so the knob and the stored set value are
							// updated before the step's delay starts. If InvokeRequired is false,
							// the UI is not updated for this point.
							if (InvokeRequired)
							{
								MyUpdateSetValue = new UpdateSetValue(updateSetValueThread);
								Invoke(MyUpdateSetValue, new Object[] { fValue });
							}
							if(bReversal)
							{
								// fDelay is in seconds, and the cast truncates to whole
								// milliseconds, so 0.0015 s sleeps 1 ms.
								Thread.Sleep((int)(cScanParam.data.fDelay * 1000));
								break;
							}
							else
							{
								fValue += cScanParam.data.fStep;
								if(fValue >= cScanParam.data.fStop)
								{
									fValue = cScanParam.data.fStop;
									bReversal = true;
								}
								Thread.Sleep((int)(cScanParam.data.fDelay * 1000));
							}
						}
					}
					else
					{
						// The descending sweep mirrors the ascending one. With fStart equal to
						// fStop, the first pass sends the value, clamps it and sets bReversal, and
						// the second pass sends it again before leaving, so that value is written
						// twice per loop.
						fValue = cScanParam.data.fStart;
						while(fValue >= cScanParam.data.fStop)
						{
							try
							{
								GlobalVariable.LockSession.WaitOne();
								strText = fValue.ToString();
								strText = strText.Replace(FsDecimalPoint,".");
								switch(cScanParam.iMode)
								{
									case 0:		//CC
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + strText);  
										break;
									case 1:		//CV
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + strText);  
										break;
									case 2:		//CW
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + strText);  
										break;
									case 3:		//CR
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + strText);  
										break;
									case 4:		//LED:Volt
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:VOLT " + strText);  
										break;
									case 5:		//LED:Current
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:CURR " + strText);  
										break;
									case 6:		//LED:COEF
										IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:COEF " + strText);  
										break;
								}
							}
							finally
							{
								GlobalVariable.LockSession.Set();
							}
							if (InvokeRequired)
							{
								MyUpdateSetValue = new UpdateSetValue(updateSetValueThread);
								Invoke(MyUpdateSetValue, new Object[] { fValue });
							}
							if(bReversal)
							{
								Thread.Sleep((int)(cScanParam.data.fDelay * 1000));
								break;
							}
							else
							{
								fValue -= cScanParam.data.fStep;
								if(fValue <= cScanParam.data.fStop)
								{
									fValue = cScanParam.data.fStop;
									bReversal = true;
								}
								Thread.Sleep((int)(cScanParam.data.fDelay * 1000));
							}
						}
					}

				}
				// Reached only after all loops finish normally. An abort or any other exception
				// goes to the empty catch, and then StopScanRun is not invoked from here.
				if (InvokeRequired)
				{
					MyUpdateMeterValue = new UpdateMeterValue(updateScanThread);
					Invoke(MyUpdateMeterValue, new Object[] {});
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Aborts the running scan wherever it is, possibly mid-delay, and drops the reference. It
		/// leaves the controls alone; UnLinkDevice, for instance, resets them separately before
		/// calling it.
		/// </summary>
		private void CloseScanThread()
		{
			if (FScanThread != null)
			{
				FScanThread.Abort();
				FScanThread = null;
			}
		}
	
		#region Program

		/// <summary>
		/// Appends a step with value 1, a delay of 1 in unit S (seconds in ProgramThread, since
		/// only H and M are scaled) and the default slew. Column 0, the step number, is left for
		/// SortProgram.
		/// </summary>
		private void ProgramAddRow()
		{
			int iIndex;
			iIndex = grdProgram.Rows.Add();
			grdProgram.Rows[iIndex].Cells[1].Value = 1;
			grdProgram.Rows[iIndex].Cells[2].Value = 1;
			grdProgram.Rows[iIndex].Cells[3].Value = "S";
			grdProgram.Rows[iIndex].Cells[4].Value = FcMaxMinValue.fDefaultSlewPos;
		}

		/// <summary>
		/// Rewrites column 0 as 1-based step numbers in row order, so a three-row grid reads 1, 2,
		/// 3 whatever it held before.
		/// </summary>
		private void SortProgram()
		{	
			int iRows;
			iRows = grdProgram.Rows.Count;
			for(int i=1;i<=iRows;i++)
			{
				grdProgram.Rows[i-1].Cells[0].Value = i.ToString();
			}
		}

		/// <summary>
		/// Program counterpart of the run-state toggle. btnProgramRun is not in its list, so it
		/// stays available to stop the run. ckxRunSequencefromPC is touched only when FbSingle is
		/// set, and grpListSaveArea only when FbSingle is set and CC is selected.
		/// </summary>
		private void SetProgramRunFormStatue(bool bRun)
		{
			btnCC.Enabled = !bRun;
			btnCV.Enabled = !bRun;
			btnCR.Enabled = !bRun;
			btnCW.Enabled = !bRun;
			if(FbLED)
			{
				btnLedVolt.Enabled = !bRun;
				btnLedCurr.Enabled = !bRun;
				btnLedCoef.Enabled = !bRun;
				switchLEDHighLowRange.Enabled = !bRun;
			}
			if(btnCR.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedVolt.ColorTable != eButtonColor.MagentaWithBackground && 
				btnLedCurr.ColorTable != eButtonColor.MagentaWithBackground &&
				btnLedCoef.ColorTable != eButtonColor.MagentaWithBackground &&
				!switchShortOnOff.Active)
			{
				btnSetRange.Enabled = !bRun;
			}
			knobSetValue.Enabled = !bRun;
			btnTransitionDownLoad.Enabled = !bRun;
			btnScanRun.Enabled = !bRun;
			grpHotKey.Enabled = !bRun;
			btnProgramAdd.Enabled = !bRun;
			btnProgramInsert.Enabled = !bRun;
			btnProgramDelete.Enabled = !bRun;
			grdProgram.Enabled = !bRun;
			grpRunTimes.Enabled = !bRun;
			if(FbSingle)
			{
				ckxRunSequencefromPC.Enabled = !bRun;
			}
			btnProgramDownLoad.Enabled = !bRun;
			btnGONGRun.Enabled = !bRun;
			btnLoadParamter.Enabled = !bRun;
			btnSaveParamter.Enabled = !bRun;
			btnProgramImport.Enabled = !bRun;
			btnProgramExport.Enabled = !bRun;
			switchShortOnOff.Enabled = !bRun;
			btnListLoad.Enabled = !bRun;
			btnProgramDownLoad.Enabled = !bRun;
			btnBatteryRun.Enabled = !bRun;
			if(!FbLED)
			{
				grpCurrentRiseFallTime.Enabled = !bRun;
			}
			if(btnCC.ColorTable == eButtonColor.MagentaWithBackground && FbSingle)
			{
				grpListSaveArea.Enabled = !bRun;
			}
			// On return to idle with an LED mode selected, two LED ranges are read again. Every
			// branch calls ReadAndChangeLedCurrRange, plus Coef for the voltage mode or Volt for
			// the current and coefficient modes.
			if(!bRun)
			{
				if(FbLED)
				{
					if(btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
					{
						ReadAndChangeLedCurrRange();
						ReadAndChangeLedCoefRange();
					}
					else if(btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
					{
						ReadAndChangeLedCurrRange();
						ReadAndChangeLedVoltRange();
					}
					else if(btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
					{
						ReadAndChangeLedCurrRange();
						ReadAndChangeLedVoltRange();
					}
				}
			}
		}

		/// <summary>
		/// Invoked by ProgramThread after its loops end normally. It restores the Run button and
		/// the controls and clears FProgramThread, so the next run can start a new thread.
		/// </summary>
		private void updateProgramStopThread()
		{
			btnProgramRun.ColorTable = eButtonColor.OrangeWithBackground;
			btnProgramRun.Text = FlanguageList["Run"];
			SetProgramRunFormStatue(false);
			FProgramThread = null;
		}

		/// <summary>
		/// iRow is 1-based, as ProgramThread counts it, so 0 is ignored and row iRow-1 is selected
		/// and scrolled into view. The indexer needs iRow within the grid's row count; only the
		/// selection and the scroll sit inside the try.
		/// </summary>
		private void updateProgramRowThread(Int32 iRow)
		{
			if(iRow == 0)
			{
				return;
			}
			if(grdProgram.Rows[iRow-1] == null)
			{
				return;
			}
			try
			{
				grdProgram.Rows[iRow-1].Selected = true;
				grdProgram.FirstDisplayedScrollingRowIndex = iRow-1;				
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the 1-based pass number that ProgramThread sends at the start of each loop.
		/// </summary>
		private void updateProgramRunCountThread(Int32 iCount)
		{
			lblProgramRunCount.Text = iCount.ToString();
		}

		/// <summary>
		/// Worker body; obj must be a CProgramThreadData. Its list is replayed iLoopCount times,
		/// each entry sent as the set value for iOperationMode and then held for its delay. Mode
		/// numbers follow RunPCProgram, so 2 sends RES and 3 sends POW. The entry's fSlew is not
		/// sent here.
		/// </summary>
		private void ProgramThread(object obj)
		{
			CProgramThreadData	data;
			Int32				loop;
			Int32			i;
			string str; 
			UpdateSetValue		MyUpdateSetValue;
			UpdateMeterValue	MyUpdateMeterValue;
			UpdateCurrentRow	MyUpdateRow;
			UpdateCurrentRow	MyUpdateRunCount;
			try
			{
				data = (CProgramThreadData) obj;
				// Repeat stores 65535 in SaveProgramData, so that choice runs 65535 passes unless
				// the thread is aborted.
				for(loop=0;loop<data.ProgramData.iLoopCount;loop++)
				{
					if (InvokeRequired)
					{
						MyUpdateRunCount = new UpdateCurrentRow(updateProgramRunCountThread);
						Invoke(MyUpdateRunCount, new Object[] {(loop+1)});
					}
					// i is the 1-based row of the entry being sent, as updateProgramRowThread
					// expects.
					i=1; 
					foreach(CProgramListData oneData in data.ProgramData.lProgramDataList)
					{
						try
						{
							GlobalVariable.LockSession.WaitOne();
							str = oneData.fValue.ToString();
							str = str.Replace(FsDecimalPoint,".");
							switch(data.iOperationMode)
							{
								case 0:		//CC
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + str);  
									break;
								case 1:		//CV
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + str);  
									break;
								case 2:		//CR
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + str);  
									break;
								case 3:		//CW
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + str);  
									break;
								case 4:		//LED:Volt
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:VOLT " + str);  
									break;
								case 5:		//LED:Current
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:CURR " + str);  
									break;
								case 6:		//LED:COEF
									IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:COEF " + str);  
									break;
							}
						}
						finally
						{
							GlobalVariable.LockSession.Set();
						}
						if (InvokeRequired)
						{
							MyUpdateSetValue = new UpdateSetValue(updateSetValueThread);
							Invoke(MyUpdateSetValue, new Object[] { oneData.fValue});
						}
						if (InvokeRequired)
						{
							MyUpdateRow = new UpdateCurrentRow(updateProgramRowThread);
							Invoke(MyUpdateRow, new Object[] { i});
						}
						i++;
						// Unit H multiplies the delay by 3600 and M by 60; anything else, such as
						// the default S, is taken as seconds. Example: 1.5 with M is 90 s, so
						// Sleep gets 90000 ms. The millisecond product has to fit an int, which
						// limits one step to about 596 hours.
						double fDelay = oneData.fDelay;
						if(oneData.sUnit == "H")
						{
							fDelay = fDelay * 3600;
						}
						else if(oneData.sUnit == "M")
						{
							fDelay = fDelay * 60;
						}
						Thread.Sleep((int)(fDelay * 1000));

					}
				}
				// Only a normal finish resets the UI here. After an abort or exception, the empty
				// catch ends the thread without it.
				if (InvokeRequired)
				{
					MyUpdateMeterValue = new UpdateMeterValue(updateProgramStopThread);
					Invoke(MyUpdateMeterValue, new Object[] {});
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Aborts the program run, mid-step if needed, and drops the reference. The controls are
		/// left to the caller, as RunPCProgram's stop path resets them first.
		/// </summary>
		private void CloseProgramThread()
		{
			if (FProgramThread != null)
			{
				FProgramThread.Abort();
				FProgramThread = null;
			}
		}


		/// <summary>
		/// Copies grdProgram into the stored program of the selected mode, together with the
		/// run-times choice. Once gives iMode 0 with one loop, Repeat gives iMode 1 with 65535, and
		/// Custom gives iMode 2 with edtRunTimes.Value. The seven branches differ only in which
		/// stored program they fill.
		/// </summary>
		private void SaveProgramData()
		{
			try
			{
				if(btnCC.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataA.iMode = 0;
						FcSetParamterData.ProgramDataA.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataA.iMode = 1;
						FcSetParamterData.ProgramDataA.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataA.iMode = 2;
						FcSetParamterData.ProgramDataA.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						// Columns are: 1 value, 2 delay, 3 unit, 4 slew. An empty or non-numeric
						// cell throws, the catch below shows it and the list keeps its old rows.
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataA.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataA.lProgramDataList.AddRange(lProgramDataList);

				}
				else if(btnCV.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataV.iMode = 0;
						FcSetParamterData.ProgramDataV.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataV.iMode = 1;
						FcSetParamterData.ProgramDataV.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataV.iMode = 2;
						FcSetParamterData.ProgramDataV.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataV.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataV.lProgramDataList.AddRange(lProgramDataList);
				}
				else if(btnCW.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataW.iMode = 0;
						FcSetParamterData.ProgramDataW.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataW.iMode = 1;
						FcSetParamterData.ProgramDataW.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataW.iMode = 2;
						FcSetParamterData.ProgramDataW.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataW.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataW.lProgramDataList.AddRange(lProgramDataList);
				}
				else if(btnCR.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataR.iMode = 0;
						FcSetParamterData.ProgramDataR.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataR.iMode = 1;
						FcSetParamterData.ProgramDataR.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataR.iMode = 2;
						FcSetParamterData.ProgramDataR.iLoopCount = edtRunTimes.Value;
					}
					// Only the CR list is clamped, to fMinRes..fMaxRes. Example with fMinRes 0.06
					// and fMaxRes 7500: 8000 is stored as 7500 and 0.01 as 0.06, while the grid
					// cell keeps the typed text.
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						double fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						if(fValue>FcMaxMinValue.fMaxRes)
						{
							fValue = FcMaxMinValue.fMaxRes;
						}
						else if(fValue<FcMaxMinValue.fMinRes)
						{
							fValue = FcMaxMinValue.fMinRes;
						}
						temp.fValue = fValue;
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataR.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataR.lProgramDataList.AddRange(lProgramDataList);
				}
				else if(btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataLedV.iMode = 0;
						FcSetParamterData.ProgramDataLedV.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataLedV.iMode = 1;
						FcSetParamterData.ProgramDataLedV.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataLedV.iMode = 2;
						FcSetParamterData.ProgramDataLedV.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataLedV.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataLedV.lProgramDataList.AddRange(lProgramDataList);
				}
				else if(btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataLedA.iMode = 0;
						FcSetParamterData.ProgramDataLedA.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataLedA.iMode = 1;
						FcSetParamterData.ProgramDataLedA.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataLedA.iMode = 2;
						FcSetParamterData.ProgramDataLedA.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataLedA.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataLedA.lProgramDataList.AddRange(lProgramDataList);
				}
				else if(btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
				{
					List<CProgramListData> lProgramDataList = new List<CProgramListData>();
					if(rdbRunTimesOnce.Checked)
					{
						FcSetParamterData.ProgramDataLedCoef.iMode = 0;
						FcSetParamterData.ProgramDataLedCoef.iLoopCount = 1;
					}
					else if(rdbRunTimesRepeat.Checked)
					{
						FcSetParamterData.ProgramDataLedCoef.iMode = 1;
						FcSetParamterData.ProgramDataLedCoef.iLoopCount = 65535;
					}
					else
					{
						FcSetParamterData.ProgramDataLedCoef.iMode = 2;
						FcSetParamterData.ProgramDataLedCoef.iLoopCount = edtRunTimes.Value;
					}
					for(int i=0;i<grdProgram.RowCount;i++)
					{
						CProgramListData temp = new CProgramListData();
						temp.fValue = Convert.ToDouble(grdProgram.Rows[i].Cells[1].Value.ToString());
						temp.fDelay = Convert.ToDouble(grdProgram.Rows[i].Cells[2].Value.ToString());
						temp.sUnit =grdProgram.Rows[i].Cells[3].Value.ToString();
						temp.fSlew = Convert.ToDouble(grdProgram.Rows[i].Cells[4].Value.ToString());
						lProgramDataList.Add(temp);
					}
					FcSetParamterData.ProgramDataLedCoef.lProgramDataList.Clear();
					FcSetParamterData.ProgramDataLedCoef.lProgramDataList.AddRange(lProgramDataList);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}


		/// <summary>
		/// Toggles the program run. A Flat Run button means a program is running, so this press
		/// stops it; otherwise it starts one using the saved list for the mode whose button is
		/// MagentaWithBackground (selected).
		/// </summary>
		private void RunPCProgram()
		{
			CProgramThreadData	MyData;
			// Stop path: the controls are restored before the worker is aborted.
			if(btnProgramRun.ColorTable == eButtonColor.Flat)
			{
				btnProgramRun.ColorTable = eButtonColor.OrangeWithBackground;
				btnProgramRun.Text = FlanguageList["Run"];
				SetProgramRunFormStatue(false);
				CloseProgramThread();
			}
			else
			{
				// An empty grid blocks a start. The thread itself replays the stored list filled
				// by SaveProgramData, not the grid.
				if (grdProgram.Rows.Count == 0)
				{
					return;
				}
				btnProgramRun.ColorTable = eButtonColor.Flat;
				btnProgramRun.Text = FlanguageList["Stop"];
				//锁定面板
				OpenInput();
				MyData = new CProgramThreadData();
				// CR maps to 2 and CW to 3 here, matching ProgramThread's switch.
				if(btnCC.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 0;
					MyData.ProgramData = FcSetParamterData.ProgramDataA;
				}
				else if(btnCV.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 1;
					MyData.ProgramData = FcSetParamterData.ProgramDataV;
				}
				else if(btnCR.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 2;
					MyData.ProgramData = FcSetParamterData.ProgramDataR;
				}
				else if(btnCW.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 3;
					MyData.ProgramData = FcSetParamterData.ProgramDataW;
				}
				else if(btnLedVolt.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 4;
					MyData.ProgramData = FcSetParamterData.ProgramDataLedV;
				}
				else if(btnLedCurr.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 5;
					MyData.ProgramData = FcSetParamterData.ProgramDataLedA;
				}
				else if(btnLedCoef.ColorTable == eButtonColor.MagentaWithBackground)
				{
					MyData.iOperationMode = 6;
					MyData.ProgramData = FcSetParamterData.ProgramDataLedCoef;
				}
				// A thread starts only when none is stored. The button already reads Stop and
				// OpenInput has already run before this check.
				if (FProgramThread == null)
				{
					FProgramThread = new Thread(new ParameterizedThreadStart(ProgramThread));
					FProgramThread.IsBackground = true;	
					FProgramThread.Start(MyData);
					SetProgramRunFormStatue(true);
				}	
			}
		}

		/// <summary>
		/// Sends the list rate to the instrument while holding LockSession. Any state other than
		/// rdbListHighRate checked sends LOW.
		/// </summary>
		private void SetListHighLowRate()
		{
			Int32	iRows = grdProgram.Rows.Count;
			try
			{
				GlobalVariable.LockSession.WaitOne();
				if(rdbListHighRate.Checked)
				{
					IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:SLOW HIGH");  
				}
				else
				{
					IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LIST:SLOW LOW"); 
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
