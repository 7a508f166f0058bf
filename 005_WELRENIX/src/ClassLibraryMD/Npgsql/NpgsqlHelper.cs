using Npgsql;

namespace ClassLibraryMD.Npgsql
{
    /// <summary>
    /// PostgreSQL 系统库的数据访问
    /// </summary>
    public class NpgsqlHelper
    {
        /// <summary>
        /// 系统库的连接串
        /// </summary>
        public static string connectionString;

        /// <summary>
        /// 执行语句，返回影响的行数
        /// </summary>
        public static int ExecuteSql(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
