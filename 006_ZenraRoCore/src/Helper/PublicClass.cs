namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 配置程序的全局设置（由程序启动和数据库配置填入）
    /// </summary>
    public static class PublicClass
    {
        /// <summary>
        /// 程序所在目录（以目录分隔符结尾）
        /// </summary>
        public static string RunAddress = "";

        /// <summary>
        /// SQL Server 服务器
        /// </summary>
        public static string SqlServer = "";

        /// <summary>
        /// SQL Server 登录名
        /// </summary>
        public static string SqlUser = "";

        /// <summary>
        /// SQL Server 密码
        /// </summary>
        public static string SqlPwd = "";

        /// <summary>
        /// 建库脚本中的路径片段
        /// </summary>
        public static string pacp = "";
        public static string wsp = "";
        public static string rfp = "";
    }
}
