using System;
using System.Collections;
using System.Collections.Generic;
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

        /// <summary>
        /// Parameters from model are added before args; because AddParameter keeps only the first
        /// of a name, a model property wins over an args pair with the same name.
        /// </summary>
        public static DataSet RunModel(string dbName, string procedure, object model, params object[] args)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (model != null)
            {
                // Every public instance property becomes a parameter. SQL Server rejects a
                // parameter the procedure does not declare, so a property added to a model needs a
                // matching procedure parameter.
                foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    AddParameter(parameters, property.Name, property.GetValue(model, null));
                }
            }
            // Args are read as name/value pairs, and each name must be a string or the cast
            // throws. An odd trailing item is dropped: with 5 items, pairs 0-1 and 2-3 are used
            // and item 4 is ignored.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                AddParameter(parameters, (string)args[i], args[i + 1]);
            }
            return SqlRunner.Fill(ConnectionTo(dbName), procedure, CommandType.StoredProcedure, null, parameters);
        }

        /// <summary>
        /// 在账套数据库上执行调用方给出的查询
        /// </summary>
        public static DataSet Query(string dbName, string sql, int timeout = 30)
        {
            return SqlRunner.Fill(ConnectionTo(dbName), sql, CommandType.Text, timeout);
        }

        /// <summary>
        /// 账套数据库的连接串
        /// </summary>
        public static string ConnectionTo(string dbName)
        {
            return SqlRunner.InDatabase(PubConstant.ConnectionString, dbName);
        }

        /// <summary>
        /// 同名参数只取第一个；集合和对象以 JSON 传，null 为 DBNull
        /// </summary>
        private static void AddParameter(List<SqlParameter> parameters, string name, object value)
        {
            // "Msg" and "@Msg" map to the same parameter and count as duplicates.
            string parameterName = name.StartsWith("@") ? name : "@" + name;
            // The == comparison is case-sensitive, so "vchcode" and "VchCode" are both added.
            if (parameters.Exists(p => p.ParameterName == parameterName))
            {
                return;
            }
            // Strings and value types such as int, DateTime and enums pass unchanged. Any other
            // non-null object, including arrays, goes as JSON text, so a byte[] arrives as a
            // quoted base64 string.
            if (value != null && !(value is string) && !(value is ValueType) && (value is IEnumerable || value.GetType().IsClass))
            {
                value = JsonConvert.SerializeObject(value);
            }
            // A SqlParameter whose value is null counts as not supplied, so null is sent as
            // DBNull.Value.
            parameters.Add(new SqlParameter(parameterName, value ?? DBNull.Value));
        }

        /// <summary>
        /// 在请求所指的账套数据库（DbName）上执行过程，参数为请求的属性；返回第一个结果集
        /// </summary>
        public static DataTable Table(string procedure, Model.JsonClass.PubInterModel model)
        {
            return Table(RunModel(model.DbName, procedure, model));
        }

        /// <summary>第一个结果集，没有时为空表</summary>
        public static DataTable Table(DataSet ds)
        {
            return SqlRunner.FirstTable(ds);
        }

        /// <summary>第一个结果集的各行，列名为键</summary>
        public static List<Dictionary<string, object>> Rows(DataSet ds)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (DataRow row in Table(ds).Rows)
            {
                Dictionary<string, object> item = new Dictionary<string, object>();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // DBNull cells stay DBNull.Value in the dictionary rather than null.
                    item[column.ColumnName] = row[column];
                }
                rows.Add(item);
            }
            return rows;
        }

        /// <summary>第一行第一列的文本，没有时为空串</summary>
        public static string Text(DataSet ds)
        {
            DataTable dt = Table(ds);
            // Checking both rows and columns turns an empty result into "" instead of an index
            // exception. A DBNull cell also gives "".
            return dt.Rows.Count > 0 && dt.Columns.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : "";
        }

        /// <summary>第一行第一列的整数，没有时为 0</summary>
        public static int Number(DataSet ds)
        {
            int value;
            // Empty, non-integer or out-of-range text such as "1.5" or "3000000000" gives 0, the
            // same as a real 0.
            return int.TryParse(Text(ds), out value) ? value : 0;
        }

        /// <summary>第一行第一列为 1 或 true 时为 true</summary>
        public static bool Ok(DataSet ds)
        {
            string text = Text(ds).Trim();
            // Trim lets "1 " and " TRUE" count. "-1", "2" and "yes" are false.
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>第二个结果集第一行第一列的文本，没有时为 fallback</summary>
        public static string Second(DataSet ds, string fallback)
        {
            // Index 1 is the second result set. Fallback is also returned when the procedure
            // returns only one set.
            return ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? Convert.ToString(ds.Tables[1].Rows[0][0]) : fallback;
        }

        /// <summary>第一行中指定列的文本，没有该列或没有行时为空串</summary>
        public static string Column(DataSet ds, string column)
        {
            DataTable dt = Table(ds);
            return dt.Rows.Count > 0 && dt.Columns.Contains(column) ? Convert.ToString(dt.Rows[0][column]) : "";
        }
    }
}
