using System.Collections.Specialized;
using System.Data;
using System.Web.Mvc;
using DBUtility.PhoneInterface;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // 网页管理端的当前用户、角色、日志与门店资料

    public class CommonUtil
    {
        /// <summary>
        /// 控制器当前用户的ID
        /// </summary>
        public static string GetUid(Controller controller)
        {
            BaseController current = controller as BaseController;
            return current == null ? null : current.LoginId;
        }
    }

    public class ShiroExtension
    {
        public static string GetLoginName(Controller controller)
        {
            BaseController current = controller as BaseController;
            return current == null ? null : current.LoginName;
        }

        /// <summary>
        /// 登录名的角色标识（站点库的过程 ShiroExtension_GetPrincipal）
        /// </summary>
        public static string GetPrincipal(string loginName)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(null, "ShiroExtension_GetPrincipal", "loginName", loginName));
        }
    }

    public class LogUtil
    {
        public static void Error(string title, string message)
        {
            DBUtility.ErrorLog.AddDB_Logs(title + "：" + message);
        }
    }

    /// <summary>
    /// 微信门店
    /// </summary>
    public class ShopWeiXinBLL
    {
        /// <summary>
        /// 费用类型 MoneyTypeId 的资料（登录用户账套库的过程 ShopWeiXinBLL_GetMoneyType，参数为查询串的各项）
        /// </summary>
        public static DataTable GetMoneyType(NameValueCollection query, string MoneyTypeId)
        {
            object[] args = new object[query.Count * 2 + 2];
            args[0] = "MoneyTypeId";
            args[1] = MoneyTypeId;
            for (int i = 0; i < query.Count; i++)
            {
                args[i * 2 + 2] = query.GetKey(i) ?? "";
                args[i * 2 + 3] = query[i];
            }
            return PhoneProcedure.Table(PhoneProcedure.Run(DBUtility.DbRoute.DBName, "ShopWeiXinBLL_GetMoneyType", args));
        }
    }
}
