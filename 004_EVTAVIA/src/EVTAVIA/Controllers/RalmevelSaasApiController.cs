/*
 * Accepts a JSON POST envelope naming a method, a date and a request payload, parses the payload,
 * and hands it to PubClass.WebApiManager.WebJsonApiHelper for dispatch. The class key passed along
 * is "webSaas" when the method appears in MethodWebDictionary.WebSaasClassStr and is empty
 * otherwise. For "weblogin", a cookie is passed by reference; if it still has the WEBSAASTOKEN
 * name afterwards, it is stored in a static dictionary shared by all requests. A payload that
 * fails to parse gets its own error response, and any other exception yields a generic system
 * error.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using System.IO;
using EVTAVIA.Models;
using EVTAVIA.Models.WebModel;
using System.Text;
using System.Web.Configuration;
using System.Web.Script.Serialization;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// Each property of this request body is read with ToString, so a missing Method, Date or
    /// ReqData ends in the generic error response.
    /// </summary>
    public class PublicParm
    {
        public String Method { get; set; }
        public String Date { get; set; }
        /// <summary>
        /// 请求数据
        /// </summary>
        public string ReqData { get; set; }
    }

    [App_Start.ControllerAllowOrigin(AllowSites = null)]
    public class RalmevelSaasApiController : Controller
    {
        /// <summary>
        /// Shared across every request and controller instance, so writes lock the dictionary
        /// itself.
        /// </summary>
        protected static Dictionary<string, object> cookieDictionary = new Dictionary<string, object>();

        [System.Web.Http.HttpPost]
        [System.Web.Http.HttpOptions]
        public JsonResult WebSaasApiInterface()
        {
            // Preflight requests get a null result and skip dispatch.
            if (string.Equals(Request.HttpMethod, "OPTIONS"))
            {
                return null;
            }
            string Meth = string.Empty;
            string pmeth = string.Empty;
            dynamic parms = string.Empty;
            PublicParm Pub = null;
            JsonResult jres = null;
            String classcore = string.Empty;
            try
            {
                Stream stream = this.Request.InputStream;
                // Rewinds the input stream so the whole body is read even if something consumed it
                // earlier.
                stream.Position = 0;
                StreamReader sr = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
                try
                {
                    Pub = JsonConvert.DeserializeObject<PublicParm>(sr.ReadToEnd().Trim());
                    stream.Position = 0;
                    Meth = Pub.Method.ToString().Trim();
                    pmeth = Pub.Date.ToString().Trim();
                    try
                    {
                        // ReqData is a JSON string nested inside the envelope, so it is parsed a
                        // second time here.
                        parms = JsonConvert.DeserializeObject<object>(Pub.ReqData.ToString());
                    }
                    catch (Exception er)
                    {
                        return Json(new
                        {
                            success = false,
                            message = "传入数据格式不为json!" + (er == null ? null : er.Message),
                            data = ""
                        });
                    }
                    if (MethodWebDictionary.WebSaasClassStr.Contains(Meth))
                    {
                        classcore = "webSaas";
                    }
                    if (Meth.Equals("weblogin"))
                    {
                        HttpCookie cok = new HttpCookie("WEBSAASTOKEN");
                        jres = PubClass.WebApiManager.WebJsonApiHelper(classcore, Meth, parms, ref cok);
                        // Checked after the call because the helper receives the cookie by ref and
                        // may replace it.
                        if (cok.Name == "WEBSAASTOKEN")
                        {
                            // The entry is keyed by the cookie object's hash code, as a string.
                            int cookieKey = cok.GetHashCode();
                            lock (cookieDictionary)
                            {
                                cookieDictionary[cookieKey.ToString()] = cok;
                            }
                        }
                    }
                    else
                    {
                        jres = PubClass.WebApiManager.WebJsonApiHelper(classcore, Meth, parms);
                    }
                }
                finally
                {
                    // Runs even on the early return for unparseable ReqData.
                    if (sr != null)
                        sr.Dispose();
                }
            }
            catch (Exception e)
            {
                // A null envelope or any other exception, including one from the helper, ends here
                // with a generic message.
                jres = Json(new
                {
                    success = false,
                    message = "系统错误",
                    data = ""
                });
            }
            return jres;
        }
    }
}
