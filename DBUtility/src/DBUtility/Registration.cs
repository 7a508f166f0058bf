using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;

namespace DBUtility
{
    // 设备注册与解绑：注册服务器（地址为站点设置 wltzcurl1 + wltzcurl2）与本地的注册账户表。

    /// <summary>
    /// 注册服务器的地址与本机硬件信息
    /// </summary>
    public class WLTPubClass
    {
        public static string wltzcurl1
        {
            // Missing settings read as "", so the two-part address can be concatenated without a
            // null check.
            get { return ConfigurationManager.AppSettings["wltzcurl1"] ?? ""; }
        }

        public static string wltzcurl2
        {
            get { return ConfigurationManager.AppSettings["wltzcurl2"] ?? ""; }
        }

        /// <summary>
        /// 本机的硬件信息：机器名与处理器数
        /// </summary>
        public static string PCHardWareInfo
        {
            // For example "SRV01-8": the machine name and the processor count only.
            get { return Environment.MachineName + "-" + Environment.ProcessorCount; }
        }
    }

    public class ConfigHelper
    {
        public static string GetConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>
    /// 注册服务器的调用：以表单 POST，method 为服务名，应答为 XML
    /// </summary>
    public class XmlHelper
    {
        private static string Post(string url, string method, Dictionary<string, object> parameters)
        {
            // The method name goes first, and every key and value is URL-encoded. Null values
            // become "" through Convert.ToString.
            StringBuilder form = new StringBuilder("method=" + HttpUtility.UrlEncode(method));
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                form.Append("&" + HttpUtility.UrlEncode(parameter.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(parameter.Value)));
            }
            // UTF8 applies both to the posted form and to decoding the reply.
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // WebClient throws WebException on a non-success status, so callers see no XML in
                // that case.
                return client.UploadString(url, form.ToString());
            }
        }

        public static XmlDocument postHttp(string url, string method, Dictionary<string, object> parameters)
        {
            return CreateXmlDoc(Post(url, method, parameters));
        }

        /// <summary>
        /// 按服务代码调用，返回应答的 XML 文本
        /// </summary>
        public static string postHttp(string url, int code, Dictionary<string, object> parameters)
        {
            return Post(url, code.ToString(), parameters);
        }

        public static XmlDocument CreateXmlDoc(string xml)
        {
            // With XmlResolver null, DTDs and external entities in the reply are not fetched.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// 应答的各结果节点（根节点的子节点）
        /// </summary>
        public static XmlNodeList GetXmlNodeList(XmlDocument doc)
        {
            return doc.DocumentElement.ChildNodes;
        }
    }

    public class JsonClassHelper
    {
        public static DataTable Json2DataTable(string json)
        {
            return JsonConvert.DeserializeObject<DataTable>(json);
        }
    }

