/*
 * Passes request parameters and the current DepartmentId to manageBLL.UpdateRegister and replies
 * "ok" when it returns above zero, otherwise "fail".
 */
using BLL;
using Model;
using System;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult SaveModifyBtype()
        {
            try
            {
                // Values stay raw strings, null when absent; nothing is parsed or checked before
                // UpdateRegister.
                string chjh = Request.Params["chjh"];
                string blh = Request.Params["blh"];

                string zzdate = Request.Params["zzdate"];
                string yzdate = Request.Params["yzdate"];
                string jdrq = Request.Params["jdrq"];
                string tjyydate = Request.Params["tjyydate"];
                string jjdate = Request.Params["jjdate"];

                string jjfl = Request.Params["jjfl"];
                string cccp = Request.Params["cccp"];
                string tmzl = Request.Params["tmzl"];
                string zzlcode = Request.Params["zzlcode"];

                if (manageBLL.UpdateRegister(chjh, blh, zzdate, yzdate, jdrq, tjyydate, jjdate, jjfl, cccp, tmzl, zzlcode, DepartmentId) > 0)
                {
                    return AjaxResult("ok");
                }
                return AjaxResult("fail");
            }
            catch (Exception e)
            {
                // Any exception becomes a reply holding only its message, so text other than "ok"
                // or "fail" signals an error.
                return AjaxResult(e.Message);
            }
        }
    }
}
