using static Model.JsonClass;

namespace Model
{
    /// <summary>
    /// 手机端请求：设备（Mac）、授权（Lic）、账套（DatabaseApp）、用户
    /// </summary>
    public class DeviceRootObject
    {
        /// <summary>
        /// Mac and Lic match the pair that JsonCommon.VerificationRoot compares against
        /// Authorizations. A Mac that is absent or empty is rejected there.
        /// </summary>
        public string Mac { get; set; }
        public string Lic { get; set; }
        public string DatabaseApp { get; set; }
        public string UserCode { get; set; }
    }

    /// <summary>
    /// A login also carries Mac, Lic, DatabaseApp and UserCode through the base class.
    /// </summary>
    public class LoginRootObject : DeviceRootObject
    {
        public string PassWord { get; set; }
    }

    /// <summary>
    /// The old password (PassWord) and the new one travel in the same request.
    /// </summary>
    public class LogUpdatePwdRootObject : LoginRootObject
    {
        public string NewPassWord { get; set; }
    }

    /// <summary>
    /// 推送设备绑定
    /// </summary>
    public class PigeonRootObject : DeviceRootObject
    {
        public string PhoneType { get; set; }
        public string RegistrationId { get; set; }
        /// <summary>
        /// PigeonType is an int, so a request that omits it deserializes as 0.
        /// </summary>
        public int PigeonType { get; set; }
    }

    public class GetCostReportRootObject : DeviceRootObject
    {
    }

    public class PTypeRootObject : DeviceRootObject
    {
    }

    /// <summary>
    /// 我的客户网
    /// </summary>
    public class MyCustomerNetworkRootObject : DeviceRootObject
    {
        /// <summary>
        /// The coordinates are strings. Parsing them and checking their range is left to the
        /// reader.
        /// </summary>
        public string Lat { get; set; }
        public string Lng { get; set; }
        public string SName { get; set; }
        public string SBrand { get; set; }
        public string SCode { get; set; }
        public string SDescribe { get; set; }
        public string SIDCard { get; set; }
        public string SPhone { get; set; }
        public string SStanding { get; set; }
    }

    /// <summary>
    /// This derives from PubInterModel, not DeviceRootObject, so it has no Mac or Lic of its own.
    /// </summary>
    public class GetSaleTopDataListRootObject : PubInterModel
    {
    }

    /// <summary>
    /// 拜访统计
    /// </summary>
    public class BaiFangCountRootObject
    {
        /// <summary>
        /// This has no base class, so it carries no device or login fields. All criteria, dates
        /// included, are plain strings.
        /// </summary>
        public string EmployeeName { get; set; }
        public string DateStart { get; set; }
        public string DateEnd { get; set; }
        public string BType { get; set; }
        public string VDate { get; set; }
    }

    /// <summary>
    /// 报表请求：EmployeeName 为登录手机号
    /// </summary>
    public class EmployeeReportObject : PubInterModel
    {
        public string EmployeeName { get; set; }
    }

    /// <summary>
    /// These subclasses add no members. Only the type tells one report request from another.
    /// </summary>
    public class GetBTypeAPTotalReportRootObject : EmployeeReportObject
    {
    }

    public class GetBTypeAPTotalLinearReportRootObject : EmployeeReportObject
    {
    }

    public class GetReceivableListReportRootObject : EmployeeReportObject
    {
    }

    public class GetPTypeSaleReportRootObject : EmployeeReportObject
    {
    }

    public class GetEmployeeSaleReportRootObject : EmployeeReportObject
    {
    }

    public class GetSaleDetailReportRootObject : EmployeeReportObject
    {
    }

    public class GetPTypeHistorySaleReportObject : EmployeeReportObject
    {
    }

    /// <summary>
    /// 带登录令牌的请求：LoginToken 用户令牌，LXR 当前登录人编号
    /// </summary>
    public class LoginTokenObject : PubInterModel
    {
        public string LoginToken { get; set; }
        public string LXR { get; set; }
    }

    /// <summary>
    /// 版本检测：adt.SysType 终端类型
    /// </summary>
    public class TestVersionOfETypeObject : LoginTokenObject
    {
        /// <summary>
        /// If adt is absent, it stays null, and reading adt.SysType throws NullReferenceException.
        /// </summary>
        public SysTypeEntity adt { get; set; }

        public class SysTypeEntity
        {
            public string SysType { get; set; }
        }
    }

    /// <summary>
    /// 业务员客户拜访数据：ProcessId 流程编号
    /// </summary>
    public class GetEmpVisitDataRootObject : LoginTokenObject
    {
        public string ProcessId { get; set; }
    }

    /// <summary>
    /// 拜访详情
    /// </summary>
    public class BaiFangRootObject : LoginTokenObject
    {
        /// <summary>
        /// AddEntity is null when the key is absent. Check it before reading the visit fields.
        /// </summary>
        public BaiFangEntity AddEntity { get; set; }

        public class BaiFangEntity
        {
            public string CusID { get; set; }
            public string BP_VI_ID { get; set; }
            public string DateTime { get; set; }
            public string SDC_ID { get; set; }
            public string WF_STATUS { get; set; }
        }
    }

    /// <summary>
    /// 今日需拜访的客户列表
    /// </summary>
    public class GetBTypeVisitListRootObject : LoginTokenObject
    {
        public TabInfoEntity TabInfo { get; set; }
        public CustomerEntity AddEntity { get; set; }

