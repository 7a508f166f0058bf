/*
 * Returns one page of promotion-billing entries for the given btypeid as JSON, fetching them
 * through PromoRebate and wrapping them with paging fields.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;
using System.Data.SqlClient;
using Newtonsoft.Json;
using BLL;
using Model;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /*
            * 功能：促销计费
            * 选择客户户号时的列表数据绑定
            * */
        public ActionResult GetPromoEtype(string btypeid, string billNid, int pagesize, int page, string billType)
        {
            // A blank billNid falls back to the "BasePriceType" system key for the current user.
            if (string.IsNullOrWhiteSpace(billNid)) billNid = UserKeyHelper.GetSystemKey(CurrentUser, "BasePriceType");
            int recordCount = 0;
            // The out parameter fills recordCount, which is sent as total.
            var list = PromoRebate.GetPromoEtypeListByBTid(BasePageHelper.GetDataTable(CurrentUser), btypeid, billNid, pagesize, page, out recordCount, CurrentUser, billType, AppSysEnum.DefEnumeratePromotion.promoMC.ToString());


            AjaxTableResult<Object> atTable = new AjaxTableResult<Object>();
            atTable.res = 1;
            atTable.total = recordCount;
            atTable.page = page;
            // hasMore depends only on the EntTypePageSizeAdd setting (true when nonzero), not on
            // the page position; int.Parse throws if the setting is missing or not numeric.
            atTable.hasMore = int.Parse(System.Configuration.ConfigurationManager.AppSettings["EntTypePageSizeAdd"]) == 0 ? false : true;
            atTable.data = list;
            return Content(JsonHelper.ToJson(atTable));
        }
    }
}
