using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using EVTAVIA.PubClass.WEBClass;

namespace EVTAVIA.Controllers
{
    public partial class LoginController
    {
        /// <summary>
        /// A WebLogin is created with each controller instance, so it is not shared between
        /// requests.
        /// </summary>
        WebLogin webPubClass = new WebLogin();

        /// <summary>
        /// 登录框（普通版）
        /// </summary>
        public ActionResult KvLoginFrm()
        {
            return View();
        }

        /// <summary>
        /// 登录框（安卓云版）
        /// </summary>
        public ActionResult LoginIndex()
        {
            // This page reuses the KvLoginFrm view, so any change to that view shows on both login
            // pages.
            return View("KvLoginFrm");
        }

        /// <summary>
        /// 生成窗体验证票据的 Cookie
        /// </summary>
        private HttpCookie GenerateValidateData(string strCookieData, bool bPersistent)
        {
            // strCookieData becomes the ticket's user name. bPersistent decides whether the cookie
            // outlives the browser session.
            return FormsAuthentication.GetAuthCookie(strCookieData, bPersistent);
        }
    }
}
