/*
 * Serves JSON endpoints for listing, saving and deleting user-to-mobile bindings and for listing
 * user rights. The list actions wrap a DataTable in an AjaxTableResult with a success flag and
 * totalCount, then serialize it with GetJsonStr, and caught exceptions are serialized the same
 * way. Every action passes the base controller's CurrentUserinfo on to the business layer or to
 * DbContext.
 */
using System;
using System.Data;
using System.Web.Mvc;
using DBUtility;
using BLL;
using Model;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 外联通设备绑定手机号管理

        /// <summary>
        /// 查询设备绑定手机号列表
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public ActionResult GetBindingPnoneMode(int pagesize, int page, string typeid)
        {
            try
            {
                // Each time value is trimmed of ')' characters and cut after its first '(', so
                // "Date(123)" yields "123". With no '(', IndexOf gives -1 and the whole string is
                // kept. A missing or non-numeric value throws, and the catch block returns the
                // serialized error.
                string startTimeStr = System.Web.HttpContext.Current.Request["startTime"];
                char[] charArray = new char[1];
                charArray[0] = ')';
                string startTime = startTimeStr.Trim(charArray);
                string endTimeStr = System.Web.HttpContext.Current.Request["endTime"];
                char[] charArray2 = new char[1];
                charArray2[0] = ')';
                string endTime = endTimeStr.Trim(charArray2);
                int key1 = startTime.IndexOf("(");
                int key2 = endTime.IndexOf("(");
                string txtStart = startTime.Substring(key1 + 1);
                string txtEnd = endTime.Substring(key2 + 1);
                // If the start is after the end, the start filter is cleared. Only txtStart
                // reaches the query, and the end value serves only this check.
                if (DateUtils.Int32ConvertDate(Convert.ToInt32(txtStart)) > DateUtils.Int32ConvertDate(Convert.ToInt32(txtEnd)))
                {
                    txtStart = "";
                }
                DataTable dt = BLLUserBindingMobile.GetBindingPhoneModeList(userLogin, typeid, txtStart, CurrentUserinfo);
                DataTable rdt = dt.Clone();
                // Here page is a starting row index, not a page number. With page=20 and
                // pagesize=10, rows 20 to 29 are copied, stopping early at the last row.
                for (int i = page; i < (page + pagesize) && i < dt.Rows.Count; i++)
                    rdt.Rows.Add(dt.Rows[i].ItemArray);
                AjaxTableResult<object> result = new AjaxTableResult<object>();
                result.AddColumns(rdt);
                result.success = true;
                // totalCount is the full row count, not the page size.
                result.totalCount = dt.Rows.Count;
                return Json(GetJsonStr(result));
            }
            catch (Exception err)
            {
                return Json(GetJsonStr(err));
            }
        }

        /// <summary>
        /// 保存绑定手机号
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public ActionResult updateBindingPnoneMode(string userid, string guid)
        {
            return BLLUserBindingMobile.UpdBindingPhoneMode(userLogin, userid, guid, CurrentUserinfo) ? Json(SMParam.OpDone) : Json(SMParam.OpFail);
        }


        /// <summary>
        /// 删除用户手机绑定关系
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns></returns>
        public ActionResult delBindingPnoneMode(string userid)
        {
            //检查是否传递用户ID
            if (!(!string.IsNullOrEmpty(userid)))
            {
                return Json(SMParam.OpFail);
            }

            // Backslashes and single quotes are doubled so the value stays inside the MySQL string
            // literal.
            string strSql = "DELETE FROM user_binding_mobile WHERE userid='" + userid.Replace("\\", "\\\\").Replace("'", "''") + "'";

            using (DbContext db = new DbContext(DbHelperMySQL.Connect_CMStr, CurrentUserinfo))
            {
                db.ExecuteNonQuery(strSql);
            }

            // OpDone is returned whether or not any row was deleted.
            return Json(SMParam.OpDone);
        }

        #endregion

        #region 用户应用权限配置
        /// <summary>
        /// 查询用户应用权限配置
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult GetUserRightsList(int pagesize, int page)
        {
            try
            {
                int count = 0;
                // Paging is done by the business layer, which also reports the total match count
                // through count. Keyword may be null if it is absent from the request.
                DataTable dt = BLLUserRights.SelectUserRightsList(userLogin, page, pagesize, out count, Request["Keyword"], CurrentUserinfo);
                AjaxTableResult<object> result = new AjaxTableResult<object>();
                result.AddColumns(dt);
                result.success = true;
                result.totalCount = count;
                return Json(GetJsonStr(result));
            }
            catch (Exception err)
            {
                return Json(GetJsonStr(err));
            }
        }
        #endregion
    }
}
