namespace IT9000InterfaceDll
{
    /// <summary>
    /// Describes one action a plugin exposes; the action name is what gets passed back to
    /// ExceuteAction.
    /// </summary>
    public class CActionField
    {
        /// <summary>
        /// 装置可执行的动作名称
        /// </summary>
        public string ActionFunctionName;
        /// <summary>
        /// 装置动作的引数个数
        /// </summary>
        public int ActionParamterCount;
        /// <summary>
        /// 装置引数类型
        /// </summary>
        public int[] ParamTypeList;
    }
}
