/*
 * Saves the shared settings object FcSetParamterData to an .IT8900 XML file, hands a chosen file
 * to LoadXMLToParamter for loading, and drives the eight preset ("hot key") buttons. Saving runs
 * from the save button through SaveCurrentSet to SaveParamterToXML, which writes the root's six
 * sections in a fixed order: HotKey, Transition, Scan, Program, Battery, GONG. The active mode is
 * not stored in a variable. It is read each time from whichever mode button shows the
 * MagentaWithBackground colour table. A right click on a preset edits its value within that mode's
 * limits, and a left click sends the caption to the instrument.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace IT8912
{
    public partial class IT8912Form:Form
    {
        /// <summary>
        /// Only files with the .IT8900 extension are offered. Cancelling the dialog loads nothing,
        /// and the dialog is disposed either way.
        /// </summary>
        private void btnLoadParamter_Click(object sender, EventArgs e)
        {
            // A new dialog is built on every click, so no folder or file name carries over from
            // the previous use.
            OpenFileDialog LcOpenFileDialog = new OpenFileDialog();
            // The filter uses the "label|pattern" pair form, with the same text on both sides, so
            // only files ending in .IT8900 are listed.
            LcOpenFileDialog.Filter = "*.IT8900|*.IT8900";
            if (LcOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // FileName holds the full path of the chosen file, which is passed on unchanged.
                LoadXMLToParamter(LcOpenFileDialog.FileName);
            }
            LcOpenFileDialog.Dispose();

        }

        /// <summary>
        /// Writes every test setting in FcSetParamterData under one ParamterData root element. The
        /// element and attribute names, including the spelling "ParamterData" and the "GONG" tag,
        /// must stay the same as the loader expects. Numbers use ToString() in the current culture,
        /// so the decimal separator in the file follows the machine that saved it.
        /// </summary>
        private void SaveParamterToXML(String sFileName)
        {
            // The try covers the delete as well as the build and the save, so a file-access error
            // on delete reaches the same message box.
            try
            {
                //下面就是建立一个xml对象
                XmlDocument dom = new XmlDocument();
                // The old file is deleted before the document is built; if a later step throws,
                // the file is gone and only the error message is shown.
                if (File.Exists(sFileName))
                    File.Delete(sFileName);

                // XmlDocument accepts a single document element, so every section below is
                // appended under this one root rather than to dom.
                XmlNode rootNode = dom.CreateElement("ParamterData");
                dom.AppendChild(rootNode);

                #region HotKey
                /**********************************HotKey***************************************/
                XmlElement xHotKey = dom.CreateElement("HotKey");
                // The hot key group names V, A, R, RVD, W, LedV, LedA and LedCoef match the eight
                // arrays that SaveHotkeyValue writes into, one array per mode.
                XmlElement NodeV = dom.CreateElement("V");
                // Each hot key group always writes exactly 8 Value elements, one for each preset
                // button, so each fHotKey array must hold at least 8 entries.
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    // The element and its attribute are both named "Value". Index i is the preset
                    // position, so the i-th child of each group belongs to preset i.
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyV[i].ToString());
                    NodeV.AppendChild(xNodeValue);
                }
                // Each group is attached only after its eight children are added, and the groups
                // appear in the file in the order they are appended here.
                xHotKey.AppendChild(NodeV);

                XmlElement NodeA = dom.CreateElement("A");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyA[i].ToString());
                    NodeA.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeA);

                XmlElement NodeR = dom.CreateElement("R");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyR[i].ToString());
                    NodeR.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeR);

                // RVD holds the CR-mode presets used when rdbCRValue is not checked, while R holds
                // those used when it is checked.
                XmlElement NodeRVD = dom.CreateElement("RVD");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyRVD[i].ToString());
                    NodeRVD.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeRVD);

                XmlElement NodeW = dom.CreateElement("W");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyW[i].ToString());
                    NodeW.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeW);

                XmlElement NodeLedV = dom.CreateElement("LedV");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyLedV[i].ToString());
                    NodeLedV.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeLedV);

                XmlElement NodeLedA = dom.CreateElement("LedA");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyLedA[i].ToString());
                    NodeLedA.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeLedA);

                XmlElement NodeLedCoef = dom.CreateElement("LedCoef");
                for (int i = 0; i < 8; i++)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", FcSetParamterData.fHotKeyLedCoef[i].ToString());
                    NodeLedCoef.AppendChild(xNodeValue);
                }
                xHotKey.AppendChild(NodeLedCoef);
                // HotKey becomes the first child of the root, before the other five sections.
                rootNode.AppendChild(xHotKey);
                #endregion

                #region Transition
                /**********************************Transition***************************************/
                XmlElement xTransition = dom.CreateElement("Transition");

                // Each transition mode stores its trigger mode as an attribute of its node,
                // followed by one Value child per list entry, written in list order.
                XmlElement xTNodeV = dom.CreateElement("V");
                // The trigger mode is a whole number, so it is written without decimals; for
                // example, 2 becomes "2".
                xTNodeV.SetAttribute("Mode", FcSetParamterData.iTriggerModeV.ToString());
                // foreach throws a NullReferenceException if the list itself is null. That
                // exception ends up in the catch at the bottom, and nothing is saved.
                foreach (TransitionData xdata in FcSetParamterData.lTransitionDataListV)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    // Each entry writes six attributes: a level, a width and a slew for the A
                    // state, then the same three for the B state.
                    xNodeValue.SetAttribute("LevelA", xdata.fLevelA.ToString());
                    xNodeValue.SetAttribute("WidthA", xdata.fWidthA.ToString());
                    xNodeValue.SetAttribute("SlewA", xdata.fSlewA.ToString());
                    xNodeValue.SetAttribute("LevelB", xdata.fLevelB.ToString());
                    xNodeValue.SetAttribute("WidthB", xdata.fWidthB.ToString());
                    xNodeValue.SetAttribute("SlewB", xdata.fSlewB.ToString());
                    xTNodeV.AppendChild(xNodeValue);
                }
                xTransition.AppendChild(xTNodeV);

                XmlElement xTNodeA = dom.CreateElement("A");
                xTNodeA.SetAttribute("Mode", FcSetParamterData.iTriggerModeA.ToString());
                foreach (TransitionData xdata in FcSetParamterData.lTransitionDataListA)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("LevelA", xdata.fLevelA.ToString());
                    xNodeValue.SetAttribute("WidthA", xdata.fWidthA.ToString());
                    xNodeValue.SetAttribute("SlewA", xdata.fSlewA.ToString());
                    xNodeValue.SetAttribute("LevelB", xdata.fLevelB.ToString());
                    xNodeValue.SetAttribute("WidthB", xdata.fWidthB.ToString());
                    xNodeValue.SetAttribute("SlewB", xdata.fSlewB.ToString());
                    xTNodeA.AppendChild(xNodeValue);
                }
                xTransition.AppendChild(xTNodeA);

                // Transition writes its groups in the order V, A, W, R, while Scan and Program use
                // V, A, R, W. Only the tag name identifies a group, not its position.
                XmlElement xTNodeW = dom.CreateElement("W");
                xTNodeW.SetAttribute("Mode", FcSetParamterData.iTriggerModeW.ToString());
                foreach (TransitionData xdata in FcSetParamterData.lTransitionDataListW)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("LevelA", xdata.fLevelA.ToString());
                    xNodeValue.SetAttribute("WidthA", xdata.fWidthA.ToString());
                    xNodeValue.SetAttribute("SlewA", xdata.fSlewA.ToString());
                    xNodeValue.SetAttribute("LevelB", xdata.fLevelB.ToString());
                    xNodeValue.SetAttribute("WidthB", xdata.fWidthB.ToString());
                    xNodeValue.SetAttribute("SlewB", xdata.fSlewB.ToString());
                    xTNodeW.AppendChild(xNodeValue);
                }
                xTransition.AppendChild(xTNodeW);

                // Transition has no LED groups, so only these four list/trigger-mode pairs are
                // saved for it.
                XmlElement xTNodeR = dom.CreateElement("R");
                xTNodeR.SetAttribute("Mode", FcSetParamterData.iTriggerModeR.ToString());
                foreach (TransitionData xdata in FcSetParamterData.lTransitionDataListR)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("LevelA", xdata.fLevelA.ToString());
                    xNodeValue.SetAttribute("WidthA", xdata.fWidthA.ToString());
                    xNodeValue.SetAttribute("SlewA", xdata.fSlewA.ToString());
                    xNodeValue.SetAttribute("LevelB", xdata.fLevelB.ToString());
                    xNodeValue.SetAttribute("WidthB", xdata.fWidthB.ToString());
                    xNodeValue.SetAttribute("SlewB", xdata.fSlewB.ToString());
                    xTNodeR.AppendChild(xNodeValue);
                }
                xTransition.AppendChild(xTNodeR);

                // Transition is appended after HotKey, keeping the section order fixed.
                rootNode.AppendChild(xTransition);
                #endregion

                #region Scan
                /**********************************Scan***************************************/
                XmlElement xScan = dom.CreateElement("Scan");

                // The scan lists may be empty, in which case an empty mode element is still
                // written.
                XmlElement xSNodeV = dom.CreateElement("V");
                // Each CScanData entry becomes one Value element with five attributes, in list
                // order, so the list order is kept in the file.
                foreach (CScanData xData in FcSetParamterData.lScanDataListV)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    // Loop is the only integer field of a scan entry; a value of 3 is written as
                    // "3".
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeV.AppendChild(xNodeValue);
                }

                xScan.AppendChild(xSNodeV);

                XmlElement xSNodeA = dom.CreateElement("A");
                foreach (CScanData xData in FcSetParamterData.lScanDataListA)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeA.AppendChild(xNodeValue);
                }
                xScan.AppendChild(xSNodeA);

                // Here R comes before W, unlike the Transition section above.
                XmlElement xSNodeR = dom.CreateElement("R");
                foreach (CScanData xData in FcSetParamterData.lScanDataListR)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeR.AppendChild(xNodeValue);
                }
                xScan.AppendChild(xSNodeR);

                XmlElement xSNodeW = dom.CreateElement("W");
                foreach (CScanData xData in FcSetParamterData.lScanDataListW)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeW.AppendChild(xNodeValue);
                }

                xScan.AppendChild(xSNodeW);

                // Unlike Transition, Scan also stores the three LED lists, LedV, LedA and LedCoef.
                XmlElement xSNodeLedV = dom.CreateElement("LedV");
                foreach (CScanData xData in FcSetParamterData.lScanDataListLedV)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeLedV.AppendChild(xNodeValue);
                }
                xScan.AppendChild(xSNodeLedV);

                XmlElement xSNodeLedA = dom.CreateElement("LedA");
                foreach (CScanData xData in FcSetParamterData.lScanDataListLedA)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeLedA.AppendChild(xNodeValue);
                }
                xScan.AppendChild(xSNodeLedA);

                XmlElement xSNodeLedCoef = dom.CreateElement("LedCoef");
                foreach (CScanData xData in FcSetParamterData.lScanDataListLedCoef)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Start", xData.fStart.ToString());
                    xNodeValue.SetAttribute("Stop", xData.fStop.ToString());
                    xNodeValue.SetAttribute("Step", xData.fStep.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Loop", xData.iLoop.ToString());
                    xSNodeLedCoef.AppendChild(xNodeValue);
                }
                xScan.AppendChild(xSNodeLedCoef);

                // Scan is the third child of the root.
                rootNode.AppendChild(xScan);
                #endregion

                #region Program
                /**********************************Program***************************************/
                XmlElement xProgram = dom.CreateElement("Program");
                // Each program node carries Mode and LoopCount, and its entries keep their own
                // Unit string, which is written as is.
                XmlElement xPNodeV = dom.CreateElement("V");
                // Program reads Mode and LoopCount from a per-mode object (ProgramDataV) that also
                // owns the entry list, whereas Transition reads its trigger mode from a separate
                // field per mode.
                xPNodeV.SetAttribute("Mode", FcSetParamterData.ProgramDataV.iMode.ToString());
                xPNodeV.SetAttribute("LoopCount", FcSetParamterData.ProgramDataV.iLoopCount.ToString());
                // Entries are written in list order; an empty list still leaves a V element
                // carrying only Mode and LoopCount.
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataV.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    // Unit is a string and goes in without formatting, unlike the numeric
                    // attributes, which are formatted in the current culture.
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeV.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeV);

                // The A program node follows the same layout: Mode, LoopCount, then one Value per
                // entry.
                XmlElement xPNodeA = dom.CreateElement("A");
                xPNodeA.SetAttribute("Mode", FcSetParamterData.ProgramDataA.iMode.ToString());
                xPNodeA.SetAttribute("LoopCount", FcSetParamterData.ProgramDataA.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataA.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeA.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeA);

                // R comes before W here, the same as in Scan.
                XmlElement xPNodeR = dom.CreateElement("R");
                xPNodeR.SetAttribute("Mode", FcSetParamterData.ProgramDataR.iMode.ToString());
                xPNodeR.SetAttribute("LoopCount", FcSetParamterData.ProgramDataR.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataR.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeR.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeR);

                XmlElement xPNodeW = dom.CreateElement("W");
                xPNodeW.SetAttribute("Mode", FcSetParamterData.ProgramDataW.iMode.ToString());
                xPNodeW.SetAttribute("LoopCount", FcSetParamterData.ProgramDataW.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataW.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeW.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeW);

                // The LED program groups use the same four entry attributes as the plain modes.
                XmlElement xPNodeLedV = dom.CreateElement("LedV");
                xPNodeLedV.SetAttribute("Mode", FcSetParamterData.ProgramDataLedV.iMode.ToString());
                xPNodeLedV.SetAttribute("LoopCount", FcSetParamterData.ProgramDataLedV.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataLedV.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeLedV.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeLedV);

                XmlElement xPNodeLedA = dom.CreateElement("LedA");
                xPNodeLedA.SetAttribute("Mode", FcSetParamterData.ProgramDataLedA.iMode.ToString());
                xPNodeLedA.SetAttribute("LoopCount", FcSetParamterData.ProgramDataLedA.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataLedA.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeLedA.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeLedA);

                XmlElement xPNodeLedCoef = dom.CreateElement("LedCoef");
                // LedCoef is the last program group, and each of the seven groups writes its own
                // Mode and LoopCount.
                xPNodeLedCoef.SetAttribute("Mode", FcSetParamterData.ProgramDataLedCoef.iMode.ToString());
                xPNodeLedCoef.SetAttribute("LoopCount", FcSetParamterData.ProgramDataLedCoef.iLoopCount.ToString());
                foreach (CProgramListData xData in FcSetParamterData.ProgramDataLedCoef.lProgramDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xNodeValue.SetAttribute("Slew", xData.fSlew.ToString());
                    xNodeValue.SetAttribute("Unit", xData.sUnit);
                    xPNodeLedCoef.AppendChild(xNodeValue);
                }

                xProgram.AppendChild(xPNodeLedCoef);

                // Program is the fourth child of the root.
                rootNode.AppendChild(xProgram);
                #endregion

                #region Battery
                /**********************************Battery***************************************/
                XmlElement xBattery = dom.CreateElement("Battery");
                // The battery stop conditions are attributes of the Battery element itself, and
                // the per-mode V, A, R and W lists are its children. Only these four modes are
                // written here, with no LED lists.
                xBattery.SetAttribute("StopCondition", FcSetParamterData.iStopCondition.ToString());
                // The stop voltage is a number, so its text follows the current culture's decimal
                // separator.
                xBattery.SetAttribute("StopVoltage", FcSetParamterData.fStopVoltage.ToString());
                // The field fStopCapt is written under the attribute name "StopCapability", so the
                // name in the file differs from the field name.
                xBattery.SetAttribute("StopCapability", FcSetParamterData.fStopCapt.ToString());
                // The stop time is split into three whole-number parts; for example, 1 h 30 min 0
                // s is written as StopTimeH="1", StopTimeM="30", StopTimeS="0".
                xBattery.SetAttribute("StopTimeH", FcSetParamterData.iStopTimeH.ToString());
                xBattery.SetAttribute("StopTimeM", FcSetParamterData.iStopTimeM.ToString());
                xBattery.SetAttribute("StopTimeS", FcSetParamterData.iStopTimeS.ToString());

                XmlElement xBNodeV = dom.CreateElement("V");
                // A battery entry has only Value and Delay, fewer fields than the scan or program
                // entries.
                foreach (CBatteryData xData in FcSetParamterData.lBatteryDataVList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xBNodeV.AppendChild(xNodeValue);
                }

                xBattery.AppendChild(xBNodeV);

                XmlElement xBNodeA = dom.CreateElement("A");
                foreach (CBatteryData xData in FcSetParamterData.lBatteryDataAList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xBNodeA.AppendChild(xNodeValue);
                }

                xBattery.AppendChild(xBNodeA);

                XmlElement xBNodeR = dom.CreateElement("R");
                foreach (CBatteryData xData in FcSetParamterData.lBatteryDataRList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xBNodeR.AppendChild(xNodeValue);
                }

                xBattery.AppendChild(xBNodeR);

                XmlElement xBNodeW = dom.CreateElement("W");
                foreach (CBatteryData xData in FcSetParamterData.lBatteryDataWList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Value", xData.fValue.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    xBNodeW.AppendChild(xNodeValue);
                }

                xBattery.AppendChild(xBNodeW);
                // Battery is appended only after its four mode lists, as the fifth child of the
                // root.
                rootNode.AppendChild(xBattery);
                #endregion

                #region GoNG
                /**********************************GoNG***************************************/
                XmlElement xGoNG = dom.CreateElement("GONG");
                // Each CGONGData entry becomes one Value element. sMode and sType are written as
                // plain strings, and the numeric limits go through ToString().
                foreach (CGONGData xData in FcSetParamterData.lGoNGDataList)
                {
                    XmlElement xNodeValue = dom.CreateElement("Value");
                    xNodeValue.SetAttribute("Mode", xData.sMode);
                    xNodeValue.SetAttribute("Setting", xData.fSetting.ToString());
                    xNodeValue.SetAttribute("Type", xData.sType);
                    xNodeValue.SetAttribute("Max", xData.fMax.ToString());
                    xNodeValue.SetAttribute("Min", xData.fMin.ToString());
                    xNodeValue.SetAttribute("Delay", xData.fDelay.ToString());
                    // The bool is written as "1" or "0" rather than True/False.
                    if (xData.bShort)
                        xNodeValue.SetAttribute("Short", "1");
                    else
                        xNodeValue.SetAttribute("Short", "0");
                    // Entries keep their list order, and an empty list leaves an empty GONG
                    // element.
                    xGoNG.AppendChild(xNodeValue);
                }

                // GONG is the last section, after which the whole document is written to sFileName
                // in a single Save call.
                rootNode.AppendChild(xGoNG);
                #endregion

                //最后用Save保存XML文档
                dom.Save(sFileName);
            }
            catch (Exception ex)
            {
                // Any failure, whether on delete, build or save, is only reported in a message
                // box, so the caller cannot tell whether the save succeeded.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The method has the same structure as the load handler: it acts only on OK and disposes
        /// the dialog afterwards.
        /// </summary>
        private void btnSaveParamter_Click(object sender, EventArgs e)
        {
            // SaveFileDialog asks before replacing an existing file by default (OverwritePrompt),
            // so the delete inside SaveParamterToXML only runs once the user has agreed.
            SaveFileDialog LcSaveFileDialog = new SaveFileDialog();
            LcSaveFileDialog.Filter = "*.IT8900|*.IT8900";
            if (LcSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The current on-screen settings are copied into FcSetParamterData before the XML
                // is built, so the file matches what is shown.
                SaveCurrentSet();
                // SaveParamterToXML returns nothing and shows its own error message, so there is
                // no result to check here.
                SaveParamterToXML(LcSaveFileDialog.FileName);
            }
            // The dialog is disposed whether it was confirmed or cancelled.
            LcSaveFileDialog.Dispose();
        }

        /// <summary>
        /// Stores a preset value in the array of the active mode, with the mode found by the same
        /// colour-table checks as the click handler. If no mode button is active, nothing is
        /// stored. In CR mode, rdbCRValue chooses between the R and RVD arrays.
        /// </summary>
        private void SaveHotkeyValue(int iPos, double fValue)
        {
            // The first mode button found with the magenta colour table decides the array, so if
            // two were magenta, the one tested earlier in this chain would win. For example, with
            // CC active and iPos 3, a value of 2.5 goes into fHotKeyA[3].
            if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
            {
                // iPos indexes the array directly, so a value outside the array's bounds throws
                // IndexOutOfRangeException, which this method does not catch.
                FcSetParamterData.fHotKeyV[iPos] = fValue;
            }
            else
                if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    FcSetParamterData.fHotKeyA[iPos] = fValue;
                }
                else
                    if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        FcSetParamterData.fHotKeyW[iPos] = fValue;
                    }
                    else
                        if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            // This test must stay in step with the click handler, where the
                            // unchecked state means VD mode with iMode 0; in that state the value
                            // belongs in the RVD array.
                            if (rdbCRValue.Checked)
                                FcSetParamterData.fHotKeyR[iPos] = fValue;
                            else
                                FcSetParamterData.fHotKeyRVD[iPos] = fValue;
                        }
                        else
                            if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                            {
                                FcSetParamterData.fHotKeyLedV[iPos] = fValue;
                            }
                            else
                                if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                {
                                    FcSetParamterData.fHotKeyLedA[iPos] = fValue;
                                }
                                else
                                    if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                    {
                                        FcSetParamterData.fHotKeyLedCoef[iPos] = fValue;
                                    }
        }


        /// <summary>
        /// The button is taken from sender rather than a named control, so the same code can serve
        /// any preset button whose Tag holds its index.
        /// </summary>
        private void btnHotKey1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click edits the preset value within the active mode's limits, and a left
            // click sends the shown value to the instrument.
            if (e.Button == MouseButtons.Right)
            {
                // If sender is not a ButtonX, the as cast returns null, and the Text access just
                // after throws a NullReferenceException.
                DevComponents.DotNetBar.ButtonX xButton = sender as DevComponents.DotNetBar.ButtonX;
                double fInitValue = 0;
                // An empty or non-numeric caption falls back to 0 as the dialog's starting value,
                // and the parse failure is ignored.
                if (xButton.Text != "")
                {
                    try
                    {
                        fInitValue = Convert.ToDouble(xButton.Text);
                    }
                    catch
                    {

                    }
                }

                // The limits start at 0 and are only overwritten when a mode button is active;
                // with no active mode the dialog gets 0 for both maximum and minimum.
                double fMaxValue = 0;
                double fMinValue = 0;
                Int32 iMode = 0;
                // The active mode is whichever mode button shows the MagentaWithBackground colour
                // table, checked in the fixed order CV, CC, CW, CR, LED voltage, LED current, LED
                // coefficient. If none matches, iMode and both limits stay 0.
                if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                {
                    iMode = 0;
                    // CV takes its upper limit from the voltage range, not from a separate maximum
                    // field, and its lower limit from fMinVoltage.
                    fMaxValue = FcMaxMinValue.fVoltageRange;
                    fMinValue = FcMaxMinValue.fMinVoltage;
                }
                else
                    if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                    {
                        iMode = 1;
                        fMaxValue = FcMaxMinValue.fCurrentRange;
                        fMinValue = FcMaxMinValue.fMinCurrent;
                    }
                    else
                        if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            iMode = 2;
                            fMaxValue = FcMaxMinValue.fPowerRange;
                            fMinValue = FcMaxMinValue.fMinPower;
                        }
                        else
                            if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                            {
                                if (rdbCRValue.Checked)
                                {
                                    // Mode numbers 0 to 6 also index the precision table built
                                    // after the dialog, so each number here must match a position
                                    // in that table.
                                    iMode = 3;
                                    fMaxValue = FcMaxMinValue.fMaxRes;
                                    fMinValue = FcMaxMinValue.fMinRes;
                                }
                                else
                                {
                                    // VD mode reuses iMode 0, the same as CV, and takes its limits
                                    // from edtVDValue rather than FcMaxMinValue.
                                    iMode = 0;
                                    // These limits come from the edtVDValue control's own bounds,
                                    // so they change whenever that control's range changes.
                                    fMaxValue = edtVDValue.ValueMax;
                                    fMinValue = edtVDValue.ValueMin;
                                }
                            }
                            else
                                if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                {
                                    // The three LED modes get numbers 4, 5 and 6, with limits from
                                    // their own maximum and minimum fields.
                                    iMode = 4;
                                    fMaxValue = FcMaxMinValue.fMaxLedVolt;
                                    fMinValue = FcMaxMinValue.fMinLedVolt;
                                }
                                else
                                    if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                    {
                                        iMode = 5;
                                        fMaxValue = FcMaxMinValue.fMaxLedCurr;
                                        fMinValue = FcMaxMinValue.fMinLedCurr;
                                    }
                                    else
                                        if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                        {
                                            iMode = 6;
                                            fMaxValue = FcMaxMinValue.fMaxLedCoef;
                                            fMinValue = FcMaxMinValue.fMinLedCoef;
                                        }

                // The dialog receives the mode number, the starting value, both limits and the
                // language list, and the chosen value is read afterwards from its edtValue
                // control.
                frmSetHotKey xSetHotKey = new frmSetHotKey(iMode, fInitValue, fMaxValue, fMinValue, FlanguageList);
                // On Cancel, neither the array nor the button caption changes.
                if (xSetHotKey.ShowDialog() == DialogResult.OK)
                {
                    // The button's Tag must hold the preset index as an integer string in 0..7,
                    // because the hot key arrays are indexed by it.
                    Int32 iPos = Convert.ToInt32(xButton.Tag.ToString());
                    // SaveHotkeyValue repeats the mode test on its own rather than using iMode. In
                    // VD mode, iMode is 0 but the value still goes into the RVD array.
                    SaveHotkeyValue(iPos, xSetHotKey.edtValue.Value);
                    // The button shows the value with the decimals of the active mode, as the
                    // mode switch writes it, so a left click and the next save of the quick
                    // set take the value as set here; for example 1.234 A stays "1.234".
                    Int32[] iPric = { FcMaxMinValue.iVPric, FcMaxMinValue.iAPric, FcMaxMinValue.iWPric, FcMaxMinValue.iRPric,
                        FcMaxMinValue.iLedPric, FcMaxMinValue.iLedPric, FcMaxMinValue.iLedPric };
                    // Because VD mode has iMode 0, its captions use iVPric. The string is
                    // formatted in the current culture, so its separator matches what
                    // Convert.ToSingle expects when the caption is read back on a left click.
                    xButton.Text = String.Format("{0:F" + iPric[iMode] + "}", xSetHotKey.edtValue.Value);
                }
                // The dialog is disposed after either result, but only inside the right-click
                // branch where it was created.
                xSetHotKey.Dispose();
            }
            else
                if (e.Button == MouseButtons.Left)
                {
                    // The left-click path reads the caption only, not the stored array value, so
                    // what is sent is exactly what the button shows.
                    DevComponents.DotNetBar.ButtonX xButton = sender as DevComponents.DotNetBar.ButtonX;

                    // A preset with no value yet does nothing on a left click, and no command is
                    // sent.
                    if (xButton.Text == "")
                        return;

                    try
                    {
                        // The session lock is held for the whole write and the range refreshes
                        // that follow, so no other user of LockSession can interleave commands;
                        // the finally block releases it even when a conversion throws.
                        GlobalVariable.LockSession.WaitOne();
                        // The local copy is edited for the command text, while xButton.Text stays
                        // untouched for the local parse below.
                        String sValue = xButton.Text;
                        // Text sent to the instrument must use "." as the decimal point, so the
                        // UI's decimal separator held in FsDecimalPoint is swapped out here; the
                        // value stored locally below is parsed from the unmodified button text in
                        // the current culture instead.
                        sValue = sValue.Replace(FsDecimalPoint, ".");

                        // Command selection uses the same mode-button chain as editing, so the
                        // command always matches the mode the caption was formatted for.
                        if (btnCV.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                        {
                            // The local set value and the knob change only when the write returns
                            // 1; on any other result the instrument and the UI keep their previous
                            // value.
                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "VOLT " + sValue) == (int)Error.Success)
                            {
                                // Convert.ToSingle reads the original caption in the current
                                // culture, so the stored set value keeps the same number that was
                                // sent with a "." separator.
                                FcMaxMinValue.fSetVoltage = Convert.ToSingle(xButton.Text);
                                // FbInitSet is raised only while the knob position is set in code,
                                // so the knob's own change handling can tell this apart from a
                                // user turn; it must be cleared again right after, or later user
                                // moves would be treated the same way.
                                FbInitSet = true;
                                knobSetValue.Position = FcMaxMinValue.fSetVoltage;
                                FbInitSet = false;
                            }
                        }
                        else
                            if (btnCC.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                            {
                                // For example, if FsDecimalPoint is "," and the caption is "2,5",
                                // the command sent is "CURR 2.5", and fSetCurrent becomes 2.5 once
                                // the write reports success.
                                if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "CURR " + sValue) == (int)Error.Success)
                                {
                                    FcMaxMinValue.fSetCurrent = Convert.ToSingle(xButton.Text);
                                    FbInitSet = true;
                                    knobSetValue.Position = FcMaxMinValue.fSetCurrent;
                                    FbInitSet = false;
                                }
                            }
                            else
                                if (btnCW.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                {
                                    // Power mode sends "POW" followed by the value and then
                                    // updates fSetPower and the knob in the same way.
                                    if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "POW " + sValue) == (int)Error.Success)
                                    {
                                        FcMaxMinValue.fSetPower = Convert.ToSingle(xButton.Text);
                                        FbInitSet = true;
                                        knobSetValue.Position = FcMaxMinValue.fSetPower;
                                        FbInitSet = false;
                                    }
                                }
                                else
                                    if (btnCR.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                    {
                                        if (rdbCRValue.Checked)
                                        {
                                            // When rdbCRValue is checked the value is sent as a
                                            // plain resistance with "RES"; otherwise the VD branch
                                            // below sends "RES:VDR".
                                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES " + sValue) == (int)Error.Success)
                                            {
                                                FcMaxMinValue.fSetRes = Convert.ToSingle(xButton.Text);
                                                FbInitSet = true;
                                                knobSetValue.Position = FcMaxMinValue.fSetRes;
                                                FbInitSet = false;
                                            }
                                        }
                                        else
                                        {
                                            // The VD value is stored in its own field, fSetCRVD,
                                            // separate from fSetRes, so switching between the two
                                            // CR choices keeps both values.
                                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "RES:VDR " + sValue) == (int)Error.Success)
                                            {
                                                // Unlike the other modes, this also copies the
                                                // value into edtVDValue, whose ValueMax and ValueMin
                                                // set the limits when this key is edited in VD mode.
                                                FcMaxMinValue.fSetCRVD = Convert.ToSingle(xButton.Text);
                                                FbInitSet = true;
                                                knobSetValue.Position = FcMaxMinValue.fSetCRVD;
                                                edtVDValue.Value = FcMaxMinValue.fSetCRVD;
                                                FbInitSet = false;
                                            }
                                        }
                                    }
                                    else
                                        if (btnLedVolt.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                        {
                                            // LED voltage is sent with "LED:VOLT", and the range
                                            // refreshes below run only after the write reports
                                            // success.
                                            if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:VOLT " + sValue) == (int)Error.Success)
                                            {
                                                FcMaxMinValue.fSetLedVolt = Convert.ToSingle(xButton.Text);
                                                FbInitSet = true;
                                                knobSetValue.Position = FcMaxMinValue.fSetLedVolt;
                                                FbInitSet = false;
                                                // Changing the LED voltage is followed by a refresh
                                                // of the LED current and coefficient ranges; each
                                                // LED mode refreshes the other two, never its own.
                                                ReadAndChangeLedCurrRange();
                                                ReadAndChangeLedCoefRange();
                                            }
                                        }
                                        else
                                            if (btnLedCurr.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                            {
                                                // LED current follows the same pattern with
                                                // "LED:CURR" and updates fSetLedCurr.
                                                if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:CURR " + sValue) == (int)Error.Success)
                                                {
                                                    FcMaxMinValue.fSetLedCurr = Convert.ToSingle(xButton.Text);
                                                    FbInitSet = true;
                                                    knobSetValue.Position = FcMaxMinValue.fSetLedCurr;
                                                    FbInitSet = false;
                                                    // Both range reads run inside the lock taken above,
                                                    // so they follow the write with no other locked
                                                    // command in between.
                                                    ReadAndChangeLedVoltRange();
                                                    ReadAndChangeLedCoefRange();
                                                }
                                            }
                                            else
                                                if (btnLedCoef.ColorTable == DevComponents.DotNetBar.eButtonColor.MagentaWithBackground)
                                                {
                                                    // LED coefficient follows the same pattern with
                                                    // "LED:COEF" and updates fSetLedCoef.
                                                    if (IteVirtualLayerClass.IteDC_WriteCmd(FiHardwareAddr, "LED:COEF " + sValue) == (int)Error.Success)
                                                    {
                                                        FcMaxMinValue.fSetLedCoef = Convert.ToSingle(xButton.Text);
                                                        FbInitSet = true;
                                                        knobSetValue.Position = FcMaxMinValue.fSetLedCoef;
                                                        FbInitSet = false;
                                                        // As in the other LED branches, only the two other
                                                        // LED ranges are refreshed, never the coefficient's
                                                        // own.
                                                        ReadAndChangeLedVoltRange();
                                                        ReadAndChangeLedCurrRange();
                                                    }
                                                }
                    }
                    finally
                    {
                        // Set signals LockSession so the next caller blocked in WaitOne can
                        // continue. Because it runs in finally, it follows every path through the
                        // try block, including a failed write or a thrown conversion.
                        GlobalVariable.LockSession.Set();
                    }
                }
        }
    }
}