    public class WebServiceHandle
    {
        /// <summary>
        /// MD5，大写十六进制
        /// </summary>
        public static string setMD5Str2(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Null is hashed as "". The result is always 32 uppercase hex characters without
                // dashes.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "");
            }
        }
    }

    /// <summary>
    /// 注册服务器请求的 DES 封装（DESEncrypt，密钥为站点设置 BastDESKey）
    /// </summary>
    public class BastDESCode
    {
        public static string EncryptString(string text)
        {
            return new DESEncrypt().Encrypt(text, ConfigurationManager.AppSettings["BastDESKey"] ?? "");
        }
    }

    /// <summary>
    /// 注册服务器请求的报文
    /// </summary>
    public class ServiceRequest
    {
        public string REQUESTCODE { get; set; }
        public string REQUESTTIME { get; set; }
        public string REQUESTCONTENT { get; set; }
    }

    public class ServiceRequestFactory
    {
        public static ServiceRequest CreatServiceReqest()
        {
            return new ServiceRequest();
        }
    }

    public class ResultReturnFactory
    {
        public static T CreatpositionResult<T>() where T : new()
        {
            return new T();
        }
    }

    public class ServiceDataUploadFactory
    {
        /// <summary>
        /// 上报注册服务器的数据
        /// </summary>
        public static Dictionary<string, object> CreateServiceDataUpload(string billnumberid, string imei, string loginname, string companyname, string secretkey, string address, string hardware, string versioninfo, string state)
        {
            return new Dictionary<string, object>
            {
                { "billnumberid", billnumberid }, { "IMEI", imei }, { "loginname", loginname }, { "companyname", companyname }, { "secretkey", secretkey },
                { "address", address }, { "hardware", hardware }, { "versioninfo", versioninfo }, { "state", state }
            };
        }
    }

    /// <summary>
    /// 有注册账户表（userinfo）的库：站点设置 BindingDBs（以逗号分隔）
    /// </summary>
    public class BindingCommon
    {
        public static IEnumerable<string> commoncomokList
        {
            // Empty entries are dropped but nothing is trimmed: "a,,b," gives "a" and "b", while
            // "a, b" gives "a" and " b".
            get { return (ConfigurationManager.AppSettings["BindingDBs"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries); }
        }
    }

    public class DBManager
    {
        public static class InitDBInfo
        {
            /// <summary>
            /// 站点服务器上名为 dbName 的库的连接串
            /// </summary>
            public static string GetInitDBinfo(string dbName, bool master)
            {
                // When master is true, dbName is ignored.
                return SqlRunner.InDatabase(PubConstant.ConnectionString, master ? "master" : dbName);
            }
        }
    }

    /// <summary>
    /// 注册账户表（站点库的过程 UserService_方法名）
    /// </summary>
    public class UserService
    {
        /// <summary>
        /// 服务器解绑成功后，把单据 billNumberId 的设备标为已解绑
        /// </summary>
        public static bool SaveUnbound(string company, string billNumberId, string serviceDeviceId, string comtoken, string userId)
        {
            // This overload matches on billNumberId and serviceDeviceId. The four-argument
            // overload below calls a different procedure keyed by deviceId.
            return PhoneProcedure.Ok(PhoneProcedure.Run(null, "UserService_SaveUnbound", "company", company, "billNumberId", billNumberId, "serviceDeviceId", serviceDeviceId,
                "comtoken", comtoken, "userId", userId));
        }

        /// <summary>
        /// 服务器未解绑时，把设备 deviceId 标为已解绑
        /// </summary>
        public static bool SaveUnbound(string company, string deviceId, string comtoken, string userId)
        {
            return PhoneProcedure.Ok(PhoneProcedure.Run(null, "UserService_SaveUnboundDevice", "company", company, "deviceId", deviceId, "comtoken", comtoken, "userId", userId));
        }

        public static DataTable GetOrderTables(string company, string deviceId, string comtoken, string userId)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "UserService_GetOrderTables", "company", company, "deviceId", deviceId, "comtoken", comtoken, "userId", userId));
        }
    }

    public class SqlHelper
    {
        /// <summary>
        /// 在站点库上执行语句，有行受影响时为 true
        /// </summary>
        public static bool ExecuteSqlBools(string company, string sql, string userId)
        {
            // Returns true only when the reported affected-row count is above zero.
            return SqlRunner.Execute(PubConstant.ConnectionString, sql, false) > 0;
        }
    }

    public class DebugHelper
    {
        public static string GetAllErrorInfo(Exception e)
        {
            return e.ToString();
        }
    }

    public sealed partial class DbContext
    {
        /// <summary>
        /// 站点库；connectionString 给出时为该库
        /// </summary>
        public static DbContext CreateConnection(string connectionString = null)
        {
            // Null selects the site connection string.
            return new DbContext(connectionString ?? PubConstant.ConnectionString);
        }

        /// <summary>
        /// 执行查询，返回全部结果集
        /// </summary>
        public static DataTable[] GetTablesContentByName(DbContext context, string sql, SqlDbParameters parameters, CommandType commandType)
        {
            // The using disposes context, so the caller's DbContext cannot be reused after this
            // call.
            using (context)
            {
                return context.ExecDataSet(sql, parameters, null, null, commandType).ToArray();
            }
        }

        public int ExecuteNonQuery(string sql, object args)
        {
            return Execute(sql, CommandType.Text, args);
        }
    }
}
