using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace BLL.Interface
{
    // 手机端报表：各方法执行账套数据库（请求的 DbName、DatabaseApp；没有时为站点库）的过程“类名_方法名”，
    // 请求的属性为参数（见 PhoneProcedure）。

    /// <summary>
    /// 费用报表
    /// </summary>
    public class GetCostReport : BaseInterfaceBLL
    {
    }

    public static class GetCostReportExtensions
    {
        public static DataTable GetCostReport(this GetCostReport bll, GetCostReportRootObject model)
        {
            // This report takes its database from DatabaseApp, not from DbName.
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DatabaseApp, "GetCostReport_GetCostReport", model));
        }
    }

    /// <summary>
    /// 销售排行榜
    /// </summary>
    public class GetSaleInfo : BaseInterfaceBLL
    {
        public DataTable GetSaleTopDataList(GetSaleTopDataListRootObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "GetSaleInfo_GetSaleTopDataList", model));
        }
    }

    /// <summary>
    /// 商品、客户、职员、部门销售统计与销售明细
    /// </summary>
    public class GetSaleReport : BaseInterfaceBLL
    {
        public DataTable GetSaleReportListJson(EmployeeReportObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "GetSaleReport_GetSaleReportListJson", model));
        }

        public DataTable GetSaleReportDetailListJson(GetSaleDetailReportRootObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "GetSaleReport_GetSaleReportDetailListJson", model));
        }
    }

    /// <summary>
    /// 商品历销数据
    /// </summary>
    public class GetSaleDetailReport : BaseInterfaceBLL
    {
        public DataTable GetPTypeHistorySaleReportObjectJson(GetPTypeHistorySaleReportObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "GetSaleDetailReport_GetPTypeHistorySaleReportObjectJson", model));
        }
    }

    /// <summary>
    /// 应收应付报表
    /// </summary>
    public static class AndroidServiceHelper
    {
        /// <summary>
        /// The procedure name is "AndroidServiceHelper_" plus the method string, so that string
        /// must match the procedure rather than the C# name. Every public model is handed on as
        /// EmployeeReportObject, and its DbName picks the database.
        /// </summary>
        private static DataTable Run(string method, EmployeeReportObject model)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "AndroidServiceHelper_" + method, model));
        }

        public static DataTable GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject model)
        {
            return Run("GetBTypeAPTotalReport", model);
        }

        public static DataTable GetBTypeAPTotalLinearReport(GetBTypeAPTotalLinearReportRootObject model)
        {
            return Run("GetBTypeAPTotalLinearReport", model);
        }

        public static DataTable GetReceivableListReport(GetReceivableListReportRootObject model)
        {
            return Run("GetReceivableListReport", model);
        }

        /// <summary>
        /// Payables reuse the receivables model; only the procedure differs.
        /// </summary>
        public static DataTable GetPayableListReport(GetReceivableListReportRootObject model)
        {
            return Run("GetPayableListReport", model);
        }
    }

    /// <summary>
    /// 拜访统计（站点库）
    /// </summary>
    public static class StatisticsHelper
    {
        public static DataTable GetByStaffName(string EmployeeName, string DateStart, string DateEnd, string BType, string VDate)
        {
            // Null DbName: this runs in the site database, not an account-set database.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "StatisticsHelper_GetByStaffName", "EmployeeName", EmployeeName, "DateStart", DateStart,
                "DateEnd", DateEnd, "BType", BType, "VDate", VDate));
        }
    }

    /// <summary>
    /// 库存：单据出库自动分配批次
    /// </summary>
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 分配结果（JSON）
        /// </summary>
        public string SubmitBillStockOutAutoAssignBatch(SubmitBillStockOutAutoAssignBatchModel model)
        {
            // Json.NET writes a DataTable as an array of row objects keyed by column name.
            return JsonConvert.SerializeObject(PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "GetStockReport_SubmitBillStockOutAutoAssignBatch", model)));
        }
    }

    /// <summary>
    /// 单据索引：余额、销售、库存账与综合销售对账
    /// </summary>
    public partial class Belrator_BillIndex
    {
        /// <summary>
        /// Extra args follow the model's properties as name, value pairs, as in
        /// GetStockARTotalReport.
        /// </summary>
        private static List<Dictionary<string, object>> Rows(string DbName, string method, object model, params object[] args)
        {
            return PhoneProcedure.Rows(PhoneProcedure.RunModel(DbName, "Belrator_BillIndex_" + method, model, args));
        }

        public List<Dictionary<string, object>> UpLoadBtyBcard(UpLoadBtyBcardRootObject model)
        {
            return Rows(model.DbName, "UpLoadBtyBcard", model);
        }

        public List<Dictionary<string, object>> GetStockARTotalReport(GetStockARTotalReport model, string MaterialID, string MaterialGrpID, string CommodityLevel)
        {
            return Rows(model.DbName, "GetStockARTotalReport", model, "MaterialID", MaterialID, "MaterialGrpID", MaterialGrpID, "CommodityLevel", CommodityLevel);
        }

        public List<Dictionary<string, object>> GetSaleTotalReport(GetStockARTotalReport model)
        {
            return Rows(model.DbName, "GetSaleTotalReport", model);
        }

        public List<Dictionary<string, object>> GetStockAccountReport(GetStockReportRootObject model)
        {
            return Rows(model.DbName, "GetStockAccountReport", model);
        }

        /// <summary>
        /// 该拆分类型待对账的单据数，没有时为 "0"
        /// </summary>
        public string ColligateSaleListCount(RootObject back, string MoveTypeName)
        {
            string count = PhoneProcedure.Text(PhoneProcedure.RunModel(back.DbName, "Belrator_BillIndex_ColligateSaleListCount", back, "MoveTypeName", MoveTypeName));
            // An empty result becomes "0", so callers get a count string rather than an empty one.
            return count == "" ? "0" : count;
        }
    }
}
