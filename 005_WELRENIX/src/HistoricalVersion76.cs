/*
 * Pairs an Install instance with the script text read from Resource.
 */
using DBUtility;
using System.Data.Sql;
using System.Data.SqlClient;

namespace WELRENIX
{
    /// <summary>
    /// 版本升级库脚本76
    /// </summary>
    public partial class HistoricalVersion76
    {
        Install installer = new Install();

        /// <summary>
        /// Set once for each new instance, when it is constructed.
        /// </summary>
        private string versionScript = Resource.HistoricalVersion76;

    }
}
