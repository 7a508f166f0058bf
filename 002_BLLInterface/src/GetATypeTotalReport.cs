/*
 * Builds the two report responses in the same way. Each method picks a database interface from the
 * request's device code and loads the full result table. It then cuts out the requested page, runs
 * that page through TableFilter and wraps it with totals. The totals are computed over the whole
 * unpaged table, so they stay the same on every page. The result is a list that holds exactly one
 * object.
 */
using App.Singletons;
using BLL.Interface.Common;
using DBUtility.PhoneInterface;
using Model.Extensions;
using Model.JsonClass;
using System;
using System.Data;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    /// <summary>
    /// 查看A类汇总统计报表【报表统计】
    /// </summary>
    public class GetATypeTotalReport : BaseInterfaceBLL
    {
        public GetATypeTotalReport()
        {

        }


        public HashObjectList GetList(GetATypeTotalReportRootObject model)
        {

            #region 数据处理

            BasePhoneInterface BaseDBPhone = GetBasePhoneInterface(model.Header.DevCode);

            DataTable dtALLCount = GetATypeTotalSqlData(BaseDBPhone, model);

            // The page index is PageCurrent converted to an int, minus a configured offset. The
            // page is cut from the full table, which is still kept for the totals below.
            DataTable dtPage = GetPageDataTable(dtALLCount, Convert.ToInt32(model.Body.PageCurrent) - ConfigValues.GetInt(6612));
            dtPage = TableFilter.Invoke(Sentinel105.Invoke(), dtPage, ResourceStrings.Get(6001));

            HashObjectList hs = new HashObjectList();

            HashObject ComInfoHashObject = new HashObject();
            ComInfoHashObject.Add("List", LibBase.SQLStrBase.LibParam.DataTableToHashObjectArray(dtPage));
            // Compute runs over dtALLCount, not dtPage, so this total covers every row of the
            // query. The result is then rounded to a decimal.
            ComInfoHashObject.Add(ResourceStrings.Get(11728), DBParamClass.ConvertToDecimalAfterRound(dtALLCount.Compute(ResourceStrings.Get(32644), ResourceStrings.Get(21818))));

            hs.Add(ComInfoHashObject);

            #endregion

            return hs;
        }

        public HashObjectList GetDetailList(GetATypeTotalDetailReportRootObject model)
        {

            HashObjectList hs = new HashObjectList();

            HashObject resHead = new HashObject();

            #region 返回数据部分

            BasePhoneInterface BaseDBPhone = GetBasePhoneInterface(model.Header.DevCode);

            DataTable dtALLCount = GetATypeTotalDetailSqlData(BaseDBPhone, model);

            // Paging mirrors GetList, but it uses its own configured offset and filter argument.
            DataTable dtPage = GetPageDataTable(dtALLCount, Convert.ToInt32(model.Body.PageCurrent) - ConfigValues.GetInt(6616));
            dtPage = TableFilter.Invoke(Sentinel105.Invoke(), dtPage, ResourceStrings.Get(6040));

            // Both totals are taken over the full detail table, so they do not depend on the
            // requested page.
            resHead.Add(ResourceStrings.Get(32665), DBParamClass.ConvertToDecimalAfterRound(dtALLCount.Compute(ResourceStrings.Get(32688), ResourceStrings.Get(21818))));
            resHead.Add(ResourceStrings.Get(32715), DBParamClass.ConvertToDecimalAfterRound(dtALLCount.Compute(ResourceStrings.Get(32734), ResourceStrings.Get(21818))));
            resHead.Add("List", LibBase.SQLStrBase.LibParam.DataTableToHashObjectArray(dtPage));

            hs.Add(resHead);

            #endregion

            return hs;
        }




    }
}
