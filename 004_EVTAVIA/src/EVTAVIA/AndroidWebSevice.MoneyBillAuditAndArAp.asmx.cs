/*
 * Exposes money-bill review, bill red-reversal, customer receivable/payable and brand prepayment
 * report endpoints, plus a checked-goods supplement bill list, as JSON-returning web methods on
 * the partial AndroidWebSevice class. Each method takes one JSON string, deserializes it with
 * Newtonsoft into a request model, hands that model (or some of its fields) to a BLL object or
 * static class, and returns the serialized result as a string. Most methods wrap this in a try
 * block that logs any exception under the "WSOperate" log name and returns the fixed string
 * "100000000" instead of a JSON payload. The brand report endpoints also reject requests whose
 * GUID field equals one literal text before calling the BLL.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using BLL.Interface;
using Model;
using static Model.JsonClass;
using BLL;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace EVTAVIA
{
    /// <summary>
    /// 物流物联网移动对接接口
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 费用单API--7.2接口版本

        #region 获取费用申请单审核明细

        /// <summary>
        /// 获取费用申请单审核明细接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取费用申请单审核明细（7.2）")]
        public string GetMoneyBillAuditDetail(string BelratorValue)
        {
            // Catching everything keeps the response a plain string. Callers must tell "100000000"
            // apart from a JSON reply.
            try
            {

                // The same request model is shared by the detail and repeal endpoints, so both
                // accept the same JSON shape.
                GetMbImage_GetMbAuditDetail_SubmitRepealMb json =
                    JsonConvert.DeserializeObject<GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);
                // A new BLL object is created per request, so no state carries over between calls.
                BLL.Interface.MoneyBill SubmitAuditMoneyBill = new BLL.Interface.MoneyBill();
                // The result is serialized as returned by getMbImageList. This method shapes
                // nothing itself.
                return JsonConvert.SerializeObject(SubmitAuditMoneyBill.getMbImageList(json));
            }
            catch (Exception exp)
            {
                // The message names the endpoint, since every handler writes to the shared
                // "WSOperate" log.
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用获取费用申请单审核明细接口异常", exp);
                // Malformed JSON, input that deserializes to null, and BLL errors all end here
                // with the same code.
                return "100000000";
            }
        }

        #endregion

        #region 提交撤销费用申请单

        /// <summary>
        /// 提交撤销费用申请单接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "提交撤销费用申请单（7.2）")]
        public string SubmitRepealMoneyBill(string BelratorValue)
        {
            try
            {
                // The input is parsed with the same model type used by GetMoneyBillAuditDetail.
                // Only the BLL method differs.
                GetMbImage_GetMbAuditDetail_SubmitRepealMb json =
                    JsonConvert.DeserializeObject<GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);
                BLL.Interface.MoneyBill SubmitAuditMoneyBill = new BLL.Interface.MoneyBill();
                // Repeal logic lives entirely in getSubmitRepealMoneyBill. Its return object is
                // serialized unchanged.
                return JsonConvert.SerializeObject(SubmitAuditMoneyBill.getSubmitRepealMoneyBill(json));
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用提交撤销费用申请单接口异常", exp);
                // Same fixed failure string as the other handlers, so a failed repeal looks the
                // same as a failed detail lookup.
                return "100000000";
            }
        }

        #endregion

        #region 提交审核费用申请单

        /// <summary>
        /// 提交审核费用申请单接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "提交审核费用申请单（7.2）")]
        public string SubmitAuditMoneyBill(string BelratorValue)
        {
            // There is no try block here. A deserialization or BLL exception goes to the
            // web-service runtime rather than being logged and turned into "100000000".
            SubmitAuditMoneyBillModel med =
                JsonConvert.DeserializeObject<SubmitAuditMoneyBillModel>(BelratorValue);
            BLL.Interface.MoneyBill SubmitAuditMoneyBill = new BLL.Interface.MoneyBill();
            // The BLL method shares its name with this endpoint. This line calls the BLL instance,
            // not this web method.
            return JsonConvert.SerializeObject(SubmitAuditMoneyBill.SubmitAuditMoneyBill(med));
        }

        #endregion

        #endregion

        #region 提交冲单

        /// <summary>
        /// 单据红冲功能接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "单据红冲功能接口（7.2）")]
        public string GraspBillRedAccount(string BelratorValue)
        {
            // Any exception in the steps below, including from BillHelper, is logged and answered
            // with the fixed code.
            try
            {
                // If the model is null, the BillNo access on the next lines throws and ends in the
                // catch.
                GraspBillRedAccountModel med =
                    JsonConvert.DeserializeObject<GraspBillRedAccountModel>(BelratorValue);
                BLL.Interface.GraspBillRedAccount GraspBillRed = new BLL.Interface.GraspBillRedAccount();
                // BillNo is overwritten in place with the value GetOrderIDNumber derives from
                // BrbCode and the incoming BillNo. It must run before GetGraspBillRedAccount,
                // which reads med.
                med.BillNo = BillHelper.GetOrderIDNumber(med.BrbCode, med.BillNo);
                // The red-reversal BLL call receives the model after BillNo has been replaced.
                return JsonConvert.SerializeObject(GraspBillRed.GetGraspBillRedAccount(med));
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用单据红冲功能接口异常", exp);
                // Failures of the BillNo conversion and of the reversal itself are not
                // distinguished in the reply.
                return "100000000";
            }
        }
        #endregion

        #region 获取单据调用的明细接口


        #endregion

        #region 客户在线应收应付获取接口--7.2接口

        /// <summary>
        /// 客户在线应收应付获取接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "客户在线应收应付获取接口（7.2）")]
        public string GetBTypeARAPTotalBalance(string BelratorValue)
        {
            try
            {
                // Only six fields of this model are used below. Any others in the JSON are
                // ignored.
                BTypeARAPTotalBalance json =
                    JsonConvert.DeserializeObject<BTypeARAPTotalBalance>(BelratorValue);
                // The static BLL method gets the fields positionally. PageSize and PageIndex are
                // passed through without range checks, so paging limits are whatever the BLL
                // applies.
                return JsonConvert.SerializeObject(GetBTypeARAPBalance.GetBTypeARAPTotalBalance(json.BillType,
                                                                                                json.GiveCuID,
                                                                                                json.TakeCuID,
                                                                                                json.PageSize,
                                                                                                json.PageIndex,
                                                                                                json.Brcode));
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户在线应收应付获取接口异常", exp);
                // An empty or null page result from the BLL is still serialized as JSON; only an
                // exception leads here.
                return "100000000";
            }
        }

        #endregion

        #region 客户品牌预收余额接口--7.2接口

        /// <summary>
        /// 客户品牌预收余额接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌预收余额接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSTotal(string BelratorValue)
        {
            // The GUID comparison sits inside the try, so a null model throws on json.GUID and is
            // logged like other failures.
            try
            {
                BTypeBrandYSTotal json =
                 JsonConvert.DeserializeObject<BTypeBrandYSTotal>(BelratorValue);
                // The comparison is exact and ordinal, so the literal must match character for
                // character. On a match, the same code as an exception is returned without logging
                // or calling the BLL.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // Balance lookups go through the same static class that serves the summary and
                    // detail brand reports.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApSumTotalClass.GetBTypeBrandYSBalance(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌预收余额API接口异常", exp);
                // A rejected GUID and a thrown exception both return "100000000". Only the
                // exception leaves a log entry.
                return "100000000";
            }
        }

        #endregion

        #region  客户品牌汇总预收报表接口--7.2接口

        /// <summary>
        /// 客户品牌汇总预收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "客户品牌汇总预收报表接口（7.2）")]
        public string GetBTypeBrandYSArApSumTotal(string BelratorValue)
        {
            try
            {
                // BTypeBrandYSArApSumTotal is the request model for four endpoints: this one, the
                // brand prepayment report, and both brand receivable reports.
                BTypeBrandYSArApSumTotal json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApSumTotal>(BelratorValue);
                // Same literal GUID gate as the other brand report endpoints.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // Calls the prepayment summary method of the summary class,
                    // GetBTypeBrandYSArApSum.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApSumTotalClass.GetBTypeBrandYSArApSum(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌汇总预收报表API接口异常", exp);
                return "100000000";
            }
        }

        #endregion

        #region 客户品牌预收报表接口--7.2接口

        /// <summary>
        /// 客户品牌预收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌预收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSArApTotal(string BelratorValue)
        {
            try
            {
                // Reuses the summary request model, but routes to the non-summary class below.
                BTypeBrandYSArApSumTotal json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApSumTotal>(BelratorValue);
                // On a literal GUID match this returns the failure code before any BLL call.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // Same method name as the balance endpoint's call, but on
                    // GetBTypeBrandYSArApTotalClass instead of GetBTypeBrandYSArApSumTotalClass.
                    // Changing one does not change the other.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApTotalClass.GetBTypeBrandYSBalance(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌预收报表API接口异常", exp);
                return "100000000";
            }
        }
        #endregion

        #region 客户品牌预收明细报表接口--7.2接口

        /// <summary>
        /// 客户品牌预收明细报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "客户品牌预收明细报表接口（7.2）")]
        public string GetBTypeBrandYSArApTotalDetail(string BelratorValue)
        {
            try
            {
                // The detail model is shared with GetBTypeBrandArApTotalDetail.
                BTypeBrandYSArApTotalDetail json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApTotalDetail>(BelratorValue);
                // GUID gate applied before the detail query, as in the other prepayment reports.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // The detail report is served by the summary class, not by
                    // GetBTypeBrandYSArApTotalClass.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApSumTotalClass.GetBTypeBrandYSArApSumTotalDetail(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌预收明细报表API接口异常", exp);
                return "100000000";
            }
        }
        #endregion

        #region 客户品牌汇总应收报表接口--7.2接口

        /// <summary>
        /// 客户品牌汇总应收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌汇总应收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandArApSumTotal(string BelratorValue)
        {
            try
            {
                // Same model as the prepayment summary. Only the called method,
                // GetBTypeBrandArApSum, selects the receivable data.
                BTypeBrandYSArApSumTotal json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApSumTotal>(BelratorValue);
                // Literal GUID check, identical to the prepayment endpoints.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // Receivable summary via the summary class.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApSumTotalClass.GetBTypeBrandArApSum(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌汇总应收报表API接口异常", exp);
                return "100000000";
            }
        }

        #endregion

        #region 客户品牌应收报表接口--7.2接口

        /// <summary>
        /// 客户品牌应收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "客户品牌应收报表接口（7.2）")]
        public string GetBTypeBrandArApTotal(string BelratorValue)
        {
            try
            {
                // The request shape is identical to GetBTypeBrandArApSumTotal. The two endpoints
                // differ only in the static class they call.
                BTypeBrandYSArApSumTotal json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApSumTotal>(BelratorValue);
                // Literal GUID check before the receivable report query.
                if ("GUID格式唯一码" == json.GUID)
                    return "100000000";
                else
                {
                    // GetBTypeBrandArApSum on GetBTypeBrandYSArApTotalClass, the non-summary
                    // counterpart of the call in GetBTypeBrandArApSumTotal.
                    return JsonConvert.SerializeObject(GetBTypeBrandYSArApTotalClass.GetBTypeBrandArApSum(json));
                }
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌应收报表API接口异常", exp);
                return "100000000";
            }

        }

        #endregion

        #region 客户品牌应收明细报表接口--7.2接口

        /// <summary>
        /// 客户品牌应收明细报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌应收明细报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandArApTotalDetail(string BelratorValue)
        {
            try
            {
                // This handler has no GUID comparison, so a request carrying the literal GUID
                // still reaches the BLL.
                BTypeBrandYSArApTotalDetail json =
                 JsonConvert.DeserializeObject<BTypeBrandYSArApTotalDetail>(BelratorValue);
                // The receivable detail query is served by GetBTypeBrandYSArApTotalClass, while
                // the prepayment detail is served by the summary class.
                return JsonConvert.SerializeObject(GetBTypeBrandYSArApTotalClass.GetBTypeBrandArApSumDetail(json));
            }
            catch (Exception exp)
            {
                LogHelper.GetInstanceByLogName("WSOperate").Write("调用客户品牌应收明细报表API接口异常", exp);
                // Same fixed code as every other wrapped handler in this class.
                return "100000000";
            }
        }
        #endregion

        #region 验货补录
        #region 获取（验货补录）单据列表接口7.2+

        /// <summary>
        /// 获取（验货补录）单据列表接口7.2+
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取（验货补录）单据列表接口7.2+")]
        public string GetCheckFillBillList(string BelratorValue)
        {
            // Like SubmitAuditMoneyBill, this handler has no try block, so deserialization or BLL
            // exceptions reach the web-service runtime unlogged.
            GetCheckFillBillListObject transCL =
                JsonConvert.DeserializeObject<GetCheckFillBillListObject>(BelratorValue);
            // The bill list comes from a GetBusinessInReport instance, created per call.
            BLL.Interface.GetBusinessInReport transportObj = new BLL.Interface.GetBusinessInReport();
            // Whatever GetCheckFillBillList returns, including null, is serialized directly as the
            // response.
            return JsonConvert.SerializeObject(transportObj.GetCheckFillBillList(transCL));
        }
        #endregion

        #region 获取（验货补录）单据表身明细接口7.2+

        #endregion

        #endregion


    }
}
