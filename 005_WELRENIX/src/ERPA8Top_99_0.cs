/*
 * Overrides the base phone interface's edition hooks for one fixed edition string, which the
 * existence check and the price-type step use in place of their EditionName argument. The
 * existence check reads the edition definition table. The price-type step clears edition
 * configuration rows and reseeds price types and workflow settings, and the install step hands off
 * to eTimeTrackerDAL. Deletes run one at a time as they are reached, while the reseed is gathered
 * into one SQL batch and sent last, with CheckTableExist on the edition string guarding each
 * stage.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Proj_VV_Biz.Interface;


namespace WELRENIX
{
    partial class ERPA8Top_99_0:BasePhoneInterface
    {

        public ERPA8Top_99_0()
            : base()
        {
        }

      

        /// <summary>
        /// Reports success when SetEditionDB_UptoVersionDiff returns any nonzero value for the
        /// result of tzUpgrade's call on the fixed edition string.
        /// </summary>
        public override bool SetVerSionBase()
        {
            return (SetEditionDB_UptoVersionDiff(tzUpgrade.SetUpgradeEditionDB_VersionDiff("WWW.RALMEVEL99.COM_ERP")) != 0);
        }

        #region 初始化引擎上去的调用方法（开发人员不必理会这些过程，CloneOA开发人员逻辑中模拟创建工作流 在此处模拟不创建）
        /// <summary>
        /// 判断是否存在某个版本
        /// </summary>
        public override bool IsExistDefETypeID(string EditionName)
        {
            StringBuilder sqldefTmp = new StringBuilder();

            bool flag = false;
            // Any failure of the query is swallowed, so a database error reads the same as an
            // absent edition and returns false.
            try
            {
                StringBuilder SJOurEditionDefine = eTimeTrackerDAL.Initial_TableStructAndData("select * from SJOurDefine_R_001 where edtFile='" + "WWW.RALMEVEL99.COM_ERP" + "'");
                // Existence is judged only by whether the returned text is non-blank after
                // trimming.
                if (SJOurEditionDefine.ToString().Trim().Length > 0)
                {
                    flag = true;
                }
            }
            catch (Exception ex1)
            {
            }
            return flag;

        }
        /// <summary>
        /// 初始化价格类型与业务配置数据
        /// </summary>
        public override bool Belrator_PriceType(string EditionName)
        {

      
            bool flag = false;
            StringBuilder sqldefTmp = new StringBuilder();
            // The price type table is emptied in the same batch as its reseed at the end, so an
            // early return below leaves it as it was.
            StringBuilder SJOurEditionDefine;
            sqldefTmp.AppendLine("delete from a0_A8SFC_Price_Type");
            // Taken before any delete runs and used later to choose between stopping after the
            // deletes and seeding configuration rows.
            int CK_CR = eTimeTrackerDAL.CheckTableExist("WWW.RALMEVEL99.COM_ERP");
            sqldefTmp.AppendLine();

            // Adds price types 1 and 2, each named after its number with the suffix 号类型 and sorted
            // by that number.
            for (int i = 0; i < 2; i++)
            { 
                sqldefTmp.AppendLine("INSERT [dbo].[a0_A8SFC_Price_Type]([Price_TypeID],[cDefine1],[cDefine5],[PriceName],[Sort_ID]) VALUES (" + (i+1).ToString()+ ", N'', 0 , N'"+(i+1).ToString()+"号类型', " + (i + 1).ToString() + ")");

            }
            sqldefTmp.AppendLine();
            if (eTimeTrackerDAL.CheckTableExist("WWW.RALMEVEL99.COM_ERP") <= 0) return flag;
            //字段表结构定义
            SJOurEditionDefine = new StringBuilder();
            // In SQL Server LIKE the underscore matches any single character, so this and the next
            // delete remove rows whose value differs from the edition string only at that
            // position, while the NOT IN keeps the exact match.
            StringBuilder bs2 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_C_001 where DefineTableID like '" + "WWW.RALMEVEL99.COM_ERP" + "' and  DefineTableID not in ('" + "WWW.RALMEVEL99.COM_ERP" + "')");
            StringBuilder bs3 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_R_001 where EdtFile like'" + "WWW.RALMEVEL99.COM_ERP" + "' and EdtFile not in ('" + "WWW.RALMEVEL99.COM_ERP" + "')");
            // The two deletes above have already run, so returning false here leaves them applied.
            if (eTimeTrackerDAL.CheckTableExist("WWW.RALMEVEL99.COM_ERP") <= 0) return flag;
            SJOurEditionDefine.AppendLine();
            StringBuilder jq0 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_R_001 where EdtType='待办事宜草表' and EdtFile='" + "WWW.RALMEVEL_99.COM" + "'");
            SJOurEditionDefine.AppendLine();

            SJOurEditionDefine.AppendLine();
            // Removes this edition's rows other than the two to-do table types, and the two
            // deletes further down then remove those to-do types for every EdtFile.
            StringBuilder jq1 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_R_001 where (EdtType  not in ('待办事宜草表','待办事宜审批表')and EdtFile='" + "WWW.RALMEVEL99.COM_ERP" + "' ) " +
                   " or (EdtFile not in ('" + "WWW.RALMEVEL99.COM" + "') and  EdtType  in ('会议通知','工作行事历') and EdtFile='" + "WWW.RALMEVEL99.COM_ERP" + "') ");
            SJOurEditionDefine.AppendLine();
            // With no NOT IN here, this clears the grid widths stored under the exact edition
            // string as well as under its one-character variants matched by the underscore.
            StringBuilder bs4 = eTimeTrackerDAL.Initial_TableStructAndData("delete from TTR_Grid_Width where TabName like'" + "WWW.RALMEVEL99.COM_ERP" + "' ");

            SJOurEditionDefine.AppendLine();
            StringBuilder jq2 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_C_001 where DefineTableID='" + "WWW.RALMEVEL99.COM_ERP" + "'");
            SJOurEditionDefine.AppendLine();
            StringBuilder bs5 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_R_001 where EdtType='待办事宜草表'");
            SJOurEditionDefine.AppendLine();

            StringBuilder bs6 = eTimeTrackerDAL.Initial_TableStructAndData("delete from SJOurDefine_R_001 where EdtType='待办事宜审批表'");


            SJOurEditionDefine.AppendLine();
            // When the first check found nothing, the method reports success after the deletes,
            // without inserting any configuration rows; the price types stay as they were.
            if (CK_CR <= 0)
            {
                flag = true;
                return flag;

            }
            //修改工作流配置表择
            SJOurEditionDefine.AppendLine();
            String JSGZ = "";
            // Steps by 5 from 0 to 70, giving 15 rows named wf00, wf05, wf10 through wf70; the
            // zero pad applies only to 0 and 5.
            for (int i = 0; i < 75; i += 5)
            {


                // Each header is appended right after the previous row's closing parenthesis, so
                // consecutive statements share a line with no separator, which T-SQL accepts.
                sqldefTmp.AppendLine(@"INSERT [dbo].[SJOurDefine_R_001] ( [EdtType],[EdtFile],[TableName],[WinWidth],[WinHeigh],[png1] ) VALUES     ");

                JSGZ = "";

                if (i < 10)
                    JSGZ = "wf0" + i;
                else
                    JSGZ = "wf" + i;
                sqldefTmp.Append(" ( N'业务配置', N'" + "WWW.RALMEVEL99.COM_ERP" + "', N'" + JSGZ + "', 500, 200, N'exe'" + "   )");



            }




            sqldefTmp.AppendLine();

            if (eTimeTrackerDAL.CheckTableExist("WWW.RALMEVEL99.COM_ERP") <= 0) return flag;
            // The price type delete and the price type and configuration INSERTs built above run
            // here as a single batch, and only if the edition check still passes.
            eTimeTrackerDAL.Initial_TableStructAndData(sqldefTmp.ToString());


            // The batch result is not examined, so true is returned once the batch has been
            // submitted.
            flag = true;



            return flag;
        }


        public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // Passes this instance, an empty string and null along with EditionName, and returns
            // whatever the upgrade call reports.
            return eTimeTrackerDAL.Upgrade_PMTable_For_SQLdiff(this, "", null, EditionName);
        }
        #endregion
    }
}
