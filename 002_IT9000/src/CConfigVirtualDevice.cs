namespace IT9000
{
    /// <summary>
    /// Links a virtual device name to an SPS name, with a status code, an address and a channel
    /// number.
    /// </summary>
    public class CConfigVirtualDevice
    {
        public CConfigVirtualDevice(string vdname, string spsname, int iStatus, int iAddress,string ChannelNumber)
        {
            sSPSName = spsname;
            sVirtualDeviceName = vdname;
            this.iStatus = iStatus;
            iDeviceAddressList = iAddress;
            sChannelNumber = ChannelNumber;
        }

        public string sSPSName;
        public string sVirtualDeviceName;
        public int iStatus;
        public int iDeviceAddressList;
        public string sChannelNumber;

    }
}
