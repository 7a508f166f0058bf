using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Newtonsoft.Json;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机端接口的数据访问都在账套数据库（站点连接串 ConnName 所指的服务器上名为 DbName 的库）里执行
    /// 名为“类名_方法名”的存储过程，参数为方法的参数：简单值直接传，对象按其公共属性展开为同名参数
    /// （集合和对象属性以 JSON 传）。
    /// </summary>
    public static class PhoneProcedure
    {
        /// <summary>
        /// 执行过程，返回全部结果集。args 依次为 参数名, 值, 参数名, 值 …
        /// </summary>
        public static DataSet Run(string dbName, string procedure, params object[] args)
        {
            return RunModel(dbName, procedure, null, args);
        }

        public static DataSet RunModel(string dbName, string procedure, object model, params object[] args)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionTo(dbName)))
            using (SqlCommand cmd = new SqlCommand(procedure, connection) { CommandType = CommandType.StoredProcedure })
            {
                if (model != null)
                {
                    foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        AddParameter(cmd, property.Name, property.GetValue(model, null));
                    }
                }
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    AddParameter(cmd, (string)args[i], args[i + 1]);
                }
                DataSet ds = new DataSet();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
                return ds;
            }
        }

        /// <summary>
        /// 在账套数据库上执行调用方给出的查询
        /// </summary>
        public static DataSet Query(string dbName, string sql, int timeout = 30)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(sql, ConnectionTo(dbName)))
            {
                da.SelectCommand.CommandTimeout = timeout;
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 账套数据库的连接串
        /// </summary>
        public static string ConnectionTo(string dbName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(PubConstant.ConnectionString ?? "");
            if (!string.IsNullOrEmpty(dbName))
            {
                builder.InitialCatalog = dbName;
            }
            return builder.ConnectionString;
        }

        private static void AddParameter(SqlCommand cmd, string name, object value)
        {
            string parameterName = name.StartsWith("@") ? name : "@" + name;
            if (cmd.Parameters.Contains(parameterName))
            {
                return;
            }
            if (value != null && !(value is string) && !(value is ValueType) && (value is IEnumerable || value.GetType().IsClass))
            {
                value = JsonConvert.SerializeObject(value);
            }
            cmd.Parameters.AddWithValue(parameterName, value ?? DBNull.Value);
        }

        /// <summary>第一个结果集，没有时为空表</summary>
        public static DataTable Table(DataSet ds)
        {
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>第一行第一列的文本，没有时为空串</summary>
        public static string Text(DataSet ds)
        {
            DataTable dt = Table(ds);
            return dt.Rows.Count > 0 && dt.Columns.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : "";
        }

        /// <summary>第一行第一列的整数，没有时为 0</summary>
        public static int Number(DataSet ds)
        {
            int value;
            return int.TryParse(Text(ds), out value) ? value : 0;
        }

        /// <summary>第一行第一列为 1 或 true 时为 true</summary>
        public static bool Ok(DataSet ds)
        {
            string text = Text(ds).Trim();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>第一行中指定列的文本，没有该列或没有行时为空串</summary>
        public static string Column(DataSet ds, string column)
        {
            DataTable dt = Table(ds);
            return dt.Rows.Count > 0 && dt.Columns.Contains(column) ? Convert.ToString(dt.Rows[0][column]) : "";
        }
    }
}
