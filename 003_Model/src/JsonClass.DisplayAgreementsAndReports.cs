using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// Implicit-free values: the integer is what goes over the wire by default with
        /// Newtonsoft.Json, so keep 0, 1 and 2 fixed when adding members.
        /// </summary>
        public enum ControlBillSubmitType
        {
            Draft = 0,
            PostAccount = 1,
            All = 2
        }

        /// <summary>
        /// Each member has an explicit value, so a stored or transmitted number keeps its meaning
        /// even if members are reordered. Renaming a member changes only its name, not its number.
        /// </summary>
        public enum BillGatheringWayEnum
        {
            无结算方式 = 0,
            无需结算 = 1,
            未结算 = 2,
            部分结算 = 3,
            全额结算 = 4,
            已结算 = 5
        }

        /// <summary>
        /// 数据类型0新增1修改
        /// </summary>
        public enum DataTypeEnum
        {
            Add = 0,
            Modify = 1
        }

        /// <summary>
        /// 审核种类
        /// </summary>
        public enum AuditTypeEnum
        {
            /// <summary>
            /// 提交申请
            /// </summary>
            Request = 0,
            /// <summary>
            /// 提交审核
            /// </summary>
            Audit = 1
        }
        /// <summary>
        /// All fields are strings, including quantities, unit rates, prices and totals. Numeric
        /// parsing and validation belong to whoever consumes the row.
        /// </summary>
        public class ChargeBillPTypeData
        {
            public ChargeBillPTypeData() { }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string ChargeBillID { get; set; }
            /// <summary>
            /// 行号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位系数
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 明细数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 商品单价
            /// </summary>
            public string ChargePTypePrice { get; set; }
            /// <summary>
            /// 商品总额
            /// </summary>
            public string ChargePTypeTotal { get; set; }
        }
        /// <summary>
        /// 提交商超陈列协议巡检单全部数据
        /// </summary>
        public class SubmitCommodityDisplayAgreementInspectionBillModel : PubInterModel
        {
            public SubmitCommodityDisplayAgreementInspectionBillModel() { }
            /// <summary>
            /// 得到商超陈列协议巡检单信息类
            /// </summary>
            public InspectionBillIndex InspectionBillIndex { get; set; }
            /// <summary>
            /// 商超陈列协议巡检单图片信息列表(批量)
            /// </summary>
            public List<InspectionBillImageData> InspectionBillImageData { get; set; }
            /// <summary>
            /// 商超陈列协议巡检单商品信息列表(批量)
            /// </summary>
            public List<InspectionBillChargeBillPTypeData> ChargeBillPTypeData { get; set; }
        }
        public class InspectionBillIndex
        {
            public InspectionBillIndex() { }
            /// <summary>
            /// 陈列协议巡检单ID
            /// </summary>
            public string InspectionBillID { get; set; }
            /// <summary>
            /// 陈列协议ID
            /// </summary>
            public string AgreementBillID { get; set; }
            /// <summary>
            /// 陈列单ID
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 月份
            /// </summary>
            public string MonthNum { get; set; }
            /// <summary>
            /// 扣费量
            /// </summary>
            public string ChargeTimes { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 店铺ID
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 客户ID
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 执行符合度
            /// </summary>
            public string InspectionConformity { get; set; }
            /// <summary>
            /// 巡查总结
            /// </summary>
            public string InspectionSummary { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        public class InspectionBillImageData
        {
            public InspectionBillImageData() { }
            /// <summary>
            /// 陈列协议巡检单ID
            /// </summary>
            public string InspectionBillID { get; set; }
            /// <summary>
            /// 表情类型
            /// </summary>
            public string ImageTypeID { get; set; }
            /// <summary>
            /// 行号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 文件名
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 图片信息64位码
            /// </summary>
            public string ImageBase64 { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        public class InspectionBillChargeBillPTypeData
        {
            public InspectionBillChargeBillPTypeData() { }

            /// <summary>
            /// 陈列协议巡检单ID
            /// </summary>
            public string InspectionBillID { get; set; }
            /// <summary>
            /// 行号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 表情类型
            /// </summary>
            public string ImageTypeID { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位系数
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 明细数量
            /// </summary>
            public string UnitQty { get; set; }
        }
        /// <summary>
        /// Both a single BTypeRecID string and an int array BTypeRecIDs are present. A caller can
        /// fill either one, and the two use different types for the same kind of id.
        /// </summary>
        public class GetBTypeValidDisplayAgreementCountModel : PubInterModel
        {
            public GetBTypeValidDisplayAgreementCountModel() { }
            /// <summary>
            /// 用户RecID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 门店RecID
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 客户RecID组
            /// </summary>
            public int[] BTypeRecIDs { get; set; }
            /// <summary>
            /// 客户RecID
            /// </summary>
            public string BTypeRecID { get; set; }
        }
        /// <summary>
        /// AgreementBillList is a DataTable, not a typed list. Newtonsoft.Json writes it as an
        /// array of row objects whose keys are the column names, so a column rename changes the
        /// JSON keys the app reads.
        /// </summary>
        public class BackBTypeValidDisplayAgreementCountModel
        {
            public BackBTypeValidDisplayAgreementCountModel() { }
            /// <summary>
            /// 客户内码
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 客户名称
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 协议剩余条数
            /// </summary>
            public string AgreementCount { get; set; }
            /// <summary>
            /// 推送有效协议列表
            /// </summary>
            public DataTable AgreementBillList { get; set; }
        }

        /// <summary>
        /// This class shares its name with the DataTable property above, but nothing here ties the
        /// two together. The table's columns decide the output, not this class.
        /// </summary>
        public class AgreementBillList
        {
            public AgreementBillList() { }
            /// <summary>
            /// 陈列协议ID
            /// </summary>
            public string AgreementBillID { get; set; }
            /// <summary>
            /// 陈列单ID
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 签订时间
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 陈列编号
            /// </summary>
            public string DisplayCode { get; set; }
            /// <summary>
            /// 陈列名称
            /// </summary>
            public string DisplayName { get; set; }
            /// <summary>
            /// 开始时间
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截至时间
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 费用类型
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 按月份次
            /// </summary>
            public string DisplayMonths { get; set; }
            /// <summary>
            /// 每月陈列次数
            /// </summary>
            public string ChargeTimesByMonthly { get; set; }
            /// <summary>
            /// 每月巡查次数
            /// </summary>
            public string InspectionTimesByMonthly { get; set; }
            /// <summary>
            /// 巡查类型
            /// </summary>
            public string InspectionType { get; set; }
            /// <summary>
            /// 已费用次数
            /// </summary>
            public string AlreadyChargeTimes { get; set; }
            /// <summary>
            /// 制单员登录ID
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 制单员登录名
            /// </summary>
            public string CreateLoginName { get; set; }
            /// <summary>
            /// 制单日期
            /// </summary>
            public string CreateTime { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        /// <summary>
        /// Flat row shape: each push type, push name and receiver combination is one row. The
        /// receiver columns are JsonIgnore'd, so clients see receivers only through ReceiverList.
        /// </summary>
        public class GetMessagePushConfigDataOutputDto
        {
            public GetMessagePushConfigDataOutputDto() { }
            /// <summary>
            /// 推送外键
            /// </summary>
            public int SysID { get; set; }

            /// <summary>
            /// 推送类型排序号
            /// </summary>
            public int PushTypeSortNum { get; set; }

            /// <summary>
            /// 推送类型编码（代码）
            /// </summary>
            public string PushType { get; set; }

            /// <summary>
            /// 推送类型名称
            /// </summary>
            public string PushTypeName { get; set; }

            /// <summary>
            /// 推送类型状态
            /// </summary>
            public int PushTypeState { get; set; }

            /// <summary>
            /// 推送名称排序号
            /// </summary>
            public int PushNameSortNum { get; set; }

            /// <summary>
            /// 推送名称编码（代码）
            /// </summary>
            public string PushName { get; set; }

            /// <summary>
            /// 推送名称状态
            /// </summary>
            public int PushNameState { get; set; }

            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 推送到：接收人/手机号
            /// </summary>
            [JsonIgnore]
            public string Receiver { get; set; }

            /// <summary>
            /// 推送到：接收人姓名
            /// </summary>
            [JsonIgnore]
            public string ReceiverName { get; set; }

            /// <summary>
            /// 推送状态
            /// </summary>
            [JsonIgnore]
            public int ReceiverState { get; set; }
            /// <summary>
            /// Carries the serialized receivers in place of the three ignored flat fields. It is
            /// not initialized here, so it is null unless filled.
            /// </summary>
            public List<MessagePushReceiverModel> ReceiverList { get; set; }
        }
        /// <summary>
        /// No explicit values, so the wire numbers are Nothing=0, PushType=1, PushName=2 and
        /// Receiver=3. Inserting a member shifts every value after it.
        /// </summary>
        public enum PushEditTypeEnum
        {
            Nothing,
            PushType,
            PushName,
            Receiver
        }
        /// <summary>
        /// The target of an edit is chosen by EditType. PushName identifies the push name, and
        /// CfgName/CfgValue carry the setting to change.
        /// </summary>
        public class EditMessagePushConfigDataInputDto
        {
            public EditMessagePushConfigDataInputDto()
            {
                // Starting as Nothing means a request that never sets EditType does not match any
                // real edit target.
                EditType = PushEditTypeEnum.Nothing;
                PushName = string.Empty;
                CfgName = string.Empty;
                // Defaults to 0 through DataTypeEnum.Add, which is the same as int's default. It
                // is spelled out so the starting state is visible.
                CfgValue = (int)DataTypeEnum.Add;
            }
            public PushEditTypeEnum EditType { get; set; }
            public string PushName { get; set; }
            public string CfgName { get; set; }
            public int CfgValue { get; set; }
        }
        /// <summary>
        /// Every string starts as an empty string and Receivers starts as an empty list, so the
        /// object can be serialized or appended to straight away without null checks.
        /// </summary>
        public class MessagePushDetailsModel
        {
            public MessagePushDetailsModel()
            {
                PushName = string.Empty;
                PushNameState = (int)DataTypeEnum.Add;
                Explain = string.Empty;
                Comment = string.Empty;

                // Newtonsoft.Json fills an existing list rather than replacing it, so when the
                // JSON omits Receivers the list stays empty instead of null.
                Receivers = new List<MessagePushReceiverModel>();
            }

            /// <summary>
            /// 推送名称排序号
            /// </summary>
            public int PushNameSortNum { get; set; }

            /// <summary>
            /// 推送名称编码（代码）
            /// </summary>
            public string PushName { get; set; }

            /// <summary>
            /// 推送名称状态
            /// </summary>
            public int PushNameState { get; set; }

            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            public List<MessagePushReceiverModel> Receivers { get; set; }
        }
        /// <summary>
        /// Strings start empty and the state starts at 0 (DataTypeEnum.Add), so a new receiver is
        /// non-null in every field.
        /// </summary>
        public class MessagePushReceiverModel
        {
            public MessagePushReceiverModel()
            {
                Receiver = string.Empty;
                ReceiverName = string.Empty;
                ReceiverState = (int)DataTypeEnum.Add;
            }
            /// <summary>
            /// 推送到：接收人/手机号
            /// </summary>
            public string Receiver { get; set; }

            /// <summary>
            /// 推送到：接收人姓名
            /// </summary>
            public string ReceiverName { get; set; }

            /// <summary>
            /// 推送状态
            /// </summary>
            public int ReceiverState { get; set; }
        }
        /// <summary>
        /// TemplateCode is a plain string here. Values from the TemplateCode enum have to be
        /// converted to text by the caller.
        /// </summary>
        public class GeneralSendTemplateMessageModel
        {
            public GeneralSendTemplateMessageModel() { }
            /// <summary>
            /// 模板码
            /// </summary>
            public string TemplateCode { get; set; }
            /// <summary>
            /// JSON格式的模板数据
            /// </summary>
            public string TemplateData { get; set; }
            /// <summary>
            /// 数据库名称
            /// </summary>
            public string DBname { get; set; }
        }
        /// <summary>
        /// Paging defaults come from the shared constants JsonClass.NO and JsonClass.PERNUM, so a
        /// caller that sets neither gets a non-first query with the standard page size.
        /// </summary>
        public class GetPercentageReportInputDto : PubInterModel
        {
            public GetPercentageReportInputDto()
            {
                OpenFirstQuery = JsonClass.NO;
                CountNub = JsonClass.PERNUM;
            }
            /// <summary>
            /// 首次查询 是内部属性
            /// </summary>
            public string OpenFirstQuery { get; set; }
            /// <summary>
            /// APP登录ID(界面员工工号)
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 经营门店ID
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 员工RecID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截至日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 排序参数
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序类型
            /// </summary>
            public string SortType { get; set; }
            /// <summary>
            /// 每页条数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 提成报表查询参数：来源（1 记下门店请求）、页码、每页行数、员工编码、日期范围、门店
            /// </summary>
            public string source { get; set; }
            public string page { get; set; }
            public string rows { get; set; }
            public string emp_code { get; set; }
            public string date_from { get; set; }
            public string date_to { get; set; }
            public string branch_no { get; set; }
        }
        /// <summary>
        /// Totals are strings that start at JsonClass.ZERO and the body starts as an empty list, so
        /// an empty report still serializes with zero totals and [] rows instead of nulls.
        /// </summary>
        public class GetWorkerPercentageReportOutputDto
        {
            public GetWorkerPercentageReportOutputDto()
            {
                SaleTotal = JsonClass.ZERO;
                DispatchTotal = JsonClass.ZERO;
                DischargerTotal = JsonClass.ZERO;
                SumTotal = JsonClass.ZERO;
                BodyList = new List<WorkerPercentageReport>();
            }
            /// <summary>
            /// 销售人员参与提成总计
            /// </summary>
            public string SaleTotal { get; set; }
            /// <summary>
            /// 送货员参与提成总计
            /// </summary>
            public string DispatchTotal { get; set; }
            /// <summary>
            /// 搬运工参与提成总计
            /// </summary>
            public string DischargerTotal { get; set; }
            /// <summary>
            /// 参与者提成汇总计
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 明细行
            /// </summary>
            public List<WorkerPercentageReport> BodyList { get; set; }
            /// <summary>
            /// 每位员工一行
            /// </summary>
            public List<WorkerPercentageReport> details { get; set; } = new List<WorkerPercentageReport>();
            public string hyhfl_money_total { get; set; }
            public string other_money_total { get; set; }
            public string tj_money_total { get; set; }
            public string xfl_percentage { get; set; }
        }
        /// <summary>
        /// Each row starts with zero totals and empty strings, so a person with no activity
        /// serializes as zeros rather than null.
        /// </summary>
        public class WorkerPercentageReport
        {
            public WorkerPercentageReport()
            {
                UserID = string.Empty;
                UserCode = string.Empty;
                UserName = string.Empty;
                SaleTotal = JsonClass.ZERO;
                DispatchTotal = JsonClass.ZERO;
                DischargerTotal = JsonClass.ZERO;
                SumTotal = JsonClass.ZERO;
                Comment = string.Empty;
            }
            /// <summary>
            /// 人员ID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 人员内码
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 人员名称
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 销售参与提成总额
            /// </summary>
            public string SaleTotal { get; set; }
            /// <summary>
            /// 送货参与提成总额
            /// </summary>
            public string DispatchTotal { get; set; }
            /// <summary>
            /// 搬运参与提成总额
            /// </summary>
            public string DischargerTotal { get; set; }
            /// <summary>
            /// 参与总额
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 备用
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 员工编码、姓名及其成本、零售提成
            /// </summary>
            public string id { get; set; }
            public string worker_name { get; set; }
            public string cost_money_total { get; set; }
            public string cost_percentage { get; set; }
            public string xfl_money_total { get; set; }
            public string xfl_percentage { get; set; }
            public string other_money_total { get; set; }
        }
        /// <summary>
        /// 查询提成规则详细返回参数
        /// </summary>
        public class GetPercentageRuleDetailModel
        {
            public GetPercentageRuleDetailModel()
            {
                // Non-string members such as PercentageType, UnitRate, MustCollection and the
                // decimal fields are not set here and start at their type defaults (0 or false).
                RowId = 0;
                UserID = string.Empty;
                UserCode = string.Empty;
                UserName = string.Empty;
                PTypeRecID = string.Empty;
                PercentageBillID = string.Empty;
                PercentageName = string.Empty;
                PercentageCode = string.Empty;
            }
            /// <summary>
            /// 行号
            /// </summary>
            public int RowId { get; set; }
            /// <summary>
            /// 人员RECID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 人员内码
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 人员名称
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 提成单ID
            /// </summary>
            public string PercentageBillID { get; set; }
            /// <summary>
            /// 提成名称
            /// </summary>
            public string PercentageName { get; set; }
            /// <summary>
            /// 提成编码
            /// </summary>
            public string PercentageCode { get; set; }
            /// <summary>
            /// 提成类型
            /// </summary>
            public int PercentageType { get; set; }
            /// <summary>
            /// 商品RECID
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 统一商品编码
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 父商品商品编码
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string Standard { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 单位系数
            /// </summary>
            public decimal UnitRate { get; set; }
            /// <summary>
            /// 单位名称
            /// </summary>
            public string UnitName { get; set; }
            /// <summary>
            /// 必须收款
            /// </summary>
            public bool MustCollection { get; set; }
            /// <summary>
            /// 提成方式
            /// </summary>
            public string PercentageWay { get; set; }
            /// <summary>
            /// 默认提成方式
            /// </summary>
            public string DefPercentageWay { get; set; }
            /// <summary>
            /// 间距
            /// </summary>
            public string Interval { get; set; }
            /// <summary>
            /// 按合计销售或返销离零元提成比例
            /// </summary>
            public decimal SalePercentageTotalRatio { get; set; }
            /// <summary>
            /// 默认按合计销售或返销离零元提成比例
            /// </summary>
            public string DefSalePercentageTotalRatio { get; set; }
            /// <summary>
            /// 按合计返销离零元提成比例
            /// </summary>
            public decimal BackPercentageTotalRatio { get; set; }
            /// <summary>
            /// 默认按合计返销离零元提成比例
            /// </summary>
            public string DefBackPercentageTotalRatio { get; set; }
            /// <summary>
            /// 成本类型
            /// </summary>
            public string CostType { get; set; }
            /// <summary>
            /// 净销额提成比例
            /// </summary>
            public decimal NetSalePercentage { get; set; }
            /// <summary>
            /// 销售提成比例
            /// </summary>
            public decimal SalePercentage { get; set; }
            /// <summary>
            /// 返销提成比例
            /// </summary>
            public decimal BackPercentage { get; set; }
            /// <summary>
            /// 按净销售计提成数量
            /// </summary>
            public decimal NetSaleQty { get; set; }
            /// <summary>
            /// 默认按净销售计提成数量
            /// </summary>
            public string DefNetSaleQty { get; set; }
            /// <summary>
            /// 按销售计提成数量
            /// </summary>
            public decimal SaleQty { get; set; }
            /// <summary>
            /// 默认按销售计提成数量
            /// </summary>
            public string DefSaleQty { get; set; }
            /// <summary>
            /// 按返销计提成数量
            /// </summary>
            public decimal BackQty { get; set; }
            /// <summary>
            /// 默认按返销计提成数量
            /// </summary>
            public string DefBackQty { get; set; }
            /// <summary>
            /// 按净销售计提成总额
            /// </summary>
            public decimal NetSaleTotal { get; set; }
            /// <summary>
            /// 按销售计提成总额
            /// </summary>
            public decimal SaleTotal { get; set; }
            /// <summary>
            /// 按返销计提成总额
            /// </summary>
            public decimal BackTotal { get; set; }
            /// <summary>
            /// 净销额毛利提成额
            /// </summary>
            public decimal NetSaleMarginTotal { get; set; }
            /// <summary>
            /// 销售毛利提成额
            /// </summary>
            public decimal SaleMarginTotal { get; set; }
            /// <summary>
            /// 返销毛利提成额
            /// </summary>
            public decimal BackMarginTotal { get; set; }
        }

        #region App更新  2020-08-03
        /// <summary>
        /// 提成金额汇总/提成数量汇总查询  2020-07-31
        /// </summary>
        public class GetDispatchPerformanceReportModel : PubInterModel
        {
            public GetDispatchPerformanceReportModel() { }
            /// <summary>
            /// 经营门店内码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截至日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 员工内码
            /// </summary>
            public string DeliveryUserID { get; set; }
            /// <summary>
            /// 排序参数
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序类型
            /// </summary>
            public string SortType { get; set; }
            /// <summary>
            /// 每页条数
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion
        /// <summary>
        /// 获取模块信息
        /// </summary>
        public class GetModularityInfoModel : PubInterModel
        {
            public GetModularityInfoModel() { }
            /// <summary>
            /// 模块类型
            /// </summary>
            public string ModularityType { get; set; }
        }
        /// <summary>
        /// 获取单据基础信息权限请求类
        /// </summary>
        public class GetGraspBillBaseInfoPermissionReqModel : PubInterModel
        {
            public GetGraspBillBaseInfoPermissionReqModel() { }
            /// <summary>
            /// APP登录ID(界面员工工号)
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 经营门店ID
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID 
            /// </summary>
            public string BillID { get; set; }
        }
        /// <summary>
        /// 获取服务器端数据请求类
        /// </summary>
        public class GetServerDataModel : PubInterModel
        {
            public GetServerDataModel() { }
            /// <summary>
            /// APP登录ID(界面员工工号)
            /// </summary>
            public string GraspUserID { get; set; }
        }
        /// <summary>
        /// 巡查商品单据上报单据类
        /// </summary>
        public class SubmitCheckBaseInfoList
        {
            public SubmitCheckBaseInfoList() { }
            /// <summary>
            /// 是否检验基础资料
            /// </summary>
            public string CheckBaseInfo { get; set; }
            /// <summary>
            /// 基础资料内码
            /// </summary>
            public string BaseInfoRecID { get; set; }
            /// <summary>
            /// 基础资料编码
            /// </summary>
            public string BaseInfoCode { get; set; }
            /// <summary>
            /// 基础资料名称
            /// </summary>
            public string BaseInfoName { get; set; }
            /// <summary>
            /// 异常处理
            /// </summary>
            public string BaseInfoException { get; set; }
        }
        /// <summary>
        /// 异常处理
        /// </summary>
        public enum SubmitCheckBaseInfoExceptionEnum
        {
            Stop,
            Delete,
        }
        /// <summary>
        /// 巡查
        /// 基础资料类型
        /// </summary>
        public enum SubmitCheckBaseInfoEnum
        {
            BType,
            PType,
            GroupPType
        }
        /// <summary>
        /// 获取移动端登录设备信息的请求
        /// </summary>
        public partial class GetLoginInfoModel : PubInterModel
        {
            public GetLoginInfoModel() { }
            /// <summary>
            /// 用户登录名(界面员工工号)
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 手机类型 Android IOS Windows
            /// </summary>
            public string PhoneType { get; set; }
            /// <summary>
            /// 手机号
            /// </summary>
            public string PhoneTel { get; set; }
            /// <summary>
            /// IMEI
            /// </summary>
            public string Imei { get; set; }
            /// <summary>
            /// 首次查询
            /// </summary>
            public string OpenFirstQuery { get; set; }
            /// <summary>
            /// 每页条置
            /// </summary>
            public string CountNub { get; set; }
        }
        /// <summary>
        /// 获取移动端登录设备信息的返回
        /// </summary>
        public class GetLoginInfoBackModel
        {
            public GetLoginInfoBackModel() { }
            /// <summary>
            /// 用户注册RecID
            /// </summary>
            public string GuID { get; set; }
            /// <summary>
            /// IMEI
            /// </summary>
            public string Imei { get; set; }
            /// <summary>
            /// 用户登录ID
            /// </summary>
            public string LoginID { get; set; }
            /// <summary>
            /// 用户登录名
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 用户姓名
            /// </summary>
            public string UsePeople { get; set; }
            /// <summary>
            /// 手机类型 Android IOS Windows
            /// </summary>
            public string PhoneType { get; set; }
            /// <summary>
            /// 手机号
            /// </summary>
            public string PhoneTel { get; set; }
            /// <summary>
            /// 登录日期
            /// </summary>
            public string LoginDate { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string State { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        /// <summary>
        /// 移动端解除绑定登录设备信息的请求
        /// </summary>
        public partial class UnbindLoginInfoModel : PubInterModel
        {
            public UnbindLoginInfoModel() { }
            /// <summary>
            /// IMEI
            /// </summary>
            public string Imei { get; set; }
        }
        /// <summary>
        /// 改变移动端登录设备状态的请求模型类
        /// </summary>
        public partial class ChangeLoginInfoStateModel : PubInterModel
        {
            public ChangeLoginInfoStateModel() { }
            /// <summary>
            /// IMEI
            /// </summary>
            public string Imei { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string State { get; set; }
        }
        /// <summary>
        /// 提交商品单据基础信息校检请求
        /// </summary>
        public class SubmitBaseInfoVerifyModel : PubInterModel
        {
            public SubmitBaseInfoVerifyModel() { }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillTag { get; set; }
            /// <summary>
            /// 巡查商品单据上报单据类
            /// </summary>
            public List<SubmitCheckBaseInfoList> SubmitCheckBaseInfoList { get; set; }

        }
        /// <summary>
        /// 登录校检请求
        /// </summary>
        public class GetZTDataByLoginUserModel
        {

            public string CodeWord { get; set; } = "";
            public string DeviceID { get; set; } = "";

            public GetZTDataByLoginUserModel() { }
            /// <summary>
            /// 登录名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 密码
            /// </summary>
            public string PassWord { get; set; }
        }
        /// <summary>
        /// 登录校检实体
        /// </summary>
        public class UserAutoLoginVerifyModel
        {
            public UserAutoLoginVerifyModel() { }
            /// <summary>
            /// 链接语句 
            /// </summary>
            public string ConnectionKey { get; set; }
            /// <summary>
            /// 渠道用户编码
            /// </summary>
            public string CodeWord { get; set; }
            /// <summary>
            /// 账套编码
            /// </summary>
            public string ZTCode { get; set; }
            /// <summary>
            /// 数据库名称
            /// </summary>
            public string DBName { get; set; }
            /// <summary>
            /// IMEI
            /// </summary>
            public string DeviceID { get; set; }
            /// <summary>
            /// 登录ID
            /// </summary>
            public string LoginID { get; set; }
            /// <summary>
            /// 登录名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 密码
            /// </summary>
            public string PassWord { get; set; }
        }
        #region 平台单据删除相关  2020-12-18
        /// <summary>
        /// 平台单据删除请求类
        /// </summary>
        public class GraspBillDeleteModel : PubInterModel
        {
            public GraspBillDeleteModel() { }
            /// <summary>
            /// APP登录ID(界面员工工号)
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }
        #endregion

        #region 更新/保存引入商品设置  2021-04-09
        /// <summary>
        /// 更新/保存 引入商品设置
        /// </summary>
        public class SubmintAppUserConfigSyncRenewalModel : PubInterModel
        {
            public SubmintAppUserConfigSyncRenewalModel() { }
            /// <summary>
            /// 更新模式 0 更新单用户配置 1更新公用参数中配置
            /// </summary>
            public string DataMode { get; set; }
            /// <summary>
            /// IxverixMaxTime 时间戳
            /// </summary>
            public string IxverixMaxTime { get; set; }
            /// <summary>
            /// 修改集合
            /// </summary>
            public List<AppModifyList> AppModifyList { get; set; }
        }
        public class AppModifyList
        {
            public AppModifyList() { }
            /// <summary>
            /// 配置编码
            /// </summary>
            public string ConfigKey { get; set; }
            /// <summary>
            /// 配置值
            /// </summary>
            public string ConfigValue { get; set; }
            /// <summary>
            /// 整行时间戳
            /// </summary>
            public string IxverixMaxTime { get; set; }
        }
        #endregion

        #region 批量分配商品  2021-04-15
        /// <summary>
        /// 批量分配商品请求类
        /// </summary>
        public class SubmitBillStockOutAutoAssignBatchModel : PubInterModel
        {
            public SubmitBillStockOutAutoAssignBatchModel() { }
            /// <summary>
            /// APP登录ID(界面员工工号)
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据明细数据
            /// </summary>
            public List<BillBodyListModel> BillBodyList { get; set; }
        }

        /// <summary>
        /// 单据明细数据 子类
        /// </summary>
        public class BillBodyListModel
        {
            public BillBodyListModel() { }
            /// <summary>
            /// 仓库内码
            /// </summary>
            public string KTypeRecID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string CargoID { get; set; }
            /// <summary>
            /// 商品内码
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            ///  库位内码
            /// </summary>
            public string KWTypeID { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
        }
        #endregion

        #region 商品主条码获取商品信息  2021-04-15
        /// <summary>
        ///条码和规格参数(JSON)的结构样式   2021-04-16
        /// </summary>
        public class PTypeUnitsModel
        {
            public PTypeUnitsModel() { }
            /// <summary>
            /// 单位名称
            /// </summary>
            public string unitname { get; set; }
            /// <summary>
            /// 单位系数
            /// </summary>
            public double unitrate { get; set; }
            /// <summary>
            /// 零售价
            /// </summary>
            public double retailprice { get; set; }
            /// <summary>
            /// 最低售价
            /// </summary>
            public double minsaleprice { get; set; }
            /// <summary>
            /// 默认价
            /// </summary>
            public double defaultprice { get; set; }
            /// <summary>
            /// 条码
            /// </summary>
            public string barcode { get; set; }
            /// <summary>
            /// 批发价1
            /// </summary>
            public double tradeprice1 { get; set; }
            /// <summary>
            /// 批发价2
            /// </summary>
            public double tradeprice2 { get; set; }
            /// <summary>
            /// 批发价3
            /// </summary>
            public double tradeprice3 { get; set; }
            /// <summary>
            /// 批发价4
            /// </summary>
            public double tradeprice4 { get; set; }
            /// <summary>
            /// 批发价5
            /// </summary>
            public double tradeprice5 { get; set; }
            /// <summary>
            /// 批发价6
            /// </summary>
            public double tradeprice6 { get; set; }
            /// <summary>
            /// 批发价7
            /// </summary>
            public double tradeprice7 { get; set; }
            /// <summary>
            /// 批发价8
            /// </summary>
            public double tradeprice8 { get; set; }
            /// <summary>
            /// 批发价9
            /// </summary>
            public double tradeprice9 { get; set; }
            /// <summary>
            /// 批发价10
            /// </summary>
            public double tradeprice10 { get; set; }
            /// <summary>
            /// 批发价11
            /// </summary>
            public double tradeprice11 { get; set; }
            /// <summary>
            /// 批发价12
            /// </summary>
            public double tradeprice12 { get; set; }
            /// <summary>
            /// 批发价13
            /// </summary>
            public double tradeprice13 { get; set; }
            /// <summary>
            /// 批发价14
            /// </summary>
            public double tradeprice14 { get; set; }
            /// <summary>
            /// 批发价15
            /// </summary>
            public double tradeprice15 { get; set; }
        }
        /// <summary>
        /// 主条码获取商品信息的请求参数
        /// </summary>
        public class GetPTypeByBarCodeObject : PubInterModel
        {
            public GetPTypeByBarCodeObject() { }
            /// <summary>
            /// 附带规格 是返回带规格的信息 (Y/N)
            /// </summary>
            public string SearchMode { get; set; }
            /// <summary>
            /// 条码
            /// </summary>
            public string BarCode { get; set; }
            /// <summary>
            /// 每页条置
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 新增 价格变迁报表的请求数据类   2021-04-16
        /// <summary>
        ///  price_track_report 价格变迁报表的请求数据类
        /// </summary>
        public class GetPriceTrackReportObject : PubInterModel
        {
            public GetPriceTrackReportObject() { }
            /// <summary>
            /// 经营门店内码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 购方往来单位内码
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 商品内码
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 每页条置
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 用户注册保存默认资料设置 2021-05-06
        public class SubmitUserBaseDefaultSaveModel : PubInterModel
        {
            public SubmitUserBaseDefaultSaveModel() { }
            /// <summary>
            /// 默认经营门店内码
            /// </summary>
            public string DefSTypeRecID { get; set; }
            /// <summary>
            /// 默认经营部门内码
            /// </summary>
            public string DefKTypeRecIDOut { get; set; }
            /// <summary>
            /// 默认入库仓库内码
            /// </summary>
            public string DefKTypeRecIDIn { get; set; }
            /// <summary>
            /// 默认物流公司内码
            /// </summary>
            public string DefDTypeRecID { get; set; }
            /// <summary>
            /// 默认验收人内码
            /// </summary>
            public string DefETypeRecID { get; set; }
            /// <summary>
            /// 默认交款人内码
            /// </summary>
            public string DefATypeRecID { get; set; }
            /// <summary>
            /// 默认交款人是否走对公科目
            /// </summary>
            public string DefATypeIsGraspPay { get; set; }
            /// <summary>
            /// 默认交款人走对公科目的科目内码
            /// </summary>
            public string DefATypePayAccountID { get; set; }
        }
        #endregion

        /// <summary>
        /// Implicit values BillBeReviewed=0, BillUsed=1 and BillOver=2 match the first three
        /// members of Submit_AllBillStatusCheckEnum.
        /// </summary>
        public enum EditBillStatusCheckEnum
        {
            //单据过账
            BillBeReviewed,         //单据被审核
            BillUsed,              //单据已被使用
            BillOver               //单据已结案
        }
        

        /// <summary>
        /// 平台单据状态校验上游单据状态   2021-06-17
        /// </summary>
        public enum Submit_AllBillStatusCheckEnum
        {
            //单据过账与作废、删除互斥
            BillBeReviewed,         //单据被审核
            BillUsed,              //单据已被使用
            BillOver,               //单据已结案

            //单据状态控制，检验来源单据状态
            SourceBillOver,         //来源单据已结案
            SourceBillDeleted,      //来源单据已删除
            SourceBillReviewBack,   //来源单据被反审核
            SourceBillRejection,     //来源单据已被退回
            SourceBillinvalid,      //来源单据已作废

            SourceBillBodyOver,     //来源明细行已关闭            
            SourceBillBodyDeleted,  //来源明细行已删除
        }
        /// <summary>
        /// 平台单据状态校验上游单据主表状态   2021-06-30
        /// </summary>
        public enum Submit_CallBillStatusCheckEnum
        {
            //来源单据已结案,来源单据已删除,来源单据被反审核,来源单据已被退回,来源单据已作废
            SourceBillOver,         //来源单据已结案
            SourceBillDeleted,      //来源单据已删除
            SourceBillReviewBack,   //来源单据被反审核
            SourceBillRejection,     //来源单据已被退回
            SourceBillinvalid,      //来源单据已作废
        }

        /// <summary>
        /// 平台单据状态校验上游单据明细行状态   2021-06-30
        /// </summary>
        public enum Submit_CallBillBodyStatusCheckEnum
        {
            SourceBillBodyOver,     //来源明细行已关闭          
            SourceBillBodyDeleted,  //来源明细行已删除
        }
        /// <summary>
        /// Implicit numbering from 0. If the member names are used as template codes, renaming a
        /// member changes the code that is sent.
        /// </summary>
        public enum TemplateCode
        {
            UserBind,      // 门户用户绑定验证码
            BusinessProfile, // 企业简介短信发送
            KHTPlaceAnOrder, // 客户通下单短信
            KHTCancelAnOrder // 客户通取消订单

        }

        #region 控制参数，存储过程参数传值标志   2022-07-27
        /// <summary>
        /// Members carry implicit values 0 to 12 in declaration order. The number is what a
        /// parameter would carry, so only append new members at the end.
        /// </summary>
        public enum ControlItemEnum
        {
            /// <summary>
            /// 允许负库存
            /// </summary>
            VirtualInventoryNegativeControl,
            /// <summary>
            /// 允许负库存（真实库存）
            /// </summary>
            InventoryNegativeCheck,
            /// <summary>
            /// 超最高采购价检查
            /// </summary>
            TopBuyPriceCheck,
            /// <summary>
            /// 低于调拨价检查
            /// </summary>
            LowSalePriceCheck, 
            /// <summary>
            /// 售价低于最低进价
            /// </summary>
            SaleBelowRecBuyPriceCheck, 
            /// <summary>
            /// 售价低于成本价
            /// </summary>
            SaleBelowCostPriceCheck,
            /// <summary>
            /// 采购价/采购价含税非正常值检查
            /// </summary>
            BuyCostPriceAbnormalCheck, 
            /// <summary>
            /// 销售价/销售价含税非正常值检查
            /// </summary>
            SaleCostPriceAbnormalCheck, 
            /// <summary>
            /// 开启销售商品零售价为0检查
            /// </summary>
            SaleAllowZeroPriceCheck,
            /// <summary>
            /// 开启采购商品采购价为0检查
            /// </summary>
            BuyAllowZeroPriceCheck, 
            /// <summary>
            /// 开启单据商品金额为0检查
            /// </summary>
            BillAllowZeroPriceCheck,
            /// <summary>
            /// 开启出库单/销售单成本为0检查
            /// </summary>
            BillOutZeroCostPriceCheck,
            /// <summary>
            /// 换货配货超出订货检查/报损/组装/拆卸 超出库存控制
            /// </summary>
            SaleExchangeTotalAllowExceedCheck


        }
        
        /// <summary>
        /// CheckMsgWarn=0, CheckStrictControl=1 and CheckAppInputSubmit=2. The last one is only a
        /// flag with no detailed value attached.
        /// </summary>
        public enum ControlWay
        {
            CheckMsgWarn,//检测并提示
            CheckStrictControl,//严格控制
            CheckAppInputSubmit//App输入控制(此项参数只提供标志，不需要细化传值)
        }
        #endregion

    }
}
