/*
 * Assembles the install-time data script, stores it in the database, and then may recompile
 * packages depending on the version. Initial_SQLTableInstallData fills a fixed array of one
 * hundred script strings. Most come from the Get_… and GetSql_… builders, rendered by ToSQLString,
 * and a block of table-clearing statements is written inline and passed through DESEncrypt. The
 * array is merged by ds2sqlGetData, compressed by StringZip.CompressString and written with
 * CMDA_19_0.ExecuteSqlCommand under EditionChecker.InstallDataScript. Only after that write does
 * the method compare versions, returning PE_RecompilePackage's result when the edition's value
 * exceeds that of 09.003.022, and true otherwise.
 */
using SQLDAL;
using System.Linq;
using System.Data.OleDb;
using Excel;
using PMDAL;
using ZillionBackEnd;

namespace WELRENIX
{
    partial class SqlTableInstaller
    {
		/// <summary>
		/// 安装本公司需要的数据,如本公司常用树权限菜单数据等
		/// </summary>
		/// <param name="EditionName">版本号</param>
		public override bool Initial_SQLTableInstallData(string EditionName)
        {
			#region 创建所需要的数据表数据
			// The length is fixed at 100 and indices 0 through 99 are each assigned below, so the
			// array has no spare slot; adding a script means enlarging it, since assigning index
			// 100 throws IndexOutOfRangeException.
			string[] InstallDataScript = new string[100];
			// Each builder runs here, before anything is written, so an exception from any of them
			// aborts the install before ExecuteSqlCommand is reached and nothing is stored.
			InstallDataScript[0] = Get_SalePostPriceManage_Insert().ToSQLString();
            InstallDataScript[1] = Get_SalePostManage_Insert().ToSQLString();
            InstallDataScript[2] = GetTreeMenuData_CheckHave().ToSQLString();
            InstallDataScript[3] = Get_ComputeConfig_Insert().ToSQLString();
            InstallDataScript[4] = Get_ComputeItem_Insert().ToSQLString();
            InstallDataScript[5] = Get_ComputeItem3G_Insert().ToSQLString();
            InstallDataScript[6] = Get_ComputeItem7A_Insert().ToSQLString();
            InstallDataScript[7] = Get_ComputeItem8G_Insert().ToSQLString();
            InstallDataScript[8] = Get_ComputeItemPC007_Insert().ToSQLString();
            InstallDataScript[9] = Get_GradeID001_Insert().ToSQLString();
            InstallDataScript[10] = Get_GradeID002_Insert().ToSQLString();
            InstallDataScript[11] = Get_GradeID007_Insert().ToSQLString();
            InstallDataScript[12] = Get_GradeID008_Insert().ToSQLString();
            InstallDataScript[13] = Get_GradeID009_Insert().ToSQLString();
            InstallDataScript[14] = Get_GradeID018_Insert().ToSQLString();
            InstallDataScript[15] = Get_GradeIDGF001_Insert().ToSQLString();
            InstallDataScript[16] = Get_PayFlow001_Insert().ToSQLString();
            InstallDataScript[17] = Get_PayFlow002_Insert().ToSQLString();
            InstallDataScript[18] = Get_PayFlow003_Insert().ToSQLString();
            InstallDataScript[19] = Get_PayFlow004_Insert().ToSQLString();
            InstallDataScript[20] = Get_PayFlow005_Insert().ToSQLString();
            InstallDataScript[21] = Get_PayFlow006_Insert().ToSQLString();
            InstallDataScript[22] = Get_PayFlow007_Insert().ToSQLString();
            InstallDataScript[23] = Get_PayFlow008_Insert().ToSQLString();
            InstallDataScript[24] = Get_PayFlow009_Insert().ToSQLString();
            InstallDataScript[25] = Get_PayFlow010_Insert().ToSQLString();
            InstallDataScript[26] = Get_PayFlow011_Insert().ToSQLString();
            InstallDataScript[27] = Get_PayFlow012_Insert().ToSQLString();
            InstallDataScript[28] = Get_PayFlow013_Insert().ToSQLString();
            InstallDataScript[29] = Get_PayFlow014_Insert().ToSQLString();
            InstallDataScript[30] = Get_PayFlow015_Insert().ToSQLString();
            InstallDataScript[31] = Get_PayFlow016_Insert().ToSQLString();
            InstallDataScript[32] = Get_PayFlow017_Insert().ToSQLString();
            InstallDataScript[33] = Get_PayFlow018_Insert().ToSQLString();
            InstallDataScript[34] = Get_PayFlow019_Insert().ToSQLString();
            InstallDataScript[35] = Get_PayFlow020_Insert().ToSQLString();
            InstallDataScript[36] = Get_PayFlow021_Insert().ToSQLString();
            InstallDataScript[37] = Get_PayFlow022_Insert().ToSQLString();
            InstallDataScript[38] = Get_PayFlow023_Insert().ToSQLString();
            InstallDataScript[39] = Get_PayFlow025_Insert().ToSQLString();
            InstallDataScript[40] = Get_PayFlow026_Insert().ToSQLString();
            InstallDataScript[41] = Get_PayFlow027_Insert().ToSQLString();
            InstallDataScript[42] = Get_PayFlow028_Insert().ToSQLString();
            InstallDataScript[43] = Get_PayFlow029_Insert().ToSQLString();
            InstallDataScript[44] = Get_PayFlow031_Insert().ToSQLString();
            InstallDataScript[45] = Get_PayFlow032_Insert().ToSQLString();
            InstallDataScript[46] = Get_PayFlow034_Insert().ToSQLString();
            InstallDataScript[47] = Get_PayFlow035_Insert().ToSQLString();
            InstallDataScript[48] = Get_PayFlow036_Insert().ToSQLString();
            InstallDataScript[49] = Get_PayFlow037_Insert().ToSQLString();
            InstallDataScript[50] = Get_PayFlow038_Insert().ToSQLString();
            InstallDataScript[51] = Get_PayFlow039_Insert().ToSQLString();
            InstallDataScript[52] = Get_PayFlow040_Insert().ToSQLString();
            // From this index through 83 the SQL is written inline rather than produced by a
            // builder; each statement sits inside CDATA so its characters are not read as XML
            // markup, and the wrapped text is encrypted with DESEncrypt directly instead of going
            // through ToSQLString.
            InstallDataScript[53] = ("<ROOT><Sql><![CDATA[delete from pe_deductcheckbatrun]]></Sql>").DESEncrypt();
            // None of these delete statements has a WHERE clause, so each one empties its whole
            // table when the script runs.
            InstallDataScript[54] = ("<ROOT><Sql><![CDATA[delete from pe_deductcheckinforun]]></Sql>").DESEncrypt();
            InstallDataScript[55] = ("<ROOT><Sql><![CDATA[delete from SYS_WLOptLog]]></Sql>").DESEncrypt();
            InstallDataScript[56] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBatRun]]></Sql>").DESEncrypt();
            InstallDataScript[57] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckinfoRun]]></Sql>").DESEncrypt();
            InstallDataScript[58] = ("<ROOT><Sql><![CDATA[delete from sys_sqlLog]]></Sql>").DESEncrypt();
            InstallDataScript[59] = ("<ROOT><Sql><![CDATA[delete from pe_deductApplication]]></Sql>").DESEncrypt();
            InstallDataScript[60] = ("<ROOT><Sql><![CDATA[delete from PE_DeductPlanListRun]]></Sql>").DESEncrypt();
            InstallDataScript[61] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckbatRun]]></Sql>").DESEncrypt();
            InstallDataScript[62] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckinfoRun]]></Sql>").DESEncrypt();
            InstallDataScript[63] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckbatInRun]]></Sql>").DESEncrypt();
            InstallDataScript[64] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoInRun]]></Sql>").DESEncrypt();
            InstallDataScript[65] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckbatOutRun]]></Sql>").DESEncrypt();
            InstallDataScript[66] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOutRun]]></Sql>").DESEncrypt();
            InstallDataScript[67] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckbatOutasRun]]></Sql>").DESEncrypt();
            InstallDataScript[68] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOutasRun]]></Sql>").DESEncrypt();
            InstallDataScript[69] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckbatOutasbRun]]></Sql>").DESEncrypt();
            InstallDataScript[70] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOutasbRun]]></Sql>").DESEncrypt();
            InstallDataScript[71] = ("<ROOT><Sql><![CDATA[delete from pe_deductbacthistory]]></Sql>").DESEncrypt();
            InstallDataScript[72] = ("<ROOT><Sql><![CDATA[delete from pe_deductdetailhistory]]></Sql>").DESEncrypt();
            InstallDataScript[73] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBat]]></Sql>").DESEncrypt();
            InstallDataScript[74] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfo]]></Sql>").DESEncrypt();
            InstallDataScript[75] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBatIn]]></Sql>").DESEncrypt();
            InstallDataScript[76] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoIn]]></Sql>").DESEncrypt();
            InstallDataScript[77] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBatOut]]></Sql>").DESEncrypt();
            InstallDataScript[78] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOut]]></Sql>").DESEncrypt();
            InstallDataScript[79] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBatOutas]]></Sql>").DESEncrypt();
            InstallDataScript[80] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOutas]]></Sql>").DESEncrypt();
            InstallDataScript[81] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckBatOutasb]]></Sql>").DESEncrypt();
            InstallDataScript[82] = ("<ROOT><Sql><![CDATA[delete from PE_DeductCheckInfoOutasb]]></Sql>").DESEncrypt();
            // TRUNCATE TABLE removes every row of WLDataServiceLog in one statement instead of
            // deleting row by row like the entries above it.
            InstallDataScript[83] = ("<ROOT><Sql><![CDATA[TRUNCATE TABLE WLDataServiceLog]]></Sql>").DESEncrypt();
            // Indices 84 to 99 go back to builder methods; their place after the clearing
            // statements fixes where they fall in the sequence handed to ds2sqlGetData.
            InstallDataScript[84] = Get_BankSignMachine_Insert().ToSQLString();
            InstallDataScript[85] = Get_wlsysset_LastestUpTime_Update().ToSQLString();
            InstallDataScript[86] = Get_duihua_Insert().ToSQLString();
            InstallDataScript[87] = Get_PE_CommiSimSetA01_NewButton().ToSQLString();
            InstallDataScript[88] = Get_PE_PayAccountManage_NewButton().ToSQLString();
            InstallDataScript[89] = Get_PE_PayAccountManageLine_NewButton().ToSQLString();
            InstallDataScript[90] = Get_PE_PayAccountManageLine_RetrieveSql_Update().ToSQLString();
            InstallDataScript[91] = Get_OriBanCode_NewColumn().ToSQLString();
            InstallDataScript[92] = GetSql_PM_AgentInfo().ToSQLString();
            InstallDataScript[93] = GetSql_ConfigTableFiled().ToSQLString();
            InstallDataScript[94] = Get_SalePostManage_Update().ToSQLString();
            InstallDataScript[95] = GetSql_PM_ProposerLicenceNo_NewColumn().ToSQLString();
            InstallDataScript[96] = GetSql_PM_ProposerLicenceValidate_NewColumn().ToSQLString();
            InstallDataScript[97] = GetSql_PM_PropsQuesReturnOriRecord_NewColumn().ToSQLString();
            InstallDataScript[98] = GetSql_PM_PropsQuesResultOriRecord_NewColumn().ToSQLString();
            // This fills the last of the 100 slots, so ds2sqlGetData receives exactly these
            // entries.
            InstallDataScript[99] = GetSql_PM_PropsQuesResult_NewColumn().ToSQLString();
            #endregion
            // ds2sqlGetData receives the whole array in index order, and its combined result is
            // compressed before storage, so the value written under
            // EditionChecker.InstallDataScript is the compressed text, not the merged script
            // itself.
            string sql2 = StringZip.CompressString(ds2sqlGetData(InstallDataScript));
            //写入脚本数据
            CMDA_19_0.ExecuteSqlCommand(EditionChecker.InstallDataScript, sql2);

            // Both sides go through GetValueToLong and are compared as long values; the left one
            // is derived from VersionWWLT() together with EditionName. Only a strictly greater
            // value leads to PE_RecompilePackage, whose result becomes the method's result, so a
            // false from it is returned even though the data script was already written; an equal
            // or smaller value returns true without recompiling.
            if (PMPF_19_0.GetValueToLong(CMBL_19_0.VersionWWLT(), EditionName) > PMPF_19_0.GetValueToLong("09.003.022"))
                return PE_RecompilePackage(DynamicPackageParameter.GetCurrentDynamicPackageParameter);
            else
                return true;
        }
	}
}
