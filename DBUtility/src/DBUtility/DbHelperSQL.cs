using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// SQL Server 数据访问。静态成员用调用方设置的静态连接串；实例成员用构造时给出的连接串。
    /// </summary>
    public partial class DbHelperSQL
    {
        /// <summary>
        /// 账套数据库的连接串
        /// </summary>
        public static string connectionString;

        /// <summary>
        /// 系统库（nornenexWLT）的连接串
        /// </summary>
        public static string connectionStringtext;

        /// <summary>
        /// 服务器（登录库）的连接串
        /// </summary>
        public static string connectionStringtextSqlNew;

        /// <summary>
        /// 新建账套的数据库连接串
        /// </summary>
        public static string connectionStringtextSqlZT;

        private readonly string instanceConnectionString;

        /// <summary>
        /// 在账套数据库上执行语句，返回影响的行数
        /// </summary>
        public static int ExecuteSql(string SQLString)
        {
            // Uses the static connectionString, which is shared by every thread in the process and
            // holds whatever value was assigned last.
            return SqlRunner.Execute(connectionString, SQLString, false);
        }

        /// <summary>
        /// 为版本 EditionName 在账套数据库上执行语句，返回影响的行数；出错时异常信息带上版本
        /// </summary>
        public static int ExecuteSql(string SQLString, string EditionName)
        {
            return ExecuteFor(EditionName, SQLString, false);
        }

        /// <summary>
        /// 同 ExecuteSql(SQLString, EditionName)，但在一个事务里执行，出错时回滚
        /// </summary>
        public static int ExecuteSqlTran(string SQLString, string EditionName)
        {
            return ExecuteFor(EditionName, SQLString, true);
        }

        private static int ExecuteFor(string EditionName, string SQLString, bool inTransaction)
        {
            try
            {
                // The caller decides whether the statement runs inside a transaction.
                return SqlRunner.Execute(connectionString, SQLString, inTransaction);
            }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped. The message gets the edition name as a prefix, and
                // the original exception is kept as InnerException.
                throw new DataException(EditionName + "：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 在账套数据库上查询
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return SqlRunner.Fill(connectionString, SQLString, parameters: cmdParms);
        }

        /// <summary>
        /// 在系统库（connectionStringtext）上查询
        /// </summary>
        public static DataSet GetDataSet(string SQLString)
        {
            return SqlRunner.Fill(connectionStringtext, SQLString);
        }

        /// <summary>
        /// 表 table 的查询语句：columns 为空时取全部列；condition 为单个列名时按它排序，否则为条件。
        /// server 为表所在的服务器（即系统库的服务器）。
        /// </summary>
        public static string GetSelectSql(string table, string columns, string server, string condition)
        {
            // Null or empty columns selects "*".
            string sql = "select " + (string.IsNullOrEmpty(columns) ? "*" : columns) + " from " + table;
            if (string.IsNullOrEmpty(condition))
            {
                return sql;
            }
            // A condition made of a single \w+ word is a sort column, so "id" gives "select * from
            // t order by id". Anything containing a space or an operator, such as "id=1", becomes
            // a where clause. In .NET, \w also matches non-Latin letters.
            return System.Text.RegularExpressions.Regex.IsMatch(condition, @"^\w+$") ? sql + " order by " + condition : sql + " where " + condition;
        }

        /// <summary>
        /// Defaults to PubConstant.ConnectionString.
        /// </summary>
        public DbHelperSQL()
            : this(PubConstant.ConnectionString)
        {
        }

        public DbHelperSQL(string connectionString)
        {
            instanceConnectionString = connectionString;
        }

        /// <summary>
        /// 连接到同一服务器上的另一个数据库
        /// </summary>
        public DbHelperSQL(string connectionString, string dbName)
        {
            instanceConnectionString = SqlRunner.InDatabase(connectionString, dbName);
        }

        /// <summary>
        /// 执行带参数的语句，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string SQLString, params SqlParameter[] cmdParms)
        {
            return SqlRunner.Execute(instanceConnectionString, SQLString, false, cmdParms);
        }

        /// <summary>
        /// 执行带参数的查询，返回第一个结果集
        /// </summary>
        public DataTable GetDataTable(string SQLString, params SqlParameter[] cmdParms)
        {
            // Only the first result set is returned.
            return SqlRunner.FirstTable(SqlRunner.Fill(instanceConnectionString, SQLString, parameters: cmdParms));
        }
    }
}
