namespace IT9000InterfaceDll
{
    /// <summary>
    /// 装置数据栏位类别, 存入 CDataField.iDataType (转为 int)
    /// </summary>
    public enum CDataType
    {
        /// <summary>
        /// 比较数据
        /// </summary>
        dtCompare = 0,
        /// <summary>
        /// 测量数据 (可读写: GetData 读, SetData 写)
        /// </summary>
        dtReadWrite = 1
    }
}
