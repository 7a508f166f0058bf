using System.Web;
using DBUtility.PhoneInterface;

namespace DBUtility
{
    /// <summary>
    /// 本次请求登录用户的账套库：BaseController 从登录票据取得后记在请求中
    /// </summary>
    public static class DbRoute
    {
        public static string DBName
        {
            // Stored per request in HttpContext.Items under this type as key. It is null until
            // set, and outside a request HttpContext.Current is null, so access throws.
            get { return HttpContext.Current.Items[typeof(DbRoute)] as string; }
            set { HttpContext.Current.Items[typeof(DbRoute)] = value; }
        }

        /// <summary>
        /// 该账套库的连接串
        /// </summary>
        public static string ConnectionString
        {
            get { return PhoneProcedure.ConnectionTo(DBName); }
        }
    }
}
