/*
 * Plain data holders for the IT8912 form. They cover per-mode limits and defaults, one measured
 * sample, and parameter sets for transition, scan, list program, go/no-go and battery runs. A
 * process-wide wait handle and the form's private delegate signatures sit alongside them. No type
 * here has behaviour beyond constructors that load defaults. CSetParamter gathers the per-mode
 * lists and program data into one object, and the thread-data classes wrap a mode number together
 * with one of those parameter sets.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
#endregion

namespace IT8912
{
    public partial class IT8912Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegate signatures nested in the form, so only the form's own code can name them. They
        /// take no arguments, a row index, a mode string with a row, a mode with a value and a
        /// flag, or a single set value.
        /// </summary>
        private delegate void UpdateMeterValue();
        private delegate void UpdateCurrentRow(int iRow);
        private delegate void UpdateGoNGMeasureValue(string sMode,int iRow);
        private delegate void UpdateCommnuicationError();
        private delegate void UpdateOperationMode(string sMode, double fValue,bool bShort);
        private delegate void UpdateSetValue(double fSetValue);
        private delegate void DelegateStopDataSave();
    }

    /// <summary>
    /// Static holder, so every thread in the process sees the same LockSession instance. The handle
    /// is created signalled with AutoReset, so the first WaitOne returns at once and resets it.
    /// Later waiters block until Set is called, and each Set lets one waiter through.
    /// </summary>
    public static class GlobalVariable
    {
        /// <summary>
        /// 互斥锁
        /// </summary>
        public static System.Threading.EventWaitHandle LockSession = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.AutoReset);
        
    }

    /// <summary>
    /// Per-quantity limits, ranges, set points and transition width bounds for current, voltage,
    /// power, resistance and the LED modes, plus slew bounds. No ordering between a Max and its Min
    /// is checked here.
    /// </summary>
    public class CMaxMinValue
    {
        public float fMaxCurrent, fMinCurrent;
        /// <summary>
        /// Each quantity has its own group of a range, a set value, transition width bounds and
        /// range bounds; the voltage group also carries fSetCRVD.
        /// </summary>
        public float fCurrentRange, fSetCurrent, fTranCurrentMaxWidth, fTranCurrentMinWidth, fCurrRangeMax, fCurrRangeMin;
        public float fMaxVoltage, fMinVoltage;
        public float fVoltageRange, fSetVoltage, fSetCRVD, fTranVoltageMaxWidth, fTranVoltageMinWidth, fVoltRangeMax, fVoltRangeMin;
        public float fMaxPower, fMinPower;
        public float fPowerRange, fSetPower, fTranPowerMaxWidth, fTranPowerMinWidth, fPowerRangeMax, fPowerRangeMin;
        public float fMaxRes, fMinRes;
        public float fResRange, fSetRes, fTranResMaxWidth, fTranResMinWidth, fResRangeMax, fResRangeMin;
        public float fMaxLedCurr, fMinLedCurr, fSetLedCurr;
        public float fMaxLedVolt, fMinLedVolt, fSetLedVolt;
        public float fMaxLedCoef, fMinLedCoef, fSetLedCoef;
        
        /// <summary>
        /// Positive slew has max, min and a default, while negative slew has only max and min.
        /// </summary>
        public float fMaxCurrSlewPos, fMinCurrSlewPos, fDefaultSlewPos, fMaxCurrSlewNeg, fMinCurrSlewNeg;

        /// <summary>
        /// One integer setting each for A, V, W, R and LED; unlike the float fields, these get
        /// non-zero defaults in the constructor.
        /// </summary>
        public int iAPric, iVPric, iWPric, iRPric, iLedPric;

        /// <summary>
        /// Zeroes the floats explicitly, although C# fields already start at 0. The range bounds
        /// such as fCurrRangeMax and fVoltRangeMin are not listed and rely on that field default.
        /// </summary>
        public CMaxMinValue()
        {
            fMaxCurrent = fMinCurrent = 0;
            fMaxVoltage = fMinVoltage = 0;
            fMaxPower = fMinPower = 0;
            fMaxRes = fMinRes = 0;
            fCurrentRange = fSetCurrent = 0;
            fVoltageRange = fSetVoltage = fSetCRVD = 0;
            fPowerRange = fSetPower = 0;
            fResRange = fSetRes = 0;
            fMaxLedCurr = fMinLedCurr = fSetLedCurr = 0;
            fMaxLedVolt = fMinLedVolt = fSetLedVolt = 0;
            fMaxLedCoef = fMinLedCoef = fSetLedCoef = 0;
            fMaxCurrSlewPos = fMinCurrSlewPos = fDefaultSlewPos = 0;
            fMaxCurrSlewNeg = fMinCurrSlewNeg = 0;
            fTranCurrentMaxWidth = fTranCurrentMinWidth = fTranVoltageMaxWidth = fTranVoltageMinWidth = 0;
            fTranPowerMaxWidth = fTranPowerMinWidth = fTranResMaxWidth = fTranResMinWidth = 0;

           
            iAPric = 3;
            iVPric = 1;
            iWPric = 2;
            iRPric = 2;
            iLedPric = 2; 
        }

    }

    /// <summary>
    /// One measured sample. fCapability is not touched by the constructor but still starts at 0 as
    /// a field default. The status is held both as a 16-bit and as a 64-bit field, and nothing here
    /// keeps the two in step.
    /// </summary>
    public class CMeasureData
    {
        public double fVoltage;
        public double fCurrent;
        public double fPower;
        public double fResistance;
        public double fCapability;
        public UInt16 iQuesStatus;
        public long iQuesStatus64;
        public double fLedVoltage;
        public double fLedCurrent;
        public double fLedCoer;
        public double fCRLedVD;
        public bool bOnOff;
        public bool bTranOnOff;
        public CMeasureData()
        {
            fVoltage = fCurrent = fPower = fResistance = fLedVoltage = fLedCurrent = fLedCoer = fCRLedVD = 0;
            iQuesStatus = 0;
            iQuesStatus64 = 0;
            bOnOff = bTranOnOff = false;
        }
    }

    /// <summary>
    /// Two-state transition setting with level, width and slew for state A and for state B.
    /// Defaults put A at 0 and B at 1, with both widths 1 and both slews 0.001, so a fresh entry
    /// already has two distinct levels.
    /// </summary>
    public class TransitionData
    {
        public double fLevelA;
        public double fWidthA;
        public double fSlewA;
        public double fLevelB;
        public double fWidthB;
        public double fSlewB;

        public TransitionData()
        {
            fLevelA = 0;
            fWidthA = 1;
            fSlewA = 0.001;
            fLevelB = 1;
            fWidthB = 1;
            fSlewB = 0.001;
        }

    }

    /// <summary>
    /// Scan sweep parameters. With the defaults, stop minus start is 1 and the step is 0.1, so the
    /// span covers 10 steps. Nothing here checks that the step is non-zero or has the sign needed
    /// to move from fStart toward fStop.
    /// </summary>
    public class CScanData
    {
        public double fStart;
        public double fStop;
        public double fStep;
        public double fDelay;
        public Int32 iLoop;

        public CScanData()
        {
            fStart = 0;
            fStop = 1;
            fStep = 0.1;
            fDelay = 1;
            iLoop = 1;
        }
        
    }

    /// <summary>
    /// Pairs a mode number with a scan set; the constructor builds a new CScanData, so data is not
    /// null unless a caller replaces it.
    /// </summary>
    public class CScanThreadParmat
    {
        public Int32 iMode;
        public CScanData data;

        public CScanThreadParmat()
        {
            iMode = 0;
            data = new CScanData();
        }
    }

    /// <summary>
    /// One step of a list program holding a value, delay, slew and unit string, which default to 1,
    /// 1, 0.001 and "S".
    /// </summary>
    public class CProgramListData
    {
        public double fValue;
        public double fDelay;
        public double fSlew;
        public string sUnit;

        public CProgramListData()
        {
            fValue = 1;
            fDelay = 1;
            fSlew = 0.001;
            sUnit = "S";
        }
    }

    /// <summary>
    /// A list program with a mode, a repeat count defaulting to 1, and its steps; the steps start
    /// as an empty list that callers fill.
    /// </summary>
    public class CProgramData
    {
        public Int32 iMode;
        public Int32 iLoopCount;
        public List<CProgramListData> lProgramDataList;

        public CProgramData()
        {
            iMode = 0;
            iLoopCount = 1;
            lProgramDataList = new List<CProgramListData>();
        }
    }

    /// <summary>
    /// Mode number plus its own CProgramData, created in the constructor so the nested step list
    /// exists before first use.
    /// </summary>
    public class CProgramThreadData
    {
        public Int32 iOperationMode;
        public CProgramData ProgramData;


        public CProgramThreadData()
        {
            iOperationMode = 0;
            ProgramData = new CProgramData();
        }
    }

    /// <summary>
    /// One go/no-go check holding a mode, a setting, a type, the pass band fMax/fMin, a delay and a
    /// short flag. Defaults are mode "CV", type "V", band 0 to 1, delay 1 and short off.
    /// </summary>
    public class CGONGData
    {
        public String sMode;
        public Double fSetting;
        public String sType;
        public Double fMax;
        public Double fMin;
        public Double fDelay;
        public Boolean bShort;

        public CGONGData()
        {
            sMode = "CV";
            fSetting = 0;
            sType = "V";
            fMax = 1;
            fMin = 0;
            fDelay = 1;
            bShort = false;
        }    
    }

    public class CBatteryData
    {
        public double fValue;
        public double fDelay;

        public CBatteryData()
        {
            fValue = 1;
            fDelay = 1;
        }
    }

    /// <summary>
    /// bLoop is not assigned in the constructor and so starts false; the battery step list starts
    /// empty.
    /// </summary>
    public class CBatteryThreadData
    {
        public Int32 iOperationMode;
        public bool bLoop;
        public List<CBatteryData> lBatteryDataList;
        public CBatteryThreadData()
        {
            iOperationMode = 0;
            lBatteryDataList = new List<CBatteryData>();
        }
    }

    /// <summary>
    /// All user-editable parameters in one object. Each hotkey array holds eight presets, all 1
    /// except the LED coefficient presets, which are 0.5. Every list starts empty and every
    /// CProgramData is a separate instance, so editing one mode's program leaves the others
    /// unchanged.
    /// </summary>
    public class CSetParamter
    {
        //hotkey
        public double[] fHotKeyV;
        public double[] fHotKeyA;
        public double[] fHotKeyW;
        public double[] fHotKeyR;
        public double[] fHotKeyRVD;
        public double[] fHotKeyLedV;
        public double[] fHotKeyLedA;
        public double[] fHotKeyLedCoef;
        //transition
        public List<TransitionData> lTransitionDataListV;
        public List<TransitionData> lTransitionDataListA;
        public List<TransitionData> lTransitionDataListW;
        public List<TransitionData> lTransitionDataListR;
        public Int32 iTriggerModeV;
        public Int32 iTriggerModeA;
        public Int32 iTriggerModeW;
        public Int32 iTriggerModeR;
        //scan
        public List<CScanData> lScanDataListV;
        public List<CScanData> lScanDataListA;
        public List<CScanData> lScanDataListW;
        public List<CScanData> lScanDataListR;
        public List<CScanData> lScanDataListLedV;
        public List<CScanData> lScanDataListLedA;
        public List<CScanData> lScanDataListLedCoef;
        //program
        public CProgramData ProgramDataV;
        public CProgramData ProgramDataA;
        public CProgramData ProgramDataW;
        public CProgramData ProgramDataR;
        public CProgramData ProgramDataLedV;
        public CProgramData ProgramDataLedA;
        public CProgramData ProgramDataLedCoef;
        //go-ng
        public List<CGONGData> lGoNGDataList;
        //battery
        public Int32 iStopCondition; //0 Voltage, 1 Capt, 2 Time
        public Double fStopVoltage, fStopCapt;
        public Int32 iStopTimeH, iStopTimeM, iStopTimeS;
        public List<CBatteryData> lBatteryDataVList;
        public List<CBatteryData> lBatteryDataAList;
        public List<CBatteryData> lBatteryDataRList;
        public List<CBatteryData> lBatteryDataWList;
        
        public CSetParamter()
        {
            fHotKeyV = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyA = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyW = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyR = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyRVD = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyLedV = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyLedA = new double[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            fHotKeyLedCoef = new double[] { 0.5, 0.5, 0.5, 0.5, 0.5, 0.5, 0.5, 0.5 };

            lTransitionDataListV = new List<TransitionData>();
            lTransitionDataListA = new List<TransitionData>();
            lTransitionDataListW = new List<TransitionData>();
            lTransitionDataListR = new List<TransitionData>();
            iTriggerModeV = 0;
            iTriggerModeA = 0;
            iTriggerModeW = 0;
            iTriggerModeR = 0;

            lScanDataListV = new List<CScanData>();
            lScanDataListA = new List<CScanData>();
            lScanDataListW = new List<CScanData>();
            lScanDataListR = new List<CScanData>();
            lScanDataListLedV = new List<CScanData>();
            lScanDataListLedA = new List<CScanData>();
            lScanDataListLedCoef = new List<CScanData>();

            ProgramDataV = new CProgramData();
            ProgramDataA = new CProgramData();
            ProgramDataW = new CProgramData();
            ProgramDataR = new CProgramData();
            ProgramDataLedV = new CProgramData();
            ProgramDataLedA = new CProgramData();
            ProgramDataLedCoef = new CProgramData();

            lGoNGDataList = new List<CGONGData>();

            // Per the field's comment, 2 selects the time limit, here 0 h 1 min 0 s, which is 60
            // seconds. The voltage and capacity limits stay at 0.
            iStopCondition = 2;
            fStopVoltage = 0;
            fStopCapt = 0;
            iStopTimeH = 0;
            iStopTimeM = 1;
            iStopTimeS = 0;

            lBatteryDataVList = new List<CBatteryData>();
            lBatteryDataAList = new List<CBatteryData>();
            lBatteryDataRList = new List<CBatteryData>();
            lBatteryDataWList = new List<CBatteryData>();

        }
    }
    


    


}
