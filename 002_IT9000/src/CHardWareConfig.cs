/*
 * Describes one hardware unit as a base record plus a list of sub-channel name mappings. The
 * constructors are empty, so cBaseConfig and lSubDeviceList stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace IT9000
{
    public class CSubHDConfig
    {
        public CSubHDConfig()
        { }
        public int iChannelNum;
        public string sMappingName;
    }

    public class CBaseHDConfig
    {
        public CBaseHDConfig()
        { }

        public string sDeviceType;
        public string sMachineModel;
        public string sInterfaceType;
        public string sInterfaceParam;
        public int iAddress;
    }

    public class CHardWareConfig
    {
        public CHardWareConfig()
        { }

        public CBaseHDConfig cBaseConfig;
        public List<CSubHDConfig> lSubDeviceList;
    }
}
