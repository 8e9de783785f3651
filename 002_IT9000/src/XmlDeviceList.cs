/*
 * Converts device settings between shared global lists and an XML file whose Root holds a device
 * section and a relation section. The constructor loads the file or starts an empty Root.
 * SaveDeviceList turns every channel of every model in
 * GlobalVariable.g_MachineModelConfigInformationList into a DeviceInfo element and every series,
 * parallel and sync group into a RelationInfo element, then saves. GetDeviceList reads the file
 * the other way: it rebuilds GlobalVariable.g_lHardwareList by grouping channels by interface
 * parameter, then adds relations to GlobalVariable.g_lRelationConfig. The private lookups search
 * those global lists, so the device pass must finish before relations are resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace IT9000
{
    public class XmlDeviceList
    {
        private string sXmlFileName;
        private XmlDocument xmldoc;
        /// <summary>
        /// Finds the hardware entry whose interface parameter matches, ignoring surrounding spaces
        /// and letter case, so " gpib0::5 " matches "GPIB0::5". Returns the first match or null,
        /// and GetDeviceList uses null to decide whether to create a new entry.
        /// </summary>
        private CHardWareConfig GetExistsDeviceConfig(string sInerfaceParamter)
        {
            foreach (CHardWareConfig hardwareInfo in GlobalVariable.g_lHardwareList)
            {
                if(hardwareInfo.cBaseConfig.sInterfaceParam.Trim().ToUpper() == sInerfaceParamter.Trim().ToUpper())
                {
                    return hardwareInfo;
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetExistsDeviceConfig, but over relation aliases in
        /// GlobalVariable.g_lRelationConfig; null means no relation with that name is known yet.
        /// </summary>
        private CRelationConfig GetExistsRelationConfig(string sRelationName)
        {
            foreach (CRelationConfig cRelation in GlobalVariable.g_lRelationConfig)
            {
                if(cRelation.RelationAlias.Trim().ToUpper() == sRelationName.Trim().ToUpper())
                {
                    return cRelation;
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the sub-device whose mapping name and channel form the alias, as mapping name "PS"
        /// with channel 2 gives "PS@2". It copies that sub-device's parent device type and machine
        /// model into the ref arguments. When nothing matches, the arguments keep the values the
        /// caller passed in.
        /// </summary>
        private void GetRelationDeviceTypeAndModel(string sAlias, ref string sType, ref string sModel)
        {
            foreach (CHardWareConfig hardwareInfo in GlobalVariable.g_lHardwareList)
            {
                foreach (CSubHDConfig subhdinfo in hardwareInfo.lSubDeviceList)
                {
                    string sTempAlias = subhdinfo.sMappingName + "@" + subhdinfo.iChannelNum.ToString();
                    if (sTempAlias.Trim().ToUpper() == sAlias.Trim().ToUpper())
                    {
                        sType = hardwareInfo.cBaseConfig.sDeviceType;
                        sModel = hardwareInfo.cBaseConfig.sMachineModel;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the path, and loads the file when it exists; otherwise starts a document holding
        /// only an empty Root element. Exceptions are swallowed, so a failed load still yields an
        /// object. The Root fallback runs only when the file is absent, not when loading fails.
        /// </summary>
        public XmlDeviceList(string sFileName)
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
        /// Builds a UseDevice section with one TestPlatform and a Relation section from the model
        /// list, puts both under Root and writes the file. Returns true after saving and false on
        /// any exception, without showing a message.
        /// </summary>
        public bool SaveDeviceList()
        {
            try
            {
                XmlElement uselist = xmldoc.CreateElement("UseDevice");
                XmlElement testpar = xmldoc.CreateElement("TestPlatform");
                testpar.SetAttribute("Number", "1");
                // DeviceId counter runs across all models, so two models with two channels each
                // give ids 1 to 4.
                int iCount = 0;
                foreach(CMachineModelConfigInformation model in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    foreach(CDeviceBaseConfigInformation cDeviceInfo in model.lDeviceBaseInforamtionList)
                    {
                        iCount++;
                        XmlElement sTempDeviceInfo = xmldoc.CreateElement("DeviceInfo");
                        sTempDeviceInfo.SetAttribute("DeviceId", iCount.ToString());
                        // Name joins alias and channel with '@', the form that GetDeviceList
                        // splits and GetRelationDeviceTypeAndModel rebuilds; alias "PS" on channel
                        // "2" gives "PS@2".
                        sTempDeviceInfo.SetAttribute("Name", cDeviceInfo.sAliasName + "@" + cDeviceInfo.sChannelNumber);
                        // ActKind and VirKind both carry the device type, InterfacePrm and
                        // VisaDesc both carry the interface parameter, and Channel and Addr both
                        // carry the channel number. GetDeviceList reads only ActKind, Type,
                        // Interface, InterfacePrm, Addr and Name.
                        sTempDeviceInfo.SetAttribute("ActKind", model.sDeviceType);
                        sTempDeviceInfo.SetAttribute("VirKind", model.sDeviceType);
                        sTempDeviceInfo.SetAttribute("Type", model.sMachineModel);
                        sTempDeviceInfo.SetAttribute("Interface", cDeviceInfo.sDeviceInterface);
                        sTempDeviceInfo.SetAttribute("InterfacePrm", cDeviceInfo.sInterfaceParamter);
                        sTempDeviceInfo.SetAttribute("VisaDesc", cDeviceInfo.sInterfaceParamter);
                        sTempDeviceInfo.SetAttribute("Channel", cDeviceInfo.sChannelNumber);
                        sTempDeviceInfo.SetAttribute("Addr", cDeviceInfo.sChannelNumber);
                        testpar.AppendChild(sTempDeviceInfo);
                    }
                }
                uselist.AppendChild(testpar);
                XmlElement relation = xmldoc.CreateElement("Relation");
                // A second pass over the same models writes one RelationInfo per series, parallel
                // and sync group, tagged Series, Parallel or Sync, with UseDeviceNumber fixed at
                // "1".
                foreach(CMachineModelConfigInformation model in GlobalVariable.g_MachineModelConfigInformationList)
                {
                    //串联的整理
                    foreach(CSeriesInformation cSeriesInfo in model.SPSConfigInformation.lSeriesList)
                    {
                        XmlElement sTempRelation = xmldoc.CreateElement("RelationInfo");
                        sTempRelation.SetAttribute("Name", cSeriesInfo.sAliasName);
                        sTempRelation.SetAttribute("Type", "Series");
                        sTempRelation.SetAttribute("UseDeviceNumber", "1");
                        // Joins member alias names with commas and no leading comma, so members A,
                        // B and C give "A,B,C"; an empty member list gives an empty DeviceList.
                        StringBuilder sbTemp = new StringBuilder();
                        for (int i = 0; i < cSeriesInfo.lAliasList.Count; i++)
                        {
                            CAliasInformation cAliasInfo = cSeriesInfo.lAliasList[i];
                            if (i == 0)
                                sbTemp.Append(cAliasInfo.AliasName);
                            else
                                sbTemp.Append("," + cAliasInfo.AliasName);
                        }
                        sTempRelation.SetAttribute("DeviceList", sbTemp.ToString());
                        relation.AppendChild(sTempRelation);
                    }
                    //并联的整理
                    foreach (CParallelInformation cParallelInfo in model.SPSConfigInformation.lParallelList)
                    {
                        XmlElement sTempRelation = xmldoc.CreateElement("RelationInfo");
                        sTempRelation.SetAttribute("Name", cParallelInfo.sAliasName);
                        sTempRelation.SetAttribute("Type", "Parallel");
                        sTempRelation.SetAttribute("UseDeviceNumber", "1");
                        StringBuilder sbTemp = new StringBuilder();
                        for (int i = 0; i < cParallelInfo.lAliasList.Count; i++)
                        {
                            CAliasInformation cAliasInfo = cParallelInfo.lAliasList[i];
                            if (i == 0)
                                sbTemp.Append(cAliasInfo.AliasName);
                            else
                                sbTemp.Append("," + cAliasInfo.AliasName);
                        }
                        sTempRelation.SetAttribute("DeviceList", sbTemp.ToString());
                        relation.AppendChild(sTempRelation);
                    }
                    //同步的整理
                    foreach (CSynchronizationInformation cSynchronInfo in model.SPSConfigInformation.lSynchronizationList)
                    {
                        XmlElement sTempRelation = xmldoc.CreateElement("RelationInfo");
                        sTempRelation.SetAttribute("Name", cSynchronInfo.sAliasName);
                        sTempRelation.SetAttribute("Type", "Sync");
                        sTempRelation.SetAttribute("UseDeviceNumber", "1");
                        StringBuilder sbTemp = new StringBuilder();
                        for (int i = 0; i < cSynchronInfo.lAliasList.Count; i++)
                        {
                            CAliasInformation cAliasInfo = cSynchronInfo.lAliasList[i];
                            if (i == 0)
                                sbTemp.Append(cAliasInfo.AliasName);
                            else
                                sbTemp.Append("," + cAliasInfo.AliasName);
                        }
                        sTempRelation.SetAttribute("DeviceList", sbTemp.ToString());
                        relation.AppendChild(sTempRelation);
                    }
                }

                // Both sections are attached after the loops, so if the document has no Root
                // element this line throws and the method returns false without saving.
                XmlNode  root = xmldoc.SelectSingleNode("Root");
                root.AppendChild(uselist);
                root.AppendChild(relation);
                xmldoc.Save(sXmlFileName);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Root's first child is read as the device section and its second as the relation section,
        /// by position rather than by name. Any exception stops the rest of the load and shows its
        /// message, and entries added before the failure stay in the global lists.
        /// </summary>
        public void GetDeviceList()
        {
            // Only the hardware list is cleared. Relations already in the global list are kept,
            // and a relation in the file with the same name is skipped rather than updated.
            GlobalVariable.g_lHardwareList.Clear();
            try
            {
                XmlNode root = xmldoc.SelectSingleNode("Root");
                XmlNode uselist = root.ChildNodes[0].SelectSingleNode("TestPlatform ");
                XmlNodeList deviceinfo = uselist.ChildNodes;
                foreach (XmlNode childnode in deviceinfo)
                {
                    XmlElement childE = (XmlElement)childnode;
                    string sInterfaceParameter = childE.GetAttribute("InterfacePrm");
                    // Elements that share an interface parameter, after trimming and case folding,
                    // become channels of one hardware entry; type, model, interface and address
                    // come only from the first such element.
                    CHardWareConfig cTempHardWareInfo = GetExistsDeviceConfig(sInterfaceParameter);
                    if (cTempHardWareInfo == null)
                    {
                        cTempHardWareInfo = new CHardWareConfig();
                        cTempHardWareInfo.cBaseConfig = new CBaseHDConfig();
                        cTempHardWareInfo.lSubDeviceList = new List<CSubHDConfig>();
                        cTempHardWareInfo.cBaseConfig.sDeviceType = childE.GetAttribute("ActKind");
                        cTempHardWareInfo.cBaseConfig.sMachineModel = childE.GetAttribute("Type");
                        cTempHardWareInfo.cBaseConfig.sInterfaceType = childE.GetAttribute("Interface");
                        cTempHardWareInfo.cBaseConfig.sInterfaceParam = sInterfaceParameter;
                        // Addr holds the saved channel number, so it must parse as an integer; an
                        // empty or non-numeric value throws and ends the load.
                        cTempHardWareInfo.cBaseConfig.iAddress = Convert.ToInt32(childE.GetAttribute("Addr"));
                        GlobalVariable.g_lHardwareList.Add(cTempHardWareInfo);
                    }
                    // Splits the saved name back into mapping name and channel, so "PS@2" gives
                    // "PS" and 2. A name with no '@' has no second element, so indexing it throws
                    // and ends the load.
                    string[] sNameArray = childE.GetAttribute("Name").Split('@');
                    CSubHDConfig cTempSubChannelInfo = new CSubHDConfig();
                    cTempSubChannelInfo.sMappingName = sNameArray[0];
                    cTempSubChannelInfo.iChannelNum = Convert.ToInt32(sNameArray[1]);
                    cTempHardWareInfo.lSubDeviceList.Add(cTempSubChannelInfo);
                }

                // Relations are read only after every device is loaded, because
                // GetRelationDeviceTypeAndModel searches the hardware list just rebuilt.
                XmlNode relation = root.ChildNodes[1];
                deviceinfo = relation.ChildNodes;
                foreach (XmlNode childnode in deviceinfo)
                {
                    XmlElement childE = (XmlElement)childnode;
                    string sTempAreaName = childE.GetAttribute("Name");
                    CRelationConfig cRelationInfo = GetExistsRelationConfig(sTempAreaName);

                    if (cRelationInfo == null)
                    {
                        cRelationInfo = new CRelationConfig();
                        cRelationInfo.lSelectChannelList = new List<CSetValuePerRate>();
                        cRelationInfo.RelationAlias = sTempAreaName;
                        cRelationInfo.RelationType = childE.GetAttribute("Type");
                        string sDeviceList = childE.GetAttribute("DeviceList");
                        string[] sList = sDeviceList.Split(',');

                        string sType = "";
                        string sModel = "";
                        // Type and model come from the first listed member only; if that member
                        // matches no loaded channel, both stay empty.
                        GetRelationDeviceTypeAndModel(sList[0], ref sType, ref sModel);
                        cRelationInfo.sDeviceType = sType;
                        cRelationInfo.sDeviceName = sModel;

                        // Each member gets an equal share, rounded to at most seven decimals by
                        // formatting and parsing back. Three members give 0.3333333 each and two
                        // give 0.5. An empty DeviceList splits into one empty name, so it yields
                        // one member with share 1.
                        float fPerRate = 1f / sList.Length;
                        fPerRate = Convert.ToSingle(fPerRate.ToString("0.#######"));
                        for (int i = 0; i < sList.Length; i++)
                        {
                            CSetValuePerRate cTempSetValuePerRate = new CSetValuePerRate();
                            cTempSetValuePerRate.sAliasName = sList[i];
                            cTempSetValuePerRate.fPerRate = fPerRate;
                            cRelationInfo.lSelectChannelList.Add(cTempSetValuePerRate);
                        }
                        GlobalVariable.g_lRelationConfig.Add(cRelationInfo);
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
