using System;
using System.IO;
using System.Text;
using ClassLibraryMD.Npgsql;

namespace WELRENIX
{
    /// <summary>
    /// 安装类中其他部分调用的成员
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// 通用的数据库操作
        /// </summary>
        private readonly BLLCommonMethod bll = BLLCommonMethod.Instance;

        /// <summary>
        /// 版本表 VersionInfo_Test 的字段定义（表名与主键字段之间的部分）
        /// </summary>
        public string VersionItemType()
        {
            // The text ends with a comma and no closing parenthesis, so the caller must append the
            // key column and ')'. V_UpdateDate defaults to the server time of the insert.
            return "(V_Version nvarchar(50),V_EditionName nvarchar(50),V_UpdateDate datetime default(getdate()),";
        }

        /// <summary>
        /// Each Upgrade_1_x runs the scripts in UpgradeSql\1.x under the program directory. A
        /// missing folder counts as success.
        /// </summary>
        public bool Upgrade_1_2(string editionName) { return Method.ExecScriptFolder("1.2", editionName); }

        public bool Upgrade_1_3(string editionName) { return Method.ExecScriptFolder("1.3", editionName); }

        public bool Upgrade_1_4(string editionName) { return Method.ExecScriptFolder("1.4", editionName); }

        public bool Upgrade_1_5(string editionName) { return Method.ExecScriptFolder("1.5", editionName); }

        public bool Upgrade_1_6(string editionName) { return Method.ExecScriptFolder("1.6", editionName); }

        public bool Upgrade_1_7(string editionName) { return Method.ExecScriptFolder("1.7", editionName); }

        public bool Upgrade_1_8(string editionName) { return Method.ExecScriptFolder("1.8", editionName); }

        /// <summary>
        /// 写安装日志（程序目录 Log\Install.log）
        /// </summary>
        public bool WriteLog(string text)
        {
            // This always returns true. A failure to write the log throws from AppendLog instead.
            Method.AppendLog("Install.log", text);
            return true;
        }

        /// <summary>
        /// insert into 表(字段) values(值);
        /// </summary>
        public string GetSqlInsert(string tableName, string columns, string values)
        {
            // The parts are joined unchanged, so they must already be SQL text, quotes included.
            // For example, ("t", "a,b", "1,'x'") gives insert into t(a,b) values(1,'x');
            return "insert into " + tableName + "(" + columns + ") values(" + values + ");";
        }

        /// <summary>
        /// insert into 表 values('值1','值2',...); 值中的单引号加倍
        /// </summary>
        public string GetSqlInsert(string tableName, params string[] values)
        {
            StringBuilder sb = new StringBuilder("insert into " + tableName + " values(");
            for (int i = 0; i < values.Length; i++)
            {
                // Every value becomes a quoted literal, and null becomes ''. For example, ("t",
                // "it's", null) gives insert into t values('it''s','');
                sb.Append(i == 0 ? "'" : ",'").Append((values[i] ?? "").Replace("'", "''")).Append("'");
            }
            return sb.Append(");").ToString();
        }

        /// <summary>
        /// 在 PostgreSQL 系统库上执行一条语句，成功返回 true
        /// </summary>
        public bool ExeSql(string sql)
        {
            try
            {
                // Any exception is logged together with the statement and turned into false.
                NpgsqlHelper.ExecuteSql(sql);
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("ExeSql: " + ex.Message + " " + sql);
                return false;
            }
        }

        /// <summary>
        /// 建立虚拟目录的数据库备份目录（程序目录 DATA\备份文件\虚拟目录），返回备份脚本的路径
        /// "/DATA/虚拟目录/虚拟目录.sql"；虚拟目录为空时返回空串
        /// </summary>
        public string fi_CreateDataBaseBackUpCreatePath(string virtualname)
        {
            if (string.IsNullOrEmpty(virtualname))
            {
                return "";
            }
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DATA", "备份文件", virtualname));
            // Example: "site1" gives "/DATA/site1/site1.sql".
            return "/DATA/" + virtualname + "/" + virtualname + ".sql";
        }
    }
}
