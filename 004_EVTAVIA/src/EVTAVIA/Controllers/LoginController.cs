/*
 * Handles web sign-in for the controller. GetLoginValidate checks that RALMEVELVersion.YunVersion
 * matches GetVersion.Version() and that the session holds a "LoginUserName". getLogin hands the
 * submitted fields to WebLogin.ValidateLogin and returns its cookie. FormsAuthen builds a
 * forms-authentication cookie, and Cancellation signs the user out. V_Login picks a login view
 * from the version, and GetZtData returns Belrator_ZT rows for the session's key. getLogin first
 * removes the "LoginUserName" session value that GetLoginValidate reads, and Cancellation clears
 * the whole session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using EVTAVIA.PubClass;
using Model;
using DBUtility;
using EVTAVIA.PubClass.WEBClass;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;
using Model.RalmevelSystemData;
using Model.Web_Query;

namespace EVTAVIA.Controllers
{
    public partial class LoginController : Controller
    {
        public string username = "";
        public string zt = "";
        public string DBName = "";
        public string ZtCode = "";
        public string connectionKey = "";
        /// <summary>
        /// Only GetZtData uses this, to call SelectZT.
        /// </summary>
        TestZT TZ = new TestZT();

        /// <summary>
        /// 获取登录验证
        /// </summary>
        /// <returns></returns>
        public ActionResult GetLoginValidate()
        {
            try
            {
                // The version check runs before the session check, so a version mismatch returns
                // an error even for a user who is signed in.
                if (RALMEVELVersion.YunVersion.ToString() != EVTAVIA.PubClass.WEBClass.GetVersion.Version())
                {
                    return Json(AjaxResult.Error("系统版本和电子销售版本不匹配"));
                }
                // The session counts as logged in only when the value is present and its string
                // form is not empty.
                if (Session["LoginUserName"] != null && Session["LoginUserName"].ToString() != "")
                {
                    return Json(AjaxResult.Success());
                }
                else
                {
                    return Json(AjaxResult.Error("非法登录"));
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned to the client as an error result instead of being
                // thrown.
                return Json(AjaxResult.Error(ex));
            }
        }

        /// <summary>
        /// 获取登录验证
        /// </summary>
        /// <returns></returns>
        public ActionResult getLogin(string username, string ztcode, string password, string server, string connectionkey, string DBName,string EditionName)
        {
            // The previous session login is dropped first, so GetLoginValidate reports a failed
            // login unless something sets it again during this request.
            Session.Remove("LoginUserName");
            WebLogin sunlog = new WebLogin();
            // This placeholder is replaced by the out parameter of ValidateLogin.
            HttpCookie cookie = new HttpCookie("");
            GetLoginModel model = new GetLoginModel();
            Boolean mobileFlag = false;
            string ErrorInfo = string.Empty;
            AjaxResult result = new AjaxResult();
            model.username = username;
            model.ztcode = ztcode;
            model.password = password;
            model.server = server;
            model.connectionKey = connectionkey;
            model.DBName = DBName;
            model.EditionName = EditionName;
            // ValidateLogin fills ErrorInfo through ref and the cookie through out. The cookie
            // reaches the response only on success.
            mobileFlag = sunlog.ValidateLogin(model, ref ErrorInfo, out cookie);
            if (mobileFlag == true)
            {
                result.Code = 1;
                result.IsSuccess = true;
                result.Message = ErrorInfo.ToString();
                HttpContext.Response.Cookies.Add(cookie);
                // The result is serialized to a string and then passed to Json, so the client
                // receives a JSON string that itself contains JSON. Code is 1 here and 0 on
                // failure.
                return Json(Newtonsoft.Json.JsonConvert.SerializeObject(result));
            }
            else
            {
                result.Code = 0;
                result.IsSuccess = false;
                result.Message = ErrorInfo.ToString();
                return Json(Newtonsoft.Json.JsonConvert.SerializeObject(result));
            }
        }
        public void SubmitUserPortrayal()
        {
            webPubClass.SubmitUserPortrayal(DBName, ZtCode);
        }
        /// <summary>
        /// The order of steps matters. "&amp;" is encoded before the other entities are added, so
        /// they are not encoded twice. Curly double quotes become straight quotes before '"' is
        /// encoded, so "a“b" ends as "a&amp;quot;b". Keywords are removed only in the exact
        /// spellings listed, so "SELECT" is kept. A null Val throws at the first Replace.
        /// </summary>
        public static string FilterVal(string Val)
        {
            string APP_Val = Val;
            APP_Val = APP_Val.Replace("'", "");
            APP_Val = APP_Val.Replace("‘", "");
            APP_Val = APP_Val.Replace("’", "");
            APP_Val = APP_Val.Replace("”", "\"");
            APP_Val = APP_Val.Replace("“", "\"");
            APP_Val = APP_Val.Replace("&", "&amp;");
            APP_Val = APP_Val.Replace("<", "&lt;");
            APP_Val = APP_Val.Replace(">", "&gt;");
            APP_Val = APP_Val.Replace(" ", "&nbsp;");
            APP_Val = APP_Val.Replace("\"", "&quot;");
            APP_Val = APP_Val.Replace("select", "");
            APP_Val = APP_Val.Replace("Select", "");
            APP_Val = APP_Val.Replace("delete", "");
            APP_Val = APP_Val.Replace("Delete", "");
            APP_Val = APP_Val.Replace("dorp", "");
            APP_Val = APP_Val.Replace("insert", "");
            APP_Val = APP_Val.Replace("Insert", "");
            return APP_Val;
        }
        /// <summary>
        /// The user data is the values in order, joined by "§". Slot 10 is always empty, and a
        /// fresh 32-hex-digit GUID goes last so each cookie differs. Example:
        /// "bob§Std§k§db§001§§web§G1§1§&lt;guid&gt;".
        /// </summary>
        public void FormsAuthen(string id, string name, string editionName, string connectionKey, string dBName, string ztcode, string pwd, string LimitGroupID, string LimitAutoSync, string systype)
        {
            bool bPersistent = true;
            //构建cookie
            string[] kv = new string[19];
            kv[0] = name;
            kv[1] = "§";
            kv[2] = editionName;
            kv[3] = "§";
            kv[4] = connectionKey;
            kv[5] = "§";
            kv[6] = dBName;
            kv[7] = "§";
            kv[8] = ztcode;
            kv[9] = "§";
            kv[10] = "";
            kv[11] = "§";
            kv[12] = systype;
            kv[13] = "§";
            kv[14] = LimitGroupID;
            kv[15] = "§";
            kv[16] = LimitAutoSync;
            kv[17] = "§";
            Guid obj = Guid.NewGuid();
            kv[18] = obj.ToString("N");


            string strCookieData = string.Concat(kv);

            // 转换成Cookie值
            HttpCookie cookie = GenerateValidateData(strCookieData, bPersistent);

            // Decrypt needs cookie.Value to be an encrypted forms ticket.
            FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);

            // Version, name, dates and persistence are copied from the decrypted ticket, while
            // UserData becomes id. The new ticket is then encrypted back into the same cookie.
            FormsAuthenticationTicket userTicket = new FormsAuthenticationTicket(ticket.Version, ticket.Name, ticket.IssueDate,
                                            ticket.Expiration, ticket.IsPersistent, id);
            cookie.Value = FormsAuthentication.Encrypt(userTicket);

            // 输出Cookie到客户端
            HttpContext.Response.Cookies.Add(cookie);
        }
        /// <summary>
        /// 退出登陆
        /// </summary>
        /// <returns></returns>
        public ActionResult Cancellation()
        {
            // After sign-out, the forms cookie is overwritten with an empty value that expired a
            // year ago, so the browser discards it.
            FormsAuthentication.SignOut();

            Session.Clear();

            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");
            DateTime dt = DateTime.Now;
            cookie.Expires = dt.AddYears(-1); // 立即过期
            HttpContext.Response.Cookies.Add(cookie);
            // The cloud version ends with a null result, while other versions redirect to
            // KvLoginFrm.
            if (DBUtility.RALMEVELVersion.YunVersion == EVTAVIA.PubClass.WEBClass.GetVersion.Version())
            {
                return null;
            }
            else
            {
                return RedirectToAction("KvLoginFrm");
            }
        }
        //================================公有=====================================//
        public ActionResult V_Login()
        {
            // The cloud version gets its own view. Other versions get version data and a login URL
            // in ViewBag.
            if (DBUtility.RALMEVELVersion.YunVersion == EVTAVIA.PubClass.WEBClass.GetVersion.Version())
            {
                return View("V_YunLogin");
            }
            else
            {
                ViewBag.SerVerDate = RALMEVELVersion.SerVerDate;
                ViewBag.SerVer = RALMEVELVersion.serVer;
                // This is 1 whenever the request carries a cookie named IsH5Login, whatever its
                // value.
                ViewBag.IsH5Login = Request.Cookies.AllKeys.Contains("IsH5Login") ? 1 : 0;
                ViewBag.YunVersion = RALMEVELVersion.YunVersion;
                // Only the Android cloud version posts to LoginIndex. Every other version uses
                // KvLoginFrm.
                if (EVTAVIA.PubClass.WEBClass.GetVersion.Version() == RALMEVELVersion.AndroidYunVersion)
                {
                    ViewBag.LoginUrl = Url.Action("LoginIndex");
                }
                else
                {
                    ViewBag.LoginUrl = Url.Action("KvLoginFrm");
                }
                return View();
            }
        }
        public JsonResult GetZtData()
        {
            // The key is read from the session and trimmed before SelectZT filters with it.
            string RalmevelKey = new TestConnetion().GetRalmevelKeyFromSession(Session).ToString().Trim();
            DispatchBillPubClass dbClass = new DispatchBillPubClass();
            List<Belrator_ZT> list = new List<Belrator_ZT>();
            list = TZ.SelectZT(RalmevelKey);
            var json = Json(dbClass.ListToDataTable<Belrator_ZT>(list));
            json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            // The JsonResult wrapping the DataTable is itself serialized with reference loops
            // ignored, then wrapped again, and GET requests are allowed.
            return Json(JsonConvert.SerializeObject(json, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), JsonRequestBehavior.AllowGet);

        }
        public string GetAppVersion()
        {
            // This returns the same string that the version checks above compare against.
            return EVTAVIA.PubClass.WEBClass.GetVersion.Version();
        }
    }
}
