using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 各数据访问类共用的 SqlClient 调用
    /// </summary>
    internal static class SqlRunner
    {
        /// <summary>
        /// 执行命令，取回全部结果集
        /// </summary>
        public static DataSet Fill(string connection, string commandText, CommandType type = CommandType.Text, int? timeout = null, IEnumerable<SqlParameter> parameters = null)
        {
            using (SqlConnection conn = new SqlConnection(connection))
            using (SqlCommand cmd = new SqlCommand(commandText, conn) { CommandType = type })
            {
                // Without a timeout the command keeps SqlCommand's default of 30 seconds.
                if (timeout.HasValue)
                {
                    cmd.CommandTimeout = timeout.Value;
                }
                if (parameters != null)
                {
                    foreach (SqlParameter parameter in parameters)
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }
                DataSet ds = new DataSet();
                // The adapter opens the closed connection for Fill and closes it again, so Open is
                // not called here.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
                // Detaching the parameters lets the caller add them to another command, since a
                // SqlParameter belongs to one collection at a time; this is skipped when Fill
                // throws.
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// 执行语句，返回影响的行数；inTransaction 时在一个事务里执行，出错时回滚
        /// </summary>
        public static int Execute(string connection, string commandText, bool inTransaction, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(connection))
            using (SqlCommand cmd = new SqlCommand(commandText, conn))
            {
                // With no parameters the params array is empty and nothing is added.
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                if (!inTransaction)
                {
                    return cmd.ExecuteNonQuery();
                }
                // If ExecuteNonQuery throws, Commit is skipped and disposing the uncommitted
                // transaction rolls it back.
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    cmd.Transaction = tx;
                    int rows = cmd.ExecuteNonQuery();
                    tx.Commit();
                    return rows;
                }
            }
        }

        /// <summary>
        /// 第一个结果集，没有时为空表
        /// </summary>
        public static DataTable FirstTable(DataSet ds)
        {
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// 同一服务器上的另一个库；dbName 为空时仍用连接串里的库
        /// </summary>
        public static string InDatabase(string connection, string dbName)
        {
            // A null connection string is read as empty, leaving only the catalog, if any, in the
            // result.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connection ?? "");
            if (!string.IsNullOrEmpty(dbName))
            {
                builder.InitialCatalog = dbName;
            }
            return builder.ConnectionString;
        }
    }
}
