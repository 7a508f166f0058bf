namespace WELRENIX
{
    /// <summary>
    /// 安装项目
    /// </summary>
    public enum RALMEVELProjectList
    {
        /// <summary>
        /// Values are explicit and not consecutive; renumbering one changes what any stored or
        /// compared number means.
        /// </summary>
        INSTALL_集团复杂版_老师版 = 3,
        INSTALL_社区版_学生版 = 4,
        INSTALL_SELSARO_学生版 = 5,
        INSTALL_SELSARO_优科 = 6,
        INSTALL_集团复杂版_新版老师手机版 = 18
    }

    /// <summary>
    /// 软件版本
    /// </summary>
    public enum RALMEVELEditionName
    {
        EditionName_学生版 = 14,
        EditionName_老师版 = 17,
        EditionName_接口版 = 20
    }

    /// <summary>
    /// 门户版本
    /// </summary>
    public enum PortalEditionName
    {
        EditionName_社区 = 24,
        EditionName_企业版2018 = 25
    }

    /// <summary>
    /// 版本名称
    /// </summary>
    public class EditionNameConst
    {
        /// <summary>
        /// Editions are compared with ==, so matching is exact and case-sensitive: "saas" is not
        /// the SaaS edition.
        /// </summary>
        public const string SaaSEdition = "SaaS";
        public const string BankEdition = "Bank";
        public const string HealthEdition = "Health";
    }

    /// <summary>
    /// 系统表名
    /// </summary>
    public class SystemTableName
    {
        /// <summary>
        /// These names are concatenated straight into SQL text, so each must be a plain identifier.
        /// </summary>
        public const string Belrator_UserLimit = "Belrator_UserLimit";
        public const string Belrator_UserLimitPar = "Belrator_UserLimitPar";
        public const string Belrator_Priority = "Belrator_Priority";
        public const string Belrator_Priority_Agent = "Belrator_Priority_Agent";
        public const string Belrator_Dev_SecretKey = "Belrator_Dev_SecretKey";
        public const string Dev_Secretkey = "Dev_Secretkey";
        public const string Department = "Department";
        public const string SilverligA_Redistribution = "SilverligA_Redistribution";
        public const string SilverligA_Table_Upgrade_Mess = "SilverligA_Table_Upgrade_Mess";
    }
}
