/*
 * Builds the SQL text for two tables from keyed string fragments and hands each full script to
 * SQLServerTableCreate.BelratorCreatetable. Initial_LimitGroupModel builds the group table and
 * then the detail table. The group table's text gets a script prefix read from a file. The detail
 * table's text has file content placed in its middle and one optional fragment chosen by matching
 * editionName against edition keys. The DataBaseScript field is set and read only within
 * InstallBelrator_LimitGroup.
 */
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// 权限附件组
    /// </summary>
    public class Belrator_LimitGroupModel
    {
        /// <summary>
        /// Overwritten on each InstallBelrator_LimitGroup call, so no value carries over between
        /// calls.
        /// </summary>
        string DataBaseScript = "";

        public Belrator_LimitGroupModel()
        { }
        /// <summary>
        /// 安装本系统需要重新建表操作
        /// </summary>
        /// <param name="editionName"></param>
        public void InstallBelrator_LimitGroup(string editionName)
        {
            StringBuilder strTableName = new StringBuilder();
            strTableName.Append(CommandSqlTable.BelratorLimitGroupTableName());
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-17"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("s99-13"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-18"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-19"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-20"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-21"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-block"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-22"));

            int evelType = CommandSqlTable.GetXmlEditonIndexOf(strTableName.ToString(), editionName);

            // This content is placed in front of the assembled table text, so the text passed on
            // begins with the file content and is followed by the sa-17 through sa-22 fragments.
            DataBaseScript = CommandSqlTable.GetSqlXmlcontent("sa-25", MainSides.ReadSQLfileName("AuthDataBaseScript-07"));
            SQLServerTableCreate.BelratorCreatetable(DataBaseScript + strTableName.ToString());

        }

        /// <summary>
        /// 安装本系统需要重新建表操作
        /// </summary>
        /// <param name="editionName"></param>
        public void installBelrator_LimitGroupDetail(string editionName)
        {
            StringBuilder strTableName = new StringBuilder();
            strTableName.Append(CommandSqlTable.Belrator_LimitGroupDetailTable());
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-17"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-26"));
            // Here the file content is appended between the sa-26 and sa-28 fragments rather than
            // put in front as in the group table.
            string detailScript = CommandSqlTable.GetSqlXmlcontent("sa-27", MainSides.ReadSQLfileName("AuthDataBaseScript-08"));
            strTableName.Append(detailScript);
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-28"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-22"));
            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-29"));


            // Chooses one optional fragment: a match on the sa-30 key appends sa-31, a match on
            // sa-32 or sa-33 appends sa-34, and any other edition appends neither, so sa-29 is
            // followed directly by sa-35.
            if (MainSublinePublicMethod.ItIsEditionName(CommandSqlTable.GetSqlXmlName("sa-30"), editionName))
            {
                strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-31"));
                //根据不同枝系，使用此项创建数据表
            }
            else if (MainSublinePublicMethod.ItIsEditionName(CommandSqlTable.GetSqlXmlName("sa-32"), editionName)
                || MainSublinePublicMethod.ItIsEditionName(CommandSqlTable.GetSqlXmlName("sa-33"), editionName))
            {
                strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-34"));
            }

            strTableName.Append(CommandSqlTable.GetSqlXmlName("sa-35"));

            int evelType = CommandSqlTable.GetXmlEditonIndexOf(strTableName.ToString(), editionName);

            SQLServerTableCreate.BelratorCreatetable(strTableName.ToString());
        }


        /// <summary>
        /// 系统初始化操作
        /// </summary>
        /// <param name="editionName"></param>
        public void Initial_LimitGroupModel(string editionName)
        {
            // The group table is built first and the detail table second.
            InstallBelrator_LimitGroup(editionName);
            installBelrator_LimitGroupDetail(editionName);
        }
    }
}
