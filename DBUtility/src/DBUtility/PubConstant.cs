using System.Configuration;
using System.Data.SqlClient;

namespace DBUtility
{
    public class PubConstant
    {
        /// <summary>
        /// 站点 web.config 中的连接串 ConnName。配置程序（SetWebConfig、IISOperate.SetConnectionString）写入的是
        /// "Connection" + 服务器 + "Database" + 用户 + "UID" + 密码 的 DES 密文（键 "Connection"），取其服务器、用户与密码
        /// 连登录库 RALMEVELLogin_New；明文的连接串（含 "="）照用
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                string connName = ConfigurationManager.AppSettings["ConnName"];
                // A missing setting returns null. Any "=" marks a plain connection string, which
                // is used as it is.
                if (connName == null || connName.Contains("="))
                {
                    return connName;
                }
                string text = new DESEncrypt().Decrypt(connName, "Connection");
                // The searches start past each marker. For example, "ConnectionsrvDatabasesaUIDpw"
                // gives server "srv", user "sa" and password "pw".
                int database = text.IndexOf("Database", "Connection".Length);
                int uid = text.IndexOf("UID", database + "Database".Length);
                return new SqlConnectionStringBuilder
                {
                    DataSource = text.Substring("Connection".Length, database - "Connection".Length),
                    UserID = text.Substring(database + "Database".Length, uid - database - "Database".Length),
                    Password = text.Substring(uid + "UID".Length),
                    InitialCatalog = "RALMEVELLogin_New"
                }.ConnectionString;
            }
        }
    }
}
