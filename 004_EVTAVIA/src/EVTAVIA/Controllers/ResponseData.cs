/*
 * Defines the JSON envelopes that actions return to the front end, mostly plain property bags
 * whose wire names are fixed by JsonProperty, plus a generic DataTable-to-object mapper.
 * AjaxResult provides Success and Error factories, and AjaxListResult and AjaxTableResult inherit
 * its result, code, message and isSuccess fields while adding a total and a rows payload as a list
 * or a table. ModelConvertHelper builds one new object per table row by matching column names to
 * writable public properties through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class ResponseData
    {
       [JsonProperty("errorcode")]
       public int errorcode { get; set; }

       [JsonProperty("data")]
       public DataTable data { get; set; }

       [JsonProperty("total")]
       public int total { get; set; }

        [JsonProperty("error")]
        public string error { get; set; }
    }

    public  partial class  WebResResult
    {
        /// <summary>
        /// Defaults describe an empty reply: total 0, a blank object for data, empty texts, and
        /// error code 1.
        /// </summary>
        public WebResResult()
        {
            Total = 0;
            Data = new object();
            Error = "";
            Message = "";
            ErrorCode = 1;
        }

        [JsonProperty("errorcode")]
        public int ErrorCode { get; set; }
        [JsonProperty("data")]
        public Object Data { get; set; }
        [JsonProperty("error")]
        public String Error { get; set; }
        [JsonProperty("message")]
        public String Message { get; set; }
        [JsonProperty("total")]
        public Int32 Total { get; set; }


    }

    public class DataTablesReturn
    {
        [JsonProperty("draw")]
        public int draw { get; set; }

        [JsonProperty("recordsTotal")]
        public int recordsTotal { get; set; }

        [JsonProperty("recordsFiltered")]
        public int recordsFiltered { get; set; }

        [JsonProperty("data")]
        public DataTable data { get; set; }

        [JsonProperty("error")]
        public string error { get; set; }

    }
    public class DataTablesAjaxReturn
    {
        [JsonProperty("data")]
        public DataTable data { get; set; }
    }
    /// <summary>
    /// Has no JsonProperty attributes, so Newtonsoft serializes it under the property names as
    /// written.
    /// </summary>
    public class WxSmallProModel
    {
        public string ZTDBName { get; set; }
        public string ZTName { get; set; }
        public string Codenumber { get; set; }
        public string SysID { get; set; }
        public string PassWord { get; set; }
        public string LoginID { get; set; }
        public string Mobile { get; set; }
        public string Person { get; set; }
        public string State { get; set; }
        public string Comment { get; set; }
        public string Cfilldt { get; set; }
    }

    public  class SalesReturnAnalysis<T>
    {
        [JsonProperty("SalesAmount")]
        public DataTable SalesAmount { get; set; }
        [JsonProperty("AmountCollected")]
        public DataTable AmountCollected { get; set; }
        [JsonProperty("Cost")]
        public DataTable Cost { get; set; }
    }
    public class VisitedStatistics<T>
    {
        [JsonProperty("Detailed")]
        public DataTable Detailed { get; set; }
    }
    public class AttendanceStatistics<T>
    {
        [JsonProperty("Detailed")]
        public DataTable Detailed { get; set; }
    }
    public class NewCusCount<T>
    {
        [JsonProperty("Detailed")]
        public DataTable Detailed { get; set; }
    }
    public class DocumentResult
    {

        [JsonProperty("result")]
        public string result { get; set; }
    }


    public class DocumentReturnResult<T> : DocumentResult
    {
        [JsonProperty("success")]
        public bool success { get; set; }

        [JsonProperty("error")]
        public string error { get; set; }

    }

    public class DocumentList
    {
        [JsonProperty("result")]
        public DataTable DocTable { get; set; }
    }

    /// <summary>
    /// Inside the EVTAVIA.Controllers namespace this name takes precedence over
    /// System.Web.Mvc.ContentResult, so controllers there must qualify the MVC type to refer to it.
    /// </summary>
    public class ContentResult
    {
        [JsonProperty("result")]
        public string Result { get; set; }

    }

    public class UpLoadImgResult<T>
    {
        [JsonProperty("status")]
        public string status { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }

        [JsonProperty("width")]
        public int width { get; set; }

        [JsonProperty("height")]
        public int height { get; set; }

    }

    public class FileContentResult<T> : ContentResult
    {

    }


    public class AjaxResult
    {
        #region "Param."

        /// <summary>
        /// 是否操作成功
        /// </summary>
        [JsonProperty("result")]

        public bool Result { get; set; }

        /// <summary>
        /// 状态码，返回操作结果代码，为0时，表示执行出现错误
        /// </summary>
        [JsonProperty("code")]

        public int Code { get; set; }

        /// <summary>
        /// 操作提示信息
        /// </summary>
        [JsonProperty("message")]

        public string Message { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        [JsonProperty("isSuccess")]
        public bool IsSuccess { get; set; }

        #endregion

        public static AjaxResult Success()
        {
            // Success always carries code 1 and failure code 0, and Result and IsSuccess get the
            // same value in both factories, so a client can test any of the three.
            return new AjaxResult { Result = true, IsSuccess = true, Code = 1, Message = "" };
        }

        public static AjaxResult Error(string message)
        {
            return new AjaxResult { Result = false, IsSuccess = false, Code = 0, Message = message };
        }

        public static AjaxResult Error(Exception ex)
        {
            // Only the exception's message is kept; its type and stack trace are dropped from the
            // reply.
            return Error(ex.Message);
        }

    }

    /// <summary>
    /// Action执行时返回给前段框架的数据格式
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AjaxListResult<T> : AjaxResult
    {
        #region "Private Members"

        /// <summary>
        /// Starts as an empty list so a result built without rows serializes rows as an empty
        /// array; assigning null through the setter would serialize it as null.
        /// </summary>
        private List<T> _List = new List<T>();

        #endregion

        #region "Param."

        /// <summary>
        /// 返回数据的总行数，即总数据数
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// 当前返回的数据集合
        /// </summary>
        [JsonProperty("rows")]
        public List<T> List
        {
            get { return _List; }
            set { _List = value; }
        }


        #endregion

    }
    public partial class AjaxTableResult<T> : AjaxResult
    {
        #region "Param."

        /// <summary>
        /// 返回数据的总行数，即总数据数
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// 当前返回的数据集合
        /// </summary>
        [JsonProperty("rows")]
        public DataTable dTable { get; set; }


        #endregion

    }

    public class ModelConvertHelper<T> where T : new()
    {
        /// <summary>
        /// Example: a table with columns Name and Age and two rows, mapped to a type with writable
        /// Name and Age properties, yields two objects; a DBNull cell leaves that property at its
        /// value from new T(), and columns without a matching property are ignored. An empty table
        /// returns an empty list.
        /// </summary>
        public static IList<T> ConvertToModel(DataTable dt)
        {
            // 定义集合 
            IList<T> ts = new List<T>();

            // 获得此模型的类型 
            Type type = typeof(T);
            string tempName = "";

            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                // 获得此模型的公共属性 
                PropertyInfo[] propertys = t.GetType().GetProperties();

                foreach (PropertyInfo pi in propertys)
                {
                    tempName = pi.Name;
                    // 检查DataTable是否包含此列 
                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter 
                        if (!pi.CanWrite) continue;

                        object value = dr[tempName];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }


                ts.Add(t);
            }
            return ts;
        }
    }

}
