/*
 * Handles the SaaS login method: it reads the first login record from a dynamic JSON payload,
 * checks registration through WebLogin, and packs an error code, message and cookie value into a
 * JsonResult through resultMod.
 */
using System.Web;
using System.Web.Mvc;
using DBUtility;
using EVTAVIA.Controllers;
using Model.Web_Query;
using EVTAVIA.Models.WebModel;

namespace EVTAVIA.PubClass.WEBClass
{
    public class WebSaasClass
    {

        public JsonResult Web_GetLogin(object jsonData, out HttpCookie cookie)
        {
  
            string result_err_code = "0";
            string result_err_message = "";
            string result_cookieWebValue = "";

            bool b_isRegistered = false; //该账套是否已注册

            dynamic parData = jsonData;
            // Binding is dynamic, so a payload without a Data array raises a runtime binder error
            // rather than a compile error.
            GetLoginModel getModel = parData.Data[0].ToObject<GetLoginModel>();
            WebLogin _webLogin = new WebLogin();
            var editionName = WebEditionName.Instance.getEditionName("SampleERP_WEB");

            b_isRegistered = _webLogin.WebLoginCheckIsRegistered(getModel, ref result_err_message, out cookie);
            if (b_isRegistered == false)
            {
                result_err_code = "errorcode_7";//该账套已失效
                result_err_message = "该账号未绑定手机号码重新登录" + result_err_message;
                return resultMod.PackingJosnResul(result_err_code, result_err_message, result_cookieWebValue);
            }
            result_err_code = "0";
            result_err_message = "";
            // The reply carries the cookie object's hash code as text, not its contents; the
            // cookie itself goes back to the caller through the out parameter.
            int cookieCode = cookie.GetHashCode();
            result_cookieWebValue = cookieCode.ToString();
            return resultMod.PackingJosnResul(result_err_code, result_err_message, result_cookieWebValue);
        }

    }
}
