using DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WELRENIX
{
    public partial class Install
    {
        //更改字段长度
        public string UpdateTableFiledLength(string TableName, string ColumnName, string ColumnNameLength, string editionName)
        {
            // Wraps the ALTER in an existence check against syscolumns, so a table or column
            // missing from this database is passed over without raising an error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("if exists(select * from syscolumns where id=object_id('" + TableName + "') and name='" + ColumnName + "')");
            strSql.Append(" begin ");
            // ColumnNameLength is appended as the whole type text after the column name, for
            // example "nvarchar(200)", not just a number.
            strSql.Append("alter table " + TableName + " alter column " + ColumnName + " " + ColumnNameLength);
            strSql.Append(" end");
            // Runs in one transaction for editionName, and the affected row count is not used.
            int rows = DbHelperSQL.ExecuteSqlTran(strSql.ToString(), editionName);
            // Returns the generated SQL text rather than a result, so callers can log what was
            // run.
            return strSql.ToString();
        }
        /// <summary>
        /// 判断授权
        /// 限制账套
        /// </summary>
        /// <returns></returns>
        public List<Initial_Belrator_UserLimitNewModel> UpdateUserLimit(List<Initial_Belrator_UserLimitNewModel> LimitList, List<Initial_Belrator_UserLimitNewModel> TopCLimitList)
        {
            // A null LimitList returns null, while a null or empty TopCLimitList returns LimitList
            // unchanged.
            if (LimitList == null)
                return null;
            if (TopCLimitList == null)
                return LimitList;
            if (TopCLimitList.Count <= 0)
                return LimitList;
            // Mutates and returns the same LimitList instance. For each TopCLimitList item, only
            // the last entry with the same EditionName is removed, and the item is appended at the
            // end. For example, with [A1, B, A2] and top [A3], the result is [A1, B, A3].
            foreach (Initial_Belrator_UserLimitNewModel item in TopCLimitList)
            {
                if (LimitList.Where(u => u.EditionName == item.EditionName).Count() > 0)
                {
                    LimitList.Remove(LimitList.Where(u => u.EditionName == item.EditionName).Last());
                    LimitList.Add(item);
                }
                else
                {
                    LimitList.Add(item);
                }
            }
            return LimitList;
        }

        /// <summary>
        /// 绑定企业信息
        /// </summary>
        private void setcompapi(string Virtual, string SerVer)
        {
            try
            {

                // This is the default service address, used when the company record carries no URL
                // of its own.
                string wltwxzsurl = PublicTools.wltwxzsurl1 + PublicTools.wltwxzsurl2;
                //获取授权企业
                Belrator_UserPCInfoModel u = GetUserPCInfo(Virtual, SerVer);

                if (u != null)
                {
                    // WXSerUrl holds SerVer only when an enabled row was found, so an empty SerVer
                    // or no row keeps the default address.
                    if (!Tools.BaseTools.isNullorEmpty(u.WXSerUrl))
                    {
                        wltwxzsurl = u.WXSerUrl;
                    }

                }

                string str = SerializerHelper.SerializeToString(u);
                // The company info is posted before the status query, and both responses are
                // discarded.
                string responseBody = WXZ_LoginDAL.HttpWXZ(wltwxzsurl + "?flag=10_SetCorpInfo", "&Parameter=" + str);
                string zt = GetZT(wltwxzsurl, Virtual, u.PCID);
            }
            catch (Exception e)
            {

                // Failures are only logged and never reach the caller.
                LogHelper.WriteLog("调用专卖微信绑定企业信息api异常:" + e);
            }
        }

        /// <summary>
        /// 获取专卖对接OA企业信息
        /// </summary>
        /// <returns></returns>
        private Belrator_UserPCInfoModel GetUserPCInfo(string Virtual, string SerVer)
        {
            string WXSerUrl = SerVer;
            Belrator_UserPCInfoModel retunuser = new Belrator_UserPCInfoModel();

            // The PC id is the MD5 of the MAC address plus the IP, so it changes whenever the
            // machine's IP changes.
            string pcid = MathClass.GetMD5(NetHelper.GetMACAddress() + NetHelper.GetIP());
            string User = "";
            if (!Tools.BaseTools.isNullorEmpty(Virtual))
            {
                // Single quotes are doubled so the module code stays one SQL string literal.
                User = " and CorpModuleCode in ('" + Virtual.Replace("'", "''") + "',Null)";
            }
            SqlParameter[] cmdParms ={
                                     new SqlParameter("@WhereStr",(Tools.BaseTools.isNullorEmpty(Virtual)?"":Virtual))};
            DataTable dt = DbHelperSQL.Query("select  * from Initial_Belrator_UserLimit where  DetailState = '启用'" + User, cmdParms).Tables[0];
            // Only the first enabled row is copied, and with no rows an empty model is returned.
            if (dt.Rows.Count > 0)
            {
                retunuser.PCID = pcid;
                retunuser.CorpLogo = dt.Rows[0]["CorpLogo"] == null ? "" : dt.Rows[0]["CorpLogo"].ToString();
                retunuser.MacName = dt.Rows[0]["MacName"] == null ? "" : dt.Rows[0]["MacName"].ToString();
                retunuser.WCorpID = dt.Rows[0]["WCorpID"] == null ? "" : dt.Rows[0]["WCorpID"].ToString();
                retunuser.CorpID = dt.Rows[0]["CorpID"] == null ? "" : dt.Rows[0]["CorpID"].ToString();
                retunuser.CorpName = dt.Rows[0]["CorpName"] == null ? "" : dt.Rows[0]["CorpName"].ToString();
                retunuser.Description = dt.Rows[0]["Description"] == null ? "" : dt.Rows[0]["Description"].ToString();
                retunuser.OperatorCode = dt.Rows[0]["OperatorCode"] == null ? "" : dt.Rows[0]["OperatorCode"].ToString();
                retunuser.OperatorName = dt.Rows[0]["OperatorName"] == null ? "" : dt.Rows[0]["OperatorName"].ToString();
                retunuser.OperatorPWD = dt.Rows[0]["OperatorPWD"] == null ? "" : dt.Rows[0]["OperatorPWD"].ToString();
                retunuser.OperatorExpiry = dt.Rows[0]["OperatorExpiry"] == null ? "" : dt.Rows[0]["OperatorExpiry"].ToString();
                retunuser.WXSerUrl = WXSerUrl;
            }
            return retunuser;
        }


        /// <summary>
        /// 获取专卖微信授权健康证状态
        /// </summary>
        /// <returns></returns>
        private string GetZT(string WXSerUrl, string Virtual, string pcid)
        {
            List<UserPCZTModel> UserModelList = new List<UserPCZTModel>();
            string User = "";
            if (!Tools.BaseTools.isNullorEmpty(Virtual))
            {
                User = " and CorpModuleCode in ('" + Virtual.Replace("'", "''") + "',Null)";
            }
            DataTable dt = DbHelperSQL.Query("select  * from Initial_Belrator_UserLimit where  DetailState = '启用'" + User).Tables[0];

            if (dt.Rows.Count > 0)
            {
                string str = "";
                // Builds one status entry per enabled row, all sharing this PC id and stamped with
                // local time.
                foreach (DataRow item in dt.Rows)
                {
                    UserPCZTModel u = new UserPCZTModel();
                    u.PCID = pcid;
                    u.LimitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    u.CorpModuleCode = "";
                    u.OperatorCode = item["OperatorCode"] == null ? "" : item["OperatorCode"].ToString();
                    u.OperatorName = item["OperatorName"] == null ? "" : item["OperatorName"].ToString();
                    u.OperatorExpiry = item["OperatorExpiry"] == null ? "" : item["OperatorExpiry"].ToString();
                    u.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    u.SetFooterCode = "";
                    UserModelList.Add(u);
                }
                str = SerializerHelper.SerializeToString(UserModelList);
                return WXZ_LoginDAL.HttpWXZ(WXSerUrl + "?flag=10_GetIDInfo", "&Parameter=" + str);
            }
            else {
                // When no enabled rows exist, no request is sent and an empty string is returned.
                return "";
            }
        }
        /// <summary>
        /// 系统账户盘点表
        /// </summary>
        public void Initial_Belrator_LimitGroupModel(string EditionName)
        {
            new SystemAdministratorDAL().GetQuanXian(EditionName);
        }
    }
}
