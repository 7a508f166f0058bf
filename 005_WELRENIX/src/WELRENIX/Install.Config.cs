using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace WELRENIX
{
    // 配置程序的数据库配置：登录库（DbHelperSQL.connectionStringtextSqlNew 所指的库）的建立与连接检查。

    public partial class Install
    {
        /// <summary>
        /// 服务器授权检查的结果（CommonSql.CheckRegistasz）
        /// </summary>
        public bool ServerCheck { get; set; }

        /// <summary>
        /// 登录库不存在时在同一服务器上建立它；成功或已存在时为 true
        /// </summary>
        public bool CreateDB()
        {
            // The login database name is the Initial Catalog of connectionStringtextSqlNew. The
            // check and the CREATE run against master on the same server with the same
            // credentials, because the login database may not exist yet.
            SqlConnectionStringBuilder login = new SqlConnectionStringBuilder(DbHelperSQL.connectionStringtextSqlNew);
            string master = new SqlConnectionStringBuilder(login.ConnectionString) { InitialCatalog = "master" }.ConnectionString;
            try
            {
                // DB_ID makes repeat calls do nothing. CREATE DATABASE cannot take its name as a
                // parameter, so the name goes through QUOTENAME into dynamic SQL.
                new DbHelperSQL(master).ExecuteNonQuery("IF DB_ID(@name) IS NULL BEGIN DECLARE @sql nvarchar(400) = N'CREATE DATABASE ' + QUOTENAME(@name); EXEC(@sql) END",
                    new SqlParameter("@name", login.InitialCatalog));
                return true;
            }
            catch (SqlException ex)
            {
                // Only SqlException becomes false. Any other exception reaches the caller.
                ErrorLog.AddDB_Logs("建立登录库失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 能连上登录库时为 true
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(DbHelperSQL.connectionStringtextSqlNew))
                {
                    // Opening the connection is the whole test. The using block closes it before
                    // the method returns.
                    connection.Open();
                    return true;
                }
            }
            catch (SqlException)
            {
                // Only SqlException counts as a failed connection. A malformed connection string
                // throws ArgumentException from the SqlConnection constructor, and that reaches
                // the caller.
                return false;
            }
        }

        /// <summary>
        /// 已安装的各产品库及其存储过程版本（登录库的过程 Install_GetAllDatabaseInstalled：列 description、ProcedureVersion）
        /// </summary>
        public DataTable GetAllDatabaseInstalled()
        {
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself.
            using (SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("Install_GetAllDatabaseInstalled", new SqlConnection(DbHelperSQL.connectionStringtextSqlNew)) { CommandType = CommandType.StoredProcedure }))
            {
                adapter.Fill(ds);
            }
            // If the procedure returns no result set, the caller gets an empty table with no
            // columns.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }

    /// <summary>
    /// 服务器授权：本机须经注册服务器确认（Register 的机器码校验）。这里没有可确认它的注册记录（Register 读取的机器码是隐藏值，
    /// 见 README），所以检查一律不通过。
    /// </summary>
    public static class CommonSql
    {
        public static Install CheckRegistasz()
        {
            // Each call builds a new Install whose ServerCheck is false.
            return new Install { ServerCheck = false };
        }

        /// <summary>
        /// 单位编码与服务器端号的授权，以服务器授权为前提
        /// </summary>
        public static bool CheckRegistaszDMHM(Install registasz)
        {
            // This is therefore false whenever registasz comes from CheckRegistasz.
            return registasz.ServerCheck;
        }

        /// <summary>
        /// 单位编码与服务器端号（来自已确认的注册；没有时为空表）
        /// </summary>
        public static PubReturnExTable GetDwDmhm()
        {
            return new PubReturnExTable();
        }

        /// <summary>
        /// 服务端版本：SerVer、SerEdition、RALMEVELEdition
        /// </summary>
        public static DataTable GetVersionInfo()
        {
            DataTable dt = new DataTable("Version");
            dt.Columns.Add("SerVer");
            dt.Columns.Add("SerEdition");
            dt.Columns.Add("RALMEVELEdition");
            // The table always has exactly one row, holding the RALMEVELVersionClass values.
            dt.Rows.Add(RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, RALMEVELVersionClass.RALMEVELEdition);
            return dt;
        }
    }

    public partial class SetIntercalate
    {
        /// <summary>
        /// 在配置库上执行调用方给出的查询
        /// </summary>
        public DataSet SelectSql(string sql, string VirtualName, bool IsIIS)
        {
            return DbHelperSQLP.Query(sql);
        }

        /// <summary>
        /// 更新账套（表 edition）
        /// </summary>
        public bool UpdateAccountSet(string edit_Id, string edit_Secret, string edit_Path, string edit_Name, string edit_DESKey, string edit_DbsName, string edit_AppPath)
        {
            // Null arguments are sent as DBNull. A null edit_Id matches no row, because = NULL is
            // never true, so the result is false. The result is true when at least one row
            // changed.
            return new DbHelperSQL(DbHelperSQLP.Conn).ExecuteNonQuery(
                "update edition set edit_secret=@secret, edit_path=@path, edit_name=@name, edit_deskey=@deskey, edit_dbsname=@dbsname, edit_apppath=@apppath where edit_id=@id",
                new SqlParameter("@secret", (object)edit_Secret ?? System.DBNull.Value), new SqlParameter("@path", (object)edit_Path ?? System.DBNull.Value),
                new SqlParameter("@name", (object)edit_Name ?? System.DBNull.Value), new SqlParameter("@deskey", (object)edit_DESKey ?? System.DBNull.Value),
                new SqlParameter("@dbsname", (object)edit_DbsName ?? System.DBNull.Value), new SqlParameter("@apppath", (object)edit_AppPath ?? System.DBNull.Value),
                new SqlParameter("@id", (object)edit_Id ?? System.DBNull.Value)) > 0;
        }

        /// <summary>
        /// 删除账套（表 edition 中编号为 edit_Id 的行）
        /// </summary>
        public bool AccountSetModelDel(string edit_Id, string VirtualName)
        {
            // A null edit_Id deletes nothing and returns false. The result is true when at least
            // one row was deleted.
            return new DbHelperSQL(DbHelperSQLP.Conn).ExecuteNonQuery("delete from edition where edit_id=@id", new SqlParameter("@id", (object)edit_Id ?? System.DBNull.Value)) > 0;
        }
    }
}
