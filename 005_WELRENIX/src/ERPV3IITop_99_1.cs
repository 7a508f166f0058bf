/*
 * Builds data for two installation steps and hands it to the base class ERPV3IITop_99_0 to save.
 * For table install data, it puts the join text from ViewRela.GetInnerJoin in front of any SQL the
 * caller gives, then passes the combined string to the base overload. For user limits, it builds
 * six fixed entries that tie a table to a parent permission window and column. It adds any entries
 * the caller supplies, then saves the whole list in one call to Initial_Belrator_UserLimit. Each
 * parameterless override calls its overload with empty or null input, so only the defaults are
 * used.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json; 

namespace WELRENIX
{
    internal class ERPV3IITop_99_1 : ERPV3IITop_99_0
    {
        public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // An empty SQL string and null install data make the overload build a default
            // Initial_SQLTableInstallData, so only the generated join text reaches the base
            // method.
            return Initial_SQLTableInstallData("", null, EditionName);
        }

        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)
        {
            // A null argument is replaced with a new instance, so GetInnerJoin always gets an
            // object's table name and lists to read.
            if (InstallData == null)
                InstallData = new Initial_SQLTableInstallData();

            string innerJoinStr = string.Empty;
            // The join text comes first and the caller's SqlStr is added after it with no
            // separator. For example, join text "A" and SqlStr "B" give "AB", so any spacing must
            // already be in the inputs.
            innerJoinStr = innerJoinStr + ViewRela.GetInnerJoin(InstallData.SQLTableName, InstallData.RelaList, InstallData.InnerjoinList, InstallData.IDJoinList);
            innerJoinStr = innerJoinStr + SqlStr;

            // The same InstallData object is passed on with the combined string, and the base
            // method's result is returned unchanged.
            return base.Initial_SQLTableInstallData(innerJoinStr, InstallData, EditionName);
        }

        public override bool Initial_Belrator_UserLimitNew(string EditionName)
        {
            // A null list means only the six built-in entries below are saved.
            return Initial_Belrator_UserLimitNew(null, EditionName);
        }
        public  bool Initial_Belrator_UserLimitNew(List<Initial_Belrator_UserLimitNewModel> TopCLimitList, string EditionName)
        {
            // A new list is made on each call, so repeated calls do not stack up entries from
            // earlier calls.
            List<Initial_Belrator_UserLimitNewModel> saveModelList = new List<Initial_Belrator_UserLimitNewModel>();

            //部门维护
            Initial_Belrator_UserLimitNewModel depModel = new Initial_Belrator_UserLimitNewModel();
            // In each entry, IModuleID and ISupPopedomID name the same module and IPopedomID names
            // the permission node. The Parent fields name the parent table, window type,
            // permission and the column that links to this table.
            depModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            depModel.IPopedomID = SqlSet.GetModuleId(ModuleID.Childnode);
            depModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            depModel.TableName = "Department";
            depModel.ParentTable = "Role";
            depModel.ParentName = "岗位角色管理";
            depModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_Role";
            depModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_RolePower);
            depModel.ParentColumn = "SupDeptID";
            // ParentTableList is left empty in all six default entries.
            depModel.ParentTableList = "";
            saveModelList.Add(depModel);
            //岗位
            Initial_Belrator_UserLimitNewModel roleModel = new Initial_Belrator_UserLimitNewModel();
            // The Role entry links up to the User window through the RoleID column, with the
            // Select permission as the parent permission.
            roleModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_User);
            roleModel.IPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_RolePower);
            roleModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_User);
            roleModel.TableName = "Role";
            roleModel.ParentTable = "User";
            roleModel.ParentName = "用户管理";
            roleModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_User";
            roleModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.Select);
            roleModel.ParentColumn = "RoleID";
            roleModel.ParentTableList = "";
            saveModelList.Add(roleModel);

            //基础资料类
            Initial_Belrator_UserLimitNewModel unitModel = new Initial_Belrator_UserLimitNewModel();
            // Unit, GoodsLocation, SaleType and StockType share the same module and permission IDs
            // and the same Department parent. They differ only in TableName and ParentColumn.
            unitModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            unitModel.IPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            unitModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            unitModel.TableName = "Unit";
            unitModel.ParentTable = "Department";
            unitModel.ParentName = "部门维护";
            unitModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_Department";
            unitModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            unitModel.ParentColumn = "UnitID";
            unitModel.ParentTableList = "";
            saveModelList.Add(unitModel);

            // GoodsLocation links to its Department parent through GLocID.
            Initial_Belrator_UserLimitNewModel goodsLocationModel = new Initial_Belrator_UserLimitNewModel();
            goodsLocationModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            goodsLocationModel.IPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            goodsLocationModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            goodsLocationModel.TableName = "GoodsLocation";
            goodsLocationModel.ParentTable = "Department";
            goodsLocationModel.ParentName = "部门维护";
            goodsLocationModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_Department";
            goodsLocationModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            goodsLocationModel.ParentColumn = "GLocID";
            goodsLocationModel.ParentTableList = "";
            saveModelList.Add(goodsLocationModel);

            // SaleType links to its Department parent through SaleID.
            Initial_Belrator_UserLimitNewModel saleTypeModel = new Initial_Belrator_UserLimitNewModel();
            saleTypeModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            saleTypeModel.IPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            saleTypeModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            saleTypeModel.TableName = "SaleType";
            saleTypeModel.ParentTable = "Department";
            saleTypeModel.ParentName = "部门维护";
            saleTypeModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_Department";
            saleTypeModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            saleTypeModel.ParentColumn = "SaleID";
            saleTypeModel.ParentTableList = "";
            saveModelList.Add(saleTypeModel);

            // StockType links to its Department parent through StockID.
            Initial_Belrator_UserLimitNewModel stockTypeModel = new Initial_Belrator_UserLimitNewModel();
            stockTypeModel.IModuleID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            stockTypeModel.IPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            stockTypeModel.ISupPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_Department);
            stockTypeModel.TableName = "StockType";
            stockTypeModel.ParentTable = "Department";
            stockTypeModel.ParentName = "部门维护";
            stockTypeModel.ParentWin_Type = "SystemProj.SystemManager.SystemManager_Department";
            stockTypeModel.ParentPopedomID = SqlSet.GetModuleId(ModuleID.SystemManager_BaseSetting);
            stockTypeModel.ParentColumn = "StockID";
            stockTypeModel.ParentTableList = "";
            saveModelList.Add(stockTypeModel);

            // Caller entries go after the defaults and are not checked against them. An entry for
            // a table that is already listed is saved as well as the default one.
            if (TopCLimitList != null)
            {
                saveModelList.AddRange(TopCLimitList);
            }
            // The defaults and any extra entries are saved together in a single call to
            // Initial_Belrator_UserLimit.
            return Initial_Belrator_UserLimit(saveModelList, EditionName);
        }
    }
}
