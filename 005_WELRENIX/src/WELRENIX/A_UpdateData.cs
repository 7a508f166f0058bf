namespace WELRENIX
{
    /// <summary>
    /// 逐个版本升级数据：每个版本执行程序目录 UpgradeSql\版本号\ 下的脚本
    /// </summary>
    public class A_UpdateData
    {
        /// <summary>
        /// Each UpdateDataNNN runs the folder named by its digits with dots, so UpdateData336 runs
        /// UpgradeSql\3.3.6\; only that folder and EditionName reach the runner.
        /// </summary>
        public bool UpdateData336(string SqlDbs, string EditionName, string SerVer, string SerEdition, bool CopyRightShow, double nowver)
        {
            return Method.ExecScriptFolder("3.3.6", EditionName);
        }

        public bool UpdateData342(string EditionName) { return Method.ExecScriptFolder("3.4.2", EditionName); }

        public bool UpdateData346(string EditionName, double nowver) { return Method.ExecScriptFolder("3.4.6", EditionName); }

        public bool UpdateData350(string EditionName) { return Method.ExecScriptFolder("3.5.0", EditionName); }

        public bool UpdateData352(string EditionName) { return Method.ExecScriptFolder("3.5.2", EditionName); }

        public bool UpdateData354(string EditionName) { return Method.ExecScriptFolder("3.5.4", EditionName); }

        public bool UpdateData356(string EditionName) { return Method.ExecScriptFolder("3.5.6", EditionName); }

        public bool UpdateData358(string EditionName) { return Method.ExecScriptFolder("3.5.8", EditionName); }

        /// <summary>
        /// 旧版本升级：重新初始化该版本的安装数据；没有该版本的手机端接口时返回 false
        /// </summary>
        public static bool UpgradeTableDataOldVer(BasePhoneInterface basePhone, string EditionName)
        {
            // A null basePhone returns false without calling Initial_SQLTableInstallData.
            return basePhone != null && basePhone.Initial_SQLTableInstallData(EditionName);
        }
    }
}
