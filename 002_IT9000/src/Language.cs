/*
 * Reads and writes language settings in an XML file under its Root element. The default language
 * sits in the Name attribute of Root/MenuSetting/DefaultLanguage. Menu texts come from the
 * MenuItem element whose Name matches the chosen language. UI texts come from the Language element
 * with the matching Name under the Root child named after the screen. Every method first checks
 * that the file exists. Every method also catches all exceptions, so a missing element ends in a
 * fallback value and not in a throw.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.IO;


namespace IT9000
{
    public static class Language
    {
        /// <summary>
        /// 从配置文件中获取语言的类型
        /// </summary>
        /// <param name="sXmlName">配置文件全名包含路径</param>
        /// <returns>返回从文件中获取到的语言类型,如"English"、"CN"、"TW",返回""表示获取语言设置失败</returns>
        public static string ReadDefaultLanguage(string sXmlName)
        {
            // If any element on the path or the Name attribute is missing, a
            // NullReferenceException is thrown and caught, and "" is returned.
            if (!File.Exists(sXmlName)) return "";

            try
            {
                XDocument doc = XDocument.Load(sXmlName);
                XElement elem = doc.Element("Root");
                XElement elem1 = elem.Element("MenuSetting");
                XElement elem2 = elem1.Element("DefaultLanguage");
                return elem2.Attribute("Name").Value;
            }
            catch (Exception)
            {
            }
            return "";
        }


        /// <summary>
        /// 保存语言类型到配置文件中
        /// </summary>
        /// <param name="sXmlName">配置文件全名包含路径</param>
        public static void SaveDefaultLanguage(string sXmlName,string sLanguage)
        {
            // SetAttributeValue adds the Name attribute if it is missing. A missing file or
            // element leaves the file unchanged, with no error reported.
            if (!File.Exists(sXmlName)) return;

            try
            {
                XDocument doc = XDocument.Load(sXmlName);
                XElement elem = doc.Element("Root");
                XElement elem1 = elem.Element("MenuSetting");
                XElement elem2 = elem1.Element("DefaultLanguage");
                elem2.SetAttributeValue("Name", sLanguage);
                doc.Save(sXmlName);
            }
            catch
            {
            }
        }




        /// <summary>
        /// 读取菜单语言
        /// </summary>
        /// <returns>返回菜单语言仓库集合,返回NULL表示获取失败</returns>
        public static Dictionary<string, string> ReadMenuItemLanguage(string sXmlName, string sDefaultLanguage)
        {
            // Only the first MenuItem whose Name equals the language is read. Its Item elements
            // are mapped from Title to Name, the reverse of the order in ReadUILanguage. If the
            // file exists but nothing matches or parsing fails, the method returns a dictionary,
            // not null.
            if (!File.Exists(sXmlName)) return null;

            Dictionary<string, string> dictLanguage = new Dictionary<string, string>();

            try
            {

                XDocument doc = XDocument.Load(sXmlName);

                XElement elem = doc.Element("Root");

                XElement elem1 = elem.Element("MenuSetting");

                IEnumerable<XNode> xenum = elem1.Descendants("MenuItem");


                foreach (XNode temp in xenum)
                {
                    if (temp is XElement)
                    {
                        if (((XElement)temp).Attribute("Name").Value == sDefaultLanguage)
                        {
                            IEnumerable<XNode> xenum1 = ((XElement)temp).Descendants("Item");
                            foreach (XNode temp1 in xenum1)
                            {
                                if (temp1 is XElement)
                                {
                                    // A repeated Title makes Add throw. The catch below then ends
                                    // the loop, and the entries added so far are returned.
                                    dictLanguage.Add(((XElement)temp1).Attribute("Title").Value, ((XElement)temp1).Attribute("Name").Value);
                                }
                            }
                            return dictLanguage;
                        }
                    }
                }

            }
            catch
            {
            }
            return dictLanguage;
        }



        /// <summary>
        /// 读取UI界面语言
        /// </summary>
        /// <param name="sXmlName">配置文件名称</param>
        /// <param name="sUIName">UI界面名称</param>
        /// <param name="sLanguage">语言类型</param>
        /// <returns>返回值为语言仓库,为null则表示失败</returns>
        public static Dictionary<string, string> ReadUILanguage(string sXmlName, string sUIName, string sLanguage)
        {
            // Label elements are mapped from Name to Title. An unknown screen name, no matching
            // Language element, or a repeated Label Name all make the method return null.
            if (!File.Exists(sXmlName)) return null;

            Dictionary<string, string> dictLanguage = new Dictionary<string, string>();

            try
            {
                XDocument doc = XDocument.Load(sXmlName);

                XElement elem = doc.Element("Root");

                XElement elem1 = elem.Element(sUIName);

                IEnumerable<XNode> xenum = elem1.Descendants("Language");

                foreach (XNode temp in xenum)
                {
                    if (temp is XElement)
                    {
                        if (((XElement)temp).Attribute("Name").Value == sLanguage)
                        {
                            IEnumerable<XNode> xenum1 = ((XElement)temp).Descendants("Label");
                            foreach (XNode temp1 in xenum1)
                            {
                                if (temp1 is XElement)
                                {
                                    dictLanguage.Add(((XElement)temp1).Attribute("Name").Value, ((XElement)temp1).Attribute("Title").Value);
                                }
                            }
                            return dictLanguage;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;

        }
    }
}
