using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// SQL Server 数据访问。静态成员用调用方设置的静态连接串；实例成员用构造时给出的连接串。
    /// </summary>
    public class DbHelperSQL
    {
        private readonly string instanceConnectionString;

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
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.InitialCatalog = dbName;
            instanceConnectionString = builder.ConnectionString;
        }

        /// <summary>
        /// 执行带参数的语句，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(instanceConnectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行带参数的查询，返回第一个结果集
        /// </summary>
        public DataTable GetDataTable(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(instanceConnectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                DataTable dt = new DataTable();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                return dt;
            }
        }
    }
}
