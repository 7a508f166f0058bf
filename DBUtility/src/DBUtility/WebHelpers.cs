using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility.PhoneInterface;

namespace DBUtility
{
    // 网页管理端共用的数据访问与返回值

    public class Utils
    {
        /// <summary>
        /// Only the message is kept; the stack trace and inner exceptions are dropped.
        /// </summary>
        public static string GetErrorString(Exception ex)
        {
            return ex.Message;
        }
    }

    public class JsonResultHelper
    {
        public enum ResultCode
        {
            Encrypt_AESSucceeded,
            Encrypt_AESFailed
        }

        public static string ReturnResult(ResultCode code)
        {
            // The result is the member name, e.g. "Encrypt_AESFailed", so renaming a member
            // changes what callers receive.
            return code.ToString();
        }
    }

    /// <summary>
    /// 操作结果提示
    /// </summary>
    public class SMParam
    {
        public const string OpDone = "操作成功";
        public const string OpFail = "操作失败";
    }

    public class DateUtils
    {
        /// <summary>
        /// Unix 时间（秒）转本地时间
        /// </summary>
        public static DateTime Int32ConvertDate(int seconds)
        {
            // Seconds count from the Unix epoch in UTC, and the result is in the machine's time
            // zone; e.g. 86400 is one day after the epoch, shown as local time.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }

    /// <summary>
    /// 客户分类、客户级别的保存（登录用户账套库的过程 BaseService_方法名）；返回 "0" 为成功，其余为原因
    /// </summary>
    public class BaseService
    {
        private static string Save(string method, string OperatorId, string UserType, string CustomerIDS, string OrgID, ref string err)
        {
            // The procedure name is "BaseService_" plus method, e.g.
            // BaseService_Belrator_SaveCustomeresLevel.
            DataSet ds = PhoneProcedure.Run(DbRoute.DBName, "BaseService_" + method, "OperatorId", OperatorId, "UserType", UserType, "CustomerIDS", CustomerIDS, "OrgID", OrgID);
            // err is overwritten on every call, with "" passed as the fallback.
            err = PhoneProcedure.Second(ds, "");
            return PhoneProcedure.Text(ds);
        }

        public static string Belrator_SaveCustomeresType(string OperatorId, string UserType, string CustomerIDS, string OrgID, ref string err)
        {
            return Save("Belrator_SaveCustomeresType", OperatorId, UserType, CustomerIDS, OrgID, ref err);
        }

        public static string Belrator_SaveCustomeresLevel(string OperatorId, string UserType, string CustomerIDS, string OrgID, ref string err)
        {
            return Save("Belrator_SaveCustomeresLevel", OperatorId, UserType, CustomerIDS, OrgID, ref err);
        }
    }

    /// <summary>
    /// 站点库上的多结果集过程
    /// </summary>
    public sealed class MyConnectionFactory : IDisposable
    {
        /// <summary>
        /// Returns this same object; Dispose does nothing, so a using block around either releases
        /// nothing.
        /// </summary>
        public MyConnectionFactory GetDbEx()
        {
            return this;
        }

        /// <summary>
        /// 执行过程，返回全部结果集；total 为最后一个结果集第一行第一列的整数（没有时为 null）
        /// </summary>
        public List<DataTable> ExecuteDataTableLists(string procedure, SqlDbParameters parameters, SqlTransaction transaction, out int? total, CommandType commandType)
        {
            DataSet ds = SqlRunner.Fill(PubConstant.ConnectionString, procedure, commandType, null, parameters);
            List<DataTable> tables = new List<DataTable>();
            foreach (DataTable table in ds.Tables)
            {
                tables.Add(table);
            }
            int count;
            DataTable last = tables.Count > 0 ? tables[tables.Count - 1] : null;
            // With a single result set the data table itself is read for the total; e.g. a first
            // cell "12" gives 12, and a non-numeric or empty one gives null.
            total = last != null && last.Rows.Count > 0 && int.TryParse(Convert.ToString(last.Rows[0][0]), out count) ? count : (int?)null;
            return tables;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// 表的一行转成 列名→值
    /// </summary>
    public class ListDataTableConverter
    {
        public Dictionary<string, object> ConvertRow(DataTable dt, DataRow row)
        {
            Dictionary<string, object> item = new Dictionary<string, object>();
            foreach (DataColumn column in dt.Columns)
            {
                // DBNull values stay DBNull.Value; row must belong to dt, since indexing with
                // another table's column throws.
                item[column.ColumnName] = row[column];
            }
            return item;
        }
    }
}
