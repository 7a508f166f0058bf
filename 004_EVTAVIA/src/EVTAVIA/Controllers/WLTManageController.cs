/*
 * Serves the alert-user and front-desk global configuration pages by returning their default
 * views, and holds a private flag derived from MvcApplication.CheckFzLimit.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Filters;
using System.Data.SqlClient;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Data.OleDb;
namespace EVTAVIA.Controllers {
    public partial class WLTManageController : BaseController {
        #region 流量控制配置
        #region 临时方法(当序列号无流量控制模块是返回True)
        private bool IsFzLimit() {
            // Any nonzero result for argument 47 gives true; only zero gives false.
            return MvcApplication.CheckFzLimit(47) != 0;
        }
        #endregion
        #region 预警用户管理
        public ActionResult AlertUserConfiguration() {
            return View();
        }
        #endregion
        #region 前台全局配置
        public ActionResult FrontDeskGlobalConfiguration() {
            return View();
        }

        #endregion
        #endregion

    }
}
