using System.Data;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// 考勤与考勤审批单：账套数据库的过程 Belrator_UserKaoQin_方法名
    /// </summary>
    public partial class Belrator_UserKaoQin : BaseInterfaceBLL
    {
        private static DataSet Run(string DbName, string method, object model, params object[] args)
        {
            // The procedure name is the class prefix plus the method, e.g.
            // "Belrator_UserKaoQin_GetUserKaoQin".
            return PhoneProcedure.RunModel(DbName, "Belrator_UserKaoQin_" + method, model, args);
        }

        public string SubmitUserKaoQinAuditBill(SubmitUserKaoQinAuditBillObject model)
        {
            // The procedure's text result is returned to the terminal as is.
            return PhoneProcedure.Text(Run(model.DbName, "SubmitUserKaoQinAuditBill", model));
        }

        public string GetUserKaoQinAuditBillList(GetUserKaoQinAuditBillListObject model)
        {
            return PhoneProcedure.Text(Run(model.DbName, "GetUserKaoQinAuditBillList", model));
        }

        public string SubmitAuditUserKaoQinAuditBill(SubmitAuditUserKaoQinAuditBillObject model)
        {
            return PhoneProcedure.Text(Run(model.DbName, "SubmitAuditUserKaoQinAuditBill", model));
        }

        public string GetUserKaoQinAuditBillImage(GetUserKaoQinAuditBillImageObject model)
        {
            return PhoneProcedure.Text(Run(model.DbName, "GetUserKaoQinAuditBillImage", model));
        }

        public string GetUserKaoQinAuditBillAuditDetail(GetUserKaoQinAuditBillImageObject model)
        {
            // Takes the same request type as the image query; only the procedure differs.
            return PhoneProcedure.Text(Run(model.DbName, "GetUserKaoQinAuditBillAuditDetail", model));
        }

        public string SubmitRepealUserKaoQinAuditBill(GetUserKaoQinAuditBillImageObject model)
        {
            // Takes the same request type again; the procedure name alone makes this a repeal.
            return PhoneProcedure.Text(Run(model.DbName, "SubmitRepealUserKaoQinAuditBill", model));
        }

        /// <summary>
        /// 用户当天的考勤状态（站点库）
        /// </summary>
        public DataTable GetKaoQinCondition(string ClientId, string ClientSecret, string UserId, string NowDate)
        {
            // Runs on the site database. ClientSecret is not forwarded; only ClientId, UserId and
            // NowDate are.
            return PhoneProcedure.Table(Run(null, "GetKaoQinCondition", null, "ClientId", ClientId, "UserId", UserId, "NowDate", NowDate));
        }

        /// <summary>
        /// 用户当月的考勤记录（站点库）
        /// </summary>
        public DataTable GetUserKaoQin(string ClientId, string ClientSecret, string UserId, string Method, string Date, string UserState, string Parameter1, string Parameter2, string Parameter3, string GetCount)
        {
            // Site database again. As above, ClientSecret is not forwarded to the procedure.
            return PhoneProcedure.Table(Run(null, "GetUserKaoQin", null, "ClientId", ClientId, "UserId", UserId, "Method", Method, "Date", Date, "UserState", UserState,
                "Parameter1", Parameter1, "Parameter2", Parameter2, "Parameter3", Parameter3, "GetCount", GetCount));
        }
    }
}
