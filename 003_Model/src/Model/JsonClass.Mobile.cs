/*
 * Declares request and result shapes for mobile-facing interface calls as nested types of the
 * partial class JsonClass. Every member declared here is a public auto-property or a constant,
 * except ResultModel.CreateResult. Many request types derive from the empty PubInterModel, which
 * derives from the empty BaseJson; others declare their own credential, paging and filter fields.
 * Report requests share fields through a chain that starts at ReportKeyObject, so a deeper type
 * carries every field of the types above it. JsonDescription holds constant labels for the
 * processing-bill calls, and ResultModel bundles the five text parts of a reply.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// 接口请求的基类
        /// </summary>
        public class BaseJson
        {
        }

        public partial class PubInterModel : BaseJson
        {
        }

        public partial class ColligateBillSplitDataModel
        {
            /// <summary>
            /// A DateTime rather than text, so an incoming value has to be parsed into a date. An
            /// unset value stays DateTime.MinValue. Compare ColligateSaleDlyAccount.BillDate, which
            /// is a plain string.
            /// </summary>
            public DateTime BillDate { get; set; }
            /// <summary>
            /// 拆分类型（BookCarryout、ReserveCarryout、QuotaCarryout、SpotExpress）
            /// </summary>
            public string MoveTypeName { get; set; }
        }

        public partial class ColligateSaleDlyAccount
        {
            /// <summary>
            /// Stored as a string, so date text is kept exactly as it arrives. Sorting or comparing
            /// on it is textual unless the consumer converts it.
            /// </summary>
            public string BillDate { get; set; }
            public string BillBookNum { get; set; }
            /// <summary>
            /// BillVal is text as well, so any arithmetic on the amount needs an explicit numeric
            /// conversion by whoever reads it.
            /// </summary>
            public string BillVal { get; set; }
            public string LogNote { get; set; }
        }

        public partial class RootObject
        {
            /// <summary>
            /// 表头数据日期
            /// </summary>
            public string ZDATE { get; set; }
        }

        /// <summary>
        /// 报表请求的凭据：Key、Token 为空时不查询
        /// </summary>
        public class ReportKeyObject
        {
            /// <summary>
            /// Both credentials are strings with no initializer, so a new instance starts with Key
            /// and Token null. Every type derived from this class inherits both.
            /// </summary>
            public string Key { get; set; }
            public string Token { get; set; }
        }

        public partial class GetStockReportRootObject
        {
            /// <summary>
            /// Key and Token are declared directly in this part of the type, next to the paging and
            /// filter fields. Row_Page and Num_Pagesize are ints, so an unset page or page size
            /// reaches the consumer as 0, not as a missing value.
            /// </summary>
            public string Key { get; set; }
            public string Token { get; set; }
            public int Row_Page { get; set; }
            public int Num_Pagesize { get; set; }
            public string Sel_SCompany { get; set; }
            public string Sel_Commodity { get; set; }
            public string Sel_PropertyType { get; set; }
            public string Sel_Area { get; set; }
            public string Sel_UnitFlag { get; set; }
            public string Sel_ByContractFlag { get; set; }
            public string PrincipalId { get; set; }
            public string LoginCode { get; set; }
        }

        public partial class GetStockARTotalReport
        {
            /// <summary>
            /// Carries only identity and material filters, all as text. A blank string and an unset
            /// null filter are therefore two different values for the consumer.
            /// </summary>
            public string PrincipalId { get; set; }
            public string LoginCode { get; set; }
            public string MaterialID { get; set; }
            public string MaterialGrpID { get; set; }
            public string CommodityLevel { get; set; }
        }

        /// <summary>
        /// 库存状况线性详细报表
        /// </summary>
        public class GetStockDetailReportRootObject : ReportKeyObject
        {
            /// <summary>
            /// Func is the only field added to ReportKeyObject. GetStockAreaReportRootObject and
            /// the two XN report types derive from this class, so all of them carry Func along with
            /// Key and Token.
            /// </summary>
            public string Func { get; set; }
        }

        /// <summary>
        /// 货位库存报表、库存分布表
        /// </summary>
        public class GetStockAreaReportRootObject : GetStockDetailReportRootObject
        {
            /// <summary>
            /// The two paging fields are ints and every Sel_ filter is a string. An instance built
            /// without setting them sends 0 for both page fields and null for each filter. These
            /// fields, plus the inherited Key, Token and Func, are the complete request of both XN
            /// report types below, because those types add nothing.
            /// </summary>
            public int Row_Page { get; set; }
            public int Num_Pagesize { get; set; }
            public string Sel_SCompany { get; set; }
            public string Sel_Area { get; set; }
            public string Sel_Commodity { get; set; }
            public string Sel_IsZero { get; set; }
            public string Sel_ByContractFlag { get; set; }
            public string Sel_Style { get; set; }
            public string Sel_ListPage { get; set; }
            public string Sel_Warehouse { get; set; }
            public string Sel_UnitFlag { get; set; }
            public string WarehouseName { get; set; }
        }

        /// <summary>
        /// 商品在线库存
        /// </summary>
        public class GetPTypeStockQtyObject : ReportKeyObject
        {
            /// <summary>
            /// WarehouseID is the only field added to the inherited Key and Token. The batch
            /// variant below inherits it unchanged, so the single and batch requests have the same
            /// shape and differ only in their type.
            /// </summary>
            public string WarehouseID { get; set; }
        }

        /// <summary>
        /// 批量获取商品在线库存
        /// </summary>
        public class GetBatchPTypeStockQtyObject : GetPTypeStockQtyObject
        {
        }

        /// <summary>
        /// 虚拟库存状况报表
        /// </summary>
        public class GetXNStockReportRootObject : GetStockAreaReportRootObject
        {
        }

        /// <summary>
        /// 虚拟库存分布表
        /// </summary>
        public class GetXNStockAreaReport : GetStockAreaReportRootObject
        {
        }

        /// <summary>
        /// 工作计划、日志
        /// </summary>
        public class GetPlanRootObject
        {
            /// <summary>
            /// PlanId, Content and PlanState are free text. Nothing here limits PlanState to a
            /// fixed set of values, so any assigned string is kept as is.
            /// </summary>
            public string PlanId { get; set; }
            public string Content { get; set; }
            /// <summary>
            /// 提交计划、保存计划
            /// </summary>
            public string PlanState { get; set; }
            public string UserId { get; set; }
            /// <summary>
            /// A list with no initializer, so it stays null until assigned. Code that iterates it
            /// has to handle null as well as an empty list.
            /// </summary>
            public List<string> Belrator_ProjectIDList { get; set; }
            /// <summary>
            /// 页码（从 0 开始，每页 20 条）
            /// </summary>
            public string PageIndex { get; set; }
        }

        /// <summary>
        /// 终端凭据：ClientId 80、81 之外的终端要给出 ClientSecret
        /// </summary>
        public class TodayDataaRootObject
        {
            /// <summary>
            /// ClientId is text, so any check against client numbers is a string comparison made by
            /// the consumer. ClientSecret stays null when it is not supplied.
            /// </summary>
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
        }

        public partial class GetUserKaoQinState
        {
            /// <summary>
            /// Declares its own ClientId and ClientSecret, with the same names as
            /// TodayDataaRootObject. NowDate is a string, so its date format is whatever the caller
            /// writes.
            /// </summary>
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
            public string UserId { get; set; }
            public string NowDate { get; set; }
        }

        public partial class GetUserKaoQinList
        {
            /// <summary>
            /// Parameter1 to Parameter3 are untyped text slots. GetCount is a string, not an int,
            /// so a count must be parsed by the reader, and an unset count stays null rather than
            /// 0.
            /// </summary>
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
            public string UserId { get; set; }
            public string Method { get; set; }
            public string Date { get; set; }
            public string UserState { get; set; }
            public string Parameter1 { get; set; }
            public string Parameter2 { get; set; }
            public string Parameter3 { get; set; }
            public string GetCount { get; set; }
        }

        /// <summary>
        /// 文档列表
        /// </summary>
        public class GetDocuments : GetDocumentClass
        {
            /// <summary>
            /// pageSelect is the only field declared here. Its lowercase name is used as written,
            /// so with name-preserving serialization its key differs in case from the PascalCase
            /// fields elsewhere.
            /// </summary>
            public string pageSelect { get; set; }
        }

        public partial class GraspBillFileList
        {
            public string Username { get; set; }
            public string Token { get; set; }
            /// <summary>
            /// 模块号，补足 5 位
            /// </summary>
            public string ResModId { get; set; }
        }

        // 收款日报、考勤组与审核类型、费用类型、客户配置、单据查询、拜访检视、签到轨迹、功能帮助、借欠报表的请求：
        // 只有公共参数，其余字段由业务层原样传给账套数据库。

        public class GetCollectionTotalSumReportObj : PubInterModel
        {
        }

        /// <summary>
        /// Like every empty subclass in this group, adds no members. An instance carries exactly
        /// what PubInterModel carries, and only the type name sets it apart from its neighbours.
        /// </summary>
        public class SubmitWorkBenchUnfinishedReasonObject : PubInterModel
        {
        }

        public class GetAttendanceTeamListModel : PubInterModel
        {
        }

        public class GetAttendanceTeamSetAndTimeListModel : PubInterModel
        {
        }

        public class GetAttendanceAuditVehicleListModel : PubInterModel
        {
        }

        public class GetMoneyTypeListModel : PubInterModel
        {
        }

        public class GetMoneyTypeAuditUserListModel : PubInterModel
        {
        }

        public class GetAttendanceAuditTypeListModel : PubInterModel
        {
        }

        public class GetAttendanceAuditTypeSetModel : PubInterModel
        {
        }

        public class GetBTypeHideConfigDetailModel : PubInterModel
        {
        }

        public class GetBillReportOfBillHeadObject : PubInterModel
        {
        }

        public class GetBillReportOfBillBodyObject : PubInterModel
        {
        }

        public class GetBillListByQCodeModel : PubInterModel
        {
        }

        public class GetCustomerVisitReportModel : PubInterModel
        {
        }

        public class GetUserSignLodeList : PubInterModel
        {
        }

        /// <summary>
        /// This class and GetBaiduSignBySignTypeRootObject have the same empty shape. Choosing one
        /// over the other changes the type a caller works with, not the fields that are sent.
        /// </summary>
        public class GetBaiduSignTripBySignType : PubInterModel
        {
        }

        public class GetBaiduSignBySignTypeRootObject : PubInterModel
        {
        }

        public class GetSignDetailBySignID : PubInterModel
        {
        }

        public class GetFunctionHelpDescriptionObject : PubInterModel
        {
        }

        public class GetBTypeLendPTypeReportObject : PubInterModel
        {
        }

        // 备忘（客户记事）

        public class InsertBTypeNoteRootObject : PubInterModel
        {
            /// <summary>
            /// Adds UserID, ConformFlag, DBLogType and FormID to PubInterModel. Status is an int,
            /// so leaving it unset sends 0 rather than 1.
            /// </summary>
            public string UserID { get; set; }
            public string ConformFlag { get; set; }
            /// <summary>
            /// 1 时自动提交单据
            /// </summary>
            public int Status { get; set; }
            public string DBLogType { get; set; }
            public string FormID { get; set; }
        }

        public class FinishBTypeNoteRootObject : PubInterModel
        {
            /// <summary>
            /// Identifies the note by ID. FormID and DBLogType share their names with
            /// InsertBTypeNoteRootObject, but the two classes have no common base below
            /// PubInterModel, so each declares them separately.
            /// </summary>
            public string ID { get; set; }
            public string FormID { get; set; }
            public string DBLogType { get; set; }
            public string SalesmanID { get; set; }
        }

        /// <summary>
        /// Adds nothing to PubInterModel, unlike the two note requests above it.
        /// </summary>
        public class LookBTypeNoteRootObject : PubInterModel
        {
        }

        /// <summary>
        /// 加工单据接口的说明
        /// </summary>
        public static class JsonDescription
        {
            /// <summary>
            /// Each value is a const string, so it is copied into any assembly that reads it at
            /// compile time. After a value is edited, assemblies that use it must be rebuilt to see
            /// the change.
            /// </summary>
            public const string 成品单据提交WebMethod = "成品单据提交";
            public const string 加工工序单据业务类型列表WebMethod = "加工工序单据业务类型列表";
            public const string 获得指定车间下的工序业务类型WebMethod = "获得指定车间下的工序业务类型";
            /// <summary>
            /// Inside JsonDescription this simple name resolves to the constant, hiding the request
            /// class of the same name declared in JsonClass. Code here must write
            /// JsonClass.GetManufactureTaskBillQueryOfBillList to reach the class.
            /// </summary>
            public const string GetManufactureTaskBillQueryOfBillList = "取单据列表";
            public const string GetManufactureTaskBillQueryOfBillHeadWebMethod = "抓取供应商生产日计划加工单据头部集合";
            public const string GetManufactureTaskBillQueryOfBillBodyWebMethod = "抓取供应商生产日计划加工单据身体组成";
            public const string GetPTypeCostPriceDataWebMethod = "获取商品相关的成品成本价格";
            public const string SubmitPickBillDataByGraspGMWebMethod = "提交商品分拣单据（供应商分拣单据并且审核->包括调拨单）";
            public const string SubmitCompletionBillDataByGraspGMWebMethod = "提交商品加工入仓单据（根据GM抓取的加工单据，填写相关入仓内容并保存并审核）";
        }

        /// <summary>
        /// 接口结果：代码、数据、提示、明细、备注
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// All five parts are strings, so a structured payload must be serialized to text
            /// before it is put into Data.
            /// </summary>
            public string Code { get; set; }
            public string Data { get; set; }
            public string Msg { get; set; }
            public string Detail { get; set; }
            public string Remark { get; set; }

            /// <summary>
            /// Builds the result in a single object initializer and stores each argument as passed,
            /// with no null checks or trimming. For example, CreateResult("0", null, "ok", null,
            /// null) yields Code "0" and Msg "ok", with Data, Detail and Remark null.
            /// </summary>
            public static ResultModel CreateResult(string code, string data, string msg, string detail, string remark)
            {
                return new ResultModel { Code = code, Data = data, Msg = msg, Detail = detail, Remark = remark };
            }
        }

        /// <summary>
        /// 客户当日结算：SelectType 为 0 或 5
        /// </summary>
        public class GetBTypeDaySaleModel : PubInterModel
        {
            /// <summary>
            /// A plain string whose setter accepts any value, including null. The two values named
            /// above are not enforced here, so the consumer has to check them.
            /// </summary>
            public string SelectType { get; set; }
        }

        public partial class GetLoginInfoModel
        {
            /// <summary>
            /// 账套号
            /// </summary>
            public string ZTCode { get; set; }
        }

        public partial class UnbindLoginInfoModel
        {
            /// <summary>
            /// Each of the three login-info types declares ZTCode in its own part here, under the
            /// same name.
            /// </summary>
            public string ZTCode { get; set; }
        }

        public partial class ChangeLoginInfoStateModel
        {
            public string ZTCode { get; set; }
        }

        // 加工、配送、费用与流程审批、门店配送、盘点、货号、陈列与配货协议、经营日报的请求：
        // 只有公共参数，其余字段由业务层原样传给账套数据库。

        public class SubmitCompletionBillData : PubInterModel
        {
        }

        /// <summary>
        /// Every class in this group is an empty subclass of PubInterModel. A field added to
        /// PubInterModel reaches all of them at once, while a field meant for one call has to go on
        /// that class alone.
        /// </summary>
        public class GetWorkShopList : PubInterModel
        {
        }

        public class GetBillHeadBusineTypeList : PubInterModel
        {
        }

        public class GetManufactureTaskBillQueryOfBillList : PubInterModel
        {
        }

        public class GetManufactureTaskBillQueryOfBillHead : PubInterModel
        {
        }

        public class GetManufactureTaskBillQueryOfBillBody : PubInterModel
        {
        }

        public class GetPTypeCostPriceData : PubInterModel
        {
        }

        public class SubmitPickBillDataByGraspGM : PubInterModel
        {
        }

        public class SubmitCompletionBillDataByGraspGM : PubInterModel
        {
        }

        public class DispatchUserGetBillObject : PubInterModel
        {
        }

        public class GetDispatchBillDetailObject : PubInterModel
        {
        }

        public class GetDispatchShareUrlObject : PubInterModel
        {
        }

        public class GetSaleBillDispatchData : PubInterModel
        {
        }

        public class SubmitSaleBillDispatchData : PubInterModel
        {
        }

        public class SubmitSaleBillDispatchGatheringData : PubInterModel
        {
        }

        public class SubmitSaleBillDispatchCancel : PubInterModel
        {
        }

        public class GetDispatchBillListModel : PubInterModel
        {
        }

        public class GetDispatchCarLoadBillListModel : PubInterModel
        {
        }

        public class SubmitDispatchRecover : PubInterModel
        {
        }

        public class DispatchStopReason : PubInterModel
        {
        }

        public class SubmitDispatchStop : PubInterModel
        {
        }

        public class CarDispatchFinishBillListModel : PubInterModel
        {
        }

        public class GetDispatchCarInfoModel : PubInterModel
        {
        }

        public class GetDispatchGiveBackGoodsReportModel : PubInterModel
        {
        }

        public class GetDispatchGiveBackIndexModel : PubInterModel
        {
        }

        public class GetDispatchGiveBackPTypeBodyModel : PubInterModel
        {
        }

        public class DispatchTeamUser : PubInterModel
        {
        }

        public class GetDispatchPercentageByEmployee : PubInterModel
        {
        }

        /// <summary>
        /// This class, BillStatusRequestModel and WorkflowRequestModel carry identical data. The
        /// type a caller constructs is the only thing that tells them apart.
        /// </summary>
        public class CostApprovalRequestModel : PubInterModel
        {
        }

        public class BillStatusRequestModel : PubInterModel
        {
        }

        public class WorkflowRequestModel : PubInterModel
        {
        }

        public class GetStoreDeliveryApplyOfBillListModel : PubInterModel
        {
        }

        public class GetStoreDeliveryApplyOfBillHeadModel : PubInterModel
        {
        }

        public class GetStoreDeliveryApplyOfBillBodyModel : PubInterModel
        {
        }

        public class GetStoreDeliveryOfBillHead : PubInterModel
        {
        }

        public class GetStoreDeliveryOfBillBody : PubInterModel
        {
        }

        public class SubmitStoreDeliveryBillCheck : PubInterModel
        {
        }

        public class PGetPTypeStockCostPrice : PubInterModel
        {
        }

        public class EditBillSummaryByAccountBill : PubInterModel
        {
        }

        public class EditBillAccessoryByAccountBill : PubInterModel
        {
        }

        public class DeleteBillAccessoryByAccountBill : PubInterModel
        {
        }

        public class GetDistributionAgreementBillList : PubInterModel
        {
        }

        public class GetDistributionAgreementBillBody : PubInterModel
        {
        }

        public class GetPTypeDistributionAgreementPrice : PubInterModel
        {
        }

        public class GetStockCheckStatus : PubInterModel
        {
        }

        public class SubmitStockCheckNewCheck : PubInterModel
        {
        }

        public class GetGoodsNumberRootObject : PubInterModel
        {
        }

        public class BillPTypeCheckGoodsNumber : PubInterModel
        {
        }

        public class GetUserDispatchAccountReportModel : PubInterModel
        {
        }

        public class GetUserDispatchAccountDetailReportModel : PubInterModel
        {
        }

        public class GetBusinessDayReportModel : PubInterModel
        {
        }

        public class FunctionHelpLinkModel : PubInterModel
        {
        }

        public class GetCommodityDisplayPlanListModel : PubInterModel
        {
        }

        public class GetCommodityDisplayPlanDataModel : PubInterModel
        {
        }

        public class SubmitSignAnCommodityDisplayAgreementModel : PubInterModel
        {
        }

        public class GetCommodityDisplayAgreementListModel : PubInterModel
        {
        }

        public class GetCommodityDisplayAgreementDataModel : PubInterModel
        {
        }

        public class GetCommodityDisplayAgreementChargeBillDataModel : PubInterModel
        {
        }

        public class GetCommodityDisplayAgreementChargeBodyDataModel : PubInterModel
        {
        }

        public class SubmitCommodityDisplayAgreementChargeBillModel : PubInterModel
        {
        }

        /// <summary>
        /// The last empty PubInterModel subclass. Its instances carry only the inherited fields,
        /// like the rest of the group.
        /// </summary>
        public class GetDaySalePTypeUnitPriceDetailInputDto : PubInterModel
        {
        }

        /// <summary>
        /// 代收货款日志：客户端、子客户端、日志代码、内容、公司、用户、部门、操作人、时间
        /// </summary>
        public partial class Belrator_LogModel
        {
            /// <summary>
            /// Clent_ID and Clent_Sub_ID are spelled as they stand. Under name-based serialization
            /// the keys use the same spelling, so renaming either property would change the
            /// serialized form.
            /// </summary>
            public string Clent_ID { get; set; }
            public string Clent_Sub_ID { get; set; }
            public string Log_Code { get; set; }
            public string Content { get; set; }
            public string Company_ID { get; set; }
            public string User_ID { get; set; }
            public string Depart_ID { get; set; }
            public string K3_ID { get; set; }
            /// <summary>
            /// The only non-string field in this type. A DateTime can never be null, so a log built
            /// without setting it carries DateTime.MinValue instead of an empty time.
            /// </summary>
            public DateTime Log_Time { get; set; }
        }
    }
}
