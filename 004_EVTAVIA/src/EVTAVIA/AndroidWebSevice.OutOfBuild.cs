// Out of the build: the web methods of AndroidWebSevice that read hidden strings or values (Utility.NPOIExcelTo.DicTranslation,
// Common.GetConfigInfo().GetConfigValue(number), FillDefaultWhenCatchErr with message numbers) or call a business class that does (GetATypeTotalReport, GetVipCard, InsertVipCardBLL, PtypeCollectionBLL,
// GetBusinessBillListReport, GetBusinessBillReport), moved here unchanged; see README.
using BLL;
using BLL.Interface;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : WebService
    {
        /// <summary>
        /// Deserialization is inside the try, so a malformed body, a null model, or a null
        /// EmployeeName or UserAdmin is logged and answered with an empty string rather than a
        /// fault.
        /// </summary>
        [WebMethod(Description = "现金银行余额报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetATypeTotalReport(string BelratorValue)
        {
            try
            {
                GetATypeTotalReportRootObject model = JsonConvert.DeserializeObject<GetATypeTotalReportRootObject>(BelratorValue);
                // The two tests together end the call with an empty string exactly when
                // EmployeeName equals the second literal. Any value equal to it already passes the
                // outer inequality, so the outer test never changes the outcome.
                if (model.EmployeeName.ToString() != "13800000000")
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
                // An empty UserAdmin is replaced by the fixed default account name before the
                // report query runs. A null one throws on ToString and reaches the catch.
                if (model.UserAdmin.ToString() == "")
                {
                    model.UserAdmin = "pfadmin";
                }
                GetATypeTotalReport TModel = new GetATypeTotalReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetATypeTotalReportJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "银行帐户明细帐功能")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetATypeDetailTotalReport(string BelratorValue)
        {
            try
            {
                GetATypeTotalDetailReportRootObject model = JsonConvert.DeserializeObject<GetATypeTotalDetailReportRootObject>(BelratorValue);
                // Unlike GetATypeTotalReport, this method tests the one literal directly. That
                // branch returns an empty string, the same answer as the error path.
                if (model.EmployeeName.ToString() == "13900000000")
                {
                    return "";
                }
                if (model.UserAdmin.ToString() == "")
                {
                    model.UserAdmin = "pfadmin";
                }
                GetATypeTotalReport TModel = new GetATypeTotalReport();
                return BllBaseClassHelper.JsonSerialize(TModel.GetATypeTotalDetailReportReportJson(model));
            }
            catch (Exception ex)
            {
                AppLogHelper.WriteError(ex.Message);
                return "";
            }
           
        }

        [WebMethod(Description = "提交考勤")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitUserKaoQin(string BelratorValue)
        {
            // Deserialization is outside the try, so a malformed body reaches the client as a SOAP
            // fault.
            Model.JsonClass.SubmitUserKaoQin JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.SubmitUserKaoQin>(BelratorValue);
            // Terminal types 80 and 81 skip the secret check. Every other ClientId must carry the
            // matching ClientSecret, or the call returns "1" before any attendance work.
            if (JsonTxt.ClientId == "80")                //判断终端类型
            {

            }
            else if (JsonTxt.ClientId == "81")
            {

            }
            else
            {
                if (JsonTxt.ClientSecret != "YOUR_CLIENT_SECRET")
                {
                    return "1";
                }
            }
            List<Model.JsonClass.ReturnList> retLst = new List<Model.JsonClass.ReturnList>();
            try
            {
                List<string> lstIP = new List<string>();
                // The comparison is against "" alone, so a null ParameterN passes and is added to
                // lstIP as a null entry. The list keeps the order 1, 2, 3, with empty values
                // dropped.
                if (JsonTxt.Parameter1 != "")
                {
                    lstIP.Add(JsonTxt.Parameter1);
                }
                if (JsonTxt.Parameter2 != "")
                {
                    lstIP.Add(JsonTxt.Parameter2);
                }
                if (JsonTxt.Parameter3 != "")
                {
                    lstIP.Add(JsonTxt.Parameter3);
                }
                Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
                return JsonHelper.ReturnJsonData(bll.SubmitUserKaoQin(JsonTxt.UserId, JsonTxt.ClientId, JsonTxt.ClientSecret, JsonTxt.UserName, JsonTxt.Lat, JsonTxt.Lng, JsonTxt.BeginTime, JsonTxt.EndTime, lstIP, JsonTxt.Parameter4, JsonTxt.Parameter5, JsonTxt.Parameter6, JsonTxt.Parameter7, JsonTxt.Parameter8));
            }
            catch (Exception ex)
            {
                Model.JsonClass.ReturnList rl = new Model.JsonClass.ReturnList();
                rl.ReturnString = Utility.NPOIExcelTo.DicTranslation.SingleOrDefault(p => p.Key == "82802").Value;
                rl.ReturnState = ex.Message;
                rl.ReCode = "";
                retLst.Add(rl);
            }
            return "";
        }

        [WebMethod(Description = "提交考勤说明接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitKaoQinSay(string BelratorValue)
        {
            Model.JsonClass.SubmitKaoQinSay JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.SubmitKaoQinSay>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            List<Model.JsonClass.ReturnList> retLst = new List<Model.JsonClass.ReturnList>();
            // This uses the same terminal rule as SubmitUserKaoQin. Here a secret mismatch answers
            // with a JSON ReturnList carrying the translated message instead of "1". There is no
            // try, so any exception in the business call becomes a SOAP fault.
            if (JsonTxt.ClientId == "80")                //判断终端类型
            {

            }
            else if (JsonTxt.ClientId == "81")
            {

            }
            else
            {
                if (JsonTxt.ClientSecret != "YOUR_CLIENT_SECRET")
                {
                    Model.JsonClass.ReturnList rl = new Model.JsonClass.ReturnList();
                    rl.ReturnString = Utility.NPOIExcelTo.DicTranslation.SingleOrDefault(p => p.Key == "82802").Value;
                    rl.ReturnState = "";
                    rl.ReCode = "";
                    retLst.Add(rl);
                    return JsonHelper.ReturnJsonData(retLst);
                }
            }
            return JsonHelper.ReturnJsonData(bll.SubmitKaoQinSay(JsonTxt.UserId, JsonTxt.ClientId, JsonTxt.ClientSecret, JsonTxt.Way, JsonTxt.State, JsonTxt.Say, JsonTxt.Lat, JsonTxt.Lng, JsonTxt.JobLocationType, JsonTxt.JobLocation));
        }

        #region 客户沟通记录
        /// <summary>
        /// 客户沟通记录
        /// </summary>
        /// <param name="BelratorValue">LXR：登录人编号 LoginToken：用户token验证 AddEntity（提交的数据json格式）联系人、手机、（客情1.新开户2.维护关系3.推进产品 4.新品订货5.重点产品6.新品追访 7.其他辅助提示）（沟通类型1电话/2上门/3邮件/4、微信）PlandTime、沟通内容字符、沟通日期</param>
        /// <returns>bool</returns>
        [WebMethod(Description = "客户沟通记录")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public bool MyCustomerCommunicate(string BelratorValue)
        {
            //定义json房子，接收解析后数据
            MyCustomerCommunicateRootObject objRequest = (MyCustomerCommunicateRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(MyCustomerCommunicateRootObject));
            bool result = false;
            try
            {
                if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken)
                {
                    return true;
                }
                MyCustomerCommunicate vaule = new MyCustomerCommunicate();
                MyCustomerNetworkBLL networkBLL = new MyCustomerNetworkBLL();
                vaule.CusID = objRequest.AddEntity.CusID;
                vaule.Contacter = objRequest.AddEntity.Contacter;
                vaule.TelPhone = objRequest.AddEntity.TelPhone;
                vaule.CustRelation = objRequest.AddEntity.CustRelation;
                vaule.Type = objRequest.AddEntity.Type;
                vaule.PlandTime = objRequest.AddEntity.PlandTime;
                vaule.Record = objRequest.AddEntity.Record;
                DateTime da = DateTime.Now;
                // IsReminder is an eight-digit yyyyMMdd number: today plus the configured day
                // count, so a configured value of 3 gives the date three days from now. A negative
                // configured value moves it into the past.
                vaule.IsReminder = int.Parse(da.AddDays(Common.GetConfigInfo().GetConfigValue(1)).ToString("yyyyMMdd"));
                // The save counts as success only when CreateByCom returns a positive number; zero
                // or less yields false.
                result = networkBLL.CreateByCom(vaule, objRequest.LXR) > 0 ? true : false;
                return result;
            }
            catch (Exception e)
            {
                Common.SystemLogAdd(Common.creOSMErrorLog("MyCustomerNetworkUpdate", e));
                return result;
            }
        }
        #endregion

        /// <summary>
        /// 商品收藏接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品收藏增加")]
        public string AddPtypeCollection(string BelratorValue)
        {
            // This method and the VIP card methods below have no try, so deserialization or
            // business failures reach the client as SOAP faults.
            PtypeCollectionAddObject PtypeCollectionAddValue = LoginClass.JSsReadDeserialize<PtypeCollectionAddObject>(BelratorValue, typeof(PtypeCollectionAddObject));   //获取到对象值
            BLL.Interface.PtypeCollectionBLL biz = new BLL.Interface.PtypeCollectionBLL();   //调用类
            return JavaScriptSerializerClass.JSs.Serialize(biz.AddPtypeCollection(PtypeCollectionAddValue));

        }

        /// <summary>
        /// 新增会员卡
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "新增会员卡")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string InsertVipCard(string BelratorValue)
        {
            Model.InsertVip InsertVipValue = LoginClass.JSsReadDeserialize<Model.InsertVip>(BelratorValue, typeof(Model.InsertVip));   //获取到对象值
            BLL.Interface.InsertVipCardBLL biz = new BLL.Interface.InsertVipCardBLL();
            return JavaScriptSerializerClass.JSs.Serialize(biz.InsertVipCard(InsertVipValue));
        }

        /// <summary>
        /// 会员充值单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员的充值单")]
        public string VipCardRecharge(string BelratorValue)
        {
            VipCardRechargeoObject VipCardRechargeValue = LoginClass.JSsReadDeserialize<VipCardRechargeoObject>(BelratorValue, typeof(VipCardRechargeoObject));   //获取到对象值
            BLL.Interface.GetVipCard biz = new BLL.Interface.GetVipCard();
            return JavaScriptSerializerClass.JSs.Serialize(biz.VipCardRecharge(VipCardRechargeValue.UserID, VipCardRechargeValue.VipCardNumber, VipCardRechargeValue.CardType, VipCardRechargeValue.Money, VipCardRechargeValue.StartDate, VipCardRechargeValue.EndDate, VipCardRechargeValue.VipCard, VipCardRechargeValue.PayType, VipCardRechargeValue.Phone, VipCardRechargeValue.SalesmanID, VipCardRechargeValue.Remark1, VipCardRechargeValue.Manager));
        }

        /// <summary>
        /// 会员充值明细查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员的充值明细")]
        public string GetVipCardRecharge(string BelratorValue)
        {
            VipCardRechargeObject VipRechargeValue = LoginClass.JSsReadDeserialize<VipCardRechargeObject>(BelratorValue, typeof(VipCardRechargeObject));   //获取到对象值
            BLL.Interface.GetVipCard biz = new BLL.Interface.GetVipCard();
            return JavaScriptSerializerClass.JSs.Serialize(biz.GetVipCardRecharge(VipRechargeValue.UserID, VipRechargeValue.VipCardNumber, VipRechargeValue.Time_One, VipRechargeValue.Time_Last, VipRechargeValue.FormType, VipRechargeValue.PageIndex, VipRechargeValue.PageNum));
        }

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员的消费明细")]
        public string GetVipCardConsumption(string BelratorValue)
        {
            VipCardConsumptionObject VipCardConsumptionValue = LoginClass.JSsReadDeserialize<VipCardConsumptionObject>(BelratorValue, typeof(VipCardConsumptionObject));   //获取到对象值
            BLL.Interface.GetVipCard biz = new BLL.Interface.GetVipCard();
            return JavaScriptSerializerClass.JSs.Serialize(biz.GetVipCardConsumption(VipCardConsumptionValue.UserID, VipCardConsumptionValue.VipCard, VipCardConsumptionValue.SalesmanID, VipCardConsumptionValue.DepartmentID, VipCardConsumptionValue.Time_One, VipCardConsumptionValue.Time_Last, VipCardConsumptionValue.PageIndex, VipCardConsumptionValue.PageNum));
        }

        /// <summary>
        /// 经营历程查看附件
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "经营历程单据查看相关附件")]
        public string GetBillLookFujin(string BelratorValue)
        {
            try
            {
                // Here the body is parsed inside the try, so a malformed request also gets the
                // generic exception list instead of a fault.
                GetBillLookFujinObject GetBillLookFujinValue = JavaScriptSerializerClass.JSs.Deserialize<GetBillLookFujinObject>(BelratorValue);   //获取到对象值
                BLL.Interface.GetBusinessBillListReport biz = new BLL.Interface.GetBusinessBillListReport();
                return JavaScriptSerializerClass.JSs.Serialize(biz.GetBillLookFujin(GetBillLookFujinValue.UserID, GetBillLookFujinValue.BillTypeID, GetBillLookFujinValue.BillCode));
            }
            catch (Exception ex)
            {
                LogOption.WriteLog("经营历程查看附件", "经营历程查看附件-" + ex);
                return JavaScriptSerializerClass.JSs.Serialize(LoginClass.ExceptionReturnList1());
            }
        }

        [WebMethod(Description = "加入采购类报表，商品采购统计")]
        public string GetProcurementGoodsStat(string BelratorValue)
        {
            GetProcurementGoodsStatObject go = (GetProcurementGoodsStatObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetProcurementGoodsStatObject));
            // When CheckToken returns true, the call ends with an empty string and builds no
            // report; the report is produced in the false branch. The two procurement methods
            // below follow the same rule.
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetBusinessBillListReport bll = new GetBusinessBillListReport();
                return JsonConvert.SerializeObject(bll.GetProcurementGoodsStat(go));
            }

        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "加入采购类报表，供应商采购统计")]
        public string GetProcurementSupplierStat(string BelratorValue)
        {
            GetProcurementSupplierStatObject go = (GetProcurementSupplierStatObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetProcurementSupplierStatObject));
            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetBusinessBillListReport bll = new GetBusinessBillListReport();
                return JsonConvert.SerializeObject(bll.GetProcurementSupplierStat(go));
            }

        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "采购明细报表")]
        public string GetProcurementDetailStat(string BelratorValue)
        {
            GetProcurementDetailObject go = (GetProcurementDetailObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetProcurementDetailObject));

            if (CheckLogin.CheckToken(go.Username, go.Token))
            {
                return "";
            }
            else
            {
                BLL.Interface.GetBusinessBillListReport bll = new GetBusinessBillListReport();
                return JsonConvert.SerializeObject(bll.GetProcurementDetial(go));
            }
        }

        /// <summary>
        /// 订单调用的明细接口7.3
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "订单调用的明细接口（7.3）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetOrderCallBodyList(string BelratorValue)
        {

            GetOrderCallBodyList transCL =
                JsonConvert.DeserializeObject<GetOrderCallBodyList>(BelratorValue);
            BLL.Interface.GetBusinessBillReport rptTran = new BLL.Interface.GetBusinessBillReport();
            return JsonConvert.SerializeObject(rptTran.getOrderCallBodyList(transCL));
        }

        /// <summary>
        /// 获取（验货补录）单据表身明细接口7.2+
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取（验货补录）单据表身明细接口7.2+")]
        public string GetCheckFillBillDetail(string BelratorValue)
        {
            GetCheckFillBillDetailObject transCL =
                JsonConvert.DeserializeObject<GetCheckFillBillDetailObject>(BelratorValue);
            BLL.Interface.GetBusinessBillReport transportObj = new BLL.Interface.GetBusinessBillReport();
            return JsonConvert.SerializeObject(transportObj.GetCheckFillBillDetail(transCL));
        }

        /// <summary>
        /// 会员卡：获取会员卡类型列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员卡：获取会员卡类型列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetVipCardTypeList(string BelratorValue)
        {
            Model.JsonClass.GetGetVipCardTypeListObject GetVipCard = (Model.JsonClass.GetGetVipCardTypeListObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetGetVipCardTypeListObject));
            BLL.Interface.GetVipCard GetList = new BLL.Interface.GetVipCard();
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetVipCardTypeList(GetVipCard));

        }

        [WebMethod(Description = "提交校验基本信息删除停用（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitBaseInfoVerify(string BelratorValue)
        {
            // The body is parsed before the try, so a malformed request throws before any
            // transaction is opened, and no rollback is attempted.
            SubmitBaseInfoVerifyModel inputModel = JsonConvert.DeserializeObject<SubmitBaseInfoVerifyModel>(BelratorValue);
            SubmitBill bll = new SubmitBill();
            string outputModelJson = string.Empty;
            try
            {
                // Start the transaction before any verification work, so every read and write in
                // SubmitBaseInfoVerify runs in one unit that is either committed or rolled back
                // below.
                var result = bll.StartOCRDatabaseTransaction(inputModel);
                // Serialize inside the try, so a failure while building the JSON also reaches the
                // rollback path instead of leaving an open transaction.
                outputModelJson = JsonConvert.SerializeObject(bll.SubmitBaseInfoVerify(inputModel));
                // Commit only after the output has been built; an exception from the commit itself
                // still falls into the catch and triggers a rollback.
                bool commitResult = bll.DatabaseTransactionCommit(inputModel);
            }
            catch (Exception ex)
            {
                // Log the full exception first, so the detail survives even if the rollback below
                // also fails.
                StaticMethod.LogError(ex.ToJsonString());
                // Roll back for the same inputModel that opened the transaction, so the rollback
                // targets the same account set.
                bool rollbackResult = bll.DatabaseTransactionRollback(inputModel);
                // The client always gets a well-formed output object, never a SOAP fault; the
                // error code and message mark which interface failed.
                outputModelJson = JsonConvert.SerializeObject(
                    new SubmitBaseInfoVerifyOutputDto().FillDefaultWhenCatchErr(
                        ErrorCode.CustomError,82802,88569,88569,
                        "提交校验基本信息删除停用（8.2+）"
                        ));
            }
            // This is either the real result or the filled default error result, never empty,
            // because both paths assign it.
            return outputModelJson;
        }

        [WebMethod(Description = "提交单据校验【订单类编辑+调单开单】单据和明细状态校验（8.2+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitBillStatusVerify(string BelratorValue)
        {
            // As in SubmitBaseInfoVerify, parsing happens before the transaction opens, so a bad
            // body throws without reaching the rollback.
            SubmitBillStatusVerifyMode inputModel = JsonConvert.DeserializeObject<SubmitBillStatusVerifyMode>(BelratorValue);
            SubmitBill bll = new SubmitBill();
            string outputModelJson = string.Empty;
            try
            {
                // Same transaction bracket as SubmitBaseInfoVerify: start, verify and serialize,
                // commit, with rollback in the catch.
                var result = bll.StartOCRDatabaseTransaction(inputModel);
                outputModelJson = JsonConvert.SerializeObject(bll.SubmitBillStatusVerify(inputModel));
                bool commitResult = bll.DatabaseTransactionCommit(inputModel);
            }
            catch (Exception ex)
            {
                StaticMethod.LogError(ex.ToJsonString());
                // Rollback is called whichever step failed, including the start of the transaction
                // itself.
                bool rollbackResult = bll.DatabaseTransactionRollback(inputModel);
                // The error body is built with SubmitBaseInfoVerifyOutputDto, so on failure the
                // JSON shape follows that type and not this method's normal result type.
                outputModelJson = JsonConvert.SerializeObject(
                    new SubmitBaseInfoVerifyOutputDto().FillDefaultWhenCatchErr(
                        ErrorCode.CustomError, 82802, 88569, 88569,
                        "提交单据校验【订单类编辑+调单开单】单据和明细状态校验（8.2+）"
                        ));
            }
            return outputModelJson;
        }
    }
}
