/*
 * Holds one device's base configuration as plain public fields. The constructor fills every field
 * with a default, so none is null after construction: text fields are empty, the channel is "1",
 * the address is "0" and the type bytes are 0.
 */
namespace IT9000
{
    public class CDeviceBaseConfigInformation
    {
        public CDeviceBaseConfigInformation()
        {
            sAliasName = "";
            sDeviceInterface = "";
            sInterfaceParamter = "";
            sChannelNumber = "1";

            sSeriesName = "";

            sParallelName = "";

            sSynchronizationName = "";
            sAddress = "0";
            sMode = "";

            // The chained assignment sets all three type bytes to 0 in one statement.
            iSeriesType = iParallelType = iSynchronizationType = 0;
        }

        public string sAliasName;
        public string sDeviceInterface;
        public string sInterfaceParamter;
        public string sChannelNumber;

        //系列的名称
        public string sSeriesName;
        public byte iSeriesType;

        //并联的名称
        public string sParallelName;
        public byte iParallelType;

        //同步的名称
        public string sSynchronizationName;
        public byte iSynchronizationType;

        public string sAddress;

        public string sMode;

    }
}
