/*
 * Overrides edition-related hooks of BasePhoneInterface, and each hook reports success as a bool.
 * Two checks run SQL text looked up by numeric key, passing EditionName to
 * InstanceHolder0042.ReadInt, and compare the integer read against looked-up threshold constants.
 * Table data setup is handed to Fun.BelratorMutiMSSQL.
 */
using Singletons;
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using ClassLibraryMD;


namespace WELRENIX
{
    /// <summary>
    //移动端的各个方法
    /// </summary>
    partial class HHERPH5_13_1 : BasePhoneInterface
    {
        
        public HHERPH5_13_1()
        {

        }
        public  override bool SetVerSionBase()
        {
            // True whenever the constant stored under this key is nonzero. The answer comes only
            // from that lookup, not from instance state.
            return IntConstants.GetInt(103672) != 0;
        }
        public override bool IsExistDefETypeID(string EditionName)
        {
            //操作前先判断是否存在
            StringBuilder strSql = new StringBuilder();
            bool Flag = false;
            // Any exception from the lookup or the query is swallowed, so a failed query reports
            // false instead of throwing.
            try
            {
                strSql.AppendFormat(StringResources.GetText(3214850));
                // Flag becomes true only when the value read is strictly greater than the
                // threshold constant. An equal value leaves it false.
                if (InstanceHolder0042.ReadInt(strSql.ToString(), EditionName) > IntConstants.GetInt(103684))
                {
                    Flag = true;
                }

            }
            catch (Exception ee)
            { }
            return Flag;
        }
        public override bool Belrator_PriceType(string EditionName)
        {
            Install db = new Install();
            Boolean Flag = false;
            StringBuilder sql = new StringBuilder();
            sql.Append(StringResources.GetText(3216866));
            sql.Append(StringResources.GetText(3216937));
            sql.Append(StringResources.GetText(3217175));
            sql.Append(StringResources.GetText(3217377));
            sql.Append(StringResources.GetText(3217519));
            sql.Append(StringResources.GetText(3217773));
            sql.Append(StringResources.GetText(3218247));
            sql.Append(StringResources.GetText(3218288));
            // Three queries run in order. The first result below its own threshold returns false
            // at once, and later queries never run. True comes back only when all three pass.
            // There is no try/catch here, so query exceptions reach the caller.
            if (InstanceHolder0042.ReadInt(sql.ToString(), EditionName) < IntConstants.GetInt(103696))
            {
                return Flag;
            }
            // Resetting Length clears the first query text so the next one is not appended to it.
            sql.Length = 0;
            sql.Append(StringResources.GetText(3188535));
            if (InstanceHolder0042.ReadInt(sql.ToString(), EditionName) < IntConstants.GetInt(103704))
            {
                return Flag;
            }
            sql = new StringBuilder();
            sql.Append(StringResources.GetText(3218458));
            sql.Append(StringResources.GetText(3218608));
            sql.Append(StringResources.GetText(3218916));
            sql.Append(StringResources.GetText(3189626));
            sql.Append(StringResources.GetText(3189721));
            if (InstanceHolder0042.ReadInt(sql.ToString(), EditionName) < IntConstants.GetInt(103708))
            {
                return Flag;
            }
            return true;
        }
        /// <summary>
        /// 初始化表的基础数据
        /// </summary>
        /// <param name="EditionName">更新脚注</param>
        /// <returns></returns>
        public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // Passes this instance, an empty string, null and EditionName, then returns that
            // call's result unchanged.
            return Fun.BelratorMutiMSSQL(this, "", null, EditionName);
        }
    }
}
