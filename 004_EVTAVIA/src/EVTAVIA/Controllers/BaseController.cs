/*
 * Supplies a base for authorized controllers that unpacks the current user from the
 * forms-authentication ticket each time a controller is initialized and exposes the pieces through
 * read-only properties. Initialize fills the private fields from the ticket name and user data,
 * then passes the database name to DbRoute, so the properties stay null when no usable ticket is
 * present. ConnectionKeyJoinDB joins two of those values into a data source key. CustomIdentity
 * separately wraps a FormsIdentity and forwards its members.
 */
using System.Web;
using System.Web.Mvc;
using DBUtility;
using System.Security.Principal;
using System.Web.Security;
using System.Data.SqlClient;
using EVTAVIA.Models;
using Model;
using EVTAVIA.PubClass.WEBClass;


namespace EVTAVIA.Controllers
{
    [Authorize]
    public partial class BaseController : Controller
    {
        private string _loginId;
        private string _loginName;
        private string _dBName;
        private string _editionName;
        private string _connectionKey;
        private string _ztcode;
        private string _passWord;
        private string _systype;
        /// <summary>
        /// Unlike the other fields these three are public, so derived code can overwrite them
        /// directly as well as read them through the properties.
        /// </summary>
        public string _typeUseruuID;
        public string _LimitGroupID;
        public string _LimitAutoSync;
        public string LoginId
        {
            get
            {
                return _loginId;
            }
        }

        public string LoginName
        {
            get
            {
                return _loginName;
            }
        }

        public string DBName
        {
            get
            {
                return _dBName;
            }
        }

        public string EditionName
        {
            get
            {
                return _editionName;
            }
        }

        public string ConnectionKey
        {
            get
            {
                return _connectionKey;
            }
        }
        public string ZTCode
        {
            get
            {
                return _ztcode;
            }
        }
        public string PassWord
        {
            get
            {
                return _passWord;
            }
        }

        public string SysType
        {
            get
            {
                return _systype;
            }
        }

        public string TypeUseruuID
        {
            get
            {
                return _typeUseruuID;
            }
        }

        public string LimitGroupID
        {
            get
            {
                return _LimitGroupID;
            }
        }

        public string LimitAutoSync
        {
            get
            {
                return _LimitAutoSync;
            }
        }

        /// <summary>
        /// 获取连接键并加上数据库名 用于jsp视图数据源
        /// </summary>
        public string ConnectionKeyJoinDB
        {
            get
            {
                return ConnectionKey + "##" + DBName;//数据源区分标识符使用“##”，如：admin##DB4978980
            }
        }

        /// <summary>
        /// 从登录票据（WebLogin.FormsAuthen 写入）取当前用户：票据名为 32 位 GUID 加
        /// "用户名,版本,连接键,数据库,账套,密码（留空）,系统类型,权限组,权限同步,"，UserData 为用户ID。
        /// </summary>
        protected override void Initialize(System.Web.Routing.RequestContext requestContext)
        {
            base.Initialize(requestContext);
            // User may be null or hold a non-forms identity; either case leaves every field null
            // and skips the DbRoute assignment.
            FormsIdentity identity = requestContext.HttpContext.User == null ? null : requestContext.HttpContext.User.Identity as FormsIdentity;
            if (identity == null || identity.Ticket.Name.Length < 32)
            {
                return;
            }
            // Example: a name of 32 GUID characters followed by "alice,Std,admin,DB1,001,,2,G1,1,"
            // splits into ten parts, the last one empty because of the trailing comma; kv[0] is
            // "alice", kv[5] is empty and kv[8] is "1". Fewer than nine parts ends initialization
            // with nothing assigned.
            string[] kv = identity.Ticket.Name.Substring(32).Split(',');
            if (kv.Length < 9)
            {
                return;
            }
            _typeUseruuID = identity.Ticket.Name.Substring(0, 32);
            _loginId = identity.Ticket.UserData;
            _loginName = kv[0];
            _editionName = kv[1];
            _connectionKey = kv[2];
            _dBName = kv[3];
            _ztcode = kv[4];
            _passWord = kv[5];
            _systype = kv[6];
            _LimitGroupID = kv[7];
            _LimitAutoSync = kv[8];
            // Runs only after a fully parsed ticket, so the database name set here always comes
            // from the same ticket as the other fields.
            DbRoute.DBName = _dBName;
        }

        public ActionResult ifNotLogin()
        {
            // Anonymous callers get a script that navigates the browser to /Web/Login;
            // authenticated callers get a fixed text body instead.
            if (User.Identity.IsAuthenticated == false)
            {
               
                return Content("<script>window.location ='/Web/Login'</script>", "text/html");
            }
            else
            {
                return Content("123456");
            }
        }

    }


    public class CustomIdentity : IIdentity
    {
        private FormsIdentity _identity;
        //构造函数
        public CustomIdentity() { }
        /// <summary>
        /// Every member reads _identity, so only instances built with this constructor can be
        /// queried; the parameterless constructor leaves it null.
        /// </summary>
        public CustomIdentity(FormsIdentity identity)
        {
            _identity = identity;
        }

        public string AuthenticationType
        {
            get { return _identity.AuthenticationType; }
        }

        public bool IsAuthenticated
        {
            get { return _identity.IsAuthenticated; }
        }

        public string Name
        {
            get { return _identity.Name; }
        }

        public string TicketUserData
        {
            get { return _identity.Ticket.UserData.ToString(); }
        }
    }
}
