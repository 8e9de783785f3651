/*
 * Pairs a device alias with an untyped data object and a list of strings. All three start
 * non-null: a bare placeholder object, an empty alias and an empty list.
 */
using System.Collections.Generic;

namespace IT9000
{
    public class CDeviceInstanceData
    {
        public CDeviceInstanceData()
        {
            IT9000Data = new object();//设备类型
            sDeviceAlias = "";
            lDataField = new List<string>();
        }

        public object IT9000Data;

        public string sDeviceAlias;//设备名称

        public List<string> lDataField;//用于保存数据的时候
    }
}
