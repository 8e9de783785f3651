/*
 * Groups one device type and model with its series, parallel and synchronization settings and its
 * per-device base settings. The constructor always creates an empty SPS object and an empty list,
 * so callers can add to either without a null check.
 */
using System.Collections.Generic;

namespace IT9000
{
    //所有的机器型号配置信息
    //需要用到的有DEVICE TYPE
    //以及设备模式（直流源模块1、2、3、4等）
    //设备接口类型（具体接口这里未指定）
    //设备系列名称
    //设备并联名称
    //设备同步名称
    public class CMachineModelConfigInformation
    {
        public CMachineModelConfigInformation(string stype, string smodel)
        {
            sDeviceType = stype;
            sMachineModel = smodel;
            SPSConfigInformation = new CSPSConfigInformation();
            lDeviceBaseInforamtionList = new List<CDeviceBaseConfigInformation>();
        }

        public string sDeviceType;
        public string sMachineModel;
        public CSPSConfigInformation SPSConfigInformation;
        public List<CDeviceBaseConfigInformation> lDeviceBaseInforamtionList;
    }
}
