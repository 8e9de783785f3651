/*
 * Runs a battery discharge test on the instrument at FiHardwareAddr and logs the readings to an
 * OLE DB table, and also handles the CR-mode and current-timing controls. The run button asks for
 * a table name and creates the table. It then picks the step list for the highlighted CC/CV/CR/CW
 * mode and starts three things: a background thread, a UI timer for elapsed time, and a
 * thread-pool timer that inserts one row per save interval. StopDataSave ends logging and closes
 * the shared FcnDatabaseLink. Each instrument call here sits between
 * GlobalVariable.LockSession.WaitOne and a Set in finally. FbInitSet makes handlers return early
 * while code changes controls itself.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using IT8912;
using DevComponents.DotNetBar;
using System.Data.OleDb;
using IT9000InterfaceDll;
namespace IT8912
{
	public partial class IT8912Form : Form
	{
		/// <summary>
		/// Drops the named table through FcnDatabaseLink, opening the connection first if it is
		/// closed. It returns quietly when there is no connection and shows any database error in a
		/// message box.
		/// </summary>
		public void DetelteTableName(string sTableName)
		{
			try
			{
				if (this.FcnDatabaseLink == null)
				{
					return;
				}
				// Doubling ']' keeps the whole name inside one bracketed identifier, so a name a]b
				// becomes [a]]b].
				string cmdText = "drop TABLE [" + sTableName.Replace("]", "]]") + "]";
				if (this.FcnDatabaseLink.State == ConnectionState.Closed)
				{
					this.FcnDatabaseLink.Open();
				}
				new OleDbCommand(cmdText, this.FcnDatabaseLink).ExecuteNonQuery();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				// The connection is closed even if it was open on entry, so later callers such as
				// StartDataSave must reopen it.
				if (this.FcnDatabaseLink != null)
				{
					this.FcnDatabaseLink.Close();
				}
			}
		}
		/// <summary>
		/// Returns false on cancel, on an empty name or on a failure. If the table exists and the
		/// user answers No, it falls through to true, so rows are appended to the existing table.
		/// </summary>
		private bool CreateBatteryTable()
		{
			frmInputBox frmInputBox = new frmInputBox(this.FlanguageList);
			// The suggested name is "Table" followed by the current time as yyyy_MM_dd_HH_mm_ss,
			// so each run gets a fresh default.
			frmInputBox.edtTableName.Text = "Table" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
			if (frmInputBox.ShowDialog() == DialogResult.OK)
			{
				if (frmInputBox.edtTableName.Text == "")
				{
					return false;
				}
				// The name is stored before creation because SaveDataThread builds its INSERT from
				// FsBatteryTableName.
				this.FsBatteryTableName = frmInputBox.edtTableName.Text;
				try
				{
					// These columns must match the INSERT in SaveDataThread. Id is autoincrement,
					// so inserts leave it out. TestTime holds HH:MM:SS and SaveTime holds the
					// 19-character yyyy-MM-dd HH:mm:ss stamp.
					string sColumns = "Id AUTOINCREMENT PRIMARY KEY,Voltage float,CurrentA float,Capability float,TestTime varchar(20),SaveTime varchar(30)";
					if (this.isTableExists(this.FsBatteryTableName))
					{
						if (MessageBox.Show(this.FlanguageList["tablealreadyexists"], this.FlanguageList["Overwritten"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							// The old table is dropped before CreateTable is called with the same
							// name.
							this.DetelteTableName(this.FsBatteryTableName);
							return this.CreateTable(this.FsBatteryTableName, sColumns);
						}
					}
					else
					{
						return this.CreateTable(this.FsBatteryTableName, sColumns);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this.FlanguageList["SaveDataFail"] + "\r\n" + ex.Message);
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Callback of the System.Threading.Timer made in StartDataSave, so it runs on a pool
		/// thread; obj is always null here. Each call inserts at most one row.
		/// </summary>
		private void SaveDataThread(object obj)
		{
			// Without a table name nothing can be written, so the tick is skipped.
			if (this.FsBatteryTableName == "")
			{
				return;
			}
			// After StopDataSave closes the connection, a tick already queued lands here and does
			// nothing.
			if (this.FcnDatabaseLink.State == ConnectionState.Closed)
			{
				return;
			}
			// One row of values, for example 12.3456,1.5000,0.250,'01:02:03','<now>'. Voltage and
			// current use 4 decimals, capacity uses 3, all with the invariant "." so that a
			// decimal comma does not split a value, and the elapsed time comes from the
			// on-screen clock as HH:MM:SS.
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
			string valuseList = string.Format(ci, "{0:F4}", this.edtMeasureV.Value) + "," + string.Format(ci, "{0:F4}", this.edtMeasureA.Value) + "," + string.Format(ci, "{0:F3}", this.edtDischargeCapability.Value) + ",'" + string.Format("{0:D2}:{1:D2}:{2:D2}", this.edtDischargeTime.Hours, this.edtDischargeTime.Minutes, this.edtDischargeTime.Seconds) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
			try
			{
				// The table name is escaped the same way as in DetelteTableName. Any insert error
				// is swallowed, so a failing tick just loses that one row.
				string cmdText = "INSERT INTO [" + this.FsBatteryTableName.Replace("]", "]]") + "](Voltage,CurrentA,Capability,TestTime,SaveTime) VALUES(" + valuseList + ")";
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, this.FcnDatabaseLink);
				oleDbCommand.ExecuteNonQuery();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Starts periodic logging; it only creates a timer when none exists, so repeated calls do
		/// not stack timers.
		/// </summary>
		private void StartDataSave()
		{
			if (this.FcnDatabaseLink == null)
			{
				return;
			}
			// Querying is blocked while rows are being written; StopDataSave re-enables it.
			this.btnQueryData.Enabled = false;
			if (this.FSaveDataThread == null)
			{
				// DetelteTableName and table creation may have left the connection closed, and
				// SaveDataThread skips rows while it is closed.
				if (this.FcnDatabaseLink.State == ConnectionState.Closed)
				{
					this.FcnDatabaseLink.Open();
				}
				TimerCallback callback = new TimerCallback(this.SaveDataThread);
				// The interval is in seconds and is truncated to whole milliseconds, e.g. 2.5
				// gives 2500 ms. A due time of 0 writes the first row at once, and a zero interval
				// gives a single row.
				int iPeriod = (int)(this.edtSaveIntervalTime.Value * 1000m);
				this.FSaveDataThread = new System.Threading.Timer(callback, null, 0, iPeriod);
			}
		}
		/// <summary>
		/// Disposes the save timer and nulls it so StartDataSave can create a new one, then closes
		/// the connection.
		/// </summary>
		private void StopDataSave()
		{
			this.btnQueryData.Enabled = true;
			if (this.FSaveDataThread != null)
			{
				this.FSaveDataThread.Dispose();
				this.FSaveDataThread = null;
			}
			if (this.FcnDatabaseLink.State == ConnectionState.Open)
			{
				this.FcnDatabaseLink.Close();
			}
		}
		/// <summary>
		/// Toggles the run. A magenta colour table on the button marks a running test. The button
		/// stays disabled during the handler to block re-entry, and every exit path enables it
		/// again.
		/// </summary>
		private void btnBatteryRun_Click(object sender, System.EventArgs e)
		{
			this.btnBatteryRun.Enabled = false;
			if (this.btnBatteryRun.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
			{
				this.StopBattery();
				this.CloseBatteryThread();
				this.btnBatteryRun.Enabled = true;
				return;
			}
			// An empty battery grid means there is nothing to run.
			if (this.grdBattery.RowCount == 0)
			{
				this.btnBatteryRun.Enabled = true;
				return;
			}
			if (!this.CreateBatteryTable())
			{
				this.btnBatteryRun.Enabled = true;
				return;
			}
			this.SaveBatteryData();
			// Displayed time, displayed capacity and FcMeasureData.fCapability are zeroed, and the
			// start time is taken just before the timers begin.
			this.edtDischargeTime.Time = 0.0;
			this.edtDischargeCapability.Value = 0.0;
			this.FcMeasureData.fCapability = 0.0;
			this.FdtBatteryStartTime = DateTime.Now;
			this.btnBatteryRun.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
			this.btnBatteryRun.Text = this.FlanguageList["Stop"];
			this.OpenInput();
			CBatteryThreadData cBatteryThreadData = new CBatteryThreadData();
			cBatteryThreadData.bLoop = this.ckxBatteryLoop.Checked;
			// The highlighted mode button picks the mode number and list: CC 0, CV 1, CR 2, CW 3.
			// If none is highlighted, both fields keep their constructed values.
			if (this.btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
			{
				cBatteryThreadData.iOperationMode = 0;
				cBatteryThreadData.lBatteryDataList = this.FcSetParamterData.lBatteryDataAList;
			}
			else
			{
				if (this.btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
				{
					cBatteryThreadData.iOperationMode = 1;
					cBatteryThreadData.lBatteryDataList = this.FcSetParamterData.lBatteryDataVList;
				}
				else
				{
					if (this.btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
					{
						cBatteryThreadData.iOperationMode = 2;
						cBatteryThreadData.lBatteryDataList = this.FcSetParamterData.lBatteryDataRList;
					}
					else
					{
						if (this.btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
						{
							cBatteryThreadData.iOperationMode = 3;
							cBatteryThreadData.lBatteryDataList = this.FcSetParamterData.lBatteryDataWList;
						}
					}
				}
			}
			// Instrument setup and thread start only happen when no battery thread is alive.
			if (this.FBatteryThread == null)
			{
				try
				{
					GlobalVariable.LockSession.WaitOne();
					byte[] bufferReply = new byte[255];
					Array.Clear(bufferReply, 0, bufferReply.Length);
					// The capacity query's reply is not used in this method.
					IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "MEAS:CAP?", bufferReply);
					if (this.switchShortOnOff.Active)
					{
						// A short-circuit input still on is switched off before the run. FbInitSet
						// wraps the switch change so handlers guarded by it do not send the
						// command again.
						IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "INP:SHOR 0");
						this.FbInitSet = true;
						this.switchShortOnOff.Active = false;
						this.FbInitSet = false;
					}
				}
				finally
				{
					GlobalVariable.LockSession.Set();
				}
				// IsBackground lets the process exit without waiting for this thread.
				this.FBatteryThread = new Thread(new ParameterizedThreadStart(this.BatteryThread));
				this.FBatteryThread.IsBackground = true;
				this.FBatteryThread.Start(cBatteryThreadData);
				// The thread gets 200 ms before FbRunBattery, the elapsed-time timer and the form
				// state are switched on.
				System.Threading.Thread.Sleep(200);
				this.FbRunBattery = true;
				this.timerBattery.Enabled = true;
				this.SetBatteryRunFormStatue(true);
				// Logging starts last, after the table exists and FsBatteryTableName is set.
				this.StartDataSave();
			}
			this.btnBatteryRun.Enabled = true;
		}
		/// <summary>
		/// Elapsed time is the absolute difference of the tick counts, so it stays positive even if
		/// the clock moves back. Only the hour, minute and second parts are shown, so 25 hours
		/// reads as 01:00:00.
		/// </summary>
		private void timerBattery_Tick(object sender, System.EventArgs e)
		{
			TimeSpan tsStart = new TimeSpan(this.FdtBatteryStartTime.Ticks);
			TimeSpan tsNow = new TimeSpan(DateTime.Now.Ticks);
			TimeSpan tsElapsed = tsNow.Subtract(tsStart).Duration();
			this.edtDischargeTime.Hours = tsElapsed.Hours;
			this.edtDischargeTime.Minutes = tsElapsed.Minutes;
			this.edtDischargeTime.Seconds = tsElapsed.Seconds;
		}
		/// <summary>
		/// In CC mode only, column 4 of the program grid shows the slew unit for the high rate,
		/// A/uS.
		/// </summary>
		private void rdbListHighRate_Click(object sender, System.EventArgs e)
		{
			if (this.btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
			{
				this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/uS)";
			}
		}
		/// <summary>
		/// Same header as the high-rate handler but in A/mS for the low rate.
		/// </summary>
		private void rdbListLowRate_Click(object sender, System.EventArgs e)
		{
			if (this.btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
			{
				this.grdProgram.Columns[4].HeaderText = this.FlanguageList["Slew"] + "(A/mS)";
			}
		}
		/// <summary>
		/// Reconfigures the knob and range edit for resistance limits and restores the stored
		/// resistance setpoint. It hides the VD edit and labels the eight hot keys from fHotKeyR
		/// with iRPric decimals, e.g. iRPric 2 and 10.5 give "10.50".
		/// </summary>
		private void rdbCRValue_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.knobSetValue.PositionDisplayPrecision = this.FcMaxMinValue.iRPric;
				this.knobSetValue.TickLabelPrecision = this.FcMaxMinValue.iRPric;
				this.knobSetValue.PositionMax = this.FcMaxMinValue.fMaxRes;
				this.knobSetValue.PositionMin = this.FcMaxMinValue.fMinRes;
				this.knobSetValue.Position = this.FcMaxMinValue.fSetRes;
				this.edtSetRange.ValueMax = this.FcMaxMinValue.fResRangeMax;
				this.edtSetRange.ValueMin = this.FcMaxMinValue.fResRangeMin;
				this.edtSetRange.Value = this.FcMaxMinValue.fResRange;
				this.edtVDValue.Visible = false;
				this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[0]);
				this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[1]);
				this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[2]);
				this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[3]);
				this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[4]);
				this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[5]);
				this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[6]);
				this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iRPric.ToString() + "}", this.FcSetParamterData.fHotKeyR[7]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Mirror of rdbCRValue_Click for the voltage used with CR mode. It uses voltage limits and
		/// iVPric, restores fSetCRVD (kept by edtVDValue_OnChange), shows the VD edit and labels
		/// the hot keys from fHotKeyRVD.
		/// </summary>
		private void rdbCRVD_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.knobSetValue.PositionDisplayPrecision = this.FcMaxMinValue.iVPric;
				this.knobSetValue.TickLabelPrecision = this.FcMaxMinValue.iVPric;
				this.knobSetValue.PositionMax = this.FcMaxMinValue.fMaxVoltage;
				this.knobSetValue.PositionMin = this.FcMaxMinValue.fMinVoltage;
				this.knobSetValue.Position = this.FcMaxMinValue.fSetCRVD;
				this.edtSetRange.ValueMax = this.FcMaxMinValue.fVoltRangeMax;
				this.edtSetRange.ValueMin = this.FcMaxMinValue.fVoltRangeMin;
				this.edtSetRange.Value = this.FcMaxMinValue.fVoltageRange;
				this.edtVDValue.Visible = true;
				this.btnHotKey1.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[0]);
				this.btnHotKey2.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[1]);
				this.btnHotKey3.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[2]);
				this.btnHotKey4.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[3]);
				this.btnHotKey5.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[4]);
				this.btnHotKey6.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[5]);
				this.btnHotKey7.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[6]);
				this.btnHotKey8.Text = string.Format("{0:F" + this.FcMaxMinValue.iVPric.ToString() + "}", this.FcSetParamterData.fHotKeyRVD[7]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Sends RES:LED 1 when the switch is active and RES:LED 0 otherwise. Errors are shown and
		/// the lock is still released.
		/// </summary>
		private void switchCRLED_OnChange(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				if (this.switchCRLED.Active)
				{
					IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "RES:LED 1");
				}
				else
				{
					IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "RES:LED 0");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
		}
		/// <summary>
		/// Shows the query dialog modally and disposes it afterwards. Any exception is ignored.
		/// </summary>
		private void btnQueryData_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmQueryData frmQueryData = new frmQueryData(this);
				frmQueryData.ShowDialog();
				frmQueryData.Dispose();
			}
			catch
			{
			}
		}
		private void panMainControl_Paint(object sender, PaintEventArgs e)
		{
		}
		/// <summary>
		/// Sends both current timing values. The locale decimal separator is swapped for '.', so
		/// with FsDecimalPoint "," a value 0,5 is sent as 0.5. The 100 ms pause separates the two
		/// writes. Exceptions are not caught here, but finally still releases the lock.
		/// </summary>
		private void btnCurrRiseFall_Click(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				string sValue = this.edtCurrRiseFall1.Value.ToString();
				sValue = sValue.Replace(this.FsDecimalPoint, ".");
				IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "SENSE:TIME:CURRENT1 " + sValue);
				System.Threading.Thread.Sleep(100);
				sValue = this.edtCurrRiseFall2.Value.ToString();
				sValue = sValue.Replace(this.FsDecimalPoint, ".");
				IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "SENSE:TIME:CURRENT2 " + sValue);
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
		}
		private void btnReadBack_Click(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				byte[] bufferReply = new byte[255];
				Array.Clear(bufferReply, 0, bufferReply.Length);
				IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "SENS:TIME:CURR:UP?", bufferReply);
				string sReply = System.Text.Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
				sReply = sReply.Trim();
				sReply = sReply.Replace(".", this.FsDecimalPoint);
				this.edtCurrUpTime.Text = (System.Convert.ToDouble(sReply) * 1000.0).ToString() + "mS";
				IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "SENS:TIME:CURR:DOWN?", bufferReply);
				sReply = System.Text.Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
				sReply = sReply.Trim();
				sReply = sReply.Replace(".", this.FsDecimalPoint);
				this.edtCurrDownTime.Text = (System.Convert.ToDouble(sReply) * 1000.0).ToString() + "mS";
				Array.Clear(bufferReply, 0, bufferReply.Length);
				IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "SENS:CURR:POS:PULS?", bufferReply);
				sReply = System.Text.Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
				sReply = sReply.Trim();
				sReply = sReply.Replace(".", this.FsDecimalPoint);
				this.edtCurrPulseTime.Text = (System.Convert.ToDouble(sReply) * 1000.0).ToString() + "mS";
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
		}
		/// <summary>
		/// Only resets the three displayed times; no command is sent to the instrument.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				this.edtCurrUpTime.Text = "0.00000";
				this.edtCurrDownTime.Text = "0.00000";
				this.edtCurrPulseTime.Text = "0.00000";
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
		}
		/// <summary>
		/// Sends the RES:VDR value with '.' as separator. It moves the knob under FbInitSet so knob
		/// handlers do not echo it back, and saves the value as fSetCRVD for rdbCRVD_Click.
		/// </summary>
		private void edtVDValue_OnChange(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				string sValue = this.edtVDValue.Value.ToString();
				sValue = sValue.Replace(this.FsDecimalPoint, ".");
				IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "RES:VDR " + sValue);
				this.FbInitSet = true;
				this.knobSetValue.Position = this.edtVDValue.Value;
				this.FcMaxMinValue.fSetCRVD = (float)this.edtVDValue.Value;
				this.FbInitSet = false;
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
		}
		/// <summary>
		/// Switches the resistance range, then reads the new maximum and minimum, each parsed only
		/// on a successful, non-empty reply. A new maximum also resets all eight resistance hot
		/// keys to that maximum.
		/// </summary>
		private void switchResHighLowRange_OnChange(object sender, System.EventArgs e)
		{
			if (this.FbInitSet)
			{
				return;
			}
			try
			{
				GlobalVariable.LockSession.WaitOne();
				if (this.switchResHighLowRange.Active)
				{
					IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "RES:RANG 1");
				}
				else
				{
					IteVirtualLayerClass.IteDC_WriteCmd(this.FiHardwareAddr, "RES:RANG 0");
				}
				byte[] bufferReply = new byte[255];
				string sReply = "";
				Array.Clear(bufferReply, 0, bufferReply.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "RES? MAX", bufferReply) == (int)Error.Success)
				{
					sReply = System.Text.Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
					sReply = sReply.Replace(".", this.FsDecimalPoint);
					if (sReply != "")
					{
						this.FcMaxMinValue.fMaxRes = (float)System.Convert.ToDouble(sReply);
						for (int i = 0; i < 8; i++)
						{
							this.FcSetParamterData.fHotKeyR[i] = this.FcMaxMinValue.fMaxRes;
						}
					}
				}
				Array.Clear(bufferReply, 0, bufferReply.Length);
				if (IteVirtualLayerClass.IteDC_ReadCmd(this.FiHardwareAddr, "RES? MIN", bufferReply) == (int)Error.Success)
				{
					sReply = System.Text.Encoding.Default.GetString(bufferReply, 0, 255).Trim('\0');
					sReply = sReply.Replace(".", this.FsDecimalPoint);
					if (sReply != "")
					{
						this.FcMaxMinValue.fMinRes = (float)System.Convert.ToDouble(sReply);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				GlobalVariable.LockSession.Set();
			}
			// The lock is already released here. The knob and grid limits are refreshed only when
			// CR mode is active with the resistance-value option selected.
			try
			{
				if (this.btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground && this.rdbCRValue.Checked)
				{
					this.knobSetValue.PositionDisplayPrecision = this.FcMaxMinValue.iRPric;
					this.knobSetValue.TickLabelPrecision = this.FcMaxMinValue.iRPric;
					this.knobSetValue.PositionMax = this.FcMaxMinValue.fMaxRes;
					this.knobSetValue.PositionMin = this.FcMaxMinValue.fMinRes;
					this.knobSetValue.Position = this.FcMaxMinValue.fSetRes;
					this.edtSetRange.ValueMax = this.FcMaxMinValue.fResRangeMax;
					this.edtSetRange.ValueMin = this.FcMaxMinValue.fResRangeMin;
					this.edtSetRange.Value = this.FcMaxMinValue.fResRange;
					this.SetGridColumnParamterRange(this.FcMaxMinValue.fMaxRes, this.FcMaxMinValue.fMinRes);
					this.SetInterfaceParamter(2);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Disposes designer components only when called with disposing true, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
