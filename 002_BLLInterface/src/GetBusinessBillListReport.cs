/*
 * Serves bill-related reports, each through a database interface chosen from the request's edition
 * name. The attachment lookup passes straight to a shared helper. The three statistics methods
 * share one pipeline: run the query, cut it with DataTableTotal using totalRow minus 10, and
 * compute two aggregates over the uncut result. Each returns a one-item list holding those
 * aggregates and the cut table as JSON. Any failure in them is caught, logged under its own
 * message code, and answered with an empty list.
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
    public class GetBusinessBillListReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 获取单据附件列表
        /// </summary>
        /// <param name="EditionName">数据库版本</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="BillNumberID">单据ID</param>
        /// <returns></returns>
        public DataTable GetBillLookFujin(string EditionName, string DbName, string BillNumberID)
        {
            // The edition name picks which database interface runs the query; the helper does the
            // lookup itself.
            BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(EditionName);

          return DataTableHelper.GetBillLookFujin(BPI, DbName, BillNumberID);
        }

        /// <summary>
        /// 获取采购合同需求单子
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetProcurementGoodsStat(GetProcurementGoodsStatObject back)
        {
            var objise = new HashObjectList();

            try
            {

                BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(back.EditionName);

                DataTable dt = GetDataQueryActual(BPI, back);

                // totalRow is parsed as an integer and reduced by 10 before DataTableTotal trims
                // the rows. A non-numeric totalRow throws into the catch, which gives an empty
                // list.
                DataTable dtGet = DataTableTotal(this, dt, int.Parse(back.totalRow) - 10);

                var dtQueryCopy = DataTableHelper.RemoveDuplicateDataTable(this.CreateAndMergeView(), dtGet, StringTableHelper.conversioCode(6171));

                var listNew = new HashObject();

                // Both aggregates are computed on dt, the full query result, so they cover rows
                // that DataTableTotal may have left out of the returned table.
                listNew.Add(StringTableHelper.conversioCode(10646), dt.Compute(StringTableHelper.conversioCode(32999), StringTableHelper.conversioCode(21818)).ObjectToString());

                listNew.Add(StringTableHelper.conversioCode(11728), dt.Compute(StringTableHelper.conversioCode(32644), StringTableHelper.conversioCode(21818)).ObjectToString());

                // Only the trimmed table is serialized, so callers get the totals alongside the
                // rows DataTableTotal kept.
                listNew.Add("table", this.DataTableToJsonWithJsonNet(dtGet));//在返回列表


                objise.Add(listNew);



                return objise;
            }
            catch (Exception ex)
            {
                // Failures in parsing, querying or serializing all end here. The caller sees an
                // empty list and the error text goes only to the log.
                AddLogInfo(StringTableHelper.conversioCode(6171, ex.Message));
                return objise;
            }
        }


        /// <summary>
        /// 获取统计 
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetProcurementSupplierStat(GetProcurementSupplierStatObject back)
        {
            var objise = new HashObjectList();

            try
            {

                BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(back.EditionName);

                DataTable dt = GetDataQueryActual(BPI, back);

                DataTable dtGet = DataTableTotal(this, dt, int.Parse(back.totalRow) - 10);

                var dtQueryCopy = DataTableHelper.RemoveDuplicateDataTable(this.CreateAndMergeView(), dtGet, StringTableHelper.conversioCode(6118));



                var listNew = new HashObject();

                // Same aggregate expressions, filter and keys as the goods statistics, so both
                // reports return matching fields.
                listNew.Add(StringTableHelper.conversioCode(10646), dt.Compute(StringTableHelper.conversioCode(32999), StringTableHelper.conversioCode(21818)).ObjectToString());

                listNew.Add(StringTableHelper.conversioCode(11728), dt.Compute(StringTableHelper.conversioCode(32644), StringTableHelper.conversioCode(21818)).ObjectToString());

                listNew.Add("table", this.DataTableToJsonWithJsonNet(dtGet));//在返回列表


                objise.Add(listNew);



                return objise;
            }
            catch (Exception ex)
            {
                AddLogInfo(StringTableHelper.conversioCode(6118, ex.Message));
                return objise;
            }
        }



        /// <summary>
        /// 获取统计 
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetProcurementDetailStat(GetProcurementDetailObject back)
        {
            var objise = new HashObjectList();

            try
            {

                BasePhoneInterface BPI = SQLHelperFactory.UsingSQLEdition(back.EditionName);

                // Unlike the other two statistics methods, the rows come from the
                // GetProcurementDetailStat overload that takes the database interface, not from
                // GetDataQueryActual.
                DataTable dt = GetProcurementDetailStat(BPI, back);

                DataTable dtGet = DataTableTotal(this, dt, int.Parse(back.totalRow) - 10);

                var dtQueryCopy = DataTableHelper.RemoveDuplicateDataTable(this.CreateAndMergeView(), dtGet, StringTableHelper.conversioCode(6218));



                var listNew = new HashObject();

                listNew.Add(StringTableHelper.conversioCode(10646), dt.Compute(StringTableHelper.conversioCode(32999), StringTableHelper.conversioCode(21818)).ObjectToString());

                listNew.Add(StringTableHelper.conversioCode(11728), dt.Compute(StringTableHelper.conversioCode(32644), StringTableHelper.conversioCode(21818)).ObjectToString());

                listNew.Add("table", this.DataTableToJsonWithJsonNet(dtGet));//在返回列表


                objise.Add(listNew);



                return objise;
            }
            catch (Exception ex)
            {
                // Logs under a message code distinct from the other two statistics methods.
                AddLogInfo(StringTableHelper.conversioCode(6218, ex.Message));
                return objise;
            }
        }

    }
}
