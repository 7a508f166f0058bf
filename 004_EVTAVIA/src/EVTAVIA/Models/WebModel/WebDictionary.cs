/*
 * Holds method-name constants and a lookup that turns an incoming SaaS method name into the name
 * of the WebSaasClass method that handles it, falling back to the name itself.
 */
using System.Web;

namespace EVTAVIA.Models.WebModel
{
    public class MethodWebDictionary
    {
        public static string belratorWebSelectorStr = "WebSelector";
        public static string WebSaasClassStr = "WebSaasClass";

        /// <summary>
        /// SaaS 接口的方法名与 WebSaasClass 中处理它的方法
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, string> WebSaasMethods = new System.Collections.Generic.Dictionary<string, string>
        {
            { "weblogin", "Web_GetLogin" }
        };

        /// <summary>
        /// 处理接口方法 method 的方法名；没有登记时为 method 本身
        /// </summary>
        public static string HandlerOf(string method)
        {
            string handler;
            // Keys are matched with the default case-sensitive comparer, so "WebLogin" comes back
            // unchanged rather than mapped to Web_GetLogin; a null method throws.
            return WebSaasMethods.TryGetValue(method, out handler) ? handler : method;
        }
    }
}
