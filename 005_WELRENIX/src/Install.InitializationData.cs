/*
 * Runs the setup of an edition's database as one long, fixed sequence of SQL batches sent through
 * DbHelperSQL, most of them picked by comparing EditionName with the XHH edition or with resource
 * texts. Installation values are written first to static fields of Initial_SQLTableInstallData:
 * server, edition, database list, encrypted hardware info, price type and bill name. That class's
 * UpdateTableData is only called further down. The later steps run in a set order: table
 * structure, table data, stored procedures, then further batches, the product class change,
 * InitProcedures and SystemEditionInit. The returned flag is only the database-existence check
 * taken midway; row counts, the tablesReady and proceduresReady flags and caught exceptions never
 * change it.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Security;
using System.Security.Policy;
using Singletons;

namespace WELRENIX
{
    /// <summary>
    /// 数据库初始化数据类库
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// 初始化系统基础数据
        /// </summary>
        /// <param name="SerVer">SQL服务器网络路径</param>
        /// <param name="SerEdition">SQL服务器版本</param>
        /// <param name="EditionName">企业版标识</param>
        /// <param name="SqlDbs">注册自动建账套的SQL数据库</param>
        /// <param name="virtualname">虚拟目录</param>
        public bool InitializationData(string SqlDbs, string SerVer, string SerEdition, string EditionName, string virtualname)
        {
            StringBuilder strSql = new StringBuilder();

            if (EditionName == Edition.XHH.ToString())
            {
                strSql = new StringBuilder();
                // Only the XHH edition gets this parameter reset, and it runs before any of the
                // shared batches below.
                strSql.Append("UPDATE SetParameters SET FieldValue='否' WHERE FieldName='BillReCheck'");
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }

            strSql = new StringBuilder();
            strSql.Append("UPDATE SetParameters SET FieldValue='是' WHERE FieldName='FlagPriceTicketDP'");
            // The leading spaces keep the two UPDATE statements apart once appended, so both go to
            // the edition database as one batch in a single ExecuteSql call.
            strSql.Append("   UPDATE SetParameters SET FieldValue='否' WHERE FieldName='IsPriceReject'");
            int bReawer = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            bool Success = false;
            // These values are assigned on the type itself, not on an instance, ahead of the new
            // Initial_SQLTableInstallData().UpdateTableData call further down.
            Initial_SQLTableInstallData.Var_SerVer = SerVer;
            Initial_SQLTableInstallData.Var_SerEdition = SerEdition;
            Initial_SQLTableInstallData.Var_EditionName = EditionName;
            Initial_SQLTableInstallData.Var_SqlDbs = SqlDbs;

            // The registration hardware text for the virtual directory is trimmed and then
            // encrypted with desCipher, using a key taken from the resource table, before it is
            // stored.
            Initial_SQLTableInstallData.Var_RegisterHardWareInfo = desCipher.Encrypt(GetRegisterHardWareInfo(virtualname).ToString().Trim(), StringResources.GetText(25089));

            if (EditionName == Edition.XHH.ToString())
            {
                Initial_SQLTableInstallData.RefPriceType = "指导零售价";
            }
            else
            {
                Initial_SQLTableInstallData.RefPriceType = "建议零售价";
            }
            // Substring uses constant start and length values, so an EditionName shorter than
            // start plus length throws ArgumentOutOfRangeException here and stops the whole setup.
            if (EditionName.Substring(IntConstants.GetInt(520), IntConstants.GetInt(524)) == StringResources.GetText(42815))
            {
                Initial_SQLTableInstallData.BsDispatchModeSetCom = StringResources.GetText(42822);
            }
            // This is the default bill name; the branch below overwrites it for the two editions
            // it matches.
            Initial_SQLTableInstallData.MoneyBillName = "业务";

            if (EditionName == StringResources.GetText(41969) || EditionName == StringResources.GetText(41974))
            {
                Initial_SQLTableInstallData.MoneyBillName = "库务";
                // Tables[0] assumes the query returns at least one result set; the rows feed the
                // menu checks that follow.
                DataTable dt = DbHelperSQL.Query(StringResources.GetText(42849).Trim(), IntConstants.GetInt(528)).Tables[0];
                string Var_SetMeeting = "";
                // Var_SetMeeting is assigned only when the row count passes this threshold, so
                // with fewer rows the static field keeps whatever value it held before.
                if (dt.Rows.Count > IntConstants.GetInt(532))
                {
                    // The checks test rows in order and stop at the first FMenuID that differs
                    // from its expected value. For example, if the first checked row holds "1005",
                    // the result is "1001/1002". If that row holds "1002" and the next holds
                    // "1007", the result is "1001/1003". If every check matches, an empty string
                    // is stored.
                    if (dt.Rows[IntConstants.GetInt(536)]["FMenuID"].ToString() != "1002")
                    {
                        Var_SetMeeting = "1001/1002";
                    }
                    else if (dt.Rows[IntConstants.GetInt(540)]["FMenuID"].ToString() != "1002")
                    {
                        Var_SetMeeting = "1001/1003";
                    }
                    else if (dt.Rows[IntConstants.GetInt(544)]["FMenuID"].ToString() != StringResources.GetText(43028))
                    {
                        Var_SetMeeting = StringResources.GetText(43031);
                    }
                    else if (dt.Rows[IntConstants.GetInt(548)]["FMenuID"].ToString() != StringResources.GetText(43028))
                    {
                        Var_SetMeeting = StringResources.GetText(43048);
                    }
                    else if (dt.Rows[IntConstants.GetInt(552)]["FMenuID"].ToString() != StringResources.GetText(43061))
                    {
                        Var_SetMeeting = StringResources.GetText(43064);
                    }
                    else if (dt.Rows[IntConstants.GetInt(556)]["FMenuID"].ToString() != StringResources.GetText(43073))
                    {
                        Var_SetMeeting = StringResources.GetText(43076);
                    }
                    Initial_SQLTableInstallData.Var_SetMeeting = Var_SetMeeting;
                }

                int right = DbHelperSQL.ExecuteSql(StringResources.GetText(43089), EditionName);
            }
            // This existence check is the value the method finally returns, whatever happens in
            // the batches after it.
            Success = DbExist.DatabaseExist(DbExist.GetConnectionString(EditionName), EditionName);
            // The builder is cleared rather than replaced, and both edition blocks below append to
            // it. Each one executes whatever text the builder holds at that moment.
            strSql.Clear();
            if (EditionName == Edition.XHH.ToString())
            {
                strSql.Append(StringResources.GetText(43257));
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }
            if (EditionName == StringResources.GetText(41969) || EditionName == StringResources.GetText(41974))
            {
                strSql.Append(StringResources.GetText(43595));
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }
            strSql = new StringBuilder();
            // Four fragments form one batch. Fragments 44037 and 44200 appear again in the next
            // batch around a different middle fragment.
            strSql.Append(StringResources.GetText(43831));
            strSql.Append(StringResources.GetText(44037));
            strSql.Append(StringResources.GetText(44054));
            strSql.Append(StringResources.GetText(44200));
            int Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(44213));
            strSql.Append(StringResources.GetText(44037));
            strSql.Append(StringResources.GetText(44415));
            strSql.Append(StringResources.GetText(44200));
            Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(44555));
            Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(45325));
            Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(46241));
            Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(46485));
            Rights = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            try
            {
                // The script file is read from the application base directory, with the encoding
                // named in the resource table.
                using (StreamReader SrVATSql = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + StringResources.GetText(46610), Encoding.GetEncoding(StringResources.GetText(42482))))
                {
                    string SqlVats = "";
                    string VatSql = "";
                    // Lines are read until ReadLine returns null. Empty lines are skipped, but
                    // whitespace-only lines are kept. For example, the lines "A", "" and "B" build
                    // "A B ".
                    while (SqlVats != null)
                    {
                        SqlVats = SrVATSql.ReadLine();
                        if (SqlVats != null)
                        {
                            if (SqlVats != "")
                            {
                                // Line breaks become single spaces, so a "--" line comment
                                // anywhere in the file would comment out every statement after it
                                // in the joined batch.
                                VatSql += SqlVats + " ";
                            }
                        }
                    }
                    SrVATSql.Close();
                    // The batch is sent only when the file held something besides whitespace.
                    if (!string.IsNullOrEmpty(VatSql.ToString().Trim()))
                    {
                        int right = DbHelperSQL.ExecuteSql(VatSql.ToString(), EditionName);
                    }
                }
            }
            catch (Exception){}

            // string.Format with no arguments returns the text with doubled braces collapsed. A
            // lone brace in the text throws FormatException.
            Rights = DbHelperSQL.ExecuteSql(string.Format(StringResources.GetText(46683)).ToString(), EditionName);

            string PartSql = "";
            // The first branch compares EditionName with a resource prefix added in front of it.
            // When no branch matches, PartSql stays empty and is still passed to ExecuteSql.
            if ((StringResources.GetText(1302) + EditionName) == StringResources.GetText(50429))
            {
                PartSql = string.Format(StringResources.GetText(50438));
            }
            else if (EditionName == StringResources.GetText(41969) || EditionName == StringResources.GetText(41974))
            {
                PartSql = string.Format(StringResources.GetText(55666));
            }
            else if (EditionName == Edition.XHH.ToString())
            {
                PartSql = string.Format(StringResources.GetText(57562));
                // Inside the XHH branch, the extra fragment is appended unless EditionName equals
                // one of the eight listed resource texts.
                if (EditionName != StringResources.GetText(59478)
                    && EditionName != StringResources.GetText(59499)
                    && EditionName != StringResources.GetText(59520)
                    && EditionName != StringResources.GetText(59549)
                    && EditionName != StringResources.GetText(59578)
                    && EditionName != StringResources.GetText(59607)
                    && EditionName != StringResources.GetText(59626)
                    && EditionName != StringResources.GetText(59645))
                {
                    PartSql = PartSql + StringResources.GetText(59664);
                }
            }
            Rights = DbHelperSQL.ExecuteSql(PartSql.ToString(), EditionName);

            strSql = new StringBuilder();
            if (EditionName == Edition.XHH.ToString())
            {
                strSql.Append(StringResources.GetText(60098));
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }

            strSql = new StringBuilder();
            strSql.AppendLine(StringResources.GetText(60432));
            int right3 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            // ScriptSql stays empty when none of the three edition tests match, and that empty
            // text is still executed below.
            string ScriptSql = "";
            if (EditionName == StringResources.GetText(41969) || EditionName == StringResources.GetText(41974))
            {
                ScriptSql = string.Format(StringResources.GetText(60900));
            }
            else if (EditionName == Edition.XHH.ToString())
            {
                ScriptSql = string.Format(StringResources.GetText(64568));
            }
            else if (EditionName == StringResources.GetText(42815))
            {
                ScriptSql = string.Format(StringResources.GetText(68168));
            }
            right3 = DbHelperSQL.ExecuteSql(ScriptSql.ToString(), EditionName);

            strSql = new StringBuilder();
            strSql.AppendLine(StringResources.GetText(78480));
            right3 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            // Table structure is created before table data and procedures are installed. The
            // tablesReady result is not used in the return value.
            bool tablesReady = InitTableStructure(EditionName);
            new Initial_SQLTableInstallData().UpdateTableData(EditionName, SerVer);
            new ProInstallData().InstallProcedure(EditionName, SerVer);

            strSql = new StringBuilder();
            strSql.AppendLine(StringResources.GetText(81456));
            // This call uses the single-argument overload, without EditionName, unlike the
            // edition-targeted calls around it.
            int right4 = DbHelperSQL.ExecuteSql(strSql.ToString());

            strSql = new StringBuilder();
            if (EditionName == StringResources.GetText(82810))
            {
                strSql.AppendLine(StringResources.GetText(82815));
                strSql.AppendLine(StringResources.GetText(84357));
            }
            else
            {
                strSql.AppendLine(StringResources.GetText(85105));
            }
            int right5 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

            StringBuilder strSql1 = new StringBuilder();
            // AppendFormat without arguments follows the same brace rules as string.Format; a
            // failure is logged and the sequence continues.
            strSql1.AppendFormat(StringResources.GetText(86599));
            try
            {
                int right = DbHelperSQL.ExecuteSql(strSql1.ToString(), EditionName);
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(92973) + ex.Message);
            }

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(93032));
            strSql.Append(StringResources.GetText(93212));
            strSql.Append(StringResources.GetText(94206));
            strSql.Append(StringResources.GetText(94233));
            // Fragment 95159 is inserted between each pair of the later fragments in this batch.
            strSql.Append(StringResources.GetText(95159));
            strSql.Append(StringResources.GetText(95182));
            strSql.Append(StringResources.GetText(95159));
            strSql.Append(StringResources.GetText(96078));
            strSql.Append(StringResources.GetText(95159));
            strSql.Append(StringResources.GetText(96962));
            try
            {
                // The same batch runs first on the server given by SerVer and then on the edition
                // database. If the server run throws, the edition run is skipped and only the
                // error is logged.
                DbHelperSQL.ExecuteServerSql(strSql.ToString(), SerVer);
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(97676) + ex.Message);
            }

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(97747));
            strSql.Append(StringResources.GetText(5513));
            strSql.Append(StringResources.GetText(97874));
            strSql.Append(StringResources.GetText(97969));
            strSql.Append(StringResources.GetText(98215));
            strSql.Append(StringResources.GetText(22769));
            try
            {
                DbHelperSQL.ExecuteServerSql(strSql.ToString(), SerVer);
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(98567) + ex.Message);
            }

            // The executed script is written to the SQL log only after it succeeds; on failure
            // only the error message is logged.
            ScriptSql = string.Format(StringResources.GetText(98652));
            try
            {
                int right = DbHelperSQL.ExecuteSql(ScriptSql.ToString(), EditionName);
                Debuginfo.SqlLog(StringResources.GetText(104768) + ScriptSql.ToString());
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(104845) + ex.Message);
            }

            ScriptSql = string.Format(StringResources.GetText(104902));
            try
            {
                int right = DbHelperSQL.ExecuteSql(ScriptSql.ToString(), EditionName);
                Debuginfo.SqlLog(StringResources.GetText(114426) + ScriptSql.ToString());
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(114586) + ex.Message);
            }

            ScriptSql = string.Format(StringResources.GetText(114697));
            ScriptSql = ScriptSql + string.Format(StringResources.GetText(115651));
            try
            {
                // Here the edition database runs the combined script before the server does, the
                // reverse of the two batches above.
                int right = DbHelperSQL.ExecuteSql(ScriptSql.ToString(), EditionName);
                DbHelperSQL.ExecuteServerSql(ScriptSql.ToString(), SerVer);
            }
            catch (Exception ex)
            {
                Debuginfo.NetErr(StringResources.GetText(114586) + ex.Message);
            }

            strSql = new StringBuilder();
            if (EditionName == StringResources.GetText(82810))
            {
                strSql.Append(StringResources.GetText(116629));
            }
            // The batch runs only when the edition test above appended text to the builder.
            if (!string.IsNullOrEmpty(strSql.ToString()))
            {
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(116887));
            int right6 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            // The product class change runs right after the preceding batch on the same edition.
            new WLTBLL.PartInfoAll().ChangeProductclass(EditionName);

            strSql = new StringBuilder();
            strSql.Append(StringResources.GetText(117109));
            int right7 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            // Procedures are initialised after the preceding batch, and their result is not used
            // in the return value.
            bool proceduresReady = InitProcedures(EditionName);
            if (EditionName == StringResources.GetText(28877))
            {
                strSql = new StringBuilder();
                strSql.Append(StringResources.GetText(121311));
                int right = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
            }

            // Edition-wide setup for the virtual directory and server runs last. Success still
            // reflects only the existence check made earlier.
            SystemEditionInit(virtualname, SerVer);
            return Success;
        }
    }
}
