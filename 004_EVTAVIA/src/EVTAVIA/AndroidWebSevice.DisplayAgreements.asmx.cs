/*
 * Publishes display-agreement, report, terminal-login, login and user-configuration operations as
 * ASMX web methods that each take one JSON string and return one JSON string. Every method follows
 * the same path: it deserializes the text into a request model, creates a new business-layer
 * object, and serializes whatever that object returns. The class declares no fields, so these
 * wrappers keep no state between calls and set no call order of their own. The terminal-login
 * group is the only variation: it first reads ZTCode from the request to get a context, then
 * passes that context into BasePhoneInterface.
 */
using BLL;
using BLL.Interface;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Web.Services;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : WebService

    {
        #region 陈列协议管理 6.6.4.2

        /// <summary>
        /// Every endpoint takes a single JSON string, BelratorValue, deserializes it into its
        /// request model, and returns the business result serialized back to a JSON string.
        /// Malformed JSON makes DeserializeObject throw before the business layer runs.
        /// </summary>
        [WebMethod(Description = " 陈列：获取陈列协议清单列表（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementList(string BelratorValue)
        {
            // The request model type decides which JSON properties are read. Under Json.NET's
            // default settings, properties the model does not declare are ignored and missing ones
            // keep their default values, so a misspelled field name is dropped without raising an
            // error.
            GetCommodityDisplayAgreementListModel inputModel = JsonConvert.DeserializeObject<GetCommodityDisplayAgreementListModel>(BelratorValue);
            // A new CommodityDisplayPlan is built on every request, and nothing from an earlier
            // call is reused by this method.
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            // The business result is serialized as returned, and a null result becomes the literal
            // text null. Because the method returns a ready-made JSON string, JSON-format callers
            // receive text that they must parse a second time.
            return JsonConvert.SerializeObject(bll.GetCommodityDisplayAgreementList(inputModel));
        }

        /// <summary>
        /// Detail lookup for one agreement. It uses the same deserialize, call and serialize
        /// pipeline as the list endpoint and differs only in its request model and business method.
        /// </summary>
        [WebMethod(Description = " 陈列：获取陈列协议详情数据（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementData(string BelratorValue)
        {
            GetCommodityDisplayAgreementDataModel inputModel = JsonConvert.DeserializeObject<GetCommodityDisplayAgreementDataModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.GetCommodityDisplayAgreementData(inputModel));
        }

        /// <summary>
        /// Bill-level charge-return data comes from this call, and the body data comes from the
        /// next one. Each has its own request model, so a client that shows both makes two separate
        /// requests.
        /// </summary>
        [WebMethod(Description = " 陈列管理：获取陈列协议，费用返还单据详情数据（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementChargeBillData(string BelratorValue)
        {
            GetCommodityDisplayAgreementChargeBillDataModel inputModel = JsonConvert.DeserializeObject<GetCommodityDisplayAgreementChargeBillDataModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.GetCommodityDisplayAgreementChargeBillData(inputModel));
        }

        /// <summary>
        /// Returns the body part of the charge-return data through CommodityDisplayPlan. Its input
        /// is a separate model, not the bill-level one above.
        /// </summary>
        [WebMethod(Description = " 陈列：获取陈列协议费用返还数据详情数据（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementChargeBodyData(string BelratorValue)
        {
            GetCommodityDisplayAgreementChargeBodyDataModel inputModel = JsonConvert.DeserializeObject<GetCommodityDisplayAgreementChargeBodyDataModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.GetCommodityDisplayAgreementChargeBodyData(inputModel));
        }

        /// <summary>
        /// Submission endpoint. No exception handling wraps these three lines, so a failure inside
        /// CommodityDisplayPlan reaches the ASMX runtime as an exception, not as a JSON reply.
        /// </summary>
        [WebMethod(Description = " 陈列管理：提交陈列协议，费用返还单据数据（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitCommodityDisplayAgreementChargeBill(string BelratorValue)
        {
            SubmitCommodityDisplayAgreementChargeBillModel inputModel = JsonConvert.DeserializeObject<SubmitCommodityDisplayAgreementChargeBillModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.SubmitCommodityDisplayAgreementChargeBill(inputModel));
        }

        /// <summary>
        /// Submits inspection data along the same unguarded path as the charge-bill submission. The
        /// reply is only whatever object the business method returns.
        /// </summary>
        [WebMethod(Description = " 陈列管理：提交陈列协议，检查单据数据（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitCommodityDisplayAgreementInspectionBill(string BelratorValue)
        {
            SubmitCommodityDisplayAgreementInspectionBillModel inputModel = JsonConvert.DeserializeObject<SubmitCommodityDisplayAgreementInspectionBillModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.SubmitCommodityDisplayAgreementInspectionBill(inputModel));
        }

        #endregion

        #region 配送绩效报表 8.0+

        /// <summary>
        /// The report is produced entirely by GetDispatchTeamUserBLL, not by CommodityDisplayPlan.
        /// This method only converts the request and the reply.
        /// </summary>
        [WebMethod(Description = " 报表：获取业务员配送绩效报表（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDispatchPerformanceReport(string BelratorValue)
        {
            GetDispatchPerformanceReportModel inputModel = JsonConvert.DeserializeObject<GetDispatchPerformanceReportModel>(BelratorValue);
            GetDispatchTeamUserBLL bll = new GetDispatchTeamUserBLL();
            return JsonConvert.SerializeObject(bll.GetDispatchPerformanceReport(inputModel));
        }

        #endregion

        #region 单据查询授权 6.8.10.1

        /// <summary>
        /// 单据查询：获取管家婆单据基本信息授权（8.0+）
        /// </summary>
        [WebMethod(Description = " 单据查询：获取管家婆单据基本信息授权（8.0+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGraspBillBaseInfoPermission(string BelratorValue)
        {
            // The permission lookup is served by SubmitBill, the same business class that handles
            // SubmintAppUserConfigSyncRenewal further down.
            GetGraspBillBaseInfoPermissionReqModel inputModel = JsonConvert.DeserializeObject<GetGraspBillBaseInfoPermissionReqModel>(BelratorValue);
            BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
            return JsonConvert.SerializeObject(bll.GetGraspBillBaseInfoPermission(inputModel));
        }

        #endregion

        #region 获取往来单位当前进行中陈列协议数（有效协议数） 8.1+ 陈列申请 2022.04.19

        [WebMethod(Description = " 批量获取往来单位当前进行中陈列协议数（有效协议数）（返回的客户数要和请求的一直，即为0也返回）（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeValidDisplayAgreementCount(string BelratorValue)
        {
            // The description promises one entry per requested unit, including units whose count
            // is zero. This method passes the request through unchanged, so that match in counts
            // comes from CommodityDisplayPlan.
            GetBTypeValidDisplayAgreementCountModel inputModel = JsonConvert.DeserializeObject<GetBTypeValidDisplayAgreementCountModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.GetBTypeValidDisplayAgreementCount(inputModel));
        }

        #endregion

        #region 获取往来单位当前进行中协议 8.1+ 陈列申请 2022.05.28

        [WebMethod(Description = " 获取单个往来单位当前进行中陈列协议数（有效协议数）（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeValidDisplayAgreementData(string BelratorValue)
        {
            // Reuses GetBTypeValidDisplayAgreementCountModel, so the same JSON shape works for
            // both the batch count and this data call. Only the business method called here
            // differs.
            GetBTypeValidDisplayAgreementCountModel inputModel = JsonConvert.DeserializeObject<GetBTypeValidDisplayAgreementCountModel>(BelratorValue);
            CommodityDisplayPlan bll = new CommodityDisplayPlan();
            return JsonConvert.SerializeObject(bll.GetBTypeValidDisplayAgreementData(inputModel));
        }

        #endregion

        #region 获取员工提成报表 8.1+ 员工提成

        [WebMethod(Description = "报表：获取员工提成报表（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPercentageReport(string BelratorValue)
        {
            // The web method name and the business method name differ: GetPercentageReport calls
            // GetWorkerPercentageReport. A search for one name will not find the other.
            GetPercentageReportInputDto inputModel = JsonConvert.DeserializeObject<GetPercentageReportInputDto>(BelratorValue);
            BaseInterfaceBLL bll = new BaseInterfaceBLL();
            return JsonConvert.SerializeObject(bll.GetWorkerPercentageReport(inputModel));
        }

        #endregion

        #region 物联通插件模块控制 8.1+

        [WebMethod(Description = "【小程序】获取物联通子模块产品信息（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetModularityInfo(string BelratorValue)
        {
            // WeChatBaseBll supplies the module product information for the mini-program client
            // named in the description.
            GetModularityInfoModel inputModel = JsonConvert.DeserializeObject<GetModularityInfoModel>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetModularityInfo(inputModel));
        }

        #endregion

        #region 获取当日商品单位价格销售单据明细 8.1+ 今日销售

        [WebMethod(Description = "报表：获取当日商品单位价格销售单据明细（今日销售）（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDaySalePTypeUnitPriceDetail(string BelratorValue)
        {
            // Per the description, the day's sales lines are read per product unit price by
            // GetDaySaleList. This wrapper adds no date or filter of its own.
            GetDaySalePTypeUnitPriceDetailInputDto inputModel = JsonConvert.DeserializeObject<GetDaySalePTypeUnitPriceDetailInputDto>(BelratorValue);
            GetDaySaleList bll = new GetDaySaleList();
            return JsonConvert.SerializeObject(bll.GetDaySalePTypeUnitPriceDetail(inputModel));
        }

        #endregion

        #region 获取后台服务器相关数据 8.1+ 销售今日战报

        [WebMethod(Description = "获取后台服务器相关数据接口（8.1+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetServerData(string BelratorValue)
        {
            GetServerDataModel inputModel = JsonConvert.DeserializeObject<GetServerDataModel>(BelratorValue);
            // BelratorTool supplies the server-side values the app requests, used by the daily
            // sales report.
            BelratorTool bll = new BelratorTool();
            // The server data goes back exactly as BelratorTool returns it, with no filtering at
            // this layer.
            return JsonConvert.SerializeObject(bll.GetServerData(inputModel));
        }

        #endregion

        #region 终端登录信息 8.2+ 业务员、客户的终端登录信息

        [WebMethod(Description = "系统：获取终端登录信息（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetLoginInfo(string BelratorValue)
        {
            GetLoginInfoModel inputModel = JsonConvert.DeserializeObject<GetLoginInfoModel>(BelratorValue);
            // The request must deserialize to a non-null object, because ZTCode is read from it
            // before any business call to select the context. A JSON body of null would fail on
            // this line.
            var bll = new BasePhoneInterface(CommonDataLibrary.GetBaseInfoFactory.GetContext(inputModel.ZTCode));
            return JsonConvert.SerializeObject(bll.GetLoginInfo(inputModel));
        }

        [WebMethod(Description = "系统：解绑终端登录信息（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UnbindLoginInfo(string BelratorValue)
        {
            UnbindLoginInfoModel inputModel = JsonConvert.DeserializeObject<UnbindLoginInfoModel>(BelratorValue);
            // Each call builds its own context from that request's ZTCode. Consecutive calls can
            // therefore target different ZTCode values without any shared setup.
            var bll = new BasePhoneInterface(CommonDataLibrary.GetBaseInfoFactory.GetContext(inputModel.ZTCode));
            return JsonConvert.SerializeObject(bll.UnbindLoginInfo(inputModel));
        }

        [WebMethod(Description = "系统：更改终端登录信息状态（在职、离职）（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string ChangeLoginInfoState(string BelratorValue)
        {
            ChangeLoginInfoStateModel inputModel = JsonConvert.DeserializeObject<ChangeLoginInfoStateModel>(BelratorValue);
            // Per the description, the state values are on-duty and left. This method does not
            // check the value itself before handing it to BasePhoneInterface.
            var bll = new BasePhoneInterface(CommonDataLibrary.GetBaseInfoFactory.GetContext(inputModel.ZTCode));
            return JsonConvert.SerializeObject(bll.ChangeLoginInfoState(inputModel));
        }
        #endregion

        #region 提交校验基本信息删除停用 2022.07.11 8.2+ 基本信息数据变化


        #endregion

        #region 大单据状态校验 8.2+ 单据校验


        #endregion

        #region 根据登录用户、密码登录获取有效账套 8.2+

        [WebMethod(Description = "App，根据登录用户、密码登录获取有效账套接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetZTDataByLoginUser(string BelratorValue)
        {
            // User name and password arrive inside the JSON body and are passed to TestZT
            // unchanged. This method reads no field and performs no check of its own.
            GetZTDataByLoginUserModel inputModel = JsonConvert.DeserializeObject<GetZTDataByLoginUserModel>(BelratorValue);
            BLL.Interface.TestZT bll = new BLL.Interface.TestZT();
            return JsonConvert.SerializeObject(bll.GetZTDataByLoginUser(inputModel));
        }

        #endregion

        #region 体验后台，获取账套和用户数据接口 8.2+

        [WebMethod(Description = "App，体验后台，获取账套和用户数据接口（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetExperienceZTUserData(string BelratorValue)
        {
            // Takes the same GetZTDataByLoginUserModel as the login lookup above, so both
            // endpoints accept an identical request body. TestZT decides what differs in the
            // reply.
            GetZTDataByLoginUserModel inputModel = JsonConvert.DeserializeObject<GetZTDataByLoginUserModel>(BelratorValue);
            BLL.Interface.TestZT bll = new BLL.Interface.TestZT();
            return JsonConvert.SerializeObject(bll.GetExperienceZTUserData(inputModel));
        }
        #endregion

        #region  根据ZTCode、DBName、LoginID直接登录校验接口 2022.08.01

        [WebMethod(Description = "App，根据ZTCode、DBName、LoginID直接登录校验接口（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UserAutoLoginVerify(string BelratorValue)
        {
            // The description lists ZTCode, DBName and LoginID as the inputs for direct login
            // verification. This method only forwards the deserialized model and does not read
            // those fields itself.
            UserAutoLoginVerifyModel inputModel = JsonConvert.DeserializeObject<UserAutoLoginVerifyModel>(BelratorValue);
            BLL.Interface.TestZT bll = new BLL.Interface.TestZT();
            return JsonConvert.SerializeObject(bll.UserAutoLoginVerify(inputModel));
        }

        #endregion

        #region App在线交互用户配置信息（开单过程中提交商品明细前，app去改价限价） 8.2+ 2022.09.03

        [WebMethod(Description = "App，在线交互用户配置信息（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmintAppUserConfigSyncRenewal(string BelratorValue)
        {
            // Called during bill entry before item lines are submitted, so the app can apply price
            // changes and limits online. The ASMX operation name is the method name, so clients
            // call it as SubmintAppUserConfigSyncRenewal, spelled exactly this way.
            SubmintAppUserConfigSyncRenewalModel inputModel = JsonConvert.DeserializeObject<SubmintAppUserConfigSyncRenewalModel>(BelratorValue);
            BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
            return JsonConvert.SerializeObject(bll.SubmintAppUserConfigSyncRenewal(inputModel));
        }

        #endregion
    }
}
