/*
 * Abstract base for the phone-side interface. Subclasses supply the edition-specific setup steps
 * (version update, price types, install data, permissions, bill-type check), each taking an
 * edition name and returning success as a bool. Every instance reads two configuration-derived
 * strings when it is constructed. It also offers two concrete lookups, a bill-type name by ID and
 * a menu-permission check, both going through the shared BLL singletons.
 */
using System;
using System.Linq;
using System.Data;
using ClassLibraryMD;
using System.Data.SqlClient;

namespace WELRENIX
{
    /// <summary>
    /// 手机端接口
    /// </summary>
    public abstract class BasePhoneInterface
    {
        /// <summary>
        /// 新产品上市，更新项目版本的接口类
        /// </summary>
        /// <returns></returns>
        public abstract bool SetVerSionBase();
        /// <summary>
        /// 初始化价格类型表
        /// </summary>
        public abstract bool Belrator_PriceType(string EditionName);
        /// <summary>
        /// 初始化安装数据表的数据
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public abstract bool Initial_SQLTableInstallData(string EditionName);
        /// <summary>
        /// 新权限初始化
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public abstract bool Initial_Belrator_UserLimitNew(string EditionName);

        /// <summary>
        /// 磅单是否存在指定的类型
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public abstract bool IsExistDefETypeID(string EditionName);

        /// <summary>
        /// 获取安装包的名称；2014-09-24
        /// </summary>
        public string EditionName = VersionOfBase.GetZidou(MyStringBuilder.GetInstance().Append(ConfigHelper.GetConfigInt("EditionName")));

        /// <summary>
        /// 获取软件的初始化脚本的文件夹；2014-09-24
        /// </summary>
        public string InstallDataScript = MyStringBuilder.GetInstance().Append("InstallData").Append(ConfigHelper.GetConfigString("Path"));


        /// <summary>
        /// 根据过磅类型ID获取类型的名称；2014-09-26
        /// </summary>
        /// <param name="BillTypeID"></param>
        /// <returns></returns>
        public string GetBillType(string BillTypeID)
        {
            // Loads the whole definition-type table, then narrows it in memory rather than in the
            // query.
            DataTable Dt = BLLCommonServices.Instance.GetDefinitionTypeList();

            // The row filter keeps current rows whose BillTypeID equals the argument, so "5" gives
            // BillTypeID='5'; ToTable copies the matches into a new table.
            Dt = new DataView(Dt, MyStringBuilder.GetInstance().Append("BillTypeID='").Append(BillTypeID).Append("'").ToString(), "", DataViewRowState.CurrentRows).ToTable();
            // Only the first match is used, and an unknown ID yields an empty string rather than
            // null.
            if (Dt.Rows.Count > 0)
            {
                return Dt.Rows[0]["BillType"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取用户是否有菜单的权限；2014-09-29()
        /// </summary>
        /// <param name="loginid"></param>
        /// <param name="LimitID"></param>
        /// <returns></returns>
        public bool GetLimitMenu(string loginid, string LimitID)
        {
            // Counts permission rows for this login and limit pair, with both values quote-escaped
            // by SqlText; any count above zero grants the menu.
            if (Convert.ToInt32(BLLCommonMethod.Instance.GetSingle(MyStringBuilder.GetInstance().Append("Select count(1) from BelratorStocksManager_PZZL_UserLimitDetails where LoginID='").Append(SqlText(loginid)).Append("' and LimitID='").Append(SqlText(LimitID)).Append("'"))) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Null becomes empty, and each single quote is doubled, so a'b becomes a''b and stays
            // inside the SQL literal.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
