/*
 * Exposes a load instrument to a host application as a plugin. Initialize builds one shared
 * measurement object and the instrument form that is given it, and returns that form to the host.
 * The host then reads the four measured values through GetData, which reads that shared object
 * under a global session lock. It sends setpoints and input on/off commands through SetData and
 * ExceuteAction, which pass them on to the form. Initialize must run before any data or action
 * call, because only the language and dispose paths check the form for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IT9000InterfaceDll;

namespace IT8912
{
    public class IT8912 :IIT9000Data, IIT9000Plugin, IIT9000Action
    {
        /// <summary>
        /// Null until Initialize succeeds; SetData and ExceuteAction call it without a null check.
        /// </summary>
        private IT8912Form FForm;
        /// <summary>
        /// Created in Initialize and passed to the form; GetData reads its fields under the session
        /// lock.
        /// </summary>
        private CMeasureData FcMeasureData;

        #region IIT9000Plugin 成员

        public string PlugName
        {
            //Plug name ,插件名称 
            get
            {
                return " PV8900";
            }
        }

        public string Description
        {
            // 插件描述
            get
            {
                return "0;Load;0;PV8900";
            }
        }

        public string Author
        {
            // 插件作者
            get { return "Zenrorix"; }
        }

        public string Version
        {
            // 插件版本
            get { return "V1.0"; }
        }

        /// <summary>
        /// The measurement object is created before the form. If the form constructor throws, the
        /// error is shown in a message box and null is returned, but FcMeasureData stays assigned.
        /// </summary>
        public Form Initialize(int iHardwareAddr, bool bSingle, int iAddress)
        {
            try
            {
                FcMeasureData = new CMeasureData();
                FForm = new IT8912Form(iHardwareAddr, FcMeasureData,bSingle);
                return FForm;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return null;
            }
        }

        public void UpdateUILanguage(string sLanguage)
        {
            //更改多语言的代码请加在这里
            if (FForm == null) return;
            FForm.UpdateUILanguage(sLanguage);
        }

        public void UpdatePlug()
        {
        }

        public void DisposePlug()
        {
            // Skips closing when Initialize never produced a form.
            if (FForm == null) return;
            FForm.CloseForm();
        }

        #endregion

        #region IIT9000Data 成员

        /// <summary>
        /// 放置捆绑数据 测试项名称
        /// </summary>
        /// <returns></returns>
        public List<CDataField> GetDataNameList()
        {
            // Stays null only if building the list throws, because the empty catch swallows the
            // error. Otherwise the list holds four read/write entries.
            List<CDataField> lstDataField = null;

            try
            {
                lstDataField = new List<CDataField>();

                //电压
                CDataField fd = new CDataField();
                fd.DataName = "Voltage";
                fd.iDataType = (int)CDataType.dtReadWrite;
                lstDataField.Add(fd);

                //电流
                CDataField fd1 = new CDataField();
                fd1.DataName = "Current";
                fd1.iDataType = (int)CDataType.dtReadWrite;

                lstDataField.Add(fd1);

                //功率
                CDataField fd2 = new CDataField();
                fd2.DataName = "Power";
                fd2.iDataType = (int)CDataType.dtReadWrite;
                lstDataField.Add(fd2);

                //电阻
                CDataField fd3 = new CDataField();
                fd3.DataName = "Resistance";
                fd3.iDataType = (int)CDataType.dtReadWrite;
                lstDataField.Add(fd3);
            }
            catch
            {
            }

            return lstDataField;
        }

        /// <summary>
        /// 取得对应的测试项值
        /// </summary>
        /// <param name="DataName"></param>
        /// <param name="Value"></param>
        public void GetData(string DataName, ref object Value)
        {
            try
            {
                //加锁
                GlobalVariable.LockSession.WaitOne();

                // Names are lower-cased before comparing, so "VOLTAGE" and "Voltage" both match. A
                // null DataName throws inside the try, and the lock is still released. An unknown
                // name leaves Value unchanged.
                if (DataName.ToLower() == "voltage")
                {
                    Value = FcMeasureData.fVoltage;
                }
                else if (DataName.ToLower() == "current")
                {
                    Value = FcMeasureData.fCurrent;
                }
                else if (DataName.ToLower() == "power")
                {
                    Value = FcMeasureData.fPower;
                }
                else if (DataName.ToLower() == "resistance")
                {
                    Value = FcMeasureData.fResistance;
                }
            }
            finally
            {
                // Signalling in finally releases the shared session lock even when a read throws,
                // so other users of LockSession are not left waiting.
                GlobalVariable.LockSession.Set();
            }
        }

        /// <summary>
        /// 指令执行
        /// </summary>
        /// <param name="DataName">拟制数据名称</param>
        /// <param name="Value">值</param>
        public void SetData(string DataName, object Value)
        {
            // Only voltage, current and power are forwarded to the form. "desc" and any other
            // name, including "Resistance", do nothing here. A null DataName throws before FForm
            // is touched.
            if (DataName.ToLower() == "voltage")
            {
                // Each data name is turned into a short keyword ("VOLT", "CURR", "POW"), and the
                // value object is passed along unchanged for the form to apply.
                FForm.SetParamterValue("VOLT", Value);
            }
            else if (DataName.ToLower() == "current")
            {
                FForm.SetParamterValue("CURR", Value);
            }
            else if (DataName.ToLower() == "power")
            {
                FForm.SetParamterValue("POW", Value);
            }
            //设置描述，主要用于错误代码，可以不用实现
            else if (DataName.ToLower() == "desc")
            {

            }
        }

        #endregion

        #region IIT9000Action 成员

        public List<CActionField> GetActionList()
        {

            List<CActionField> lstActionField = null;

            try
            {
                // Both actions take no parameters, so each declares a count of zero and an empty
                // type list.
                lstActionField = new List<CActionField>();
                //打开输入
                CActionField fd = new CActionField();
                fd.ActionFunctionName = "SetInputOn";
                fd.ActionParamterCount = 0;
                fd.ParamTypeList = new int[] { };
                lstActionField.Add(fd);

                //关闭输入
                CActionField fd1 = new CActionField();
                fd1.ActionFunctionName = "SetInputOff";
                fd1.ActionParamterCount = 0;
                fd1.ParamTypeList = new int[] {  };
                lstActionField.Add(fd1);
            }
            catch
            {
            }

            return lstActionField;
        }

        public void ExceuteAction(string sActionName, string sParamters)
        {
            // Action names are matched case-insensitively. sParamters is never read, and unknown
            // names are ignored.
            if (sActionName.ToLower() == "setinputon")
            {
                FForm.SetInputState(true);
            }
            else if (sActionName.ToLower() == "setinputoff")
            {
                FForm.SetInputState(false);
            }
            else if (sActionName.ToLower() == "setvoltcurr")
            {


            }
        }
        #endregion
    }
}
