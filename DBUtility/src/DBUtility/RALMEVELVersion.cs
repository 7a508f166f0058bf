namespace DBUtility
{
    /// <summary>
    /// 服务器版本信息。站点 web.config 的 VersionHao（见 GetVersion.Version）等于 YunVersion 时为云版本。
    /// </summary>
    public class RALMEVELVersion
    {
        /// <summary>
        /// 云版本号
        /// </summary>
        public static string YunVersion = "YUN";

        /// <summary>
        /// 安卓云版本号
        /// </summary>
        public static string AndroidYunVersion = "ANDROIDYUN";

        /// <summary>
        /// 服务器版本
        /// </summary>
        public static string serVer = "V108";

        /// <summary>
        /// 服务器版本日期
        /// </summary>
        public static string SerVerDate = "2022.09.03";
    }
}
