/*
 * Registers HandleErrorAttribute globally, so unhandled MVC action exceptions show the Error view
 * when customErrors is on.
 */
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
