using System;
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;

namespace BLL.Interface
{
    // 手机端与小程序的业务：各方法执行账套数据库（请求的 DbName；没有请求对象时为站点库）的过程“类名_方法名”，
    // 参数为请求的属性或方法的参数（见 PhoneProcedure）。

    /// <summary>
    /// 客户备忘
    /// </summary>
    public class Belrator_BTypeNoteBLL
    {
        public List<Dictionary<string, object>> InsertBTypeNote(InsertBTypeNoteRootObject model)
        {
            return PhoneProcedure.Rows(PhoneProcedure.RunModel(model.DbName, "Belrator_BTypeNoteBLL_InsertBTypeNote", model));
        }

        /// <summary>
        /// 完成备忘（站点库）
        /// </summary>
        public bool FinishBTypeNote(string ID, string FormID, string DBLogType, string SalesmanID)
        {
            // Runs in the site database with a null DbName, unlike Insert and Look, which use the
            // model's DbName.
            return PhoneProcedure.Ok(PhoneProcedure.Run(null, "Belrator_BTypeNoteBLL_FinishBTypeNote", "ID", ID, "FormID", FormID, "DBLogType", DBLogType, "SalesmanID", SalesmanID));
        }

        public List<Dictionary<string, object>> LookBTypeNote(LookBTypeNoteRootObject model)
        {
            return PhoneProcedure.Rows(PhoneProcedure.RunModel(model.DbName, "Belrator_BTypeNoteBLL_LookBTypeNote", model));
        }
    }

    public partial class SubmitBill
    {
        /// <summary>
        /// 备忘自动提交单据（站点库）
        /// </summary>
        public bool sendcheck(string UserID, string ConformFlag, int Status, string DBLogType, string FormID)
        {
            // Status goes on as an int; the other arguments go as strings.
            return PhoneProcedure.Ok(PhoneProcedure.Run(null, "SubmitBill_sendcheck", "UserID", UserID, "ConformFlag", ConformFlag, "Status", Status, "DBLogType", DBLogType, "FormID", FormID));
        }
    }

