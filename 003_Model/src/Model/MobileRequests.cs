using static Model.JsonClass;

namespace Model
{
    /// <summary>
    /// 手机端请求：设备（Mac）、授权（Lic）、账套（DatabaseApp）、用户
    /// </summary>
    public class DeviceRootObject
    {
        public string Mac { get; set; }
        public string Lic { get; set; }
        public string DatabaseApp { get; set; }
        public string UserCode { get; set; }
    }

    public class LoginRootObject : DeviceRootObject
    {
        public string PassWord { get; set; }
    }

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

    public class GetSaleTopDataListRootObject : PubInterModel
    {
    }

    /// <summary>
    /// 拜访统计
    /// </summary>
    public class BaiFangCountRootObject
    {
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
}
