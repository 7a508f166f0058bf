/*
 * Reports, as a JSON ResponseData string, whether the current login's principal equals the admin
 * role mark: recode "1" for a match, "0" for no match, "-1" when an exception occurs.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using BLL;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 获取差异字段

        /// <summary>
        /// 获取差异字段
        /// </summary>
        /// <returns></returns>
        public string GetDifBillUserField()
        {
            ResponseData responseData = new ResponseData();

            try
            {
                // string.Equals compares ordinally and case-sensitively, so a null or differently
                // cased principal falls to the "0" branch.
                string uId = ShiroExtension.GetPrincipal(ShiroExtension.GetLoginName(this));
                if (string.Equals(uId, PublicConstant.AdminRoleMark))
                {
                    responseData.recode = "1";

                    // On success the message carries the admin mark itself.
                    responseData.msg = PublicConstant.AdminRoleMark;
                }
                else
                {
                    responseData.recode = "0";

                    responseData.msg = "设置失败,非管理用户";
                }

                return JsonConvert.SerializeObject(responseData);
            }
            catch (Exception ex)
            {
                // Exceptions, including those from the principal lookup, still return serialized
                // JSON instead of propagating.
                responseData.recode = "-1";
                responseData.msg = ex.Message;
                return JsonConvert.SerializeObject(responseData);
            }
        }

        #endregion
    }
}
