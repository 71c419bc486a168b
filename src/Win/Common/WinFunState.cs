namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 窗体功能状态
    /// </summary>
    public enum WinFunState
    {
        /// <summary>
        /// 引用状态
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// 新增状态
        /// </summary>
        ADD = 1,
        /// <summary>
        /// 编辑状态
        /// </summary>
        Edit = 2
    }
}
