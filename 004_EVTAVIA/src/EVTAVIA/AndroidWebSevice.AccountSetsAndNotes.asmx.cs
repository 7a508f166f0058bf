/*
 * Exposes JSON-returning web methods for mobile clients: reading and checking account sets, and
 * adding, finishing and querying notes and business trip data. Each method takes plain parameters
 * or JSON text deserialized into a model object. It hands the work to a BLL object created per
 * call and serializes the result with the shared JavaScriptSerializerClass.JSs instance. The two
 * account-set methods also read the CarKey and IosZTCode request values, keep only the text after
 * the first "#@#" marker in each, and use that text to choose which BLL query runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using static Model.JsonClass;
using BLL.Interface;

namespace EVTAVIA
{
    /// <summary>
    /// 安卓接口webservice
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 获取账套数据
        /// </summary>
        /// <param name="CodeWord"></param>
        /// <returns></returns>
        [WebMethod(Description = "读取账套")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetZTData(string CodeWord)
        {
            BLL.Interface.TestZT biz = new BLL.Interface.TestZT();
            // A CodeWord of exactly "fromiOS" short-circuits, and the result is the
            // JSON-serialized string "error" rather than account-set data.
            if (CodeWord == "fromiOS")
            {
                return JavaScriptSerializerClass.JSs.Serialize("error");
            }
            else
            {
                // Both values are read from the current request and only spaces are trimmed. Trim
                // is called on them directly, so both must be present in the request.
                string CarKey = HttpContext.Current.Request["CarKey"].Trim(new char[] { ' ' });   //获取签名信息
                string NCarKey = HttpContext.Current.Request["IosZTCode"].Trim(new char[] { ' ' });
                int jj = CarKey.IndexOf("#@#");
                int kk = NCarKey.IndexOf("#@#");
                // An index of -1 keeps the whole string; otherwise only the text after the first
                // marker is kept. Example: "ab#@#xyz" gives jj = 2 and Substring(5) = "xyz".
                string andOldsign = CarKey.Substring(jj < 0 ? 0 : jj + 3);
                string androidMd5Codeword = NCarKey.Substring(kk < 0 ? 0 : kk + 3);
                // A kept segment that still contains the marker means the value had at least two
                // markers. For example, "a#@#b#@#c" yields "b#@#c", which leads to the default
                // account-set list.
                if (andOldsign.Contains("#@#"))   //包含标识则返回账套数据
                {
                    return JavaScriptSerializerClass.JSs.Serialize(biz.GetZTDataBLL());
                }
                else
                {
                    // Each segment is hashed twice before the comparison. When the two hashes
                    // match, the CarKey segment is passed on as the lookup key.
                    if (AndroidEncry.MD5(Md5Encry.MD5(andOldsign)) == AndroidEncry.MD5(Md5Encry.MD5(androidMd5Codeword)))   //判断两值是否相同
                    {
                        return JavaScriptSerializerClass.JSs.Serialize(biz.GetsecondZTDataBLL(andOldsign));
                    }
                    else
                    {
                        return JavaScriptSerializerClass.JSs.Serialize(biz.GetZTDataBLL());
                    }
                }
            }
        }
        /// <summary>
        /// 检测账套
        /// </summary>
        /// <param name="ZTCode">账套号</param>
        /// <param name="DbName">数据名称</param>
        /// <param name="ConnectionKey">连接字符串</param>
        /// <returns></returns>
        [WebMethod(Description = "检测账套")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public bool TestZT(string ZTCode, string DbName, string ConnectionKey)
        {
            // Only ZTCode and DbName go through the filter; ConnectionKey is used as received.
            ZTCode = Common.AESJZH.XssFilterzifu(this, ZTCode);    //过滤注入函数 
            DbName = Common.AESJZH.XssFilterzifu(this, DbName);   //过滤注入函数 
            BLL.Interface.TestZT biz = new BLL.Interface.TestZT();

            string i = HttpContext.Current.Request["CarKey"].Trim(new char[] { ' ' });
            string key = HttpContext.Current.Request["IosZTCode"].Trim(new char[] { ' ' });
            //截取部分
            int j = i.IndexOf("#@#");
            int n = key.IndexOf("#@#");
            string andMd = i.Substring(j < 0 ? 0 : j + 3);
            string Md = key.Substring(n < 0 ? 0 : n + 3);
            // A null or empty ConnectionKey returns false before any account-set check. Otherwise
            // it is passed to LogFunction first, ahead of the BLL calls below.
            if (!string.IsNullOrEmpty(ConnectionKey))
            {
                AndroidPassword.LogFunction(ConnectionKey);
            }
            else
            {
                return false;
            }
            // Uses the same marker rules as GetZTData: the kept CarKey segment decides between
            // TestZTBLL and the keyed lookup with ZTCode.
            if (andMd.Contains("#@#"))   //包含标识则返回账套模板
            {
                return biz.TestZTBLL(ZTCode);
            }
            else
            {
                if (AndroidEncry.MD5(Md5Encry.MD5(andMd)) == AndroidEncry.MD5(Md5Encry.MD5(Md)))   //判断两个含标识的值是否相等
                {
                    return biz.GetsecondZTDataBLL(ZTCode, andMd);   //如果相等，则返回服务器端的账套模板值
                }
                else
                {
                    return biz.TestZTBLL(ZTCode);  //否则返回空的模板
                }
            }
        }
        /// <summary>
        /// 备忘接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "增加备忘功能")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string InsertBTypeNote(string BelratorValue)
        {
            InsertBTypeNoteRootObject InsertBTypeNoteValue = JavaScriptSerializerClass.JSs.Deserialize<InsertBTypeNoteRootObject>(BelratorValue);   //获取到对象值
            // Sets up the account-set connection from the deserialized object and the current
            // context before any BLL work below.
            AndroidPassword.Connectionstring(InsertBTypeNoteValue, Context);  //获取账套连接字符串
			//自动提交单据
            BLL.Interface.Belrator_BTypeNoteBLL BeiwangLubiz = new BLL.Interface.Belrator_BTypeNoteBLL();

            // A Status of 1 sends the bill for checking first and then inserts the note. Any other
            // status only inserts the note.
            if (InsertBTypeNoteValue.Status == 1)
            {
                BLL.Interface.SubmitBill sbbiz = new BLL.Interface.SubmitBill();
                sbbiz.sendcheck(InsertBTypeNoteValue.UserID, InsertBTypeNoteValue.ConformFlag, InsertBTypeNoteValue.Status, InsertBTypeNoteValue.DBLogType, InsertBTypeNoteValue.FormID);
            }

            return JavaScriptSerializerClass.JSs.Serialize(BeiwangLubiz.InsertBTypeNote(InsertBTypeNoteValue));
        }
        /// <summary>
        /// 完成备忘
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "完成备忘接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FinishBTypeNote(string BelratorValue)
        {
            // Deserialization sits outside the try, so malformed JSON is not caught here. Failures
            // inside the try are logged and answered with the bare text "error", not a serialized
            // string.
            FinishBTypeNoteRootObject FinishBTypeNoteValue = JavaScriptSerializerClass.JSs.Deserialize<FinishBTypeNoteRootObject>(BelratorValue);   //获取到对象值
            try
            {
                BLL.Interface.Belrator_BTypeNoteBLL BeiwangLubiz = new BLL.Interface.Belrator_BTypeNoteBLL();
                return JavaScriptSerializerClass.JSs.Serialize(BeiwangLubiz.FinishBTypeNote(FinishBTypeNoteValue.ID, FinishBTypeNoteValue.FormID, FinishBTypeNoteValue.DBLogType, FinishBTypeNoteValue.SalesmanID));
            }
            catch (Exception ex)
            {
                LogOption.WriteLog("网络异常", "网络异常-" + ex);
                return "error";
            }
        }
        /// <summary>
        /// 查看备忘
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询备忘接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string LookBTypeNote(string BelratorValue)
        {
            // The whole deserialized object goes to the BLL query, and exceptions are not caught
            // here.
            LookBTypeNoteRootObject LookBTypeNoteValue = JavaScriptSerializerClass.JSs.Deserialize<LookBTypeNoteRootObject>(BelratorValue);   //获取到对象值

            BLL.Interface.Belrator_BTypeNoteBLL BeiwangLubiz = new BLL.Interface.Belrator_BTypeNoteBLL();

            return JavaScriptSerializerClass.JSs.Serialize(BeiwangLubiz.LookBTypeNote(LookBTypeNoteValue));
        }
        /// <summary>
        /// 业务行程
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务行程")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBusinessTripData(string BelratorValue)
        {
            GetBusinessTripDataObject GetBusinessTripDataValue = JavaScriptSerializerClass.JSs.Deserialize<GetBusinessTripDataObject>(BelratorValue);   //获取到对象值
            try
            {
                BLL.Interface.GetBtypeSignDataBLL biz = new BLL.Interface.GetBtypeSignDataBLL();
                return JavaScriptSerializerClass.JSs.Serialize(biz.GetBusinessTripData(GetBusinessTripDataValue));
            }
            catch (Exception ex)
            {
                // Logs the full exception text and returns the bare "error" string instead of
                // JSON.
                LogOption.WriteLog("异常数据打印-", ex.ToString());
                return "error";
            }
        }
    }
}
