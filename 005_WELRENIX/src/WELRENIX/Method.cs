using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// 安装、升级时执行脚本的公共方法
    /// </summary>
    public class Method
    {
        public static bool StringEquals(string left, string right)
        {
            // This compares ordinally and case-sensitively. Two nulls are equal.
            return string.Equals(left, right);
        }

        public static bool StringIsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static int ConvertToInt(object value)
        {
            // Null gives 0. Non-numeric text throws FormatException. A double is rounded to even,
            // so 2.5 gives 2.
            return Convert.ToInt32(value);
        }

        public static string ConvertToStr(object value)
        {
            return Convert.ToString(value);
        }

        public static string ReplaceStr(string text, string oldValue, string newValue)
        {
            return text.Replace(oldValue, newValue);
        }

        /// <summary>
        /// 在账套数据库上执行脚本，脚本按只有 GO 的行分批；全部成功返回 1，出错返回 0 并记日志
        /// </summary>
        public static int RALMEVELExecSql(string sql, string EditionName)
        {
            try
            {
                // GO splits only when it stands alone on its line, ignoring surrounding spaces and
                // case. Text like "GO 5", or GO inside a statement, is sent to the server
                // unchanged.
                foreach (string batch in Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    // Empty pieces, such as the one after a trailing GO, are skipped.
                    if (batch.Trim() != "")
                    {
                        // No transaction spans the batches here. An error stops the remaining
                        // batches, and earlier ones are not undone by this method.
                        DbHelperSQL.ExecuteSql(batch);
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Only 0 reaches the caller. The details go to the error log, prefixed with the
                // edition name.
                ShowMsgError(EditionName + "：" + GetExceptionInfo(ex));
                return 0;
            }
        }

        public static int RALMEVELExecSql(string sql)
        {
            return RALMEVELExecSql(sql, "");
        }

        /// <summary>
        /// 版本的修正脚本：程序目录 InstallSql\Fix\名称.sql（GB2312），其中的 [DataBase] 换成账套数据库名；没有文件时为空串
        /// </summary>
        public static string GetFixSqlStr(string SqlDbs, string name)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallSql", "Fix", name + ".sql");
            // Brackets are added around the name, so a script writes [DataBase] and gets, for
            // example, [MyDb].
            return File.Exists(file) ? File.ReadAllText(file, Encoding.GetEncoding("GB2312")).Replace("[DataBase]", "[" + SqlDbs + "]") : "";
        }

        /// <summary>
        /// 执行一个版本的升级脚本：程序目录 UpgradeSql\版本\*.sql（GB2312），按文件名顺序；没有脚本或全部成功时返回 true
        /// </summary>
        public static bool ExecScriptFolder(string version, string EditionName)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpgradeSql", version);
            if (!Directory.Exists(dir))
            {
                return true;
            }
            bool ok = true;
            // The sort is ordinal, so "10.sql" runs before "2.sql". Number prefixes need padding,
            // such as 01, 02, 10.
            foreach (string file in Directory.GetFiles(dir, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
            {
                // The call comes before && ok, so a failed file does not stop later files. The
                // result is false if any file failed.
                ok = RALMEVELExecSql(File.ReadAllText(file, Encoding.GetEncoding("GB2312")), EditionName) == 1 && ok;
            }
            return ok;
        }

        /// <summary>
        /// 账套数据库名（DbHelperSQL.connectionString 中的数据库）
        /// </summary>
        public static string GetSqlDBName(Install install)
        {
            return new SqlConnectionStringBuilder(DbHelperSQL.connectionString).InitialCatalog;
        }

        /// <summary>
        /// 记下一条日志（程序目录 Log\文件名）
        /// </summary>
        public static void WriteLogTxt(string fileName)
        {
            // This writes a line holding only the timestamp.
            AppendLog(fileName, "");
        }

        /// <summary>
        /// 在程序目录 Log\文件名 中加一行：时间和内容
        /// </summary>
        internal static void AppendLog(string fileName, string text)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(dir);
            // The Log folder is created on every call if it is missing. Each line is a timestamp,
            // then the text, in UTF-8.
            File.AppendAllText(Path.Combine(dir, fileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>
        /// 报告错误（写入错误日志）
        /// </summary>
        public static void ShowMsgError(string message)
        {
            ErrorLog.AddDB_Logs(message);
        }

        public static string GetExceptionInfo(Exception ex)
        {
            // The stack trace is left out. ExceptionHelper.ExceptionFilter includes it.
            return ex.GetType().Name + ": " + ex.Message;
        }
    }
}
