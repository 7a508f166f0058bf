using System.Collections.Generic;
using System.Data;
using System.Web.Mvc;
using System.Xml;
using DBUtility;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 各控制器所用的当前用户与返回：都取自登录票据（见 Initialize）
    /// </summary>
    public partial class BaseController
    {
        /// <summary>
        /// Both logic objects are created with each controller instance. MVC makes a new controller
        /// per request, so they carry nothing across requests.
        /// </summary>
        protected readonly BLL.BTypeLevelLogic bTypeLevelLogic = new BLL.BTypeLevelLogic();
        protected readonly BLL.ManageBLL manageBLL = new BLL.ManageBLL();

        /// <summary>登录名</summary>
        protected string userLogin { get { return LoginName; } }

        /// <summary>用户ID</summary>
        protected string CurrentUser { get { return LoginId; } }

        /// <summary>当前用户所在的账套库</summary>
        protected string CurrentUserinfo { get { return DBName; } }

        /// <summary>
        /// OperatorId, MemberID, CurrentUser and GetUserID all return LoginId, so they always
        /// agree.
        /// </summary>
        protected string OperatorId { get { return LoginId; } }

        protected string MemberID { get { return LoginId; } }

        protected string UserType { get { return SysType; } }

        /// <summary>
        /// DataBase, CurrentUserinfo and LogDBName all return DBName, so logs and business data use
        /// the same database.
        /// </summary>
        protected string DataBase { get { return DBName; } }

        /// <summary>日志与工作台设置所在的账套库</summary>
        protected string LogDBName { get { return DBName; } }

        /// <summary>用户的权限组（部门）</summary>
        protected string DepartmentId { get { return LimitGroupID; } }

        /// <summary>账套库的连接串</summary>
        protected string BeginDBConnectionString { get { return PhoneProcedure.ConnectionTo(DBName); } }

        protected string GetUserID()
        {
            return LoginId;
        }

        protected string GetDepart()
        {
            return DepartmentId;
        }

        /// <summary>公司：账套号</summary>
        protected string GetCompanyID()
        {
            return ZTCode;
        }

        protected string GetJsonStr(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>以文本返回</summary>
        protected ActionResult ReturnResult(string text)
        {
            return Content(text);
        }

        /// <summary>以文本返回操作结果（ok、fail 或原因）</summary>
        protected ActionResult AjaxResult(string message)
        {
            return Content(message);
        }

        /// <summary>公司令牌：登录的连接键</summary>
        protected string GetUserConn()
        {
            // A missing key comes back as an empty string, so callers can compare or concatenate
            // without checking for null.
            return ConnectionKey ?? "";
        }

        /// <summary>
        /// 公司的注册用户（站点库的过程 BaseController_GetUserList）：列 Token、wlttype
        /// </summary>
        protected DataTable GetUserList(string admin, string company, string filter)
        {
            // The first argument is null, and the parameters follow as alternating name and value
            // pairs.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "BaseController_GetUserList", "admin", admin, "company", company, "filter", filter));
        }

        /// <summary>
        /// 注册服务器上该令牌的设备注册数据（JSON）；没有时为空串
        /// </summary>
        protected string GetregistgerData(string token)
        {
            // The endpoint is the two configured parts followed by "service". GetregistgerData is
            // sent as the operation name.
            XmlDocument doc = XmlHelper.postHttp(WLTPubClass.wltzcurl1 + WLTPubClass.wltzcurl2 + "service", "GetregistgerData", new Dictionary<string, object> { { "token", token } });
            string data = string.Empty;
            // The InnerText of every child of the root is joined with no separator. A root with no
            // children yields an empty string.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                data += node.InnerText;
            }
            return data;
        }
    }
}
