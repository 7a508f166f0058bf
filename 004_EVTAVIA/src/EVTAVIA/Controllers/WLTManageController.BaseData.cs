/*
 * Serves controller actions that return JSON strings for base data: system variables by type, the
 * web software version row, the configured app version, the current company's web main menu, and
 * product image listing and deletion. A logging action also writes one log record. Each database
 * action opens a DbContext from ContextFactory with the connection string and the current user ID,
 * runs a parameterized query inside a using block and serializes the outcome with JsonHelper. Most
 * actions wrap the outcome in a WebResResult, where ResultStr 1 marks success and 2 marks failure
 * or no data.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using System.Data;
using Model;
using BLL.Interface;
using DBUtility;
using static Model.JsonClass;
using System.Configuration;

using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 接口类
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 基础数据

        /// <summary>
        /// 获取系统变量相关值
        /// </summary>
        public string GetSysdataValues(string TypeValues)
        {
            // dt is created before the try so the catch can still serialize it; if the query
            // throws, the reply is the JSON of this empty table.
            DataTable dt = new DataTable();
            string sql;
            try
            {
                // TOP caps the rows at InterFaceHelper.Submit_Num, while the type filter is passed
                // as the @Type parameter.
                sql = "SELECT Top " + InterFaceHelper.Submit_Num + " ID, Zwmc, Ywmc, Sname, Spid, RowUUID FROM Select_Sysdata WHERE (Type = @Type)";

                using (DBUtility.DbContext db = ContextFactory.GetStaticDbContext(BLL.SqlConnHelper.GetConnectionStr(), this.GetUserID()))
                {
                    dt = db.ExecuteDataTable(sql, new { Type = TypeValues }, null, null, CommandType.Text);
                }
                return JsonHelper.ObjectToJSON(dt);
            }
            catch (Exception ex)
            {
                return JsonHelper.ObjectToJSON(dt);
            }
        }
        public string GetSoftWareInfo()
        {
            WebResResult result = new WebResResult();
            DispatchBillPubClass dMan = new DispatchBillPubClass();
            // Only the first returned row is used, even when GetWebVersion yields several.
            DataTable dt = dMan.GetWebVersion(this.GetUserID());
            if (dt.Rows.Count > 0)
            {
                // ResultStr 1 with the first row converted into Data; an empty table instead gives
                // ResultStr 2 and a message saying the installation package was not found.
                result.ResultStr = 1;
                result.Data = new ListDataTableConverter().ConvertRow(dt, dt.Rows[0]);
            }
            else
            {
                result.ResultStr = 2;
                result.ResultMsg = "未找到安装包！";
            }

            return JsonHelper.ObjectToJSON(result);
        }
        public string GetappVersion()
        {
            // Read from the appSettings key "appVersion"; a missing key yields null, which is
            // serialized as is.
            string res = System.Configuration.ConfigurationManager.AppSettings["appVersion"];
            return JsonHelper.ObjectToJSON(res);
        }

        #region 基础数据(按类型需求)

        /// <summary>
        /// 获取WEB主菜单
        /// </summary>
        public string GetWebMenuMainList()
        {
            WebResResult result = new WebResResult();
            string sql = string.Empty;
            try
            {

                sql = @"Select ID, MainManuManager, cn_name, en_name, menuSortID From Select_WebMenuMain Where MainManuManager = @MainManuManager ORDER BY menuSortID ";
                using (DBUtility.DbContext db = ContextFactory.GetStaticDbContext(BLL.SqlConnHelper.GetConnectionStr(), this.GetUserID()))
                {
                    // The menu is limited to the caller's company ID and sorted by menuSortID;
                    // ResultStr is never set in this method.
                    result.Data = db.ExecuteDataTable(sql, new { MainManuManager = this.GetCompanyID() }, null, null, CommandType.Text);
                }

                return JsonHelper.ObjectToJSON(result);
            }
            catch (Exception ex)
            {
                // When the query throws, Data is left unset and no error message is added.
                return JsonHelper.ObjectToJSON(result);
            }
        }

        /// <summary>
        /// 获取指定商品图片列表
        /// </summary>
        public string GetPTypeImageList(string PTypeID)
        {
            WebResResult result = new WebResResult();
            GraspBaseData BaseDataMan = new GraspBaseData();
            string sql = string.Empty;
            // This call sits outside the try, so an exception from it leaves the method instead of
            // becoming a ResultStr 2 reply.
            int count = BaseDataMan.IsAllowDownloadWebProductBaseData(this.GetUserID(), this.GetDepart(), GraspBaseDataEnum.ProductImg, PTypeID);
            try
            {

                sql = "Select FileNub, Img From Select_PTypeImages Where TypeID = @TypeID ORDER BY FileNub";

                using (DBUtility.DbContext db = ContextFactory.GetStaticDbContext(BLL.SqlConnHelper.GetConnectionStr(), this.GetUserID()))
                {
                    // TypeID is bound to the PTypeID string, so the images listed are those of
                    // the requested product type.
                    result.Data = db.ExecuteDataTable(sql, new { TypeID = PTypeID }, null, null, CommandType.Text);
                    result.ResultStr = 1;
                }
                return JsonHelper.ObjectToJSON(result);
            }
            catch (Exception ex)
            {
                // The exception message is trimmed and returned with ResultStr 2 rather than being
                // rethrown.
                result.ResultMsg = ex.Message.Trim();
                result.ResultStr = 2;
                return JsonHelper.ObjectToJSON(result);
            }
        }

        /// <summary>
        /// 删除商品图片
        /// </summary>
        public string DeletePTypeImage(string PTypeID, string Nub)
        {
            WebResResult result = new WebResResult();
            GraspBaseData BaseDataMan = new GraspBaseData();
            string sql = string.Empty;
            // As in the listing action, this call runs before the try block.
            int count = BaseDataMan.IsAllowDownloadWebProductBaseData(this.GetUserID(), this.GetDepart(), GraspBaseDataEnum.ProductImg, PTypeID);
            try
            {

                sql = "delete from Select_PTypeImages Where TypeID = @TypeID And FileNub = @FileNub";

                using (DBUtility.DbContext db = ContextFactory.GetStaticDbContext(BLL.SqlConnHelper.GetConnectionStr(), this.GetUserID()))
                {
                    // The row to delete is matched on PTypeID together with Nub; no error is
                    // raised when no row matches, and ResultStr is still set to 1.
                    db.ExecuteNoQuery(sql, new { TypeID = PTypeID, FileNub = Nub }, null);
                }
                // Reached only once the delete has run and the context has been disposed without
                // throwing.
                result.ResultStr = 1;
                return JsonHelper.ObjectToJSON(result);
            }
            catch (Exception ex)
            {
                result.ResultMsg = ex.Message.Trim();
                result.ResultStr = 2;
                return JsonHelper.ObjectToJSON(result);
            }
        }
        #endregion

        #endregion

        #region 代收货款 日志记录接口
        /// <summary>
        /// 日志记录接口
        /// </summary>
        public string BelratorWriteLog(string UserID)
        {
            WebResResult result = new WebResResult();
            SubmitBill bll = new SubmitBill();
            Belrator_LogModel model = new Belrator_LogModel();

            // The client ID "2" and sub ID "2_1" are fixed values, and the log code and content
            // are empty strings.
            model.Clent_ID = "2";
            model.Clent_Sub_ID = "2_1";
            model.Log_Code = "";
            model.Content = "";
            model.Company_ID = this.GetCompanyID();
            // User_ID comes from the request parameter, while K3_ID holds the signed-in user's ID
            // from GetUserID.
            model.User_ID = UserID;
            model.Depart_ID = this.GetDepart();
            model.K3_ID = this.GetUserID();

            // The log time is the server's local time.
            model.Log_Time = DateTime.Now;
            bool is_Success = bll.Belrator_LogFp(model);

            // The reply is a WebResResult that this method never fills in, so it looks the same
            // whatever Belrator_LogFp returns.
            return JsonHelper.ObjectToJSON(result);
        }
        #endregion

        #region 提交外采采购单
        #endregion
    }
}
