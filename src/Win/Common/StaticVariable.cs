using ZENLEREX.WebService;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class StaticVariable
    {
        /// <summary>
        /// 应用服务器的 Web 服务
        /// </summary>
        public static ZENLEREXWebService sZENLEREXWebService;
        /// <summary>
        /// 消息框标题
        /// </summary>
        public static string MessageBoxTitle = "提示";
    }
}
