/*
 * Business-layer entry points that turn request models into the common message envelope built by
 * CommonBillBLL.GetMessageReturn, with "1" marking success and "0" failure. Each request method
 * serializes its model to JSON to pick a business object from CommonBillBLL, calls it or a stored
 * procedure, and on any exception logs it and returns a failure envelope instead of throwing. The
 * paging helpers cut one zero-based page out of a DataTable or a list of row dictionaries, using
 * either an explicit size or the shared static page sizes.
 */
namespace BLL.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net.Http;
    using BLL;
    using DBUtility;
    using static Model.JsonClass;
    using Newtonsoft.Json;
    using RALMEVEL.HashObject;

    public partial class BaseInterfaceBLL
    {
        /// <summary>
        /// Page size for the paging overloads that take no explicit size; these sizes are public
        /// static, so changing one affects every caller.
        /// </summary>
        public static int NewPageSize = 50;
        public static int NewPageSizeKHT = 1000;
        public static int OldPageSize = 10;

        public static string GetChineseSpellFirst(string str)
        {
            return CommonDBOperateBLL.GetChineseSpellFirst(str);
        }
        /// <summary>
        /// Pages are zero-based, so page 2 with pageSize 50 starts at row 100 and returns rows 100
        /// to 149.
        /// </summary>
        public DataTable GetPageTable(DataTable dt, int page, int pageSize)
        {
            int beginSize = page * pageSize;
            return GetPageTables(dt, beginSize, pageSize);
        }
        public DataTable GetPageTable(DataTable dt, int page)
        {
            int beginSize = page * BaseInterfaceBLL.NewPageSize;
            return GetPageTables(dt, beginSize, BaseInterfaceBLL.NewPageSize);
        }
        /// <summary>
        /// Same as the default overload but with pages of NewPageSizeKHT rows, so page 1 starts at
        /// row 1000.
        /// </summary>
        public DataTable GetPageTableKHT(DataTable dt, int page)
        {
            int beginSize = page * BaseInterfaceBLL.NewPageSizeKHT;
            return GetPageTables(dt, beginSize, BaseInterfaceBLL.NewPageSizeKHT);
        }

        DataTable GetPageTables(DataTable dt, int beginSize, int pageSize)
        {
            // Clone copies only the columns and constraints, so a page past the end still returns
            // an empty table with the source schema.
            var result = dt.Clone();
            // A negative page would give a negative start; clamping it to 0 returns the first page
            // instead of throwing.
            beginSize = beginSize < 0 ? 0 : beginSize;
            var endSize = beginSize + pageSize;
            // The last page is cut short at the row count, so 120 rows with page 2 of 50 yields
            // rows 100 to 119.
            endSize = endSize > dt.Rows.Count ? dt.Rows.Count : endSize;
            for (var i = beginSize; i < endSize; i++)
            {
                // ImportRow copies the row with its values into the result, so edits to the page
                // do not reach the source table.
                result.ImportRow(dt.Rows[i]);
            }
            return result;
        }

        public List<Dictionary<string, object>> GetPageTable(List<Dictionary<string, object>> dt, int page)
        {
            var beginSize = page * BaseInterfaceBLL.NewPageSize;
            return GetPageTables(dt, beginSize, BaseInterfaceBLL.NewPageSize);
        }
        List<Dictionary<string, object>> GetPageTables(List<Dictionary<string, object>> dt, int beginSize, int pageSize)
        {
            var result = new List<Dictionary<string, object>>();
            if (dt.Count <= beginSize)
            {
                return dt;
            }
            beginSize = beginSize < 0 ? 0 : beginSize;
            var endSize = beginSize + pageSize;
            endSize = endSize > dt.Count ? dt.Count : endSize;
            for (var i = beginSize; i < endSize; i++)
            {
                // Only references are added, so each dictionary in the page is the same object as
                // in the input list.
                result.Add(dt[i]);
            }
            return result;
        }
        public HashObject SaleBillBelowMinSalePriceOfPassword(SaleBillBelowMinSalePriceOfPasswordModel model)
        {
            try
            {
                // The business object is chosen from the model's JSON form, so the model must
                // serialize to whatever CommonBillBLL.GetBusinessClass expects.
                var business = CommonBillBLL.GetBusinessClass(JsonConvert.SerializeObject(model));

                if (business.VerifyPassword(model))
                    return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "1", "", "", "");
                else
                    return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "0", "密码错误", "密码错误", "");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, unlike the other methods, which log
                // the full exception text.
                Common.AddLog(ex.Message);
                return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "0", "失败", "失败", "");
            }
        }

        public HashObject GetDispatchBillBodyDetail(GetDispatchBillCourse model)
        {
            try
            {
                var orderNumber = "";
                var business = CommonBillBLL.GetBusinessClass(JsonConvert.SerializeObject(model));
                var data = new HashObject();
                // orderNumber is filled by the business call through the ref argument and returned
                // beside the history list.
                var result = business.GetDispatchBillBodyDetail(model, ref orderNumber);
                data.Add("order_number", orderNumber);
                // The history list is stored as a JSON string inside the data object, so clients
                // must parse it a second time.
                data.Add("history_sub_list", JsonConvert.SerializeObject(result));
                return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "1", "", "", data);
            }
            catch (Exception ex)
            {
                Common.AddLog(ex.ToString());
                return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "0", "数据访问异常", "数据访问异常", "发生错误，请重试");
            }
        }

        public class WebResResult
        {
            /// <summary>
            /// Defaults are errorcode 1, an empty data object and an empty error string, which
            /// serialize under the lowercase JSON names below.
            /// </summary>
            public WebResResult()
            {
                ErrorCode = 1;
                Data = new object();
                Error = "";
            }
            [JsonProperty("errorcode")]
            public int ErrorCode { get; set; }

            [JsonProperty("data")]
            public object Data { get; set; }

            [JsonProperty("error")]
            public string Error { set; get; }

        }
        public HashObject GetWorkerPercentageReport(GetPercentageReportInputDto model)
        {
            try
            {
                var business = CommonBillBLL.GetBusinessClass(JsonConvert.SerializeObject(model));
                var data = new GetWorkerPercentageReportOutputDto();

                // When source is "1", the serialized model is passed to
                // DispatchBillPubClass.SetValue for the branch before the report query runs.
                if (model.source == "1")
                {
                    var dispatch = new DispatchBillPubClass();
                    bool isSet = dispatch.SetValue(model.branch_no, JsonConvert.SerializeObject(model));
                }

                var parameter = new SqlDbParameters();
                parameter.SetValue("@page", model.page);
                parameter.SetValue("@rows", model.rows);
                parameter.SetValue("@emp_code", model.emp_code);
                parameter.SetValue("@date_from", model.date_from);
                parameter.SetValue("@date_to", model.date_to);
                parameter.SetValue("@order_number", "");
                parameter.SetValue("@branch_no", model.branch_no);
                parameter.SetValue("@op_code", "");
                parameter.SetValue("@oprs_code", "");
                var listTable = new DataTable();
                var listDetailTable = new DataTable();
                // The stored procedure may return up to two tables: per-worker rows first, then a
                // totals row; a missing table leaves an empty DataTable, so the loops below do
                // nothing.
                using (var db = DbContext.GetContext(Common.token, model.branch_no))
                {
                    int? count = null;
                    var result = db.ExecDataSet("com_rep_pro_worker_percentage", parameter, null, count, CommandType.StoredProcedure);
                    if (result.Count() > 0)
                    {
                        listTable = result[0];
                    }
                    if (result.Count() > 1)
                    {
                        listDetailTable = result[1];
                    }
                }
                // Each row of the first table becomes one worker entry, with values copied as
                // strings and other_money_total left empty.
                foreach (DataRow item in listTable.Rows)
                {
                    List<WorkerPercentageReport> upDateData = data.details;
                    WorkerPercentageReport oldData = new WorkerPercentageReport();
                    oldData.id = item["emp_code"].ToString();
                    oldData.worker_name = item["emp_name"].ToString();
                    oldData.cost_money_total = item["cost_total_money"].ToString();
                    oldData.cost_percentage = item["cost_total_percentage"].ToString();
                    oldData.xfl_money_total = item["retail_total_money"].ToString();
                    oldData.xfl_percentage = item["retail_total_percentage"].ToString();
                    oldData.other_money_total = "";
                    upDateData.Add(oldData);
                }

                // Only the first row of the second table is read, to set the report-wide totals.
                if (listDetailTable.Rows.Count > 0)
                {
                    data.hyhfl_money_total = listDetailTable.Rows[0]["vip_total_money"].ToString();
                    data.other_money_total = listDetailTable.Rows[0]["other_total_money"].ToString();
                    data.tj_money_total = listDetailTable.Rows[0]["tj_total_money"].ToString();
                    data.xfl_percentage = listDetailTable.Rows[0]["retail_total_percentage"].ToString();
                }
                return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "1", "", "", data);
            }
            catch (Exception ex)
            {
                Common.AddLog(ex.ToString());
                return CommonBillBLL.GetMessageReturn(ConstTransLate.User, "0", "数据访问异常", "数据访问异常", "发生错误，请重试");
            }
        }
    }
}
