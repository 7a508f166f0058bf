using System.Data;
using Model.WebSiteInterface;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机端接口的数据访问对象：由账套数据库名，或由带账套信息的请求 JSON（DbName、EditionName 等）得到。
    /// 每个方法执行账套数据库中的存储过程“BasePhoneInterface_方法名”（见 PhoneProcedure）。
    /// </summary>
    public class BasePhoneInterface
    {
        public BasePhoneInterface()
        {
        }

        /// <summary>
        /// Only DbName is set. EditionName, ConnectionKey and LoginID stay null.
        /// </summary>
        public BasePhoneInterface(string DbName)
        {
            this.DbName = DbName;
        }

        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string ConnectionKey { get; set; }
        public string LoginID { get; set; }

        #region 开单检查开关
        /// <summary>
        /// Every check switch starts as true for a new instance.
        /// </summary>
        public bool VirtualInventoryNegativeControlBool { get; set; } = true;
        public bool InventoryNegativeCheckBool { get; set; } = true;
        public bool TopBuyPriceCheckBool { get; set; } = true;
        public bool LowSalePriceCheckBool { get; set; } = true;
        public bool SaleBelowRecBuyPriceCheckBool { get; set; } = true;
        public bool SaleBelowCostPriceCheckBool { get; set; } = true;
        public bool BuyCostPriceAbnormalCheckBool { get; set; } = true;
        public bool SaleCostPriceAbnormalCheckBool { get; set; } = true;
        public bool SaleAllowZeroPriceCheckBool { get; set; } = true;
        public bool BuyAllowZeroPriceCheckBool { get; set; } = true;
        public bool BillAllowZeroPriceCheckBool { get; set; } = true;
        public bool BillOutZeroCostPriceCheckBool { get; set; } = true;
        public bool SaleExchangeTotalAllowExceedCheckBool { get; set; } = true;
        #endregion

        /// <summary>
        /// Runs in this instance's DbName, which is null if it was never set.
        /// </summary>
        private DataSet Run(string method, object model, params object[] args)
        {
            return RunIn(DbName, method, model, args);
        }

        /// <summary>
        /// 在调用方指定的账套数据库上执行
        /// </summary>
        private static DataSet RunIn(string DbName, string method, object model, params object[] args)
        {
            // "GetLoginInfo" runs BasePhoneInterface_GetLoginInfo. The model and the extra
            // arguments go to RunModel unchanged. The arguments are name/value pairs in order.
            return PhoneProcedure.RunModel(DbName, "BasePhoneInterface_" + method, model, args);
        }

        /// <summary>
        /// 移动端登录设备信息
        /// </summary>
        public DataTable GetLoginInfo(GetLoginInfoModel model)
        {
            return PhoneProcedure.Table(Run("GetLoginInfo", model));
        }

        public DataTable UnbindLoginInfo(UnbindLoginInfoModel model)
        {
            return PhoneProcedure.Table(Run("UnbindLoginInfo", model));
        }

        /// <summary>
        /// 登录设备的在职、离职状态
        /// </summary>
        public DataTable ChangeLoginInfoState(ChangeLoginInfoStateModel model)
        {
            return PhoneProcedure.Table(Run("ChangeLoginInfoState", model));
        }

        public DataTable GetApproved(GetBillDateorPersonRootObject model)
        {
            return PhoneProcedure.Table(Run("GetApproved", model));
        }

        /// <summary>
        /// The DbName parameter hides the property, so this runs in the database given here, not
        /// this.DbName.
        /// </summary>
        public DataTable GetSBillMemo(string DbName, string STypeID, string OperatorId, string BillNumberId, string BillType)
        {
            return PhoneProcedure.Table(RunIn(DbName, "GetSBillMemo", null, "STypeID", STypeID, "OperatorId", OperatorId, "BillNumberId", BillNumberId, "BillType", BillType));
        }

        public DataTable GetUserInfo(string DbName, string LoginID, string UserName, int UserType)
        {
            return PhoneProcedure.Table(RunIn(DbName, "GetUserInfo", null, "LoginID", LoginID, "UserName", UserName, "UserType", UserType));
        }

        public bool ShenhePad(string DbName, string STypeID, string OperatorId, string nBillID, string AudStat, string AudExplain, string BillType, string ReturnBillCode, GetReviewRootObject model)
        {
            return PhoneProcedure.Ok(RunIn(DbName, "ShenhePad", model, "STypeID", STypeID, "OperatorId", OperatorId, "nBillID", nBillID, "AudStat", AudStat,
                "AudExplain", AudExplain, "BillType", BillType, "ReturnBillCode", ReturnBillCode));
        }

        public bool IsAudit(string DbName, string EditionName, string STypeID, string OperatorId, string BillNumberId, string BillType, string AudExplain)
        {
            return PhoneProcedure.Ok(RunIn(DbName, "IsAudit", null, "EditionName", EditionName, "STypeID", STypeID, "OperatorId", OperatorId,
                "BillNumberId", BillNumberId, "BillType", BillType, "AudExplain", AudExplain));
        }

        /// <summary>
        /// This overload runs a different procedure, BasePhoneInterface_IsAuditBillType, with only
        /// the bill type.
        /// </summary>
        public bool IsAudit(string DbName, string BillType)
        {
            return PhoneProcedure.Ok(RunIn(DbName, "IsAuditBillType", null, "BillType", BillType));
        }

        public DataTable GetApprovedList(GetApprovedRootObject model)
        {
            return PhoneProcedure.Table(Run("GetApprovedList", model));
        }

        public DataTable GetAuditBillQty(GetAuditBillQty model)
        {
            return PhoneProcedure.Table(Run("GetAuditBillQty", model));
        }

        public DataTable GetBillFileList(GraspBillFileList model)
        {
            return PhoneProcedure.Table(Run("GetBillFileList", model));
        }

        public DataTable GetBTypeWaitBillGatherList(string OrgName, string DateBegin, string DateEnd)
        {
            // No model is passed; only the three named arguments are sent.
            return PhoneProcedure.Table(Run("GetBTypeWaitBillGatherList", null, "OrgName", OrgName, "DateBegin", DateBegin, "DateEnd", DateEnd));
        }

        public DataSet GetBllanceSheetReport(GetBalanceSheetReport model)
        {
            // The procedure run is BasePhoneInterface_GetBalanceSheetReport; its name differs from
            // this method's name. All result sets are returned.
            return Run("GetBalanceSheetReport", model);
        }

        public DataSet GetIncomeStatementReport(GetIncomeStatementReport model)
        {
            return Run("GetIncomeStatementReport", model);
        }

        /// <summary>
        /// 一页商品；总行数取第二个结果集的第一个值，没有时为本页行数
        /// </summary>
        public DataTable GetPTypeInfoList(GetPTypeInfoListObject model, out int TotalRows, int PageSize, int StartIndex)
        {
            // PageSize and StartIndex are sent after the model's values.
            DataSet ds = Run("GetPTypeInfoList", model, "PageSize", PageSize, "StartIndex", StartIndex);
            DataTable page = PhoneProcedure.Table(ds);
            // Without a second result set, the total is this page's row count: 20 rows gives
            // TotalRows = 20. A non-numeric value makes Convert.ToInt32 throw.
            TotalRows = System.Convert.ToInt32(PhoneProcedure.Second(ds, page.Rows.Count.ToString()));
            return page;
        }

        public DataTable GetPTypeUnitList(string DbName, string LoginID, string PTypeID)
        {
            return PhoneProcedure.Table(RunIn(DbName, "GetPTypeUnitList", null, "LoginID", LoginID, "PTypeID", PTypeID));
        }

        public ReportFrmPushData GetReportFormPush(string DbName, string LoginID, string Date)
        {
            // Only ReportData is filled.
            return new ReportFrmPushData { ReportData = PhoneProcedure.Table(RunIn(DbName, "GetReportFormPush", null, "LoginID", LoginID, "Date", Date)) };
        }

        public DataTable GetPTypeImageList(GetPTypeImageRootListObject model)
        {
            return PhoneProcedure.Table(Run("GetPTypeImageList", model));
        }

        public DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            return Run("GetPTypeOnlineColligateData", model);
        }

        public bool VerifyPassword(SaleBillBelowMinSalePriceOfPasswordModel model)
        {
            return PhoneProcedure.Ok(Run("VerifyPassword", model));
        }

        public DataTable GetDispatchBillBodyDetail(GetDispatchBillCourse model, ref string OrderNumber)
        {
            DataSet ds = Run("GetDispatchBillBodyDetail", model);
            // When there is no second result set, OrderNumber keeps the value the caller passed
            // in.
            OrderNumber = PhoneProcedure.Second(ds, OrderNumber);
            return PhoneProcedure.Table(ds);
        }

        public bool IsLoginUser(RootObject model)
        {
            return PhoneProcedure.Ok(Run("IsLoginUser", model));
        }
    }
}
