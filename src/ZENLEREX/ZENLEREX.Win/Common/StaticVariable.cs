using ZENLEREX.WebService;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 系统全局变量
    /// </summary>
    public static class StaticVariable
    {
        /// <summary>
        /// 应用服务器
        /// </summary>
        public static ZENLEREXWebService sZENLEREXWebService;

        /// <summary>
        /// 消息框标题
        /// </summary>
        public static string MessageBoxTitle = "ZENLEREX";
    }
}
