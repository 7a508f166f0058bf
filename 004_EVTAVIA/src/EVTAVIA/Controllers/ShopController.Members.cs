namespace EVTAVIA.Controllers
{
    public partial class ShopController
    {
        /// <summary>
        /// 要修改的费用类型（查询串 MoneyTypeId）
        /// </summary>
        protected string MoneyTypeId
        {
            // This is null when the query string has no MoneyTypeId. The value is read from the
            // current request on every access.
            get { return Request.QueryString["MoneyTypeId"]; }
        }
    }
}
