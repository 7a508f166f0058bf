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
            DbHelperSQL db = new DbHelperSQL(PubConstant.ConnectionString);
            DataTable dt = db.GetDataTable("select ZTCode,ZTname,Type,SetName,ShowSetName,SqlDbs,VirtualName from RALMEVEL2_ZTinfo where VirtualName=@VirtualName order by Sort",
                new SqlParameter("@VirtualName", VirtualName));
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
