using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DBUtility;

namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// 切换到服务器连接：之后账套数据库的语句（如备份）都在建库时设置的服务器连接上执行
        /// </summary>
        public void Switchover()
        {
            // After this call, every DbHelperSQL built from connectionString (such as the one in
            // DataBackup) uses the server connection that was set when the databases were created.
            DbHelperSQL.connectionString = DbHelperSQL.connectionStringtextSqlNew;
        }

        /// <summary>
        /// 把虚拟目录下各账套的数据库（RALMEVEL2_ZTinfo.SqlDbs）备份到程序目录的 DATA\备份文件，
        /// 文件名为 数据库名_yyyyMMddHHmmss.bak；全部成功时返回 true
        /// </summary>
        public bool DataBackup(string VirtualName)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DATA", "备份文件");
            try
            {
                // The account-set list comes from the configuration database. The backups
                // themselves run on the server connection. A null virtual directory is queried as
                // an empty string.
                DataTable dt = new DbHelperSQL(DbHelperSQLP.Conn).GetDataTable("select SqlDbs from RALMEVEL2_ZTinfo where VirtualName=@VirtualName",
                    new SqlParameter("@VirtualName", VirtualName ?? ""));
                DbHelperSQL server = new DbHelperSQL(DbHelperSQL.connectionString);
                foreach (DataRow row in dt.Rows)
                {
                    string dbName = row["SqlDbs"].ToString();
                    // The timestamp is to the second. For example, database ABC backed up at
                    // 14:05:09 gives a name ending in 140509.bak.
                    string file = Path.Combine(folder, dbName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak");
                    // The first failing backup throws, which skips the remaining databases and
                    // returns false. Files already written stay.
                    server.ExecuteNonQuery("backup database @DbName to disk=@File with init",
                        new SqlParameter("@DbName", dbName), new SqlParameter("@File", file));
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("DataBackup: " + ex.Message);
                return false;
            }
        }
    }
}