    /// <summary>
    /// 签到、轨迹与行程
    /// </summary>
    public class Belrator_UserSignData
    {
        /// <summary>
        /// 里程与行程合计（站点库）
        /// </summary>
        public DataTable GetTotalData(string Username, string Token, string DateValue, string DateEndValue, string EmployeeIdValue, string DepartmentValue, string PageSelect)
        {
            // Arguments go as name, value pairs. Each name must match a parameter of the
            // procedure, and a renamed argument breaks the call.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "Belrator_UserSignData_GetTotalData", "Username", Username, "DateValue", DateValue, "DateEndValue", DateEndValue,
                "EmployeeIdValue", EmployeeIdValue, "DepartmentValue", DepartmentValue, "PageSelect", PageSelect));
        }

        public DataTable GetUserSignLodeList(GetUserSignLodeList model)
        {
            // The procedure name is fixed text. Renaming the C# method leaves the procedure name
            // unchanged.
            return PhoneProcedure.Table("Belrator_UserSignData_GetUserSignLodeList", model);
        }

        public DataTable GetBaiduSignTripBySignType(GetBaiduSignTripBySignType model)
        {
            return PhoneProcedure.Table("Belrator_UserSignData_GetBaiduSignTripBySignType", model);
        }

        public DataTable GetBaiduSignBySignType(GetBaiduSignBySignTypeRootObject model)
        {
            return PhoneProcedure.Table("Belrator_UserSignData_GetBaiduSignBySignType", model);
        }

        public DataTable GetSignDetailBySignID(GetSignDetailBySignID model)
        {
            return PhoneProcedure.Table("Belrator_UserSignData_GetSignDetailBySignID", model);
        }
    }

    /// <summary>
    /// 文档（站点库）
    /// </summary>
    public class GetDocuments
    {
        public DataTable GetDocument(string Username, string Token, string AccessType, string AccessContent, string SortType, string pageSelect)
        {
            // pageSelect is passed lowercase, exactly as written, so the procedure parameter must
            // carry that spelling.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "GetDocuments_GetDocument", "Username", Username, "AccessType", AccessType, "AccessContent", AccessContent,
                "SortType", SortType, "pageSelect", pageSelect));
        }

        public DataTable GetDocumentClass(string Username, string Token, string AccessType, string AccessContent, string SortType)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "GetDocuments_GetDocumentClass", "Username", Username, "AccessType", AccessType, "AccessContent", AccessContent,
                "SortType", SortType));
        }
    }

    public partial class GetGraspBillFiles
    {
        /// <summary>
        /// 单据的单个附件（站点库）
        /// </summary>
        public DataTable GetFile(string Username, string Token, string ResId, string ResModId, string FileCode, string FilePath, string FileName, string FileType)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "GetGraspBillFiles_GetFile", "Username", Username, "ResId", ResId, "ResModId", ResModId, "FileCode", FileCode,
                "FilePath", FilePath, "FileName", FileName, "FileType", FileType));
        }
    }

    /// <summary>
    /// 业务员拍照
    /// </summary>
    public class UploadImage
    {
        public DataTable GetPhotoList(GetPhotoListObject model)
        {
            return PhoneProcedure.Table("UploadImage_GetPhotoList", model);
        }
    }

    /// <summary>
    /// 小程序基础资料（站点库）
    /// </summary>
    public partial class WeChatBaseBll
    {
        /// <summary>
        /// The null DbName means these run in the site database, whatever DbName the model holds.
        /// The procedure is "WeChatBaseBll_" plus method.
        /// </summary>
        private static DataTable Run(string method, PBSGetObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(null, "WeChatBaseBll_" + method, model));
        }

        public DataTable GetUserLimits(string Username, string Token, string OpId, string Password)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "WeChatBaseBll_GetUserLimits", "Username", Username, "OpId", OpId, "Password", Password));
        }

        public DataTable GetWltUser(PBSGetObject model)
        {
            return Run("GetWltUser", model);
        }

        public DataTable GetPtypeList(PBSGetObject model)
        {
            return Run("GetPtypeList", model);
        }

        public DataTable GetStockList(PBSGetObject model)
        {
            return Run("GetStockList", model);
        }

        public DataTable GetBtypeList(PBSGetObject model)
        {
            return Run("GetBtypeList", model);
        }

        public DataTable GetEmployeeList(PBSGetObject model)
        {
            return Run("GetEmployeeList", model);
        }
    }

    /// <summary>
    /// 费用申请单
    /// </summary>
    public partial class MoneyBill : BaseInterfaceBLL
    {
        public DataTable getMbImageList(GetMbImage_GetMbAuditDetail_SubmitRepealMb model)
        {
            return PhoneProcedure.Table("MoneyBill_getMbImageList", model);
        }

        public DataTable getSubmitRepealMoneyBill(GetMbImage_GetMbAuditDetail_SubmitRepealMb model)
        {
            return PhoneProcedure.Table("MoneyBill_getSubmitRepealMoneyBill", model);
        }

        public DataTable SubmitAuditMoneyBill(SubmitAuditMoneyBillModel model)
        {
            return PhoneProcedure.Table("MoneyBill_SubmitAuditMoneyBill", model);
        }
    }

    /// <summary>
    /// 单据红冲
    /// </summary>
    public class GraspBillRedAccount
    {
        public DataTable GetGraspBillRedAccount(GraspBillRedAccountModel model)
        {
            return PhoneProcedure.Table("GraspBillRedAccount_GetGraspBillRedAccount", model);
        }
    }

    public static class BillHelper
    {
        /// <summary>
        /// 带分支机构前缀的单号：已带前缀时原样返回
        /// </summary>
        public static string GetOrderIDNumber(string BrbCode, string BillNo)
        {
            // With BrbCode "A1", "0001" becomes "A10001" and "A10001" comes back as it is. A bill
            // number that merely starts with the same characters is also taken as prefixed. An
            // empty or null BrbCode returns BillNo, even a null one. A null BillNo with a code
            // gives just the code.
            return string.IsNullOrEmpty(BrbCode) || (BillNo ?? "").StartsWith(BrbCode) ? BillNo : BrbCode + BillNo;
        }
    }

    /// <summary>
    /// 客户在线应收应付（站点库）
    /// </summary>
    public static class GetBTypeARAPBalance
    {
        public static DataTable GetBTypeARAPTotalBalance(string BillType, string GiveCuID, string TakeCuID, string PageSize, string PageIndex, string Brcode)
        {
            // PageSize and PageIndex pass through as strings, with no check here.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "GetBTypeARAPBalance_GetBTypeARAPTotalBalance", "BillType", BillType, "GiveCuID", GiveCuID, "TakeCuID", TakeCuID,
                "PageSize", PageSize, "PageIndex", PageIndex, "Brcode", Brcode));
        }
    }

    /// <summary>
    /// 客户品牌预收：余额、汇总、明细；汇总应收
    /// </summary>
    public static class GetBTypeBrandYSArApSumTotalClass
    {
        /// <summary>
        /// The same method name exists in GetBTypeBrandYSArApTotalClass, with a different model.
        /// The class prefix in the procedure name keeps the two apart.
        /// </summary>
        public static DataTable GetBTypeBrandYSBalance(BTypeBrandYSTotal model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApSumTotalClass_GetBTypeBrandYSBalance", model);
        }

        public static DataTable GetBTypeBrandYSArApSum(BTypeBrandYSArApSumTotal model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApSumTotalClass_GetBTypeBrandYSArApSum", model);
        }

        public static DataTable GetBTypeBrandYSArApSumTotalDetail(BTypeBrandYSArApTotalDetail model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApSumTotalClass_GetBTypeBrandYSArApSumTotalDetail", model);
        }

        public static DataTable GetBTypeBrandArApSum(BTypeBrandYSArApSumTotal model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApSumTotalClass_GetBTypeBrandArApSum", model);
        }
    }

    /// <summary>
    /// 客户品牌预收报表；品牌应收报表与明细
    /// </summary>
    public static class GetBTypeBrandYSArApTotalClass
    {
        /// <summary>
        /// Takes the sum model, unlike its namesake in GetBTypeBrandYSArApSumTotalClass.
        /// </summary>
        public static DataTable GetBTypeBrandYSBalance(BTypeBrandYSArApSumTotal model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApTotalClass_GetBTypeBrandYSBalance", model);
        }

        public static DataTable GetBTypeBrandArApSum(BTypeBrandYSArApSumTotal model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApTotalClass_GetBTypeBrandArApSum", model);
        }

        public static DataTable GetBTypeBrandArApSumDetail(BTypeBrandYSArApTotalDetail model)
        {
            return PhoneProcedure.Table("GetBTypeBrandYSArApTotalClass_GetBTypeBrandArApSumDetail", model);
        }
    }

    /// <summary>
    /// 单据查询：验货补录列表、表头、表身、扫码单据列表
    /// </summary>
    public partial class GetBusinessInReport : BaseInterfaceBLL
    {
        public DataTable GetCheckFillBillList(GetCheckFillBillListObject model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetCheckFillBillList", model);
        }

        public DataTable GetBillReportOfBillHead(GetBillReportOfBillHeadObject model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetBillReportOfBillHead", model);
        }

        public DataTable GetBillReportOfBillBody(GetBillReportOfBillBodyObject model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetBillReportOfBillBody", model);
        }

        public DataTable GetBillListByQCode(GetBillListByQCodeModel model)
        {
            return PhoneProcedure.Table("GetBusinessInReport_GetBillListByQCode", model);
        }
    }

    /// <summary>
    /// 收款日报
    /// </summary>
    public partial class GetDaySaleList
    {
        public DataTable GetCollectionTotalSumReport(GetCollectionTotalSumReportObj model)
        {
            return PhoneProcedure.Table("GetDaySaleList_GetCollectionTotalSumReport", model);
        }

        public DataTable GetCollectionTotalDetailReport(GetCollectionTotalSumReportObj model)
        {
            return PhoneProcedure.Table("GetDaySaleList_GetCollectionTotalDetailReport", model);
        }
    }

    /// <summary>
    /// 客户：工作任务跳过原因、借欠商品报表
    /// </summary>
    public class AddBtypeBLL
    {
        public DataTable SubmitWorkBenchUnfinishedReason(SubmitWorkBenchUnfinishedReasonObject model)
        {
            return PhoneProcedure.Table("AddBtypeBLL_SubmitWorkBenchUnfinishedReason", model);
        }

        public DataTable GetBTypeLendPTypeReport(GetBTypeLendPTypeReportObject model)
        {
            return PhoneProcedure.Table("AddBtypeBLL_GetBTypeLendPTypeReport", model);
        }
    }

    /// <summary>
    /// 后台客户配置
    /// </summary>
    public class UpdateWltDatabase
    {
        public DataTable GetBTypeHideConfigDetail(GetBTypeHideConfigDetailModel model)
        {
            return PhoneProcedure.Table("UpdateWltDatabase_GetBTypeHideConfigDetail", model);
        }
    }

    /// <summary>
    /// 功能帮助说明
    /// </summary>
    public class Belrator_FunctionHelpDescriptionBLL
    {
        public DataTable GetFunctionHelpDescription(GetFunctionHelpDescriptionObject model)
        {
            return PhoneProcedure.Table("Belrator_FunctionHelpDescriptionBLL_GetFunctionHelpDescription", model);
        }
    }

    public partial class Belrator_UserKaoQin
    {
        public DataTable GetAttendanceTeamList(GetAttendanceTeamListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetAttendanceTeamList", model);
        }

        public DataTable GetAttendanceTeamSetAndTimeList(GetAttendanceTeamSetAndTimeListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetAttendanceTeamSetAndTimeList", model);
        }

        public DataTable GetAttendanceAuditVehicleList(GetAttendanceAuditVehicleListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetAttendanceAuditVehicleList", model);
        }

        public DataTable GetMoneyTypeList(GetMoneyTypeListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetMoneyTypeList", model);
        }

        public DataTable GetMoneyTypeAuditUserList(GetMoneyTypeAuditUserListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetMoneyTypeAuditUserList", model);
        }

        public DataTable GetAttendanceAuditTypeList(GetAttendanceAuditTypeListModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetAttendanceAuditTypeList", model);
        }

        public DataTable GetAttendanceAuditTypeSet(GetAttendanceAuditTypeSetModel model)
        {
            return PhoneProcedure.Table("Belrator_UserKaoQin_GetAttendanceAuditTypeSet", model);
        }
    }

    public partial class Belrator_EmBaiCusPlann
    {
        public DataTable GetCustomerVisitReportByUser(GetCustomerVisitReportModel model)
        {
            return PhoneProcedure.Table("Belrator_EmBaiCusPlann_GetCustomerVisitReportByUser", model);
        }

        public DataTable GetCustomerVisitReportByBType(GetCustomerVisitReportModel model)
        {
            return PhoneProcedure.Table("Belrator_EmBaiCusPlann_GetCustomerVisitReportByBType", model);
        }
    }

    public partial class LogHelper
    {
        private readonly string logName;

        private LogHelper(string logName)
        {
            this.logName = logName;
        }

        /// <summary>
        /// 名为 logName 的日志
        /// </summary>
        public static LogHelper GetInstanceByLogName(string logName)
        {
            // Each call makes a new instance; instances with the same name are not shared.
            return new LogHelper(logName);
        }

        public void Write(string message, Exception ex)
        {
            // ex is joined through ToString, so the message and the stack trace land in the one
            // log entry. A null ex adds nothing after the last separator.
            Error(logName + "：" + message + "：" + ex);
        }
    }

    public partial class Common
    {
        public static class AESJZH
        {
            /// <summary>
            /// 过滤注入字符：引号、尖括号、分号和注释符
            /// </summary>
            public static string XssFilterzifu(object sender, string value)
            {
                // Null and empty values come back unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    return value;
                }
                // Tokens are removed one after another, so removing one can join its neighbours
                // into a later token. "a-'-b" loses the quote to give "a--b", and then "--" goes,
                // leaving "ab". With "--" earlier in the list the result would stay "a--b". Each
                // Replace runs once, so "---" becomes "-".
                foreach (string bad in new[] { "'", "\"", "<", ">", ";", "--" })
                {
                    value = value.Replace(bad, "");
                }
                return value;
            }
        }
    }
}