        public class TabInfoEntity
        {
            /// <summary>
            /// Unlike the string paging fields elsewhere, these are ints. If absent, both default
            /// to 0.
            /// </summary>
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
        }

        public class CustomerEntity
        {
            public string cus_name { get; set; }
            public string Province { get; set; }
            public string City { get; set; }
            public string phase { get; set; }
            public string street_id { get; set; }
        }
    }

    /// <summary>
    /// 无法拜访签到（跳店）
    /// </summary>
    public class VisitNotSign : LoginTokenObject
    {
    }

    /// <summary>
    /// 带操作员令牌的请求：Username 操作员，Token 登录票据
    /// </summary>
    public class TokenObject : PubInterModel
    {
        /// <summary>
        /// This family authenticates with Username and Token, not with the Mac and Lic pair.
        /// </summary>
        public string Username { get; set; }
        public string Token { get; set; }
    }

    public class GetPhotoListObject : TokenObject
    {
    }

    /// <summary>
    /// 轨迹里程、业务行程合计
    /// </summary>
    public class GetSignTotalDataObject : TokenObject
    {
        public string DateValue { get; set; }
        public string DateEndValue { get; set; }
        public string EmployeeIdValue { get; set; }
        public string DepartmentValue { get; set; }
        public string PageSelect { get; set; }
    }

    /// <summary>
    /// 文档分类
    /// </summary>
    public class GetDocumentClass : TokenObject
    {
        public string AccessType { get; set; }
        public string AccessContent { get; set; }
        public string SortType { get; set; }
    }

    /// <summary>
    /// 单据的单个附件
    /// </summary>
    public class GraspBillFile : TokenObject
    {
        public string ResId { get; set; }
        /// <summary>
        /// 模块号，补足 5 位
        /// </summary>
        public string ResModId { get; set; }
        /// <summary>
        /// FilePath and FileName are separate. Joining them is left to the reader.
        /// </summary>
        public string FileCode { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
    }

    /// <summary>
    /// 照片评论
    /// </summary>
    public class PhotoReply : TokenObject
    {
        public string UpImageID { get; set; }
        public string ReplyContext { get; set; }
        public string ReplyUserID { get; set; }
        public string EquipmentIMEI { get; set; }
    }

    public class PhotoReplyList : TokenObject
    {
        public string UpImageID { get; set; }
        public string PageSelect { get; set; }
    }

    public class GetDateTime : TokenObject
    {
    }

    /// <summary>
    /// 小程序在线获取权限
    /// </summary>
    public class UserLimits : TokenObject
    {
        public string OpId { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// 小程序基础资料请求：Table1 公司与用户，Table2 条件
    /// </summary>
    public class PBSGetObject
    {
        /// <summary>
        /// Either table may be null if its key is missing from the request.
        /// </summary>
        public PBSTable1 Table1 { get; set; }
        public PBSTable2 Table2 { get; set; }

        public class PBSTable1
        {
            public string CompanyNo { get; set; }
            public string UserID { get; set; }
            public string Sign { get; set; }
            public string OtherID { get; set; }
        }

        public class PBSTable2
        {
            public string BillDate { get; set; }
            public string VSTypeIDs { get; set; }
        }
    }

    /// <summary>
    /// 提示与代码
    /// </summary>
    public class ReturnInfo
    {
        /// <summary>
        /// Argument order is message first, then code. That is the reverse of
        /// JsonCommon.GetJson(code, data, msg).
        /// </summary>
        public ReturnInfo(string msg, string code)
        {
            Msg = msg;
            Code = code;
        }

        public string Msg { get; set; }
        public string Code { get; set; }
    }

    public class ServerTime
    {
        /// <summary>
        /// The JSON key is exactly this property name. Renaming it changes the wire format.
        /// </summary>
        public string ServerDateTim { get; set; }
    }

    // 费用单、红冲、应收应付与品牌预收应收

    /// <summary>
    /// 费用申请单的审核明细、图片与撤销
    /// </summary>
    public class GetMbImage_GetMbAuditDetail_SubmitRepealMb : PubInterModel
    {
    }

    public class SubmitAuditMoneyBillModel : PubInterModel
    {
    }

    /// <summary>
    /// 单据红冲：BrbCode 分支机构，BillNo 单号
    /// </summary>
    public class GraspBillRedAccountModel : PubInterModel
    {
        public string BrbCode { get; set; }
        public string BillNo { get; set; }
    }

    /// <summary>
    /// This has no base class. Paging values are strings, unlike the ints in TabInfoEntity.
    /// </summary>
    public class BTypeARAPTotalBalance
    {
        public string BillType { get; set; }
        public string GiveCuID { get; set; }
        public string TakeCuID { get; set; }
        public string PageSize { get; set; }
        public string PageIndex { get; set; }
        public string Brcode { get; set; }
    }

    /// <summary>
    /// 品牌报表：GUID 为请求方的唯一码
    /// </summary>
    public class BTypeBrandYSTotal : PubInterModel
    {
        /// <summary>
        /// The subclasses below inherit GUID and add nothing else.
        /// </summary>
        public string GUID { get; set; }
    }

    public class BTypeBrandYSArApSumTotal : BTypeBrandYSTotal
    {
    }

    public class BTypeBrandYSArApTotalDetail : BTypeBrandYSTotal
    {
    }

    /// <summary>
    /// 验货补录单据列表
    /// </summary>
    public class GetCheckFillBillListObject : PubInterModel
    {
    }
}
