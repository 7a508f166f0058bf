// Out of the build: GetDefaultBTypeAndSupplierData, moved here unchanged from WLTManageController.BaseData.cs. Its statement
// is built from InterfaceValue's company, department and employee codes, values that the first commit does not
// show (see README).
using System;
using System.Data;
using System.Web.Mvc;
using BLL;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public DataTable GetDefaultBTypeAndSupplierData(string UserID, ref DataTable SupplierTable)
        {
            DataTable BDataTable = new DataTable();
            string sql = string.Empty;
            string BTypeCode = string.Empty;//经销单位代码
            string BTypeName = string.Empty;//经销单位名称

            // Branch order matters: a depart containing both CustomerDepCode and CustomerDepCode2
            // always takes the first branch, and any depart containing neither falls back to
            // CompanySpCode and CompanyName.
            if (this.GetDepart().IndexOf(InterfaceValue.CustomerDepCode) >= 0)//--与往来户目录代码号码相关
            {
                BTypeCode = InterfaceValue.CompanySpCode4;
                BTypeName = InterfaceValue.CompanyName4;
            }
            else if (this.GetDepart().IndexOf(InterfaceValue.CustomerDepCode2) >= 0)
            {
                BTypeCode = InterfaceValue.CompanySpCode5;
                BTypeName = InterfaceValue.CompanyName5;
            }
            else//--与公司部门代码号码相关
            {
                BTypeCode = InterfaceValue.CompanySpCode;
                BTypeName = InterfaceValue.CompanyName;
            }
            // Only Uid is a bound parameter; every other value, including the branch-chosen
            // BTypeCode and BTypeName, is concatenated into the SQL text, so a quote in any of
            // them changes the statement.
            sql = @"select " + InterfaceValue.DefaultDepCode + " as DepCode,'" + BTypeCode + "' as BTypeCode,'" + BTypeName + @"' as BTypeName,'" +
               InterfaceValue.DefaultEmpCode + "' as EmpCode,'" + InterfaceValue.DefaultEmpName + "' as UName," + InterfaceValue.DefaultDepCode + " Depcode1, '" +
               InterfaceValue.StoreSpCode + @"' as StoreSpCode,@Uid Uid,getdate() cDate ";

            using (var db = BLL.ContextFactory.GetStaticDbContext(BLL.SqlConnHelper.GetConnectionStr(), this.GetUserID()))
            {
                BDataTable = db.ExecuteDataTable(sql, new { Uid = UserID }, null, null, CommandType.Text);

                sql = @"select " + InterfaceValue.DefaultDepCode + " as DepCode,'" + BTypeCode + "' as BTypeCode,'" + BTypeName + @"' as BTypeName,'" +
                   InterfaceValue.DefaultEmpCode + "' as EmpCode,'" + InterfaceValue.DefaultEmpName + "' as UName," + InterfaceValue.DefaultDepCode + " DepCode1, '" +
                   InterfaceValue.StoreSpCode + @"' as StoreSpCode,@Uid Uid,getdate() cDate ";

                // SupplierTable is filled by the same select as the returned table, so both rows
                // carry the same codes, names and store; only the generated cDate may differ
                // between them.
                SupplierTable = db.ExecuteDataTable(sql, new { Uid = UserID }, null, null, CommandType.Text);
            }
            return BDataTable;
        }
    }
}
