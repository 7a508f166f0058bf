using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace DBUtility
{
    /// <summary>
    /// 参数集合
    /// </summary>
    public class SqlDbParameters : List<SqlParameter>
    {
        /// <summary>
        /// 设定参数的值（没有时加入）；null 作为 DBNull
        /// </summary>
        /// <summary>
        /// 加入输入参数（名称不带 @ 时补上）
        /// </summary>
        public void AddInputParameter(string name, object value)
        {
            // A name without a leading "@" gets one, so "id" and "@id" refer to the same
            // parameter.
            SetValue(name.StartsWith("@") ? name : "@" + name, value);
        }

        public void SetValue(string name, object value)
        {
            // The lookup matches the exact name, case included. Setting a name that is already
            // present updates that parameter instead of adding a duplicate.
            SqlParameter parameter = Find(p => p.ParameterName == name);
            if (parameter == null)
            {
                // A parameter whose Value is null counts as not supplied, so null is sent as
                // DBNull.Value.
                Add(new SqlParameter(name, value ?? DBNull.Value));
            }
            else
            {
                parameter.Value = value ?? DBNull.Value;
            }
        }
    }

    /// <summary>
    /// 依次为 @p0、@p1 … 的参数值
    /// </summary>
    public class SqlParams<T> : SqlDbParameters
    {
        public SqlParams(params T[] values)
        {
            // Values are named by their position: new SqlParams<int>(5, 7) holds @p0 = 5 and @p1 =
            // 7.
            for (int i = 0; i < values.Length; i++)
            {
                SetValue("@p" + i, values[i]);
            }
        }
    }

    /// <summary>
    /// 一个门店（账套数据库）上的数据访问；DbHelperMySQL.Connect_CMStr 所指的是 MySQL 库
    /// </summary>
    public sealed partial class DbContext : IDisposable
    {
        private readonly DbConnection connection;

        private DbContext(string connectionString)
        {
            // Only a string exactly equal to the configured MySQL string opens a MySqlConnection.
            // Any other string, including null, gets a SqlConnection.
            connection = connectionString != null && connectionString == DbHelperMySQL.Connect_CMStr
                ? (DbConnection)new MySqlConnection(connectionString)
                : new SqlConnection(connectionString);
        }

        /// <summary>
        /// 门店 branch 的账套数据库（站点连接串所指服务器上名为 branch 的库）；token 为调用方的登录凭据，用于日志
        /// </summary>
        public static DbContext GetContext(string token, string branch)
        {
            // The connection string is the site one, pointed at the database named by branch.
            return new DbContext(SqlRunner.InDatabase(PubConstant.ConnectionString, branch));
        }

        /// <summary>
        /// 执行命令，返回全部结果集；timeout 为空时用默认超时
        /// </summary>
        public List<DataTable> ExecDataSet(string commandText, SqlDbParameters parameters, SqlTransaction transaction, int? timeout, CommandType commandType)
        {
            using (SqlCommand cmd = new SqlCommand(commandText, (SqlConnection)connection, transaction) { CommandType = commandType })
            {
                if (timeout.HasValue)
                {
                    cmd.CommandTimeout = timeout.Value;
                }
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                }
                DataSet ds = new DataSet();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection if it is closed and closes it again afterwards.
                    da.Fill(ds);
                }
                // A SqlParameter can belong to only one command at a time. Clearing the collection
                // lets the caller reuse the same parameter objects.
                cmd.Parameters.Clear();
                List<DataTable> tables = new List<DataTable>();
                foreach (DataTable table in ds.Tables)
                {
                    tables.Add(table);
                }
                return tables;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
