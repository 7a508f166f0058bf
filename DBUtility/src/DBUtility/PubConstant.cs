using System.Configuration;

namespace DBUtility
{
    public class PubConstant
    {
        /// <summary>
        /// 站点 web.config 中的连接串 ConnName（由配置程序 SetWebConfig 写入）
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnName"]; }
        }
    }
}
