/*
 * Reads the present state and limits of the instrument at FiHardwareAddr one query at a time. It
 * copies them into the form's switches, mode buttons, numeric editors and the shared FcMaxMinValue
 * and FcSetParamterData fields. Each query follows one pattern: clear a 255-byte buffer, call an
 * IteVirtualLayerClass reader, decode the reply, swap its decimal point and convert it. The target
 * is left untouched if the call does not return Error.Success or the reply is empty. FbLED decides
 * which of two groups of queries run, and FbInitSet is held true during the pass. Once the reads
 * end, normally or through an exception, SetControlParamterRange and InitTranOrListRunStatue run
 * on the values gathered.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Text;


using DevComponents.DotNetBar;


namespace IT8912
{
	/// <summary>
	/// Electronic Load main window.
	/// </summary>
	public partial class IT8912Form : System.Windows.Forms.Form
	{
		//Initialize machine while click initial button
		private bool GetMachineInitStatus()
		{
			// val is reused for every reply; each block reassigns it before use, so no text
			// carries over from one query to the next.
			string val = "";

			// Raised before any control is touched and lowered only after SetControlParamterRange
			// and InitTranOrListRunStatue return, so any code that reads FbInitSet while this
			// method changes controls or runs those two calls sees true.
			FbInitSet = true;
			// Any exception, such as a FormatException from a reply that is not a number, leaves
			// the try at that query. Every later query is skipped, the fields those queries would
			// set keep their old values, and control goes straight to the calls after the catch.
			try
			{
				//input status
				byte[] bufferInput = new byte[255];
				// The buffer was just allocated and is all zero, so this first read needs no
				// Array.Clear. Input state uses its own reader rather than a text query.
				if (IteVirtualLayerClass.IteLoad_GetInputState(FiHardwareAddr, bufferInput) == (int)Error.Success)
				{
					// The whole 255-byte buffer is decoded with the system default code page, and
					// only leading and trailing NUL characters are trimmed, so a reply shorter
					// than the buffer reduces to its text.
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					// Only the exact reply "1" turns the switch on; "0", any other text or "1"
					// with surrounding spaces turns it off. A failed call leaves the switch as it
					// was.
					if (val == "1")
					{
                        switchInputOnOff.Active = true;
					}
					else
					{
                        switchInputOnOff.Active = false;
					}
				}

				//internal short status
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// Clearing matters because the decode reads all 255 bytes. Unless the reader
				// writes its own terminator, a prior reply "0.5" followed by a new reply "1" would
				// decode as "1.5", which would no longer equal "1".
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "INP:SHORT?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					if (val == "1")
					{
                        switchShortOnOff.Active = true;
						// With short on, the range button and editor are disabled. Nothing in this
						// method re-enables them when short is off, so they keep whatever state
						// they had.
						btnSetRange.Enabled = false;
						edtSetRange.Enabled = false;
					}
					else
					{
                        switchShortOnOff.Active = false;
					}
				}

				//remote status
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// Same exact-"1" rule as the input and short switches.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "REM:SENS?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					if (val == "1")
					{
                        switchSenseOnOff.Active = true;
					}
					else
					{
                        switchSenseOnOff.Active = false;
					}
				}

				//CR status use LED or Value
				rdbCRValue.Enabled = false;
				// Both CR option buttons start disabled here. They are re-enabled only below, when
				// the mode reply is RESISTANCE and FbLED is false, so every other mode and a
				// failed mode query leave them off.
				rdbCRVD.Enabled = false;

				//work mode
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// The reply is compared exactly and case-sensitively; text outside the five listed
				// names matches no branch and changes no button.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "FUNC?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					if (val == "CURRENT")
					{
						// Only the current mode is marked selected, as btnCC_Click does. The others keep
						// whatever colour they already had.
						btnCC.ColorTable = eButtonColor.MagentaWithBackground;
					}
					else if (val == "VOLTAGE")
					{
						btnCV.ColorTable = eButtonColor.MagentaWithBackground;
					}
					else if (val == "RESISTANCE")
					{
						btnCR.ColorTable = eButtonColor.MagentaWithBackground;
						// Resistance mode, like short and LED mode, locks the range button and
						// editor.
						btnSetRange.Enabled = false;
						edtSetRange.Enabled = false;

						// When FbLED is true the CR option buttons stay disabled even in
						// resistance mode.
						if (!FbLED)
						{
							rdbCRValue.Enabled = true;
							rdbCRVD.Enabled = true;
						}

					}
					else if (val == "POWER")
					{
						btnCW.ColorTable = eButtonColor.MagentaWithBackground;
					}
					else if (val == "LED")
					{
						// LED mode marks btnLedVolt and, like resistance mode, disables the range
						// controls; the CR option buttons stay disabled.
						btnLedVolt.ColorTable = eButtonColor.MagentaWithBackground;
						btnSetRange.Enabled = false;
						edtSetRange.Enabled = false;
                    }
				}

				//voltage value
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// From here each numeric block repeats one sequence: clear, query, decode, swap
				// the decimal point, skip if empty, convert. Replies to the MAX and MIN queries go
				// to limit fields, and the reply to the bare query goes to the present-setting
				// field.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					// An empty reply skips conversion and keeps the old field value. Non-numeric
					// text is not filtered here and throws into the catch.
					if (val != "")
					{
						// The double result is narrowed to float, so digits beyond float precision
						// are dropped.
						FcMaxMinValue.fMaxVoltage = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMinVoltage = (float)Convert.ToDouble(val);
						// All 8 voltage hot-key slots are reset to the minimum voltage just read;
						// if this query fails they keep their previous values.
						for (int i = 0; i < 8; i++)
						{
							FcSetParamterData.fHotKeyV[i] = FcMaxMinValue.fMinVoltage;
						}
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// Range limits and the present range are stored in their own fields, apart from
				// the setting limits above.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:RANG? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fVoltRangeMax = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:RANG? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fVoltRangeMin = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:RANG?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fVoltageRange = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fSetVoltage = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// Transient width limits are read here for voltage, and the same MAX/MIN pair
				// follows for current, power and resistance.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:TRAN:AWID? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranVoltageMaxWidth = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "VOLT:TRAN:AWID? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranVoltageMinWidth = (float)Convert.ToDouble(val);
					}
				}
                //setup current condition
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// The maximum current also becomes the upper bound of both rise/fall editors. When
				// FbLED is false, that bound may be replaced later by the SENSE:TIME limits.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMaxCurrent = (float)Convert.ToDouble(val);
						// Casting a float to decimal throws OverflowException for NaN, infinity or
						// values beyond decimal's range, and that would end the reads here.
						edtCurrRiseFall1.Maximum = (decimal)FcMaxMinValue.fMaxCurrent;
						edtCurrRiseFall2.Maximum = (decimal)FcMaxMinValue.fMaxCurrent;
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						// The minimum current sets the lower bound of both editors and seeds all 8
						// current hot-key slots.
						FcMaxMinValue.fMinCurrent = (float)Convert.ToDouble(val);
						edtCurrRiseFall1.Minimum = (decimal)FcMaxMinValue.fMinCurrent;
						edtCurrRiseFall2.Minimum = (decimal)FcMaxMinValue.fMinCurrent;
						for (int i = 0; i < 8; i++)
						{
							FcSetParamterData.fHotKeyA[i] = FcMaxMinValue.fMinCurrent;
                        }
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:RANG? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fCurrRangeMax = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:RANG? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fCurrRangeMin = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:RANG?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fCurrentRange = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fSetCurrent = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:TRAN:AWID? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranCurrentMaxWidth = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:TRAN:AWID? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranCurrentMinWidth = (float)Convert.ToDouble(val);
					}
				}
                //setup power condition
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// The power queries mirror the voltage block field for field.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMaxPower = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMinPower = (float)Convert.ToDouble(val);
						// As with voltage, the minimum power seeds all 8 power hot-key slots.
						for (int i = 0; i < 8; i++)
						{
							FcSetParamterData.fHotKeyW[i] = FcMaxMinValue.fMinPower;
						}
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:RANG? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fPowerRangeMax = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:RANG? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fPowerRangeMin = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:RANG?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fPowerRange = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fSetPower = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:TRAN:AWID? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranPowerMaxWidth = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "POW:TRAN:AWID? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranPowerMinWidth = (float)Convert.ToDouble(val);
					}
				}
                //SetupResistor
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMaxRes = (float)Convert.ToDouble(val);
						// Resistance is the one quantity whose hot keys are seeded from the
						// maximum rather than the minimum.
						for (int i = 0; i < 8; i++)
						{
							FcSetParamterData.fHotKeyR[i] = FcMaxMinValue.fMaxRes;
						}
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMinRes = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:RANG?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					// The decimal-point swap has no effect on this test; only the exact reply "1"
					// sets the high/low resistance switch on.
					if (val == "1")
					{
                        switchResHighLowRange.Active = true;
					}
					else
					{
                        switchResHighLowRange.Active = false;
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// fSetRes receives the reply to the bare RES? query.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES?", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fSetRes = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:TRAN:AWID? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranResMaxWidth = (float)Convert.ToDouble(val);
					}
				}

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:TRAN:AWID? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fTranResMinWidth = (float)Convert.ToDouble(val);
					}
				}

				// When FbLED is true this block is skipped. The rise/fall editors then keep the
				// bounds taken from the current limits above, and edtVDValue keeps whatever it
				// had.
				if (!FbLED)
				{
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT1? MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							// Convert.ToDecimal also parses with the current culture, hence the
							// decimal-point swap. On success this overwrites the current-based
							// bound set earlier.
							edtCurrRiseFall1.Maximum = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT1? MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtCurrRiseFall1.Minimum = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT1?", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							// Maximum and minimum are read before the value, so the value is set
							// after the bounds just loaded.
							edtCurrRiseFall1.Value = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT2? MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtCurrRiseFall2.Maximum = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT2? MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtCurrRiseFall2.Minimum = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "SENSE:TIME:CURRENT2?", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtCurrRiseFall2.Value = Convert.ToDecimal(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:VDR? MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							// edtVDValue takes double bounds and value, unlike the decimal
							// rise/fall editors.
							edtVDValue.ValueMax = Convert.ToDouble(val);
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:VDR? MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtVDValue.ValueMin = Convert.ToDouble(val);
							// The 8 RVD hot-key slots copy the editor's minimum after it has been
							// assigned, rather than the parsed text.
							for (int i = 0; i < 8; i++)
							{
								FcSetParamterData.fHotKeyRVD[i] = edtVDValue.ValueMin;

                            }
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:VDR?", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							edtVDValue.Value = Convert.ToDouble(val);
						}
					}
				}

				// When FbLED is true, range, voltage, current and coefficient are read through
				// dedicated LED readers. Otherwise the else branch reads the CR LED switch and the
				// CR VD value instead.
				if (FbLED)
				{
					//高低档
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// An empty second argument is passed, and the reply follows the exact-"1"
					// switch rule.
					if (IteVirtualLayerClass.IteLoad_GetLedRange(FiHardwareAddr, "", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						if (val == "1")
						{
                            switchLEDHighLowRange.Active = true;
						}
						else
						{
                            switchLEDHighLowRange.Active = false;
						}
					}

					//led voltage
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// The three voltage calls differ only in the second argument, "MAX", "MIN" or
					// empty. Their replies go to the maximum, minimum and present LED voltage
					// fields.
					if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fMaxLedVolt = System.Convert.ToSingle(val);
							for (int i = 0; i < 8; i++)
							{
								// Hot keys sit 0.01 inside the maximum: a maximum of 50 gives
								// 49.99 in each of the 8 slots. The subtraction runs in double
								// because 0.01 is a double literal.
								FcSetParamterData.fHotKeyLedV[i] = FcMaxMinValue.fMaxLedVolt - 0.01;
							}
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							// The stored minimum is raised by 0.01f, so a reply of 2 is kept as
							// 2.01. The current and coefficient minimums below get the same
							// offset.
							FcMaxMinValue.fMinLedVolt = System.Convert.ToSingle(val) + 0.01f;
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// The present LED voltage is stored as returned, with no offset. A reply of 2
					// is therefore kept as 2 while the stored minimum is 2.01.
					if (IteVirtualLayerClass.IteLoad_GetLedVolt(FiHardwareAddr, "", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fSetLedVolt = System.Convert.ToSingle(val);
						}
					}

					//led current
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fMaxLedCurr = System.Convert.ToSingle(val);
							for (int i = 0; i < 8; i++)
							{
								FcSetParamterData.fHotKeyLedA[i] = FcMaxMinValue.fMaxLedCurr - 0.01;
							}
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fMinLedCurr = System.Convert.ToSingle(val) + 0.01f;
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedCurr(FiHardwareAddr, "", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fSetLedCurr = System.Convert.ToSingle(val);
						}
					}

					//led coefficient
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// Coefficient limits follow the same offsets: hot keys at the maximum minus
					// 0.01, and the stored minimum at the reply plus 0.01.
					if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MAX", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fMaxLedCoef = System.Convert.ToSingle(val);
							for (int i = 0; i < 8; i++)
							{
								FcSetParamterData.fHotKeyLedCoef[i] = FcMaxMinValue.fMaxLedCoef - 0.01;
							}
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "MIN", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fMinLedCoef = System.Convert.ToSingle(val) + 0.01f;
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					if (IteVirtualLayerClass.IteLoad_GetLedCoef(FiHardwareAddr, "", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fSetLedCoef = System.Convert.ToSingle(val);
						}
					}
				}
				else
				{
					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// Exact "1" turns the CR LED switch on; this reply gets no decimal-point swap.
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:LED?", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						if (val == "1")
						{
                            switchCRLED.Active = true;
						}
						else
						{
                            switchCRLED.Active = false;
						}
					}

					System.Array.Clear(bufferInput, 0, bufferInput.Length);
					// RES:VDR? was also read above into edtVDValue.Value. In this branch the query
					// runs twice, and this second reply is kept in fSetCRVD as a float.
					if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "RES:VDR?", bufferInput) == (int)Error.Success)
					{
						val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
						val = val.Replace(".", FsDecimalPoint);
						if (val != "")
						{
							FcMaxMinValue.fSetCRVD = System.Convert.ToSingle(val);
						}
					}
				}

				//Curr Maximun
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// The positive slew limits go only to fields until the column limits below are set
				// from them.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:POS? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMaxCurrSlewPos = System.Convert.ToSingle(val);
					}
				}

				//Curr Minimun
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:POS? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMinCurrSlewPos = System.Convert.ToSingle(val);
					}
				}

				//Curr Default
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// Only the positive slew has a default query; no default is read for negative
				// slew.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:POS? DEF", bufferInput) == (int)Error.Success)
					{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
					FcMaxMinValue.fDefaultSlewPos = System.Convert.ToSingle(val);
					}
					}

				// The column limits are set from the fields whatever the slew queries returned, so
				// a failed query leaves a column using the value the field already held. They are
				// not reached if an earlier query threw.
				colListSlew.MaxValue = FcMaxMinValue.fMaxCurrSlewPos;
				colListSlew.MinValue = FcMaxMinValue.fMinCurrSlewPos;
				colSlewA.MaxValue = FcMaxMinValue.fMaxCurrSlewPos;
				colSlewA.MinValue = FcMaxMinValue.fMinCurrSlewPos;
				colSlewB.MaxValue = FcMaxMinValue.fMaxCurrSlewPos;
				colSlewB.MinValue = FcMaxMinValue.fMinCurrSlewPos;

				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				// The negative slew limits are stored but applied to no column in this method.
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:NEG? MAX", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMaxCurrSlewNeg = System.Convert.ToSingle(val);
					}
				}

				//Curr Minimun
				System.Array.Clear(bufferInput, 0, bufferInput.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(FiHardwareAddr, "CURR:SLEW:NEG? MIN", bufferInput) == (int)Error.Success)
				{
					val = System.Text.Encoding.Default.GetString(bufferInput, 0, 255).Trim('\0');
					val = val.Replace(".", FsDecimalPoint);
					if (val != "")
					{
						FcMaxMinValue.fMinCurrSlewNeg = System.Convert.ToSingle(val);
					}
				}
			}
			catch (Exception) { }

			// Runs after the try whether it finished or stopped at an exception, so after a
			// partial read it sees a mix of new and old values.
			SetControlParamterRange();
			InitTranOrListRunStatue();
			// FbInitSet is cleared only here; if either call above throws, it stays true.
			FbInitSet = false;

			// This is the only return, so the method reports true whenever it returns, whatever
			// the individual queries returned.
			return true;
		}
		
	}
}
