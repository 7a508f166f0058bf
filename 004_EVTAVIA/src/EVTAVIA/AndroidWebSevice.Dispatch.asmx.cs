/*
 * Each web method in this part of the partial service class takes one JSON string, parses it with
 * JSONHelper into a request type specific to that method, passes the object to a newly built
 * strategy object, and serializes the strategy's result back to JSON text. No fields are declared
 * here, and nothing carries over between calls, because every method creates its own strategy
 * instance. Only SubmitDispatchBill and GetDispatchBillDetail check the parsed request before
 * dispatching it, and a failed check makes them reply with an empty string instead of JSON.
 * Several methods share one strategy class and differ only in the request type they parse.
 */
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using static Model.JsonClass;
using BLL.Interface;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 配送接口(7.3)

        //提交配送单据的接口
        [WebMethod(Description = "提交单据配送数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchBill(string BelratorValue)
        {
            // The parameter name BelratorValue is the name a caller must use, and the whole
            // request body arrives as this single JSON string.
            DispatchBill RequestObject = JSONHelper.ParseJsonToObject<DispatchBill>(BelratorValue); //解析前台传来的Json数据

            // The parsed object is serialized back to JSON, so CheckRequestValue inspects the
            // request as text. When the check returns true, the method answers with an empty
            // string and never builds a strategy, so callers have to handle a reply that is not
            // JSON.
            if ( JSONHelper.CheckRequestValue(JSONHelper.CreateJsonParameters(RequestObject)) ) return ""; //检查实体类是否存在null字符- null

            // A new SubmitBillStrategy is created on every call and used through the SubmitBill
            // type. SubmitDispatchGiveBackBillList uses the same pair further down.
            SubmitBill submitBillModel = new SubmitBillStrategy();

            // The method returns text that is already serialized while ScriptMethod asks for a
            // JSON response, so a script caller receives the JSON as an encoded string value and
            // has to parse it a second time.
            return JSONHelper.CreateJsonParameters(submitBillModel.Executor(RequestObject));
        }

        //提交单据配送数据
        [WebMethod(Description = "提交单据配送数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillDetail(string BelratorValue)
        {
            // The attribute description here repeats the one on SubmitDispatchBill, so the service
            // help page shows the same text for both methods.
            GetDispatchBillDetailObject RequestObject = JSONHelper.ParseJsonToObject<GetDispatchBillDetailObject>(BelratorValue); //解析前台传来的Json数据

            // Same gate as in SubmitDispatchBill: serialize again, check, and return an empty
            // string on a true result, all before any strategy exists.
            if (JSONHelper.CheckRequestValue(JSONHelper.CreateJsonParameters(RequestObject))) return ""; //检查实体类是否存在null字符- null

            // Among these web methods, only this one is served by BillPostingStrategy.
            BillPosting billPostingModel = new BillPostingStrategy();

            // The strategy result goes through the same serializer used for the request check
            // above, so the reply and the checked text share one JSON format.
            return JSONHelper.CreateJsonParameters(billPostingModel.Executor(RequestObject));
        }

        //配送获取分享URL（7.3+）
        [WebMethod(Description = "配送获取分享URL（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchShareUrl(string BelratorValue)
        {
            // From this method to the end of the file, no request check is made, and each parsed
            // object goes to its strategy exactly as ParseJsonToObject returned it.
            GetDispatchShareUrlObject RequestObject = JSONHelper.ParseJsonToObject<GetDispatchShareUrlObject>(BelratorValue); //解析前台传来的Json数据

            // The share URL request is served by TestZTStrategy through the TestZT type, with a
            // fresh instance for each call.
            TestZT test = new TestZTStrategy();

            return JSONHelper.CreateJsonParameters(test.Executor(RequestObject));
        }
        #endregion

        #region 配送功能(7.4)
        //获取仓库发货各状态单据
        [WebMethod(Description = "获取仓库发货各状态单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetSaleBillDispatchData(string BelratorValue)
        {
            GetSaleBillDispatchData RequestObject = JSONHelper.ParseJsonToObject<GetSaleBillDispatchData>(BelratorValue); //解析前台传来的Json数据

            // GetSaleBillDispatchData and the three Submit methods after it all use
            // DeliveryBLLStrategy. In this class they differ only in the request type handed to
            // Executor.
            DeliveryBLL delivery = new DeliveryBLLStrategy();

            return JSONHelper.CreateJsonParameters(delivery.Executor(RequestObject)); 
        }

         //提交销售单配送操作单据（发货、配送、回单确认）
         [WebMethod(Description = "提交销售单配送操作单据（发货、配送、回单确认）")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string SubmitSaleBillDispatchData(string BelratorValue)
         {
             SubmitSaleBillDispatchData RequestObject = JSONHelper.ParseJsonToObject<SubmitSaleBillDispatchData>(BelratorValue); //解析前台传来的Json数据

             // Shipping, delivery and receipt confirmation all arrive through this one request
             // type, so this method itself does not choose which of those operations runs.
             DeliveryBLL delivery = new DeliveryBLLStrategy();

             return JSONHelper.CreateJsonParameters(delivery.Executor(RequestObject));
         }

         //提交销售单配送收款数据
         [WebMethod(Description = "提交销售单配送收款数据")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string SubmitSaleBillDispatchGatheringData(string BelratorValue)
         {
             // The collection request goes to the same DeliveryBLLStrategy as the dispatch
             // operations above, but as a separate request type.
             SubmitSaleBillDispatchGatheringData RequestObject = JSONHelper.ParseJsonToObject<SubmitSaleBillDispatchGatheringData>(BelratorValue); //解析前台传来的Json数据

             DeliveryBLL delivery = new DeliveryBLLStrategy();

             return JSONHelper.CreateJsonParameters(delivery.Executor(RequestObject));
         }

         //提交销售单配送取消操作
         [WebMethod(Description = "提交销售单配送取消操作")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string SubmitSaleBillDispatchCancel(string BelratorValue)
         {
             SubmitSaleBillDispatchCancel RequestObject = JSONHelper.ParseJsonToObject<SubmitSaleBillDispatchCancel>(BelratorValue); //解析前台传来的Json数据

             // Cancellation also uses the delivery strategy. Because each call gets a new
             // instance, nothing from an earlier submit call is held here.
             DeliveryBLL delivery = new DeliveryBLLStrategy();

             return JSONHelper.CreateJsonParameters(delivery.Executor(RequestObject));
         }

         //配送单据列表接口第一部分(订单，草稿，历程)
         [WebMethod(Description = "配送单据列表接口第一部分(订单，草稿，历程)")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string GetDispatchBillList(string BelratorValue)
         {
             // GetBusinessInReportStrategy serves this list, the car-load list, the operation
             // history, a car's finished bills and the car information, and each of them parses
             // its own request type.
             GetDispatchBillListModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchBillListModel>(BelratorValue); //解析前台传来的Json数据

             GetBusinessInReport data = new GetBusinessInReportStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }

         //装车单：获取配送装车单单据列表
         [WebMethod(Description = "装车单：获取配送装车单单据列表")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string GetDispatchCarLoadBillList(string BelratorValue)
         {
             GetDispatchCarLoadBillListModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchCarLoadBillListModel>(BelratorValue); //解析前台传来的Json数据

             GetBusinessInReport data = new GetBusinessInReportStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }

         //配送：获取配送，单据操作历程记录
         [WebMethod(Description = "配送：获取配送，单据操作历程记录")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string GetDispatchBillCourse(string BelratorValue)
         {
             // GetDispatchBillCourse is also the request type parsed by GetDispatchBillBodyDetail
             // further down, but that method sends it to BaseInterfaceBLLStrategy instead.
             GetDispatchBillCourse RequestObject = JSONHelper.ParseJsonToObject<GetDispatchBillCourse>(BelratorValue); //解析前台传来的Json数据

             GetBusinessInReport data = new GetBusinessInReportStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }
         #endregion

        #region 送货恢复配送操作(7.4)

         //提交操作恢复配送接口
         [WebMethod(Description = "提交操作恢复配送接口")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string SubmitDispatchRecover(string BelratorValue)
         {
             // The recover, stop-reason and stop requests all go to
             // GetDispatchTeamUserBLLStrategy. The give-back report methods, the team member
             // method and the delivery-rate methods below use the same strategy.
             SubmitDispatchRecover RequestObject = JSONHelper.ParseJsonToObject<SubmitDispatchRecover>(BelratorValue); //解析前台传来的Json数据

             GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }

         //获取配送中止原因
         [WebMethod(Description = "获取配送中止原因")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string GetDispatchStopReason(string BelratorValue)
         {
             DispatchStopReason RequestObject = JSONHelper.ParseJsonToObject<DispatchStopReason>(BelratorValue); //解析前台传来的Json数据

             GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }

         //提交操作下次配送
         [WebMethod(Description = "提交操作下次配送")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         public string SubmitDispatchStop(string BelratorValue)
         {
             // The stop submission and the recover submission above go through the same strategy
             // class and differ only in their request types.
             SubmitDispatchStop RequestObject = JSONHelper.ParseJsonToObject<SubmitDispatchStop>(BelratorValue); //解析前台传来的Json数据

             GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

             return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));           
         }
        #endregion 

        #region 分组收款统计报表(7.4)

        //配送：获取车辆一天配送完成的单据列表
        [WebMethod(Description = "配送：获取车辆一天配送完成的单据列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCarDispatchFinishBillList(string BelratorValue)
        {
            // This method and GetDispatchCarInfo use GetBusinessInReportStrategy, while the two
            // give-back methods that follow in this region use GetDispatchTeamUserBLLStrategy.
            CarDispatchFinishBillListModel RequestObject = JSONHelper.ParseJsonToObject<CarDispatchFinishBillListModel>(BelratorValue); //解析前台传来的Json数据

            GetBusinessInReport data = new GetBusinessInReportStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));
        }

        //配送：获取配送车辆信息
        [WebMethod(Description = "配送：获取配送车辆信息")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchCarInfo(string BelratorValue)
        {
            GetDispatchCarInfoModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchCarInfoModel>(BelratorValue); //解析前台传来的Json数据

            GetBusinessInReport data = new GetBusinessInReportStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));
        }

        //配送：配送还货
        [WebMethod(Description = "配送：配送还货")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackGoodsReport(string BelratorValue)
        {
            // Although it sits beside the car report methods, this method passes its request to
            // GetDispatchTeamUserBLLStrategy rather than to the report strategy its two neighbours
            // use.
            GetDispatchGiveBackGoodsReportModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchGiveBackGoodsReportModel>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));  
        }

        //配送：提交配送直接还货单据数据（无需还货）（7.9+）
        [WebMethod(Description = "配送：提交配送直接还货单据数据（无需还货）（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchGiveBackBillList(string BelratorValue)
        {
            // Submitting give-back bills uses the same SubmitBill strategy as SubmitDispatchBill,
            // but it runs no request check before calling Executor.
            SubmitDispatchGiveBackBillList RequestObject = JSONHelper.ParseJsonToObject<SubmitDispatchGiveBackBillList>(BelratorValue); //解析前台传来的Json数据

            SubmitBill submitBillModel = new SubmitBillStrategy();

            return JSONHelper.CreateJsonParameters(submitBillModel.Executor(RequestObject));
        }
        #endregion

        #region 配送还货统计报表 7.9+

        /// <summary>
        /// The published description for this method and the next is only " *", so the service help
        /// page says nothing about what they return.
        /// </summary>
        [WebMethod(Description = " *")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackIndex(string BelratorValue)
        {
            GetDispatchGiveBackIndexModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchGiveBackIndexModel>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));              
        }

        [WebMethod(Description = " *")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackPTypeBody(string BelratorValue)
        {
            // The per-item give-back body uses the same strategy as the give-back index above;
            // only the parsed request type tells them apart.
            GetDispatchGiveBackPTypeBodyModel RequestObject = JSONHelper.ParseJsonToObject<GetDispatchGiveBackPTypeBodyModel>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));             
        }

        #endregion

        #region 配送相关接口7.10
        //获取配送组成员
        [WebMethod(Description = "获取配送组成员")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchTeamUser(string BelratorValue)
        {
            // The team member lookup is served by the same GetDispatchTeamUserBLLStrategy that
            // handles the recover, stop and give-back requests.
            DispatchTeamUser RequestObject = JSONHelper.ParseJsonToObject<DispatchTeamUser>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));  
        }

        //配送：获取配送单，表身商品明细接口（物联通表）（7.8+）
        [WebMethod(Description = "配送：获取配送单，表身商品明细接口（物联通表）（7.8+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillBodyDetail(string BelratorValue)
        {
            GetDispatchBillCourse RequestObject = JSONHelper.ParseJsonToObject<GetDispatchBillCourse>(BelratorValue); //解析前台传来的Json数据

            // This is the only method in this part of the class that uses
            // BaseInterfaceBLLStrategy.
            BaseInterfaceBLL data = new BaseInterfaceBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));  
        }
        #endregion

        #region 7.10 职员配送送达率报表

        /// <summary>
        /// 职员配送送达率报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员配送送达率报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchPercentageByEmployee(string BelratorValue)
        {
            GetDispatchPercentageByEmployee RequestObject = JSONHelper.ParseJsonToObject<GetDispatchPercentageByEmployee>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));  
        }

        /// <summary>
        /// 职员配送送达率单据列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员配送送达率单据列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchPercentageBillList(string BelratorValue)
        {
            // This method parses the same request type as GetDispatchPercentageByEmployee and
            // passes it to the same strategy, so the two web methods run identical code here. Any
            // difference between the report and the bill list is not decided in this class.
            GetDispatchPercentageByEmployee RequestObject = JSONHelper.ParseJsonToObject<GetDispatchPercentageByEmployee>(BelratorValue); //解析前台传来的Json数据

            GetDispatchTeamUserBLL data = new GetDispatchTeamUserBLLStrategy(); //实例化client

            return JSONHelper.CreateJsonParameters(data.Executor(RequestObject));  
        }
        
        #endregion 7.10 职员配送送达率报表

        #region 7.8定制+费用审批接口(暂时实现数据库查询、API访问)
        //费用审批：获取我发起的费用审批单据列表 定制+、7.8+
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "费用审批：获取我发起的费用审批单据列表 定制+、7.8+ By:DEV")]
        public string GetMySubmitMoneyBillList(string BelratorValue)
        {
            // The cost-approval methods call Execute, not Executor, on a new MoneyBillStrategy.
            // Here the local variable has the same name as its type, CostApprovalRequestModel.
            CostApprovalRequestModel CostApprovalRequestModel = JSONHelper.ParseJsonToObject<CostApprovalRequestModel>(BelratorValue);

            MoneyBill MoneyBillClient = new MoneyBillStrategy();

            return JSONHelper.CreateJsonParameters(MoneyBillClient.Execute(CostApprovalRequestModel));
        }

        //费用审批：获取我审批的费用审批单据列表 定制+、7.8+
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "费用审批：获取我审批的费用审批单据列表 定制+、7.8+ By:DEV")]
        public string GetMyApprovalMoneyBillList(string BelratorValue)
        {
            // This method uses the same request type and the same MoneyBill call as
            // GetMySubmitMoneyBillList, so which list comes back is not decided in this method.
            CostApprovalRequestModel CostApprovalRequestModel = JSONHelper.ParseJsonToObject<CostApprovalRequestModel>(BelratorValue);

            MoneyBill MoneyBillClient = new MoneyBillStrategy();

            return JSONHelper.CreateJsonParameters(MoneyBillClient.Execute(CostApprovalRequestModel));
        }

        //费用审批：获取费用审批单据状态 定制+、7.8+
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "费用审批：获取费用审批单据状态 定制+、7.8+ By:DEV")]
        public string GetMoneyBillStatus(string BelratorValue)
        {
            // Status lookups parse a BillStatusRequestModel instead of a CostApprovalRequestModel,
            // but the object still goes to a MoneyBillStrategy.
            BillStatusRequestModel BillStatusRequestModel = JSONHelper.ParseJsonToObject<BillStatusRequestModel>(BelratorValue);

            MoneyBill MoneyBillClient = new MoneyBillStrategy();

            // As in every other method, whatever the strategy returns is serialized as it is, with
            // no check on the result before it is sent back.
            return JSONHelper.CreateJsonParameters(MoneyBillClient.Execute(BillStatusRequestModel));  
        }
        #endregion
    }
}
