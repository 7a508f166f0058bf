/*
 * Runs a method chosen by name on a cached instance, using reflection, for web API calls that
 * return HttpResponseMessage and JSON calls that return JsonResult. Each helper looks up an
 * instance by the wmsCalss key and creates it from the executing assembly on a miss. It then
 * passes the instance to a Get*Method that finds the method by name and invokes it with jsonData.
 * Both caches are guarded by the single objs lock. WebApiHelper and the cookie overload of
 * WebJsonApiHelper share apiDictionary, while the cookieless overload uses apiJsonDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using EVTAVIA.Models.WebModel;

namespace EVTAVIA.PubClass
{
    public class WebApiManager
    {
        /// <summary>
        /// A single lock taken around every read and write of both dictionaries, since Dictionary
        /// does not support concurrent writes without synchronization.
        /// </summary>
        private static object objs = new object();

        /// <summary>
        /// Instances keyed by wmsCalss. Because two helpers fill this cache, whichever one adds a
        /// key first decides the instance that both reuse for that key.
        /// </summary>
        static Dictionary<string, object> apiDictionary = new Dictionary<string, object>();

        public static HttpResponseMessage WebApiHelper(string wmsCalss,string className, object jsonData)
        {
            bool missing;
            lock (objs)
            {
                // The check and the later add are separate lock sections, so the instance is
                // created outside the lock.
                missing = apiDictionary.Keys.Contains(wmsCalss) == false;
            }
            if (missing)
            {
                // The type name is "WMS.API." plus wmsCalss. CreateInstance returns null when no
                // such type exists; that null is cached and later fails at GetType.
                Assembly result = Assembly.GetExecutingAssembly();
                object temp = result.CreateInstance(string.Format("{0}.{1}", "WMS.API", wmsCalss));

                lock (objs)
                {
                    // Re-check under the lock. When two threads miss together, both build an
                    // instance and only the first is stored, but the second thread still uses its
                    // own uncached instance for this call.
                    if (apiDictionary.Keys.Contains(wmsCalss) == false)
                    {
                        apiDictionary.Add(wmsCalss, temp);
                    }

                }
                return GetWmsMethod(temp, className, jsonData);
            }
            else
            {
                object temp = null;
                lock (objs)
                {
                    apiDictionary.TryGetValue(wmsCalss, out temp);
                }
                return GetWmsMethod(temp, className, jsonData);
            }
        }

        /// <summary>
        /// 调用webapi控制器动作
        /// </summary>
        /// <returns>返回HTTP通信结果</returns>
        /// <seealso cref="HttpResponseMessage"/>
        public static HttpResponseMessage GetWmsMethod(object obj, string className, object jsonData)
        {
            // GetMethod searches public methods by exact, case-sensitive name. A missing name
            // yields null and makes Invoke throw, and overloaded names make GetMethod throw an
            // ambiguity error.
            Type type = obj.GetType();
            // The target method must take exactly one parameter, which receives jsonData.
            object[] prames = new object[1];
            prames[0] = jsonData;
            MethodInfo res = type.GetMethod(className);
            return (HttpResponseMessage)((res.Invoke(obj, prames)));
        }

        public static JsonResult WebJsonApiHelper(string wmsCalss, string className, object jsonData, ref HttpCookie cookie)
        {
            bool missing;
            lock (objs)
            {
                missing = apiDictionary.Keys.Contains(wmsCalss) == false;
            }
            if (missing)
            {
                Assembly result = Assembly.GetExecutingAssembly();
                // Unlike in WebApiHelper, the created type does not depend on wmsCalss. It is
                // MethodWebDictionary.WebSaasClassStr in the namespace of WebSaasClass, and
                // wmsCalss serves only as the cache key.
                object temp = result.CreateInstance(string.Format("{0}.{1}", typeof(WEBClass.WebSaasClass).Namespace, MethodWebDictionary.WebSaasClassStr));

                lock (objs)
                {
                    if (apiDictionary.Keys.Contains(wmsCalss) == false)
                    {
                        apiDictionary.Add(wmsCalss, temp);
                    }

                }
                return GetJsonMethod(temp, className, jsonData, ref cookie);
            }
            else
            {
                object temp = null;
                lock (objs)
                {
                    apiDictionary.TryGetValue(wmsCalss, out temp);
                }
                return GetJsonMethod(temp, className, jsonData, ref cookie);
            }
        }
        /// <summary>
        /// 调用webapi控制器动作
        /// </summary>
        /// <param name="obj">控制器实例</param>
        /// <param name="className">方法名称</param>
        /// <param name="jsonData">方法参数(json数据)</param>
        /// <returns>返回json数据</returns>
        public static JsonResult GetJsonMethod(object obj, string className, object jsonData, ref HttpCookie cookie)
        {
            Type type = obj.GetType();
            // The second slot starts null and is filled by Invoke with the handler's out or ref
            // cookie parameter, because reflection writes by-ref results back into the argument
            // array.
            object[] prames = new object[2];
            prames[0] = jsonData;
            // className is first mapped to a handler name through MethodWebDictionary.HandlerOf.
            MethodInfo res = type.GetMethod(MethodWebDictionary.HandlerOf(className));
            JsonResult result = ((JsonResult)(res.Invoke(obj, prames)));
            // A null cookie leaves the caller's cookie unchanged.
            if (prames[1] != null)
            {
                cookie = (HttpCookie)prames[1];
            }
            return result;
        }

        public static JsonResult WebJsonApiHelper(string wmsCalss, string className, object jsonData)
        {
            bool missing;
            lock (objs)
            {
                missing = apiJsonDictionary.Keys.Contains(wmsCalss) == false;
            }
            if (missing)
            {
                Assembly result = Assembly.GetExecutingAssembly();
                object temp = result.CreateInstance(string.Format("{0}.{1}", typeof(WEBClass.WebSaasClass).Namespace, MethodWebDictionary.WebSaasClassStr));

                lock (objs)
                {
                    if (apiJsonDictionary.Keys.Contains(wmsCalss) == false)
                    {
                        apiJsonDictionary.Add(wmsCalss, temp);
                    }

                }
                return GetJsonMethod(temp, className, jsonData);
            }
            else
            {
                object temp = null;
                lock (objs)
                {
                    apiJsonDictionary.TryGetValue(wmsCalss, out temp);
                }
                return GetJsonMethod(temp, className, jsonData);
            }
        }

        /// <summary>
        /// A separate cache for the cookieless overload, so its instances never mix with
        /// apiDictionary entries.
        /// </summary>
        static Dictionary<string, object> apiJsonDictionary = new Dictionary<string, object>();
        /// <summary>
        /// 调用webapi控制器动作
        /// </summary>
        /// <param name="obj">控制器实例</param>
        /// <param name="className">方法名称</param>
        /// <param name="jsonData">方法参数(json数据)</param>
        /// <returns>返回json数据</returns>
        public static JsonResult GetJsonMethod(object obj, string className, object jsonData)
        {
            Type type = obj.GetType();
            // Two arguments are still passed so that handlers with the two-parameter shape match.
            // Any cookie written to the second slot is discarded.
            object[] prames = new object[2];
            prames[0] = jsonData;
            MethodInfo res = type.GetMethod(MethodWebDictionary.HandlerOf(className));
            JsonResult result = ((JsonResult)(res.Invoke(obj, prames)));
            return result;
        }

    }
}
