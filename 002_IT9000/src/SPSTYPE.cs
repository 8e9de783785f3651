namespace IT9000
{
    /// <summary>
    /// 串并联类型: 0 串联, 1 并联, 2 同步 (与 frmAddSPSConfig.FiSPSType 相同)。
    /// </summary>
    public enum SPSTYPE
    {
        SERISE = 0,
        PARALLEL = 1,
        SYNCHRONIZATION = 2
    }
}
