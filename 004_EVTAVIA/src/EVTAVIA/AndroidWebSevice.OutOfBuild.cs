// Out of the build: the web methods of AndroidWebSevice that read hidden strings or values (Utility.NPOIExcelTo.DicTranslation,
// Common.GetConfigInfo().GetConfigValue(number)) or call a business class that does (GetATypeTotalReport), moved here unchanged; see README.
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
        [WebMethod(Description = "现金银行余额报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetATypeTotalReport(string BelratorValue)
        {
            try
            {
                GetATypeTotalReportRootObject model = JsonConvert.DeserializeObject<GetATypeTotalReportRootObject>(BelratorValue);
                if (model.EmployeeName.ToString() != "13800000000")
                {
                    if (model.EmployeeName.ToString() == "13900000000")
                    {
                        return "";
                    }
                }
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
            Model.JsonClass.SubmitUserKaoQin JsonTxt = JsonConvert.DeserializeObject<Model.JsonClass.SubmitUserKaoQin>(BelratorValue);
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
                vaule.IsReminder = int.Parse(da.AddDays(Common.GetConfigInfo().GetConfigValue(1)).ToString("yyyyMMdd"));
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
    }
}
