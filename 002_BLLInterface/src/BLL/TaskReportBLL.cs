using System.Data;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL
{
    /// <summary>
    /// 库存报表：站点库的过程 TaskReportBLL_方法名，参数为报表的查询条件
    /// </summary>
    public class TaskReportBLL
    {
        /// <summary>
        /// The class holds no instance state, so this one shared instance can serve every caller.
        /// </summary>
        public static TaskReportBLL serBll = new TaskReportBLL();

        private static DataSet Run(string method, object model, params object[] args)
        {
            // The procedure name is "TaskReportBLL_" plus method, so each string passed in must
            // match an existing procedure suffix. args are name/value pairs. A null model passes
            // only those pairs.
            return PhoneProcedure.RunModel(null, "TaskReportBLL_" + method, model, args);
        }

        /// <summary>
        /// 库存状况线性报表；按属性类型查询时 ReturnResult 为结果类型
        /// </summary>
        public DataSet GetStockLinearReport(int Row_Page, int Num_Pagesize, int? ReturnResult, string Sel_SCompany, string Sel_Commodity, string Sel_PropertyType, string Sel_Area, string Sel_UnitFlag, string Sel_ByContractFlag)
        {
            // Pass ReturnResult as null when the query is not by property type. Row_Page and
            // Num_Pagesize go to the procedure unchanged.
            return Run("GetStockLinearReport", null, "Row_Page", Row_Page, "Num_Pagesize", Num_Pagesize, "ReturnResult", ReturnResult, "Sel_SCompany", Sel_SCompany,
                "Sel_Commodity", Sel_Commodity, "Sel_PropertyType", Sel_PropertyType, "Sel_Area", Sel_Area, "Sel_UnitFlag", Sel_UnitFlag, "Sel_ByContractFlag", Sel_ByContractFlag);
        }

        public DataTable GetStockDetailReport(GetStockDetailReportRootObject model)
        {
            // DataTable methods return only what PhoneProcedure.Table takes from the result.
            // DataSet methods hand every result set to the caller.
            return PhoneProcedure.Table(Run("GetStockDetailReport", model));
        }

        /// <summary>
        /// 货位库存报表
        /// </summary>
        public DataSet GetStockCargoReport(int Row_Page, int Num_Pagesize, string Sel_SCompany, string Sel_Area, string Sel_Commodity, string Sel_IsZero, string Sel_ByContractFlag)
        {
            return Run("GetStockCargoReport", null, "Row_Page", Row_Page, "Num_Pagesize", Num_Pagesize, "Sel_SCompany", Sel_SCompany, "Sel_Area", Sel_Area,
                "Sel_Commodity", Sel_Commodity, "Sel_IsZero", Sel_IsZero, "Sel_ByContractFlag", Sel_ByContractFlag);
        }

        /// <summary>
        /// 库存分布表
        /// </summary>
        public DataSet GetStockAreaReport(int Row_Page, int Num_Pagesize, string Sel_SCompany, string Sel_IsZero, string Sel_Area, string Sel_Style, string Sel_ListPage, string Sel_Warehouse, string Sel_Commodity, string Sel_UnitFlag, string Sel_ByContractFlag, string WarehouseName)
        {
            return Run("GetStockAreaReport", null, "Row_Page", Row_Page, "Num_Pagesize", Num_Pagesize, "Sel_SCompany", Sel_SCompany, "Sel_IsZero", Sel_IsZero,
                "Sel_Area", Sel_Area, "Sel_Style", Sel_Style, "Sel_ListPage", Sel_ListPage, "Sel_Warehouse", Sel_Warehouse, "Sel_Commodity", Sel_Commodity,
                "Sel_UnitFlag", Sel_UnitFlag, "Sel_ByContractFlag", Sel_ByContractFlag, "WarehouseName", WarehouseName);
        }

        /// <summary>
        /// 商品在线库存
        /// </summary>
        public DataTable GetOPreOutFromPday(GetPTypeStockQtyObject model)
        {
            return PhoneProcedure.Table(Run("GetOPreOutFromPday", model));
        }

        public DataTable GetBatchOPreOutFromPday(GetBatchPTypeStockQtyObject model)
        {
            return PhoneProcedure.Table(Run("GetBatchOPreOutFromPday", model));
        }

        /// <summary>
        /// 虚拟库存状况报表
        /// </summary>
        public DataSet GetXNStockReport(GetXNStockReportRootObject model)
        {
            return Run("GetXNStockReport", model);
        }

        /// <summary>
        /// 虚拟库存分布表
        /// </summary>
        public DataSet GetXNStockAreaReport(GetXNStockAreaReport model)
        {
            return Run("GetXNStockAreaReport", model);
        }
    }
}
