using System;
using System.Data;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// 按版本名取手机端接口：类名与版本名相同（如 ERPA8Top_99_0）；没有该类时为 null
    /// </summary>
    public class BasePhoneFactory
    {
        public static BasePhoneInterface ProduceBasePhone(string EditionName)
        {
            // The lookup is case-sensitive and only finds top-level types in namespace WELRENIX;
            // an unknown name gives null rather than throwing.
            Type type = typeof(BasePhoneFactory).Assembly.GetType("WELRENIX." + EditionName);
            return type != null && typeof(BasePhoneInterface).IsAssignableFrom(type) && !type.IsAbstract
                ? (BasePhoneInterface)Activator.CreateInstance(type)
                : null;
        }
    }

    /// <summary>
    /// 项目库（pub_project 所在的库）
    /// </summary>
    public class BaseProject
    {
        /// <summary>
        /// 项目库的连接串：系统库 DbHelperSQL.connectionStringtext
        /// </summary>
        public static string GetProject()
        {
            return DbHelperSQL.connectionStringtext;
        }
    }

    public interface ISqlService
    {
        DataTable GetDataTable(string connection, string sql);
    }

    public class BaseProjectFactory
    {
        public static ISqlService CreateISqlService()
        {
            // A new SqlService is returned on each call.
            return new SqlService();
        }

        private class SqlService : ISqlService
        {
            public DataTable GetDataTable(string connection, string sql)
            {
                return new DbHelperSQL(connection).GetDataTable(sql);
            }
        }
    }
}
