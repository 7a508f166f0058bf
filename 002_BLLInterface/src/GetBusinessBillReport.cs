/*
 * Serves two report queries, each through a shared helper and a database interface picked by
 * edition name. Both catch any exception and log it. They then return an empty DataTable or an
 * error-shaped response built from message codes instead of data.
 */
using DBUtility.PhoneInterface;
using Model;
using Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Data;
using RALMEVEL.HashObject;
using RALMEVELRequestUtility;

namespace BLL.Interface
{
    public class GetBusinessBillReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 获取报告单
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public DataTable GetCheckFillBillDetail(GetCheckFillBillDetailObject mode)
        {
            try
            {
                BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(mode.EditionName);

                DataTable dt = DataTableHelper.GetCheckFillBillDetail(BPI, mode);

                    return dt;
            }
            catch (Exception ex)
            {
                AddLogInfo(StringTableHelper.conversioCode(6419, ex.Message));
                // On failure callers get a new DataTable with no columns or rows; the cause
                // appears only in the log.
                return new DataTable();
            }
        }




        /// <summary>
        /// 获取内勤回访详情
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public HashObject GetOrderCallBodyList(GetOrderCallBodyList mode)
        {
            try
            {
                BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(mode.EditionName);

                DataTable dt = DataTableHelper.GetOrderCallBodyList(BPI, mode);


                // The helper removes duplicates keyed on the named ID column before the table is
                // converted.
                dt = DataTableHelper.RemoveDuplicateDataTable(this.CreateAndMergeView(), dt, "部门计划销售0028主数据ID");

                return JsonHelper.ConvertDataTableToHeartBeat("", "", "", "", dt);
            }
            catch (Exception ex)
            {
                AddLogInfo(StringTableHelper.conversioCode(6337, ex.Message));
                // Here the data argument is an empty string rather than a table, and three message
                // codes fill the fields left empty on success.
                return JsonHelper.ConvertDataTableToHeartBeat("", StringTableHelper.conversioCode(3731), StringTableHelper.conversioCode(5238), StringTableHelper.conversioCode(26244), "");
            }
        }

    }

}
