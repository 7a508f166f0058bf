/*
 * Exposes warehouse stock reports as web methods that answer in JSON for a mobile client. Each
 * method takes one JSON string and turns it into a request object. It returns an empty string when
 * Key or Token is empty; otherwise it passes the filters to BLL.TaskReportBLL.serBll and returns
 * the DataSet or DataTable it gets back, serialized as JSON. Failures go to the debug output and
 * become an empty string, so a caller cannot tell a rejected request from an error by the response
 * alone. The single-item stock query also times its call and appends the timing and the request,
 * with its credentials cleared, to a text log file.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Text;
using Newtonsoft.Json;
using System.Data;
using System.IO;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 查询库存状况线性报表
        /// <summary>
        /// 库存状况线性报表 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "库存状况线性报表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockLinearReport(string BelratorValue)
        {
            // Any exception from parsing, from a null request object or from the business layer is
            // caught below, so the method answers with "" instead of a fault.
            try
            {
                Model.JsonClass.GetStockReportRootObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetStockReportRootObject>(BelratorValue);
                // Only emptiness is checked here; the values are not compared with anything in
                // this method. If BelratorValue is the JSON literal null, sc is null and this line
                // throws, which the catch turns into "".
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                DataSet listData;
                int ReturnResult = 32888;
                // The comparison is with "" exactly. An empty Sel_PropertyType sends null as the
                // third argument. Any other value, including a missing (null) one, takes the else
                // branch and sends 32892.
                if (sc.Sel_PropertyType == "")
                {
                    listData = BLL.TaskReportBLL.serBll.GetStockLinearReport(sc.Row_Page, sc.Num_Pagesize, null, sc.Sel_SCompany, sc.Sel_Commodity, sc.Sel_PropertyType, sc.Sel_Area, sc.Sel_UnitFlag, sc.Sel_ByContractFlag);
                }
                else
                {
                    ReturnResult = 32892;
                    listData = BLL.TaskReportBLL.serBll.GetStockLinearReport(sc.Row_Page, sc.Num_Pagesize, ReturnResult, sc.Sel_SCompany, sc.Sel_Commodity, sc.Sel_PropertyType, sc.Sel_Area, sc.Sel_UnitFlag, sc.Sel_ByContractFlag);
                }
                // Newtonsoft writes a DataSet as an object keyed by table name, with each table an
                // array of row objects.
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion

        #region 查询库存状况线性详细报表
        /// <summary>
        /// 库存状况线性详细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod, System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockDetailReport(string BelratorValue)
        {
            try
            {
                // Same parse, credential check and catch-all pattern as the linear report, but
                // with its own request type.
                Model.JsonClass.GetStockDetailReportRootObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetStockDetailReportRootObject>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                // The whole request object is handed over instead of single fields. The result is
                // one table, which serializes as a plain JSON array of row objects.
                DataTable listData = BLL.TaskReportBLL.serBll.GetStockDetailReport(sc);
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion

        #region 查询货位库存报表
        /// <summary>
        /// 货位库存报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "货位库存报表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockCargoReport(string BelratorValue)
        {
            try
            {
                // The cargo and area reports share the GetStockAreaReportRootObject request type;
                // this call reads only the paging, company, area, commodity, zero-stock and
                // contract fields.
                Model.JsonClass.GetStockAreaReportRootObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetStockAreaReportRootObject>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                // Arguments are positional, so their order must match the business-layer
                // signature; Sel_IsZero is sixth here.
                DataSet listData = BLL.TaskReportBLL.serBll.GetStockCargoReport(sc.Row_Page, sc.Num_Pagesize, sc.Sel_SCompany, sc.Sel_Area, sc.Sel_Commodity, sc.Sel_IsZero, sc.Sel_ByContractFlag);
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion

        #region 查询库存分布表
        /// <summary>
        /// 查询库存分布表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "库存分布表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockAreaReport(string BelratorValue)
        {
            try
            {
                Model.JsonClass.GetStockAreaReportRootObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetStockAreaReportRootObject>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                // The same fields appear in a different order than in the cargo report: Sel_IsZero
                // is fourth here, and WarehouseName is added last.
                DataSet listData = BLL.TaskReportBLL.serBll.GetStockAreaReport(sc.Row_Page, sc.Num_Pagesize, sc.Sel_SCompany, sc.Sel_IsZero, sc.Sel_Area, sc.Sel_Style, sc.Sel_ListPage, sc.Sel_Warehouse, sc.Sel_Commodity, sc.Sel_UnitFlag, sc.Sel_ByContractFlag, sc.WarehouseName);
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion

        #region 商品在线库存
        /// <summary>
        /// 商品在线库存
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "商品在线库存"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeStockQty(string BelratorValue)
        {
            string outString = string.Empty;
            // Deserialization happens before the try, so malformed JSON raises an exception to the
            // web-service runtime here instead of producing "".
            Model.JsonClass.GetPTypeStockQtyObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetPTypeStockQtyObject>(BelratorValue);
            try
            {
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    outString = "";
                    return outString;
                }
                // Timestamps taken just before and after the query give the elapsed time that is
                // written to the log.
                DateTime dtTime1 = DateTime.Now;
                if (string.IsNullOrEmpty(sc.WarehouseID))
                {
                    outString = JsonConvert.SerializeObject(BLL.TaskReportBLL.serBll.GetOPreOutFromPday(sc));
                }
                else
                {
                    outString = JsonConvert.SerializeObject(BLL.TaskReportBLL.serBll.GetOPreOutFromPday(sc));
                }
                DateTime dtTime2 = DateTime.Now;
                // Credentials are cleared only after the query has used them, so the serialized
                // request written to the log leaves them out.
                sc.Key = null;
                sc.Token = null;
                // Only an IOException from logging is absorbed here. Any other exception from the
                // log write reaches the outer catch and replaces the already computed result with
                // "".
                try
                {
                    WriteLogByGetPTypeStockQty(dtTime1, dtTime2, JsonConvert.SerializeObject(sc));
                }
                catch (IOException logEx)
                {
                    System.Diagnostics.Debug.WriteLine(logEx.ToString());
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                outString = "";
            }
            return outString;
        }

        /// <summary>
        /// 写入调试信息
        /// </summary>
        /// <param name="dateTimeStart"></param>
        /// <param name="dateTimeEnd"></param>
        /// <param name="content"></param>
        private void WriteLogByGetPTypeStockQty(DateTime dateTimeStart, DateTime dateTimeEnd, string content)
        {
            // The cast drops fractions of a millisecond; for example, a start at 10:00:00.000 and
            // an end at 10:00:03.500 give 3500.
            TimeSpan ts1 = dateTimeEnd.Subtract(dateTimeStart);
            long Time = (long)ts1.TotalMilliseconds;

            // The log folder sits under the application base directory, so it moves with the
            // deployed site.
            string sPath = System.AppDomain.CurrentDomain.BaseDirectory + @"\\Logs\\OPreOutFromProductLists\\";
            if (File.Exists(sPath) == false)
            {
                // CreateDirectory returns normally when the folder already exists, so running it
                // on every call does not fail.
                DirectoryInfo dir = Directory.CreateDirectory(sPath);//不存在则创建

            }
            // Every call writes to this one file, with no rotation or size limit.
            string log = sPath + "\\OPreOut幸福.txt";

            // The header shows when the entry is written, not when the query started.
            DateTime dteNow = DateTime.Now;
            StringBuilder str = new StringBuilder();


            str.AppendLine("---------------------------" + "查询时间：" + dteNow.ToString("yyyy-MM-dd HH:mm:ss") + "---------------------------");
            str.AppendLine("---------------------------" + "查询用时：" + Time + "毫秒" + "---------------------------");
            // Queries over 3000 ms get an extra marker line. With the 3500 from the example above
            // the marker is added; exactly 3000 does not add it.
            if (Time > 3000)
            {
                str.AppendLine("---------------------------" + "查询超时:！" + "---------------------------");
            }
            str.AppendLine("获取信息：" + content);
            // A whitespace line separates one entry from the next.
            str.AppendLine("        ");
            StreamWriter sw;
            // An existing log is appended to; otherwise a new one is created. If two requests open
            // the file at the same moment, the open can fail with IOException, which the caller
            // catches.
            if (File.Exists(log))
            {
                sw = File.AppendText(log);
            }
            else
            {
                sw = File.CreateText(log);
            }
            // Writing the StringBuilder puts out its text, already ending in line breaks, plus one
            // more.
            sw.WriteLine(str);
            // Closing releases the file handle so that the next request can open the log.
            sw.Close();
            sw.Dispose();
        }
        #endregion

        #region 批量获取商品在线库存 
        /// <summary>
        /// 批量获取商品在线库存 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "批量获取商品库存数据"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBatchPTypeStockQty(string BelratorValue)
        {
            string outString = string.Empty;
            try
            {
                // The batch query parses inside the try and, unlike the single-item query, does no
                // timing or logging.
                Model.JsonClass.GetBatchPTypeStockQtyObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetBatchPTypeStockQtyObject>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    outString = "";
                    return outString;
                }
                if (string.IsNullOrEmpty(sc.WarehouseID))
                {
                    outString = JsonConvert.SerializeObject(BLL.TaskReportBLL.serBll.GetBatchOPreOutFromPday(sc));
                }
                else
                {
                    outString = JsonConvert.SerializeObject(BLL.TaskReportBLL.serBll.GetBatchOPreOutFromPday(sc));
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                outString = "";
            }
            return outString;
        }
        #endregion

        #region 查询虚拟库存状况报表
        /// <summary>
        /// 虚拟库存状况报表 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "虚拟库存状况报表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockReport(string BelratorValue)
        {
            try
            {
                // Parse failures and a null request object end in the catch below as "".
                Model.JsonClass.GetXNStockReportRootObject sc = JsonConvert.DeserializeObject<Model.JsonClass.GetXNStockReportRootObject>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                // The whole request object is passed on, as in the detail report, and the returned
                // DataSet is serialized as is.
                DataSet listData = BLL.TaskReportBLL.serBll.GetXNStockReport(sc);
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion

        #region 查询虚拟库存分布表
        /// <summary>
        /// 查询虚拟库存分布表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "虚拟库存分布表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockAreaReport(string BelratorValue)
        {
            try
            {
                // The virtual distribution report uses its own request type rather than the one
                // shared by the cargo and area reports.
                Model.JsonClass.GetXNStockAreaReport sc = JsonConvert.DeserializeObject<Model.JsonClass.GetXNStockAreaReport>(BelratorValue);
                if (string.IsNullOrEmpty(sc.Key) || string.IsNullOrEmpty(sc.Token))
                {
                    return "";
                }
                DataSet listData = BLL.TaskReportBLL.serBll.GetXNStockAreaReport(sc);
                // SerializeObject turns a null result into the text "null", not "", so callers see
                // two different empty answers.
                return JsonConvert.SerializeObject(listData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                return "";
            }
        }
        #endregion
    }
}
