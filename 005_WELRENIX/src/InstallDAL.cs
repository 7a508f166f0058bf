/*
 * Builds and runs SQL Server schema statements for installing and upgrading a versioned database,
 * as part of the Install class. CreateTableStructure creates a version table from a column list
 * and, for one edition value, a SysConfig table with a seed row. UpgradeTableStructure reads a
 * stored version and runs each later upgrade step in order. Each helper builds one statement, most
 * of them behind a system-catalog existence check, runs it through DbHelperSQL against the
 * database chosen by editionName, and returns the statement text. Helpers let exceptions
 * propagate, while both entry points catch them, report through MDMessage.Error and return false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DBUtility;
namespace WELRENIX
{
    public partial class Install 
    {
        /// <summary>
        /// 创建新的版本表结构
        /// </summary>
        /// <returns></returns>
        public bool CreateTableStructure(string EditionName, string SerVer)//创建数据库表结构的方法
        {
            try
            {
                // The column list is spliced between the table name and the V_ID column, so for
                // the statement to parse it must open with "(" and end its last column with a
                // comma.
                string sql = VersionItemType();

                //以下是创建数据表的语句

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();

                // AppendFormat is called with no arguments, so any brace in the spliced column
                // list is read as a format item.
                System.Text.StringBuilder strVersionInfoSql = strSql.AppendFormat("Create Table VersionInfo_Test" + sql + "V_ID int Identity (1,1) primary key NOT NULL)");

                int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

                //创建版本的系统配置表
                if (MDHelper.IntellectLong.ToDefault(EditionName, 0, 1).ToString() == "1")
                {
                    // Reached only when ToDefault(EditionName, 0, 1) renders as "1". Resetting
                    // Length reuses the builder so the VersionInfo_Test statement is not sent
                    // again.
                    strSql.Length = 0;
                    System.Text.StringBuilder strSysConfigSql = strSql.AppendFormat("Create Table SysConfig( " +
                        "C_ID int Identity (1,1) primary key NOT NULL," +
                        "C_EditionType nvarchar(10)," +
                        "C_SystemCode nvarchar(15)," +
                        "C_SystemName nvarchar(50)," +
                        "C_ServiceVersion int default 1," +
                        "C_ClientVersion int default 1," +
                        "C_CreateDate datetime default(getdate())," +
                        "C_MaintDate datetime default(getdate())" +
                        ")");

                    // SysConfig must exist before the seed insert below runs.
                    int Result1 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);

                    strSql.Length = 0;
                    // The seed row sets only the two version columns to 1. C_ID comes from the
                    // identity, both dates from getdate(), and the three nvarchar columns stay
                    // null.
                    System.Text.StringBuilder strSysConfigDataSql = strSql.AppendFormat("Insert Into SysConfig(C_ServiceVersion,C_ClientVersion) Values(1,1)");

                    int Result2 = DbHelperSQL.ExecuteSql(strSql.ToString(), EditionName);
                }
            }
            catch (Exception ex)
            {
                // Any failing statement lands here, and statements that already ran are not undone
                // by this method.
                MDHelper.MDMessage.Error("创建数据库版本表时错误：" + ex.Message);
                return false;
            }
            return true;
      
        }
        /// <summary>
        /// 生成针对大版本升级的表结构的方法
        /// </summary>
        /// <returns></returns>
        public bool UpgradeTableStructure(string editionName)
        {
            try
            {
                string sVersion = VersionValidation.ToString();

                char[] dot = new char[1];

                // Character 124 is '|'. The split parts go through ToDefault with 0 and 1, and the
                // result is converted to a double for the step comparisons.
                dot[0] = (char)124;
                ///字符分割
                Double dVersion = MDHelper.IntellectLong.ToDouble(MDHelper.IntellectLong.ToDefault(sVersion.Split(dot), 0, 1));

                // The steps are separate ifs, not else-ifs, so an older database runs every later
                // step in order. For example, a stored 1.3 runs Upgrade_1_4 through Upgrade_1_8.
                // A step that fails ends the upgrade with false.
                if (dVersion <= 1.1)
                {
                    // Only a version at or below 1.1 starts from Upgrade_1_2. A literal such as
                    // 1.2 parses to the same double as the stored text "1.2", so the equal case
                    // still runs its step.
                    if (!Upgrade_1_2(editionName)) return false;
                }

                if (dVersion <= 1.2)//由此开始
                {
                    if (!Upgrade_1_3(editionName)) return false;
                }

                if (dVersion <= 1.3)
                {
                    if (!Upgrade_1_4(editionName)) return false;
                }

                if (dVersion <= 1.4)
                {
                    if (!Upgrade_1_5(editionName)) return false;
                }

                if (dVersion <= 1.5)
                {
                    if (!Upgrade_1_6(editionName)) return false;
                }

                if (dVersion <= 1.6)
                {
                    if (!Upgrade_1_7(editionName)) return false;
                }

                if (dVersion <= 1.7)
                {
                    // A version above 1.7 skips every step and the method returns true without
                    // touching the database.
                    if (!Upgrade_1_8(editionName)) return false;
                }

            }
            catch (Exception ex)
            {
                MDHelper.MDMessage.Error("创建数据库版本表时错误：" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 升级字段的默认值
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="DataType"></param>
        /// <returns></returns>
        public string UpdateColumnDefault(string TableName, string ColumnName, string DataType, string editionName)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            string resultValue = "";

            // DataType is lowercased before it is compared with "int1". A match gives the default
            // ((1)), and anything else gives ((0)).
            if (MDHelper.IntellectLong.EqualsLikeSQL(DataType.ToLower(), "int1") == true)
            {
                resultValue = "((1))";
            }
            else
            {
                resultValue = "((0))";
            }

            // Format items are out of order: {0} is the table, {2} the default value and {1} the
            // bracketed column. For example, ("T", "Col", a match) gives "ALTER TABLE T ADD
            // DEFAULT ((1)) FOR [Col]".
            strSql.AppendFormat("ALTER TABLE {0} ADD DEFAULT {2} FOR [{1}]", TableName, ColumnName, resultValue);

            int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);

            // Returns the same text that was executed.
            return strSql.ToString();
        }

        /// <summary>
        /// 给表格增加字段的SQL语句
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="DataType"></param>
        /// <param name="Constraint"></param>
        /// <returns></returns>
        public string AddColumn(string TableName, string ColumnName, string DataType, string Constraint, string editionName)
        {
            //增加字符
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // The syscolumns check makes a repeat call do nothing once the column exists.
            // Constraint follows the type, so ("T", "C", "int", "default 0") adds "C int default
            // 0".
            System.Text.StringBuilder strInnerSql = strSql.AppendFormat("if not exists(select name from syscolumns where id=object_id('" + TableName + "') and name='" + ColumnName + "') Alter Table " + TableName + " Add " + ColumnName + " " + DataType + " " + Constraint + ";");

            // Runs against the database chosen by editionName. Any SQL error propagates to the
            // caller.
            int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);

            return strSql.ToString();
        }

        /// <summary>
        /// 修改数据库表字段
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="DataType"></param>
        /// <param name="Constraint"></param>
        /// <param name="editionName"></param>
        /// <returns></returns>
        public string SySAddColumn(string TableName, string ColumnName, string DataType, string Constraint, string DatabaleName, string editionName)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // DatabaleName qualifies both the catalog lookup and object_id, so the check looks in
            // that database rather than in the connection's current one.
            System.Text.StringBuilder strInnerSql = strSql.Append("if not exists(select name from " + DatabaleName + "..syscolumns where id=object_id('" + DatabaleName + ".." + TableName + "') and name='" + ColumnName + "')");

            // The space separates the IF condition from the ALTER statement it guards.
            System.Text.StringBuilder strInnerSql2 = strSql.Append(" ");

            // The ALTER uses the three-part name DatabaleName.dbo.TableName, so the table must be
            // in the dbo schema of that database.
            System.Text.StringBuilder strInnerSql1 = strSql.Append("Alter Table " + DatabaleName + ".dbo." + TableName + " Add " + ColumnName + " " + DataType + " " + Constraint + ";");//列

            System.Text.StringBuilder strInnerSql4 = strSql.Append("\r\n");

            // The connection still comes from editionName, and only the SQL text points at
            // DatabaleName.
            int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);

            return strSql.ToString();
        }

        /// <summary>
        /// 增加索引
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="IndexName"></param>
        /// <returns></returns>
        public string AddIndex(string TableName, string ColumnName, string IndexName, string editionName)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // The lookup is by index name on the table, so a second call with the same IndexName
            // is skipped even if the column differs.
            System.Text.StringBuilder strInnerSql = strSql.Append("if not EXISTS (select * from sysindexes where id=object_id('" + TableName + "') and name='" + IndexName + "')");

            System.Text.StringBuilder strInnerSql2 = strSql.Append(" ");

            // Creates a single-column ascending nonclustered index, with the index, table and
            // column names each in square brackets.
            System.Text.StringBuilder strInnerSql1 = strSql.Append("CREATE NONCLUSTERED INDEX [" + IndexName + "] ON [" + TableName + "] ([" + ColumnName + "] ASC);");

            int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);

            return strSql.ToString();
        }

        /// <summary>
        /// 删除索引
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="IndexName"></param>
        /// <returns></returns>
        public string DeleteIndex(string TableName, string IndexName, string editionName)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            //存在删除命令
            System.Text.StringBuilder strInnerSql = strSql.Append("if exists(select name from sysindexes where id=object_id('" + TableName + "') and name='" + IndexName + "')");

            System.Text.StringBuilder strInnerSql2 = strSql.Append(" ");

            // Uses the "DROP INDEX name ON table" form, and here the names are not wrapped in
            // brackets.
            System.Text.StringBuilder strInnerSql3 = strSql.Append("Drop Index " + IndexName + " on " + TableName);

            int Result = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);

            return strSql.ToString();
        }
    }
}
