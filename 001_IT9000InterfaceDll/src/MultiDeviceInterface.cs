using System.Windows.Forms;

namespace IT9000InterfaceDll
{
    /// <summary>
    /// 插件功能介面，所有外部插件必须实现此介面
    /// 支援多通道装置介面方法
    /// </summary>
    public interface IIT9000MulDevice
    {
        /// <summary>
        /// 插件名称
        /// </summary>
        string PlugName { get; }
        /// <summary>
        /// 插件功能说明
        /// </summary>
        string Description { get; }
        /// <summary>
        /// 作者
        /// </summary>
        string Author { get; }
        /// <summary>
        /// 版本号
        /// </summary>
        string Version { get; }
        /// <summary>
        /// 初始化多通道装置
        /// </summary>
        /// <param name="lst">装置链表</param>
        Form Initialize(System.Collections.Generic.List<CMulDeviceBaseInformation> lst);
        /// <summary>
        /// 更新设备语言
        /// </summary>
        /// <param name="sLanguage">语言</param>
        void UpdateUILanguage(string sLanguage);
        /// <summary>
        /// 装置状态刷新
        /// </summary>
        void UpdatePlug();
        /// <summary>
        /// 插件释放资源
        /// </summary>
        void DisposePlug();
    }

    /// <summary>
    /// Single-device plugin contract: each instance is initialized for one hardware address and,
    /// for a multi-channel instrument, one channel; returns the device window.
    /// </summary>
    public interface IIT9000Plugin
    {
        /// <summary>
        /// 插件名称
        /// </summary>
        string PlugName { get; }
        /// <summary>
        /// 插件功能说明
        /// </summary>
        string Description { get; }
        /// <summary>
        /// 作者
        /// </summary>
        string Author { get; }
        /// <summary>
        /// 版本号
        /// </summary>
        string Version { get; }
        /// <summary>
        /// 初始化装置
        /// </summary>
        /// <param name="iHardwareAddr">装置硬体位址</param>
        /// <param name="bSingle">单多通道</param>
        /// <param name="iAddress">如果是多通道,是哪一通道</param>
        Form Initialize(int iHardwareAddr, bool bSingle, int iAddress);
        /// <summary>
        /// 更新设备语言
        /// </summary>
        /// <param name="sLanguage">语言</param>
        void UpdateUILanguage(string sLanguage);
        /// <summary>
        /// 刷新装置状态
        /// </summary>
        void UpdatePlug();
        /// <summary>
        /// 插件释放资源
        /// </summary>
        void DisposePlug();
    }
}
