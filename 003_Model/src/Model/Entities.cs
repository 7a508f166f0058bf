using System;

namespace Model
{
    /// <summary>
    /// 日报
    /// </summary>
    public class Daily
    {
    }

    /// <summary>
    /// 工作计划
    /// </summary>
    public class Plan
    {
        public string PlanId { get; set; }
        /// <summary>
        /// 1 已提交
        /// </summary>
        public string PlanState { get; set; }
        /// <summary>
        /// Nullable, so an unset time stays null rather than DateTime.MinValue; check HasValue
        /// before using it.
        /// </summary>
        public DateTime? UpdateTime { get; set; }
    }

    /// <summary>
    /// 推送终端
    /// </summary>
    public class Pigeon
    {
        public string UserCode { get; set; }
        public string DBString { get; set; }
        public string Equipment { get; set; }
        public string PhoneType { get; set; }
        public string RegistrationId { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// 我的客户人脉
    /// </summary>
    public class MyCustomerNetwork
    {
        public string UserCode { get; set; }
        public string DBString { get; set; }
        /// <summary>
        /// Kept as text; nothing in this class checks that Lat or Lng parses as a number.
        /// </summary>
        public string Lat { get; set; }
        public string Lng { get; set; }
        public string SName { get; set; }
        public string SBrand { get; set; }
        public string SCode { get; set; }
        public string SDescribe { get; set; }
        public string SIDCard { get; set; }
        public string SPhone { get; set; }
        public string SStanding { get; set; }
        public string SStandingID { get; set; }
        public string SAddress { get; set; }
    }

    /// <summary>
    /// 客户沟通记录
    /// </summary>
    public class MyCustomerCommunicate
    {
    }

    /// <summary>
    /// 工作计划关联的项目
    /// </summary>
    public class BELRATOR_WorkPlan_Project
    {
        public string ProjectID { get; set; }
        /// <summary>
        /// An int, so a row built without setting it reads as 0.
        /// </summary>
        public int IsEffective { get; set; }
        public string WorkPlanID { get; set; }
    }
}
