/*
 * Adds CORS response headers to MVC requests, shared by an action filter and an authorization
 * filter that both call onExcute with their AllowSites list. With no list, any origin gets the "*"
 * wildcard. With a list, the request's Origin header is echoed back only when it matches an entry
 * exactly; otherwise no headers are added at all.
 */
using System;
using System.Web;
using System.Web.Mvc;
namespace EVTAVIA.App_Start
{
    public class AllowOriginAttribute
    {
        private static string AccessControlAllowOrigin = "Access-Control-Allow-Origin";
        private static string AccessControlAllowHeaders = "Access-Control-Allow-Headers";
        private static string AccessControlAllowMethods = "Access-Control-Allow-Methods";
        private static string originHeaderdefault = "Origin";
        public static void onExcute(ControllerContext context, string[] AllowSites)
        {
            string originHeader = context.HttpContext.Request.Headers[originHeaderdefault];
            string allowOrigin = "*";
            if (AllowSites != null && AllowSites.Length > 0)
            {
                if (string.IsNullOrEmpty(originHeader) || Array.IndexOf(AllowSites, originHeader) < 0)
                {
                    return;
                }
                allowOrigin = originHeader;
            }
            Action ApplyCorsHeaders = delegate()
            {
                //设置跨域访问
                context.HttpContext.Response.AddHeader(AllowOriginAttribute.AccessControlAllowOrigin, allowOrigin);
                context.HttpContext.Response.AddHeader(AccessControlAllowHeaders, "Origin,Accept,X-Requested-With,Content-Type");
                context.HttpContext.Response.AddHeader(AllowOriginAttribute.AccessControlAllowMethods, "*");
            };
            ApplyCorsHeaders();
        }
    }

    public class ActionAllowOriginAttribute : ActionFilterAttribute
    {
        public String[] AllowSites { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Runs before the action, so the headers are already on the response when the action
            // result is written.
            AllowOriginAttribute.onExcute(filterContext, AllowSites);
            base.OnActionExecuting(filterContext);
        }
    }
    public class ControllerAllowOriginAttribute : AuthorizeAttribute
    {
        public String[] AllowSites { get; set; }

        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            // Base OnAuthorization is not called, so AuthorizeAttribute's own user check does not
            // run here; this filter only adds headers.
            AllowOriginAttribute.onExcute(filterContext, AllowSites);
        }
    }
}
