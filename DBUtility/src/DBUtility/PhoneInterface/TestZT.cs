using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Model.RalmevelSystemData;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 账套（RALMEVEL2_ZTinfo，由配置程序维护）
    /// </summary>
    public class TestZT
    {
        /// <summary>
        /// 取某虚拟目录下的账套列表，按 Sort 排序
        /// </summary>
        public List<Belrator_ZT> SelectZT(string VirtualName)
        {
            return Select("where VirtualName=@VirtualName", new SqlParameter("@VirtualName", VirtualName));
        }

        /// <summary>
        /// 账套号为 ZTCode 的账套；ZTCode 为 null 时为全部账套
        /// </summary>
        public List<Belrator_ZT> SelectZTByCode(string ZTCode)
        {
            // Only null returns every account set. Any other value, including "", filters by
            // ZTCode.
            return ZTCode == null ? Select("") : Select("where ZTCode=@ZTCode", new SqlParameter("@ZTCode", ZTCode));
        }

        private static List<Belrator_ZT> Select(string where, params SqlParameter[] parameters)
        {
            DbHelperSQL db = new DbHelperSQL(PubConstant.ConnectionString);
            // Only fixed where clauses from this class are appended; the values are always sent as
            // parameters. Both queries are ordered by Sort.
            DataTable dt = db.GetDataTable("select ZTCode,ZTname,Type,SetName,ShowSetName,SqlDbs,VirtualName from RALMEVEL2_ZTinfo " + where + " order by Sort", parameters);
            List<Belrator_ZT> list = new List<Belrator_ZT>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new Belrator_ZT
                {
                    ZTCode = row["ZTCode"].ToString(),
                    ZTname = row["ZTname"].ToString(),
                    Type = row["Type"].ToString(),
                    SetName = row["SetName"].ToString(),
                    ShowSetName = row["ShowSetName"].ToString(),
                    SqlDbs = row["SqlDbs"].ToString(),
                    VirtualName = row["VirtualName"].ToString()
                });
            }
            return list;
        }
    }
}
