using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace Model
{
    /// <summary>
    /// 手机端报文的读写与设备授权
    /// </summary>
    public class JsonCommon
    {
        /// <summary>
        /// 设备授权：设备号（Mac）对应的授权号（Lic），由序列号注册写入
        /// </summary>
        public static readonly ConcurrentDictionary<string, string> Authorizations = new ConcurrentDictionary<string, string>();

        public static T GetModel<T>(string json)
        {
            // Malformed JSON throws rather than returning a default value.
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string GetJson(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 返回代码、数据和提示
        /// </summary>
        public static string GetJson(string code, string data, string msg)
        {
            // Argument order is code, data, msg. It maps to Code, Detail and Msg.
            return JsonConvert.SerializeObject(new ReturnList { Code = code, Detail = data, Msg = msg });
        }

        /// <summary>
        /// 未找到该设备对应的授权信息时返回 true
        /// </summary>
        public static bool VerificationRoot(string mac, string lic)
        {
            string registered;
            // True means rejected. The empty check must run first, because ConcurrentDictionary
            // throws on a null key. The final comparison is ordinal and case-sensitive.
            return string.IsNullOrEmpty(mac) || !Authorizations.TryGetValue(mac, out registered) || registered != lic;
        }
    }

    public class ErrorLog
    {
        public const string CacheUserInfoError = "未找到对应的授权信息，请联系系统管理员";

        public const string APIErrorCodeOne = "1";

        public static void AddNetErrorLog(Exception ex)
        {
            // The error goes only to configured trace listeners. With none configured, it is
            // dropped.
            Trace.TraceError(ex.ToString());
        }
    }

    public class ShareClass
    {
        /// <summary>
        /// 配置（appSettings）中该负责人的登录码
        /// </summary>
        public static string ReadMyConfig(string principalId)
        {
            // A key missing from appSettings gives null, not an exception.
            return ConfigurationManager.AppSettings[principalId];
        }
    }

    public static class JsonExtensions
    {
        public static T JsonDeserialize<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
