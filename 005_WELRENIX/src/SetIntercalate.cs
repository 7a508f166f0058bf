/*
 * Reads and maintains account-set records and lists databases on a SQL Server instance, all
 * through the static DbHelperSQLP helper. Every statement is built by string concatenation:
 * SqlText escapes values placed inside quoted literals, and SqlName bracket-quotes database names
 * used as identifiers. Most writers return true when ExecuteSql reports a positive count. The
 * lookup methods return a DataTable, a bool, or a status string. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DBUtility;

namespace WELRENIX
{
    public partial class SetIntercalate
    {
        public SetIntercalate()
        {
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null in C# adds nothing, so a null
        /// argument ends up as the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Wraps the value in brackets and doubles any closing bracket, e.g. a]b becomes [a]]b]. A
        /// null value becomes [].
        /// </summary>
        private static string SqlName(string value)
        {
            return "[" + (value ?? string.Empty).Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Returns the names of online databases, newest name first by descending sort, leaving out
        /// the listed system and report databases and the one name passed in.
        /// </summary>
        public DataTable GetdatabseSql(string sqldatatbase)
        {
            DataTable dataTable = new DataTable();
            return DbHelperSQLP.Query("select name from sysdatabases where name not in ('master','ReportServer','ReportServerTempDB','model','tempdb','msdb','" + SqlText(sqldatatbase) + "') and (DATABASEPROPERTYEX(name, 'Status') = 'ONLINE') order by name DESC").Tables[0];
        }
        /// <summary>
        /// True when sysdatabases holds at least one row whose name equals the argument.
        /// </summary>
        public bool GetezistList(string name)
        {
            bool result = false;
            if (DbHelperSQLP.Query("select * from sysdatabases where name = '" + SqlText(name) + "'").Tables[0].Rows.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 设置账套管理的数据集
        /// </summary>
        /// <param name="Type">设置账套的模式（普通个别客户用的软件文件存放方式ASPOrPhp：ADD，IIS模式MIX设置方式不一样）</param>
        /// <param name="VirtualName">软件文件存放的虚拟目录名称（普通模式：项目名称，IIS模式：区号）</param>
        /// <param name="IsItSort">是否按Sort排序（普通模式：false，IIS模式：true）</param>
        /// <param name="IsIIs">IIS模式（普通模式设置为空串，IIS模式强制设置点击Edition.aspx页面所返回的VirtualName值）</param>
        /// <returns>返回数据集</returns>
        public DataTable GetAccountSetData(string Type, string VirtualName, bool IsItSort, string IsIIs)
        {
            DataTable dataTable = new DataTable();
            StringBuilder stringBuilder = new StringBuilder();
            // The Type filter is always applied. The next branch adds exactly one more condition.
            stringBuilder.Append("select * from RALMEVEL2_ZTinfo where Type='" + SqlText(Type) + "' ");
            stringBuilder.Append(" ");
            stringBuilder.Append("");
            // With an empty VirtualName in MIX mode, rows are chosen by their IsIIs column instead
            // of by directory. In every other case VirtualName is matched, and a null VirtualName
            // matches only rows whose VirtualName is ''.
            if (string.IsNullOrEmpty(VirtualName) && IsIIs == "MIX")
            {
                stringBuilder.Append("and IsIIs in ('ADD','Both')");
            }
            else
            {
                stringBuilder.Append(" and VirtualName='" + SqlText(VirtualName) + "'");
            }
            // Without sorting, the row order is whatever the server returns.
            if (IsItSort)
            {
                stringBuilder.Append(" order by Sort");
            }
            try
            {
                // Only the first result set is returned. Query errors propagate to the caller.
                dataTable = DbHelperSQLP.Query(stringBuilder.ToString()).Tables[0];
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// 账套列表：配置库表 edition 的各账套（编号、名称、数据库、密钥、路径）；IsItSort 时按编号排序
        /// </summary>
        public DataTable GetAccountSetList(string Type, string VirtualName, bool IsItSort, string IsIIs)
        {
            // Only IsItSort affects this query. It reads every row of the edition table, and the
            // other three parameters are not used.
            return DbHelperSQLP.Query("select edit_id,edit_name,edit_dbsname,edit_secret,edit_deskey,edit_path,edit_apppath from edition" + (IsItSort ? " order by edit_id" : "")).Tables[0];
        }
        public bool UpdateBelrator_Servers(string SqlDbs)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The statement has no WHERE clause, so every row of RALMEVEL2_Servers gets State=2
            // and the same SqlDbs.
            stringBuilder.Append("update RALMEVEL2_Servers set ");
            stringBuilder.Append("State=2,");
            stringBuilder.Append("SqlDbs='" + SqlText(SqlDbs) + "' ");
            stringBuilder.Append("");
            // False when no row was updated, for example when the table is empty.
            if (DbHelperSQLP.ExecuteSql(stringBuilder.ToString()) <= 0)
            {
                return false;
            }
            return true;
        }
        public DataTable GetTypeListData(string strWhere)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select Sort,Type,SetName from RALMEVEL2_ZTinfo ");
            stringBuilder.Append(" ");
            // strWhere must not be null, because Trim is called on it. It is appended unescaped,
            // so the caller must supply a complete, already-escaped condition.
            if (strWhere.Trim() != "")
            {
                stringBuilder.Append(" where " + strWhere);
            }
            return DbHelperSQLP.Query(stringBuilder.ToString()).Tables[0];
        }
        /// <summary>
        /// 动态获取数据库服务器中数据库列表
        /// </summary>
        /// <returns></returns>
        public DataTable sysdatabases()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select distinct(CharDbName) from ");
            stringBuilder.Append("(");
            // Collects candidate names from three sources: real databases, ma2_book.Bookname and
            // MAS..ZTSQL.Mcode. The outer distinct over the aliased union gives one row per name.
            stringBuilder.Append("select name CharDbName from sysdatabases union select Bookname CharDbName from ma2_book union select Mcode CharDbName from MAS..ZTSQL");
            stringBuilder.Append(")a ");
            DataTable dataTable = new DataTable();
            // This Query overload is passed the table to fill, and that table, not the return
            // value, is what the method hands back.
            DataTable dataTable2 = DbHelperSQLP.Query(stringBuilder.ToString(), dataTable);
            return dataTable;
        }
        public bool AddZTinfo(string ZTCode, string ZTname, string EditionType, string EditionName, string ShowEditionName, string SqlDatatBase, string VirtualName)
        {
            bool result = false;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("insert into RALMEVEL2_ZTinfo (");
            StringBuilder stringBuilder2 = stringBuilder;
            string[] array = new string[15];
            // Column order here must match the value order in array[1]..array[13]. Each value is
            // escaped and placed between the '...' separators.
            array[0] = "ZTCode,ZTname,Type,SetName,ShowSetName,SqlDbs,VirtualName) values('";
            array[1] = SqlText(ZTCode);
            array[2] = "','";
            array[3] = SqlText(ZTname);
            array[4] = "','";
            array[5] = SqlText(EditionType);
            array[6] = "','";
            array[7] = SqlText(EditionName);
            array[8] = "','";
            array[9] = SqlText(ShowEditionName);
            array[10] = "','";
            array[11] = SqlText(SqlDatatBase);
            array[12] = "','";
            array[13] = SqlText(VirtualName);
            array[14] = "');";
            stringBuilder2.Append(string.Concat(array));
            // True when the insert reports a positive count. Errors from a duplicate key or a
            // similar failure are not caught here.
            if (DbHelperSQLP.ExecuteSql(stringBuilder.ToString()) > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 在账套管理表中更新或者添加一条账套记录
        /// </summary>
        /// <param name="ZTCode">账套代码</param>
        /// <param name="ZTname">账套名称</param>
        /// <param name="EditionType">版本模式</param>
        /// <param name="EditionName">软件版本</param>
        /// <param name="ShowEditionName">显示软件版本</param>
        /// <param name="SqlDatatBase">账套数据库名</param>
        /// <param name="virtualname">虚拟目录</param>
        /// <returns>返回true表示更新成功，返回false表示更新失败</returns>
        public bool UpdateZTinfo(string ZTCode, string ZTname, string EditionType, string EditionName, string ShowEditionName, string SqlDatatBase, string virtualname)
        {
            bool result = false;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = stringBuilder;
            string[] array = new string[12];
            // Only existing rows are changed, and no insert is done. The array ends with the
            // ShowSetName value, and the closing quote for it is appended afterwards.
            array[0] = "update RALMEVEL2_ZTinfo set ";
            array[1] = "ZTname='";
            array[2] = SqlText(ZTname);
            array[3] = "',";
            array[4] = "Type='";
            array[5] = SqlText(EditionType);
            array[6] = "',";
            array[7] = "SetName='";
            array[8] = SqlText(EditionName);
            array[9] = "',";
            array[10] = "ShowSetName='";
            array[11] = SqlText(ShowEditionName);
            stringBuilder2.Append(string.Concat(array));
            stringBuilder.Append("',");
            stringBuilder.Append("SqlDbs='" + SqlText(SqlDatatBase) + "' ");
            stringBuilder.Append("where ZTCode='" + SqlText(ZTCode) + "' ");
            // virtualname must not be null, because Trim is called on it. A blank or
            // whitespace-only value updates every row with this ZTCode, while a non-blank value
            // limits the update to that directory.
            if (!string.IsNullOrEmpty(virtualname.Trim()))
            {
                stringBuilder.Append("and VirtualName='" + SqlText(virtualname) + "' ");
            }
            if (DbHelperSQLP.ExecuteSql(stringBuilder.ToString()) > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 在账套管理表中删除一条账套记录
        /// </summary>
        /// <param name="ZTCode">账套代码</param>
        /// <param name="VirtualName">虚拟目录</param>
        /// <returns>返回true表示更新成功，返回false表示更新失败</returns>
        public bool DELZTinfo(string ZTCode, string VirtualName)
        {
            // Returns false when nothing matched.
            bool result = false;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("delete from RALMEVEL2_ZTinfo where ZTCode='" + SqlText(ZTCode) + "' ");
            // Unlike UpdateZTinfo there is no Trim here, so a single space is used as a filter and
            // matches only VirtualName=' '.
            if (!string.IsNullOrEmpty(VirtualName))
            {
                stringBuilder.Append("and VirtualName='" + SqlText(VirtualName) + "' ");
            }
            if (DbHelperSQLP.ExecuteSql(stringBuilder.ToString()) > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 删除账套管理表中对应的虚拟目录信息[IIS模式下使用]
        /// </summary>
        /// <param name="VirtualName">虚拟目录</param>
        /// <returns></returns>
        public bool DeleteZTInfoInVirtualDirectory(string VirtualName)
        {
            bool result = false;
            // Removes every account-set row under the directory, whatever its ZTCode.
            if (DbHelperSQLP.ExecuteSql("delete from RALMEVEL2_ZTinfo where VirtualName ='" + SqlText(VirtualName) + "'") > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 修改账套管理表中对应的虚拟目录信息[IIS模式下使用]
        /// </summary>
        /// <param name="oldVirtualName">旧虚拟目录名</param>
        /// <param name="VirtualName">新虚拟目录名</param>
        /// <returns>成功返回True，失败返回False</returns>
        public bool EditZTInfoInVirtualDirectory(string oldVirtualName, string VirtualName)
        {
            bool result = false;
            // Renames the directory on every row that carries the old name. The array slots left
            // null add nothing to the concatenated statement.
            string[] array = new string[7];
            array[0] = "UPDATE RALMEVEL2_ZTinfo SET ";
            array[1] = "VirtualName = '" + SqlText(VirtualName) + "'";
            array[2] = " WHERE ";
            array[3] = "VirtualName = '" + SqlText(oldVirtualName) + "'";
            array[4] = "";
            if (DbHelperSQLP.ExecuteSql(string.Concat(array)) > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Runs the caller's SQL text unchanged and returns the table it filled.
        /// </summary>
        public DataTable GetLoginUserSqlStr(string sqlstr)
        {
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = DbHelperSQLP.Query(sqlstr, dataTable);
            return dataTable;
        }
        /// <summary>
        /// 查询出目前账套的数据库信息
        /// </summary>
        /// <param name="DbName">需要查询的账套名称</param>
        /// <returns></returns>
        public string GetZTinfo(string DbName)
        {
            DataTable dataTable = new DataTable();
            // Possible results are NoData, No, Yes and eYes. Later steps can overwrite what
            // earlier steps set.
            string result = "NoData";
            dataTable = DbHelperSQLP.Query("select SqlDbs from RALMEVEL2_ZTinfo").Tables[0];
            // When the table has any rows, the result becomes Yes or No depending on whether a
            // row's SqlDbs matches DbName. An empty table leaves NoData.
            if (dataTable.Rows.Count > 0)
            {
                dataTable = DbHelperSQLP.Query("select * from RALMEVEL2_ZTinfo where SqlDbs = '" + SqlText(DbName) + "'", dataTable);
                if (dataTable.Rows.Count > 0)
                {
                    result = "Yes";
                }
                else
                {
                    result = "No";
                }
            }
            // Takes this branch when DbName is an mcode in the configuration database's ZTSQL
            // table.
            dataTable = DbHelperSQLP.Query("select mcode from " + DbHelperSQLP.SConfigDB() + "..ZTSQL where mcode='" + SqlText(DbName) + "'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                dataTable = DbHelperSQLP.Query("SELECT type FROM sys.all_objects WHERE name = '" + DbHelperSQLP.SConfigDB() + "..ma2_book' ").Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    result = "Yes";
                }
                dataTable = DbHelperSQLP.Query("select Bookname from ma2_book where Bookname='" + SqlText(DbName) + "'").Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    result = "Yes";
                }
                // A database with this exact name on the server returns Yes at once. Otherwise the
                // value set earlier is kept: a No from the first step survives only when none of
                // these checks match.
                dataTable = DbHelperSQLP.Query("SELECT 1 FROM sys.databases WHERE NAME = '" + SqlText(DbName) + "' ").Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    return "Yes";
                }
            }
            else
            {
                // When DbName is not in ZTSQL, any ZTinfo rows that still point at it are handled
                // here.
                dataTable = DbHelperSQLP.Query("select ZTCode FROM RALMEVEL2_ZTinfo WHERE SqlDbs = '" + SqlText(DbName) + "' ").Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    // The delete is sent through Query. eYes is set only when the table returned
                    // by that call has rows; otherwise the earlier value is kept.
                    dataTable = DbHelperSQLP.Query("delete from RALMEVEL2_ZTinfo where SqlDbs='" + SqlText(DbName) + "'", dataTable);
                    if (dataTable.Rows.Count > 0)
                    {
                        result = "eYes";
                    }
                }
                else
                {
                    // Overrides any earlier No. For example, a non-empty ZTinfo with no matching
                    // SqlDbs and no ZTSQL entry ends as NoData.
                    result = "NoData";
                }
            }
            return result;
        }
        /// <summary>
        /// 判断数据表中是否包含某几个版本
        /// DbType:1旗舰版，2优远版，3前车之鉴
        /// </summary>
        /// <param name="DbType"></param>
        /// <returns></returns>
        public DataTable GetAutomaticExtractionGraspEdition(string DbType)
        {
            StringBuilder stringBuilder = new StringBuilder();
            DataTable dataTable = new DataTable();
            // The two IF EXISTS tests guard only the statement that follows them: the union chosen
            // by DbType, or, for any other DbType, the first of the three trailing selects.
            stringBuilder.Append("if exists(select * from sysobjects where Xtype='u' and name='WF_YYGXTFileCancelConfig') ");
            stringBuilder.Append("if exists(select * from WF_YYGXTFileCancelConfig where isprint=1)");
            // The DbType values 1, 2 and 3 each add a different UNION ALL of table checks. Any
            // other value adds nothing.
            if (DbType == "1")
            {
                stringBuilder.Append("select 1 from sysobjects where name = 'RALMEVEL2_InvestigatePowers'");
                stringBuilder.Append("UNION ALL ");
                stringBuilder.Append("select 1 from sysobjects where name = 'RALMEVEL2_UserInvestigateSetting'");
            }
            if (DbType == "2")
            {
                stringBuilder.Append("select 1 from sysobjects where Xtype='U' AND name='WTradeVerifyContract'");
                stringBuilder.Append("UNION ALL ");
                stringBuilder.Append("select 1 from sys.all_objects where name='ma1_HTSPDef' and type='U'");
            }
            if (DbType == "3")
            {
                stringBuilder.Append("select 1 from sysobjects where Xtype='U' AND name='SMPT_TPTJ_BaseInfo'");
                stringBuilder.Append("UNION ALL ");
                stringBuilder.Append("select 1 from sysobjects where name='SMPT_TPTJ_NatureNYSZ' and type='U'");
                stringBuilder.Append("UNION ALL ");
                stringBuilder.Append("select 1 from sysobjects where name='SMPT_TPTJ_ZYFB' and type='U'");
            }
            // These three selects run as separate statements. They are not part of the union and
            // are not guarded.
            stringBuilder.Append("select 1 from sysobjects where name='RALMEVEL2_WNCInvestigate' and type='U'");
            stringBuilder.Append("select 1 from sysobjects where name='RALMEVEL2_WNCFile' and type='U'");
            stringBuilder.Append("select 1 from sysobjects where name='RALMEVEL2_WNCSet' and type='U'");
            // Only the first result set is returned. When the guard skips its statement, that
            // first set comes from the next select that ran.
            return DbHelperSQLP.Query(stringBuilder.ToString()).Tables[0];
        }
        /// <summary>
        /// 判断数据库名称是修改是否为softversion中某个数据库
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="EditionName">软件版本</param>
        /// <param name="SerVer">BEGIN--数据库服务器信息</param>
        /// <param name="SerEdition">BEGIN--软件版本信息(数据库服务器优先使用)</param>
        /// <returns></returns>
        public bool IsDbNameChanged(string DbName, string EditionName, string SerVer, string SerEdition)
        {
            bool result = false;
            // Every query in this method is limited to SoftVersion rows where the configuration
            // database name plus '_' plus Edition equals SerVer. An empty or null SerVer becomes
            // NULL through NULLIF, so ISNULL falls back to the config name plus '_' plus SVer,
            // which amounts to Edition = SVer.
            if (DbHelperSQLP.Query("select * from RALMEVEL2_SoftVersion where '" + DbHelperSQLP.SConfigDB() + "_' + Edition=ISNULL(NULLIF('" + SqlText(SerVer) + "',''),'" + DbHelperSQLP.SConfigDB() + "_" + DbHelperSQLP.SVer + "') ").Tables[0].Rows.Count > 0)
            {
                // Second step: DbName must appear among those version rows.
                if (DbHelperSQLP.Query("select * from RALMEVEL2_SoftVersion where DbName ='" + SqlText(DbName) + "' and '" + DbHelperSQLP.SConfigDB() + "_' + Edition=ISNULL(NULLIF('" + SqlText(SerVer) + "',''),'" + DbHelperSQLP.SConfigDB() + "_" + DbHelperSQLP.SVer + "') ").Tables[0].Rows.Count > 0)
                {
                    // Third step: EditionName must appear among the same rows.
                    if (DbHelperSQLP.Query("select * from RALMEVEL2_SoftVersion where Edition='" + SqlText(EditionName) + "' and '" + DbHelperSQLP.SConfigDB() + "_' + Edition=ISNULL(NULLIF('" + SqlText(SerVer) + "',''),'" + DbHelperSQLP.SConfigDB() + "_" + DbHelperSQLP.SVer + "') ").Tables[0].Rows.Count > 0)
                    {
                        string[] array = new string[8]
                        {
                "select * from RALMEVEL2_SoftVersion where DbName ='",
                SqlText(DbName),
                "' and Edition='",
                SqlText(EditionName),
                "' and '",
                DbHelperSQLP.SConfigDB(),
                "_' + Edition=ISNULL(NULLIF('",
                SqlText(SerVer)
                        };
                        string[] array2 = array;
                        string[] array3 = array2;
                        int num = array2.Length;
                        // Appends the ISNULL fallback and its closing parenthesis to the last
                        // element, completing the same version condition used by the earlier
                        // queries.
                        array3[num - 1] = array3[num - 1] + "','" + DbHelperSQLP.SConfigDB() + "_" + DbHelperSQLP.SVer + "') ";
                        // True only when exactly one row matches DbName and EditionName together.
                        // Two or more matching rows also give false.
                        if (DbHelperSQLP.Query(string.Concat(array3)).Tables[0].Rows.Count == 1)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 进入账套根据ztcode查询旧数据库名称
        /// </summary>
        /// <param name="ztcode">账套编号</param>
        /// <returns>返回账套对应数据库名称</returns>
        public string OldDataBase(string ztcode)
        {
            // Returns the SqlDbs value of the first row for the account-set code in the
            // configuration database's ZTinfo table, or an empty string when there is none.
            DataTable dataTable = DbHelperSQLP.Query(DbHelperSQLP.SConfigDB() + "..RALMEVEL2_ZTinfo where ZTCode='" + SqlText(ztcode) + "'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0]["SqlDbs"].ToString();
            }
            return "";
        }
        /// <summary>
        /// Each query only runs after the one before it found rows: first the gjp database, then
        /// its GJP_SOFTVERSION table, then DBName and its RALMEVEL2_SoftVersion table. If any step
        /// finds nothing, the method returns an empty string.
        /// </summary>
        public string GetGJPVersionForUpdate(string DBName)
        {
            DataTable dataTable = new DataTable();
            string text = string.Empty;
            dataTable = DbHelperSQLP.Query("SELECT * FROM MAS.dbo.sysdatabases WHERE name='gjp'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                dataTable = DbHelperSQLP.Query("SELECT * FROM gjp.sys.objects WHERE [type]='U' AND [name]='GJP_SOFTVERSION'").Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    dataTable = DbHelperSQLP.Query(SqlName(DBName) + "..sysdatabases where name='" + SqlText(DBName) + "'").Tables[0];
                    if (dataTable.Rows.Count > 0)
                    {
                        dataTable = DbHelperSQLP.Query(SqlName(DBName) + ".sys.objects WHERE [type]='U' AND [name]='RALMEVEL2_SoftVersion'").Tables[0];
                        if (dataTable.Rows.Count > 0)
                        {
                            // In LIKE, the underscore matches any single character, so this picks
                            // the latest row by AutoID whose Edition starts with GJP and has at
                            // least one more character.
                            dataTable = DbHelperSQLP.Query("SELECT Edition FROM " + SqlName(DBName) + ".dbo.RALMEVEL2_SoftVersion WHERE Edition LIKE 'GJP_%' ORDER BY AutoID DESC ").Tables[0];
                            if (dataTable.Rows.Count > 0)
                            {
                                text = dataTable.Rows[0][0].ToString().Trim();
                                // Returns the text that starts just after the underscore of the
                                // first _981. For example, GJP_9810 has _981 at index 3, so the
                                // result is 9810. A value with no _981 falls through to the empty
                                // string.
                                if (text.IndexOf("_981") > 0)
                                {
                                    return text.Substring(text.IndexOf("_981") + 1);
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }
    }
}
