/*
 * Builds one SQL batch for the ERPA8 99.0 initial install, fills in its placeholder tokens and
 * runs it, then reports a version check as a boolean. The batch is a header script followed by a
 * fixed, ordered list of base-data scripts, all read from the InstallDataScript folder. Token
 * values come from an Initial_SQLTableInstallData object, or from a default one when none is
 * passed. ExecuteSQL runs the batch, and afterwards AllCommon.CurVersionOne's result is compared
 * with 29.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Engine;
using Enginee;
using WLTMODAL;
using System;

namespace WELRENIX
{
    partial class ERPA8Top_99_0 : BasePhoneInterface
    {
        /// <summary>
        /// Returns true only when the version check gives 29 or more; the script runs either way,
        /// so false does not mean nothing was executed.
        /// </summary>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)//安装完后初始脚本
        {
            // A null settings object is replaced by a new default one, so the token replacements
            // below always have an object to read.
            if (InstallData == null)
            {
                InstallData = new Initial_SQLTableInstallData();
            }
            //获取基础数据初始值 InstallData  SqlStr数据库连接操作语句
            string[] fileNameList =
            {
              "1.6.0_Base_01_SystemData1_1_基础数据编码规则.sql"
             ,"1.6.0_Base_02_SystemData1_2_基础数据自定义档案.sql"
             ,"1.6.0_Base_03_SystemData1_3_辅助核算类型.sql"
             ,"1.6.0_Base_04_SystemData1_4_内部科目.sql"
             ,"1.6.0_Base_05_SystemData1_5_凭证类型.sql"
             ,"1.6.0_Base_06_SystemData1_6_会计期间.sql"
             ,"1.6.0_Base_07_SystemData1_7_库存分类.sql"
             ,"1.6.0_Base_08_SystemData1_8_本位币币种.sql"
             ,"1.6.0_Base_09_SystemData1_9_仓库档案.sql"
             ,"1.6.0_Base_10_SystemData1_10_供应商分类.sql"
             ,"1.6.0_Base_11_SystemData1_11_供应商档案.sql"
             ,"1.6.0_Base_12_SystemData1_12_客户分类.sql"
             ,"1.6.0_Base_13_SystemData1_13_职员档案.sql"
             ,"1.6.0_Base_14_SystemData1_14_部门档案.sql"
             ,"1.6.0_Base_15_SystemData1_15_币种汇率.sql"
             ,"1.6.0_Base_16_SystemData1_16_总账套件预设值.sql"
             ,"1.6.0_Base_17_SystemData1_17_薪酬银行.sql"
             ,"1.6.0_Base_18_SystemData1_18_其他出入库类别.sql"
             ,"1.6.0_Base_19_SystemData1_19_报警项目.sql"
             ,"1.6.0_Base_20_SystemData1_20_常用摘要.sql"
             ,"1.6.0_Base_21_SystemData1_21_客户档案.sql"
             ,"1.6.0_Base_22_FA_FA_Class.sql"
             ,"1.6.0_Base_23_FA_FA_Card.sql"
             ,"1.6.0_Base_24_FA_FA_Depreciation.sql"
             ,"1.6.0_Base_25_FA_FA_Approve.sql"
             ,"1.6.0_Base_26_FA_FA_Batch.sql"
             ,"1.6.0_Base_27_FA_FA_ReviewAdjust.sql"
             ,"1.6.0_Base_28_FA_FA_UseStatus.sql"
             ,"1.6.0_Base_29_FA_FA_Location.sql"
             ,"1.6.0_Base_30_FA_FA_Category.sql"
             ,"1.6.0_Base_31_FA_FA_CardAssistance.sql"
             ,"1.6.0_Base_32_FA_FA_CardMerge.sql"
             ,"1.6.0_Base_33_FA_FA_CardSplit.sql"
             ,"1.6.0_Base_34_FA_FA_Calculate.sql"
             ,"1.6.0_Base_35_FA_FA_CardChange.sql"
             ,"1.6.0_Base_36_FA_FA_CardValueAdjust.sql"
             ,"1.6.0_Base_37_FA_FA_Reduce.sql"
             ,"1.6.0_Base_38_FA_FA_Accrual.sql"
             ,"1.6.0_Base_39_SystemData7_7_供应链预设操作.sql"
             ,"1.6.0_Base_40_SystemData1_22_报警操作用户.sql"
             ,"1.6.0_Base_41_SystemData1_23_销售选项.sql"
             ,"1.6.0_Base_42_SystemData1_24_采购选项.sql"
             ,"1.6.0_Base_43_SystemData1_25_结汇汇率.sql"
             ,"1.6.0_Base_44_SystemData1_26_FA_启用日志.sql"
             ,"1.6.0_Base_45_SystemData4_1_总账系统选项.sql"
             ,"1.6.0_Base_46_SystemData5_1_送货部门.sql"
             ,"1.6.0_Base_47_SystemData5_2_客户订货部门.sql"
             ,"1.6.0_Base_48_SystemData5_3_存货分类.sql"
             ,"1.6.0_Base_49_SystemData5_4_存货自定义档案.sql"
             ,"1.6.0_Base_50_SystemData5_5_存货档案.sql"
             ,"1.6.0_Base_51_SystemData5_10_物料清单主件.sql"
             ,"1.6.0_Base_52_SystemData6_1_订单类型.sql"
             ,"1.6.0_Base_53_SystemData6_2_订单附加项目.sql"
             ,"1.6.0_Base_54_SystemData6_3_预收冲应收单据类型.sql"
             ,"1.6.0_Base_55_SystemData6_4_信用档案.sql"
             ,"1.6.0_Base_56_SystemData6_5_订单附加项目档案.sql"
             ,"1.6.0_Base_57_SystemData6_8_信用业务设置.sql"
             ,"1.6.0_Base_58_SystemData6_9_采购资金占用设置.sql"
             ,"1.6.0_Base_59_顺序数据索引表.sql"
             ,"1.6.0_Base_60_实发数量整理.sql"
             ,"1.6.0_ZJ_9999_基础数据_TS_UD_链接金蝶账套信息.sql"
             ,"1.6.0_ZJ_9999_基础数据_TS_UD_客户等级对应价格字段.sql"
             ,"1.6.0_ZJ_9999_基础数据_基础资料_打印标题设置.sql"

            };
            // The header file goes first, then each listed file is appended in array order with
            // nothing added between them, so each script's last line directly meets the next one's
            // first line.
            string Reference = AllCommon.FileToString(InstallDataScript + @"ERP\ERPA8\99.0\" + "初始安装.txt");
            // Array order is execution order, because all files end up in one string; a script
            // that depends on rows inserted by another must stay listed after it.
            foreach (var fileName in fileNameList)
            {
                Reference += AllCommon.FileToString(InstallDataScript + @"ERP\ERPA8\99.0\" + fileName);
            }
            // Each value becomes text by concatenation with an empty string, so a null property
            // turns into an empty string instead of throwing; every occurrence of the token across
            // all joined files is replaced.
            Reference = Reference.Replace("#AD_SecondHand_Standard#", (InstallData.InstallData_OilVersion)+"");
            Reference = Reference.Replace("#AD_TestOrReal#", (InstallData.InstallData_TestOrReal) + "");
            Reference = Reference.Replace("#AD_TestProject#", (InstallData.InstallData_TestProject) + "");
            Reference = Reference.Replace("#AD_StandardSet#", (InstallData.InstallData_EditionType)+ "");

            // The dollar-delimited tokens are filled the same way from the product and project
            // codes.
            Reference = Reference.Replace("$Product$", (InstallData.InstallData_ProductCode) + "");
            Reference = Reference.Replace("$Project$", (InstallData.InstallData_ProjectCode) + "");


          
            // This runs after the other replacements, so a $sq$ inside any inserted value also
            // becomes a single quote; for example, a project code A$sq$B ends up as A'B in the
            // SQL.
            Reference = Reference.Replace("$sq$", "'");

            // The whole joined text goes to ExecuteSQL in a single call, only after every token
            // has been replaced.
            ExecuteSQL(Reference);

            // The check runs only after the script has executed; for example, a CurVersionOne
            // result of 29 returns true and 28 returns false.
            if (AllCommon.CurVersionOne(AllCommon.GetStringFromTable(SqlStr, "initialData.txt", FileIO.ECoding.UTF8), EditionName) >= 29)
            {
                return true;
            }
            else
            {
                return false;//没有太高级
            }
        }
    }
}
