/*
 * Renders a shop view with a money type table looked up from the query string and MoneyTypeId.
 */
using System.Data;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        public ViewResult V_UpdateMoneyType()
        {
            DataTable md = ShopWeiXinBLL.GetMoneyType(Request.QueryString, MoneyTypeId);
            // The view must read the table under the key "p".
            ViewData["p"] = md;
            return View();
        }
    }
}
