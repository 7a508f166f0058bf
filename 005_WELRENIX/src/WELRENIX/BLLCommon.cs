using System;
using System.Data;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// 在账套数据库上执行语句的常用方法
    /// </summary>
    public class BLLCommonMethod
    {
        public static readonly BLLCommonMethod Instance = new BLLCommonMethod();

        /// <summary>
        /// 第一行第一列
        /// </summary>
        public object GetSingle(string sql)
        {
            // Only the first table of the result is read; an empty result gives null, while a SQL
            // NULL in the first cell comes back as DBNull.Value.
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
        }

        public int ExecuteNonQuery(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }

        /// <summary>
        /// 执行语句，有影响的行时为 true
        /// </summary>
        public bool ExistsSql(string sql)
        {
            // The statement is executed, not only tested, so an INSERT or UPDATE passed here takes
            // effect before its row count is checked.
            return DbHelperSQL.ExecuteSql(sql) > 0;
        }
    }

    public class BLLCommonServices
    {
        public static readonly BLLCommonServices Instance = new BLLCommonServices();

        /// <summary>
        /// 过磅类型定义（BillTypeID, BillType）
        /// </summary>
        public DataTable GetDefinitionTypeList()
        {
            return DbHelperSQL.Query("select BillTypeID,BillType from DefinitionType").Tables[0];
        }
    }

    public class BillTemplateH
    {
        /// <summary>
        /// 执行语句，返回影响的行数
        /// </summary>
        public static int GetSqlRowsAffected(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }
    }

    public class RALMEVELEditionService
    {
        /// <summary>
        /// 正在安装的版本
        /// </summary>
        public static string GetEditionBelrator
        {
            // Read anew on every access, so it follows any later change to Var_EditionName.
            get { return Initial_SQLTableInstallData.Var_EditionName; }
        }
    }

    public class RALMEVELEditionHelper
    {
        /// <summary>
        /// 为版本加一行账号个数控制参数（已有时不加）
        /// </summary>
        public static string GetSecretKeySql(string editionName)
        {
            // A null edition becomes an empty name and quotes are doubled; for example A'B is
            // written as 'A''B'.
            string name = (editionName ?? "").Replace("'", "''");
            return "if not exists(select * from " + SystemTableName.Belrator_UserLimitPar + " where EditionName='" + name + "') insert into "
                + SystemTableName.Belrator_UserLimitPar + "(EditionName) values('" + name + "')";
        }
    }

    public class ErrorInfo
    {
        public static void WriteCatchLog(string where, string text)
        {
            ErrorLog.AddDB_Logs(where + ": " + text);
        }
    }

    internal class LogHelper
    {
        public static void WriteLog(string text)
        {
            ErrorLog.AddDB_Logs(text);
        }
    }
}
