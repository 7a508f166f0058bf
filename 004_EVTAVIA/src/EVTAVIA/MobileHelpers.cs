using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using DBUtility.PhoneInterface;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace EVTAVIA
{
    // 手机端接口的报文与日志

    public class JsonHelper
    {
        public static string ReturnJsonData(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public static string ObjectToJSON(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public static string ToJson(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public static string ToJsonString(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public string Tran2Json(System.Data.DataTable dt)
        {
            return JsonConvert.SerializeObject(dt);
        }
    }

    public class DecodeJson
    {
        public static object DecodeBelratorValue(string BelratorValue, Type type)
        {
            return JsonConvert.DeserializeObject(BelratorValue, type);
        }
    }

    public class LogOut
    {
        public static void ErrorLog(string message)
        {
            DBUtility.ErrorLog.AddDB_Logs(message);
        }
    }

    public class LogOption
    {
        public static void WriteLog(string title, string message)
        {
            DBUtility.ErrorLog.AddDB_Logs(title + "：" + message);
        }
    }

    public class Logger
    {
        public static void WriteLog(ReturnInfo info)
        {
            DBUtility.ErrorLog.AddDB_Logs(info.Msg + "：" + info.Code);
        }
    }

    public class JavaScriptSerializerClass
    {
        public static readonly JavaScriptSerializer JSs = new JavaScriptSerializer();
    }

    /// <summary>
    /// MD5，大写十六进制
    /// </summary>
    public class Md5Encry
    {
        public static string MD5(string text)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "");
            }
        }
    }

    /// <summary>
    /// 安卓端的 MD5，小写十六进制
    /// </summary>
    public class AndroidEncry
    {
        public static string MD5(string text)
        {
            return Md5Encry.MD5(text).ToLowerInvariant();
        }
    }

    public class AndroidPassword
    {
        /// <summary>
        /// 记下终端检测账套时给出的连接
        /// </summary>
        public static void LogFunction(string ConnectionKey)
        {
            Trace.TraceInformation("TestZT: " + ConnectionKey);
        }

        /// <summary>
        /// 请求所指账套数据库（DbName）的连接串写入 ConnectionKey
        /// </summary>
        public static void Connectionstring(PubInterModel model, HttpContext context)
        {
            model.ConnectionKey = PhoneProcedure.ConnectionTo(model.DbName);
        }
    }

    /// <summary>
    /// 操作员令牌：网页登录发给该操作员的票据（WebLogin.FormsAuthen）
    /// </summary>
    public class CheckLogin
    {
        /// <summary>
        /// 令牌不是该操作员未过期的登录票据时返回 true
        /// </summary>
        public static bool CheckToken(string Username, string Token)
        {
            FormsAuthenticationTicket ticket;
            try
            {
                ticket = string.IsNullOrEmpty(Token) ? null : FormsAuthentication.Decrypt(Token);
            }
            catch (Exception)
            {
                ticket = null;
            }
            return ticket == null || ticket.Expired || ticket.Name.Length < 32 || ticket.Name.Substring(32).Split(',')[0] != Username;
        }

        public static DateTime GetServerTime()
        {
            return DateTime.Now;
        }
    }

    public class DateTimeHelper
    {
        public static string DateTimeToStr(ref DateTime value, string format)
        {
            return value.ToString(format);
        }
    }

    public class Encoder
    {
        /// <summary>
        /// 左补零到 length 位
        /// </summary>
        public static string AddZero(string value, int length)
        {
            return (value ?? "").PadLeft(length, '0');
        }
    }

    /// <summary>
    /// 配送接口的报文：读写 JSON，检查请求是否有空值
    /// </summary>
    public class JSONHelper
    {
        public static T ParseJsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string CreateJsonParameters(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// 请求中有值为 null 的字段时返回 true
        /// </summary>
        public static bool CheckRequestValue(string json)
        {
            return json.Contains(":null");
        }
    }

    public class Log4Sharp
    {
        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }
    }

    public class GetFunctionName
    {
        /// <summary>
        /// 调用方的方法名
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetName()
        {
            return new StackFrame(1).GetMethod().Name;
        }
    }

    public class ConstVariable
    {
        public const string CommunicationError = "通讯错误";
    }

    /// <summary>
    /// 加工、报表接口所用的业务对象
    /// </summary>
    public class BLLBuilder
    {
        public static BLL.Interface.ManufactureBillQueryBLL GetManufactureBillQueryBLL()
        {
            return new BLL.Interface.ManufactureBillQueryBLL();
        }

        public static BLL.Interface.GetDaySaleList GetDaySaleListBLL()
        {
            return new BLL.Interface.GetDaySaleList();
        }

        public static BLL.Interface.GetOneBossReport GetOneBossReportBLL()
        {
            return new BLL.Interface.GetOneBossReport();
        }

        public static BLL.Interface.SubmitBill GetSubmitBillBll()
        {
            return new BLL.Interface.SubmitBill();
        }

        public static BLL.Interface.GetBusinessInReport GetGetBusinessInReportBll()
        {
            return new BLL.Interface.GetBusinessInReport();
        }
    }

    /// <summary>
    /// 上报注册服务器的产品版本（站点版本 VersionHao）
    /// </summary>
    public class WltProductVersion
    {
        public string Version { get; set; } = PubClass.WEBClass.GetVersion.Version();
    }
}
