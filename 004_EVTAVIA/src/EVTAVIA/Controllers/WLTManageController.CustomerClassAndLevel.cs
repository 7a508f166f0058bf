/*
 * Three actions handle customer types and levels, and each one answers with plain text rather than
 * a view. DelBtypeLeveles asks bTypeLevelLogic whether a type or level is still in use and reports
 * the result. SetCustomeresClass and SetCustomeresLevel read a JSON body and join its OrgID values
 * into a comma list. They pass this list to the matching BaseService save call. When that call
 * returns "0", they build a log string with quote-escaped ids and send it as @Desc to the
 * GetWLTCCustomerClassLog stored procedure.
 */
using System;
using System.Data;
using System.IO;
using System.Web.Mvc;
using DBUtility;
using Newtonsoft.Json.Linq;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 网路通业务处理类
    /// </summary>
    public partial class WLTManageController:BaseController
    {
        /// <summary>
        /// 删除级别判断
        /// </summary>
        public ActionResult DelBtypeLeveles(string typeID)
        {
            // The caller has to compare the returned text: "success" when the check returns true,
            // and the in-use message when it returns false.
            string str = "";
            if (!bTypeLevelLogic.IsOrWu_CustomerLevAndBType(this.MemberID, typeID))
            {
                str = "已被引用";
            }
            else
            {
                str = "success";
            }

            return this.Content(str);
        }

        /// <summary>
        /// 自定义客户分类：更改客户分类
        /// </summary>
        public ActionResult SetCustomeresClass()
        {
            try
            {
                // The whole raw request body is read, and it must be a JSON object holding a
                // CustomerIDS string and an OrgList array of objects with OrgID. If either key is
                // missing, GetValue returns null and the next call throws, which the catch below
                // turns into error text.
                StreamReader SR = new StreamReader(base.Request.InputStream);
                string Str1 = SR.ReadToEnd();
                JObject jObject = JObject.Parse(Str1);
                string str = jObject.GetValue("CustomerIDS").ToString();
                string str2 = string.Empty;
                string row = string.Empty;
                string err = string.Empty;
                // For example, OrgList [{"OrgID":"5"},{"OrgID":"8"}] first gives "5,8,", and
                // TrimEnd then turns it into "5,8". An empty OrgList leaves an empty string.
                foreach (JToken item in jObject.GetValue("OrgList").Children())
                {
                    str2 += (item.Value<string>("OrgID") + ",");
                }
                str2 = str2.TrimEnd(',');
                // The service result is a string, and only "0" counts as success. Any other value
                // is passed back to the client unchanged.
                row = BaseService.Belrator_SaveCustomeresType(base.OperatorId, base.UserType, CustomerIDS: str, OrgID: str2,ref err);
                if (row == "0")
                {
                    string[] strArrUpdateCcustomer = str.Split(',');
                    string strSqlCmd = "insert into [woo_TalkLog] (MemberId,UserType,Reference,logDate,Logs,LogType)";
                    for (int i = 0; i < strArrUpdateCcustomer.Length; i++)
                    {
                        if (i == 0)
                        {
                            // The log text is built from the first customer id. Its quotes are
                            // doubled, and the Logs literal is left open so that the label below
                            // fills it.
                            strSqlCmd = strSqlCmd + "  select '"+ base.OperatorId + "','"+ base.UserType+ "','"+ EscapeSqlQuote(strArrUpdateCcustomer[i]) + "',getdate(),'";
                            string LogText = "客户的客户分类调整为：";
                            // For example, with customer "12" and OrgIDs "5,8", the text ends in
                            // getdate(),'<label>','2' select '5' union all select '8' union all
                            // select '12'. The '2' marks a class change, where the level action
                            // uses '3'.
                            LogText = strSqlCmd + LogText + "','2'";
                            string str10 =  str2 ;
                            string[] strArrTypeids = str10.Split(',');
                            for (int j = 0; j < strArrTypeids.Length; j++)
                            {
                                if (j == 0)
                                {
                                    LogText = LogText + "  select '" + EscapeSqlQuote(strArrTypeids[j]) + "' ";
                                }
                                else
                                {
                                    LogText = LogText + " union all select '" + EscapeSqlQuote(strArrTypeids[j]) + "' ";
                                }
                            }
                            LogText = LogText + " union all select '" + EscapeSqlQuote(strArrUpdateCcustomer[i]) + "'";
                            // The using block disposes the context right after the single
                            // procedure call.
                            using (DbContext db = new DbContext())
                            {
                                db.ExecuteNoQuery("GetWLTCCustomerClassLog", CommandType.StoredProcedure, ("@memberID",base.OperatorId), ("@UserType", base.UserType), ("@Desc", LogText));
                            }
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " union all select '" + EscapeSqlQuote(strArrUpdateCcustomer[i]) + "',getdate(),'";
                        }
                    }                    
                    // "0" tells the client that both the save and the log call finished.
                    return this.Content("0");
                }
                else
                {
                    return this.Content(row);
                }
            }
            catch (Exception ex)
            {
                // Parse, service and database exceptions all come back as response text from
                // Utils.GetErrorString, not as a thrown error.
                return this.Content(Utils.GetErrorString(ex));
            }
        }

        /// <summary>
        /// 自定义客户分类：更改客户级别
        /// </summary>
        public ActionResult SetCustomeresLevel()
        {
            try
            {
                //读取上传过来的JSON字符串
                StreamReader SR = new StreamReader(base.Request.InputStream);
                string Str1 = SR.ReadToEnd();
                JObject jObject = JObject.Parse(Str1);
                // This reads the same body shape as the class action: a CustomerIDS string plus
                // OrgList entries holding OrgID.
                string str = jObject.GetValue("CustomerIDS").ToString();
                string str2 = string.Empty;
                string row = string.Empty;
                string err = string.Empty;
                foreach (JToken item in jObject.GetValue("OrgList").Children())
                {
                    str2 += (item.Value<string>("OrgID") + ",");
                }
                str2 = str2.TrimEnd(',');

                // The call is the same as in the class action except that it saves levels. Again,
                // only the string "0" counts as success.
                row = BaseService.Belrator_SaveCustomeresLevel(base.OperatorId, base.UserType, CustomerIDS: str, OrgID: str2, ref err);
                if (row == "0")
                {
                    string[] strArrUpdateCcustomer = str.Split(',');
                    string strSqlCmd = "insert into [woo_TalkLog] (MemberId,UserType,Reference,logDate,Logs,LogType) ";
                    for (int i = 0; i < strArrUpdateCcustomer.Length; i++)
                    {
                        if (i == 0)
                        {

                            strSqlCmd = strSqlCmd + " select '"+ base.OperatorId + "','"+ base.UserType+ "','"+ EscapeSqlQuote(strArrUpdateCcustomer[i]) + "',getdate(),'";
                            string logText = "客户级别调整为：";
                            // This text carries the level label with the type tag '3', so the log
                            // string differs from the class action only in these two values.
                            logText = strSqlCmd + logText + "','3'";
                            string str10 = str2;
                            string[] array = str10.Split(',');
                            for (int j = 0; j < array.Length; j++)
                            {
                                if (j == 0)
                                {
                                    logText = logText + "  select '" + EscapeSqlQuote(array[j]) + "' ";
                                    // The continue skips the union all prefix for the first OrgID,
                                    // so the list reads select 'a' union all select 'b' and so on.
                                    continue;
                                }
                                logText = logText + " union all select '" + EscapeSqlQuote(array[j]) + "' ";
                            }
                            logText = logText + " union all select '" + EscapeSqlQuote(strArrUpdateCcustomer[i]) + "'";
                            using (DbContext db = new DbContext())
                            {
                                db.ExecuteNoQuery("GetWLTCCustomerClassLog", CommandType.StoredProcedure, ("@memberID",base.OperatorId), ("@UserType",base.UserType), ("@Desc",logText));
                            }
                        }
                        else
                        {
                            strSqlCmd = strSqlCmd + " union all select '" + EscapeSqlQuote(strArrUpdateCcustomer[i]) + "',getdate(),'";
                        }
                    }                    
                    return this.Content("0");
                }
                else
                {
                    return this.Content(row);
                }
            }
            catch (Exception e)
            {
                return this.Content(Utils.GetErrorString(e));
            }
        }

        /// <summary>
        /// Single quotes are doubled so the value can sit inside a T-SQL string literal: O'Neil
        /// becomes O''Neil. A null input is returned as null, and concatenation then treats it as
        /// empty.
        /// </summary>
        private static string EscapeSqlQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
