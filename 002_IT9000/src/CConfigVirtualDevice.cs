namespace IT9000
{
    /// <summary>
    /// Links a virtual device name to an SPS name, with a usable flag, an address and a channel
    /// number.
    /// </summary>
    public class CConfigVirtualDevice
    {
        public CConfigVirtualDevice(string vdname, string spsname, int bcan, int iAddress,string ChannelNumber)
        {
            sSPSName = spsname;
            sVirtualDeviceName = vdname;
            // bCanUse is an int, not a bool, so the caller's exact value is stored.
            bCanUse = bcan;
            iDeviceAddressList = iAddress;
            sChannelNumber = ChannelNumber;
        }

        public string sSPSName;
        public string sVirtualDeviceName;
        public int bCanUse;
        public int iDeviceAddressList;
        public string sChannelNumber;

    }
}
