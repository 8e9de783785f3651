/*
 * Reads a saved parameter file in XML and copies its values into the shared FcSetParamterData
 * object and into several form controls. Under the root element ParamterData it walks a fixed
 * sequence of sections: HotKey, Transition, Scan, Program, Battery and GONG. Each list is cleared
 * and then rebuilt with one object per child element, in file order. SortProgram, SortBattery and
 * SortGoNG each run right after their sections, and SetControlParamterRange runs last, so all of
 * them see the newly loaded data. Any exception ends the load at that point and is shown in a
 * message box; anything written before the failure keeps its new value.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;



namespace IT8912
{
    public partial class IT8912Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loads every parameter section from the XML file at sFileName in one pass and returns
        /// nothing. The caller cannot tell whether the load succeeded, was skipped because the file
        /// was absent, or stopped partway with a message box. Targets are FcSetParamterData fields,
        /// the lists inside it, and the battery and GONG controls on this form.
        /// </summary>
        private void LoadXMLToParamter(string sFileName)
        {
            // File.Exists also returns false for a null or empty path, an invalid path, or a file
            // the process may not read. In each of those cases the method returns silently, with
            // no message and no state changed.
            if (false == File.Exists(sFileName))
            {
                // Nothing has been touched yet at this point, so an early return leaves every
                // list, field and control exactly as it was.
                return;
            }

            // All sections share this single try. A failure in any section stops the whole load.
            // For example, a malformed Scan value leaves HotKey and Transition filled from the new
            // file, while Program, Battery and GONG keep their previous contents.
            try
            {
                //create a xml currently object
                XmlDocument cXML_Doc = new XmlDocument();
                // With no resolver, the document loads without fetching any external DTD or entity
                // that the file refers to.
                cXML_Doc.XmlResolver = null;
                //load file
                cXML_Doc.Load(sFileName);

                // SelectSingleNode returns null when the root element is not named ParamterData.
                // The next SelectSingleNode call then throws NullReferenceException, and the catch
                // reports it. The same holds for every section or channel element looked up below.
                XmlNode cRoot = cXML_Doc.SelectSingleNode("ParamterData");
                // strTemp is reused for every attribute. GetAttribute returns an empty string when
                // an attribute is absent. Each "" test below therefore treats an absent attribute
                // and a blank one alike, and leaves the target unchanged.
                string strTemp;
                //Hotkey
                XmlNode cHotKey = cRoot.SelectSingleNode("HotKey");
                // The foreach casts every child to XmlElement, so the V element may contain only
                // elements. An XML comment among them would throw InvalidCastException and end the
                // load.
                XmlNodeList cHotKeyVXml = cHotKey.SelectSingleNode("V").ChildNodes;
                // iIndex counts stored values, not child elements. It advances only when a value
                // is written.
                int iIndex = 0;
                foreach (XmlElement cXE in cHotKeyVXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        FcSetParamterData.fHotKeyV[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                // iIndex is reset so that the A array is also filled from slot 0. Slots beyond the
                // number of non-blank entries keep their earlier values, because these arrays are
                // overwritten but never cleared.
                XmlNodeList cHotKeyAXml = cHotKey.SelectSingleNode("A").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyAXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        // Follows the same skip-blank, shift-down rule as the V hot keys above.
                        FcSetParamterData.fHotKeyA[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                // The R hot keys follow the identical pattern, read from the R child of the same
                // HotKey element.
                XmlNodeList cHotKeyRXml = cHotKey.SelectSingleNode("R").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyRXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        FcSetParamterData.fHotKeyR[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                // RVD is a separate child of HotKey and fills its own array, fHotKeyRVD, with the
                // same indexing rule.
                XmlNodeList cHotKeyRVDXml = cHotKey.SelectSingleNode("RVD").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyRVDXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        FcSetParamterData.fHotKeyRVD[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                // The W hot keys use the same pattern and are the last of the plain channel
                // hot-key arrays.
                XmlNodeList cHotKeyWXml = cHotKey.SelectSingleNode("W").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyWXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        FcSetParamterData.fHotKeyW[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }

                //LedHotKey
                XmlNodeList cHotKeyLedVXml = cHotKey.SelectSingleNode("LedV").ChildNodes;
                // The Led hot-key lists are children of the same HotKey element as V, A, R and W,
                // not of a separate section. iIndex restarts at 0 for each one.
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyLedVXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        // A non-numeric Value here throws FormatException. The catch then ends the
                        // load before Transition, Scan or any later section is read.
                        FcSetParamterData.fHotKeyLedV[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                XmlNodeList cHotKeyLedAXml = cHotKey.SelectSingleNode("LedA").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyLedAXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        // LedA follows the same pattern as LedV.
                        FcSetParamterData.fHotKeyLedA[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }
                XmlNodeList cHotKeyLedCoefXml = cHotKey.SelectSingleNode("LedCoef").ChildNodes;
                iIndex = 0;
                foreach (XmlElement cXE in cHotKeyLedCoefXml)
                {
                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        // LedCoef values are stored as doubles, just like the voltage and current
                        // hot keys.
                        FcSetParamterData.fHotKeyLedCoef[iIndex++] = Convert.ToDouble(strTemp);
                    }
                }

                //Transition
                XmlNode cTransition = cRoot.SelectSingleNode("Transition");
                // Each Transition channel element has its own Mode attribute and holds its list
                // entries as children. If V is absent, the cast yields null and the GetAttribute
                // call on the next line throws.
                XmlNode cTransitionVNode = cTransition.SelectSingleNode("V");

                //Transition Mode
                strTemp = ((XmlElement)cTransitionVNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // Convert.ToInt32 accepts only an integer string, so "1.0" throws
                    // FormatException. A blank Mode keeps the previous iTriggerModeV.
                    FcSetParamterData.iTriggerModeV = Convert.ToInt32(strTemp);
                }

                //List
                XmlNodeList cTransitionVXml = cTransitionVNode.ChildNodes;
                // The list is cleared before the loop so that it mirrors the file exactly. With
                // zero children it ends empty, unlike the hot-key arrays, which keep their old
                // values.
                FcSetParamterData.lTransitionDataListV.Clear();
                foreach (XmlNode cXNode in cTransitionVXml)
                {
                    // A fresh TransitionData is built for each child element. Absent attributes
                    // leave the values the new object starts with, and the entry is still added,
                    // so an empty child element still produces one list item.
                    TransitionData Data = new TransitionData();
                    XmlElement cXE = (XmlElement)cXNode;

                    // The A-side fields (LevelA, WidthA, SlewA) and the B-side fields (LevelB,
                    // WidthB, SlewB) are read independently. Any subset may be present.
                    strTemp = cXE.GetAttribute("LevelA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("LevelB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewB = Convert.ToDouble(strTemp);
                    }

                    // Items are appended in document order, and nothing in this method reorders
                    // the transition lists.
                    FcSetParamterData.lTransitionDataListV.Add(Data);
                }

                // The A channel repeats the V block with only the target fields changed. The same
                // code appears again for R and W, so a change to the file format must be made in
                // all four copies.
                XmlNode cTransitionANode = cTransition.SelectSingleNode("A");

                //Transition Mode
                strTemp = ((XmlElement)cTransitionANode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // Stored in iTriggerModeA, separate from the V channel's mode.
                    FcSetParamterData.iTriggerModeA = Convert.ToInt32(strTemp);
                }

                //List
                XmlNodeList cTransitionAXml = cTransitionANode.ChildNodes;
                // Old A entries are dropped before the new ones are added, so loading twice does
                // not duplicate them.
                FcSetParamterData.lTransitionDataListA.Clear();
                foreach (XmlNode cXNode in cTransitionAXml)
                {
                    TransitionData Data = new TransitionData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("LevelA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("LevelB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewB = Convert.ToDouble(strTemp);
                    }

                    FcSetParamterData.lTransitionDataListA.Add(Data);
                }

                // The R channel has the same layout as the other Transition channels: Mode on the
                // channel element, entries as its children.
                XmlNode cTransitionRNode = cTransition.SelectSingleNode("R");

                //Transition Mode
                strTemp = ((XmlElement)cTransitionRNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.iTriggerModeR = Convert.ToInt32(strTemp);
                }

                //List
                XmlNodeList cTransitionRXml = cTransitionRNode.ChildNodes;
                // The list is rebuilt from scratch, as for V and A.
                FcSetParamterData.lTransitionDataListR.Clear();
                foreach (XmlNode cXNode in cTransitionRXml)
                {
                    TransitionData Data = new TransitionData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("LevelA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("LevelB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewB = Convert.ToDouble(strTemp);
                    }

                    FcSetParamterData.lTransitionDataListR.Add(Data);
                }

                // W is the last Transition channel, and after it the lists for all four channels
                // have been rebuilt.
                XmlNode cTransitionWNode = cTransition.SelectSingleNode("W");

                //Transition Mode
                strTemp = ((XmlElement)cTransitionWNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.iTriggerModeW = Convert.ToInt32(strTemp);
                }
                //List
                XmlNodeList cTransitionWXml = cTransitionWNode.ChildNodes;
                // The list is cleared first, so an empty W element leaves an empty list.
                FcSetParamterData.lTransitionDataListW.Clear();
                foreach (XmlNode cXNode in cTransitionWXml)
                {
                    TransitionData Data = new TransitionData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("LevelA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewA");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewA = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("LevelB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fLevelB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("WidthB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fWidthB = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("SlewB");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlewB = Convert.ToDouble(strTemp);
                    }
                    FcSetParamterData.lTransitionDataListW.Add(Data);
                }


                //Scan
                //V
                XmlNode cScan = cRoot.SelectSingleNode("Scan");
                // Each Scan channel element holds one child per scan row, with the attributes
                // Start, Stop, Step, Delay and Loop. Unlike Transition, the channel element itself
                // carries no Mode attribute.
                XmlNodeList cScanVXml = cScan.SelectSingleNode("V").ChildNodes;
                // The list is cleared before reading, so the file fully replaces the V scan rows.
                FcSetParamterData.lScanDataListV.Clear();
                foreach (XmlNode cXNode in cScanVXml)
                {
                    // A new CScanData is created per row. Absent attributes keep the object's
                    // starting values, and the row is still added.
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        // Loop is parsed as an integer, so "3" works but "3.0" throws
                        // FormatException and ends the load.
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    // Rows keep file order, because nothing in this method sorts the scan lists.
                    FcSetParamterData.lScanDataListV.Add(Data);
                }

                //A
                XmlNodeList cScanAXml = cScan.SelectSingleNode("A").ChildNodes;
                // The A scan rows use the same attributes and rules as V.
                FcSetParamterData.lScanDataListA.Clear();
                foreach (XmlNode cXNode in cScanAXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListA.Add(Data);
                }

                //R
                XmlNodeList cScanRXml = cScan.SelectSingleNode("R").ChildNodes;
                // The R scan rows follow the same pattern.
                FcSetParamterData.lScanDataListR.Clear();
                foreach (XmlNode cXNode in cScanRXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListR.Add(Data);
                }

                //W
                XmlNodeList cScanWXml = cScan.SelectSingleNode("W").ChildNodes;
                // The W scan rows follow the same pattern.
                FcSetParamterData.lScanDataListW.Clear();
                foreach (XmlNode cXNode in cScanWXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListW.Add(Data);
                }


                //LedV
                XmlNodeList cScanLedVXml = cScan.SelectSingleNode("LedV").ChildNodes;
                // The Led scan lists are children of the same Scan element as V, A, R and W.
                FcSetParamterData.lScanDataListLedV.Clear();
                foreach (XmlNode cXNode in cScanLedVXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListLedV.Add(Data);
                }

                //LedA
                XmlNodeList cScanLedAXml = cScan.SelectSingleNode("LedA").ChildNodes;
                // LedA scan rows are rebuilt the same way.
                FcSetParamterData.lScanDataListLedA.Clear();
                foreach (XmlNode cXNode in cScanLedAXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListLedA.Add(Data);
                }

                //LedCoef
                XmlNodeList cScanLedCoefXml = cScan.SelectSingleNode("LedCoef").ChildNodes;
                // LedCoef scan rows are read with the same five attributes, and Loop is still
                // parsed as an integer.
                FcSetParamterData.lScanDataListLedCoef.Clear();
                foreach (XmlNode cXNode in cScanLedCoefXml)
                {
                    CScanData Data = new CScanData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Start");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStart = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Stop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStop = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Step");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fStep = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Loop");
                    if (false == strTemp.Equals(""))
                    {
                        Data.iLoop = Convert.ToInt32(strTemp);
                    }

                    FcSetParamterData.lScanDataListLedCoef.Add(Data);
                }


                //Program
                //V
                XmlNode cProgram = cRoot.SelectSingleNode("Program");
                // In the Program section, the channel element carries Mode and LoopCount, and its
                // children are the program steps. Each channel writes into its own ProgramData
                // object inside FcSetParamterData.
                XmlNode cProgramVXml = cProgram.SelectSingleNode("V");
                //LoadToFile
                strTemp = ((XmlElement)cProgramVXml).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // A blank Mode keeps the previous ProgramDataV.iMode. A non-integer Mode
                    // throws.
                    FcSetParamterData.ProgramDataV.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramVXml).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    // LoopCount is parsed as an integer. Like Mode, it is left unchanged when
                    // blank.
                    FcSetParamterData.ProgramDataV.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileVXml = cProgramVXml.ChildNodes;
                // Only the step list is cleared. iMode and iLoopCount are overwritten only when
                // their attributes are present.
                FcSetParamterData.ProgramDataV.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileVXml)
                {
                    // Each step reads Value, Delay and Slew under the usual blank-means-keep rule.
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    // Unit is assigned without a blank test. A missing Unit therefore sets sUnit
                    // to an empty string instead of keeping the object's starting value.
                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataV.lProgramDataList.Add(Data);
                }

                //A
                XmlNode cProgramANode = cProgram.SelectSingleNode("A");
                //LoadToFile
                strTemp = ((XmlElement)cProgramANode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // The A program uses the same Mode and LoopCount handling as V.
                    FcSetParamterData.ProgramDataA.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramANode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataA.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileAXml = cProgramANode.ChildNodes;
                // The A step list is rebuilt from the A element's children.
                FcSetParamterData.ProgramDataA.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileAXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    // The same unconditional Unit assignment applies here.
                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataA.lProgramDataList.Add(Data);
                }

                //R
                XmlNode cProgramRNode = cProgram.SelectSingleNode("R");
                //LoadToFile
                strTemp = ((XmlElement)cProgramRNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // The R program follows the identical pattern.
                    FcSetParamterData.ProgramDataR.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramRNode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataR.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileRXml = cProgramRNode.ChildNodes;
                // The R step list is cleared and refilled in file order.
                FcSetParamterData.ProgramDataR.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileRXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataR.lProgramDataList.Add(Data);
                }

                //W
                XmlNode cProgramWNode = cProgram.SelectSingleNode("W");
                //LoadToFile
                strTemp = ((XmlElement)cProgramWNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // The W program follows the identical pattern.
                    FcSetParamterData.ProgramDataW.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramWNode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataW.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileWXml = cProgramWNode.ChildNodes;
                // The W step list is cleared and refilled.
                FcSetParamterData.ProgramDataW.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileWXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataW.lProgramDataList.Add(Data);
                }

                //LedV
                XmlNode cProgramLedVNode = cProgram.SelectSingleNode("LedV");
                //LoadToFile
                strTemp = ((XmlElement)cProgramLedVNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // The Led programs are children of the Program element, with the same layout
                    // as the channel programs.
                    FcSetParamterData.ProgramDataLedV.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramLedVNode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataLedV.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileLedVXml = cProgramLedVNode.ChildNodes;
                // The LedV step list is cleared and refilled.
                FcSetParamterData.ProgramDataLedV.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileLedVXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataLedV.lProgramDataList.Add(Data);
                }

                //LedA
                XmlNode cProgramLedANode = cProgram.SelectSingleNode("LedA");
                //LoadToFile
                strTemp = ((XmlElement)cProgramLedANode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // LedA follows the same pattern.
                    FcSetParamterData.ProgramDataLedA.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramLedANode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataLedA.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileLedAXml = cProgramLedANode.ChildNodes;
                FcSetParamterData.ProgramDataLedA.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileLedAXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataLedA.lProgramDataList.Add(Data);
                }

                //LedCoef
                XmlNode cProgramLedCoefNode = cProgram.SelectSingleNode("LedCoef");
                //LoadToFile
                strTemp = ((XmlElement)cProgramLedCoefNode).GetAttribute("Mode");
                if (false == strTemp.Equals(""))
                {
                    // LedCoef is the last of the seven program blocks.
                    FcSetParamterData.ProgramDataLedCoef.iMode = Convert.ToInt32(strTemp);
                }

                strTemp = ((XmlElement)cProgramLedCoefNode).GetAttribute("LoopCount");
                if (false == strTemp.Equals(""))
                {
                    FcSetParamterData.ProgramDataLedCoef.iLoopCount = Convert.ToInt32(strTemp);
                }

                XmlNodeList cLoadToFileLedCoefXml = cProgramLedCoefNode.ChildNodes;
                // After this loop, every program list holds only the steps from the file.
                FcSetParamterData.ProgramDataLedCoef.lProgramDataList.Clear();
                foreach (XmlNode cXNode in cLoadToFileLedCoefXml)
                {
                    CProgramListData Data = new CProgramListData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fValue = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Slew");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fSlew = Convert.ToDouble(strTemp);
                    }

                    Data.sUnit = cXE.GetAttribute("Unit");
                    FcSetParamterData.ProgramDataLedCoef.lProgramDataList.Add(Data);
                }

                // SortProgram runs once, after all seven program lists are rebuilt, so it sees
                // only new data. It does not run at all if any earlier section threw.
                SortProgram();

                //Load Battery
                XmlNode cBatterry = cRoot.SelectSingleNode("Battery");
                // The battery stop attributes have no blank test. Convert.ToInt32 of an empty
                // string throws FormatException, so a missing StopCondition ends the load here,
                // before anything in Battery is stored.
                strTemp = ((XmlElement)cBatterry).GetAttribute("StopCondition");
                // The value is stored before the check boxes are set, and the checks below read it
                // back from FcSetParamterData.
                FcSetParamterData.iStopCondition = Convert.ToInt32(strTemp);

                // The three stop conditions are check boxes: all are cleared, then 0, 1 or 2
                // ticks the file's one. Any other value is stored in iStopCondition and leaves
                // none ticked.
                rdbStopVoltage.Checked = rdbStopCapability.Checked = rdbStopTime.Checked = false;
                if (FcSetParamterData.iStopCondition == 0)
                {
                    rdbStopVoltage.Checked = true;
                }
                else if (FcSetParamterData.iStopCondition == 1)
                {
                    rdbStopCapability.Checked = true;
                }
                else if (FcSetParamterData.iStopCondition == 2)
                {
                    rdbStopTime.Checked = true;
                }

                // Each stop setting is parsed into FcSetParamterData and then copied to its edit
                // control, so the form shows the loaded value. A missing attribute throws before
                // that control is updated.
                strTemp = ((XmlElement)cBatterry).GetAttribute("StopVoltage");
                FcSetParamterData.fStopVoltage = Convert.ToDouble(strTemp);
                edtStopVoltage.Value = FcSetParamterData.fStopVoltage;

                strTemp = ((XmlElement)cBatterry).GetAttribute("StopCapability");
                // StopCapability is read as a double into fStopCapt and shown in
                // edtStopCapability.
                FcSetParamterData.fStopCapt = Convert.ToDouble(strTemp);
                edtStopCapability.Value = FcSetParamterData.fStopCapt;

                // The stop time is stored as three separate integers for hours, minutes and
                // seconds. Each one is mandatory, parsed as a whole number, and mirrored to its
                // own control.
                strTemp = ((XmlElement)cBatterry).GetAttribute("StopTimeH");
                FcSetParamterData.iStopTimeH = Convert.ToInt32(strTemp);
                edtStopTimeH.Value = FcSetParamterData.iStopTimeH;

                strTemp = ((XmlElement)cBatterry).GetAttribute("StopTimeM");
                FcSetParamterData.iStopTimeM = Convert.ToInt32(strTemp);
                edtStopTimeM.Value = FcSetParamterData.iStopTimeM;

                strTemp = ((XmlElement)cBatterry).GetAttribute("StopTimeS");
                FcSetParamterData.iStopTimeS = Convert.ToInt32(strTemp);
                edtStopTimeS.Value = FcSetParamterData.iStopTimeS;

                //VList
                XmlNodeList cBatteryVList = cBatterry.SelectSingleNode("V").ChildNodes;
                // The battery lists, unlike the earlier sections, clamp each Value into the limits
                // held by FcMaxMinValue.
                FcSetParamterData.lBatteryDataVList.Clear();
                foreach (XmlNode cXNode in cBatteryVList)
                {
                    // A new CBatteryData is created per child. An absent Value leaves its starting
                    // value unclamped.
                    CBatteryData Data = new CBatteryData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        double fValue = Convert.ToDouble(strTemp);
                        // The upper limit is tested first. If fMaxVoltage were 30, a file value of
                        // 45 would be stored as 30. A value exactly equal to a limit fails both
                        // tests and is stored unchanged.
                        if (fValue > FcMaxMinValue.fMaxVoltage)
                        {
                            Data.fValue = FcMaxMinValue.fMaxVoltage;
                        }
                        else if (fValue < FcMaxMinValue.fMinVoltage)
                        {
                            // Values below fMinVoltage are raised to it, so a negative value in
                            // the file cannot pass through.
                            Data.fValue = FcMaxMinValue.fMinVoltage;
                        }
                        else
                        {
                            Data.fValue = fValue;
                        }
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        // Delay is not clamped. Any parsable number is stored as written.
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    FcSetParamterData.lBatteryDataVList.Add(Data);
                }

                //AList
                XmlNodeList cBatteryAList = cBatterry.SelectSingleNode("A").ChildNodes;
                FcSetParamterData.lBatteryDataAList.Clear();
                foreach (XmlNode cXNode in cBatteryAList)
                {
                    CBatteryData Data = new CBatteryData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        double fValue = Convert.ToDouble(strTemp);
                        // Current values are clamped to fMaxCurrent and fMinCurrent, using the
                        // same upper-then-lower order.
                        if (fValue > FcMaxMinValue.fMaxCurrent)
                        {
                            Data.fValue = FcMaxMinValue.fMaxCurrent;
                        }
                        else if (fValue < FcMaxMinValue.fMinCurrent)
                        {
                            Data.fValue = FcMaxMinValue.fMinCurrent;
                        }
                        else
                        {
                            Data.fValue = fValue;
                        }
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    // Entries are appended in file order, and SortBattery runs only after all four
                    // lists are filled.
                    FcSetParamterData.lBatteryDataAList.Add(Data);
                }

                //RList
                XmlNodeList cBatteryRList = cBatterry.SelectSingleNode("R").ChildNodes;
                FcSetParamterData.lBatteryDataRList.Clear();
                foreach (XmlNode cXNode in cBatteryRList)
                {
                    CBatteryData Data = new CBatteryData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        double fValue = Convert.ToDouble(strTemp);
                        // Resistance values are clamped to fMaxRes and fMinRes.
                        if (fValue > FcMaxMinValue.fMaxRes)
                        {
                            Data.fValue = FcMaxMinValue.fMaxRes;
                        }
                        else if (fValue < FcMaxMinValue.fMinRes)
                        {
                            Data.fValue = FcMaxMinValue.fMinRes;
                        }
                        else
                        {
                            Data.fValue = fValue;
                        }
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    FcSetParamterData.lBatteryDataRList.Add(Data);
                }

                //WList
                XmlNodeList cBatteryWList = cBatterry.SelectSingleNode("W").ChildNodes;
                FcSetParamterData.lBatteryDataWList.Clear();
                foreach (XmlNode cXNode in cBatteryWList)
                {
                    CBatteryData Data = new CBatteryData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Value");
                    if (false == strTemp.Equals(""))
                    {
                        double fValue = Convert.ToDouble(strTemp);
                        // Power values are clamped to fMaxPower and fMinPower.
                        if (fValue > FcMaxMinValue.fMaxPower)
                        {
                            Data.fValue = FcMaxMinValue.fMaxPower;
                        }
                        else if (fValue < FcMaxMinValue.fMinPower)
                        {
                            Data.fValue = FcMaxMinValue.fMinPower;
                        }
                        else
                        {
                            Data.fValue = fValue;
                        }
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    FcSetParamterData.lBatteryDataWList.Add(Data);
                }

                // SortBattery runs once, after all four battery lists are rebuilt and clamped.
                SortBattery();
                //Load GoNG
                grdGONG.Rows.Clear();
                // The grid is cleared before the list, and both are filled in the same loop. Row i
                // therefore pairs with list item i until SortGoNG runs.
                XmlNodeList cGoNGXml = cRoot.SelectSingleNode("GONG").ChildNodes;
                FcSetParamterData.lGoNGDataList.Clear();
                foreach (XmlNode cXNode in cGoNGXml)
                {
                    // Each GONG child yields one CGONGData and one grid row. Blank attributes
                    // leave the object's starting values in both places.
                    CGONGData Data = new CGONGData();
                    XmlElement cXE = (XmlElement)cXNode;

                    strTemp = cXE.GetAttribute("Mode");
                    if (false == strTemp.Equals(""))
                    {
                        // Mode and Type are kept as text, not parsed.
                        Data.sMode = strTemp;
                    }

                    strTemp = cXE.GetAttribute("Setting");
                    if (false == strTemp.Equals(""))
                    {
                        // Setting, Max, Min and Delay are parsed as doubles with the current
                        // culture.
                        Data.fSetting = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Type");
                    if (false == strTemp.Equals(""))
                    {
                        Data.sType = strTemp;
                    }

                    strTemp = cXE.GetAttribute("Max");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fMax = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Min");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fMin = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Delay");
                    if (false == strTemp.Equals(""))
                    {
                        Data.fDelay = Convert.ToDouble(strTemp);
                    }

                    strTemp = cXE.GetAttribute("Short");
                    if (false == strTemp.Equals(""))
                    {
                        // Only the integer 1 sets bShort to true. "0" or any other integer clears
                        // it, and a non-integer such as "true" throws FormatException.
                        if (1 == Convert.ToInt32(strTemp))
                        {
                            Data.bShort = true;
                        }
                        else
                        {
                            Data.bShort = false;
                        }
                    }

                    // Rows.Add() returns the index of the newly appended row, and the cells below
                    // are written through that index.
                    int iRow = grdGONG.Rows.Add();

                    // Column 0 is never written here. Cell 1 receives the boolean Short flag.
                    grdGONG.Rows[iRow].Cells[1].Value = Data.bShort;
                    grdGONG.Rows[iRow].Cells[2].Value = Data.sMode;
                    // Setting is written as a string produced by ToString with the current
                    // culture, while Max, Min and Delay are written as doubles.
                    grdGONG.Rows[iRow].Cells[3].Value = Data.fSetting.ToString();
                    // Cell 4 is always set to 0 and cell 9 to an empty string, whatever the file
                    // holds.
                    grdGONG.Rows[iRow].Cells[4].Value = 0;
                    grdGONG.Rows[iRow].Cells[5].Value = Data.sType;
                    grdGONG.Rows[iRow].Cells[6].Value = Data.fMax;
                    grdGONG.Rows[iRow].Cells[7].Value = Data.fMin;
                    grdGONG.Rows[iRow].Cells[8].Value = Data.fDelay;
                    grdGONG.Rows[iRow].Cells[9].Value = "";

                    // The list item is added after its grid row, so a throw while filling cells
                    // leaves a row without a matching list entry.
                    FcSetParamterData.lGoNGDataList.Add(Data);
                }
                // SortGoNG runs once, after every GONG row and list entry exist.
                SortGoNG();

                // SetControlParamterRange runs last, after every section is loaded. It is skipped
                // if any step above threw.
                SetControlParamterRange();

            }
            catch (Exception e)
            {
                // Only the exception message is shown. The method then returns normally, and the
                // state written before the failure remains.
                MessageBox.Show(e.Message);
            }
        }
    }
}
