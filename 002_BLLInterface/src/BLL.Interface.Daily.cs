/*
 * Handles phone daily-report requests. Each method creates its own DBUtility.PhoneInterface.Daily,
 * calls one of its operations, and wraps the result with CreateJsonReturn under HashGlobal.请求成功.
 * Any exception is logged through AddCatchLog with an error id specific to that method, and the
 * caller gets HashGlobal.请求失败. List results are paged here, after the DAL call has returned its
 * rows.
 */
using System;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using RALMEVEL.HashObject;
using System.Data;
namespace BLL.Interface
{
    /// <summary>
    /// 手机工作日报
    /// </summary>
    public partial class Daily : BaseInterfaceBLL
    {

        /// <summary>
        /// 提交个人日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmitDailyData(Model.JsonClass.SubmitDailyData Model)
        {

            try
            {
                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();

                // Single quotes are stripped before the content reaches AddDaily, so "it's done"
                // is stored as "its done"; a null content throws here and ends in the catch as a
                // failure.
                Model.content = Model.content.Replace("'", "");
                // A false result from AddDaily gets the same failure code as an exception, but no
                // log entry is written.
                if (dal.AddDaily(Model))
                {
                    return CreateJsonReturn("", HashGlobal.请求成功, "", "", "");
                }
                else
                {
                    return CreateJsonReturn("", HashGlobal.请求失败, "", "", "");
                }
            }
            catch (Exception E)
            {
                // The id passed to AddCatchLog shows which method failed; only the exception path
                // is logged.
                this.AddCatchLog(HashGlobal.Daily_SubmitDailyData_Error_id, E.ToString());
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", "");
            }
        }

        /// <summary>
        /// 获取个人历史日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetMyDailyReportOfOneDay(Model.JsonClass.GetMyDailyReportOfOneDay Model)
        {
            // This is declared outside the try so that the catch can still return it; after a
            // failure it holds whatever keys were added before the exception.
            HashObject ReturnObject = new HashObject();
            try
            {

                // These defaults are returned unchanged if the DAL does not overwrite them;
                // GetMyDailyReportOfOneDay receives both by ref.
                string _total = "0";
                string _pageMsg = "0";

                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();
                DataTable dt = dal.GetMyDailyReportOfOneDay(Model, ref _total, ref _pageMsg);
                // The request's recordType is echoed back alongside the total, the paging message
                // and the rows.
                ReturnObject.Add(HashGlobal.返回Column_recordType, Model.recordType);
                ReturnObject.Add(HashGlobal.返回Column_pagingnum, _total);
                ReturnObject.Add(HashGlobal.返回Column_pagingMessage, _pageMsg);
                ReturnObject.Add(HashGlobal.返回Column_recordList, dt);
                return CreateJsonReturn("", HashGlobal.请求成功, "", "", ReturnObject);
            }
            catch (Exception E)
            {
                this.AddCatchLog(HashGlobal.Daily_GetMyDailyReportOfOneDay_Error_id, E.ToString());
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", ReturnObject);
            }
        }

        /// <summary>
        /// 获取别人某天日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetOtherDailyOfOneDay(Model.JsonClass.GetOtherDailyOfOneDay Model)
        {
            try
            {
                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();
                DataTable dt = dal.GetOtherDailyOfOneDay(Model);
                // Paging is applied here to the whole table the DAL returned, using one less than
                // the value DataTableCountPageNum gives for PageSize as the page index.
                dt = DataTableSetPages(dt, DataTableCountPageNum(Model.PageSize) - 1);
                return CreateJsonReturn("", HashGlobal.请求成功, "", "", dt);
            }
            catch (Exception E)
            {
                this.AddCatchLog(HashGlobal.Daily_GetOtherDailyOfOneDay_Error_id, E.ToString());
                // On failure, the object from CreateReturnObject takes the place of the table.
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", CreateReturnObject());
            }
        }

        /// <summary>
        /// 获取一篇日报详情
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetOneDailyData(Model.JsonClass.GetOneDailyData Model)
        {
            try
            {
                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();
                // The DAL returns a single HashObject rather than a table, so no paging step
                // follows.
                HashObject dt = dal.GetOneDailyData(Model);
                return CreateJsonReturn("", HashGlobal.请求成功, "", "", dt);
            }
            catch (Exception E)
            {
                this.AddCatchLog(HashGlobal.Daily_GetOneDailyData_Error_id, E.ToString());
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", CreateReturnObject());
            }
        }

        /// <summary>
        /// 获取某个时间段内的日报统计
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetDailyReport(Model.JsonClass.GetDailyReport Model)
        {
            try
            {
                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();


                List<Dictionary<string, object>> dt = dal.GetDailyReport(Model);

                // This uses the same in-memory paging as the table methods, but through
                // DictionarySetPages because the rows are dictionaries.
                dt = DictionarySetPages(dt, DataTableCountPageNum(Model.PageSize) - 1);
                return CreateJsonReturn("", HashGlobal.请求成功, "", "", dt);
            }
            catch (Exception E)
            {
                this.AddCatchLog(HashGlobal.Daily_GetDailyReport_Error_id, E.ToString());
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", CreateReturnObject());
            }
        }


        /// <summary>
        /// 获取个人日志列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetPersonDailyList(Model.JsonClass.GetPersonDailyList Model)
        {
            try
            {
                DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();

                DataTable dt = dal.GetPersonDailyList(Model);
                dt = DataTableSetPages(dt, DataTableCountPageNum(Model.PageSize) - 1);
                return CreateJsonReturn("", HashGlobal.请求成功, "", "", dt);
            }
            catch (Exception E)
            {
                this.AddCatchLog(HashGlobal.Daily_GetPersonDailyList_Error_id, E.ToString());
                return CreateJsonReturn("", HashGlobal.请求失败, "", "", CreateReturnObject());
            }
        }
    }
}
