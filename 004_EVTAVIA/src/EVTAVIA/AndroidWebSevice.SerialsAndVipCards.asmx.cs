/*
 * Exposes script-callable web methods that each take one JSON string, deserialize it with
 * Newtonsoft.Json into a request object, pass it or its args to a business-layer class, and return
 * the result serialized by JsonHelper. They cover serial number tracking, stock and bill queries,
 * VIP card points, batch tracking, customer phone and image lookup, and adding plans and daily
 * schedules. Every method creates its own business-layer instance, so no state is shared between
 * calls. Failures are logged through LogHelper and answered with an empty string or a coded string
 * from LogHelper.GetReturnstr, so clients must handle both reply shapes.
 */
using System;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using Model.JsonClass;
using Microsoft.VisualBasic;
using BLL.Interface;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 序列号相关
        /// <summary>
        /// 获取序列号跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取序列号跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialTrackOnLine(string BelratorValue)
        {
            // Any exception is logged and answered with an empty string instead of a service
            // fault. This includes malformed JSON or a request without the fields the business
            // layer reads, so callers must treat "" as failure.
            try
            {
                // The whole request object goes to the business layer, which reads its own fields
                // from it.
                GetSerialTrackOnLineRootObject model = (GetSerialTrackOnLineRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetSerialTrackOnLineRootObject));
                GetSerialTrack bll = new BLL.Interface.GetSerialTrack();
                // The result of UserLogin is serialized to JSON as is, with no reshaping here.
                return JsonHelper.ObjectToJSON(bll.UserLogin(model));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                return "";
            }
        }
        /// <summary>
        /// 序列号库存状况查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号库存状况查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialStock(string BelratorValue)
        {
            try
            {
                // If the JSON has no args object, reading the paging values below throws and ends
                // in the catch.
                GetSerialStockRootObject model = (GetSerialStockRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetSerialStockRootObject));
                GetSerialTrack bll = new BLL.Interface.GetSerialTrack();
                // Page, row count, sort field and sort direction are passed separately, alongside
                // the full model, in the order the business method expects.
                return JsonHelper.ObjectToJSON(bll.GetSerialStock(model, model.args.page, model.args.pagerows, model.args.sortby, model.args.sortdir));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                return "";
            }
        }
        /// <summary>
        /// 单据（草稿 经营历程）序列号查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据（草稿 经营历程）序列号查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialBill(string BelratorValue)
        {
            try
            {
                GetSerialBillRootObject model = (GetSerialBillRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetSerialBillRootObject));
                GetSerialTrack bll = new BLL.Interface.GetSerialTrack();
                // The full request is handed over unchanged, as in GetSerialTrackOnLine.
                return JsonHelper.ObjectToJSON(bll.GetSerialBill(model));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                return "";
            }
        }
        #endregion

        #region 会员积分业务开发
        /// <summary>
        /// 会员积分查询接口
        /// </summary>
        [WebMethod(Description = "会员积分查询")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetVipCard(string BelratorValue)
        {
            // Deserialization sits outside any try block. Invalid JSON or a missing args object
            // therefore propagates out of the web method as a fault rather than being logged.
            GetVipCardRootObject model = (GetVipCardRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetVipCardRootObject));
            // A null, empty or whitespace card id stops the call before any business object is
            // created.
            if (LogHelper.IsNullOrEmptyOrWhiteSpace(LogHelper.GetString(model.args.vipcardinfoid)))
            {
                // The same code 87036 reply is used for both a missing id and a failed query, so
                // clients cannot tell them apart by the response.
                return LogHelper.GetReturnstr(87036);
            }
            else
            {
                try
                {
                    BLL.Interface.GetVipCard dbContext = new BLL.Interface.GetVipCard();
                    // Eleven arguments are passed by position, so their order must match the
                    // business method's parameter list exactly.
                    return JsonHelper.ObjectToJSON(dbContext.UserLogin(model.args.vipcardinfoid, model.args.sortby, model.args.sortdir, model.args.page, model.args.pagerows, model.args.date, model.args.isnotexpires, model.args.condition, model.args.bclear, model.args.hasleft, model.args.bsendmessage));
                }
                catch (Exception ex)
                {
                    LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                    return LogHelper.GetReturnstr(87036);
                }
            }
        }
        #endregion

        #region 批次跟踪
        /// <summary>
        /// 批次跟踪接口
        /// </summary>
        [WebMethod(Description = "批次跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGoodsNumberTrack(string BelratorValue)
        {
            // Errors here are logged and answered with an empty string, unlike GetVipCard, which
            // returns a coded string.
            try
            {
                GetGoodsNumberTrackRootObject model = (GetGoodsNumberTrackRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetGoodsNumberTrackRootObject));

                BLL.Interface.GetGoodsNumber bll = new BLL.Interface.GetGoodsNumber();
                // Paging and sort come first, then batch numbers, type name, space, goods ids,
                // interval, condition and number class, all taken directly from args.
                return JsonHelper.ObjectToJSON(bll.UserLogin(model.args.page, model.args.pagerows, model.args.sortby, model.args.sortdir, model.args.numbers, model.args.tobtypename, model.args.spaceid, model.args.gids, model.args.interval, model.args.condition, model.args.numberclass));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                return "";
            }
        }
        #endregion

        #region 7.3+、8.0④客户维护接口
        /// <summary>
        /// 获取存在手机号的往来单位接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取存在手机号的往来单位接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCheckPhoneBType(string BelratorValue)
        {
            try
            {
                // The whole deserialized request goes to getBtypeInfo, which decides which units
                // qualify.
                GetCheckPhoneBTypeObject model = (GetCheckPhoneBTypeObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetCheckPhoneBTypeObject));
                BLL.Interface.AddBtypeBLL bll = new BLL.Interface.AddBtypeBLL();
                return JsonHelper.ObjectToJSON(bll.getBtypeInfo(model));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                return "";
            }
        }

        /// <summary>
        /// 获取客户照片接口
        /// </summary>
        [WebMethod(Description = "获取客户照片接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeImageList(string BelratorValue)
        {
            // Deserialization runs before the try, so bad input raises a fault instead of the
            // coded reply in the catch.
            LookBtypeImageRootObject model = (LookBtypeImageRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(LookBtypeImageRootObject));
            try
            {
                BLL.Interface.AddBtypeBLL bll = new BLL.Interface.AddBtypeBLL();
                return JsonHelper.ObjectToJSON(bll.GetBtypeImageList(model));
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                // This failure reply is a coded string rather than the empty string returned by
                // GetCheckPhoneBType.
                return LogHelper.GetReturnstr(87036);
            }
        }
        #endregion

        #region 日志计划正在使用的服务接口
        [WebMethod(Description = "添加日志")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string AddPlan(string BelratorValue)
        {
            try
            {
                // Each arg is copied into Model.Plan through Convert. A null userid becomes 0 and
                // a null duedate becomes DateTime.MinValue. Non-numeric or unparseable text throws
                // and is caught below.
                Model.JsonClass.AddPlanRootObject JsonModel = (Model.JsonClass.AddPlanRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.AddPlanRootObject));
                BLL.Interface.Plan BLL = new BLL.Interface.Plan();
                Model.Plan Model = new Model.Plan();
                Model.userid = Convert.ToInt32(JsonModel.args.userid);
                Model.planclassify = Convert.ToString(JsonModel.args.planclassify);
                Model.linkphone = Convert.ToString(JsonModel.args.linkphone);
                Model.duedate = Convert.ToDateTime(JsonModel.args.duedate);
                Model.planabstract = Convert.ToString(JsonModel.args.planabstract);
                Model.plancontent = Convert.ToString(JsonModel.args.plancontent);
                Model.BillImageList = JsonModel.args.BillImageList;
                Model.adduser = JsonModel.args.adduser;
                string sort = string.Empty;

                // plandate is stamped with the server's current time, formatted with a pattern
                // obtained from GetReturnstr rather than taken from the request.
                Model.plandate = DateTime.Now.ToString(LogHelper.GetReturnstr(87738));
                Model.title = Convert.ToString(JsonModel.args.title);
                Model.remark = Convert.ToString(JsonModel.args.remark);
                Model.sphandlestatus = Convert.ToString(JsonModel.args.sphandlestatus);
                Model.istrash = Convert.ToString(JsonModel.args.istrash);
                Model.classify = Convert.ToString(JsonModel.args.classify);

                // Image submission runs before the userid check. A request with images but no
                // userid still calls SubmitBill, and its outcome does not change the reply.
                if (!StringUtils.IsNullOrEmptyOrWhiteSpace(Convert.ToString(JsonModel.args.BillImageList)))
                {
                    BLL.Interface.SubmitBill SubmitBill = new BLL.Interface.SubmitBill();
                    // The userid, image list and template id are converted to strings. The two
                    // literals "0353" and "1" are passed as they stand.
                    bool Correct = SubmitBill.UserLogin("0353", Convert.ToString(JsonModel.args.userid), Convert.ToString(JsonModel.args.BillImageList), "1", Convert.ToString(JsonModel.args.plantemplateid));
                }
                sort = string.Empty;
                // The userid is validated only after the plan model and images are handled.
                if (LogHelper.IsNullOrEmptyOrWhiteSpace(LogHelper.GetString(JsonModel.args.userid)))
                {
                    // This reply is passed through ObjectToJSON, so it arrives as a JSON string
                    // literal. The success and failure replies below are returned raw.
                    return JsonHelper.ObjectToJSON(LogHelper.GetReturnstr(87036));
                }
                // The business call returns a count. Any value above zero counts as success.
                int result = BLL.UserLogin(Convert.ToString(JsonModel.args.userid), Model);
                // For example, a result of 1 yields code 64, while 0 or a negative value yields
                // code 65.
                return result > 0 ? LogHelper.GetReturnstr(64) : LogHelper.GetReturnstr(65);
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                // Exceptions here produce an empty string, whereas AddDaily's catch returns code
                // 65.
                return "";
            }
        }
        #endregion

        #region 日程计划正在使用的服务接口
        /// <summary>
        /// 添加日计划
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "添加计划")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string AddDaily(string BelratorValue)
        {
            try
            {
                // The daily model is filled field by field from args. Dates pass through
                // Convert.ToDateTime, so a missing date becomes DateTime.MinValue and bad text
                // throws into the catch.
                Model.JsonClass.AddDailyRootObject JsonModel = (Model.JsonClass.AddDailyRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.AddDailyRootObject));
                DBUtility.DbHelperSQL db = new DBUtility.DbHelperSQL();
                BLL.Interface.Daily bll = new BLL.Interface.Daily();
                Model.Daily model = new Model.Daily();
                model.classify = Convert.ToString(JsonModel.args.classify);
                model.title = Convert.ToString(JsonModel.args.title);
                model.dailydate = Convert.ToDateTime(JsonModel.args.dailydate);
                model.beginhour = Convert.ToString(JsonModel.args.beginhour);
                model.finishhour = Convert.ToString(JsonModel.args.finishhour);
                model.content = Convert.ToString(JsonModel.args.content);
                model.remark = Convert.ToString(JsonModel.args.remark);
                string sort = string.Empty;
                // DailyModel refers to the same object as model, so the assignments made through
                // either name fill one record.
                Model.Daily DailyModel = model;
                // adddate is stamped with the server time using a format fetched with a different
                // code from the one AddPlan uses.
                DailyModel.adddate = DateTime.Now.ToString(LogHelper.GetReturnstr(87815));
                DailyModel.adduser = Convert.ToString(JsonModel.args.adduser);
                DailyModel.ifalarm = Convert.ToString(JsonModel.args.ifalarm);
                // The alarm time is converted even when ifalarm indicates no alarm, so it must be
                // a parseable date or absent.
                DailyModel.thealarmtime = Convert.ToDateTime(JsonModel.args.thealarmtime);
                DailyModel.workids = Convert.ToString(JsonModel.args.workids);
                DailyModel.relate = Convert.ToString(JsonModel.args.relate);
                DailyModel.iffinish = Convert.ToString(JsonModel.args.iffinish);
                // The finish date is converted the same way regardless of iffinish.
                DailyModel.finishdate = Convert.ToDateTime(JsonModel.args.finishdate);
                sort = string.Empty;
                // The adduser check comes after the model is built, so a bad date fails before a
                // missing user is reported.
                if (LogHelper.IsNullOrEmptyOrWhiteSpace(LogHelper.GetString(JsonModel.args.adduser)))
                {
                    return JsonHelper.ObjectToJSON(LogHelper.GetReturnstr(87036));
                }
                // The adduser string identifies the caller to the business layer, and the filled
                // model is what gets inserted.
                int result = bll.UserLogin(Convert.ToString(JsonModel.args.adduser), DailyModel);
                // As in AddPlan, a positive count maps to code 64 and anything else to code 65.
                return result > 0 ? LogHelper.GetReturnstr(64) : LogHelper.GetReturnstr(65);
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite(JsonHelper.GetExceptionstr(ex));
                // A thrown exception gives the same code 65 as a failed insert.
                return LogHelper.GetReturnstr(65); ;
            }
        }
        #endregion
    }
}
