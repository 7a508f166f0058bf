/*
 * Seeds the base rows for a photographer operation-log feature: one permission-function entry, two
 * search entries and one permission entry. PresetData joins guarded T-SQL statements into one
 * batch, runs it with a single ExecuteSql call, and reports success from the returned number.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using DBUtility;
using ClassLibraryMD;

namespace WELRENIX
{
    /// <summary>
    /// 数据库表结构初始化类
    /// </summary>
    public partial class Install
    {
        public Install()
        {
        }

        public static string VersionValidation = String.Empty;
        public static string VersionOld = String.Empty;

        /// <summary>
        /// 预设基础数据方法
        /// </summary>
        /// <param name="EditionName">版本类型：销售版，代理版</param>
        /// <returns>是否预设成功</returns>
        public bool PresetData(string EditionName)
        {
            // All statements collect in one builder so they run as a single batch, and each must
            // check for its own key so that running the install again adds no duplicate rows.
            StringBuilder strSql = new StringBuilder();
            //摄影师功能操作日志
            strSql.Append("if not exists (select * from HN_PermFunction where PermFunID=187)");
            // This is appended directly after the IF with no separator, and the closing
            // parenthesis ends the condition, so this INSERT is its body. The WHERE NOT EXISTS
            // repeats the same check on ID 187.
            strSql.Append(@"INSERT INTO [dbo].[HN_PermFunction] ( [PermFunID],[PermFunParentID],[ObjectName]
,[PermName],[AppID],[PermFunDesc],[Default],[OrderID],[MobileFlag],[OEMHospitalFlag],[SysNoCode],[AppNoCode],[IconUrl]
)
    SELECT 187,186, '摄影师功能操作日志', '摄影师功能操作日志', 0, '摄影师功能操作日志', 0, 0,'1','1','ZY_SYSTEM','ZY_01','~/Images/PermFunction/PrivilegedUsermanaged.gif'  
    WHERE NOT EXISTS ( SELECT  PermFunID    FROM    HN_PermFunction WHERE   PermFunID = 187);");
            strSql.Append(@"if not exists (select * from [HN_search] where [search_id]='1000')
insert into [dbo].[HN_search] ([search_id], [search_name],[parent_id],[is_enable],[order_id]) values('1000',N'摄影师操作日志',0,'1','0');");
            // Search entry 1001 has parent_id 17, while entry 1000 sits at the top level with
            // parent 0.
            strSql.Append(@"if not exists (select * from [HN_search] where [search_id]='1001')
insert into [dbo].[HN_search] ([search_id], [search_name],[parent_id],[is_enable],[order_id]) values('1001',N'患者搜索',17,'1','0');
");

            // The check uses NoCode, not an ID, so an existing ZY_01_01 row is left unchanged even
            // when its other columns differ.
            strSql.Append(@" IF NOT EXISTS( SELECT  1 FROM    HN_Permission WHERE   NoCode = 'ZY_01_01' ) 
    INSERT  INTO [dbo].[HN_Permission]
            ( [PermFunID] ,
              [NoCode] ,
              [EnName] ,
              [ChName] ,
              [PermValueType] ,
              [Flag] ,
              [ActionType] ,
              [AppID] ,
              [PermDesc] ,
              [OrderID] ,
              [CodeStatus] ,
              [MobileFlag] ,
              [OEMHospitalFlag] ,
              [IconUrl]
            )
    SELECT 301,'ZY_01_01','RadUser','摄影师功能操作日志',0,0,0
            ,0,'aa',0,1,'1','1','~/Images/PowerImage/Doctors/Outpatient/outpatientPrescription.gif'  
    WHERE   NOT EXISTS ( SELECT  In_Icd10ID
                         FROM    HN_Permission
                         WHERE   NoCode = 'ZY_01_01' );");

            int r = DbHelperSQL.ExecuteSql(strSql.ToString());
            // Any non-negative result counts as success, so a result of zero also returns true.
            return r >= 0;
        }
    }
}
