using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using Newtonsoft.Json;

namespace DBUtility
{
    /// <summary>
    /// 库的类型
    /// </summary>
    public enum DataBaseType
    {
        SqlServer
    }

    public sealed partial class DbContext
    {
        /// <summary>
        /// 登录用户的账套库（DbRoute）
        /// </summary>
        public DbContext()
            : this(DbRoute.ConnectionString)
        {
        }

        /// <summary>
        /// connectionString 所指的库；dbInfo 为调用方的库名或日志目录，不改变所连的库
        /// </summary>
        public DbContext(string connectionString, object dbInfo)
            : this(connectionString)
        {
        }

        /// <summary>
        /// 站点所在服务器上名为 dbName 的库
        /// </summary>
        public DbContext(DataBaseType type, string dbName)
            : this(SqlRunner.InDatabase(PubConstant.ConnectionString, dbName))
        {
        }

        public int ExecuteNonQuery(string sql)
        {
            return Execute(sql, CommandType.Text, null);
        }

        /// <summary>
        /// 执行过程或语句，参数为 (名称, 值)
        /// </summary>
        public int ExecuteNoQuery(string commandText, CommandType commandType, params (string Name, object Value)[] parameters)
        {
            using (DbCommand cmd = Command(commandText, commandType, null))
            {
                // Parameters are added in the given order, and names get an '@' prefix when it is
                // missing.
                foreach ((string Name, object Value) parameter in parameters)
                {
                    AddParameter(cmd, parameter.Name, parameter.Value);
                }
                return Run(cmd);
            }
        }

        /// <summary>
        /// 执行语句，参数为 args 的各公共属性（同名参数）
        /// </summary>
        public int ExecuteNoQuery(string sql, object args, object transaction)
        {
            return Execute(sql, CommandType.Text, args);
        }

        public int ExecuteSql(string sql, object args, object transaction, object timeout, object commandType)
        {
            return Execute(sql, CommandType.Text, args);
        }

        /// <summary>
        /// 查询，返回第一个结果集；参数为 args 的各公共属性
        /// </summary>
        public DataTable ExecuteDataTable(string sql, object args, object transaction, object timeout, CommandType commandType)
        {
            using (DbCommand cmd = Command(sql, commandType, args))
            {
                // Each call opens and closes the shared connection itself, so calls must not
                // overlap on one instance.
                connection.Open();
                try
                {
                    DataTable dt = new DataTable();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first result set is loaded.
                        dt.Load(reader);
                    }
                    return dt;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private int Execute(string sql, CommandType commandType, object args)
        {
            using (DbCommand cmd = Command(sql, commandType, args))
            {
                return Run(cmd);
            }
        }

        private int Run(DbCommand cmd)
        {
            connection.Open();
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }

        private DbCommand Command(string commandText, CommandType commandType, object args)
        {
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;
            // Only the name and value of each SqlParameter are copied. Type, size and direction
            // are not.
            if (args is SqlDbParameters)
            {
                foreach (SqlParameter parameter in (SqlDbParameters)args)
                {
                    // DBNull is a reference type, so AddParameter would JSON-encode it. Turning it
                    // into null here sends it back out as DBNull.
                    AddParameter(cmd, parameter.ParameterName, parameter.Value is DBNull ? null : parameter.Value);
                }
            }
            else if (args != null)
            {
                // Every public property becomes a parameter, including ones the SQL does not use.
                // Example: new { Id = 5 } gives @Id = 5.
                foreach (PropertyInfo property in args.GetType().GetProperties())
                {
                    AddParameter(cmd, property.Name, property.GetValue(args, null));
                }
            }
            return cmd;
        }

        /// <summary>
        /// 数组、集合和对象以 JSON 传，null 为 DBNull
        /// </summary>
        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            // "Id" and "@Id" both end up as "@Id".
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            // Strings and value types such as int, DateTime, Guid and enums pass as they are.
            // Others are JSON-encoded: int[] { 1, 2 } becomes "[1,2]", and byte[] becomes a quoted
            // base64 string, not binary.
            if (value != null && !(value is string) && !(value is ValueType))
            {
                value = JsonConvert.SerializeObject(value);
            }
            parameter.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }
    }
}
