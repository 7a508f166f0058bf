/*
 * Returns one page of business-trip rows. It derives the start row from the page number and
 * queries through the edition's database interface. It then trims two date-time columns to minutes
 * and wraps the JSON table in a one-item list.
 */
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Data;
using RALMEVEL.HashObject;
using RALMEVELRequestUtility;

namespace BLL.Interface
{
    public class GetBtypeSignDataBLL : BaseInterfaceBLL
    {

        /// <summary>
        /// 获取出差数据
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObjectList GetBusinessTripData(GetBusinessTripDataObject Model)
        {
          int pageSize = NewPageSize;

          // Pages count from 1: pageNum "3" with a page size of 20 gives start 40. A non-numeric
          // pageNum throws here, since nothing in this method catches it.
          int start = (int.Parse(Model.pageNum) - 1) * pageSize;//开始行数

          int rowTotal = 0;

          var listNew = new HashObjectList();

          var dicTable2 = new HashObject();

            DataTable dt = GetDataQueryActual(SQLHelperFactory.UsingSQLEdition(Model.EditionName), Model, ref rowTotal, pageSize, start);//获取数据details数据
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                  #region
                  // Empty values stay empty. Any other value must parse as a DateTime or the call
                  // throws, and its seconds are dropped.
                  dr.AddReplenish("DutyTime", string.IsNullOrEmpty(dr["DutyTime"].ObjectToString()) ? "" : DateTime.Parse(dr["DutyTime"].ObjectToString()).ToString("yyyy-MM-dd HH:mm"));
                  dr.AddReplenish("ArriveDateTime", string.IsNullOrEmpty(dr["ArriveDateTime"].ObjectToString()) ? "" : DateTime.Parse(dr["ArriveDateTime"].ObjectToString()).ToString("yyyy-MM-dd HH:mm"));
                    #endregion
                }
            }
            dicTable2.Add("table", DataTableToJsonWithJsonNet(dt));
            listNew.Add(dicTable2);

            return listNew;
        }

    }

}
