/*
 * Exposes a pay-account export action that passes its filters to a shared exporter, then returns a
 * catalog message.
 */
using System.Web;
using System.Web.Mvc;
using BaseHash;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public string ExportPayAccountData1(string Business_ID, string Date, string TradeBillID, string Pay_Type, string Status, string BusinessName, string TypeName, string StatusName)
        {
            FileResult result = SingletonHolder1316.ExportPayAccountData(this, Business_ID, Date, TradeBillID, Pay_Type, Status,
                BusinessName, TypeName, StatusName);
            // The response is looked up by numeric code in the message catalog.
            return ErrorMessageCatalog.GetMessage(939675);
        }
    }
}
