/*
 * Writes the per-model configuration in GlobalVariable.g_MachineModelConfigInformationList to XML
 * and reads it back. SaveHardwareConfigFile writes one MachineModel element per model with four
 * children in a fixed order: DeviceList, SeriesList, ParallelList and SyncList.
 * GetHardwareConfigList reads those children back by position, finds models by exact name and
 * refills their lists. The constructor prepares the document that both methods share, either
 * loaded from disk or as an empty Root. Both methods show exceptions in a message box instead of
 * passing them on.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace IT9000
{
    public class XmlHardwareConfig
    {
        private string sXmlFileName;
        private XmlDocument xmldoc;
        /// <summary>
        /// Loads an existing file or starts a document with an empty Root element. Exceptions are
        /// swallowed, and the Root fallback runs only when the file is absent, not when loading
        /// fails.
        /// </summary>
        public XmlHardwareConfig(string sFileName)
        {
            try
            {
                xmldoc = new XmlDocument();
                sXmlFileName = sFileName;
                if (File.Exists(sFileName))
                {
                    xmldoc.Load(sFileName);
                }
                else
                {
                    XmlNode root = xmldoc.CreateElement("Root");
                    xmldoc.AppendChild(root);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Appends one MachineModel element per model under Root and saves the document to the
        /// constructor's path. Returns true after saving; on an exception it shows the message and
        /// returns false. With no models, the document is saved unchanged.
        /// </summary>
        public bool SaveHardwareConfigFile()
        {
            try
            {
                // Reused for the Count attribute of each of the four lists; loading does not read
                // Count and counts the child elements instead.
                int iCount = 0;
                foreach (CMachineModelConfigInformation cMachineModelInfo in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    // Model and DeviceType are the attributes that GetHardwareConfigList uses to
                    // find or create the model on load.
                    XmlElement model = xmldoc.CreateElement("MachineModel");
                    model.SetAttribute("Model", cMachineModelInfo.sMachineModel);
                    model.SetAttribute("DeviceType", cMachineModelInfo.sDeviceType);

                    XmlElement deviceList = xmldoc.CreateElement("DeviceList");
                    iCount = cMachineModelInfo.lDeviceBaseInforamtionList.Count;
                    deviceList.SetAttribute("Count", iCount.ToString());

                    foreach (CDeviceBaseConfigInformation cDeviceInformation in cMachineModelInfo.lDeviceBaseInforamtionList)
                    {
                        XmlElement deviceInfo = xmldoc.CreateElement("DeviceInfo");
                        deviceInfo.SetAttribute("AliasName", cDeviceInformation.sAliasName);
                        deviceInfo.SetAttribute("DeviceInterface", cDeviceInformation.sDeviceInterface);
                        deviceInfo.SetAttribute("InterfaceParamter", cDeviceInformation.sInterfaceParamter);
                        deviceInfo.SetAttribute("ChannelNumber", cDeviceInformation.sChannelNumber);
                        deviceInfo.SetAttribute("SeriesName", cDeviceInformation.sSeriesName);
                        // The three type bytes are written as decimal text and parsed back with
                        // Convert.ToByte on load.
                        deviceInfo.SetAttribute("SeriesType", cDeviceInformation.iSeriesType.ToString());
                        deviceInfo.SetAttribute("ParallelName", cDeviceInformation.sParallelName);
                        deviceInfo.SetAttribute("ParallelType", cDeviceInformation.iParallelType.ToString());
                        deviceInfo.SetAttribute("SynchronizationName", cDeviceInformation.sSynchronizationName);
                        deviceInfo.SetAttribute("SynchronizationType", cDeviceInformation.iSynchronizationType.ToString());
                        deviceInfo.SetAttribute("Address", cDeviceInformation.sAddress);
                        deviceList.AppendChild(deviceInfo);
                    }
                    // The order of the four AppendChild calls on model sets child positions 0 to
                    // 3, which GetHardwareConfigList indexes directly; reordering them breaks
                    // loading.
                    model.AppendChild(deviceList);
                    //整理串联数据
                    XmlElement serieslist = xmldoc.CreateElement("SeriesList");
                    iCount = cMachineModelInfo.SPSConfigInformation.lSeriesList.Count;
                    serieslist.SetAttribute("Count", iCount.ToString());
                    foreach (CSeriesInformation cSeriesInfo in cMachineModelInfo.SPSConfigInformation.lSeriesList)
                    {
                        XmlElement seriesInfo = xmldoc.CreateElement("SeriesInfo");
                        seriesInfo.SetAttribute("AliasName", cSeriesInfo.sAliasName);
                        // The flag is stored as "1" or "0", and loading treats only 1 as true.
                        if (cSeriesInfo.bSync)
                            seriesInfo.SetAttribute("Sync", "1");
                        else
                            seriesInfo.SetAttribute("Sync", "0");
                        foreach (CAliasInformation cAliasInfo in cSeriesInfo.lAliasList)
                        {
                            XmlElement aliasInfo = xmldoc.CreateElement("AliasInfo");
                            aliasInfo.SetAttribute("AliasName", cAliasInfo.AliasName);
                            aliasInfo.SetAttribute("AliasType", cAliasInfo.AliasType.ToString());
                            aliasInfo.SetAttribute("fPerRate", cAliasInfo.fPerRate.ToString());
                            seriesInfo.AppendChild(aliasInfo);
                        }
                        serieslist.AppendChild(seriesInfo);
                    }
                    model.AppendChild(serieslist);
                    //整理并联数据
                    XmlElement parallellist = xmldoc.CreateElement("ParallelList");
                    iCount = cMachineModelInfo.SPSConfigInformation.lParallelList.Count;
                    parallellist.SetAttribute("Count", iCount.ToString());
                    foreach (CParallelInformation cParallelInfo in cMachineModelInfo.SPSConfigInformation.lParallelList)
                    {
                        XmlElement parallelInfo = xmldoc.CreateElement("ParallelInfo");
                        parallelInfo.SetAttribute("AliasName", cParallelInfo.sAliasName);
                        if (cParallelInfo.bSync)
                            parallelInfo.SetAttribute("Sync", "1");
                        else
                            parallelInfo.SetAttribute("Sync", "0");
                        foreach (CAliasInformation cAliasInfo in cParallelInfo.lAliasList)
                        {
                            XmlElement aliasInfo = xmldoc.CreateElement("AliasInfo");
                            aliasInfo.SetAttribute("AliasName", cAliasInfo.AliasName);
                            aliasInfo.SetAttribute("AliasType", cAliasInfo.AliasType.ToString());
                            aliasInfo.SetAttribute("fPerRate", cAliasInfo.fPerRate.ToString());
                            parallelInfo.AppendChild(aliasInfo);
                        }
                        parallellist.AppendChild(parallelInfo);
                    }
                    model.AppendChild(parallellist);
                    //整理同步数据
                    XmlElement synclist = xmldoc.CreateElement("SyncList");
                    iCount = cMachineModelInfo.SPSConfigInformation.lSynchronizationList.Count;
                    synclist.SetAttribute("Count", iCount.ToString());
                    foreach (CSynchronizationInformation cSyncInfo in cMachineModelInfo.SPSConfigInformation.lSynchronizationList)
                    {
                        XmlElement syncInfo = xmldoc.CreateElement("SyncInfo");
                        syncInfo.SetAttribute("AliasName", cSyncInfo.sAliasName);
                        // Sync groups store bSOrP as SorP "1" or "0", in place of the Sync flag
                        // that series and parallel groups carry.
                        if (cSyncInfo.bSOrP)
                            syncInfo.SetAttribute("SorP", "1");
                        else
                            syncInfo.SetAttribute("SorP", "0");
                        foreach (CAliasInformation cAliasInfo in cSyncInfo.lAliasList)
                        {
                            XmlElement aliasInfo = xmldoc.CreateElement("AliasInfo");
                            aliasInfo.SetAttribute("AliasName", cAliasInfo.AliasName);
                            aliasInfo.SetAttribute("AliasType", cAliasInfo.AliasType.ToString());
                            // Sync members are written without fPerRate, and loading does not set
                            // it for them.
                            syncInfo.AppendChild(aliasInfo);
                        }
                        synclist.AppendChild(syncInfo);
                    }
                    model.AppendChild(synclist);
                    // Root is looked up once per model. When the document has no Root, this
                    // throws, the message is shown and nothing is saved.
                    XmlNode root = xmldoc.SelectSingleNode("Root");
                    root.AppendChild(model);
                }
                xmldoc.Save(sXmlFileName);
                return true;
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns the first model whose name equals sMachineModel exactly, with case and spaces
        /// significant, or null. GetHardwareConfigList uses null to decide whether to add a new
        /// model.
        /// </summary>
        private CMachineModelConfigInformation GetMachineModelConfigInformation(string sMachineModel)
        {
            foreach (CMachineModelConfigInformation cMachineModelInfo in GlobalVariable.g_MachineModelConfigInformationList)
            {
                if (string.Equals(cMachineModelInfo.sMachineModel, sMachineModel))
                    return cMachineModelInfo;
            }
            return null;
        }
        /// <summary>
        /// Reads each qualifying child of Root into the global model list. A model with a matching
        /// name is reused and its four lists are emptied before refilling; other models are
        /// appended, and models not in the file are left untouched. An exception stops the load and
        /// shows its message. Models already processed keep their new contents, and the current one
        /// may be only partly filled because its lists were cleared first.
        /// </summary>
        public void GetHardwareConfigList()
        {
            try
            {
                XmlNode root = xmldoc.SelectSingleNode("Root");
                XmlNodeList childInfo = root.ChildNodes;
                foreach (XmlNode child in childInfo)
                {
                    // Children without exactly four child nodes are skipped, because the code
                    // below indexes positions 0 to 3; any child node, such as a comment, counts
                    // toward the four.
                    if (child.ChildNodes.Count != 4)
                        continue;
                    XmlElement childE = (XmlElement)child;
                    string sTempMachineModel = childE.GetAttribute("Model");
                    string sDeviceType = childE.GetAttribute("DeviceType");
                    CMachineModelConfigInformation cTempModelInfo = GetMachineModelConfigInformation(sTempMachineModel);
                    if (cTempModelInfo == null)
                    {
                        cTempModelInfo = new CMachineModelConfigInformation(sDeviceType, sTempMachineModel);
                        GlobalVariable.g_MachineModelConfigInformationList.Add(cTempModelInfo);
                    }
                    // Clearing before filling means that loading twice does not duplicate entries
                    // in a reused model.
                    cTempModelInfo.lDeviceBaseInforamtionList.Clear();
                    cTempModelInfo.SPSConfigInformation.lParallelList.Clear();
                    cTempModelInfo.SPSConfigInformation.lSeriesList.Clear();
                    cTempModelInfo.SPSConfigInformation.lSynchronizationList.Clear();
                    //整理设备基本配置信息
                    XmlNode baseSet = child.ChildNodes[0];
                    XmlNodeList baseInfo = baseSet.ChildNodes;
                    foreach (XmlNode child2 in baseInfo)
                    {
                        XmlElement childE2 = (XmlElement)child2;
                        CDeviceBaseConfigInformation cTempDeviceInfo = new CDeviceBaseConfigInformation();
                        cTempDeviceInfo.sAliasName = childE2.GetAttribute("AliasName");
                        cTempDeviceInfo.sDeviceInterface = childE2.GetAttribute("DeviceInterface");
                        cTempDeviceInfo.sInterfaceParamter = childE2.GetAttribute("InterfaceParamter");
                        cTempDeviceInfo.sChannelNumber = childE2.GetAttribute("ChannelNumber");
                        cTempDeviceInfo.sSeriesName = childE2.GetAttribute("SeriesName");
                        cTempDeviceInfo.sParallelName = childE2.GetAttribute("ParallelName");
                        cTempDeviceInfo.sSynchronizationName = childE2.GetAttribute("SynchronizationName");
                        cTempDeviceInfo.sAddress = childE2.GetAttribute("Address");
                        // The type bytes are parsed in a nested try. An empty or out-of-range
                        // value, such as "" or "300", stops the remaining assignments, so a
                        // missing SeriesType leaves all three types unset. The device is still
                        // added.
                        try
                        {
                            cTempDeviceInfo.iSeriesType = Convert.ToByte(childE2.GetAttribute("SeriesType"));
                            cTempDeviceInfo.iParallelType = Convert.ToByte(childE2.GetAttribute("ParallelType"));
                            cTempDeviceInfo.iSynchronizationType = Convert.ToByte(childE2.GetAttribute("SynchronizationType"));
                        }
                        catch { }
                        cTempModelInfo.lDeviceBaseInforamtionList.Add(cTempDeviceInfo);
                    }
                    //整理串联数据
                    XmlNode series = child.ChildNodes[1];
                    XmlNodeList seriesInfo = series.ChildNodes;
                    foreach (XmlNode child2 in seriesInfo)
                    {
                        XmlElement childE2 = (XmlElement)child2;
                        string sTempAliasName = childE2.GetAttribute("AliasName");
                        // A missing or non-numeric Sync value throws here and ends the whole load,
                        // unlike the type fields above.
                        int iTempSync = Convert.ToInt32(childE2.GetAttribute("Sync"));
                        CSeriesInformation cTempSeriesInfo = new CSeriesInformation(sTempAliasName);
                        cTempSeriesInfo.bSync = iTempSync == 1;
                        XmlNodeList aliasInfo = child2.ChildNodes;
                        foreach (XmlNode child3 in aliasInfo)
                        {
                            XmlElement childE3 = (XmlElement)child3;
                            sTempAliasName = childE3.GetAttribute("AliasName");
                            // AliasType must parse as a byte, 0 to 255; any other value ends the
                            // load.
                            byte iTempAliasType = Convert.ToByte(childE3.GetAttribute("AliasType"));
                            CAliasInformation cTempAliasInfo = new CAliasInformation(sTempAliasName, iTempAliasType);
                            // fPerRate must parse as a number in the current culture, matching how
                            // it was written.
                            cTempAliasInfo.fPerRate = Convert.ToDouble(childE3.GetAttribute("fPerRate"));
                            cTempSeriesInfo.lAliasList.Add(cTempAliasInfo);
                        }
                        cTempModelInfo.SPSConfigInformation.lSeriesList.Add(cTempSeriesInfo);
                    }
                    //整理并联数据
                    XmlNode parallel = child.ChildNodes[2];
                    XmlNodeList parallelInfo = parallel.ChildNodes;
                    foreach (XmlNode child2 in parallelInfo)
                    {
                        XmlElement childE2 = (XmlElement)child2;
                        string sTempAliasName = childE2.GetAttribute("AliasName");
                        int iTempSync = Convert.ToInt32(childE2.GetAttribute("Sync"));
                        CParallelInformation cTempParallelInfo = new CParallelInformation(sTempAliasName);
                        cTempParallelInfo.bSync = iTempSync == 1;
                        XmlNodeList aliasInfo = child2.ChildNodes;
                        foreach (XmlNode child3 in aliasInfo)
                        {
                            XmlElement childE3 = (XmlElement)child3;
                            sTempAliasName = childE3.GetAttribute("AliasName");
                            byte iTempAliasType = Convert.ToByte(childE3.GetAttribute("AliasType"));
                            CAliasInformation cTempAliasInfo = new CAliasInformation(sTempAliasName, iTempAliasType);
                            cTempAliasInfo.fPerRate = Convert.ToDouble(childE3.GetAttribute("fPerRate"));
                            cTempParallelInfo.lAliasList.Add(cTempAliasInfo);
                        }
                        cTempModelInfo.SPSConfigInformation.lParallelList.Add(cTempParallelInfo);
                    }
                    //整理同步数据
                    XmlNode syncList = child.ChildNodes[3];
                    XmlNodeList syncInfo = syncList.ChildNodes;
                    foreach (XmlNode child2 in syncInfo)
                    {
                        XmlElement childE2 = (XmlElement)child2;
                        string sTempAliasName = childE2.GetAttribute("AliasName");
                        int iTempSorP = Convert.ToInt32(childE2.GetAttribute("SorP"));
                        CSynchronizationInformation cTempsyncInfo = new CSynchronizationInformation(sTempAliasName);
                        cTempsyncInfo.bSOrP = iTempSorP == 1;
                        XmlNodeList aliasInfo = child2.ChildNodes;
                        foreach (XmlNode child3 in aliasInfo)
                        {
                            XmlElement childE3 = (XmlElement)child3;
                            sTempAliasName = childE3.GetAttribute("AliasName");
                            byte iTempAliasType = Convert.ToByte(childE3.GetAttribute("AliasType"));
                            CAliasInformation cTempAliasInfo = new CAliasInformation(sTempAliasName, iTempAliasType);
                            cTempsyncInfo.lAliasList.Add(cTempAliasInfo);
                        }
                        cTempModelInfo.SPSConfigInformation.lSynchronizationList.Add(cTempsyncInfo);
                    }
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
    }
}
