/*
 * Exposes ASMX web methods that each take one JSON string, BelratorValue, deserialize it into a
 * request object, hand it to a business-layer class, and return that class's result serialized
 * back to JSON. The endpoints cover download-state updates, base-info auto codes, stock and cargo
 * reports, serial checks, bill numbering, order reports and a set of statistics-board reports.
 * Only GetCheckDownLoadState builds its own response envelope: it fills a JsonCommon message
 * record with code-list strings chosen by the business result, serializes the list, and catches
 * and logs exceptions through WriteLog. GetBillCode, GetOneReport and the StatsBoard methods first
 * require CompanyCode and SynGuid, while the rest pass the model through unchecked. Every method
 * creates a fresh business object, so these methods keep no per-request state between calls.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;


using Model.JsonClass;

using Model;
using BLL.Interface;
using BLL;
using DBUtility.clientModel;
using DALFactory.Interface;

using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Security;
using System.Web.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSONForDotNet;
using ExcelReport;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 单据下载相关接口
        /// <summary>
        /// This is the only method here wrapped in try/catch, and it answers with the JsonCommon
        /// envelope list in all three outcomes: success, a false business result and an exception.
        /// </summary>
        [WebMethod(Description = "提交单据下载更新状态接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]

        public string GetCheckDownLoadState(string BelratorValue)
        {
            // listr is the list that is serialized at the end. sysr is the single message record
            // whose code, user and message fields are set below and then passed to MyMesg together
            // with listr.
            List<ReturnList> listr = JsonCommon.JsonData();
            ReturnList sysr = JsonCommon.MycodeData();//实例化读取消息model内容

            // The success code is set up front and set again on the true branch. MBillCode starts
            // empty, so a success response carries no message text.
            string myDiscode = ManulCode.CodeList(82964);
            string MBillCode = "";
            try
            {
                // Deserialization sits inside the try. Malformed JSON in BelratorValue therefore
                // yields the failure envelope (codes 82802 and 89993) instead of an exception
                // escaping the web method.
                GetCheckDownLoadStateObject model = (GetCheckDownLoadStateObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetCheckDownLoadStateObject));
                GetBusinessInReport bll = new GetBusinessInReport();
                // The business call reports only true or false, so the response can tell success
                // from failure but carries no detail about why a failure happened.
                bool t = bll.GetCheckDownLoadState(model);
                if (t == true)
                {

                    myDiscode = ManulCode.CodeList(82964);
                    MBillCode = "";
                }
                else
                {
                    // A false result maps to the same code pair (82802, 89993) that the catch
                    // block uses, so the client sees one failure shape whether the update was
                    // refused or an exception occurred.
                    myDiscode = ManulCode.CodeList(82802);
                    MBillCode = ManulCode.CodeList(89993);
                }

                // The three setters must run before MyMesg, because MyMesg receives the filled
                // sysr and listr is what gets serialized.
                JsonCommon.MyCode(sysr, myDiscode);
                // The user id is set to an empty string on this path only. The catch path never
                // calls UserID, so that field keeps whatever value MycodeData supplied.
                JsonCommon.UserID(sysr, "");
                JsonCommon.MyMsg(sysr, MBillCode);
                JsonCommon.MyMesg(listr, sysr);
                return Newtonsoft.Json.JsonConvert.SerializeObject(listr);

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace that ToString adds, is logged
                // after the 90010 code-list prefix. The client receives only the generic failure
                // code pair.
                WriteLog(ManulCode.CodeList(90010) + ex.ToString());
                myDiscode = ManulCode.CodeList(82802);
                MBillCode = ManulCode.CodeList(89993);
                JsonCommon.MyCode(sysr, myDiscode);
                JsonCommon.MyMsg(sysr, MBillCode);
                JsonCommon.MyMesg(listr, sysr);
                return Newtonsoft.Json.JsonConvert.SerializeObject(listr);
            }
        }

        /// <summary>
        /// 获取基础档案编号
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交单据下载更新状态接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBaseInfoAutoCode(string BelratorValue)
        {
            // There is no try block or parameter check here. The JSON is deserialized directly, so
            // a parse exception leaves the web method, and whatever the business method returns is
            // serialized as-is.
            GetBaseInfoAutoCodeObject model = (GetBaseInfoAutoCodeObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetBaseInfoAutoCodeObject));
            GetBaseInfoAutoCodeBLL bll = new GetBaseInfoAutoCodeBLL();
            return JsonConvert.SerializeObject(bll.GetBaseInfoAutoCode(model));
        }

        /// <summary>
        /// 获取库存报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品库存货位分布接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockCargoAreaReport(string BelratorValue)
        {
            // The stock-report endpoints share GetStockReport, but each one uses its own request
            // type. The business result is serialized with no envelope added at this layer.
            GetStockCargoAreaReportObject model = (GetStockCargoAreaReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockCargoAreaReportObject));
            GetStockReport bll = new GetStockReport();
            return JsonConvert.SerializeObject(bll.GetStockCargoAreaReport(model));
        }

        /// <summary>
        /// 获取货位商品报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取货位商品报表接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCargoPTypeReport(string BelratorValue)
        {
            // This follows the same pass-through pattern as GetStockCargoAreaReport, calling
            // GetCargoPTypeReport on a new GetStockReport instance.
            GetCargoPTypeReportObject model = (GetCargoPTypeReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetCargoPTypeReportObject));
            GetStockReport bll = new GetStockReport();
            return JsonConvert.SerializeObject(bll.GetCargoPTypeReport(model));
        }


        /// <summary>
        /// 获取序列号校验接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "开单录入序列号校验接口（7.5+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BillBodyPTypeCheckSerial(string BelratorValue)
        {
            // Serial-number checks go to GetSerialTrack. As with the other pass-through endpoints,
            // nothing in the request is validated before the business call.
            BillBodyPTypeCheckSerialObject model = (BillBodyPTypeCheckSerialObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(BillBodyPTypeCheckSerialObject));
            GetSerialTrack bll = new GetSerialTrack();
            return JsonConvert.SerializeObject(bll.BillBodyPTypeCheckSerial(model));
        }

        /// <summary>
        /// 获取库存预警报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取库存预警报表接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetInventoryWarnReport(string BelratorValue)
        {
            // The inventory-warning report is the third GetStockReport entry point. It uses its
            // own request type and also skips the identifier check.
            GetInventoryWarnReportObject model = (GetInventoryWarnReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetInventoryWarnReportObject));
            GetStockReport bll = new GetStockReport();
            return JsonConvert.SerializeObject(bll.GetInventoryWarnReport(model));
        }
        #endregion


        #region 单据提交相关接口
        /// <summary>
        ///  获取物联通单据编号接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取物联通单据编号接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillCode(string BelratorValue)
        {
            // This uses the generic DeserializeObject<T> overload instead of the typed-cast form
            // the other methods use, and the resulting model is the same.
            GetBillCodeModel model = Newtonsoft.Json.JsonConvert.DeserializeObject<GetBillCodeModel>(BelratorValue);

            // When StringHelp.IsNull flags either identifier, the reply is the serialized
            // ErrorHelp.CreateParaError() object. This differs from GetOneReport and the board
            // endpoints, which return the ManulCode.CodeList(86947) string without passing it
            // through JsonConvert.
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return JsonConvert.SerializeObject(ErrorHelp.CreateParaError());
            }
            BillPosting bll = new BillPosting();

            // Only requests that passed the identifier check reach BillPosting.
            return JsonConvert.SerializeObject(bll.GetBillCode(model));
        }
        #endregion

        #region 数据统计报表接口

        /// <summary>
        /// 获取往来单位等待结算单据List
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取往来单位等待结算单据List（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeWaitBillGatherList(string BelratorValue)
        {
            // The request goes to Belrator_BTypeNoteBLL without the CompanyCode and SynGuid check
            // the board endpoints apply.
            GetBTypeWaitBillGatherListModel model = (GetBTypeWaitBillGatherListModel)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeWaitBillGatherListModel));
            Belrator_BTypeNoteBLL bll = new Belrator_BTypeNoteBLL();
            // The business result is serialized directly, so its shape is whatever
            // Belrator_BTypeNoteBLL returns.
            return JsonConvert.SerializeObject(bll.GetBTypeWaitBillGatherList(model));
        }

        /// <summary>
        /// 我的业绩报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOneReport(string BelratorValue)
        {
            GetBossOneReport model = (GetBossOneReport)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetBossOneReport));
            // When StringHelp.IsNull flags either identifier, the response is the code-list string
            // itself rather than JsonConvert output, so callers of this method and the board
            // methods must handle two response shapes.
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            GetOneBossReport bll = new GetOneBossReport();
            // GetOneBossReport is used by this endpoint only. Its result is serialized unchanged.
            return JsonConvert.SerializeObject(bll.GetOneReport(model));
        }

        /// <summary>
        /// 单位订货报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单位订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfBType(string BelratorValue)
        {
            // The three order reports, by BType, PType and EType, all go through
            // GetBusinessInReport, the same class that handles the download-state update. Each has
            // its own request type and none checks the identifiers.
            GetOrderReportOfBTypeObject model = (GetOrderReportOfBTypeObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetOrderReportOfBTypeObject));
            GetBusinessInReport bll = new GetBusinessInReport();
            return JsonConvert.SerializeObject(bll.GetOrderReportOfBType(model));
        }


        /// <summary>
        /// 商品订货报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfPType(string BelratorValue)
        {
            // This follows the same pass-through shape as GetOrderReportOfBType, with only the
            // request type and the business method differing.
            GetOrderReportOfPTypeObject model = (GetOrderReportOfPTypeObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetOrderReportOfPTypeObject));
            GetBusinessInReport bll = new GetBusinessInReport();
            return JsonConvert.SerializeObject(bll.GetOrderReportOfPType(model));
        }

        /// <summary>
        /// 职员订货报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfEType(string BelratorValue)
        {
            // This follows the same pass-through shape as the other two order reports, ending in
            // GetOrderReportOfEType.
            GetOrderReportOfETypeObject model = (GetOrderReportOfETypeObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetOrderReportOfETypeObject));
            GetBusinessInReport bll = new GetBusinessInReport();
            return JsonConvert.SerializeObject(bll.GetOrderReportOfEType(model));
        }

        /// <summary>
        /// A:数据看板（即时结余类报表：老板关键数据、资金构成分析、库存信息、客户近况）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "A:数据看板（即时结余类报表：老板关键数据、资金构成分析、库存信息、客户近况）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfInstantSumReports(string BelratorValue)
        {
            GetStatsBoardOfInstantSumReportsObject model = (GetStatsBoardOfInstantSumReportsObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfInstantSumReportsObject));
            // Board endpoints reject a missing CompanyCode or SynGuid the same way as
            // GetOneReport, returning the raw code-list string before Belrator_StatsBoardReport is
            // created.
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            // Belrator_StatsBoardReport serves every board method in this region, each through its
            // own method, with a new instance created per call.
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfInstantSumReports(model));
        }

        /// <summary>
        /// B:数据看板（采购关键数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "B:数据看板（采购关键数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBuyReport(string BelratorValue)
        {
            // The buy, buy-trend, sale and sale-trend board methods all deserialize into
            // GetStatsBoardOfBuyReportObject, so any change to that type affects all four
            // requests.
            GetStatsBoardOfBuyReportObject model = (GetStatsBoardOfBuyReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfBuyReportObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfBuyReport(model));
        }

        /// <summary>
        /// C: 数据看板（采购趋势）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "C: 数据看板（采购趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBuyTrendReport(string BelratorValue)
        {
            // This uses the same request type and identifier check as GetStatsBoardOfBuyReport.
            // Only the Belrator_StatsBoardReport method called differs.
            GetStatsBoardOfBuyReportObject model = (GetStatsBoardOfBuyReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfBuyReportObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfBuyTrendReport(model));
        }

        /// <summary>
        /// D:数据看板（销售关键数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "D:数据看板（销售关键数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfSaleReport(string BelratorValue)
        {
            // Sale data is requested with the buy request type, so everything specific to sales
            // happens inside GetStatsBoardOfSaleReport.
            GetStatsBoardOfBuyReportObject model = (GetStatsBoardOfBuyReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfBuyReportObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfSaleReport(model));
        }

        /// <summary>
        /// E：数据看板（销售趋势）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "E：数据看板（销售趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfSaleTrendReport(string BelratorValue)
        {
            // This is the fourth method sharing GetStatsBoardOfBuyReportObject. Its trend logic
            // lives entirely in GetStatsBoardOfSaleTrendReport.
            GetStatsBoardOfBuyReportObject model = (GetStatsBoardOfBuyReportObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfBuyReportObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfSaleTrendReport(model));
        }

        /// <summary>
        /// 数据看板（应收应付合计）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "E：数据看板（销售趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfARAPTotalReport(string BelratorValue)
        {
            // The ARAP totals and the active-customer ranking reuse
            // GetStatsBoardOfInstantSumReportsObject, the request type of the A board, and apply
            // the same identifier check.
            GetStatsBoardOfInstantSumReportsObject model = (GetStatsBoardOfInstantSumReportsObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfInstantSumReportsObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfARAPTotalReport(model));
        }

        /// <summary>
        /// G：数据看板（活跃客户排行：近30天数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "G：数据看板（活跃客户排行：近30天数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBTypeSaleTopReport(string BelratorValue)
        {
            // No date range is computed here. The model is passed on unchanged, so any time window
            // comes from the request or from GetStatsBoardOfBTypeSaleTopReport.
            GetStatsBoardOfInstantSumReportsObject model = (GetStatsBoardOfInstantSumReportsObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(GetStatsBoardOfInstantSumReportsObject));
            if (StringHelp.Instance.IsNull(model.CompanyCode) || StringHelp.Instance.IsNull(model.SynGuid))
            {
                return ManulCode.CodeList(86947);
            }
            Belrator_StatsBoardReport bll = new Belrator_StatsBoardReport();
            return JsonConvert.SerializeObject(bll.GetStatsBoardOfBTypeSaleTopReport(model));
        }
        #endregion
    }
}
