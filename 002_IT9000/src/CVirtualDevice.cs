/*
 * Holds one virtual device's settings as public fields. The constructor sets defaults: empty
 * names, inactive, channel "1", the two addresses and the type 0, and the RS485 flag false.
 */
namespace IT9000
{
    public class CVirtualDevice
    {
        public CVirtualDevice()
        {
            sAliasName = "";
            sMachineModel = "";
            bActive = false;
            sSerisOrParaName = "";
            sSynrName = "";
            sChannelNumber = "1";
            iHardwareAddr = 0;
            iType = iAddress = 0;
            isRS485 = false;
        }

        public string sAliasName;
        public string sMachineModel;
        public bool bActive;
        public string sSerisOrParaName;
        public string sSynrName;
        public string sChannelNumber;
        public int iHardwareAddr;
        public int iType, iAddress;
        public bool isRS485;
    }
}
