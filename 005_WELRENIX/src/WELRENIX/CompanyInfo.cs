using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using DBUtility;
using Newtonsoft.Json;

namespace WELRENIX
{
    /// <summary>
    /// 授权企业信息（专卖微信对接）
    /// </summary>
    public class Belrator_UserPCInfoModel
    {
        public string PCID { get; set; }
        public string CorpLogo { get; set; }
        public string MacName { get; set; }
        public string WCorpID { get; set; }
        public string CorpID { get; set; }
        public string CorpName { get; set; }
        public string Description { get; set; }
        public string OperatorCode { get; set; }
        public string OperatorName { get; set; }
        public string OperatorPWD { get; set; }
        public string OperatorExpiry { get; set; }
        public string WXSerUrl { get; set; }
    }

    /// <summary>
    /// 授权状态
    /// </summary>
    public class UserPCZTModel
    {
        public string PCID { get; set; }
        public string LimitTime { get; set; }
        public string CorpModuleCode { get; set; }
        public string OperatorCode { get; set; }
        public string OperatorName { get; set; }
        public string OperatorExpiry { get; set; }
        public string CreateTime { get; set; }
        public string SetFooterCode { get; set; }
    }

    public class PublicTools
    {
        /// <summary>
        /// 专卖微信服务的地址（appSettings 的 wltwxzsurl1、wltwxzsurl2）
        /// </summary>
        public static string wltwxzsurl1 = ConfigurationManager.AppSettings["wltwxzsurl1"] ?? "";
        public static string wltwxzsurl2 = ConfigurationManager.AppSettings["wltwxzsurl2"] ?? "";

        /// <summary>
        /// 升级服务器的地址（appSettings 的 wltupgradeurl1、wltupgradeurl2）
        /// </summary>
        public static string wltupgradeurl1 = ConfigurationManager.AppSettings["wltupgradeurl1"] ?? "";
        public static string wltupgradeurl2 = ConfigurationManager.AppSettings["wltupgradeurl2"] ?? "";
    }

    public class Tools
    {
        public static class BaseTools
        {
            public static bool isNullorEmpty(string value)
            {
                return string.IsNullOrEmpty(value);
            }
        }
    }

    public class SerializerHelper
    {
        public static string SerializeToString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public class WXZ_LoginDAL
    {
        /// <summary>
        /// 以表单方式 POST 到专卖微信服务，返回应答正文
        /// </summary>
        public static string HttpWXZ(string url, string parameters)
        {
            // The UTF-8 setting is used both to encode the posted text and to decode the reply.
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // parameters must already be a URL-encoded form body such as a=1&b=2; this method
                // does not encode it.
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // A reply with an error status throws WebException instead of returning its body.
                return client.UploadString(url, parameters);
            }
        }
    }

    public class MathClass
    {
        public static string GetMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The 16 hash bytes become 32 lowercase hex digits; the dashes BitConverter puts
                // between bytes are removed.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }

    public class NetHelper
    {
        /// <summary>
        /// 第一块在用网卡的 MAC 地址
        /// </summary>
        public static string GetMACAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            // PhysicalAddress.ToString gives the bytes as hex digits with no separators, for
            // example 001122AABBCC.
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// 本机第一个 IPv4 地址
        /// </summary>
        public static string GetIP()
        {
            // IPv6 addresses are skipped; a host with no IPv4 address gives "".
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return ip == null ? "" : ip.ToString();
        }
    }

    /// <summary>
    /// 系统账户
    /// </summary>
    public class SystemAdministratorDAL
    {
        /// <summary>
        /// 系统账户的权限组（账套数据库的 Belrator_LimitGroup）
        /// </summary>
        public DataTable GetQuanXian(string EditionName)
        {
            return DbHelperSQL.Query("select * from Belrator_LimitGroup").Tables[0];
        }
    }
}
