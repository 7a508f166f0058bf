using System;
using System.Data;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    // 配送、加工、协议与流程审批：各方法执行请求所指账套数据库（DbName）的过程“类名_方法名”，参数为请求的属性
    // （见 PhoneProcedure）。配送接口通过各 *Strategy 的 Executor 按请求的类型调用对应的方法。

    public partial class BaseInterfaceBLL
    {
        /// <summary>
        /// 按请求的类型执行对应的业务方法；由各 *Strategy 重写
        /// </summary>
        public virtual object Executor(object request)
        {
            // Every request type that no override matches ends here, null included. The message
            // names the handling class and the request type, e.g. "TestZTStrategy 不处理请求
            // GetDispatchBillListModel".
            throw new NotSupportedException(GetType().Name + " 不处理请求 " + (request == null ? "null" : request.GetType().Name));
        }
    }

    public partial class SubmitBill
    {
        /// <summary>
        /// 提交单据配送数据
        /// </summary>
        public DataTable SubmitDispatchBill(DispatchBill model)
        {
            // The full procedure name, class prefix included, is written out here, so renaming the
            // method does not rename the procedure.
            return PhoneProcedure.Table("SubmitBill_SubmitDispatchBill", model);
        }

        /// <summary>
        /// 业务员主动抢单
        /// </summary>
        public DataTable DispatchUserGetBill(DispatchUserGetBillObject model)
        {
            return PhoneProcedure.Table("SubmitBill_DispatchUserGetBill", model);
        }
    }

    public class SubmitBillStrategy : SubmitBill
    {
        /// <summary>
        /// Only these two request types are dispatched; DispatchUserGetBill is reachable only by a
        /// direct call.
        /// </summary>
        public override object Executor(object request)
        {
            // Type patterns never match null, so a null request skips every case and reaches
            // base.Executor. Cases are tried top to bottom, so if one request type derived from
            // another, the earlier case would take it.
            switch (request)
            {
                case DispatchBill bill:
                    return SubmitDispatchBill(bill);
                case SubmitDispatchGiveBackBillList giveBack:
                    return SubmitDispatchGiveBackBillList(giveBack);
                default:
                    return base.Executor(request);
            }
        }
    }

    /// <summary>
    /// 单据过账与配送单明细
    /// </summary>
    public class BillPosting : BaseInterfaceBLL
    {
        public DataTable GetDispatchBillDetail(GetDispatchBillDetailObject model)
        {
            return PhoneProcedure.Table("BillPosting_GetDispatchBillDetail", model);
        }
    }

    public class BillPostingStrategy : BillPosting
    {
        public override object Executor(object request)
        {
            // as gives null both for a null request and for any other type, and both go to the
            // base.
            GetDispatchBillDetailObject detail = request as GetDispatchBillDetailObject;
            return detail != null ? GetDispatchBillDetail(detail) : base.Executor(request);
        }
    }

    public partial class TestZT
    {
        /// <summary>
        /// 配送单的分享地址
        /// </summary>
        public DataTable GetDispatchShareUrl(GetDispatchShareUrlObject model)
        {
            return PhoneProcedure.Table("TestZT_GetDispatchShareUrl", model);
        }

        /// <summary>
        /// 登录用户可用的账套（站点库）
        /// </summary>
        public DataTable GetZTDataByLoginUser(GetZTDataByLoginUserModel model)
        {
            // A null database name runs this on the site database, not on an account database.
            return PhoneProcedure.Table(PhoneProcedure.RunModel(null, "TestZT_GetZTDataByLoginUser", model));
        }

        /// <summary>
        /// 体验账套的用户（站点库）
        /// </summary>
        public DataTable GetExperienceZTUserData(GetZTDataByLoginUserModel model)
        {
            // Also on the site database.
            return PhoneProcedure.Table(PhoneProcedure.RunModel(null, "TestZT_GetExperienceZTUserData", model));
        }

        /// <summary>
        /// 自动登录校验（在请求的 DBName 上）
        /// </summary>
        public DataTable UserAutoLoginVerify(UserAutoLoginVerifyModel model)
        {
            // The database comes from the model's DBName property, a different name from the
            // DbName used elsewhere.
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DBName, "TestZT_UserAutoLoginVerify", model));
        }
    }

    public class TestZTStrategy : TestZT
    {
        public override object Executor(object request)
        {
            // Only the share address is dispatched; the login queries above must be called
            // directly.
            GetDispatchShareUrlObject share = request as GetDispatchShareUrlObject;
            return share != null ? GetDispatchShareUrl(share) : base.Executor(request);
        }
    }

    /// <summary>
    /// 仓库发货与销售单配送
    /// </summary>
    public class DeliveryBLL : BaseInterfaceBLL
    {
        public DataTable GetSaleBillDispatchData(GetSaleBillDispatchData model)
        {
            return PhoneProcedure.Table("DeliveryBLL_GetSaleBillDispatchData", model);
        }

        public DataTable SubmitSaleBillDispatchData(SubmitSaleBillDispatchData model)
        {
            return PhoneProcedure.Table("DeliveryBLL_SubmitSaleBillDispatchData", model);
        }

        public DataTable SubmitSaleBillDispatchGatheringData(SubmitSaleBillDispatchGatheringData model)
        {
            return PhoneProcedure.Table("DeliveryBLL_SubmitSaleBillDispatchGatheringData", model);
        }

        public DataTable SubmitSaleBillDispatchCancel(SubmitSaleBillDispatchCancel model)
        {
            return PhoneProcedure.Table("DeliveryBLL_SubmitSaleBillDispatchCancel", model);
        }
    }

    public class DeliveryBLLStrategy : DeliveryBLL
    {
        public override object Executor(object request)
        {
            // All four delivery methods are dispatched. A new method needs a case here, or
            // requests for it throw from the base.
            switch (request)
            {
                case GetSaleBillDispatchData data:
                    return GetSaleBillDispatchData(data);
                case SubmitSaleBillDispatchData submit:
                    return SubmitSaleBillDispatchData(submit);
                case SubmitSaleBillDispatchGatheringData gathering:
                    return SubmitSaleBillDispatchGatheringData(gathering);
                case SubmitSaleBillDispatchCancel cancel:
                    return SubmitSaleBillDispatchCancel(cancel);
                default:
                    return base.Executor(request);
            }
        }
    }

    public partial class GetBusinessInReport
    {
        public DataTable GetDispatchBillList(GetDispatchBillListModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetDispatchBillList", model);
        }

        public DataTable GetDispatchCarLoadBillList(GetDispatchCarLoadBillListModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetDispatchCarLoadBillList", model);
        }

        public DataTable GetDispatchBillCourse(GetDispatchBillCourse model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetDispatchBillCourse", model);
        }

        public DataTable GetCarDispatchFinishBillList(CarDispatchFinishBillListModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetCarDispatchFinishBillList", model);
        }

        public DataTable GetDispatchCarInfo(GetDispatchCarInfoModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetDispatchCarInfo", model);
        }

        /// <summary>
        /// 未配送单据取消配送（后台校验是否可删除）
        /// </summary>
        public DataTable DispatchBillCancel(GetBillListByQCodeModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_DispatchBillCancel", model);
        }

        public DataTable GetStoreDeliveryApplyOfBillList(GetStoreDeliveryApplyOfBillListModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStoreDeliveryApplyOfBillList", model);
        }

        public DataTable GetStoreDeliveryApplyOfBillHead(GetStoreDeliveryApplyOfBillHeadModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStoreDeliveryApplyOfBillHead", model);
        }

        public DataTable GetStoreDeliveryApplyOfBillBody(GetStoreDeliveryApplyOfBillBodyModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStoreDeliveryApplyOfBillBody", model);
        }

        public DataTable GetStoreDeliveryOfBillHead(GetStoreDeliveryOfBillHead model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStoreDeliveryOfBillHead", model);
        }

        public DataTable GetStoreDeliveryOfBillBody(GetStoreDeliveryOfBillBody model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStoreDeliveryOfBillBody", model);
        }

        public DataTable SubmitStoreDeliveryBillCheck(SubmitStoreDeliveryBillCheck model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_SubmitStoreDeliveryBillCheck", model);
        }

        public DataTable GetStockCheckStatus(GetStockCheckStatus model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetStockCheckStatus", model);
        }

        public DataTable SubmitStockCheckNewCheck(SubmitStockCheckNewCheck model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_SubmitStockCheckNewCheck", model);
        }
    }

    public class GetBusinessInReportStrategy : GetBusinessInReport
    {
        public override object Executor(object request)
        {
            // Five report methods are dispatched. Cancellation, store delivery and stock check
            // requests sent here fall to the base and throw.
            switch (request)
            {
                case GetDispatchBillListModel list:
                    return GetDispatchBillList(list);
                case GetDispatchCarLoadBillListModel carLoad:
                    return GetDispatchCarLoadBillList(carLoad);
                // This type maps to the bill course here, but BaseInterfaceBLLStrategy maps it to
                // GetDispatchBillBodyDetail, so the result depends on which strategy receives the
                // request.
                case GetDispatchBillCourse course:
                    return GetDispatchBillCourse(course);
                case CarDispatchFinishBillListModel finished:
                    return GetCarDispatchFinishBillList(finished);
                case GetDispatchCarInfoModel car:
                    return GetDispatchCarInfo(car);
                default:
                    return base.Executor(request);
            }
        }
    }

    /// <summary>
    /// 配送组、配送中止与恢复、还货、送达率与配送对账
    /// </summary>
    public class GetDispatchTeamUserBLL : BaseInterfaceBLL
    {
        public DataTable SubmitDispatchRecover(SubmitDispatchRecover model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_SubmitDispatchRecover", model);
        }

        public DataTable GetDispatchStopReason(DispatchStopReason model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchStopReason", model);
        }

        public DataTable SubmitDispatchStop(SubmitDispatchStop model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_SubmitDispatchStop", model);
        }

        public DataTable GetDispatchGiveBackGoodsReport(GetDispatchGiveBackGoodsReportModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchGiveBackGoodsReport", model);
        }

        public DataTable GetDispatchGiveBackIndex(GetDispatchGiveBackIndexModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchGiveBackIndex", model);
        }

        public DataTable GetDispatchGiveBackPTypeBody(GetDispatchGiveBackPTypeBodyModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchGiveBackPTypeBody", model);
        }

        public DataTable GetDispatchTeamUser(DispatchTeamUser model)
        {
            // The team query takes a request type named DispatchTeamUser, not a *Model class.
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchTeamUser", model);
        }

        public DataTable GetDispatchPercentageByEmployee(GetDispatchPercentageByEmployee model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchPercentageByEmployee", model);
        }

        public DataTable GetUserDispatchAccountReport(GetUserDispatchAccountReportModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetUserDispatchAccountReport", model);
        }

        public DataTable GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetUserDispatchAccountDetailReport", model);
        }

        public DataTable GetDispatchPerformanceReport(GetDispatchPerformanceReportModel model)
        {
            return PhoneProcedure.Table("GetDispatchTeamUserBLL_GetDispatchPerformanceReport", model);
        }
    }

    public class GetDispatchTeamUserBLLStrategy : GetDispatchTeamUserBLL
    {
        public override object Executor(object request)
        {
            // Eight types are dispatched. The account, account detail and performance reports are
            // not, and fall through to the base.
            switch (request)
            {
                case SubmitDispatchRecover recover:
                    return SubmitDispatchRecover(recover);
                case DispatchStopReason reason:
                    return GetDispatchStopReason(reason);
                case SubmitDispatchStop stop:
                    return SubmitDispatchStop(stop);
                case GetDispatchGiveBackGoodsReportModel goods:
                    return GetDispatchGiveBackGoodsReport(goods);
                case GetDispatchGiveBackIndexModel index:
                    return GetDispatchGiveBackIndex(index);
                case GetDispatchGiveBackPTypeBodyModel body:
                    return GetDispatchGiveBackPTypeBody(body);
                case DispatchTeamUser team:
                    return GetDispatchTeamUser(team);
                case GetDispatchPercentageByEmployee percentage:
                    return GetDispatchPercentageByEmployee(percentage);
                default:
                    return base.Executor(request);
            }
        }
    }

    public class BaseInterfaceBLLStrategy : BaseInterfaceBLL
    {
        public override object Executor(object request)
        {
            // The same request type as the course query in GetBusinessInReportStrategy, sent here
            // to the bill body detail instead.
            GetDispatchBillCourse course = request as GetDispatchBillCourse;
            return course != null ? GetDispatchBillBodyDetail(course) : base.Executor(request);
        }
    }

    public partial class MoneyBill
    {
        /// <summary>
        /// 按请求的类型执行对应的费用审批方法；由 MoneyBillStrategy 重写
        /// </summary>
        public virtual object Execute(object request)
        {
            // Without an override, Execute just forwards to Executor, so a plain MoneyBill behaves
            // like its Executor.
            return Executor(request);
        }

        /// <summary>
        /// 我发起的或我审批的费用审批单据列表
        /// </summary>
        public DataTable GetCostApprovalMoneyBillList(CostApprovalRequestModel model)
        {
            return PhoneProcedure.Table("MoneyBill_GetCostApprovalMoneyBillList", model);
        }

        public DataTable GetMoneyBillStatus(BillStatusRequestModel model)
        {
            return PhoneProcedure.Table("MoneyBill_GetMoneyBillStatus", model);
        }
    }

    public class MoneyBillStrategy : MoneyBill
    {
        /// <summary>
        /// This class overrides Execute, not Executor, so sending these requests through Executor
        /// skips this switch.
        /// </summary>
        public override object Execute(object request)
        {
            switch (request)
            {
                case CostApprovalRequestModel list:
                    return GetCostApprovalMoneyBillList(list);
                case BillStatusRequestModel status:
                    // Belrator_UserKaoQin.GetWorkflowBillStatus takes the same request type; only
                    // the procedure differs.
                    return GetMoneyBillStatus(status);
                default:
                    // Unmatched requests go to MoneyBill.Execute and from there to Executor.
                    return base.Execute(request);
            }
        }
    }

    /// <summary>
    /// 加工：成品进仓、车间、工序业务类型、加工任务单、成本价、分拣与加工入仓
    /// </summary>
    public class ManufactureBillQueryBLL : BaseInterfaceBLL
    {
        public DataTable SubmitCompletionBillData(SubmitCompletionBillData model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_SubmitCompletionBillData", model);
        }

        public DataTable GetWorkShopList(GetWorkShopList model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetWorkShopList", model);
        }

        public DataTable GetBillHeadBusineTypeList(GetBillHeadBusineTypeList model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetBillHeadBusineTypeList", model);
        }

        public DataTable GetManufactureTaskBillQueryOfBillList(GetManufactureTaskBillQueryOfBillList model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetManufactureTaskBillQueryOfBillList", model);
        }

        public DataTable GetManufactureTaskBillQueryOfBillHead(GetManufactureTaskBillQueryOfBillHead model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetManufactureTaskBillQueryOfBillHead", model);
        }

        public DataTable GetManufactureTaskBillQueryOfBillBody(GetManufactureTaskBillQueryOfBillBody model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetManufactureTaskBillQueryOfBillBody", model);
        }

        public DataTable GetPTypeCostPriceData(GetPTypeCostPriceData model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_GetPTypeCostPriceData", model);
        }

        public DataTable SubmitPickBillDataByGraspGM(SubmitPickBillDataByGraspGM model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_SubmitPickBillDataByGraspGM", model);
        }

        public DataTable SubmitCompletionBillDataByGraspGM(SubmitCompletionBillDataByGraspGM model)
        {
            return PhoneProcedure.Table("ManufactureBillQueryBLL_SubmitCompletionBillDataByGraspGM", model);
        }
    }

    public partial class GetDaySaleList
    {
        public DataTable GetBTypeDaySaleSumReport(GetBTypeDaySaleModel model)
        {
            return PhoneProcedure.Table("GetDaySaleList_GetBTypeDaySaleSumReport", model);
        }

        /// <summary>
        /// Shares its request type with the sum report; the procedure name decides summary or
        /// detail.
        /// </summary>
        public DataTable GetBTypeDaySaleDetailReport(GetBTypeDaySaleModel model)
        {
            return PhoneProcedure.Table("GetDaySaleList_GetBTypeDaySaleDetailReport", model);
        }

        public DataTable GetDaySalePTypeUnitPriceDetail(GetDaySalePTypeUnitPriceDetailInputDto model)
        {
            return PhoneProcedure.Table("GetDaySaleList_GetDaySalePTypeUnitPriceDetail", model);
        }
    }

    /// <summary>
    /// 商品陈列计划与陈列协议
    /// </summary>
    public class CommodityDisplayPlan : BaseInterfaceBLL
    {
        public DataTable GetCommodityDisplayPlanList(GetCommodityDisplayPlanListModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayPlanList", model);
        }

        public DataTable GetCommodityDisplayPlanData(GetCommodityDisplayPlanDataModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayPlanData", model);
        }

        public DataTable SubmitSignAnCommodityDisplayAgreement(SubmitSignAnCommodityDisplayAgreementModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_SubmitSignAnCommodityDisplayAgreement", model);
        }

        public DataTable GetCommodityDisplayAgreementList(GetCommodityDisplayAgreementListModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayAgreementList", model);
        }

        public DataTable GetCommodityDisplayAgreementData(GetCommodityDisplayAgreementDataModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayAgreementData", model);
        }

        public DataTable GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayAgreementChargeBillData", model);
        }

        public DataTable GetCommodityDisplayAgreementChargeBodyData(GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetCommodityDisplayAgreementChargeBodyData", model);
        }

        public DataTable SubmitCommodityDisplayAgreementChargeBill(SubmitCommodityDisplayAgreementChargeBillModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_SubmitCommodityDisplayAgreementChargeBill", model);
        }

        public DataTable SubmitCommodityDisplayAgreementInspectionBill(SubmitCommodityDisplayAgreementInspectionBillModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_SubmitCommodityDisplayAgreementInspectionBill", model);
        }

        public DataTable GetBTypeValidDisplayAgreementCount(GetBTypeValidDisplayAgreementCountModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetBTypeValidDisplayAgreementCount", model);
        }

        /// <summary>
        /// Takes the count query's request type; the procedure name decides what comes back.
        /// </summary>
        public DataTable GetBTypeValidDisplayAgreementData(GetBTypeValidDisplayAgreementCountModel model)
        {
            return PhoneProcedure.Table("CommodityDisplayPlan_GetBTypeValidDisplayAgreementData", model);
        }
    }

    /// <summary>
    /// 配货协议
    /// </summary>
    public class AgreementBillList : BaseInterfaceBLL
    {
        public DataTable GetDistributionAgreementBillList(GetDistributionAgreementBillList model)
        {
            return PhoneProcedure.Table("AgreementBillList_GetDistributionAgreementBillList", model);
        }

        public DataTable GetDistributionAgreementBillBody(GetDistributionAgreementBillBody model)
        {
            return PhoneProcedure.Table("AgreementBillList_GetDistributionAgreementBillBody", model);
        }

        public DataTable GetPTypeDistributionAgreementPrice(GetPTypeDistributionAgreementPrice model)
        {
            return PhoneProcedure.Table("AgreementBillList_GetPTypeDistributionAgreementPrice", model);
        }
    }

    /// <summary>
    /// 货号
    /// </summary>
    public class GetGoodsNumber : BaseInterfaceBLL
    {
        public DataTable BillPTypeCheckGoodsNumber(BillPTypeCheckGoodsNumber model)
        {
            return PhoneProcedure.Table("GetGoodsNumber_BillPTypeCheckGoodsNumber", model);
        }
    }

    public static class GetGoodsNumberExtensions
    {
        /// <summary>
        /// A member may not share its enclosing type's name in C#, so this query cannot be an
        /// instance method of GetGoodsNumber and is an extension instead.
        /// </summary>
        public static DataTable GetGoodsNumber(this GetGoodsNumber bll, GetGoodsNumberRootObject model)
        {
            // bll serves only as the receiver; the call depends on the model alone.
            return PhoneProcedure.Table("GetGoodsNumber_GetGoodsNumber", model);
        }
    }

    /// <summary>
    /// 后台服务器相关数据
    /// </summary>
    public class BelratorTool
    {
        /// <summary>
        /// BelratorTool has no base class, so it has no Executor and cannot be dispatched like the
        /// strategies.
        /// </summary>
        public DataTable GetServerData(GetServerDataModel model)
        {
            return PhoneProcedure.Table("BelratorTool_GetServerData", model);
        }
    }

    public partial class Belrator_UserKaoQin
    {
        public DataTable GetMySubmitWorkflowBillList(WorkflowRequestModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetMySubmitWorkflowBillList", model);
        }

        /// <summary>
        /// Shares WorkflowRequestModel with the submitted list; only the procedure differs.
        /// </summary>
        public DataTable GetMyApprovalWorkflowBillList(WorkflowRequestModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetMyApprovalWorkflowBillList", model);
        }

        public DataTable GetWorkflowBillStatus(BillStatusRequestModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetWorkflowBillStatus", model);
        }
    }

    public partial class GetStockReport
    {
        public DataTable GetPTypeStockCostPrice(PGetPTypeStockCostPrice model)
        {
            return PhoneProcedure.Table("GetStockReport_GetPTypeStockCostPrice", model);
        }
    }

    public partial class GetGraspBillFiles
    {
        public DataTable SubmitEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model)
        {
            return PhoneProcedure.Table("GetGraspBillFiles_SubmitEditBillSummaryByAccountBill", model);
        }

        public DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model)
        {
            return PhoneProcedure.Table("GetGraspBillFiles_SubmitEditBillAccessoryByAccountBill", model);
        }

        public DataTable DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            return PhoneProcedure.Table("GetGraspBillFiles_DeleteBillAccessoryByAccountBill", model);
        }
    }

    public partial class TodayData
    {
        public DataTable GetBusinessDayReport(GetBusinessDayReportModel model)
        {
            return PhoneProcedure.Table("TodayData_GetBusinessDayReport", model);
        }

        public DataTable GetFunctionHelpLink(FunctionHelpLinkModel model)
        {
            return PhoneProcedure.Table("TodayData_GetFunctionHelpLink", model);
        }
    }

    public partial class WeChatBaseBll
    {
        public DataTable GetModularityInfo(GetModularityInfoModel model)
        {
            return PhoneProcedure.Table("WeChatBaseBll_GetModularityInfo", model);
        }
    }
}
