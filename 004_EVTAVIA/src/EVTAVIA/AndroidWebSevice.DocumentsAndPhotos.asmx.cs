/*
 * Exposes ASMX web methods in this part of the partial AndroidWebSevice class. Each method takes
 * one JSON string, deserializes it with Newtonsoft.Json into a request type, and most hand its
 * fields to a freshly created business-layer object whose result is serialized back to JSON. Most
 * methods first call CheckLogin.CheckToken with the request's username and token; when that
 * returns true they stop with an empty string or, in GetPhotoList, a serialized ReturnInfo with
 * code 403. GetSignTotalData, GetUserLimits and the PBSGetObject lookups make no such call here
 * and pass the credentials on instead. No business object is kept between calls.
 */
using BLL.Interface;
using static Model.JsonClass;
using Model;
using Newtonsoft.Json;
using System;
using System.ComponentModel.Design.Serialization;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Security.Principal;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 安卓端报表


        #endregion

        /// <summary>
        /// Deserialization, the token check and the business call all sit in one try block, so a
        /// malformed request, a JSON null (which leaves go null and makes go.Username throw) or a
        /// business-layer exception ends in the catch below.
        /// </summary>
        [WebMethod(Description = "手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户")]
        public string GetPhotoList(string BelratorValue)
        {
            try
            {
                GetPhotoListObject go = (GetPhotoListObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetPhotoListObject));
                UploadImage bll = new UploadImage();

                // A true result from CheckToken is handled as the failure case: the client gets a
                // ReturnInfo with code 403 and the business layer is not queried.
                if (CheckLogin.CheckToken(go.Username, go.Token))
                {
                    return JsonConvert.SerializeObject(new ReturnInfo("验证失败", "403"));
                }
                else
                {
                    // The whole request object is passed on, so every filter it carries reaches
                    // the business layer unchanged.
                    return JsonConvert.SerializeObject(bll.GetPhotoList(go));

                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, tagged with the method name; the stack
                // trace is not kept.
                Logger.WriteLog(new ReturnInfo("GetPhotoList", ex.Message));
                // The client receives the same 403 ReturnInfo as for a rejected token, so it
                // cannot tell an exception from a failed check.
                return JsonConvert.SerializeObject(new ReturnInfo("验证失败", "403"));
            }


        }

        /// <summary>
        /// Has no token check or try block: the credentials travel with the date range, employee,
        /// department and page values into Belrator_UserSignData.GetTotalData, and any
        /// deserialization or business exception leaves the method unhandled.
        /// </summary>
        [WebMethod(Description = "在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数")]
        public string GetSignTotalData(string BelratorValue)
        {
            GetSignTotalDataObject go = (GetSignTotalDataObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetSignTotalDataObject));

            BLL.Interface.Belrator_UserSignData bll = new Belrator_UserSignData();

            return JsonConvert.SerializeObject(bll.GetTotalData(go.Username, go.Token, go.DateValue, go.DateEndValue, go.EmployeeIdValue, go.DepartmentValue, go.PageSelect));
        }

        #region 物联通文档功能
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取文档列表的接口")]
        public string GetDocuments(string BelratorValue)
        {
            // The fully qualified name is needed because BLL.Interface also defines a GetDocuments
            // type, used below for the business object, and this method shares the name too.
            Model.JsonClass.GetDocuments go = (Model.JsonClass.GetDocuments)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetDocuments));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                // An empty string, not JSON, is the response when the check returns true; the
                // document, attachment, reply and time methods below follow the same convention.
                return "";
            }
            else
            {
                BLL.Interface.GetDocuments bll = new BLL.Interface.GetDocuments();
                return JsonConvert.SerializeObject(bll.GetDocument(go.Username, go.Token, go.AccessType, go.AccessContent, go.SortType, go.pageSelect));
            }

        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取文档分类接口")]
        public string GetDocumentClass(string BelratorValue)
        {
            GetDocumentClass go = (GetDocumentClass)JsonConvert.DeserializeObject(BelratorValue, typeof(GetDocumentClass));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetDocuments bll = new BLL.Interface.GetDocuments();
                // Takes the same access and sort fields as GetDocuments, but no page value is
                // passed.
                return JsonConvert.SerializeObject(bll.GetDocumentClass(go.Username, go.Token, go.AccessType, go.AccessContent, go.SortType));
            }
        }
        #endregion

        #region 获取文档附件列表
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "订单、草稿、经营历程,获取单据附件列表")]
        public string GetGraspBillFileList(string BelratorValue)
        {
            GraspBillFileList go = (GraspBillFileList)JsonConvert.DeserializeObject(BelratorValue, typeof(GraspBillFileList));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetGraspBillFiles bll = new BLL.Interface.GetGraspBillFiles();
                // ResModId is rewritten through Encoder.AddZero with the argument 5 before the
                // request object is handed over, so the business layer sees the adjusted value
                // rather than the one the client sent; GetGraspBillFile repeats this step.
                go.ResModId = Encoder.AddZero(go.ResModId, 5);
                return JsonConvert.SerializeObject(bll.GetBillFileList(go));
            }
        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "下载单据单个附件")]
        public string GetGraspBillFile(string BelratorValue)
        {
            GraspBillFile go = (GraspBillFile)JsonConvert.DeserializeObject(BelratorValue, typeof(GraspBillFile));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetGraspBillFiles bll = new BLL.Interface.GetGraspBillFiles();
                go.ResModId = Encoder.AddZero(go.ResModId, 5);
                // Unlike the list call, the fields are passed one by one, including the file code,
                // path, name and type that pick out the single attachment.
                return JsonConvert.SerializeObject(bll.GetFile(go.Username, go.Token, go.ResId, go.ResModId, go.FileCode, go.FilePath, go.FileName, go.FileType));
            }
        }
        #endregion

        #region 照片数据评论
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "提交照片评论数据")]
        public string SubmitPhotoReply(string BelratorValue)
        {
            // PhotoReply supplies the database name, image id and reply user id along with the
            // credentials; Username goes both to CheckToken and into SubmitPhotoReply.
            PhotoReply up = (PhotoReply)JsonConvert.DeserializeObject(BelratorValue, typeof(PhotoReply));
            if (CheckLogin.CheckToken(up.Username, up.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.Belrator_UpLoadImage_Reply bll = new BLL.Interface.Belrator_UpLoadImage_Reply();
                // The last two arguments of SubmitPhotoReply are always null from this entry
                // point.
                return JsonConvert.SerializeObject(bll.SubmitPhotoReply(up.DbName, up.UpImageID, up.ReplyUserID, up.Username, up.ReplyContext, null, null));
            }


        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取照片的评论数据")]
        public string GetPhotoReplyList(string BelratorValue)
        {
            PhotoReplyList up = (PhotoReplyList)JsonConvert.DeserializeObject(BelratorValue, typeof(PhotoReplyList));
            if (CheckLogin.CheckToken(up.Username, up.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.Belrator_UpLoadImage_Reply bll = new BLL.Interface.Belrator_UpLoadImage_Reply();
                // The final argument is always passed as null here.
                return JsonConvert.SerializeObject(bll.GetPhotoReplyList(up.DbName, up.UpImageID, up.Username, null));
            }
        }
        #endregion
        #region 获取服务器时间
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取服务器当前时间")]
        public string GetDateTime(string BelratorValue)
        {
            // The request is read only for its username and token; nothing else in it affects the
            // returned time.
            GetDateTime go = (GetDateTime)JsonConvert.DeserializeObject(BelratorValue, typeof(GetDateTime));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                string date_str;
                // The time comes from CheckLogin.GetServerTime, not the local clock in this
                // method, and is formatted as 24-hour text with seconds.
                DateTime date_time = CheckLogin.GetServerTime();
                date_str = DateTimeHelper.DateTimeToStr(ref date_time, "yyyy-MM-dd HH:mm:ss");
                ServerTime server_tiem = new ServerTime();
                server_tiem.ServerDateTim = date_str;
                // The response is a ServerTime object whose ServerDateTim property holds the
                // formatted string.
                return JsonConvert.SerializeObject(server_tiem);
            }

        }
        #endregion
        #region 在线获取权限 小程序在用的接口
        /// <summary>
        /// 小程序在用的接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "在线获取权限 小程序在用的接口")]
        public string GetUserLimits(string BelratorValue)
        {
            // Only this method and GetPhotoList catch exceptions; here the failure reply is the
            // plain text 操作失败! rather than serialized JSON, so clients must handle both shapes.
            try
            {
                UserLimits go = (UserLimits)JsonConvert.DeserializeObject(BelratorValue, typeof(UserLimits));
                WeChatBaseBll bll = new WeChatBaseBll();
                // The username, token, operator id and password all go to
                // WeChatBaseBll.GetUserLimits; no CheckToken call is made in this method.
                return JsonConvert.SerializeObject(bll.GetUserLimits(go.Username, go.Token, go.OpId, go.Password));
            }
            catch (Exception ex)
            {
                // As in GetPhotoList, only the exception message is written to the log, tagged
                // with the method name.
                Logger.WriteLog(new ReturnInfo("GetUserLimits", ex.Message));
            }
            return "操作失败!";
        }
        #endregion

        #region 小程序基本求接口
        /// <summary>
        /// Each lookup method in this region has the same shape: the request is deserialized as
        /// PBSGetObject and passed whole to the matching WeChatBaseBll method, with no token check
        /// or exception handling in this class.
        /// </summary>
        [WebMethod(Description = "获物联通操作员")]
        public string GetWltUser(string BelratorValue)
        {
            // A JSON null request gives a null go, which is passed to the business layer without a
            // null check here.
            PBSGetObject go = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue, typeof(PBSGetObject));
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetWltUser(go));
        }
        [WebMethod(Description = "获取商品信息")]
        public string GetPtypeList(string BelratorValue)
        {
            PBSGetObject go = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue, typeof(PBSGetObject));
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetPtypeList(go));
        }

        [WebMethod(Description = "获取仓库信息")]
        public string GetStockList(string BelratorValue)
        {
            PBSGetObject go = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue, typeof(PBSGetObject));
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetStockList(go));
        }

        [WebMethod(Description = "获取往来单位信息")]
        public string GetBtypeList(string BelratorValue)
        {
            PBSGetObject go = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue, typeof(PBSGetObject));
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetBtypeList(go));
        }

        [WebMethod(Description = "获取经手人信息")]
        public string GetEmployeeList(string BelratorValue)
        {
            PBSGetObject go = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue, typeof(PBSGetObject));
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetEmployeeList(go));
        }
        #endregion
    }
}
