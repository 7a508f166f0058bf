using System.Linq;
using DBUtility.PhoneInterface;

namespace CommonDataLibrary
{
    /// <summary>
    /// 账套的数据上下文
    /// </summary>
    public static class GetBaseInfoFactory
    {
        /// <summary>
        /// 账套号为 ZTCode 的账套数据库名（RALMEVEL2_ZTinfo.SqlDbs）；没有该账套时为 null，即站点库
        /// </summary>
        public static string GetContext(string ZTCode)
        {
            return new TestZT().SelectZTByCode(ZTCode ?? "").Select(z => z.SqlDbs).FirstOrDefault();
        }
    }
}
