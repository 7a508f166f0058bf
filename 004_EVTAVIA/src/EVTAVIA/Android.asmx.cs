/*
 * Exposes an ASMX web service for an Android client in which every method takes one JSON string,
 * BelratorValue, and turns it into a typed request with JsonCommon.GetModel. Most methods then
 * hand that request to a business-layer object created for the call and wrap the result with
 * JsonCommon.GetJson. Login, GetCostReport, Pigeon, LogUpdatePwd and MyCustomerNetwork first pass
 * the request's Mac and Lic to JsonCommon.VerificationRoot and stop early when it returns true. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using static Model.JsonClass;
using System.Net.Sockets;
using BLL.Interface;
using Model;

namespace EVTAVIA
{
    /// <summary>
    /// Android 的摘要说明
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    // 若要允许使用 ASP.NET AJAX 从脚本中调用此 Web 服务，请取消对下行的注释。 
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        #region 考勤审批单相关接口


        /// <summary>
        /// 提交考勤审批单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "提交考勤审批单接口")]
        public string SubmitUserKaoQinAuditBill(string BelratorValue)
        {
            // The attendance approval endpoints have no try/catch and no VerificationRoot check,
            // so a parse or business-layer exception leaves the method unhandled and the ASMX
            // runtime reports it instead of a JSON body.
            SubmitUserKaoQinAuditBillObject objmodel = Model.JsonCommon.GetModel<SubmitUserKaoQinAuditBillObject>(BelratorValue);
            // A new Belrator_UserKaoQin is built on every request, so nothing is shared between
            // calls or threads through this field-less service.
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            // The business layer returns a string, which GetJson wraps for the client instead of
            // returning it raw.
            string returnValue = bll.SubmitUserKaoQinAuditBill(objmodel);
            return JsonCommon.GetJson(returnValue);
        }


        /// <summary>
        /// 获取考勤审批单接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "获取考勤审批单列表接口")]
        public string GetUserKaoQinAuditBillList(string BelratorValue)
        {
            // Same parse, call and wrap steps as submission, using the list request type.
            GetUserKaoQinAuditBillListObject objmodel = Model.JsonCommon.GetModel<GetUserKaoQinAuditBillListObject>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            string returnValue = bll.GetUserKaoQinAuditBillList(objmodel);
            return JsonCommon.GetJson(returnValue);
        }

        /// <summary>
        /// 提交审核考勤审批单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "提交审核考勤审批单")]
        public string SubmitAuditUserKaoQinAuditBill(string BelratorValue)
        {
            // The audit submission follows the same three steps with its own request type,
            // SubmitAuditUserKaoQinAuditBillObject.
            SubmitAuditUserKaoQinAuditBillObject objmodel = Model.JsonCommon.GetModel<SubmitAuditUserKaoQinAuditBillObject>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            string returnValue = bll.SubmitAuditUserKaoQinAuditBill(objmodel);
            return JsonCommon.GetJson(returnValue);
        }

        /// <summary>
        /// 获取考勤审批单图片列表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "获取考勤审批单图片列表接口")]
        public string GetUserKaoQinAuditBillImage(string BelratorValue)
        {
            // GetUserKaoQinAuditBillImageObject is the request type here and in the next two
            // methods, so all three accept the same JSON shape.
            GetUserKaoQinAuditBillImageObject objmodel = Model.JsonCommon.GetModel<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            string returnValue = bll.GetUserKaoQinAuditBillImage(objmodel);
            return JsonCommon.GetJson(returnValue);
        }


        /// <summary>
        /// 获取考勤审批单审核明细接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "获取考勤审批单审核明细接口")]
        public string GetUserKaoQinAuditBillAuditDetail(string BelratorValue)
        {
            // Reuses the image request type, so a client sends the same fields to get audit
            // details as to get images.
            GetUserKaoQinAuditBillImageObject objmodel = Model.JsonCommon.GetModel<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            string returnValue = bll.GetUserKaoQinAuditBillAuditDetail(objmodel);
            return JsonCommon.GetJson(returnValue);
        }

        /// <summary>
        /// 提交撤销考勤审批单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "提交撤销考勤审批单")]
        public string SubmitRepealUserKaoQinAuditBill(string BelratorValue)
        {
            // Repeal also parses into GetUserKaoQinAuditBillImageObject; the business method, not
            // the request type, decides what happens.
            GetUserKaoQinAuditBillImageObject objmodel = Model.JsonCommon.GetModel<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            Belrator_UserKaoQin bll = new Belrator_UserKaoQin();
            string returnValue = bll.SubmitRepealUserKaoQinAuditBill(objmodel);
            return JsonCommon.GetJson(returnValue);
        }
        #endregion

        /// <summary>
        /// 在线验证
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "登录--在线验证")]
        public string Login(string BelratorValue)
        {
            try
            {
                // Exceptions from parsing, verification or the login call are all caught below.
                LoginRootObject model = Model.JsonCommon.GetModel<LoginRootObject>(BelratorValue);
                // A true result from VerificationRoot refuses the request, and the client gets
                // CacheUserInfoError without any login attempt.
                if (JsonCommon.VerificationRoot(model.Mac, model.Lic))
                {
                    return JsonCommon.GetJson(Model.ErrorLog.CacheUserInfoError);//未找到对应的授权信息，请联系系统管理员
                }

                //更新用户信息
                LoginIF iBll = new LoginIF();
                // DatabaseApp chooses which database the user code and password are checked
                // against.
                bool returnValue = iBll.GetLogin(model.DatabaseApp, model.UserCode, model.PassWord);

                // The reply always carries APIErrorCodeOne and the success message; the outcome is
                // only in the data value, "True" or "False" from bool.ToString(), so clients must
                // read that field.
                return JsonCommon.GetJson(ErrorLog.APIErrorCodeOne, returnValue.ToString(), "在线验证成功");
            }
            catch (Exception ex)
            {
                // A failed call is logged and answered with the same CacheUserInfoError as a
                // refused license, so the client cannot tell the two apart.
                ErrorLog.AddNetErrorLog(ex);
                return JsonCommon.GetJson(Model.ErrorLog.CacheUserInfoError);
            }
        }

        /// <summary>
        /// 费用报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "费用报表")]
        public string GetCostReport(string BelratorValue)
        {
            try
            {
                // GetCostReport follows the Login pattern: parse, verify Mac and Lic, then call
                // the business layer.
                GetCostReportRootObject model = Model.JsonCommon.GetModel<GetCostReportRootObject>(BelratorValue);
                if (JsonCommon.VerificationRoot(model.Mac, model.Lic))
                {
                    return JsonCommon.GetJson(Model.ErrorLog.CacheUserInfoError);//未找到对应的授权信息，请联系系统管理员
                }

                GetCostReport bll = new GetCostReport();
                // The report result is wrapped by GetJson, so a successful call returns JSON.
                return JsonCommon.GetJson(bll.GetCostReport(model));
            }
            catch (Exception ex)
            {
                Model.ErrorLog.AddNetErrorLog(ex);
                // On an exception the client gets an empty string rather than a JSON error object,
                // after the error is logged.
                return "";
            }
        }

        /// <summary>
        /// 推送设备绑定
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "推送设备绑定")]
        public string Pigeon(string BelratorValue)
        {
            // Pigeon has no try/catch, so a parse or database exception is not logged through
            // ErrorLog.
            PigeonRootObject model = Model.JsonCommon.GetModel<PigeonRootObject>(BelratorValue);
            bool returnValue = false;
            if (JsonCommon.VerificationRoot(model.Mac, model.Lic))
            {
                // Refusal looks the same as in Login, so clients can share handling of
                // CacheUserInfoError.
                return JsonCommon.GetJson(Model.ErrorLog.CacheUserInfoError);//未找到对应的授权信息，请联系系统管理员
            }
            else
            {
                //推送设备绑定
                Model.Pigeon pMd = new Model.Pigeon();
                // The Model.Pigeon record is filled from the request before the binding is saved.
                pMd.UserCode = model.UserCode;
                pMd.DBString = model.DatabaseApp;
                // The device identifier stored as Equipment is the same Mac value that was just
                // passed to VerificationRoot.
                pMd.Equipment = model.Mac;
                pMd.PhoneType = model.PhoneType;
                pMd.RegistrationId = model.RegistrationId;
                // PigeonType is stored as text through ToString().
                pMd.Type = model.PigeonType.ToString();
                BLL.Interface.Pigeon PigeonBLL = new BLL.Interface.Pigeon();

                // Exists decides between Update and AddPigeon, so repeated binding calls for the
                // same record update it instead of adding a second one.
                if (PigeonBLL.Exists(model.DatabaseApp, pMd))
                {
                    returnValue = PigeonBLL.Update(model.DatabaseApp, pMd);
                }
                else
                {
                    returnValue = PigeonBLL.AddPigeon(model.DatabaseApp, pMd);
                }

                // As in Login, success code and message are fixed; returnValue carries whether
                // Update or AddPigeon succeeded.
                return JsonCommon.GetJson(ErrorLog.APIErrorCodeOne, returnValue.ToString(), "推送设备绑定成功");
            }
        }

        /// <summary>
        /// 新增商品信息
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), System.Web.Services.WebMethod(Description = "新增商品信息")]
        public string AddPTypeInfo(string BelratorValue)
        {
            try
            {
                // AddPTypeInfo does no VerificationRoot check.
                PTypeRootObject model = Model.JsonCommon.GetModel<PTypeRootObject>(BelratorValue);
                TestZT bll = new TestZT();
                // The value from getXls for this DatabaseApp is passed with the request to
                // PtypeHandle, so it must be fetched first.
                string Xls = bll.getXls(model.DatabaseApp);
                InsertPtype PtypeBll = new InsertPtype();
                return JsonCommon.GetJson(PtypeBll.PtypeHandle(Xls, model));
            }
            catch (Exception ex)
            {
                ErrorLog.AddNetErrorLog(ex);
                // Exceptions are logged and answered with an empty string.
                return "";
            }
        }

        /// <summary>
        /// 销售排行榜
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "销售排行榜")]
        public string GetSaleTopDataList(string BelratorValue)
        {
            try
            {
                // The sales ranking request goes to GetSaleInfo without a VerificationRoot check,
                // and an exception yields an empty string.
                GetSaleTopDataListRootObject model = Model.JsonCommon.GetModel<GetSaleTopDataListRootObject>(BelratorValue);
                GetSaleInfo bll = new GetSaleInfo();
                return JsonCommon.GetJson(bll.GetSaleTopDataList(model));
            }
            catch (Exception ex)
            {
                ErrorLog.AddNetErrorLog(ex);
                return "";
            }
        }


        /// <summary>
        /// Changing a password checks the current password and sets the new one through
        /// LoginIF.UpdatePassword.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "修改密码")]
        public string LogUpdatePwd(string BelratorValue)
        {
            try
            {
                LogUpdatePwdRootObject model = Model.JsonCommon.GetModel<LogUpdatePwdRootObject>(BelratorValue);
                if (JsonCommon.VerificationRoot(model.Mac, model.Lic))
                {
                    return JsonCommon.GetJson(Model.ErrorLog.CacheUserInfoError);//未找到对应的授权信息，请联系系统管理员
                }

                //更新用户信息
                LoginIF iBll = new LoginIF();
                // The old and new passwords and the user code are sent to the database chosen by
                // DatabaseApp.
                string returnValue = iBll.UpdatePassword(model.DatabaseApp, model.UserCode, model.PassWord, model.NewPassWord);

                // The business-layer string goes back as it is, without the GetJson wrapping used
                // by the other endpoints.
                return returnValue;
            }
            catch (Exception ex)
            {
                ErrorLog.AddNetErrorLog(ex);
                return "";
            }
        }

        /// <summary>
        /// 我的客户网
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json), WebMethod(Description = "我的客户网")]
        public bool MyCustomerNetwork(string BelratorValue)
        {
            // MyCustomerNetwork returns a bool, not JSON; false covers a refused license, a failed
            // insert and any exception.
            bool returnValue = false;
            try
            {
                MyCustomerNetworkRootObject model = Model.JsonCommon.GetModel<MyCustomerNetworkRootObject>(BelratorValue);
                if (JsonCommon.VerificationRoot(model.Mac, model.Lic))
                {
                    return false;
                }

                // The request's fields are copied onto a Model.MyCustomerNetwork before it is
                // inserted.
                Model.MyCustomerNetwork modelMyCustomer = new Model.MyCustomerNetwork();
                MyCustomerNetworkBLL bllMyCustomer = new MyCustomerNetworkBLL();
                modelMyCustomer.UserCode = model.UserCode;
                modelMyCustomer.DBString = model.DatabaseApp;
                modelMyCustomer.Lat = model.Lat;
                modelMyCustomer.Lng = model.Lng;
                modelMyCustomer.SName = model.SName;
                modelMyCustomer.SBrand = model.SBrand;
                modelMyCustomer.SCode = model.SCode;
                modelMyCustomer.SDescribe = model.SDescribe;
                modelMyCustomer.SIDCard = model.SIDCard;
                modelMyCustomer.SPhone = model.SPhone;
                modelMyCustomer.SStanding = model.SStanding;
                // SStandingID is always "-1" for records added here, whatever the request holds.
                modelMyCustomer.SStandingID = "-1";
                modelMyCustomer.SAddress = model.SName;

                // Add's integer result counts as success only when it is greater than zero, so 0
                // or a negative value gives false.
                returnValue = bllMyCustomer.Add(model.DatabaseApp, modelMyCustomer) > 0 ? true : false;
                return returnValue;
            }
            catch (Exception ex)
            {
                ErrorLog.AddNetErrorLog(ex);
                // returnValue is still false on this path, because the only assignment is the one
                // that returns straight away.
                return returnValue;
            }
        }

    }
}
