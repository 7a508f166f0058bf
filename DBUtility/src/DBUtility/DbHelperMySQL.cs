using System.Configuration;

namespace DBUtility
{
    /// <summary>
    /// MySQL 库（手机号绑定等）
    /// </summary>
    public class DbHelperMySQL
    {
        /// <summary>
        /// 站点 web.config 中的 MySQL 连接串 Connect_CMStr
        /// </summary>
        public static string Connect_CMStr
        {
            get { return ConfigurationManager.AppSettings["Connect_CMStr"]; }
        }
    }
}
