/*
 * Exposes the mobile client's web methods for reverse geocoding, a test echo, a client version
 * check and customer-visit data. Apart from the two plain-string methods, each method takes one
 * JSON string, BelratorValue, and turns it into a typed request with
 * DecodeJson.DecodeBelratorValue. Most then compare its LoginToken with
 * CommonConfigBLL.loginTokenErrCode before calling a business object. That object's result goes
 * back as a JSON string from JsonConvert. Caught exceptions are logged through Common.SystemLogAdd
 * and answered with a fixed failure string, so callers get a string reply rather than a fault.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Net;
using System.Xml;
using System.IO;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;  //插入数据库数据sqlBulkCopy用
using System.Web.Script.Serialization;  //对Json对象格式做定义
using System.Web.Script.Services;
using Newtonsoft.Json;
using BLL.Interface;
using Model;
using System.Web.Security;
using static Model.JsonClass;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 根据经纬度获取地址
        /// <summary>
        /// 根据经纬度获取地址，调用地图API
        /// </summary>
        /// <param name="lng"></param>
        /// <param name="lat"></param>
        /// <returns></returns>
        [WebMethod(Description = "测试--根据经纬度获取地址")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetAddress(string lng, string lat)
        {
            try
            {
                // String.Join below adds no separator, so the URL is these five pieces glued
                // together in exactly this order: "output=xml", then lat, then "location=", then
                // lng, then the radius and pois suffix.
                string[] mapKeys = new string[5];
                mapKeys[0] = "output=xml";
                mapKeys[1] = lat;
                mapKeys[2] = "location=";
                mapKeys[3] = lng;
                mapKeys[4] = "&radius=500&pois=0"; //0：不返回返回周边poi数据
                string mapUrl = String.Join("", mapKeys);  //拼接URL
                WebRequest wReq = WebRequest.Create(mapUrl);
                wReq.Method = "POST";
                WebResponse wResp;
                // The request body is the XML text of a freshly created document with nothing
                // loaded into it, encoded with the server's default code page.
                XmlDocument xDoc = new XmlDocument();
                string sPost = xDoc.OuterXml;
                byte[] buf = System.Text.Encoding.Default.GetBytes(sPost);
                Stream postData = wReq.GetRequestStream();
                postData.Write(buf, 0, buf.Length);
                postData.Close();
                // The request stream is written and closed before GetResponse is called, so the
                // POST is complete when the reply is read.
                wResp = wReq.GetResponse();
                postData = wResp.GetResponseStream();
                StreamReader sR = new StreamReader(postData, System.Text.Encoding.GetEncoding("utf-8"));
                string stRet = sR.ReadToEnd();
                XmlDocument xDocRet = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // reply text refers to.
                xDocRet.XmlResolver = null;
                xDocRet.LoadXml(stRet);
                // If the reply has no ResultSet/result node, SelectSingleNode gives null and
                // reading InnerText throws; the catch below then returns the exception message
                // instead of a parse result.
                string mapCode = xDocRet.DocumentElement.SelectSingleNode("ResultSet/result").InnerText;
                // A result of "1" counts as success; any other value returns the parse-failure
                // text.
                if ("1" == mapCode)
                {
                    // Only the first poi node's text is returned, even when several come back.
                    XmlNodeList nodes = xDocRet.DocumentElement.SelectNodes("ResultSet/poi");
                    if (nodes.Count > 0)
                    {
                        return nodes[0].InnerText;
                    }
                    return "暂未查询到具体地址";
                }
                return "地址解析失败";
            }
            catch (Exception e)
            {
                // The error is logged under the method name and swallowed, so the caller always
                // gets a string.
                Common.SystemLogAdd(Common.creOSMErrorLog("GetAddress", e));
                return "获取地址异常";
            }
        }
        #endregion

        #region 测试
        /// <summary>
        /// 测试方法
        /// </summary>
        /// <param name="aa"></param>
        /// <returns></returns>
        [WebMethod(Description = "测试")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string BuildText(string aa)
        {
            return "测试数据：" + aa + "。";
        }
        #endregion

        /// <summary>
        /// 检测时间:客户端与服务器比较差值
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string TestVersion(string BelratorValue)
        {
            try
            {
                // The token check comes before any lookup; a matching error token returns a
                // failure reply carrying errCode999 and "Login", so the client can tell a login
                // problem from other failures.
                TestVersionOfETypeObject objRequest = (TestVersionOfETypeObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(TestVersionOfETypeObject));
                if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken)
                {
                    return Common.retBackRequireMessageBr(false, CommonConfigBLL.errCode999, "Login", "", "");
                }
                TestVersion vmn = new TestVersion();
                // The version data for the client's SysType is serialized first and then passed as
                // the last argument of the success wrapper, so the reply nests JSON inside JSON.
                return Common.retBackRequireMessageBr(true, "", "", "", JsonConvert.SerializeObject(vmn.Get(objRequest.adt.SysType))
                );
            }
            catch (Exception e)
            {
                Common.SystemLogAdd(Common.creOSMErrorLog("TestVersion--", e));
                // On an exception the reply is the same wrapper with the success flag false and
                // every other field empty.
                return Common.retBackRequireMessageBr(false, "", "", "", "");
            }
        }

        #region 拜访：业务员客户拜访数据（7.8调整）（客户拜访功能）
        /// <summary>
        /// 拜访：业务员客户拜访数据（7.8调整）（客户拜访功能）
        /// </summary>
        /// <param name="BelratorValue">ProcessId（流程编号）lxr(当前登录人R的编号)</param>
        /// <returns></returns>
        [WebMethod(Description = "拜访：业务员客户拜访数据（7.8调整）（客户拜访功能）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetEmpVisitData(string BelratorValue)
        {
            // Decoding runs outside the try, so a malformed BelratorValue is not logged here. No
            // login-token comparison is made before the visit list is built.
            GetEmpVisitDataRootObject objRequest = (GetEmpVisitDataRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(GetEmpVisitDataRootObject));
            try
            {
                Belrator_EmBaiCusPlann bll = new Belrator_EmBaiCusPlann();
                return JsonConvert.SerializeObject(bll.GetEmpVisitList(objRequest));
            }
            catch (Exception e)
            {
                Common.SystemLogAdd(Common.creOSMErrorLog("GetEmpVisitData", e));
                return CommonConfigBLL.faultMessage;
            }
        }
        #endregion

        #region 拜访详情---基本信息
        /// <summary>
        /// 拜访详情---基本信息
        /// </summary>
        /// <param name="BelratorValue">lxr当前登录人编号</param>
        /// <returns></returns>
        [WebMethod(Description = "拜访详情---基本信息")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitPlanCusInfo(string BelratorValue)
        {
            // The request is decoded before the try block, so a decoding exception is not caught
            // or logged by this method.
            BaiFangRootObject objRequest = (BaiFangRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(BaiFangRootObject));
            // A rejected token gets the same faultMessage as a caught exception, so the client
            // sees no difference between the two cases.
            if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken) return CommonConfigBLL.faultMessage;
            try
            {
                Belrator_EmBaiCusPlann bll = new Belrator_EmBaiCusPlann();
                // The customer's basic info is looked up from the logged-in user (LXR), the
                // customer ID and BP_VI_ID taken from AddEntity.
                return JsonConvert.SerializeObject(bll.VisitPlanCusInfo(objRequest.LXR, objRequest.AddEntity.CusID, objRequest.AddEntity.BP_VI_ID));
            }
            catch (Exception e)
            {
                Common.SystemLogAdd(Common.creOSMErrorLog("VisitPlanCusInfo", e));
                return CommonConfigBLL.faultMessage;
            }
        }
        #endregion

        #region 拜访详情---业务动态
        /// <summary>
        /// 拜访详情---业务动态
        /// </summary>
        /// <param name="BelratorValue">lxr当前登录人编号</param>
        /// <returns></returns>
        [WebMethod(Description = "拜访详情---业务动态")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitPlanSaleReport(string BelratorValue)
        {
            BaiFangRootObject objRequest = (BaiFangRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(BaiFangRootObject));
            if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken) { return CommonConfigBLL.faultMessage; }
            try
            {
                Belrator_EmBaiCusPlann bll = new Belrator_EmBaiCusPlann();
                // Uses the same lookup keys as VisitPlanCusInfo, plus the report date and SDC_ID
                // from AddEntity.
                return JsonConvert.SerializeObject(bll.VisitPlanSaleReport(objRequest.LXR, objRequest.AddEntity.CusID, objRequest.AddEntity.BP_VI_ID, objRequest.AddEntity.DateTime, objRequest.AddEntity.SDC_ID));
            }
            catch (Exception e)
            {
                Common.SystemLogAdd(Common.creOSMErrorLog("VisitPlanSaleReport", e));
                return CommonConfigBLL.faultMessage;
            }
        }
        #endregion

        #region 拜访详情---拜访计划数据
        /// <summary>
        /// 拜访详情---拜访计划数据
        /// </summary>
        /// <param name="BelratorValue">lxr当前登录人编号</param>
        /// <returns></returns>
        [WebMethod(Description = "拜访详情---拜访计划数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitPlanData(string BelratorValue)
        {
            BaiFangRootObject objRequest = (BaiFangRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(BaiFangRootObject));
            if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken)
            {
                return CommonConfigBLL.faultMessage;
            }
            else
            {
                try
                {
                    Belrator_EmBaiCusPlann bll = new Belrator_EmBaiCusPlann();
                    // WF_STATUS from the request is passed on with the user, customer and BP_VI_ID
                    // keys to pick the plan data.
                    return JsonConvert.SerializeObject(bll.VisitPlanData(objRequest.LXR, objRequest.AddEntity.CusID, objRequest.AddEntity.BP_VI_ID, objRequest.AddEntity.WF_STATUS));
                }
                catch (Exception e)
                {
                    Common.SystemLogAdd(Common.creOSMErrorLog("VisitPlanData", e));
                    return CommonConfigBLL.faultMessage;
                }
            }
        }
        #endregion

        #region 获取当前操作员今日需拜访的客户列表
        /// <summary>
        /// 获取当前操作员今日需拜访的客户列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取当前操作员今日需拜访的客户列表 ")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeVisitList(string BelratorValue)
        {
            // Unlike the visit-detail methods, a rejected token here returns an empty string
            // instead of faultMessage.
            GetBTypeVisitListRootObject objRequest = (GetBTypeVisitListRootObject)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(GetBTypeVisitListRootObject));
            if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken)
            {
                return "";
            }
            else
            {
                // There is no try/catch, so any exception from decoding or the query goes to the
                // web service runtime instead of the system log.
                Belrator_CustomerDal bll = new Belrator_CustomerDal();
                // PageIndex and PageSize come from TabInfo; the name, province, city, phase and
                // street_id filters come from AddEntity and are passed through unchanged.
                return JsonConvert.SerializeObject(bll.GetCustomerList(objRequest.LXR, objRequest.TabInfo.PageIndex, objRequest.TabInfo.PageSize, objRequest.AddEntity.cus_name, objRequest.AddEntity.Province, objRequest.AddEntity.City, objRequest.AddEntity.phase, objRequest.AddEntity.street_id));
            }
        }
        #endregion

        #region 无法拜访签到接口（跳店）
        /// <summary>
        ///无法拜访签到接口（跳店） 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "无法拜访签到接口（跳店）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitNotSign(string BelratorValue)
        {
            // As in GetBTypeVisitList, a rejected token returns an empty string and nothing here
            // catches exceptions.
            VisitNotSign objRequest = (VisitNotSign)DecodeJson.DecodeBelratorValue(BelratorValue, typeof(VisitNotSign));
            if (CommonConfigBLL.loginTokenErrCode == objRequest.LoginToken)
            {
                return "";
            }
            else
            {
                Belrator_CustomerDal bll = new Belrator_CustomerDal();
                // The whole decoded request, not selected fields, goes to VisitNotSign on the
                // customer data object, and its result is serialized as the reply.
                return JsonConvert.SerializeObject(bll.VisitNotSign(objRequest));
            }
        }
        #endregion
    }
}
