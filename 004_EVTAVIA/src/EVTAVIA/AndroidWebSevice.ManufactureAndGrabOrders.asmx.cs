/*
 * Exposes ASMX web methods on the partial AndroidWebSevice class, each taking one JSON string and
 * returning one JSON string. Every method follows the same path: JsonConvert.ConvertJsonToObject
 * turns BelratorValue into a JsonClass request type, BLLBuilder supplies a BLL interface, and the
 * BLL result is serialized back with JsonConvert.ConvertObjectToString. The manufacture-bill
 * methods all use ManufactureBillQueryBLL and wrap that path in a try/catch that logs the error
 * and returns a CommunicationError ResultModel. The report, dispatch and connection-test methods
 * call other BLL interfaces without that wrapper. No fields are shared between calls, and no call
 * order between the methods is needed.
 */
using Model;
using EVTAVIA.Serialization;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 成品进仓（非工序单据）
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.成品单据提交WebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitCompletionBillData(string BelratorValue)
        {
            // The try covers deserialization, the BLL lookup and the BLL call, so a bad
            // BelratorValue, a failed cast or an exception from the BLL all end in the catch
            // block.
            try
            {
                // ConvertJsonToObject returns object, so the cast to the request type is needed;
                // if it hands back any other type, the cast throws and control moves to the catch.
                JsonClass.SubmitCompletionBillData o = (JsonClass.SubmitCompletionBillData)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.SubmitCompletionBillData));
                // The BLL is requested from BLLBuilder on every call instead of being kept in a
                // field, so this class holds nothing between requests.
                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // Whatever the BLL returns, including a business-level failure, is passed through
                // unchanged; this method only turns it into a JSON string.
                return JsonConvert.ConvertObjectToString(obj.SubmitCompletionBillData(o));
            }
            catch (Exception ex)
            {
                // Only the function name and the exception message are logged, joined with no
                // separator, at Info level; the stack trace is not written.
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                // On failure the caller still gets a JSON ResultModel, with CommunicationError in
                // three of its arguments and empty strings in the other two, so the response keeps
                // the same shape as a normal result.
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }

        /// <summary>
        /// 获取车间列表
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.加工工序单据业务类型列表WebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetWorkShopList(string BelratorValue)
        {
            try
            {
                JsonClass.GetWorkShopList o = (JsonClass.GetWorkShopList)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetWorkShopList));

                // Workshop lists, business types, bill lists, heads, bodies, cost prices and the
                // submit calls in this group all go through this one ManufactureBillQueryBLL
                // interface.
                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                var results = obj.GetWorkShopList(o);
                return JsonConvert.ConvertObjectToString(results);
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                // The response does not say which step failed; only the log entry written just
                // above records the message.
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }




        /// <summary>
        /// 获得指定车间下的工序业务类型
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.获得指定车间下的工序业务类型WebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillHeadBusineTypeList(string BelratorValue)
        {
            try
            {
                JsonClass.GetBillHeadBusineTypeList o = (JsonClass.GetBillHeadBusineTypeList)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetBillHeadBusineTypeList));

                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                var result2 = obj.GetBillHeadBusineTypeList(o);
                return JsonConvert.ConvertObjectToString(result2);
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }



        /// <summary>
        /// 取单据列表
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.GetManufactureTaskBillQueryOfBillList)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillList(string BelratorValue)
        {
            try
            {
                // The query conditions arrive as JsonClass.GetManufactureTaskBillQueryOfBillList;
                // this layer adds no default or paging of its own.
                JsonClass.GetManufactureTaskBillQueryOfBillList o = (JsonClass.GetManufactureTaskBillQueryOfBillList)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetManufactureTaskBillQueryOfBillList));

                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                return JsonConvert.ConvertObjectToString(obj.GetManufactureTaskBillQueryOfBillList(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }





        /// <summary>
        /// 抓取供应商生产日计划加工单据头部集合
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.GetManufactureTaskBillQueryOfBillHeadWebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillHead(string BelratorValue)
        {
            try
            {
                JsonClass.GetManufactureTaskBillQueryOfBillHead o = (JsonClass.GetManufactureTaskBillQueryOfBillHead)
                    JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetManufactureTaskBillQueryOfBillHead));
                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // Head and body are served by separate web methods, each serializing only what its
                // own BLL call returns; this layer does not join them.
                return JsonConvert.ConvertObjectToString(obj.GetManufactureTaskBillQueryOfBillHead(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }



        /// <summary>
        /// 抓取供应商生产日计划加工单据身体组成
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.GetManufactureTaskBillQueryOfBillBodyWebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillBody(string BelratorValue)
        {
            try
            {
                JsonClass.GetManufactureTaskBillQueryOfBillBody o = (JsonClass.GetManufactureTaskBillQueryOfBillBody)
                    JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetManufactureTaskBillQueryOfBillBody));
                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // Same flow as the head method, using the body request type and the BLL's body
                // query.
                return JsonConvert.ConvertObjectToString(obj.GetManufactureTaskBillQueryOfBillBody(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }




        /// <summary>
        /// 获取商品相关的成品成本价格
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.GetPTypeCostPriceDataWebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeCostPriceData(string BelratorValue)
        {
            try
            {
                JsonClass.GetPTypeCostPriceData o = (JsonClass.GetPTypeCostPriceData)
                    JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetPTypeCostPriceData));

                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // The parsed JsonClass.GetPTypeCostPriceData request goes to the BLL as is, and
                // any pricing rule is applied there.
                return JsonConvert.ConvertObjectToString(obj.GetPTypeCostPriceData(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }


        /// <summary>
        /// 提交商品分拣单据（供应商分拣单据并且审核->包括调拨单）
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.SubmitPickBillDataByGraspGMWebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitPickBillDataByGraspGM(string BelratorValue)
        {
            try
            {
                JsonClass.SubmitPickBillDataByGraspGM o = (JsonClass.SubmitPickBillDataByGraspGM)
                    JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.SubmitPickBillDataByGraspGM));

                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // The pick bill and the audit named in the summary are handled inside the BLL
                // call; if it throws part way, this handler only reports CommunicationError and
                // does not undo anything itself.
                return JsonConvert.ConvertObjectToString(obj.SubmitPickBillDataByGraspGM(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }


        /// <summary>
        /// 提交商品加工入仓单据（根据GM抓取的加工单据，填写相关入仓内容并保存并审核）
        /// </summary>
        /// <param name="BelratorValue">JSON字符串</param>
        /// <returns></returns>
        [WebMethod(Description = JsonClass.JsonDescription.SubmitCompletionBillDataByGraspGMWebMethod)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitCompletionBillDataByGraspGM(string BelratorValue)
        {
            try
            {
                JsonClass.SubmitCompletionBillDataByGraspGM o = (JsonClass.SubmitCompletionBillDataByGraspGM)
                    JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.SubmitCompletionBillDataByGraspGM));

                BLL.Interface.ManufactureBillQueryBLL obj = BLLBuilder.GetManufactureBillQueryBLL();
                // As with the pick bill, saving and auditing the completion bill happen in the
                // BLL; this method only converts the request and result.
                return JsonConvert.ConvertObjectToString(obj.SubmitCompletionBillDataByGraspGM(o));
            }
            catch (Exception ex)
            {
                Log4Sharp.Info(string.Concat(GetFunctionName.GetName(), ex.Message));
                return JsonConvert.ConvertObjectToString(JsonClass.ResultModel.CreateResult(ConstVariable.CommunicationError, "", ConstVariable.CommunicationError, ConstVariable.CommunicationError, ""));
            }
        }



        #region 未定制

        /// <summary>
        /// 报表：获取客户当日结算统计表（7.7+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取客户当日结算统计表（7.7+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeDaySaleSumReport(string BelratorValue)
        {
            // Unlike the bill methods above, the report methods have no try/catch, so a malformed
            // BelratorValue or a BLL exception goes out as a web service fault instead of the
            // CommunicationError result.
            JsonClass.GetBTypeDaySaleModel o = (JsonClass.GetBTypeDaySaleModel)
              JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetBTypeDaySaleModel));
            // Only SelectType "0" or "5" gets past this check; the two branches are empty and just
            // let execution reach the BLL call. The static string.Equals is used, so a null
            // SelectType compares false and falls into the else.
            if (string.Equals(o.SelectType, "0"))
            {
                //成品销售
            }
            else if (string.Equals(o.SelectType, "5"))
            {
                //加工销售
            }
            else
            {
                // Any other SelectType, for example "3" or null, returns an empty string, so the
                // caller gets an empty body and not a ResultModel.
                return "";
            }
            // Both accepted values reach the same GetBTypeDaySaleSumReport call with the request
            // unchanged; the BLL reads SelectType itself to tell "0" from "5".
            BLL.Interface.GetDaySaleList obj = BLLBuilder.GetDaySaleListBLL();
            return JsonConvert.ConvertObjectToString(obj.GetBTypeDaySaleSumReport(o));
        }


        /// <summary>
        /// 报表：获取客户当日结算明细表（7.7+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取客户当日结算明细表（7.7+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeDaySaleDetailReport(string BelratorValue)
        {
            // Parsed into the same GetBTypeDaySaleModel as the summary report, so both reports
            // accept the same request JSON.
            JsonClass.GetBTypeDaySaleModel o = (JsonClass.GetBTypeDaySaleModel)
             JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetBTypeDaySaleModel));
            // Same SelectType gate as GetBTypeDaySaleSumReport: "0" and "5" go on, and anything
            // else returns an empty string.
            if (string.Equals(o.SelectType, "0"))
            {
                //成品销售
            }
            else if (string.Equals(o.SelectType, "5"))
            {
                //加工销售
            }
            else
            {
                return "";
            }
            BLL.Interface.GetDaySaleList obj = BLLBuilder.GetDaySaleListBLL();
            // Differs from the summary method only in the BLL method it calls.
            return JsonConvert.ConvertObjectToString(obj.GetBTypeDaySaleDetailReport(o));
        }


        /// <summary>
        /// 报表：获取资产负债报表（7.6定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取资产负债报表（7.6定制+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBalanceSheetReport(string BelratorValue)
        {
            // No input check is done here; the parsed request goes straight to the
            // GetOneBossReport BLL, which the income statement method below also uses.
            JsonClass.GetBalanceSheetReport o = (JsonClass.GetBalanceSheetReport)
              JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetBalanceSheetReport));
            BLL.Interface.GetOneBossReport obj = BLLBuilder.GetOneBossReportBLL();
            return JsonConvert.ConvertObjectToString(obj.GetBalanceSheetReport(o));
        }



        /// <summary>
        /// 报表：获取损益报表（7.6定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取损益报表（7.6定制+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetIncomeStatementReport(string BelratorValue)
        {
            JsonClass.GetIncomeStatementReport o = (JsonClass.GetIncomeStatementReport)
              JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetIncomeStatementReport));
            BLL.Interface.GetOneBossReport obj = BLLBuilder.GetOneBossReportBLL();
            // Mirrors GetBalanceSheetReport, with its own request type and BLL method.
            return JsonConvert.ConvertObjectToString(obj.GetIncomeStatementReport(o));
        }


        /// <summary>
        /// Takes no arguments and calls no BLL, so a "Pass" reply shows only that the service
        /// address is reachable and the web service is running, not that anything behind it works.
        /// </summary>
        [WebMethod(Description = "用来测试客户通输入的地址是否可以连接成功")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string TestServerIP()
        {
            return "Pass";
        }




        #region 业务员抢单


        /// <summary>
        /// 业务员主动抢单提交
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务员主动抢单提交")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DispatchUserGetBill(string BelratorValue)
        {
            // The grab request is parsed into DispatchUserGetBillObject and passed to the
            // SubmitBill BLL; any check on the bill is left to that call.
            JsonClass.DispatchUserGetBillObject o = (JsonClass.DispatchUserGetBillObject)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.DispatchUserGetBillObject));
            BLL.Interface.SubmitBill obj = BLLBuilder.GetSubmitBillBll();
            return JsonConvert.ConvertObjectToString(obj.DispatchUserGetBill(o));
        }

        #endregion


        #region 未配送单据取消配送（7.6定制+）

        /// <summary>
        /// The description states that the backend decides whether the bill may be deleted; this
        /// method does no check of its own and passes the request straight on.
        /// </summary>
        [WebMethod(Description = "未配送单据取消配送（删除，后台校验是否可删除）（7.6定制+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DispatchBillCancel(string BelratorValue)
        {
            // Uses JsonClass.GetBillListByQCodeModel as the request shape and sends it to
            // DispatchBillCancel on the GetBusinessInReport BLL, not to SubmitBill.
            JsonClass.GetBillListByQCodeModel o = (JsonClass.GetBillListByQCodeModel)JsonConvert.ConvertJsonToObject(BelratorValue, typeof(JsonClass.GetBillListByQCodeModel));
            BLL.Interface.GetBusinessInReport obj = BLLBuilder.GetGetBusinessInReportBll();
            return JsonConvert.ConvertObjectToString(obj.DispatchBillCancel(o));
        }

        #endregion


        #endregion
    }



}
