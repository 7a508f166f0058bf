using System.Configuration;
using System.Web.Mvc;

namespace EVTAVIA.Models.WebModel
{
    /// <summary>
    /// SaaS 接口的应答：错误代码、提示、数据
    /// </summary>
    public class resultMod
    {
        public static JsonResult PackingJosnResul(string errcode, string errmsg, string data)
        {
            return new JsonResult { Data = new { errcode, errmsg, data } };
        }
    }

    /// <summary>
    /// 站点的版本名
    /// </summary>
    public class WebEditionName
    {
        public static readonly WebEditionName Instance = new WebEditionName();

        /// <summary>
        /// 设置中 key 的版本名；没有设置时为 key
        /// </summary>
        public string getEditionName(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? key;
        }
    }
}
