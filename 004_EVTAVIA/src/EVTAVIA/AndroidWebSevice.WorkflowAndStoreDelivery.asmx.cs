/*
 * Exposes JSON-over-ASMX endpoints for a mobile client, each a thin adapter: it parses the single
 * BelratorValue string into a request model, creates a fresh business-layer object, passes the
 * model to the method of the same name and serializes whatever comes back. There are no fields or
 * shared state, so calls are independent; order matters only to the client's own flow, such as
 * list, then header, then body for a bill. Endpoints differ only in which request type they parse
 * and which business class they call. There is no try/catch anywhere, so an exception from parsing
 * or from the business call propagates out of the web method unhandled.
 */
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BLL.Interface;
using Model;
using static Model.JsonClass;
using System.Transactions;
using DBUtility;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.Script.Services;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {



        /// <summary>
        /// Each web method takes one JSON string in BelratorValue and returns one JSON string.
        /// Clients depend on the method name, the parameter name and the Description text, so
        /// renaming any of them breaks existing callers.
        /// </summary>
        [WebMethod(Description = "流程审批：获取我发起的流程审批单据列表 7.8+ By:XYZ")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetMySubmitWorkflowBillList(string BelratorValue)
        {

            // JsonDeserialize is an extension method on string. The request type decides which
            // fields the client must send. Unqualified model names such as WorkflowRequestModel
            // resolve through the Model namespace or through the nested types imported by using
            // static Model.JsonClass.
            var rv = BelratorValue.JsonDeserialize<WorkflowRequestModel>();

            // A new Belrator_UserKaoQin is created for each request and dropped afterwards, so
            // nothing carries over between calls. All three workflow endpoints route to this
            // class.
            var jsonResult = new Belrator_UserKaoQin().GetMySubmitWorkflowBillList(rv);

            // The business result is serialized exactly as returned, so the response shape is set
            // by whatever type the business method returns, not by this layer.
            return jsonResult.ToJson();
        }


        [WebMethod(Description = "流程审批：获取我审批的流程审批单据列表 7.8+ By:XYZ")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetMyApprovalWorkflowBillList(string BelratorValue)
        {

            // Uses the same WorkflowRequestModel as the list of bills the user submitted, so one
            // payload shape serves both the submitted list and the approval list. Only the
            // business method called differs.
            var rv = BelratorValue.JsonDeserialize<WorkflowRequestModel>();

            var jsonResult = new Belrator_UserKaoQin().GetMyApprovalWorkflowBillList(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "流程审批：获取流程审批单据状态 7.8+ By:XYZ")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetWorkflowBillStatus(string BelratorValue)
        {

            // Status lookup parses BillStatusRequestModel, a different request type from the one
            // the two workflow list calls share.
            var rv = BelratorValue.JsonDeserialize<BillStatusRequestModel>();

            var jsonResult = new Belrator_UserKaoQin().GetWorkflowBillStatus(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "配送要货申请：第一个配送申请单据列表接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillList(string BelratorValue)
        {
            // The descriptions number the delivery-application calls first, second and third: this
            // list, then the header, then the body. Each goes through GetBusinessInReport with its
            // own request model.
            var rv = BelratorValue.JsonDeserialize<GetStoreDeliveryApplyOfBillListModel>();

            var jsonResult = new GetBusinessInReport().GetStoreDeliveryApplyOfBillList(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "第二个配送申请单据表头接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillHead(string BelratorValue)
        {

            // Second step of the delivery-application sequence. It uses the same
            // GetBusinessInReport class as the list call but a different request type.
            var rv = BelratorValue.JsonDeserialize<GetStoreDeliveryApplyOfBillHeadModel>();

            var jsonResult = new GetBusinessInReport().GetStoreDeliveryApplyOfBillHead(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "第三个配送申请单据表身接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillBody(string BelratorValue)
        {

            // Third step of the sequence, returning the bill body (its line items, 表身 in the
            // description) rather than its header.
            var rv = BelratorValue.JsonDeserialize<GetStoreDeliveryApplyOfBillBodyModel>();

            var jsonResult = new GetBusinessInReport().GetStoreDeliveryApplyOfBillBody(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "门店配送：第二个单据表头接口（7.8门店配送+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStoreDeliveryOfBillHead(string BelratorValue)
        {

            // Store-delivery receiving has its own header and body calls, which the descriptions
            // number as the second and third steps. Their request types share names with the
            // business methods they feed.
            var rv = BelratorValue.JsonDeserialize<GetStoreDeliveryOfBillHead>();

            var jsonResult = new GetBusinessInReport().GetStoreDeliveryOfBillHead(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "门店配送：第三个单据表身接口（7.8门店配送+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStoreDeliveryOfBillBody(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<GetStoreDeliveryOfBillBody>();

            var jsonResult = new GetBusinessInReport().GetStoreDeliveryOfBillBody(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "门店配送：提交门店配送验收单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitStoreDeliveryBillCheck(string BelratorValue)
        {

            // Submits the receiving check for a store-delivery bill through
            // GetBusinessInReport.SubmitStoreDeliveryBillCheck. It is the only submit call in the
            // store-delivery group.
            var rv = BelratorValue.JsonDeserialize<SubmitStoreDeliveryBillCheck>();

            var jsonResult = new GetBusinessInReport().SubmitStoreDeliveryBillCheck(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "获取商品成本价（支持批量）（全系列）7.9 调整")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]

        public string GetPTypeStockCostPrice(string BelratorValue)
        {


            // The whole PGetPTypeStockCostPrice request is passed on unchanged, so any batching of
            // several products is carried inside that model, matching the batch support noted in
            // the description.
            var rv = BelratorValue.JsonDeserialize<PGetPTypeStockCostPrice>();


            // Cost prices come from GetStockReport, unlike the neighbouring bill and stock-check
            // endpoints, which use GetBusinessInReport.
            var jsonResult = new GetStockReport().GetPTypeStockCostPrice(
                rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "示例商贸_示例食品：提交编辑经营历程单据表头摘要和附加说明（定制同步）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitEditBillSummaryByAccountBill(string BelratorValue)
        {
            // Editing the summary and note and editing attachments both go through
            // GetGraspBillFiles, but they are separate methods with separate request models. A
            // client changing both text and attachments therefore makes two calls.
            var rv = BelratorValue.JsonDeserialize<EditBillSummaryByAccountBill>();

            var jsonResult = new GetGraspBillFiles().SubmitEditBillSummaryByAccountBill(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "示例商贸_示例食品：提交编辑经营历程单据附件 定制同步")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitEditBillAccessoryByAccountBill(string BelratorValue)
        {
            var rv = BelratorValue.JsonDeserialize<EditBillAccessoryByAccountBill>();

            var jsonResult = new GetGraspBillFiles().SubmitEditBillAccessoryByAccountBill(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "单据查询：删除经营历程单据附件（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string DeleteBillAccessoryByAccountBill(string BelratorValue)
        {

            // Deleting an attachment goes through the same GetGraspBillFiles class as the two edit
            // calls above, with its own DeleteBillAccessoryByAccountBill request.
            var rv = BelratorValue.JsonDeserialize<DeleteBillAccessoryByAccountBill>();

            var jsonResult = new GetGraspBillFiles().DeleteBillAccessoryByAccountBill(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "配货协议：获取配货协议单据列表（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDistributionAgreementBillList(string BelratorValue)
        {

            // The list, body and agreement-price calls name AgreementBillList with its full
            // BLL.Interface path. Each call builds its own instance.
            var rv = BelratorValue.JsonDeserialize<GetDistributionAgreementBillList>();

            var jsonResult = new BLL.Interface.AgreementBillList().GetDistributionAgreementBillList(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "配货协议：获取配货协议单据表身明细（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDistributionAgreementBillBody(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<GetDistributionAgreementBillBody>();

            var jsonResult = new BLL.Interface.AgreementBillList().GetDistributionAgreementBillBody(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "开单：获取往来单位商品销售协议价格（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeDistributionAgreementPrice(string BelratorValue)
        {

            // Returns the agreed sales prices of a trading partner's products for use while
            // creating a bill, as the description says. It uses the same agreement class as the
            // bill list and body calls.
            var rv = BelratorValue.JsonDeserialize<GetPTypeDistributionAgreementPrice>();

            var jsonResult = new BLL.Interface.AgreementBillList().GetPTypeDistributionAgreementPrice(rv);

            return jsonResult.ToJson();
        }







        [WebMethod(Description = "示例仓储盘点：获取仓库盘点状态（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStockCheckStatus(string BelratorValue)
        {

            // Reading stock-check status and submitting a new check both go to
            // GetBusinessInReport, each with a request model named after its method.
            var rv = BelratorValue.JsonDeserialize<GetStockCheckStatus>();

            var jsonResult = new GetBusinessInReport().GetStockCheckStatus(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "示例仓储盘点：提交仓库新盘点处理（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitStockCheckNewCheck(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<SubmitStockCheckNewCheck>();

            var jsonResult = new GetBusinessInReport().SubmitStockCheckNewCheck(rv);

            return jsonResult.ToJson();
        }




        [WebMethod(Description = "批次查询")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGoodsNumber(string BelratorValue)
        {
            // Batch lookup and batch validation both go through BLL.Interface.GetGoodsNumber,
            // written with its namespace. The lookup takes GetGoodsNumberRootObject as its
            // request.
            var rv = BelratorValue.JsonDeserialize<GetGoodsNumberRootObject>();

            var jsonResult = new BLL.Interface.GetGoodsNumber().GetGoodsNumber(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "校验商品批次数据（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string BillPTypeCheckGoodsNumber(string BelratorValue)
        {

            // The request type is written in full as Model.JsonClass.BillPTypeCheckGoodsNumber. It
            // is the nested type that using static already imports, and it shares its name with
            // this web method.
            var rv = BelratorValue.JsonDeserialize<Model.JsonClass.BillPTypeCheckGoodsNumber>();

            var jsonResult = new BLL.Interface.GetGoodsNumber().BillPTypeCheckGoodsNumber(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "获取业务员配送交账统计报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserDispatchAccountReport(string BelratorValue)
        {

            // The summary and detail dispatch-settlement reports for salespeople both use
            // GetDispatchTeamUserBLL, each with its own request model.
            var rv = BelratorValue.JsonDeserialize<GetUserDispatchAccountReportModel>();

            var jsonResult = new GetDispatchTeamUserBLL().GetUserDispatchAccountReport(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = "获取业务员配送交账明细报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserDispatchAccountDetailReport(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<GetUserDispatchAccountDetailReportModel>();

            var jsonResult = new GetDispatchTeamUserBLL().GetUserDispatchAccountDetailReport(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "经营日报")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBusinessDayReport(string BelratorValue)
        {

            // The daily business report and the help-link lookup below are both served by
            // TodayData, with unrelated request models.
            var rv = BelratorValue.JsonDeserialize<GetBusinessDayReportModel>();

            var jsonResult = new TodayData().GetBusinessDayReport(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "获取功能模块帮助链接（7.9发版后+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetFunctionHelpLink(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<FunctionHelpLinkModel>();

            var jsonResult = new TodayData().GetFunctionHelpLink(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = "陈列：获取陈列活动清单列表（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayPlanList(string BelratorValue)
        {

            // The display-plan list, detail and agreement-signing calls all route to
            // CommodityDisplayPlan. Per the descriptions, they run in that order: list, then
            // details, then signing.
            var rv = BelratorValue.JsonDeserialize<GetCommodityDisplayPlanListModel>();

            var jsonResult = new CommodityDisplayPlan().GetCommodityDisplayPlanList(rv);

            return jsonResult.ToJson();
        }


        [WebMethod(Description = " 陈列：获取陈列活动详情数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayPlanData(string BelratorValue)
        {

            var rv = BelratorValue.JsonDeserialize<GetCommodityDisplayPlanDataModel>();

            var jsonResult = new CommodityDisplayPlan().GetCommodityDisplayPlanData(rv);

            return jsonResult.ToJson();
        }



        [WebMethod(Description = " 陈列：提交签订陈列协议接口（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitSignAnCommodityDisplayAgreement(string BelratorValue)
        {

            // Signing passes SubmitSignAnCommodityDisplayAgreementModel unchanged to the business
            // layer and returns its result serialized, the same pattern every method here follows.
            var rv = BelratorValue.JsonDeserialize<SubmitSignAnCommodityDisplayAgreementModel>();

            var jsonResult = new CommodityDisplayPlan().SubmitSignAnCommodityDisplayAgreement(rv);

            return jsonResult.ToJson();
        }
    }




}
