/*
 * Serves the mobile app's report, attendance, bill-query, visit, location-tracking, help-text and
 * customer-lending requests as ASMX web methods. Every method follows the same three steps. First,
 * Maticsoft.Json.GetJsonClass turns the BelratorValue string into the request class named by the
 * typeof argument, and the result is cast to that class. Second, a new BLL.Interface object is
 * constructed just for that call. Third, its result goes through
 * Maticsoft.Json.SendManyJsonToClient to become the returned string. The class declares no fields
 * here, so calls share no state in this code and need no particular order.
 */
using System;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;

using Model;
using BLL;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {


        #region 7.5收款日报表

        #region 7.5.1收款日报汇总表
        /// <summary>
        /// 7.5 收款日报汇总表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "7.5 收款日报汇总表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCollectionTotalSumReport(string BelratorValue)
        {
            // ASP.NET AJAX binds parameters by name, so the JSON body must use the key
            // BelratorValue. Renaming the parameter on any method here breaks every caller of that
            // method. The typeof argument and the cast name the same class; if they drift apart,
            // the cast throws InvalidCastException at runtime.
            Model.JsonClass.GetCollectionTotalSumReportObj Wool = (Model.JsonClass.GetCollectionTotalSumReportObj)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetCollectionTotalSumReportObj));
            // A new GetDaySaleList is built on every request and dropped when the method returns,
            // so the business object lives for one call only.
            BLL.Interface.GetDaySaleList GetList = new BLL.Interface.GetDaySaleList();
            // The BLL result goes straight to SendManyJsonToClient. When the method is called with
            // a JSON POST, ResponseFormat.Json makes ASP.NET serialize the returned string again
            // as a JSON string value, so a client has to parse the inner text a second time.
            // Nothing here catches exceptions: a failure in parsing or in the BLL reaches the
            // ASP.NET handler, which sends an error response instead of this string.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetCollectionTotalSumReport(Wool));
        }
        #endregion

        #region 7.5.2收款日报职员明细表
        /// <summary>
        /// 7.5 收款日报职员明细表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "7.5 收款日报职员明细表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCollectionTotalDetailReport(string BelratorValue)
        {
            // The detail report parses the same request class as the summary report,
            // GetCollectionTotalSumReportObj, so both endpoints accept the same JSON. A change to
            // that class changes both contracts. An explicit reference cast of null succeeds, so
            // if GetJsonClass yields null, the BLL method receives null; this method does not
            // check for it.
            Model.JsonClass.GetCollectionTotalSumReportObj Wool = (Model.JsonClass.GetCollectionTotalSumReportObj)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetCollectionTotalSumReportObj));
            // This is the same GetDaySaleList type the summary uses, created fresh for this call.
            BLL.Interface.GetDaySaleList GetList = new BLL.Interface.GetDaySaleList();
            // This differs from GetCollectionTotalSumReport only in the GetDaySaleList method
            // called, which per the description returns the per-employee detail rather than the
            // summary.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetCollectionTotalDetailReport(Wool));
        }
        #endregion
        #endregion



        /// <summary>
        /// 提交工作任务跳过原因数据接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交工作任务跳过原因数据接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitWorkBenchUnfinishedReason(string BelratorValue)
        {
            // The request is parsed into SubmitWorkBenchUnfinishedReasonObject before any business
            // logic runs. This method adds no checks of its own between parsing and submitting.
            Model.JsonClass.SubmitWorkBenchUnfinishedReasonObject Wool = (Model.JsonClass.SubmitWorkBenchUnfinishedReasonObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.SubmitWorkBenchUnfinishedReasonObject));
            // AddBtypeBLL handles this submission and also GetBTypeLendPTypeReport near the end of
            // the class. Changes to that business class therefore affect both endpoints.
            BLL.Interface.AddBtypeBLL getjson = new BLL.Interface.AddBtypeBLL();
            // Whatever SubmitWorkBenchUnfinishedReason returns is serialized unchanged. Any
            // success or failure indicator the client sees comes from that result, not from this
            // method.
            return Maticsoft.Json.SendManyJsonToClient(getjson.SubmitWorkBenchUnfinishedReason(Wool) );
        }


        /// <summary>
        /// 销售出库低于最低售价在线校验密码
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "销售出库低于最低售价在线校验密码")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SaleBillBelowMinSalePriceOfPassword(string BelratorValue)
        {
            // According to its description, this endpoint checks a password online when a
            // sales-out bill is priced below the minimum sale price. Neither the price comparison
            // nor the password check happens here; the parsed model is passed on whole.
            Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel br = (Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel));
            // BaseInterfaceBLL is used only by this method among those in this class.
            BLL.Interface.BaseInterfaceBLL GetList = new BLL.Interface.BaseInterfaceBLL();
            // The outcome of the password check reaches the client only through the serialized BLL
            // result; this method adds nothing to it.
            return Maticsoft.Json.SendManyJsonToClient(GetList.SaleBillBelowMinSalePriceOfPassword(br));
        }



        #region 7.8 考勤审批



        #region 7.8.1 获取考勤组列表
        /// <summary>
        /// 获取考勤组列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤组列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceTeamList(string BelratorValue)
        {
            // GetAttendanceTeamListModel is the request shape for the attendance-group list. No
            // validation sits between the cast and the BLL call, so whatever the parsed fields
            // hold goes straight into Belrator_UserKaoQin.
            Model.JsonClass.GetAttendanceTeamListModel getModel = (Model.JsonClass.GetAttendanceTeamListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetAttendanceTeamListModel));
            // Six attendance and expense endpoints in this region each create their own
            // Belrator_UserKaoQin, so a change to its constructor affects all of them.
            BLL.Interface.Belrator_UserKaoQin getjson = new BLL.Interface.Belrator_UserKaoQin();
            // The group list is returned exactly as SendManyJsonToClient serializes it.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetAttendanceTeamList(getModel));
        }
        #endregion

        #region 7.8.1 获取考勤组设置及时段列表
        /// <summary>
        /// 获取考勤组设置及时段列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤组设置及时段列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceTeamSetAndTimeList(string BelratorValue)
        {
            // This uses a different request class from GetAttendanceTeamList, even though the BLL
            // class is the same. The client therefore sends a different JSON shape to get the
            // group settings and time-slot list.
            Model.JsonClass.GetAttendanceTeamSetAndTimeListModel getModel = (Model.JsonClass.GetAttendanceTeamSetAndTimeListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetAttendanceTeamSetAndTimeListModel));
            BLL.Interface.Belrator_UserKaoQin getjson = new BLL.Interface.Belrator_UserKaoQin();
            // Settings and time slots come back in one response from
            // GetAttendanceTeamSetAndTimeList.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetAttendanceTeamSetAndTimeList(getModel));
        }
        #endregion



        #region 获取考勤审核交通工具列表
        /// <summary>
        /// 获取考勤审核交通工具列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤审核交通工具列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceAuditVehicleList(string BelratorValue)
        {
            // The local variable repeats its type's name. It holds only the parsed request, and
            // the next variable holds the Belrator_UserKaoQin instance.
            Model.JsonClass.GetAttendanceAuditVehicleListModel GetAttendanceAuditVehicleListModel = (Model.JsonClass.GetAttendanceAuditVehicleListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetAttendanceAuditVehicleListModel));
            BLL.Interface.Belrator_UserKaoQin GetAttendanceAuditVehicleListjson = new BLL.Interface.Belrator_UserKaoQin();
            // The vehicle list used in attendance approval comes from the same business class as
            // the other attendance lookups in this region.
            return Maticsoft.Json.SendManyJsonToClient(GetAttendanceAuditVehicleListjson.GetAttendanceAuditVehicleList(GetAttendanceAuditVehicleListModel));
        }
        #endregion




        #region 获取费用类型列表
        /// <summary>
        /// 获取费用类型列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取费用类型列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyTypeList(string BelratorValue)
        {
            // The expense-type list takes its own request class, GetMoneyTypeListModel, and is
            // still served by Belrator_UserKaoQin rather than a separate expense class.
            Model.JsonClass.GetMoneyTypeListModel getModel = (Model.JsonClass.GetMoneyTypeListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetMoneyTypeListModel));
            BLL.Interface.Belrator_UserKaoQin getjson = new BLL.Interface.Belrator_UserKaoQin();
            // The expense types are returned exactly as the BLL produces them.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetMoneyTypeList(getModel));
        }
        #endregion

        #region 获取费用类型审核人列表
        /// <summary>
        /// 获取费用类型审核人列表 已废弃
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取费用类型审核人列表 已废弃")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyTypeAuditUserList(string BelratorValue)
        {
            // The Description text shown on the .asmx help page marks this method 已废弃. It is still
            // a public WebMethod, though, so removing it changes the service contract for any
            // client that still calls it.
            Model.JsonClass.GetMoneyTypeAuditUserListModel GetMoneyTypeAuditUserListModel = (Model.JsonClass.GetMoneyTypeAuditUserListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetMoneyTypeAuditUserListModel));
            BLL.Interface.Belrator_UserKaoQin GetMoneyTypeAuditUserListjson = new BLL.Interface.Belrator_UserKaoQin();
            // Even though it is marked deprecated, it still calls GetMoneyTypeAuditUserList on
            // Belrator_UserKaoQin, so that BLL method stays in use while this endpoint exists.
            return Maticsoft.Json.SendManyJsonToClient(GetMoneyTypeAuditUserListjson.GetMoneyTypeAuditUserList(GetMoneyTypeAuditUserListModel));
        }
        #endregion


        #region 获取考勤审核类型列表
        /// <summary>
        /// 获取考勤审核类型列表（请假、出差、公事外出、加班申请、活动审批）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤审核类型列表（请假、出差、公事外出、加班申请、活动审批）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceAuditTypeList(string BelratorValue)
        {
            // Per its summary, the returned approval types are leave, business trip, official
            // outing, overtime request and activity approval. The list itself comes from the BLL;
            // nothing here fixes or filters those five types.
            Model.JsonClass.GetAttendanceAuditTypeListModel GetAttendanceAuditTypeListModel = (Model.JsonClass.GetAttendanceAuditTypeListModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetAttendanceAuditTypeListModel));
            BLL.Interface.Belrator_UserKaoQin GetAttendanceAuditTypeListjson = new BLL.Interface.Belrator_UserKaoQin();
            // The type list is serialized unchanged.
            return Maticsoft.Json.SendManyJsonToClient(GetAttendanceAuditTypeListjson.GetAttendanceAuditTypeList(GetAttendanceAuditTypeListModel));
        }
        #endregion


        #region 获取考勤审核类型审批人设置
        /// <summary>
        /// 获取考勤审核类型审批人设置 已废弃
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤审核类型审批人设置 已废弃")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceAuditTypeSet(string BelratorValue)
        {
            // This method is also marked 已废弃 in its Description but remains published. It parses
            // GetAttendanceAuditTypeSetModel and calls the matching Belrator_UserKaoQin method
            // like the live endpoints do.
            Model.JsonClass.GetAttendanceAuditTypeSetModel GetAttendanceAuditTypeSetModel = (Model.JsonClass.GetAttendanceAuditTypeSetModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetAttendanceAuditTypeSetModel));
            BLL.Interface.Belrator_UserKaoQin GetAttendanceAuditTypeSetjson = new BLL.Interface.Belrator_UserKaoQin();
            // The approver settings are returned through the same serializer as every other method
            // here.
            return Maticsoft.Json.SendManyJsonToClient(GetAttendanceAuditTypeSetjson.GetAttendanceAuditTypeSet(GetAttendanceAuditTypeSetModel));
        }
        #endregion

        #endregion



        #region 7.5 业务客户配置必填查询接口
        /// <summary>
        /// 7.5 获取后台新增修改客户配置
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取后台新增修改客户配置")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeHideConfigDetail(string BelratorValue)
        {
            // The local is named UpdateWltDatabase, like the BLL class on the next line, but it
            // holds only the parsed GetBTypeHideConfigDetailModel request. The namespace-qualified
            // new expression on the next line names the class, not this variable.
            Model.JsonClass.GetBTypeHideConfigDetailModel UpdateWltDatabase = (Model.JsonClass.GetBTypeHideConfigDetailModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBTypeHideConfigDetailModel));
            // The customer add/edit configuration lookup is served by UpdateWltDatabase rather
            // than by a customer-specific class.
            BLL.Interface.UpdateWltDatabase GetList = new BLL.Interface.UpdateWltDatabase();
            // The configuration detail comes back as serialized by SendManyJsonToClient.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetBTypeHideConfigDetail(UpdateWltDatabase));
        }
        #endregion

        #region 7.5会员卡
        #endregion
        #region 7.5单据查询第二部分:单据表头接口（订单、草稿、历程、报价、审核）
        /// <summary>
        /// 单据查询第二部分:单据表头接口（订单、草稿、历程、报价、审核）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据查询第二部分:单据表头接口（订单、草稿、历程、报价、审核）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillReportOfBillHead(string BelratorValue)
        {
            // This is the bill header query, covering orders, drafts, history, quotations and
            // approvals per its description. It pairs with GetBillReportOfBillBody below, which
            // uses the same GetBusinessInReport class for the body lines but takes a different
            // request class.
            Model.JsonClass.GetBillReportOfBillHeadObject WoolJson = (Model.JsonClass.GetBillReportOfBillHeadObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBillReportOfBillHeadObject));
            BLL.Interface.GetBusinessInReport getjson = new BLL.Interface.GetBusinessInReport();
            // Only the header data is returned here; the body lines need the separate body
            // request.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetBillReportOfBillHead(WoolJson));
        }
        #endregion

        #region 7.5单据查询第三部分:单据表身接口（订单、草稿、历程、审核)
        /// <summary>
        /// 单据查询第三部分:单据表身接口（订单、草稿、历程、审核)
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据查询第三部分:单据表身接口（订单、草稿、历程、审核)")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillReportOfBillBody(string BelratorValue)
        {
            // The body request class, GetBillReportOfBillBodyObject, is separate from the header
            // one, so the client sends a different JSON shape for each part of the bill query.
            Model.JsonClass.GetBillReportOfBillBodyObject GetBill = (Model.JsonClass.GetBillReportOfBillBodyObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBillReportOfBillBodyObject));
            BLL.Interface.GetBusinessInReport GetList = new BLL.Interface.GetBusinessInReport();
            // The body lines come from the same GetBusinessInReport type as the header query,
            // created anew for this call.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetBillReportOfBillBody(GetBill));

        }
        #endregion
        #region 7.5扫条码调用弹出单据列表接口
        /// <summary>
        /// 单据：通过扫描快码识别单据列表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据：通过扫描快码识别单据列表接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillListByQCode(string BelratorValue)
        {
            // The scanned-code lookup has its own request class, GetBillListByQCodeModel, and is
            // also answered by GetBusinessInReport.
            Model.JsonClass.GetBillListByQCodeModel WoolJson = (Model.JsonClass.GetBillListByQCodeModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBillListByQCodeModel));
            BLL.Interface.GetBusinessInReport getjson = new BLL.Interface.GetBusinessInReport();
            // The list of matching bills is returned as the BLL produced it; this method does not
            // choose among multiple matches.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetBillListByQCode(WoolJson));
        }
        #endregion
        #region 7.5.4客户拜访检视报表

        /// <summary>
        /// 业务员拜访检视表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务员拜访检视表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCustomerVisitReportByUser(string BelratorValue)
        {
            // Both visit review reports parse GetCustomerVisitReportModel, so one JSON shape
            // serves the by-salesperson view and the by-customer view. Only the
            // Belrator_EmBaiCusPlann method called differs.
            Model.JsonClass.GetCustomerVisitReportModel Wool = (Model.JsonClass.GetCustomerVisitReportModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetCustomerVisitReportModel));
            BLL.Interface.Belrator_EmBaiCusPlann GetList = new BLL.Interface.Belrator_EmBaiCusPlann();
            // This is the per-salesperson version of the visit report.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetCustomerVisitReportByUser(Wool));
        }

        /// <summary>
        /// 客户拜访检视表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户拜访检视表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCustomerVisitReportByBType(string BelratorValue)
        {
            // This is the same request class and the same BLL type as
            // GetCustomerVisitReportByUser.
            Model.JsonClass.GetCustomerVisitReportModel Wool = (Model.JsonClass.GetCustomerVisitReportModel)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetCustomerVisitReportModel));
            BLL.Interface.Belrator_EmBaiCusPlann GetList = new BLL.Interface.Belrator_EmBaiCusPlann();
            // This is the per-customer version of the visit report.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetCustomerVisitReportByBType(Wool));
        }

        #endregion
        #region 7.5提交历程单据打印成功接口(7.5定制+)
        /// <summary>
        /// 提交历程单据打印成功接口（7.5定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交历程单据打印成功接口（7.5定制+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitGraspBillPrintSuccess(String BelratorValue)
        {
            // The parameter is declared String rather than string. Both name System.String, so
            // binding the JSON key BelratorValue works as it does in the other methods.
            Model.JsonClass.SubmitGraspBillPrintSuccess Wool = (Model.JsonClass.SubmitGraspBillPrintSuccess)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.SubmitGraspBillPrintSuccess));
            // SubmitBill also serves SubmitUserLocationData and GetUserLocationMapArea below, so
            // print confirmation and location data go through one business class.
            BLL.Interface.SubmitBill getjson = new BLL.Interface.SubmitBill();
            // The print-success confirmation result is serialized and returned unchanged.
            return Maticsoft.Json.SendManyJsonToClient(getjson.SubmitGraspBillPrintSuccess(Wool));
        }
        #endregion
        #region 7.5完善客户地理位置定位



        #region 7.5提交业务员心跳定位数据
        /// <summary>
        /// 提交业务员心跳定位数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交业务员心跳定位数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitUserLocationData(string BelratorValue)
        {
            // This handles a heartbeat location submission. Each heartbeat builds its own
            // SubmitBill on the next line, so frequent heartbeats each construct a new business
            // object.
            Model.JsonClass.SubmitUserLocationData Wool = (Model.JsonClass.SubmitUserLocationData)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.SubmitUserLocationData));
            BLL.Interface.SubmitBill getjson = new BLL.Interface.SubmitBill();
            // The acknowledgement for the location data is whatever SubmitUserLocationData
            // returns.
            return Maticsoft.Json.SendManyJsonToClient(getjson.SubmitUserLocationData(Wool));
        }
        #endregion

        #region 7.5获取业务员定位分布
        /// <summary>
        /// 获取业务员定位分布
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取业务员定位分布")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserLocationMapArea(string BelratorValue)
        {
            // The salesperson location distribution parses GetUserLocationMapArea and uses the
            // same SubmitBill class that stores the heartbeat data.
            Model.JsonClass.GetUserLocationMapArea Wool = (Model.JsonClass.GetUserLocationMapArea)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetUserLocationMapArea));
            BLL.Interface.SubmitBill getjson = new BLL.Interface.SubmitBill();
            // The map-area result is serialized unchanged.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetUserLocationMapArea(Wool));
        }
        #endregion

        #region 7.5展示该业务员当天拜访规划中的客户的线路 
        /// <summary>
        /// 展示该业务员当天拜访规划中的客户的线路 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "展示该业务员当天拜访规划中的客户的线路 ")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserSignLodeList(string BelratorValue)
        {
            // The salesperson's planned visit route for the day is served by
            // Belrator_UserSignData. The two sign-type trail queries and the sign-point detail
            // below also use that class.
            Model.JsonClass.GetUserSignLodeList Wool = (Model.JsonClass.GetUserSignLodeList)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetUserSignLodeList));
            BLL.Interface.Belrator_UserSignData getjson = new BLL.Interface.Belrator_UserSignData();
            // The route list is returned as GetUserSignLodeList produces it.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetUserSignLodeList(Wool));
        }
        #endregion

        #region 7.5展示该业务员当天签到 自动、手动 信息有关 / 历史轨迹 使用
        /// <summary>
        /// 获取用户签到行程数据：自动、手动、全部 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取用户签到行程数据：自动、手动、全部 ")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBaiduSignTripBySignType(string BelratorValue)
        {
            // This method and GetBaiduSignBySignType below share a region title, but they take
            // different request classes and call different methods on Belrator_UserSignData.
            Model.JsonClass.GetBaiduSignTripBySignType Wool = (Model.JsonClass.GetBaiduSignTripBySignType)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBaiduSignTripBySignType));
            BLL.Interface.Belrator_UserSignData getjson = new BLL.Interface.Belrator_UserSignData();
            // This returns sign-in trip data for automatic, manual or all sign-ins. How the type
            // is chosen is decided inside the BLL from the parsed request.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetBaiduSignTripBySignType(Wool));
        }
        #endregion

        #region 7.5展示该业务员当天签到 自动、手动 信息有关 / 历史轨迹 使用
        /// <summary>
        /// 关于轨迹查询中，自动签到、手动签到、全部
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "关于轨迹查询中，自动签到、手动签到、全部")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBaiduSignBySignType(string BelratorValue)
        {
            // The request type here, GetBaiduSignBySignTypeRootObject, is the root object of its
            // JSON shape, and the whole BelratorValue is parsed into it.
            Model.JsonClass.GetBaiduSignBySignTypeRootObject Wool = (Model.JsonClass.GetBaiduSignBySignTypeRootObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBaiduSignBySignTypeRootObject));
            BLL.Interface.Belrator_UserSignData getjson = new BLL.Interface.Belrator_UserSignData();
            // This is the same Belrator_UserSignData class as the trip query, but a different
            // method.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetBaiduSignBySignType(Wool));
        }
        #endregion
        #region 7.5轨迹查询：获取用户签到点详情数据
        /// <summary>
        /// 轨迹查询：获取用户签到点详情数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "轨迹查询：获取用户签到点详情数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSignDetailBySignID(string BelratorValue)
        {
            // Sign-point details share Belrator_UserSignData with the route and trip queries
            // above, but have their own request class, GetSignDetailBySignID.
            Model.JsonClass.GetSignDetailBySignID Wool = (Model.JsonClass.GetSignDetailBySignID)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetSignDetailBySignID));
            BLL.Interface.Belrator_UserSignData getjson = new BLL.Interface.Belrator_UserSignData();
            // The details of one sign-in point are returned as serialized by SendManyJsonToClient.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetSignDetailBySignID(Wool));
        }
        #endregion
        #endregion

        #region 7.6功能帮助说明
        #region 7.6系统：获取功能帮助说明内容（7.6+）
        /// <summary>
        /// 7.6 系统：获取功能帮助说明内容（7.6+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "7.6 系统：获取功能帮助说明内容（7.6+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public String GetFunctionHelpDescription(string BelratorValue)
        {
            // The help-text endpoint (7.6+) parses GetFunctionHelpDescriptionObject. It is the
            // only method here that uses Belrator_FunctionHelpDescriptionBLL.
            Model.JsonClass.GetFunctionHelpDescriptionObject WoolJson = (Model.JsonClass.GetFunctionHelpDescriptionObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetFunctionHelpDescriptionObject));
            BLL.Interface.Belrator_FunctionHelpDescriptionBLL GetList = new BLL.Interface.Belrator_FunctionHelpDescriptionBLL();
            // The return type is written String; it is the same System.String as in the other
            // methods, so the response format is unaffected.
            return Maticsoft.Json.SendManyJsonToClient(GetList.GetFunctionHelpDescription(WoolJson));
        }
        #endregion
        #endregion

        #region 7.5客户借欠商品报表
        /// <summary>
        /// 7.5 数据报表：获取客户借欠商品报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "7.5 数据报表：获取客户借欠商品报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeLendPTypeReport(string BelratorValue)
        {
            // The customer lending report parses GetBTypeLendPTypeReportObject.
            Model.JsonClass.GetBTypeLendPTypeReportObject WoolJson = (Model.JsonClass.GetBTypeLendPTypeReportObject)Maticsoft.Json.GetJsonClass(BelratorValue, typeof(Model.JsonClass.GetBTypeLendPTypeReportObject));
            // It uses the same AddBtypeBLL class as SubmitWorkBenchUnfinishedReason, which shares
            // this business class with it.
            BLL.Interface.AddBtypeBLL getjson = new BLL.Interface.AddBtypeBLL();
            // The report rows reach the client exactly as SendManyJsonToClient serializes them.
            return Maticsoft.Json.SendManyJsonToClient(getjson.GetBTypeLendPTypeReport(WoolJson));
        }
        #endregion
    }
}
