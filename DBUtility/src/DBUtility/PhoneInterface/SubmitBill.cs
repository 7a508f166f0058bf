using System;
using System.Data;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 开单、过账和单据检查的数据访问：每个方法执行账套数据库中的存储过程“SubmitBill_方法名”（见 PhoneProcedure）。
    /// 静态方法用请求带来的数据访问对象（BasePhoneInterface）所指的账套。
    /// </summary>
    public class SubmitBill
    {
        /// <summary>
        /// The procedure called is "SubmitBill_" + method, so renaming a method string means
        /// renaming the procedure too.
        /// </summary>
        private static DataSet Run(string DbName, string method, object model, params object[] args)
        {
            return PhoneProcedure.RunModel(DbName, "SubmitBill_" + method, model, args);
        }

        /// <summary>
        /// Unlike PhoneProcedure.Column, a missing row or column returns current, which lets ref
        /// outputs keep the caller's value. A DBNull cell present in the result still overwrites it
        /// with "".
        /// </summary>
        private static string Column(DataSet ds, string column, string current)
        {
            DataTable dt = PhoneProcedure.Table(ds);
            return dt.Rows.Count > 0 && dt.Columns.Contains(column) ? Convert.ToString(dt.Rows[0][column]) : current;
        }

        public DataTable HHPosting(string DbName, string LoginID, string vchcode, string BillIndexType, string editionname)
        {
            return PhoneProcedure.Table(Run(DbName, "HHPosting", null, "LoginID", LoginID, "vchcode", vchcode, "BillIndexType", BillIndexType, "EditionName", editionname));
        }

        public bool GetCargoCheckDaata(string DbName, string KTypeRecID, string klocationid)
        {
            return PhoneProcedure.Ok(Run(DbName, "GetCargoCheckDaata", null, "KTypeRecID", KTypeRecID, "klocationid", klocationid));
        }

        public bool GetDaata(string DbName, string DbNameid)
        {
            return PhoneProcedure.Ok(Run(DbName, "GetDaata", null, "DbNameid", DbNameid));
        }

        public bool IsAuditingBill(string DbName, string OperatorETypeID, string BillIndexType, string showReasonMx, string vchcode)
        {
            return PhoneProcedure.Ok(Run(DbName, "IsAuditingBill", null, "OperatorETypeID", OperatorETypeID, "BillIndexType", BillIndexType, "showReasonMx", showReasonMx, "vchcode", vchcode));
        }

        public bool AuditingBillOrderPayBill(string DbName, string OperatorETypeID, string BillIndexType, string vchcode)
        {
            return PhoneProcedure.Ok(Run(DbName, "AuditingBillOrderPayBill", null, "OperatorETypeID", OperatorETypeID, "BillIndexType", BillIndexType, "vchcode", vchcode));
        }

        public string GerVchcodeById(string DbName, string billnumberid)
        {
            return PhoneProcedure.Text(Run(DbName, "GerVchcodeById", null, "billnumberid", billnumberid));
        }

        public bool updateBillDate(string DbName, string EditionName, int BTypeRecID, string billDate)
        {
            return PhoneProcedure.Ok(Run(DbName, "updateBillDate", null, "EditionName", EditionName, "BTypeRecID", BTypeRecID, "billDate", billDate));
        }

        public Tuple<int, string> SubmitColligateBill(string DbName, string BillNumberID)
        {
            DataSet ds = Run(DbName, "SubmitColligateBill", null, "BillNumberID", BillNumberID);
            // Item1 is the first cell as an integer (0 when not numeric). Item2 is the Msg column
            // of the same first row, "" when absent.
            return Tuple.Create(PhoneProcedure.Number(ds), Column(ds, "Msg", ""));
        }

        public bool IsSubmitBillQS(string DbName, string EditionName, string DlyAccount, string BillType, string QuickSaleBillType, string billnumberid, ref string Msg, ref string Error, ref string CmApiErrorCode)
        {
            DataSet ds = Run(DbName, "IsSubmitBillQS", null, "EditionName", EditionName, "DlyAccount", DlyAccount, "BillType", BillType, "QuickSaleBillType", QuickSaleBillType, "billnumberid", billnumberid);
            // Each output changes only when the first row has that column. Otherwise the incoming
            // value stays.
            Msg = Column(ds, "Msg", Msg);
            Error = Column(ds, "Error", Error);
            CmApiErrorCode = Column(ds, "CmApiErrorCode", CmApiErrorCode);
            return PhoneProcedure.Ok(ds);
        }

        public Tuple<bool, string> SubmitQuickSaleBillCheck(RootObject back)
        {
            // Every public property of back is passed as a parameter, and back.DbName picks the
            // database.
            DataSet ds = Run(back.DbName, "SubmitQuickSaleBillCheck", back);
            return Tuple.Create(PhoneProcedure.Ok(ds), Column(ds, "Msg", ""));
        }

        public bool IsHHAuditBill(string DbName, string Vchtype, string vchcode, string BillDlyAccount)
        {
            return PhoneProcedure.Ok(Run(DbName, "IsHHAuditBill", null, "Vchtype", Vchtype, "vchcode", vchcode, "BillDlyAccount", BillDlyAccount));
        }

        public string CMPostingCheck(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            return PhoneProcedure.Text(Run(DbName, "CMPostingCheck", null, "LoginID", LoginID, "Cmode", Cmode, "vchcode", vchcode, "EditionName", editionname));
        }

        public DataTable CMPosting(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            return PhoneProcedure.Table(Run(DbName, "CMPosting", null, "LoginID", LoginID, "Cmode", Cmode, "vchcode", vchcode, "EditionName", editionname));
        }

        public Tuple<bool, string, string, string> PassBill(string DbName, string VchCode, string BillType, string BillTypeID)
        {
            DataSet ds = Run(DbName, "PassBill", null, "VchCode", VchCode, "BillType", BillType, "BillTypeID", BillTypeID);
            // Ok reads the first cell. Msg, Error and CmApiErrorCode are named columns of the same
            // first row, "" when absent.
            return Tuple.Create(PhoneProcedure.Ok(ds), Column(ds, "Msg", ""), Column(ds, "Error", ""), Column(ds, "CmApiErrorCode", ""));
        }

        public void CMPJDelData(string DbName, string vchcode)
        {
            // The result is discarded, so a failure shows only as an exception from the call.
            Run(DbName, "CMPJDelData", null, "vchcode", vchcode);
        }

        public bool UplodeFile(RootObject back)
        {
            return PhoneProcedure.Ok(Run(back.DbName, "UplodeFile", back));
        }

        public bool ExecSubmitBill(SubmitDraftBillObject Model, ref string Msg, ref string Error, ref string CmApiErrorCode, ref bool isDlyAccount, string DlyAccount)
        {
            DataSet ds = Run(Model.DbName, "ExecSubmitBill", Model);
            Msg = Column(ds, "Msg", Msg);
            Error = Column(ds, "Error", Error);
            CmApiErrorCode = Column(ds, "CmApiErrorCode", CmApiErrorCode);
            // True only when the column text is exactly "1", so "true" gives false here, unlike
            // Ok. A missing column keeps the incoming flag by round-tripping it through "1"/"0".
            isDlyAccount = Column(ds, "isDlyAccount", isDlyAccount ? "1" : "0") == "1";
            return PhoneProcedure.Ok(ds);
        }

        public bool DeleteBelratorBill(string DbName, string BillNumberID)
        {
            return PhoneProcedure.Ok(Run(DbName, "DeleteBelratorBill", null, "BillNumberID", BillNumberID));
        }

        public bool DeleteBelratorKHTBill(string DbName, string BillNumberID)
        {
            return PhoneProcedure.Ok(Run(DbName, "DeleteBelratorKHTBill", null, "BillNumberID", BillNumberID));
        }

        public bool SubmitUserLocationData(SubmitUserLocationData model)
        {
            return PhoneProcedure.Ok(Run(model.DbName, "SubmitUserLocationData", model));
        }

        public int UpdateBillTime(string DbName, string BillNumberID, string ColumnName)
        {
            // ColumnName is sent as a parameter value, not placed into SQL text here.
            return PhoneProcedure.Number(Run(DbName, "UpdateBillTime", null, "BillNumberID", BillNumberID, "ColumnName", ColumnName));
        }

        /// <summary>
        /// 返回“成功”或出错信息；HasRight 取结果的 HasRight 列
        /// </summary>
        public string GetGraspBillBaseInfoPermission(GetGraspBillBaseInfoPermissionReqModel Model, ref int HasRight)
        {
            DataSet ds = Run(Model.DbName, "GetGraspBillBaseInfoPermission", Model);
            int right;
            // HasRight stays unchanged when the column is missing, DBNull or not an integer.
            if (int.TryParse(Column(ds, "HasRight", ""), out right))
            {
                HasRight = right;
            }
            // The returned text is the first cell, whichever column that is.
            return PhoneProcedure.Text(ds);
        }

        public DataTable SubmintAppUserConfigSyncRenewal(SubmintAppUserConfigSyncRenewalModel Model)
        {
            return PhoneProcedure.Table(Run(Model.DbName, "SubmintAppUserConfigSyncRenewal", Model));
        }

        public static bool SubmitDispatchGiveBackBillList(BasePhoneInterface BPI, SubmitDispatchGiveBackBillList model)
        {
            // BPI.DbName chooses the database, and only model's properties become parameters.
            return PhoneProcedure.Ok(Run(BPI.DbName, "SubmitDispatchGiveBackBillList", model));
        }

        public static int SubmitDispatchBillIndex(object billIndex, DispatchBill model)
        {
            return PhoneProcedure.Number(Run(model.DbName, "SubmitDispatchBillIndex", model));
        }

        public static bool DispatchOpenBillAssign(BasePhoneInterface BPI, DispatchMessPublic model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "DispatchOpenBillAssign", model));
        }

        public static void DispatchGraspBillComment(BasePhoneInterface BPI, RootObject back)
        {
            Run(BPI.DbName, "DispatchGraspBillComment", back);
        }

        public static bool SubmitGraspBillPrintSuccess(BasePhoneInterface BPI, SubmitGraspBillPrintSuccess model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "SubmitGraspBillPrintSuccess", model));
        }

        /// <summary>
        /// 每个结果集一项，键为 Table0、Table1 …
        /// </summary>
        public static HashObject GetUserLocationMapArea(BasePhoneInterface BPI, GetUserLocationMapArea model)
        {
            HashObject hash = new HashObject();
            DataSet ds = Run(BPI.DbName, "GetUserLocationMapArea", model);
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                // Keys follow result-set order: Table0, Table1, and so on. No result sets gives an
                // empty hash.
                hash.Add("Table" + i, ds.Tables[i]);
            }
            return hash;
        }

        public static bool SaveBelrator_UserSignLinkEvent(BasePhoneInterface BPI, string DbName, string WorkBenchID, string EventTime, string EventID, string EventName, string EventDetailID)
        {
            // The database comes from the DbName argument, not from BPI.
            return PhoneProcedure.Ok(Run(DbName, "SaveBelrator_UserSignLinkEvent", null, "WorkBenchID", WorkBenchID, "EventTime", EventTime, "EventID", EventID, "EventName", EventName, "EventDetailID", EventDetailID));
        }

        public static bool GetOpertion(BasePhoneInterface BPI, Belrator_LogModel model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "GetOpertion", model));
        }

        public static string ExecBillIndexByBillNumberID(BasePhoneInterface BPI, string BillNumberID, string Type)
        {
            return PhoneProcedure.Text(Run(BPI.DbName, "ExecBillIndexByBillNumberID", null, "BillNumberID", BillNumberID, "Type", Type));
        }

        public static SubmitCheckControlItem SubmitCheckControlItem(BasePhoneInterface BPI, SubmitCheckModel Model)
        {
            DataSet ds = Run(BPI.DbName, "SubmitCheckControlItem", Model);
            // IsAbnormal is the text "false" when there is no row or no such column.
            return new SubmitCheckControlItem { IsAbnormal = Column(ds, "IsAbnormal", "false") };
        }

        public static bool SubmitCheckControl6(BasePhoneInterface BPI, SubmitCheckModel Model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "SubmitCheckControl6", Model));
        }

        public static string GetRALMEVEL_LogBillCode(BasePhoneInterface BPI, string DBName, string BillID, string BIllTypeID, string BillType, string EditTionName)
        {
            return PhoneProcedure.Text(Run(DBName, "GetRALMEVEL_LogBillCode", null, "BillID", BillID, "BIllTypeID", BIllTypeID, "BillType", BillType));
        }

        public static SubmitBillStatusCheckException SubmitBillStatusVerify(BasePhoneInterface BPI, SubmitBillStatusVerifyMode Model, ref string IsOperationError, ref string IsOperationErrorTips)
        {
            DataSet ds = Run(BPI.DbName, "SubmitBillStatusVerify", Model);
            // The ref outputs keep incoming values when a column is missing, while the returned
            // object gets "" in that case.
            IsOperationError = Column(ds, "IsOperationError", IsOperationError);
            IsOperationErrorTips = Column(ds, "IsOperationErrorTips", IsOperationErrorTips);
            return new SubmitBillStatusCheckException
            {
                IsOperationError = Column(ds, "IsOperationError", ""),
                BillBackConfigName = Column(ds, "BillBackConfigName", ""),
                BillBackReasonContent = Column(ds, "BillBackReasonContent", ""),
                BillBackReasonRecID = Column(ds, "BillBackReasonRecID", "")
            };
        }

        public static bool SaveBillStatusVerify(BasePhoneInterface BPI, SubmitBillStatusVerifyMode Model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "SaveBillStatusVerify", Model));
        }

        public static bool DelBillStatusVerify(BasePhoneInterface BPI, SubmitBillStatusVerifyMode Model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "DelBillStatusVerify", Model));
        }

        public static DataTable SubmitBaseInfoVerify(BasePhoneInterface BPI, SubmitBaseInfoVerifyModel Model, ref string ErrCode)
        {
            DataSet ds = Run(BPI.DbName, "SubmitBaseInfoVerify", Model);
            // ErrCode is the first cell of the second result set. The first set is the return
            // value.
            ErrCode = PhoneProcedure.Second(ds, ErrCode);
            return PhoneProcedure.Table(ds);
        }

        public static bool SaveBaseInfoVerify(BasePhoneInterface BPI, SubmitBaseInfoVerifyModel Model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "SaveBaseInfoVerify", Model));
        }

        public static bool DelBaseInfoVerify(BasePhoneInterface BPI, SubmitBaseInfoVerifyModel Model)
        {
            return PhoneProcedure.Ok(Run(BPI.DbName, "DelBaseInfoVerify", Model));
        }

        public static int ExecDTCount(BasePhoneInterface BPI, GraspBillDeleteModel Model, ref string Msg)
        {
            DataSet ds = Run(BPI.DbName, "ExecDTCount", Model);
            Msg = Column(ds, "Msg", Msg);
            // The count is the first cell of the first set, and Msg is a named column of that same
            // row.
            return PhoneProcedure.Number(ds);
        }

        public static string GetDlyAccountVchcode(BasePhoneInterface BPI, string BillCode, string DbName)
        {
            // The database is the DbName argument.
            return PhoneProcedure.Text(Run(DbName, "GetDlyAccountVchcode", null, "BillCode", BillCode));
        }

        public static string SubmitUserBaseDefaultSave(BasePhoneInterface BPI, SubmitUserBaseDefaultSaveModel Model)
        {
            return PhoneProcedure.Text(Run(BPI.DbName, "SubmitUserBaseDefaultSave", Model));
        }
    }
}
