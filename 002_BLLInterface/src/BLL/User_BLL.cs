using System.Data.SqlClient;
using DBUtility;

namespace BLL
{
    public class User_BLL
    {
        /// <summary>
        /// 提交用户画像：在账套数据库的 Belrator_UserPortrayal 表记下该账套的一次使用
        /// </summary>
        public static void SubmitUserPortrayal(string DBName, string ZTCode)
        {
            // SubmitTime comes from the database server's clock via getdate(), not from the web
            // server.
            new DbHelperSQL(PubConstant.ConnectionString, DBName).ExecuteNonQuery(
                "insert into Belrator_UserPortrayal(ZTCode,SubmitTime) values(@ZTCode,getdate())",
                new SqlParameter("@ZTCode", ZTCode));
        }
    }
}
