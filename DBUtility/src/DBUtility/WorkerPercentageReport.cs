using System;
using System.Collections.Generic;

namespace DBUtility
{
    /// <summary>
    /// 结果代码
    /// </summary>
    public static class ResCode
    {
        /// <summary>
        /// 业务失败
        /// </summary>
        public const int Logic_Fail = 0;

        /// <summary>
        /// 已执行，结果由调用方判断
        /// </summary>
        public const int Uncertain = 1;
    }

    /// <summary>
    /// 分级计分的筛选页
    /// </summary>
    public enum FilterNumberEnum
    {
        /// <summary>
        /// FilterZero is also the value of an unset GradingIntegralValue.
        /// </summary>
        FilterZero = 0,
        FilterOne = 1
    }

    /// <summary>
    /// 植烟户分成工资报表明细的查询条件
    /// </summary>
    public class WorkerPercentageReportDetailModel
    {
        public string WorkerUserNo { get; set; }
        /// <summary>
        /// Unset, this is DateTime.MinValue, which lies outside SQL Server's datetime range; the
        /// same holds for EndTime.
        /// </summary>
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public string WTAreaCode { get; set; }
        /// <summary>
        /// PageIndex and PageSize are 0, and IsPagination is false, when unset.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string VillageCode { get; set; }
        public bool IsPagination { get; set; }
        public FilterNumberEnum GradingIntegralValue { get; set; }
    }

    /// <summary>
    /// 植烟户分成工资报表明细：明细行与分成合计
    /// </summary>
    public class GetWorkerPercentageReportDetailResData
    {
        /// <summary>
        /// Starts as an empty list, so an empty result serializes as [] rather than null.
        /// </summary>
        public List<GetPercentageRuleDetailModel> PercentageRuleList { get; set; } = new List<GetPercentageRuleDetailModel>();
        /// <summary>
        /// The total is held as text, not as a number.
        /// </summary>
        public string PercentageParameterSum { get; set; }
    }

    /// <summary>
    /// 植烟户分成规则明细行（过程 usp_get_worker_percentage_report_detail_paginated 的明细结果集）
    /// </summary>
    public class GetPercentageRuleDetailModel
    {
        public bool IsEdit { get; set; }
        public string Guid { get; set; }
        public string Market { get; set; }
        public string VillageForm { get; set; }
        public string VillageCode { get; set; }
        public string VillageName { get; set; }
        public string Farmerguid { get; set; }
        public string FarmerUserNo { get; set; }
        public string FarmerName { get; set; }
        public string WorkerUserno { get; set; }
        public string WorkerName { get; set; }
        /// <summary>
        /// Amounts, yields and coefficients are all held as text; Type is the only numeric field of
        /// the row.
        /// </summary>
        public string BaseSalary { get; set; }
        public string GrantSalary { get; set; }
        public string CommercialFertility { get; set; }
        public string AutomaticCommercial { get; set; }
        public string GrandRoute { get; set; }
        public string SecondaryRoute { get; set; }
        public string PercentageSum { get; set; }
        public string PercentageLeader { get; set; }
        public string PercentageEp { get; set; }
        public string GrandYield { get; set; }
        public string SecondaryYield { get; set; }
        public string SuperiorYield { get; set; }
        public string SpecialYield { get; set; }
        public string A3lf { get; set; }
        public string A2lf { get; set; }
        public string A1lf { get; set; }
        public string B1f { get; set; }
        public string Bofstrict { get; set; }
        public int Type { get; set; }
        public string AvgYield { get; set; }
        public string AvgCoefficient { get; set; }
        public string EqualCoefficient { get; set; }
        public string Score { get; set; }
        public string VillageLfYieldCoefficient { get; set; }
        public string RankRally { get; set; }
        public string NedSum { get; set; }
        public string AutomaticNedSum { get; set; }
        public string AreaWay { get; set; }
        public string WhereAs { get; set; }
        public string AvgArea { get; set; }
        public string MainNo { get; set; }
        public string ReplaceNo { get; set; }
        public string GradingIntegralSum { get; set; }
        public string ArithmeticIntegralSum { get; set; }
        public string AreaIntegralSum { get; set; }
        public string PracticalYield { get; set; }
        public string SigningNoad { get; set; }
        public string LargeSigningNoad { get; set; }
        public string LargeNo { get; set; }
        public string SmallNo { get; set; }
    }
}
