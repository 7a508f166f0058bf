/*
 * Returns one page of task rows as JSON for a table: it fills in default filters, asks
 * taskClientRelationBLL for the page and the total count, and wraps both with a message-tip flag.
 */
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Newtonsoft.Json;
using Model.Sys;
using EVTAVIA.Helper;
using LTP.Common;
using BLL.Print;
using Model;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 该类现在只用于物流管理下的内容
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 获取待打印的未派车任务列表
        /// <summary>
        /// 获取待打印的未指定车辆的任务列表
        /// </summary>
        /// <param name="btypeid">供应商Id</param>
        public ActionResult GetNoClient(string btypeid, string billNid, int pagesize, int page,string billType)
        {
            // An empty or whitespace bill filter falls back to a configured system parameter, so
            // callers may leave these filters out.
            if (string.IsNullOrWhiteSpace(billNid)) billNid = GetParamString(703591);
            if (string.IsNullOrWhiteSpace(billType)) billType = GetParamString(703606);

            int totalcount = 0;
            // totalcount is set by reference to the full match count, which is kept apart from the
            // rows of the current page.
            var tmpData = taskClientRelationBLL.GetNoClient(getSysParam, btypeid, billNid, pagesize, page, ref totalcount, UserId, billType, sessionInfo.BelongToCompany);
            var info = new AjaxTableResult<object>();
            info.rows = tmpData;
            info.total = totalcount;
            // Any nonzero value of this setting turns the flag on.
            info.msgTipBool = GetParamInt(703620) != 0;
            return JsonContent(info.ToJson());
        }
        #endregion
    }
}
