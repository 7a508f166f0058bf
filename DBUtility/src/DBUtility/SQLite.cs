using System.Data;

namespace DBUtility
{
    /// <summary>
    /// 配置程序的本地库 Sqlite_Client.db 的连接串（由程序启动和数据库配置填入）
    /// </summary>
    public class DbHelperSQLite
    {
        public static string connectionString;
    }

    /// <summary>
    /// 带说明的结果表
    /// </summary>
    public class PubReturnExTable
    {
        public DataTable Table { get; set; } = new DataTable();
    }
}
