namespace WELRENIX
{
    /// <summary>
    /// 账号个数控制（Belrator_UserLimit 的一行）：IsAddX 是否可增加，MaxX 最大个数，AddX 超出时的提示或语句
    /// </summary>
    public class Initial_Belrator_UserLimitNewModel
    {
        /// <summary>
        /// 版本
        /// </summary>
        public string EditionName { get; set; }

        /// <summary>
        /// SetBelrator_UserLimit maps these by position, not by name: AddUserHtml fills the
        /// AddUserSql column and AddKcHtml fills AddKcSql. A null property is written as '' rather
        /// than NULL, and EditionName is not among the 44 values written.
        /// </summary>
        public string IsAddUser { get; set; }
        public string MaxUser { get; set; }
        public string AddUserHtml { get; set; }
        public string IsAddCompany { get; set; }
        public string MaxCompany { get; set; }
        public string AddCompanyHtml { get; set; }
        public string IsAddCrm { get; set; }
        public string MaxCrm { get; set; }
        public string AddCrmHtml { get; set; }
        public string IsAddMet { get; set; }
        public string MaxMet { get; set; }
        public string AddMetHtml { get; set; }
        public string IsAddSuppler { get; set; }
        public string MaxSuppler { get; set; }
        public string AddSupplerHtml { get; set; }
        public string IsAddJc { get; set; }
        public string MaxJc { get; set; }
        public string AddJcSql { get; set; }
        public string IsAddStyle { get; set; }
        public string MaxStyle { get; set; }
        public string AddStyleHtml { get; set; }
        public string Is1 { get; set; }
        public string IsAddSs { get; set; }
        public string MaxSs { get; set; }
        public string AddSsSql { get; set; }
        public string IsAddReturn { get; set; }
        public string MaxReturn { get; set; }
        public string AddReturnSql { get; set; }
        public string IsAddHuiGu { get; set; }
        public string MaxHuiGu { get; set; }
        public string AddHuiGuSql { get; set; }
        public string IsAddKc { get; set; }
        public string MaxKc { get; set; }
        public string AddKcHtml { get; set; }
        public string Is2 { get; set; }
        public string Is3 { get; set; }
        public string Is4 { get; set; }
        public string Is5 { get; set; }
        public string IsAddProBom { get; set; }
        public string MaxProBom { get; set; }
        public string AddProBomHtml { get; set; }
        public string IsAddMenu { get; set; }
        public string MaxMenu { get; set; }
        /// <summary>
        /// Deptid is the last value, {43}, in the insert column list.
        /// </summary>
        public string Deptid { get; set; }
    }
}
