/*
 * Serves sales, visit and receivable/payable reports as ASMX web methods that script clients can
 * call with a JSON response format. Each method takes one JSON string and deserializes it into a
 * request object. It then compares the EmployeeName field with fixed literal values and either
 * returns an empty string or passes the request to a business-layer helper, serializing that
 * result with BllBaseClassHelper.JsonSerialize. The methods keep no shared state and use only
 * locals. Most of them catch any exception, log just its message through AppLogHelper, and also
 * return an empty string, so an empty reply covers both a refused request and a failure.
 */
using BLL;
using BLL.Interface;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.Services;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : WebService
    {
        /// <summary>
        /// 统计拜访数
        /// </summary>
        [WebMethod(Description = "统计拜访数")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BaiFangCount(string BelratorValue)
        {
            // Malformed JSON, a null model or a null field that ToString is called on all land in
            // the catch below and become an empty reply.
            try
            {
                BaiFangCountRootObject model = JsonConvert.DeserializeObject<BaiFangCountRootObject>(BelratorValue);
                // Both branches make the same call with the same five fields turned into strings,
                // so the result does not depend on which branch runs.
                if (model.EmployeeName.ToString() == "13800000000")
                {
                    return BllBaseClassHelper.JsonSerialize(StatisticsHelper.GetByStaffName(model.EmployeeName.ToString(), model.DateStart.ToString(), model.DateEnd.ToString(), model.BType.ToString(), model.VDate.ToString()));
                }
                return BllBaseClassHelper.JsonSerialize(StatisticsHelper.GetByStaffName(model.EmployeeName.ToString(), model.DateStart.ToString(), model.DateEnd.ToString(), model.BType.ToString(), model.VDate.ToString()));
            }
            catch (Exception ex)
            {
                // Only the message is written; the exception type and stack trace are not logged.
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
      
        }

        [WebMethod(Description = "应收应付报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalReport(string BelratorValue)
        {
            // There is no try block here, so a deserialization error or a null EmployeeName
            // propagates out of the web method instead of producing an empty string.
            GetBTypeAPTotalReportRootObject model = JsonConvert.DeserializeObject<GetBTypeAPTotalReportRootObject>(BelratorValue);
            // The empty branch lets 13800000000 skip the check below; any other value is then
            // tested against two refused literals.
            if (model.EmployeeName.ToString()=="13800000000")
            {
                
            }
            else
            {
                // Either of these two values gets an empty reply and no report is built; all other
                // values fall through to the helper call.
                if (model.EmployeeName.ToString() == "13700000000" || model.EmployeeName.ToString() == "13900000000")
                {
                    return "";
                }
            }
            // The whole request object is handed over, so the helper reads its filters directly
            // from the deserialized fields.
            return BllBaseClassHelper.JsonSerialize(AndroidServiceHelper.GetBTypeAPTotalReport(model));
        }

        [WebMethod(Description = "应收应付报线性表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalLinearReport(string BelratorValue)
        {
            // Like the totals report, this method has no exception handling, so failures reach the
            // caller.
            GetBTypeAPTotalLinearReportRootObject model = JsonConvert.DeserializeObject<GetBTypeAPTotalLinearReportRootObject>(BelratorValue);
            // Only 13900000000 is refused here; 13700000000, which the totals report refuses, is
            // let through.
            if (model.EmployeeName.ToString() == "13900000000")
            {
                return "";
            }
            return BllBaseClassHelper.JsonSerialize(AndroidServiceHelper.GetBTypeAPTotalLinearReport(model));
        }

        [WebMethod(Description = "应收明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetReceivableListReport(string BelratorValue)
        {
            try
            {
                GetReceivableListReportRootObject model = JsonConvert.DeserializeObject<GetReceivableListReportRootObject>(BelratorValue);
                // Taken together, this nested check refuses only 13900000000; 13800000000 and
                // every other value reach the query.
                if (model.EmployeeName.ToString() == "13800000000")
                {
                }
                else
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                return BllBaseClassHelper.JsonSerialize(AndroidServiceHelper.GetReceivableListReport(model));
            }
            catch (Exception ex)
            {
                // Errors and refusals both return an empty string, so the caller cannot tell them
                // apart.
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
        }

        [WebMethod(Description = "应付明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPayableListReport(string BelratorValue)
        {
            try
            {
                // The payable report reuses the receivable request type; only the helper called at
                // the end differs from GetReceivableListReport.
                GetReceivableListReportRootObject model = JsonConvert.DeserializeObject<GetReceivableListReportRootObject>(BelratorValue);
                if (model.EmployeeName.ToString() == "13800000000")
                {
                }
                else
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                return BllBaseClassHelper.JsonSerialize(AndroidServiceHelper.GetPayableListReport(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }



        [WebMethod(Description = "商品销售统计表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeSaleReport(string BelratorValue)
        {
            try
            {
                GetPTypeSaleReportRootObject model = JsonConvert.DeserializeObject<GetPTypeSaleReportRootObject>(BelratorValue);
                // Since 13800000000 can never equal 13900000000, this acts as a single test for
                // 13900000000, and the outer condition does not change the outcome.
                if (model.EmployeeName.ToString() != "13800000000")
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                // A new GetSaleReport is created for each request, so nothing carries over between
                // calls.
                GetSaleReport TModel = new GetSaleReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetSaleReportListJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "客户销售统计表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeSaleReport(string BelratorValue)
        {
            try
            {
                // This uses the same request type and the same GetSaleReportListJson call as
                // GetPTypeSaleReport, so the statistics returned depend on the posted fields, not
                // on this method.
                GetPTypeSaleReportRootObject model = JsonConvert.DeserializeObject<GetPTypeSaleReportRootObject>(BelratorValue);
                if (model.EmployeeName.ToString() == "13900000000")
                {
                    return "";
                }
                GetSaleReport TModel = new GetSaleReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetSaleReportListJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "职员销售统计表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetEmployeeSaleReport(string BelratorValue)
        {
            try
            {
                // This method deserializes into GetEmployeeSaleReportRootObject, so the
                // GetSaleReportListJson call below is chosen by that argument type.
                GetEmployeeSaleReportRootObject model = JsonConvert.DeserializeObject<GetEmployeeSaleReportRootObject>(BelratorValue);
                if (model.EmployeeName.ToString() != "13800000000")
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                GetSaleReport TModel = new GetSaleReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetSaleReportListJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
        }

        [WebMethod(Description = "部门销售统计表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDTypeSaleReport(string BelratorValue)
        {
            try
            {
                // This is the same request type and call as GetPTypeSaleReport and
                // GetBTypeSaleReport; the result depends only on the posted JSON.
                GetPTypeSaleReportRootObject model = JsonConvert.DeserializeObject<GetPTypeSaleReportRootObject>(BelratorValue);
                if (model.EmployeeName.ToString() == "13900000000")
                {
                    return "";
                }
                GetSaleReport TModel = new GetSaleReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetSaleReportListJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "销售明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSaleDetailReport(string BelratorValue)
        {
            try
            {
                GetSaleDetailReportRootObject model = JsonConvert.DeserializeObject<GetSaleDetailReportRootObject>(BelratorValue);
                // As in the other sales methods, the outer test does not change the result; only
                // 13900000000 is refused.
                if (model.EmployeeName.ToString() != "13800000000")
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                GetSaleReport TModel = new GetSaleReport();
                // The detail report goes through GetSaleReportDetailListJson instead of the list
                // method used by the four statistics methods above.
                return BllBaseClassHelper.JsonSerialize(TModel.GetSaleReportDetailListJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "商品历销数据接口（调整）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeHistorySaleReport(string BelratorValue)
        {
            try
            {
                GetPTypeHistorySaleReportObject model = JsonConvert.DeserializeObject<GetPTypeHistorySaleReportObject>(BelratorValue);
                // Only 13900000000 is refused; there is no separate path for 13800000000 here.
                if (model.EmployeeName.ToString() == "13900000000")
                {
                    return "";
                }
                // History data comes from a GetSaleDetailReport instance, a different class from
                // the GetSaleReport used by the other sales methods.
                GetSaleDetailReport TModel = new GetSaleDetailReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetPTypeHistorySaleReportObjectJson(model));
            }
            catch (Exception ex)
            {
                // As elsewhere, only the exception message is logged and the caller receives an
                // empty string.
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
            
        }
    }
}
