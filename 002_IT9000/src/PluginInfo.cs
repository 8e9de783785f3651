using System;


namespace IT9000
{
    /// <summary>
    /// 插件信息类
    /// </summary>
    public class PluginInfo
    {
        /// <summary>
        /// Defaults so that an unfilled entry has an empty name rather than null.
        /// </summary>
        public PluginInfo()
        {
            PluginName = "";
            PluginType = null;
        }
        
        /// <summary>
        /// 插件名称
        /// </summary>
        public string PluginName;
        
        /// <summary>
        /// 插件类型
        /// </summary>
        public Type PluginType;
    }
}
