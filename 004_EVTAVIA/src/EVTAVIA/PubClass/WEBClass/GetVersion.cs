using System.Configuration;

namespace EVTAVIA.PubClass.WEBClass
{
    public class GetVersion
    {
        /// <summary>
        /// 站点版本号：web.config 的 VersionHao（由配置程序 SetWebConfig 写入）
        /// </summary>
        public static string Version()
        {
            return ConfigurationManager.AppSettings["VersionHao"] ?? "";
        }
    }
}
