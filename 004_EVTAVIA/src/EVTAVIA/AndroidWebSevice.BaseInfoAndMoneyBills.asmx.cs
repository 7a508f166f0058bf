/*
 * Exposes ASMX web methods that each take one JSON string, deserialize it with Json.NET into a
 * request model, pass that model or some of its fields to a business-layer object created for that
 * call, and return the result serialized back to JSON. The service keeps no state between calls,
 * so the methods can be called in any order. Several methods first check the request's CompanyNo
 * and return an empty string when the check fails. Some wrap their work in try/catch, log the
 * exception through WriteLog and return the string stored under key 5300102; the rest let
 * exceptions escape to the ASMX framework.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using WLTNT.Helper;
using Newtonsoft.Json;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        [System.Web.Services.WebMethod(Description = "获取门部信息")]
        public string GetDepartmentList(string BelratorValue)
        {
            // Json.NET throws on a null or malformed BelratorValue, and with no try block here
            // that error reaches the ASMX framework as a fault. The whole model goes to the
            // business layer unchanged.
            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.PBSGetObject>(BelratorValue);
            var bll = new BLL.Interface.WeChatBaseBll();
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetDepartmentList(modelObj));
        }

        [System.Web.Services.WebMethod(Description = "获取单据类型信息")]
        public string GetBillTypeList(string BelratorValue)
        {
            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetBillTypeObject>(BelratorValue);
            var bll = new BLL.Interface.WeChatBaseBll();
            // Only Table1's CompanyNo, UserID, Sign and OtherID are passed on, in that order. A
            // body without Table1, or the literal null, leaves Table1 or modelObj null, and this
            // dereference throws NullReferenceException.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetBillTypeList(modelObj.Table1.CompanyNo, modelObj.Table1.UserID, modelObj.Table1.Sign, modelObj.Table1.OtherID));
        }

        [System.Web.Services.WebMethod(Description = "获取分支机构信息")]
        public string GetSTypeList(string BelratorValue)
        {
            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.PBSGetObject>(BelratorValue);
            var bll = new BLL.Interface.WeChatBaseBll();
            // Uses the same request model and business class as GetDepartmentList and hands over
            // the whole model.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetSTypeList(modelObj));
        }


        [System.Web.Services.WebMethod(Description = "根据微信号取得用户id信息")]
        public string GetUserInfoList(string BelratorValue)
        {
            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.Belrator_UserObject>(BelratorValue);

            var bll = new BLL.Interface.WeChatBaseBll();
            // Passes the same four Table1 fields as GetBillTypeList, but reads them from the
            // Belrator_UserObject model.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetUserInfoList(modelObj.Table1.CompanyNo, modelObj.Table1.UserID, modelObj.Table1.Sign, modelObj.Table1.OtherID));
        }


        [System.Web.Services.WebMethod(Description = "今日抄单汇总数据")]
        public string GetReportDaySumMary(string BelratorValue)
        {
            // The try covers deserialization as well as the query, so bad JSON or a missing Table1
            // or Table2 yields the key-5300102 string instead of a fault.
            try
            {
                var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.ReportDaySumObject>(BelratorValue);

                var bll = new BLL.Interface.WeChatBaseBll();
                // Credentials come from Table1 and the report filter (BillDate, VSTypeIDs) from
                // Table2, so a caller must send both sections.
                return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetReportDaySumMary(modelObj.Table1.CompanyNo, modelObj.Table1.UserID, modelObj.Table1.Sign, modelObj.Table2.BillDate, modelObj.Table2.VSTypeIDs));
            }
            catch (Exception ex)
            {
                // ex.ToString() logs the exception type, message and stack trace, with no prefix
                // key, unlike the handlers further down.
                WriteLog.WriteExByAPI(ex.ToString());
                return StringHelper.Get(5300102);
            }
        }


        [WebMethod(Description = "【小程序】根据条码搜索识别商品（8.2+）")]
        public string GetPTypeByBarCode(string BelratorValue)
        {

            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetPTypeByBarCodeObject>(BelratorValue);

            var bll = new BLL.Interface.WeChatBaseBll();
            // The whole model is handed to the business layer, and any deserialization error goes
            // uncaught.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetPTypeByBarCode(modelObj));
        }

        [WebMethod(Description = "【小程序】获取价格跟踪报表数据（排序：商品、往来单位、计量单位）（8.2+）")]
        public string GetPriceTrackReport(string BelratorValue)
        {
            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetPriceTrackReportObject>(BelratorValue);

            var bll = new BLL.Interface.WeChatBaseBll();
            // Any ordering of the report rows is done by the business layer, not in this method.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetPriceTrackReport(modelObj));
        }






        [WebMethod(Description = "商品档案查询"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeInfoList(string BelratorValue)
        {

            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetPTypeInfoListObject>(BelratorValue);
            // The request continues only if CompanyNo is exactly 36 characters long or equals the
            // value StringHelper.Get returns for key 5300183. For example, a 10-character value
            // that differs from that string ends the call with an empty string. A null CompanyNo
            // throws here, and nothing in this method catches it.
            if (modelObj.CompanyNo.Length != 36)//超级用户
            {
                if (!StringHelper.Get(5300183).Equals(modelObj.CompanyNo))
                {
                    // On rejection the caller receives an empty string, not serialized JSON, so it
                    // has to check for that before parsing.
                    return "";
                }
            }
            var bll = new BLL.Interface.GetPtypeInfoBLL();
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetPTypeInfoList(modelObj));
        }

        [WebMethod(Description = "商品单位信息查询"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeUnitList(string BelratorValue)
        {

            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetPTypeUnitListObject>(BelratorValue);
            // This is the same check as in GetPTypeInfoList, applied to the model's top-level
            // CompanyNo. The query below takes CompanyNo, UserID and Sign from Table1 plus the
            // top-level PTypeID, so the two CompanyNo fields are read independently.
            if (modelObj.CompanyNo.Length != 36)//超级用户
            {
                if (!StringHelper.Get(5300183).Equals(modelObj.CompanyNo))
                {
                    return "";
                }
            }
            var bll = new BLL.Interface.GetPtypeInfoBLL();
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetPTypeUnitList(modelObj.Table1.CompanyNo, modelObj.Table1.UserID, modelObj.Table1.Sign, modelObj.PTypeID));
        }

        [WebMethod(Description = "微信推送报表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetReportFormPush(string BelratorValue)
        {

            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetReportFormPushObject>(BelratorValue);
            // This reverses the other checks: a CompanyNo equal to the key-5300183 value gets an
            // empty string. There is no length check, so any other value, whatever its length,
            // reaches the business layer.
            if (StringHelper.Get(5300183).Equals(modelObj.CompanyNo))//超级用户
            {
                return "";
            }
            var bll = new BLL.Interface.GetPtypeInfoBLL();
            // CompanyNo, Sign and EmpNo are read from the top level of the model, not from a
            // Table1 section.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetReportFormPush(modelObj.CompanyNo, modelObj.Sign, modelObj.EmpNo));
        }



        //*********************2.0 小程序**************************//

        [WebMethod(Description = "获取往来单位详情接口"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeDetailInfo(string BelratorValue)
        {

            var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.GetBTypeDetailInfoObject>(BelratorValue);

            var bll = new BLL.Interface.WeChatBaseBll();
            // The whole model goes to the business layer, and errors are not caught.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetBTypeDetailInfo(modelObj));
        }


        [WebMethod(Description = "获取商品详情接口"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeDetailInfo(string BelratorValue)
        {
           
            var modelObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetPTypeDetailInfoObject>(BelratorValue);

            var bll = new BLL.Interface.WeChatBaseBll();

            // Like the other uncaught methods, a deserialization failure surfaces as a service
            // fault rather than a JSON reply.
            return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetPTypeDetailInfo(modelObj));
        }




        //********** 7.5 扫码关注新增接口 ***********//
        #region 7.5 扫码关注新增接口

        /// <summary>
        /// 7.5 Client Portrait（客户端人像） 分析 扫码关注
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "75 Client Portrait"),
            System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UploadUserPortrayal(string BelratorValue)
        {
            try
            {
                // Deserialization sits inside the try, so a malformed body is logged rather than
                // thrown.
                var modelObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.UploadUserPortrayalObject>(BelratorValue);

                // The business call is static, and any result it gives is ignored.
                BLL.Interface.UploadUserPortrayalBLL.GetUploadUserPortrayalBLL(modelObj);
            }
            catch (Exception Ex)
            {
                // Failures are only logged, prefixed by the string for key 5300148.
                WriteLog.WriteExByAPI(StringHelper.Get(5300148) + Ex);
            }

            // The empty string is returned whether the upload succeeded or failed, so the response
            // cannot tell the caller which happened.
            return "";

        }

        #endregion

        #region 7.8新增接口
        /// <summary>
        /// 业务员回款统计报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务员回款统计报表"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetEmpSaleCollectionReport(string BelratorValue)
        {
            try
            {
                var modelObj = JsonConvert.DeserializeObject<global::Model.JsonClass.EmpSaleCollectionReportModel>(BelratorValue);

                // This is the same CompanyNo check as the product queries, but inside the try. A
                // null CompanyNo here is logged and answered with the key-5300102 string instead
                // of escaping.
                if (modelObj.CompanyNo.Length != 36)//超级用户
                {
                    if (!StringHelper.Get(5300183).Equals(modelObj.CompanyNo))
                    {
                        return "";
                    }
                }
                var bll = new BLL.Interface.GetEmpSaleCollectionReport();
                // The whole model is passed on after the check, and a new business object is
                // created for each request.
                return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetEmpSaleCollectionReport(modelObj));
            }
            catch (Exception ex)
            {
                WriteLog.WriteExByAPI(StringHelper.Get(5300191) + ex);
                return StringHelper.Get(5300102);
            }
        }

        /// <summary>
        /// 提交费用申请单（7.2）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交费用申请单（7.2）"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitMoneyBill(string BelratorValue)
        {
            try
            {
                // Per the comment below, OperationType 0 adds, 2 modifies and 3 deletes. Only 2
                // triggers extra work here, and every value then goes to SubmitMoneyBill.
                var jsonToObject = JsonConvert.DeserializeObject<global::Model.JsonClass.SubmitMoneyBillModel>(BelratorValue);
                //操作动作，0为新增、2为修改、3为删除
                if (jsonToObject.OperationType == 2)//修改清除明细
                {
                    var submitBillDal=new BLL.Interface.SubmitBill();
                    // For a modification, the existing detail rows of bill MbNumberNo are cleared
                    // first, using the top-level CompanyNo, UserID and Sign. This call completes
                    // before SubmitMoneyBill starts, and nothing in this method restores the rows
                    // if the submit later throws.
                    submitBillDal.ClearMbDtlById(jsonToObject.CompanyNo, jsonToObject.UserID, jsonToObject.Sign, jsonToObject.MbNumberNo);
                }
                var moneyBillBll = new BLL.Interface.MoneyBill();
                return Newtonsoft.Json.JsonConvert.SerializeObject(moneyBillBll.SubmitMoneyBill(jsonToObject));
            }
            catch (Exception ex)
            {
                // The log entry is prefixed with the key-5300194 string. Each handler in this
                // region has its own prefix key but returns the same key-5300102 response.
                WriteLog.WriteExByAPI(StringHelper.Get(5300194) + ex);
                return StringHelper.Get(5300102);
            }
        }

        /// <summary>
        /// 获取费用申请单列表（7.2）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取费用申请单列表（7.2）"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyBillList(string BelratorValue)
        {
            try
            {
                var jsonToObject = JsonConvert.DeserializeObject<global::Model.JsonClass.GetMoneyBillListModel>(BelratorValue);
                var moneyBillBll = new BLL.Interface.MoneyBill();
                // The deserialized filter model goes to the business layer whole, and its result
                // is serialized as-is.
                return Newtonsoft.Json.JsonConvert.SerializeObject(moneyBillBll.GetMoneyBillList(jsonToObject));
            }
            catch (Exception ex)
            {
                WriteLog.WriteExByAPI(StringHelper.Get(5300197) + ex);
                return StringHelper.Get(5300102);
            }
        }


        /// <summary>
        /// 获取费用申请单图片列表（7.2）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取费用申请单图片列表（7.2）"), System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyBillImage(string BelratorValue)
        {
            try
            {
                // This model type, whose name lists image fetch, audit detail and repeal, is used
                // here only for the image lookup.
                var jsonToObject = JsonConvert.DeserializeObject<global::Model.JsonClass.GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);
                var bll = new BLL.Interface.MoneyBill();
                return Newtonsoft.Json.JsonConvert.SerializeObject(bll.GetMoneyBillImage(jsonToObject));
            }
            catch (Exception ex)
            {
                // The log entry is prefixed with the key-5300215 string, and the caller gets the
                // shared key-5300102 response.
                WriteLog.WriteExByAPI(StringHelper.Get(5300215) + ex);
                return StringHelper.Get(5300102);
            }
        }
        #endregion
    }
}
