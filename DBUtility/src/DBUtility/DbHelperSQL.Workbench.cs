using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 工作台设置：连接串所指库的过程 DbHelperSQL_方法名，LogDBName 为用户的账套库
    /// </summary>
    public partial class DbHelperSQL
    {
        private DataTable Procedure(string method, params SqlParameter[] parameters)
        {
            // The procedure name is the prefix plus the method name. "GetWorkbenchSetList" runs
            // DbHelperSQL_GetWorkbenchSetList. Only the first result set is returned.
            return SqlRunner.FirstTable(SqlRunner.Fill(instanceConnectionString, "DbHelperSQL_" + method, CommandType.StoredProcedure, null, parameters));
        }

        public DataTable GetWorkbenchSetList(string LogDBName)
        {
            return Procedure("GetWorkbenchSetList", new SqlParameter("@LogDBName", LogDBName));
        }

        /// <summary>
        /// 工作台显示设置：列 IsHide、BillNumber、BillName
        /// </summary>
        public DataTable GetWorkbenchShowList(string LogDBName)
        {
            return Procedure("GetWorkbenchShowList", new SqlParameter("@LogDBName", LogDBName));
        }

        /// <summary>
        /// 两个设置项交换排序：Num 移到 Sort，Numon 移到 Sorton
        /// </summary>
        public bool UpdataSetSort(string Num, string Sort, string Numon, string Sorton, string LogDBName)
        {
            DataTable dt = Procedure("UpdataSetSort", new SqlParameter("@Num", Num), new SqlParameter("@Sort", Sort), new SqlParameter("@Numon", Numon),
                new SqlParameter("@Sorton", Sorton), new SqlParameter("@LogDBName", LogDBName));
            // The result is true only when the first row's first value reads "1". No rows, or any
            // other value, gives false.
            return dt.Rows.Count > 0 && System.Convert.ToString(dt.Rows[0][0]) == "1";
        }

        /// <summary>
        /// 执行调用方给出的语句，返回影响的行数
        /// </summary>
        public int ExecuteSqlDr(string SQLString)
        {
            // Runs without a transaction against the connection string given at construction.
            return SqlRunner.Execute(instanceConnectionString, SQLString, false);
        }
    }
}
