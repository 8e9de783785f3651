/*
 * Value type grouping a machine model, series, parallel and sync names each with a byte type code,
 * plus device type, channel, address and RS-485 flag.
 */
namespace IT9000
{
    public struct SPSInformation
    {
        public string sMachineModel;

        public string SeriseName;
        public byte iSeriseType;

        public string ParallelName;
        public byte iParallelType;

        public string SyncName;
        public byte iSyncType;


        public int iDeviceType;
        public string sChannelNumber;
        public string sAddress;
        public bool isRS485;

    }

}
