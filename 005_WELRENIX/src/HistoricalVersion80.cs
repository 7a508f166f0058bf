/*
 * Creates the currency settlement-price table for upgrade step "080" and fills it with rows copied
 * from a source table chosen by edition. TableStructure generates the create-table SQL, and
 * TableData builds and runs an INSERT ... SELECT. Both methods append their SQL to the script file
 * named by versionScript. Both log any exception and return false on every path. TableData first
 * queries the upgrade tracking table, which either resets its version flags or yields the next
 * data version, before it builds the insert.
 */
using System;
using DBUtility;
using ClassLibraryMD;
using System.Data;
using System.Data.SqlClient;
using Common;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace WELRENIX
{
    class HistoricalVersion80
    {
        private ClassLibraryMD.Install ins = new ClassLibraryMD.Install();
        /// <summary>
        /// Names the script file both methods append to, so all SQL from this step ends up in one
        /// script.
        /// </summary>
        string versionScript = "080";

        public HistoricalVersion80()
        {
           
        }
        public bool TableStructure(string editionName)
        {
            StringBuilder strLog = LogHelper.LogInit();
            try
            {

                //币种分组结算价
                strLog.Append(SqlDB.SqlBuild.BuildCreateTableSql(ins, Data.CurrencyClearPriceTableName, Data.CurrencyClearPriceTableNameCols, Data.CurrencyClearPriceTableNameTypes, editionName));
                // The log builder holds the generated create-table text, and this call appends
                // that text to the step's script file.
                FileHelper.AppendWithWriter(LogHelper.LogString(strLog), versionScript);
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLogCanShu(Information.PGA, LogHelper.ExceptionInfo(ex));
            }
            // The result is false whether or not the script was written, so it cannot signal
            // success.
            return false;
        }

        public bool TableData(string EditionName)
        {
            DataTable dtProcedure = PGADAL.DataTableCache.GetTableCache();
            string auditStatus = string.Empty;
            string is_systemEdition = string.Empty;
            string collName = string.Empty;
            string GetFileInfoName = PGAConst.GELETEINFO;
            try
            {

                StringBuilder strSql = new StringBuilder("SELECT MAX(DataVersion) AS DataVersion,MAX(EditionName) AS EditionName FROM PGA_CheckUpgradeTablePad WHERE TableName in({0}) AND EditionName={1} ");
                // The edition decides the filters. The system edition gets auditStatus=3 and
                // is_systemEdition=1, and any unmatched edition gets Status=0 and
                // is_systemEdition=0. GELETE1 and UPKG get no audit filter and take
                // user_login_name,Reg_Time as their audit columns. GELETE1 also queries the
                // GELETECOPYINFO table names.
                if (EditionName.Equals(Common.PGAPublic.EditionName))
                {
                    is_systemEdition = "1";
                    auditStatus = " and auditStatus=3 and is_systemEdition=1 ";
                    collName = "AuditorName,AuditorTime";
                }
                else if (EditionName.Equals(PGAConst.GELETE1))
                {
                    GetFileInfoName = PGAConst.GELETECOPYINFO;
                    collName = "user_login_name,Reg_Time";
                }
                else if (EditionName.Equals(PGAConst.UPKG))
                {
                    collName = "user_login_name,Reg_Time";
                }
                else
                {
                    is_systemEdition = "0";
                    auditStatus = " and Status=0 and is_systemEdition=0 ";
                    collName = "AuditorName,AuditorTime";
                }
                // The tracking-table queries below use this global edition name, so the parameter
                // only selects filters, audit columns and the source table.
                string editionName = PGAPublic.EditionName;

                DataSet dsupgrade = SqlHelper.GetDataSet(string.Format(strSql.ToString(), GetFileInfoName, SqlConn.Sqlstr(editionName)));
                int dataversion = 0;
                // Convert.ToString turns a DBNull MAX (no matching rows) into an empty string, so
                // dataversion stays 0 in that case.
                if (Convert.ToString(dsupgrade.Tables[0].Rows[0]["DataVersion"]) != null && Convert.ToString(dsupgrade.Tables[0].Rows[0]["DataVersion"]) != "")
                {
                    dataversion = Convert.ToInt32(dsupgrade.Tables[0].Rows[0]["DataVersion"]);
                }

                if (EditionName.Equals(Common.PGAPublic.EditionName))
                {
                    collName = "AuditorName,AuditorTime";
                }

               // 插入文件 库存查询结算价+自建品+现货维护
                StringBuilder sbInsert = LogHelper.LogInit();
                //库存查询+自建品

                sbInsert.Append(@"INSERT INTO [" + Data.CurrencyClearPriceTableName + @"] ([ChanPin_ID],[ChanPinMingCheng],[ChanPinFenZu],[ChanPinGuiGe],[LimitDateCopyNumber],[DownLimitCopyNumber],[ChanPinGuiGeMingXi],[JiaoGeRiQi],[ChangCiKind],[ChangCiName],[jiesuanDate],[ChanPinLeiXing],[JieSuanJia],[JieSuanJiaBiZhong],[JuliLeixing],[ls_id],[copyNumber],[ls_product_name],[createTime],[productSF],[ProductSFCreateTime],[IsSubProduct],[is_ImportProductSF],[EditionName],[CreationTime],[LastModificationTime],[FlagDeleted],[IsActive],[TenantId],[DataVersion],[AuditorName],[AuditorTime])");
                // With is_systemEdition "1", the filter reads "Is_systemEdition=1 AND
                // EditionName=... AND FlagDeleted = 0 AND IsActive = 1 and auditStatus=3 ...".
                // With an empty value, the prefix is dropped entirely.
                strSql = new StringBuilder(string.Format("SELECT COUNT(1)Cou FROM [{0}] WHERE {2}EditionName={3} AND FlagDeleted = 0 AND IsActive = 1 {4} AND ({5}) > 0 ", Data.tbUpgradeTablePad, Data.CurrencyClearPriceTableName, string.IsNullOrEmpty(is_systemEdition) ? "" : "Is_systemEdition=" + is_systemEdition + " AND ", SqlConn.Sqlstr(editionName), auditStatus, Common.PGABuildSql.SqlAuditStatusDataVersion()));
                DataSet dsUpgradeTablePad = SqlHelper.GetDataSet(strSql.ToString());
                dataversion = 0;
                // If no active tracking row passes the audit-version condition, flags are reset
                // instead of a next version being computed.
                if (dsUpgradeTablePad.Tables[0].Rows[0]["Cou"].ToInt() == 0)
                {
                    StringBuilder strSqlCount = new StringBuilder("UPDATE [" + Data.tbUpgradeTablePad + "] SET DataVersion = '' ,");
                    #region 更新 YuanGongDengJi标志
                    strSqlCount.Append(FileDict.GetFileUpdateFlag(Data.CurrencyClearPriceTableName, dataversion));

                    // Only rows whose DataVersion, read as decimal(18,4), is above Version30101
                    // get the cleared version and the flag from GetFileUpdateFlag.
                    strSqlCount.Append(" WHERE convert(decimal(18,4),DataVersion) > " + HistoricalVersion.Version30101);
                    SqlHelper.ExecuteUpdate(strSqlCount.ToString());
                    #endregion
                }
                else
                {

                    strSql = new StringBuilder(string.Format("SELECT MAX(DataVersion)DataVersion FROM {0} WHERE EditionName={1} {2}AND FlagDeleted = 0 AND IsActive = 1 {3} ", Data.tbUpgradeTablePad, SqlConn.Sqlstr(editionName), string.IsNullOrEmpty(is_systemEdition) ? "" : "AND Is_systemEdition=" + is_systemEdition + " ", auditStatus));
                    DataTable dataTable = SqlHelper.ExecuteTable(strSql.ToString());
                    // The next version comes from PGAPublic.DecimalAdd applied to the current
                    // maximum, filtered by the same edition and audit rules but without the
                    // audit-version condition.
                    dataversion = PGAPublic.DecimalAdd(Convert.ToDecimal(dataTable.Rows[0]["DataVersion"]));
                }
                // Columns map to the INSERT list by position. The 29 copied columns and
                // DataVersion are followed by the two collName columns, which land in AuditorName
                // and AuditorTime. For GELETE1 and UPKG, that means user_login_name and Reg_Time
                // fill those audit fields.
                sbInsert.Append(@"SELECT [ChanPin_ID],[ChanPinMingCheng],[ChanPinFenZu],[ChanPinGuiGe],[LimitDateCopyNumber],[DownLimitCopyNumber],[ChanPinGuiGeMingXi],[JiaoGeRiQi],[ChangCiKind],[ChangCiName],[jiesuanDate],[ChanPinLeiXing],[JieSuanJia],[JieSuanJiaBiZhong],[JuliLeixing],[ls_id],[copyNumber],[ls_product_name],[createTime],[productSF],[ProductSFCreateTime],[IsSubProduct],[is_ImportProductSF],[EditionName],[CreationTime],[LastModificationTime],[FlagDeleted],[IsActive],[TenantId],'{0}' DataVersion ," + collName + @" from {1}."
                              );
                #region file
                // The source table follows the FROM prefix and depends on the edition. Several
                // named editions map to fixed tables, and GELETECOPY and ERP_CSI share
                // Data.ENDUpgrade.
                if (EditionName.Equals(PGAConst.GELETE1))
                {
                    sbInsert.Append(string.Format(" {0}", Data.Files));
                }
                else if (EditionName.Equals(PGAConst.GELETECOPY))
                {
                    sbInsert.Append(string.Format(" {0}", Data.ENDUpgrade));
                }
                else if (EditionName.Equals(PGAConst.GELETECOPY1))
                {
                    sbInsert.Append(string.Format(" {0}", Data.HBYZ_END));
                }
                else if (EditionName.Equals(PGAConst.GELETESUBRODUCT))
                {
                    sbInsert.Append(string.Format(" {0}", Data.YGDJ));
                }
                else if (EditionName.Equals(PGAConst.UPKG))
                {
                    sbInsert.Append(string.Format(" {0}", PGAConst.UPKG));
                }
                else if (EditionName.Equals(PGAConst.ERP_CSI))
                {
                    sbInsert.Append(string.Format(" {0}", Data.ENDUpgrade));
                }
                else
                {
                    // Any other edition reads from a table named Data.YGDJ with the edition name
                    // appended.
                    sbInsert.Append(string.Format(" {0}", Data.YGDJ + EditionName));
                }

                #endregion

                // The statement is recorded in the script before it runs, so it is kept even if
                // execution throws.
                FileHelper.AppendWithWriter(sbInsert.ToString(), versionScript);
                int i = SqlHelper.ExecuteUpdate(sbInsert.ToString());
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLogCanShu(Information.PGA, LogHelper.ExceptionInfo(ex));
            }
            return false;
        }


       

    }
}
