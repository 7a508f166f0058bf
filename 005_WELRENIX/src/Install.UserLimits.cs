/*
 * Sets up edition-specific installation data by building SQL text and running it through
 * BillTemplateH.GetSqlRowsAffected or bll, with success judged by affected rows or existence
 * checks. The edition name passed in chooses the target table, column and remark values.
 * Initial_Belrator_UserLimit runs Initial_Belrator_UserLimitParNew first and needs it to succeed.
 * SetBelrator_UserLimit replaces the whole user-limit table with rows from a model list.
 * AddSuperUser and SqlText double single quotes in the values they embed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using DBUtility;
using ClassLibraryMD;
using System.Data.Sql;

namespace WELRENIX
{
    /// <summary>
    /// 初始化操作类
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// 设置版本类型
        /// </summary>
        public bool UpdateDataEdition(string EditionName)
        {
            // If EditionName matches none of the three constants, sqlstr stays empty and devtable
            // keeps the secret-key table, and both are still passed to GetSqlInsert.
            string sqlstr = "";
            string devtable = SystemTableName.Belrator_Dev_SecretKey;
            // String == is ordinal and case-sensitive, so an edition name in different casing
            // falls through to the default table.
            if (EditionName == EditionNameConst.SaaSEdition)
            {
                devtable = SystemTableName.Department;
                sqlstr = string.Format("update {0} set EditionName='{1}' where id<>'' ", devtable, RALMEVELEditionService.GetEditionBelrator);
            }
            else if (EditionName == EditionNameConst.BankEdition)
            {
                devtable = SystemTableName.SilverligA_Redistribution;
                sqlstr = string.Format("update {0} set msgcontent='{1}' where id<>'' ", devtable, RALMEVELEditionService.GetEditionBelrator);
            }
            else if (EditionName == EditionNameConst.HealthEdition)
            {
                devtable = SystemTableName.SilverligA_Table_Upgrade_Mess;
                sqlstr = string.Format("update {0} set Remark='{1}' where id<>'' ", devtable, RALMEVELEditionService.GetEditionBelrator);
            }
            // Gives true only when the executed statement reports at least one affected row, and
            // false for zero or a negative count.
            if (BillTemplateH.GetSqlRowsAffected(GetSqlInsert(devtable, EditionName, sqlstr)) <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only builds the SQL and does not run it, so the caller must execute the returned text.
        /// The leading DELETEs remove any existing ROOT01 rows from both tables so a rerun does not
        /// hit a duplicate id. Users always receives the fixed id ROOT01, while CurrentUser
        /// receives the given UserId.
        /// </summary>
        public string AddSuperUser(string UserId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM Users where Id='ROOT01';DELETE FROM CurrentUser where Id='ROOT01';INSERT INTO Users (");
            sb.Append("Id,UserCode,UserName,UserPassword,UserLevel,State");
            sb.Append(") VALUES ('ROOT01','S','ROOTUSER','PASSWORD_HASH_PLACEHOLDER','99',1");
            sb.Append("); ");
            sb.Append("INSERT INTO CurrentUser (");
            sb.Append("Id,UserCode,UserName,UserPassword,UserLevel,State");
            sb.Append(") VALUES (");
            // Quotes are doubled, so O'Neil becomes O''Neil. A null UserId formats as an empty
            // string, which gives the value ''.
            sb.AppendFormat("'{0}','S','ROOTUSER','PASSWORD_HASH_PLACEHOLDER','99',1", UserId == null ? null : UserId.Replace("'", "''"));
            sb.Append("); ");
            return sb.ToString();
        }
        #region 价格类型

        /// <summary>
        /// 初始化 价格类型表
        /// </summary>
        public bool Initial_Belrator_PriceType(string EditionName)
        {
            // The method's return value comes only from WriteLog, so a failed insert below does
            // not change it.
            bool result = false;
            result = WriteLog(EditionName);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string Remark = "";
            string IsDefault = string.Empty;
            // For any other edition, Remark and IsDefault stay empty. Only the health edition sets
            // IsDefault to Y.
            if (EditionName == EditionNameConst.SaaSEdition)
            {
                Remark = "SaaS";
            }
            else if (EditionName == EditionNameConst.HealthEdition)
            {
                IsDefault = "Y";
                Remark = "药房";
            }
            else if (EditionName == EditionNameConst.BankEdition)
            {
                Remark = "银企";
            }
            // When the first statement affects no rows, a second batch runs. It holds an
            // explicit-column insert and a row for the agent table, and its own row count is
            // ignored.
            if (BillTemplateH.GetSqlRowsAffected(GetSqlInsert(SystemTableName.Belrator_Priority, "Belrator_Priority", "1", RALMEVELEditionService.GetEditionBelrator, "名称来自基础价格.", "@", "", Remark, IsDefault, "11111111111111111", "Belrator_Priority_1")) <= 0)
            {
                sb = new System.Text.StringBuilder();
                sb.Append(GetSqlInsert(SystemTableName.Belrator_Priority, "Id,Priority,PriceName,Remark,IsUsing,IsCUsing,IsWUsing,IsPUsing,IsRUsing,CompanyID", "'Belrator_Priority_1','1','#','@','','" + Remark + "','" + IsDefault + "','11111111111111111','" + RALMEVELEditionService.GetEditionBelrator + "'"));
                sb.Append(GetSqlInsert(SystemTableName.Belrator_Priority_Agent, "Belrator_Priority_Agent", "1", "#", "@", RALMEVELEditionService.GetEditionBelrator));
                BillTemplateH.GetSqlRowsAffected(sb.ToString());
            }
            return result;
        }
        #endregion

        #region 账号个数控制

        public bool Initial_Belrator_UserLimit(string EditionName)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool result = false;
            // The secret-key SQL runs here before the existence check. The check below goes on
            // only if this returned true.
            result = Initial_Belrator_UserLimitParNew(EditionName);
            if (bll.ExistsSql(GetSqlInsert(SystemTableName.Belrator_UserLimit, "Belrator_UserLimit", "1", RALMEVELEditionService.GetEditionBelrator)) && result)
            {
                // Remark defaults to the UserLimitPar table name. The SaaS edition uses the
                // Dev_Secretkey name instead.
                string Remark = SystemTableName.Belrator_UserLimitPar;
                if (EditionName == EditionNameConst.SaaSEdition)
                {
                    Remark = SystemTableName.Dev_Secretkey;
                }
                // Returns true only when both existence checks succeed.
                if (bll.ExistsSql(GetSqlInsert(SystemTableName.Belrator_UserLimit, "IsAddUser,MaxUser,Remark,CompanyID", "'Y','350','" + Remark + "','" + RALMEVELEditionService.GetEditionBelrator + "','Belrator_UserLimit_1'")))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 快速
        /// </summary>
        public bool Initial_Belrator_UserLimitParNew(string editionName)
        {
            // The SQL comes from RALMEVELEditionHelper for the given edition and is logged before
            // it runs.
            string SaaSSql = RALMEVELEditionHelper.GetSecretKeySql(editionName);
            WriteLog("增加：" + SaaSSql);
            // Any ExecuteNonQuery result of zero or less counts as failure.
            if (bll.ExecuteNonQuery(SaaSSql) <= 0)
            {
                return false;
            }
            return true;
        }
        
        #endregion


        public bool SetBelrator_UserLimit(List<Initial_Belrator_UserLimitNewModel> limitmodel, string EditionName)
        {
            // Any exception while building or running the batch, including a null list, is logged
            // under Install/SetBelrator_UserLimit and gives false.
            try
            {
                StringBuilder sb = new StringBuilder();
                // The truncate runs first in the same batch, so the table ends up holding only the
                // rows from limitmodel. With an empty list the batch is only the truncate.
                sb.Append(" truncate table " + SystemTableName.Belrator_UserLimit + " ; ");
                // Each model adds one INSERT with 44 values, {0} to {43}. The order of the SqlText
                // arguments must match the column list one to one, because a shifted argument
                // would write a value into the wrong column without any error.
                for (int i = 0; i < limitmodel.Count; i++)
                {
                    // Several source properties named Html feed columns named Sql, for example
                    // AddUserHtml goes to AddUserSql. Every value, numeric ones like MaxUser
                    // included, is written as quoted text.
                    sb.AppendFormat(@"INSERT INTO " + SystemTableName.Belrator_UserLimit + @" 
(IsAddUser, MaxUser, AddUserSql, IsAddCompany, MaxCompany, AddCompanySql, 
IsAddCrm, MaxCrm, AddCrmSql, IsAddMet, MaxMet, AddMetSql, IsAddSuppler, MaxSuppler, AddSupplerSql,
IsAddJc, MaxJc, AddJcSql, IsAddStyle, MaxStyle, AddStyleSql, Is1, IsAddSs, MaxSs, AddSsSql, IsAddReturn, MaxReturn, AddReturnSql, IsAddHuiGu, MaxHuiGu, AddHuiGuSql,
IsAddKc, MaxKc, AddKcSql, Is2, Is3, Is4, Is5
 ,IsAddProBom,MaxProBom,AddProBomSql,IsAddMenu,MaxMenu,Deptid)
VALUES  ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}', '{12}', '{13}', '{14}', '{15}', '{16}', '{17}', '{18}', '{19}', '{20}', '{21}', '{22}'
, '{23}', '{24}', '{25}', '{26}', '{27}', '{28}', '{29}', '{30}', '{31}', '{32}', '{33}', '{34}', '{35}', '{36}','{37}','{38}','{39}','{40}','{41}','{42}','{43}');", SqlText(limitmodel[i].IsAddUser), SqlText(limitmodel[i].MaxUser), SqlText(limitmodel[i].AddUserHtml), SqlText(limitmodel[i].IsAddCompany), SqlText(limitmodel[i].MaxCompany), SqlText(limitmodel[i].AddCompanyHtml),
 SqlText(limitmodel[i].IsAddCrm), SqlText(limitmodel[i].MaxCrm), SqlText(limitmodel[i].AddCrmHtml), SqlText(limitmodel[i].IsAddMet), SqlText(limitmodel[i].MaxMet), SqlText(limitmodel[i].AddMetHtml), SqlText(limitmodel[i].IsAddSuppler), SqlText(limitmodel[i].MaxSuppler), SqlText(limitmodel[i].AddSupplerHtml),
 SqlText(limitmodel[i].IsAddJc), SqlText(limitmodel[i].MaxJc), SqlText(limitmodel[i].AddJcSql), SqlText(limitmodel[i].IsAddStyle), SqlText(limitmodel[i].MaxStyle), SqlText(limitmodel[i].AddStyleHtml), SqlText(limitmodel[i].Is1), SqlText(limitmodel[i].IsAddSs), SqlText(limitmodel[i].MaxSs),
 SqlText(limitmodel[i].AddSsSql), SqlText(limitmodel[i].IsAddReturn), SqlText(limitmodel[i].MaxReturn), SqlText(limitmodel[i].AddReturnSql), SqlText(limitmodel[i].IsAddHuiGu), SqlText(limitmodel[i].MaxHuiGu), SqlText(limitmodel[i].AddHuiGuSql),
 SqlText(limitmodel[i].IsAddKc), SqlText(limitmodel[i].MaxKc), SqlText(limitmodel[i].AddKcHtml), SqlText(limitmodel[i].Is2), SqlText(limitmodel[i].Is3), SqlText(limitmodel[i].Is4), SqlText(limitmodel[i].Is5),SqlText(limitmodel[i].IsAddProBom),SqlText(limitmodel[i].MaxProBom),SqlText(limitmodel[i].AddProBomHtml),SqlText(limitmodel[i].IsAddMenu),SqlText(limitmodel[i].MaxMenu),SqlText(limitmodel[i].Deptid));

                }
                // The full batch is logged before it runs, so the log holds the exact SQL that was
                // sent.
                WriteLog("增加：" + sb.ToString());
                int count = BillTemplateH.GetSqlRowsAffected(sb.ToString());
                // Success means the batch reported at least one affected row.
                return count > 0;
            }
            catch (Exception ex)
            {
                ErrorInfo.WriteCatchLog("Install/SetBelrator_UserLimit", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b, and returns null for null. AppendFormat
        /// writes a null as empty text, so that column receives ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
