namespace IT9000InterfaceDll
{
    /// <summary>
    /// IT9000装置数据栏位类别
    /// </summary>
    public class CDataField
    {
        /// <summary>
        /// 型别:0-比较数据 1-测量数据
        /// </summary>
        public int iDataType;
        /// <summary>
        /// 栏位名称
        /// </summary>
        public string DataName;
    }
}
