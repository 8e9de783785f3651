using System.Collections.Generic;

namespace IT9000InterfaceDll
{
    /// <summary>
    /// 装置基本信息
    /// </summary>
    public class CMulDeviceBaseInformation
    {
        /// <summary>
        /// 装置类别
        /// </summary>
        public string DeviceType;
        /// <summary>
        /// 装置通道，如果多通道以":"分号隔开，如'1:2'
        /// </summary>
        public string sChannelNumber;
        /// <summary>
        /// 硬体位址
        /// </summary>
        public int iHardwareAddr;
        /// <summary>
        /// 装置别名
        /// </summary>
        public string DeviceAliasName;
    }

    /// <summary>
    /// 子装置信息
    /// </summary>
    public class CSubDeviceInformation
    {
        /// <summary>
        /// Sub-device name, paired with the channel number below as one entry in a device's
        /// sub-device list.
        /// </summary>
        public string sSubDeviceName;
        /// <summary>
        /// 子装置通道
        /// </summary>
        public int iChannelNumber;
    }

    /// <summary>
    /// 装置信息
    /// </summary>
    public class CDeviceInformation
    {
        /// <summary>
        /// 装置ID
        /// </summary>
        public int DeviceID;
        /// <summary>
        /// 装置中文名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 宽阔种类
        /// </summary>
        public string Actkind;
        /// <summary>
        /// 逻辑种类
        /// </summary>
        public string VirKind;
        /// <summary>
        /// 装置类型，如IT6333,IT6630
        /// </summary>
        public string Type;
        /// <summary>
        /// 装置连线类别，GPIB;VISA
        /// </summary>
        public string Interface;
        /// <summary>
        /// 连结装置所需参数
        /// </summary>
        public string InterfacePrm;
        /// <summary>
        /// VISA resource description for the device, kept next to Interface and InterfacePrm, which
        /// describe the same connection.
        /// </summary>
        public string VisaDesc;
        /// <summary>
        /// 硬体位址
        /// </summary>
        public int Addr;
        /// <summary>
        /// 子装置链表
        /// </summary>
        public List<CSubDeviceInformation> lSubDevicelList;
    }
}
