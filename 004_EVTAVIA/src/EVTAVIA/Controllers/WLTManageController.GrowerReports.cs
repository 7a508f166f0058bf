/*
 * Builds the grower percentage wage report detail for the calling user. Request filters are packed
 * into parameters for a stored procedure, and the procedure's result sets are read. Each row of
 * the second set becomes one detail model, and the third set supplies a total. The rows can then
 * be paged again in memory by the grading filter before everything is wrapped in a WebResResult
 * and serialized. Failures inside the try are logged and still come back through WriteSuccess,
 * with the message in ResMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

    #region 植烟户分成工资报表明细

        /// <summary>
        /// Returns a serialized WebResResult string. ResCode ends as Uncertain on success and stays
        /// Logic_Fail when an exception is caught.
        /// </summary>
        public string GetWorkerPercentageReportDetail(WorkerPercentageReportDetailModel data)
        {
            WebResResult result = new WebResResult();
            // Starts as Logic_Fail so the catch branch, which never changes it, reports failure.
            result.ResCode = ResCode.Logic_Fail;
            GetWorkerPercentageReportDetailResData resData = new GetWorkerPercentageReportDetailResData();
            try
            {
                #region 获取当期植烟户分成规则

                // rule is the same object as data, so these assignments change data.WorkerUserNo
                // itself. Null, empty or whitespace-only values become "" before the
                // worker_user_no parameter reads it below.
                WorkerPercentageReportDetailModel rule = data;
                if (!string.IsNullOrWhiteSpace(data.WorkerUserNo))
                {
                    rule.WorkerUserNo = data.WorkerUserNo;
                }
                else
                {
                    rule.WorkerUserNo = "";
                }

                #endregion 获取当期植烟户分成规则

                #region 分页查询当期植烟户询问调查合同表数据

                var p = new SqlDbParameters();
                // The user number comes from the current controller through CommonUtil.GetUid, so
                // the query is tied to the caller rather than to a value in the request.
                p.AddInputParameter("user_no", CommonUtil.GetUid(this));
                p.AddInputParameter("begin_time", data.BeginTime.ToString());
                p.AddInputParameter("end_time", data.EndTime.ToString());
                p.AddInputParameter("market", data.WTAreaCode);
                p.AddInputParameter("page_index", data.PageIndex);
                p.AddInputParameter("worker_user_no", data.WorkerUserNo);
                // A PageSize of 0 is sent as an empty string instead of the number.
                if (data.PageSize == 0)
                {
                    p.AddInputParameter("page_size", "");
                }
                else
                {
                    p.AddInputParameter("page_size", data.PageSize);
                }
                p.AddInputParameter("village_form", data.VillageCode);
                p.AddInputParameter("is_pagination", data.IsPagination);

                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();
                int? total = null;
                using (var connectionFactory = new MyConnectionFactory())
                {
                    // total is filled as an out value, but the count reported later is taken from
                    // the mapped rows.
                    var tables = connectionFactory.GetDbEx().ExecuteDataTableLists("usp_get_worker_percentage_report_detail_paginated"
                        , p, null, out total, CommandType.StoredProcedure);
                    // Detail rows are read from tables[1] only when more than two tables come
                    // back, and the summary from tables[2] only when more than three do. Otherwise
                    // the empty DataTables created above make the loop and the summary step do
                    // nothing. For example, with exactly three tables dt1 is filled but dt2 stays
                    // empty.
                    if (tables.Count() > 2)
                    {
                        dt1 = tables[1];
                    }
                    if (tables.Count() > 3)
                    {
                        dt2 = tables[2];
                    }
                }

                // Each row maps to one model appended to resData.PercentageRuleList. Columns
                // holding DBNull become "" through ToString.
                foreach (DataRow dr in dt1.Rows)
                {
                    List<GetPercentageRuleDetailModel> list = resData.PercentageRuleList;
                    GetPercentageRuleDetailModel por = new GetPercentageRuleDetailModel();
                    // Only the text "0" gives false; any other value, including "" from DBNull,
                    // gives true.
                    por.IsEdit = dr["is_edit"].ToString() == "0" ? false : true;
                    por.Guid = dr["guid"].ToString();
                    por.Market = dr["market"].ToString();
                    por.VillageForm = dr["village_form"].ToString();
                    por.VillageCode = dr["village_code"].ToString();
                    por.VillageName = dr["village_name"].ToString();
                    por.Farmerguid = dr["farmerguid"].ToString();
                    por.FarmerUserNo = dr["farmeruserno"].ToString();
                    por.FarmerName = dr["farmername"].ToString();
                    por.WorkerUserno = dr["worker_user_no"].ToString();
                    por.WorkerName = dr["worker_name"].ToString();
                    por.BaseSalary = dr["base_salary"].ToString();
                    por.GrantSalary = dr["grant_salary"].ToString();
                    por.CommercialFertility = dr["commercial_fertility"].ToString();
                    por.AutomaticCommercial = dr["automatic_commercial"].ToString();
                    por.GrandRoute = dr["grand_route"].ToString();
                    por.SecondaryRoute = dr["secondary_route"].ToString();
                    por.PercentageSum = dr["percentage_sum"].ToString();
                    por.PercentageLeader = dr["percentage_leader"].ToString();
                    por.PercentageEp = dr["percentage_ep"].ToString();
                    por.GrandYield = dr["grand_yield"].ToString();
                    por.SecondaryYield = dr["secondary_yield"].ToString();
                    por.SuperiorYield = dr["superior_yield"].ToString();
                    por.SpecialYield = dr["special_yield"].ToString();
                    por.A3lf = dr["a3lf"].ToString();
                    por.A2lf = dr["a2lf"].ToString();
                    por.A1lf = dr["a1lf"].ToString();
                    por.B1f = dr["b1f"].ToString();
                    por.Bofstrict = dr["bofstrict"].ToString();
                    // int.Parse throws on an empty or non-numeric type value, which sends the
                    // whole request to the catch branch.
                    por.Type = int.Parse(dr["type"].ToString());
                    por.AvgYield = dr["avg_yield"].ToString();
                    por.AvgCoefficient = dr["avg_coefficient"].ToString();
                    por.EqualCoefficient = dr["equal_coefficient"].ToString();
                    por.Score = dr["score"].ToString();
                    por.VillageLfYieldCoefficient = dr["village_lf_yield_coefficient"].ToString(); //村风调等级系数
                    por.RankRally = dr["rank_rally"].ToString(); //风调等级
                    por.NedSum = dr["ned_sum"].ToString(); //南方晒制烟公斤数
                    por.AutomaticNedSum = dr["automatic_ned_sum"].ToString(); //自动化改造面积公斤数
                    por.AreaWay = dr["area_way"].ToString(); //烟田块总面积（单位：亩）
                    por.WhereAs = dr["where_as"].ToString(); //户均块数
                    por.AvgArea = dr["avg_area"].ToString(); //亩均面积（单位：亩）
                    por.MainNo = dr["main_no"].ToString(); //主区块数
                    por.ReplaceNo = dr["replace_no"].ToString(); //替代区块数
                    por.GradingIntegralSum = dr["grading_integral_sum"].ToString(); //分级计分总和
                    por.ArithmeticIntegralSum = dr["arithmetic_integral_sum"].ToString(); //算术计分合总
                    por.AreaIntegralSum = dr["area_integral_sum"].ToString(); //面积计分总和
                    por.PracticalYield = dr["practical_yield"].ToString(); //实际收购量或结算的公补面积
                    por.SigningNoad = dr["signing_noad"].ToString(); //签约数
                    por.LargeSigningNoad = dr["large_signing_noad"].ToString(); //大市签约数
                    por.LargeNo = dr["large_no"].ToString(); //大市平均
                    por.SmallNo = dr["small_no"].ToString(); //小市平均
                    list.Add(por);
                }
                // Only the first summary row is used. With no rows, PercentageParameterSum keeps
                // its default.
                if (dt2.Rows.Count > 0)
                {
                    resData.PercentageParameterSum = dt2.Rows[0]["percentage_sum"].ToString();
                }

                #endregion 分页查询当期植烟户分成规则

                // Set before the filter below, so TotalCount counts every row returned, not just
                // the page kept.
                result.TotalCount = resData.PercentageRuleList.Count;
                //筛选条件
                if ((int)data.GradingIntegralValue > (int)FilterNumberEnum.FilterZero)
                {
                    // The filter value acts as a page number counted from FilterOne. A difference
                    // of 2 with PageSize 10 skips 20 rows and keeps rows 21 to 30. With PageSize
                    // 0, Take keeps nothing.
                    resData.PercentageRuleList = resData.PercentageRuleList
                        .Skip((int)((int)(data.GradingIntegralValue - FilterNumberEnum.FilterOne) * data.PageSize))
                        .Take((int)data.PageSize).ToList();
                }
                result.AppendData = resData;
                // Success ends with ResCode.Uncertain, which differs from the Logic_Fail left in
                // place by the catch branch.
                result.ResCode = ResCode.Uncertain;
                return WebResResult.WriteSuccess(result);
            }
            catch (Exception ex)
            {
                // The catch still returns through WriteSuccess, so the outcome shows only in
                // ResCode and ResMsg. AppendData holds whatever rows were mapped before the
                // exception, while TotalCount is forced to 0.
                LogUtil.Error("植烟户分成工资报表明细出现异常", ex.Message);
                result.ResMsg = ex.Message;
                result.AppendData = resData;
                result.TotalCount = 0;
                return WebResResult.WriteSuccess(result);
            }
        }

    #endregion 植烟户分成工资报表明细
    }
}
