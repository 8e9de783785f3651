using System.Collections.Generic;

namespace IT9000InterfaceDll
{
    /// <summary>
    /// 插件动作
    /// </summary>
    public interface IIT9000Action
    {
        /// <summary>
        /// 得到所有动作的记录表
        /// </summary>
        List<CActionField> GetActionList();
        /// <summary>
        /// 执行动作
        /// </summary>
        /// <param name="sActionName">动作名称</param>
        /// <param name="sParamters">引数</param>
        void ExceuteAction(string sActionName, string sParamters);
    }

    /// <summary>
    /// 插件数据
    /// </summary>
    public interface IIT9000Data
    {
        /// <summary>
        /// 取得所有得取到的数据名
        /// </summary>
        List<CDataField> GetDataNameList();
        /// <summary>
        /// 取得量测的数据
        /// </summary>
        /// <param name="DataName">数据名</param>
        /// <param name="Value">回传值</param>
        void GetData(string DataName, ref object Value);
        /// <summary>
        /// 设置比较的数据
        /// </summary>
        /// <param name="DataName">数据名</param>
        /// <param name="Value">值</param>
        void SetData(string DataName, object Value);
    }
}
