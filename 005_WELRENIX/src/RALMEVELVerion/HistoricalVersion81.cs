/*
 * Builds and runs the database statements for one upgrade step, in two public methods that share
 * the Install helper in ins and the script name in versionScript. TableStructure and TableData
 * each take a StringBuilder from Sql.GetPlatform. They add statements to it through Install and
 * InstanceHolder1272.FillTemplate, then pass Sql.GetSql of that builder to
 * DbHelperSQL.ExecuteProce together with versionScript. TableData also picks between two text
 * values from the edition name, and adds an extra block when Install.VersionOld is not empty.
 * Inside each try, any exception is logged and turned into false. Nothing in this class makes
 * callers run the two methods in a set order.
 */
using DBUtility;
using System;
using System.Data.SqlClient;
using System.Text;
using ManagementDepartment.Common;
using Singletons;


namespace WELRENIX.RALMEVELVerion {
    /// <summary>
    /// Both public methods build on one Install instance per object, so two calls on the same
    /// object share ins.
    /// </summary>
    class HistoricalVersion81 {
        /// <summary>
        /// Builds each statement from table and column texts plus the edition name; TableStructure
        /// uses PlatformRoleExit and TableData uses PlatformColumn.
        /// </summary>
        Install ins = new Install();
        /// <summary>
        /// Passed unchanged as the second argument of both DbHelperSQL.ExecuteProce calls, so the
        /// two methods always run against the same script name.
        /// </summary>
        private string versionScript = "WELRENIX.RALMEVELVerion.ScriptFile.Nzero_49300_NEW_TABLE_V1.0.sql";
        public HistoricalVersion81(){}
        /// <summary>
        /// 修改表结构
        /// </summary>
        public bool TableStructure(string editionName) {
            System.Text.StringBuilder strPlatform = Sql.GetPlatform;
            try {
                // The calls run in a fixed order with the same builder each time, so inserting or
                // reordering one changes the order in which they reach Sql.GetSql.
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1242821), StringResources.GetText(3221755), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1242821), StringResources.GetText(3221776), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1242821), StringResources.GetText(3221807), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1348895), StringResources.GetText(3221830), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1242821), StringResources.GetText(3221853), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1582976), StringResources.GetText(3221874), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1349803), StringResources.GetText(3221889), StringResources.GetText(1502667), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1349803), StringResources.GetText(3221936), StringResources.GetText(1502667), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1349803), StringResources.GetText(3221989), StringResources.GetText(1502667), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1349803), StringResources.GetText(3222022), StringResources.GetText(1502667), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1268434), StringResources.GetText(1292996), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1348895), StringResources.GetText(3222063), StringResources.GetText(3222100), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1348895), StringResources.GetText(3222129), StringResources.GetText(3222100), StringResources.GetText(1243275), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1292492), StringResources.GetText(3222166), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(3222197), StringResources.GetText(3222254), StringResources.GetText(1177156), StringResources.GetText(1213113), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(3222309), StringResources.GetText(3222254), StringResources.GetText(1177156), StringResources.GetText(1213113), editionName));
                // These three calls pass three text values before editionName instead of four, so
                // they use a different PlatformRoleExit overload from the calls above.
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1582558), StringResources.GetText(3222366), StringResources.GetText(3222387), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1582558), StringResources.GetText(3222414), StringResources.GetText(3222387), editionName));
                Sql.GetSql(strPlatform, ins.PlatformRoleExit(StringResources.GetText(1582558), StringResources.GetText(3222435), StringResources.GetText(3222387), editionName));

                // Runs only after every call above has returned; an exception from any of them
                // skips execution and goes straight to the catch.
                DbHelperSQL.ExecuteProce(Sql.GetSql(strPlatform), versionScript);
            }
            catch (Exception ex) {
                // Failures are logged with the step name and reported as false, so the caller
                // does not see the exception.
                MLogo.Log.Error("修改表结构" + ex);
                // The caller gets false whether the failure came while building the statements or
                // while executing them.
                return false;
            }
            // When the statements above ran without error, the result comes from a fixed constant.
            return IntConstants.GetInt(138792) != 0;
        }

        /// <summary>
        /// 插入表数据
        /// </summary>
        public bool TableData(string EditionName) {
            System.Text.StringBuilder strPlatform = Sql.GetPlatform;
            string strCopy = StringResources.GetText(42804);
            // Substring runs outside the try, so a null EditionName or one shorter than start plus
            // length throws straight to the caller instead of being logged and returning false.
            if (EditionName.Substring(IntConstants.GetInt(138796), IntConstants.GetInt(138800)) == StringResources.GetText(29001)) {
                strCopy = StringResources.GetText(121821);
            }
            try {
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1242821), StringResources.GetText(3221755), StringResources.GetText(1025432), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1242821), StringResources.GetText(3221776), StringResources.GetText(1025432), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1348895), StringResources.GetText(3221830), StringResources.GetText(1025432), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1242821), StringResources.GetText(3221807), StringResources.GetText(1177433), EditionName));
                // Each FillTemplate call gets a template text and a separator array whose size
                // comes from its own IntConstants entry.
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3222487), ArrayFactory.CreateSeparators(IntConstants.GetInt(138804)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3223373), ArrayFactory.CreateSeparators(IntConstants.GetInt(138808)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3223867), ArrayFactory.CreateSeparators(IntConstants.GetInt(138812)));
                if (!Rivet.IsEmpty(Install.VersionOld)) {
                    // Five template fragments are joined with strCopy between each pair, so
                    // strCopy appears exactly four times in the text handed to FillTemplate.
                    InstanceHolder1272.FillTemplate(strPlatform,
                        StringResources.GetText(3224269) + strCopy
                        + StringResources.GetText(3224937) + strCopy
                        + StringResources.GetText(3226479) + strCopy
                        + StringResources.GetText(3228457) + strCopy
                        + StringResources.GetText(3229623),
                        ArrayFactory.CreateSeparators(IntConstants.GetInt(138856)));
                }
                // This text is appended directly to the builder, without FillTemplate or Install.
                strPlatform.Append(StringResources.GetText(3230313));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3242713), ArrayFactory.CreateSeparators(IntConstants.GetInt(138860)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3253137), ArrayFactory.CreateSeparators(IntConstants.GetInt(138864)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3258905), ArrayFactory.CreateSeparators(IntConstants.GetInt(138868)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3259063), ArrayFactory.CreateSeparators(IntConstants.GetInt(138872)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3259311), ArrayFactory.CreateSeparators(IntConstants.GetInt(138876)));
                InstanceHolder1272.FillTemplate(strPlatform, StringResources.GetText(3263371), ArrayFactory.CreateSeparators(IntConstants.GetInt(138880)));
                // Only the column calls from here on come after the template block; the first four
                // ran before it, so the order of the work is split around the templates.
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1242821), StringResources.GetText(3221853), StringResources.GetText(1177433), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1582976), StringResources.GetText(3221874), StringResources.GetText(1177433), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1349803), StringResources.GetText(3221889), StringResources.GetText(3267097), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1349803), StringResources.GetText(3221936), StringResources.GetText(3267097), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1349803), StringResources.GetText(3221989), StringResources.GetText(3267097), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1349803), StringResources.GetText(3222022), StringResources.GetText(3267097), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1348895), StringResources.GetText(3222063), StringResources.GetText(3267097), EditionName));
                Sql.GetSql(strPlatform, ins.PlatformColumn(StringResources.GetText(1348895), StringResources.GetText(3222129), StringResources.GetText(3267097), EditionName));

                DbHelperSQL.ExecuteProce(Sql.GetSql(strPlatform), versionScript);

                // Passes the same builder content a second time, this time to
                // DBClass.GetExecuteSql with the edition name, after ExecuteProce has returned.
                int I = DBClass.GetExecuteSql(Sql.GetSql(strPlatform), EditionName);

            }
            catch (Exception ex) {
                // The log entry begins with this method's step name, so a failure here can be told
                // apart from one logged by TableStructure.
                MLogo.Log.Error("插入表数据" + ex);
                // Like TableStructure, the exception does not reach the caller, and the return
                // value says whether the work succeeded.
                return false;
            }

            // As in TableStructure, after the work above succeeds the return value is a fixed
            // constant.
            return IntConstants.GetInt(138884) != 0;
        }
    }
}
