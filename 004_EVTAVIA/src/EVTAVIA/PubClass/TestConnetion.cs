using System.Web;

namespace EVTAVIA.PubClass
{
    public class TestConnetion
    {
        /// <summary>
        /// 本站点的账套键：站点所在虚拟目录名（RALMEVEL2_ZTinfo.VirtualName），第一次取时记入 Session["RalmevelKey"]
        /// </summary>
        public object GetRalmevelKeyFromSession(HttpSessionStateBase session)
        {
            if (session["RalmevelKey"] == null)
            {
                session["RalmevelKey"] = (HttpRuntime.AppDomainAppVirtualPath ?? "").Trim('/');
            }
            return session["RalmevelKey"];
        }
    }
}
