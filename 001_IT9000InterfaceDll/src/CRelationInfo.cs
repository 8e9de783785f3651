using System.Collections.Generic;

namespace IT9000InterfaceDll
{
    /// <summary>
    /// 库录档信息
    /// </summary>
    public class CRelationInfo
    {
        /// <summary>
        /// 库录档名称
        /// </summary>
        public string RelationInfoName;
        /// <summary>
        /// 库录档型别
        /// </summary>
        public string RelationType;
        /// <summary>
        /// 装置链表
        /// </summary>
        public List<CDeviceInformation> DeviceInformationList;
    }
}
