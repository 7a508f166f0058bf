using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 配置库（账套管理表 RALMEVEL2_ZTinfo 等所在的库）的数据访问
    /// </summary>
    public class DbHelperSQLP
    {
        /// <summary>
        /// 配置库的连接串：即登录库的 DbHelperSQL.connectionStringtextSqlNew（配置程序在数据库配置与启动时设置它）
        /// </summary>
        public static string Conn
        {
            // There is no separate storage behind this property. Setting Conn also changes
            // DbHelperSQL.connectionStringtextSqlNew.
            get { return DbHelperSQL.connectionStringtextSqlNew; }
            set { DbHelperSQL.connectionStringtextSqlNew = value; }
        }

        /// <summary>
        /// 服务器版本（SerVer 为空时用它）
        /// </summary>
        public static string SVer = RALMEVELVersion.serVer;

        /// <summary>
        /// Text beginning with one of these words is run unchanged. A statement beginning with any
        /// other word gets "select * from " put in front of it.
        /// </summary>
        private static readonly string[] StatementKeywords =
        {
            "select", "insert", "update", "delete", "if", "exec", "execute", "with", "declare", "create", "alter", "drop", "truncate", "set", "begin", "use"
        };

        /// <summary>
        /// 配置库的库名（连接串中的数据库）
        /// </summary>
        public static string SConfigDB()
        {
            // Returns the database part of Conn; an empty string when Conn names none.
            return new SqlConnectionStringBuilder(Conn).InitialCatalog;
        }

        /// <summary>
        /// 查询。只给出表名和条件（如 "MAS..ZTSQL where mcode='1'"）时补上 "select * from "
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            return SqlRunner.Fill(Conn, Statement(SQLString));
        }

        /// <summary>
        /// 查询并把结果填入给出的表，返回这张表
        /// </summary>
        public static DataTable Query(string SQLString, DataTable dt)
        {
            // The adapter opens and closes the connection itself. Rows are appended to whatever dt
            // already contains.
            using (SqlDataAdapter da = new SqlDataAdapter(Statement(SQLString), Conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 执行语句，返回影响的行数
        /// </summary>
        public static int ExecuteSql(string SQLString)
        {
            return SqlRunner.Execute(Conn, SQLString, false);
        }

        /// <summary>
        /// 以语句关键字开头的照原样；否则视为 "表 where ..." 的简写
        /// </summary>
        private static string Statement(string SQLString)
        {
            // Leading whitespace is ignored only for the keyword test. A null string throws here.
            string text = SQLString.TrimStart();
            foreach (string keyword in StatementKeywords)
            {
                // The keyword must be a whole word and is matched case-insensitively. "Update t
                // set ..." passes. "selected_items where x=1" and "selectx" do not, so they are
                // treated as table names.
                if (text.StartsWith(keyword, StringComparison.OrdinalIgnoreCase)
                    && (text.Length == keyword.Length || !char.IsLetterOrDigit(text[keyword.Length]) && text[keyword.Length] != '_'))
                {
                    // The original string is returned, leading whitespace included.
                    return SQLString;
                }
            }
            // "MAS..ZTSQL where mcode='1'" becomes "select * from MAS..ZTSQL where mcode='1'".
            return "select * from " + SQLString;
        }
    }
}
