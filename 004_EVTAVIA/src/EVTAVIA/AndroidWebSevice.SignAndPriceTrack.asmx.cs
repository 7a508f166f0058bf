/*
 * Exposes JSON web methods for mobile clients that cover notices, audit documents, offline sign-in
 * upload, last sign-in lookup, price tracking and serial-number queries. Each method takes one
 * JSON string and turns it into a request type with JSONHelper.JsonToObject. Most methods then
 * call UploadImageData.verStgin with Data.CompanyCode and Timestamp and return early when it
 * yields true. Otherwise the work goes to a business object created for that call, and its result
 * is serialized back with JSONHelper.ObjectToJson. Exceptions are logged and become either an
 * empty string or an error-catalog string, so callers must handle several failure shapes.
 */
using BLL.Interface;
using DBUtility;
using Model.JsonClass;
using Newtonsoft.Json.Linq;
using QuartzNetWeb;
using Singletons;
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// 通知公告
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "通知公告")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetComNotice(string BelratorValue)
        {
            try
            {
                // If the JSON yields a null object, or one whose Data is null, the acc.Data access
                // on the next lines throws, and the catch returns an empty string.
                GetComNoticeRootObject acc = (GetComNoticeRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(GetComNoticeRootObject));

                #region 验证数字签名
                UploadImageData upload = new UploadImageData();
                // A true result from verStgin means rejection here; a false result lets the
                // request through to the notice lookup.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    // This rejection is the catalog string wrapped by ObjectToJson, so the client
                    // gets a JSON-encoded string rather than a notice result.
                    return JSONHelper.ObjectToJson(ErrorMessageCatalog.GetErrorString(87036));
                }
                #endregion

                // The same UploadImageData instance made for the check also serves the lookup; it
                // receives the whole request object.
                return JSONHelper.ObjectToJson(upload.GetComNotice(acc));
            }
            catch (Exception ex)
            {
                // The full exception text goes only to the log; the client just sees an empty
                // string and cannot tell which step failed.
                Logger.Error(ex.ToString());
                return "";
            }

        }

        /// <summary>
        /// 通知消息更改为已读
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "通知消息更改为已读")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          NoticeRead(string BelratorValue)
        {
            try
            {
                // No verStgin check runs before marking notices read; the request is passed
                // through as deserialized.
                NoticeRead acc = (NoticeRead)JSONHelper.JsonToObject(BelratorValue, typeof(NoticeRead));

                UploadImageData upload = new UploadImageData();
                return JSONHelper.ObjectToJson(upload.NoticeRead(acc));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }

        }


        /// <summary>
        /// 获取手机桌面未操作数据消息数
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取手机桌面未操作数据消息数")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetDesktopUndoneMessage(string BelratorValue)
        {
            try
            {
                // As with NoticeRead, there is no verStgin step, so any well-formed request
                // reaches GetDesktopUndoneMessage.
                GetDesktopUndoneMessage acc = (GetDesktopUndoneMessage)JSONHelper.JsonToObject(BelratorValue, typeof(GetDesktopUndoneMessage));
                UploadImageData upload = new UploadImageData();
                return JSONHelper.ObjectToJson(upload.GetDesktopUndoneMessage(acc));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }

        }



        /// <summary>
        /// 通知消息：获取通知消息数目接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "通知消息：获取通知消息数目接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetNoticeMessageCount(string BelratorValue)
        {
            try
            {
                // No verStgin step; the count comes straight from
                // UploadImageData.GetNoticeMessageCount.
                GetNoticeMessageCount acc = (GetNoticeMessageCount)JSONHelper.JsonToObject(BelratorValue, typeof(GetNoticeMessageCount));

                UploadImageData upload = new UploadImageData();
                return JSONHelper.ObjectToJson(upload.GetNoticeMessageCount(acc));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 帐套唯一性
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "帐套唯一性")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          ZtUnique(string BelratorValue)
        {
            try
            {
                ZtUniqueRootObject acc = (ZtUniqueRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(ZtUniqueRootObject));

                #region 验证数字签名
                UploadImageData upload = new UploadImageData();
                // The check reads Data.CompanyCode, while the lookup below is given the top-level
                // CompanyCode, so both fields must be filled in.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    return JSONHelper.ObjectToJson(ErrorMessageCatalog.GetErrorString(87036));
                }
                #endregion



                // Only CompanyCode and Timestamp are passed on, not the whole request object.
                return JSONHelper.ObjectToJson(upload.ZtUnique(acc.CompanyCode, acc.Timestamp));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }

        }




        /// <summary>
        /// 查询审核未审核张数
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核单据张数")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetAuditBillQty(string BelratorValue)
        {
            try
            {
                GetAuditBillQty acc = (GetAuditBillQty)JSONHelper.JsonToObject(BelratorValue, typeof(GetAuditBillQty));

                #region 验证数字签名
                // From here on the audit methods use GetApproved rather than UploadImageData for
                // the real work. verStgin is still the static UploadImageData method.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    // Unlike GetComNotice, the rejection is returned as the raw catalog string
                    // without ObjectToJson, and it is the same string the catch returns.
                    return ErrorMessageCatalog.GetErrorString(86947);
                }
                #endregion

                GetApproved approved = new GetApproved();
                return JSONHelper.ObjectToJson(approved.GetAuditBillQty(acc));
            }
            catch (Exception ex)
            {
                // The log line is prefixed with a catalog message, so the audit-count failures can
                // be told apart in the log. The client gets the same string as a failed check.
                Logger.Error(ErrorMessageCatalog.GetErrorString(87047) + ex.ToString());
                return ErrorMessageCatalog.GetErrorString(86947);
            }

        }


        /// <summary>
        /// 查询审核单据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核单据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetApproved(string BelratorValue)
        {
            try
            {
                GetApprovedRootObject acc = (GetApprovedRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(GetApprovedRootObject));


                #region 验证数字签名
                // Same gate as GetAuditBillQty: a true result returns the raw 86947 catalog
                // string, not JSON.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    return ErrorMessageCatalog.GetErrorString(86947);
                }
                #endregion

                GetApproved approved = new GetApproved();
                return JSONHelper.ObjectToJson(approved.GetApproved(acc));
            }
            catch (Exception ex)
            {
                // The log prefix is 87086 here, but the client-facing result is again the 86947
                // string.
                Logger.Error(ErrorMessageCatalog.GetErrorString(87086) + ex.ToString());
                return ErrorMessageCatalog.GetErrorString(86947);
            }

        }

        /// <summary>
        /// 查询审核原因
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核原因")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetAndits(string BelratorValue)
        {
            try
            {

                GetAnditsRootObject acc = (GetAnditsRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(GetAnditsRootObject));

                // The GetApproved instance is built before the check, so it is created even for
                // rejected requests.
                GetApproved approved = new GetApproved();
                #region 验证数字签名
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    // Rejection yields an empty string, the same as an exception, so the caller
                    // cannot distinguish the two.
                    return "";
                }
                #endregion

                // Six top-level request fields are passed one by one. Any that are missing from
                // the JSON arrive with their default values.
                return JSONHelper.ObjectToJson(approved.GetAndits(acc.Timestamp, acc.VchCode, acc.CompanyCode, acc.EncryptId, acc.CountId, acc.BillType));
            }
            catch (Exception ex)
            {
                Logger.Error(ErrorMessageCatalog.GetErrorString(87117) + ex.ToString());
                return "";
            }

        }


        /// <summary>
        /// 此单据审核时间及审核人
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "此单据审核时间及审核人")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string
          GetBillDateorPerson(string BelratorValue)
        {
            try
            {
                // There is no verStgin step. The full request object goes to
                // GetApproved.GetBillDateorPerson.
                GetBillDateorPersonRootObject acc = (GetBillDateorPersonRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(GetBillDateorPersonRootObject));

                GetApproved approved = new GetApproved();
                return JSONHelper.ObjectToJson(approved.GetBillDateorPerson(acc));
            }
            catch (Exception ex)
            {
                Logger.Error(ErrorMessageCatalog.GetErrorString(87171) + ex.ToString());
                return "";
            }

        }




        /// <summary>
        /// 自动签到离线数据批量提交接口（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "自动签到离线数据批量提交接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitAutoSignByOffLine(string BelratorValue)
        {
            try
            {
                // The request holds a SignDataList of offline sign-in records gathered on the
                // device.
                SubmitAutoSignByOffLineObject acc = (SubmitAutoSignByOffLineObject)JSONHelper.JsonToObject(BelratorValue, typeof(SubmitAutoSignByOffLineObject));
                Belrator_UserSignData accesstokenuser = new Belrator_UserSignData();
                #region 验证数字签名
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {
                    return JSONHelper.ObjectToJson(ErrorMessageCatalog.GetErrorString(87036));
                }
                #endregion
                //签到数据批量录入接口
                string lstSignCodeJson = string.Empty;
                // The loop goes through every item in SignDataList. A null list throws here, and
                // the catch then returns an empty string.
                foreach (var item in acc.SignDataList)
                {
                    lstSignCodeJson = lstSignCodeJson + item.SignCode;
                }
                // The whole request, with every sign record, is handed to SetBaiduSignNoInput in
                // one call.
                return JSONHelper.ObjectToJson(accesstokenuser.SetBaiduSignNoInput(acc));
            }
            catch (Exception ex)
            {
                Logger.Error(ErrorMessageCatalog.GetErrorString(87546) + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 查询某个客户的最近一次签到数据记录
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询某个客户的最近一次签到数据记录")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeLastBaiduSign(string BelratorValue)
        {
            try
            {
                var acc = (GetBtypeLastSign)JSONHelper.JsonToObject(BelratorValue, typeof(GetBtypeLastSign));
                Belrator_UserSignData accesstokenuser = new Belrator_UserSignData();
                // sj collects catalog-string fragments built from the request's limits and is
                // passed on as a single string. It stays empty when both limits hold.
                string sj = string.Empty;
                #region 验证数字签名
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {
                    return JSONHelper.ObjectToJson(ErrorMessageCatalog.GetErrorString(86947));
                }
                #endregion
                // A BTypeCode longer than 30 characters adds catalog 87601, the code itself and
                // catalog 87630. A null BTypeCode throws here and ends in the catch.
                if (acc.BTypeCode.Length > 30)
                {
                    sj = sj + ErrorMessageCatalog.GetErrorString(87601) + acc.BTypeCode + ErrorMessageCatalog.GetErrorString(87630);
                }
                // A BTypeId above 34 adds catalog 87635, the id and catalog 87630 after any code
                // fragment. For example, a 31-character code with id 35 gives both fragments in
                // that order, while a 30-character code with id 34 leaves sj empty.
                if (acc.BTypeId > 34)
                {
                    string end = sj;
                    int bTypeId = acc.BTypeId;
                    sj = end + ErrorMessageCatalog.GetErrorString(87635) + bTypeId.ToString() + ErrorMessageCatalog.GetErrorString(87630);
                }
                // The lookup gets the top-level CompanyCode and Timestamp, the built sj and the
                // client's Language. It does not get BTypeCode or BTypeId directly.
                return JSONHelper.ObjectToJson(accesstokenuser.GetBTypeLastBaiduSign(acc.CompanyCode, acc.Timestamp, sj, acc.Language));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }
        }



        /// <summary>
        /// 价格跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "价格跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPriceTrackOnLine(string BelratorValue)
        {
            try
            {
   
                // Blank lines aside, the flow matches the audit queries: deserialize, gate on
                // verStgin, then delegate.
                GetPriceTrackOnLineRootObject acc = (GetPriceTrackOnLineRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(GetPriceTrackOnLineRootObject));

                #region 验证数字签名
                // A rejected request returns an empty string, the same as the catch path.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    return "";
                }
                #endregion
                // A new GetPriceTrack is made per call. The whole request goes to
                // GetPriceTrackData and the result is serialized.
                GetPriceTrack UploadOrderData = new GetPriceTrack();

                return JSONHelper.ObjectToJson(UploadOrderData.GetPriceTrackData(acc));

             
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }
        }
        /// <summary>
        /// 序列号查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat =
          System.Web.Script.Services.ResponseFormat.Json)]
        public string BillHeadGetPTypeBySerial(string BelratorValue)
        {
            try
            {

                BillHeadGetPTypeBySerialRootObject acc = (BillHeadGetPTypeBySerialRootObject)JSONHelper.JsonToObject(BelratorValue, typeof(BillHeadGetPTypeBySerialRootObject));

                #region 验证数字签名
                // Same gate as price tracking: a true result from verStgin returns an empty
                // string.
                if (UploadImageData.verStgin(acc.Data.CompanyCode, acc.Timestamp))
                {

                    return "";
                }
                #endregion
                // GetSerialTrack resolves the serial-number lookup from the whole request object.
                // Its result is returned through ObjectToJson.
                GetSerialTrack UploadOrderData = new GetSerialTrack();

                return JSONHelper.ObjectToJson(UploadOrderData.BillHeadGetPTypeBySerial(acc));

            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return "";
            }
        }
    }
}
