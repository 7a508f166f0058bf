/*
 * Builds SQL upgrade text for a set of _V7 configuration tables and writes it through
 * FileUtils.WriteStrToFileSingle together with the fixed versionScript text; the two data methods
 * also run that text through the shared Install instance. TableStructure collects the output of
 * Install.InstallBillFormTable for each table and for several Form_V7 rows, and only writes it.
 * TableData and TableChuOldData assemble update fragments that fill FormPrimaryKey and SrcId,
 * write them, and hand them to Install.DMLSession. TableData then calls
 * Belrator_BluetoothPrintStyle, which reads Setup.exe.config and may run one more session command.
 * The three table methods log any exception under their own ErrorLog code and return false, while
 * Belrator_BluetoothPrintStyle swallows its exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using ConnectDB;
using System.Windows.Forms;

namespace WELRENIX
{
    /// <summary>
    /// Each method starts a fresh builder or string, so no script text collected by one call
    /// carries into the next through this class.
    /// </summary>
    public class HistoricalVersion79
    {
        /// <summary>
        /// Shared Install helper: TableStructure uses it to produce per-table script text, and the
        /// other methods use its DMLSession to run SQL.
        /// </summary>
        Install ins = new Install();

        /// <summary>
        /// JSON-style object passed as the second argument of every WriteStrToFileSingle call here.
        /// Its _V keys hold count queries: for each _V7 table handled in TableStructure, the number
        /// of columns outside a listed set, and for several Form_V7 forms, whether the row exists
        /// and whether it already has a given MenuBarIndex or checkvals value. Tables and forms
        /// appear in the same order as the InstallBillFormTable calls in TableStructure, and each
        /// _V entry is followed by an _U entry with a fixed string value.
        /// </summary>
        string versionScript = @"{""_V784"":""select count(*) from (select name from syscolumns where id=object_id('Form_V7') and 
name not in(
'Memo',
'refSql',
'SelectSql',
'TotalcolumnsData',
'TotalSql',
'OrderFieldName',
'DataInfoData',
'value'))b"",""_U785"":""08bbf344fb2e384251b2f92641cdf573"",""_V786"":""select count(*) from (select name from syscolumns where id=object_id('FormField_V7') and 
name not in(
'Memo',
'DefaultFormula',
'ComputerFormula',
'SheetStatuesColumnName',
'SheetConditionFormula',
'AfterCallMethod',
'BeforeCallMethod',
'EditFormulaAndCheckRule',
'OrderByIndex',
'CheckFormula',
'FieldLocationFormula'))b"",""_U787"":""46a917ecf9af8566a9615f25a0d37110"",""_V788"":""select count(*) from (select name from syscolumns where id=object_id('FormOption_V7') and 
name not in(
'Memo',
'DataInfo'))b"",""_U789"":""58e7fcf76548582ea83e244139c18d48"",""_V790"":""select count(*) from (select name from syscolumns where id=object_id('ButtonInfo_V7') and 
name not in(
'Memo',
'Enable',
'ExecFieldName',
'ExecSql',
'ShowWhere',
'ExecFormula'))b"",""_U791"":""a7318575a6d70b0a4cd48d904dd7ba04"",""_V792"":""select count(*) from (select name from syscolumns where id=object_id('Moudle_V7') and 
name not in(
'OtherOption'))b"",""_U793"":""722f2181f219e5440110ba9ec5ee0a5c"",""_V794"":""select count(*) from (select name from syscolumns where id=object_id('StatuesSearch_V7') and 
name not in(
'OptionalCondition',
'SQLString',
'QueryWhereSql'))b"",""_U795"":""893e51319d7c0c527ceccda4e13ac101"",""_V796"":""select count(*) from (select name from syscolumns where id=object_id('Config_V7') and 
name not in(
'value',
'Memo',
'ConfigItem'))b"",""_U797"":""62a2d99cdd44372ffd200b41760febf5"",""_V798"":""select count(*) from (select name from syscolumns where id=object_id('EntryInfoLine_V7') and 
name not in(
'InfoDesc',
'Memo'))b"",""_U799"":""c8e64d42fc12e6c4d5e05edb189aedc8"",""_V800"":""select count(*) from (select name from syscolumns where id=object_id('EntryInfo_V7') and 
name not in(
'Memo',
'InfoDesc',
'BaseItemCode',
'Remarks1',
'Remarks2',
'Remarks3',
'Remarks4',
'Remarks5',
'Remarks6',
'Memo2'))b"",""_U801"":""2c7ea0888bd334e71e068b0baf7c796e"",""_V802"":""select count(*) from (select name from syscolumns where id=object_id('CodeRule_V7') and 
name not in(
'RuleString',
'PhysicalTable'))b"",""_U803"":""50e053f8707bd447402630bd68d15047"",""_V804"":""select count(*) from (select name from syscolumns where id=object_id('Unit_V7') and 
name not in(
'Remarks',
'Sign'))b"",""_U805"":""cfcda06f117eb191139ac4effab1b1f7"",""_V806"":""select count(*) from (select name from syscolumns where id=object_id('BaseInfoItem_V7') and 
name not in(
'PhyLogicTable',
'PhysicalTable'))b"",""_U807"":""9be9e76c384e95a580ba2613d8b54b14"",""_V808"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_weiguisprd')b"",""_U809"":""2b01b1b28747506b3bfb84b7ff1d0b2b"",""_V810"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_weiguisprd' and MenuBarIndex=1)b"",""_U811"":""4e8de55fb1fb55ef8d873e40d6243b5e"",""_V812"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_caigouguanli')b"",""_U813"":""9579c05bc3ba05056ee98475390b4bc2"",""_V814"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_caigouguanli' and MenuBarIndex=9)b"",""_U815"":""b840e16aa321bd2898849f47bfe9f335"",""_V816"":""select count(*) from (select FormName from Form_V7 
where FormName ='frmInventoryOrder')b"",""_U817"":""7f2fb970971738c981daab9d8de72c5a"",""_V818"":""select count(*) from (select FormName from Form_V7 
where FormName ='frmInventoryOrder' and checkvals=1)b"",""_U819"":""83a4700ddc2153211e79a91f6e3d5f94"",""_V820"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_chankuguanli')b"",""_U821"":""6f14a116f72b24e65abd69654b84fc29"",""_V822"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_chankuguanli' and MenuBarIndex=10)b"",""_U823"":""b949139ba1e2c8784bdb606b39eecaa1"",""_V824"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_zhengchanku')b"",""_U825"":""5510540dad335256ade1746d72893ae1"",""_V826"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_zhengchanku' and checkvals=1)b"",""_U827"":""6bb7cb26b4f449043e3379e15b79f0e8"",""_V828"":""select count(*) from (select FormName from Form_V7 
where FormName ='sh_bofangpeiliao')b"",""_U829"":""d1148163eba7c3e09f6feed619facf introdu5""}";

        /// <summary>
        /// Collects the structure script for this step and writes it to file without executing it;
        /// editionName is forwarded unchanged to every InstallBillFormTable call.
        /// </summary>
        public bool TableStructure(string editionName)
        {
            // The one builder handed to every AddSqlStru1 call; only this builder is written and
            // measured afterwards, so each step's text has to reach it to count.
            StringBuilder sbSqlStu = new StringBuilder();
            try
            {
                // The first twelve calls cover one _V7 table each: a column command, a
                // source-table command, the table name and its group name. Moudle_V7 is the only
                // one that uses the module-specific command pair instead of
                // AddSrcTableCommandText.
                StringBuilder sbSqlStu1 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddSrcIdCommandText, CommandText.AddSrcTableCommandText, "Form_V7", "Form", editionName));

                StringBuilder sbSqlStu2 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddFormFieldAttrCommandText, CommandText.AddSrcTableCommandText, "FormField_V7", "Form", editionName));

                StringBuilder sbSqlStu3 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddFormOptionSrcIdCommandText, CommandText.AddSrcTableCommandText, "FormOption_V7", "Form", editionName));

                StringBuilder sbSqlStu4 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddButtonInfoSrcIdCommandText, CommandText.AddSrcTableCommandText, "ButtonInfo_V7", "Form", editionName));

                StringBuilder sbSqlStu5 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddModuleOtherCommandText, CommandText.AddModuleOtherTableCommandText, "Moudle_V7", "Moudle", editionName));

                StringBuilder sbSqlStu6 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddStatuesSearchCommandText, CommandText.AddSrcTableCommandText, "StatuesSearch_V7", "StatuesSearch", editionName));

                StringBuilder sbSqlStu7 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddConfigValeAttrCommandText, CommandText.AddSrcTableCommandText, "Config_V7", "Config", editionName));

                StringBuilder sbSqlStu8 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddEntryInfoLineCommandText, CommandText.AddSrcTableCommandText, "EntryInfoLine_V7", "EntryInfo", editionName));

                StringBuilder sbSqlStu9 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddEntryInfoCommandtext, CommandText.AddSrcTableCommandText, "EntryInfo_V7", "EntryInfo", editionName));

                StringBuilder sbSqlStu10 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddCodeRuleCommandtext, CommandText.AddSrcTableCommandText, "CodeRule_V7", "CodeRule", editionName));

                StringBuilder sbSqlStu11 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddUnitCommandtext, CommandText.AddSrcTableCommandText, "Unit_V7", "Unit", editionName));

                StringBuilder sbSqlStu12 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddBaseInfoItemCommandtext, CommandText.AddSrcTableCommandText, "BaseInfoItem_V7", "BaseInfoItem", editionName));

                // The remaining eleven calls target single Form_V7 rows by form name, mostly in
                // pairs: AddOtherIdZeroCommandText with one AddIdVal value, then
                // AddOtherIdZeroCommandText1 with another. sh_bofangpeiliao gets only the first of
                // the pair, matching its single existence check in versionScript.
                StringBuilder sbSqlStu13 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal, "Form_V7", "sh_weiguisprd", editionName));

                StringBuilder sbSqlStu14 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText1, CommandText.AddIdVal1, "Form_V7", "sh_weiguisprd", editionName));
                
                // sh_caigouguanli reuses AddIdVal for its first call, as sh_weiguisprd does, while
                // the later forms take AddIdVal3 onward.
                StringBuilder sbSqlStu15 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal, "Form_V7", "sh_caigouguanli", editionName));

                StringBuilder sbSqlStu16 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText1, CommandText.AddIdVal2, "Form_V7", "sh_caigouguanli", editionName));

                StringBuilder sbSqlStu17 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal3, "Form_V7", "frmInventoryOrder", editionName));

                StringBuilder sbSqlStu18 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText1, CommandText.AddIdVal4, "Form_V7", "frmInventoryOrder", editionName));

                StringBuilder sbSqlStu19 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal5, "Form_V7", "sh_chankuguanli", editionName));

                StringBuilder sbSqlStu20 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText1, CommandText.AddIdVal6, "Form_V7", "sh_chankuguanli", editionName));

                StringBuilder sbSqlStu21 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal7, "Form_V7", "sh_zhengchanku", editionName));

                StringBuilder sbSqlStu22 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText1, CommandText.AddIdVal8, "Form_V7", "sh_zhengchanku", editionName));

                StringBuilder sbSqlStu23 = Sql.AddSqlStru1(sbSqlStu, ins.InstallBillFormTable(CommandText.AddOtherIdZeroCommandText, CommandText.AddIdVal9, "Form_V7", "sh_bofangpeiliao", editionName));

                // The script is only written here; nothing in this method executes it.
                FileUtils.WriteStrToFileSingle(sbSqlStu.ToString(), versionScript);

            }
            catch (Exception ex)
            {
                // Logged under HisVesTableStruct, separate from the codes used by the two data
                // methods.
                ErrorLog.ErrorOperation(ErrorLog.HisVesTableStruct, FormatExceptionMsg.GetStackMsg(ex));
                return false;
            }
            // Returns true when the script was built and written; any step that throws returns
            // false from the catch above.
            return sbSqlStu.ToString().Length > 0;
        }

        /// <summary>
        /// Builds the data script for Form_V7, FormField_V7 and the other _V7 tables, writes it,
        /// runs it through DMLSession and then runs Belrator_BluetoothPrintStyle. A null
        /// EditionName throws by the Equals check at the latest and ends in the catch, returning
        /// false.
        /// </summary>
        public bool TableData(string EditionName)
        {
            StringBuilder sbSqlSdu = new StringBuilder();
            bool isTrue = false;

            // Extra WHERE text passed with every fragment after the first; it stays empty for
            // every edition except Standard.
            string editionName = "";
            try
            {
                // Opens with the update head and the raw EditionName parameter, not the local
                // editionName computed below.
                StringBuilder sbSqlSdu1 = Sql.AddSqlStru1(sbSqlSdu, "update Form_V7 set ", EditionName);

                // The match is case-sensitive, so "standard" leaves the clause empty. With the
                // clause, each fragment also carries an Or test that matches FormName values such
                // as zz_report, whose first three characters are 'zz_'.
                if (EditionName.Equals("Standard"))
                {
                    editionName = "Or Left(FormName,3)='zz_'";
                }

                // SrcId codes in these fragments: SrcIdentityTable 'ID' gives 1, 'RealID' gives 2,
                // SrcSql 'RealID' gives 3 and SrcSql 'sd_NewIdentityTable' gives 4. Later
                // fragments assign 2 and 3 to the same SrcSql cases, so the value a row ends with
                // depends on which null-guarded statement reaches it first.
                StringBuilder sbSqlSdu7 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' where SrcIdentityTable='ID' and FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu8 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID'where SrcIdentityTable= 'RealID' and FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu9 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=1 where SrcIdentityTable='ID' and SrcId is null", editionName);

                StringBuilder sbSqlSdu10 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=2 where SrcIdentityTable='RealID' and SrcId is null", editionName);

                StringBuilder sbSqlSdu11 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=3 where SrcSql='RealID'and SrcId is null", editionName);

                StringBuilder sbSqlSdu12 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=4 where SrcSql='sd_NewIdentityTable' and SrcId is null", editionName);

                // There is no SrcId-is-null test here, so every row for which
                // dbo.fnGetFormIDorName returns 18 is set to 1, whatever earlier fragments wrote.
                StringBuilder sbSqlSdu13 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=1 where dbo.fnGetFormIDorName(FormName)=18", editionName);

                // In LIKE, _ matches any one character, so 'hr_%' matches any name that starts
                // with hr followed by at least one character, for example hrA as well as hr_pay.
                StringBuilder sbSqlSdu14 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=0 where FormName like 'hr_%' and SrcId is null", editionName);

                StringBuilder sbSqlSdu15 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=2 where SrcSql='RealID'and SrcId is null", editionName);

                // Excludes rows where fnGetFormIDorName gives 18, leaving those to the SrcId=1
                // fragments.
                StringBuilder sbSqlSdu16 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=3 where SrcSql='sd_NewIdentityTable' and dbo.fnGetFormIDorName(FormName)<>18 and SrcId is null", editionName);

                // The same assignments repeated with an explicit from Form_V7 clause, the T-SQL
                // UPDATE ... FROM form.
                StringBuilder sbSqlSdu17 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from Form_V7 where SrcIdentityTable='ID' and FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu18 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID'from Form_V7 where SrcIdentityTable= 'RealID' and FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu19 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=1 from Form_V7 where SrcIdentityTable='ID' and SrcId is null", editionName);

                StringBuilder sbSqlSdu20 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=2 from Form_V7 where SrcIdentityTable='RealID' and SrcId is null", editionName);

                StringBuilder sbSqlSdu21 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=3 from Form_V7 where SrcSql='RealID'and SrcId is null", editionName);

                StringBuilder sbSqlSdu22 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=4 from Form_V7 where SrcSql='sd_NewIdentityTable' and SrcId is null", editionName);

                StringBuilder sbSqlSdu23 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=1 from Form_V7 where dbo.fnGetFormIDorName(FormName)=18", editionName);

                StringBuilder sbSqlSdu24 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=0 from Form_V7 where FormName like 'hr_%' and SrcId is null", editionName);

                StringBuilder sbSqlSdu25 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=2 from Form_V7 where SrcSql='RealID'and SrcId is null", editionName);

                StringBuilder sbSqlSdu26 = Sql.AddSqlStru1(sbSqlSdu, "SrcId=3 from Form_V7 where SrcSql='sd_NewIdentityTable' and dbo.fnGetFormIDorName(FormName)<>18 and SrcId is null", editionName);

                // These fragments reach FormField_V7 rows through a join to their parent form on
                // t1.FormID=t2.ID, so a field gets FormPrimaryKey='ID' according to its form's
                // SrcIdentityTable or SrcSql. Here the form-18 case tests t2.ID directly instead
                // of calling fnGetFormIDorName.
                StringBuilder sbSqlSdu27 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcIdentityTable='ID' and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu28 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcIdentityTable='RealID' and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu29 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.ID=18 and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu30 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcSql='RealID' and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu31 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcSql='sd_NewIdentityTable' and t2.ID<>18 and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu32 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcSql='RealID'and t1.FormPrimaryKey is null", editionName);

                StringBuilder sbSqlSdu33 = Sql.AddSqlStru1(sbSqlSdu, "FormPrimaryKey='ID' from FormField_V7 t1 join Form_V7 t2 on t1.FormID=t2.ID where t2.SrcSql='sd_NewIdentityTable' and t1.FormPrimaryKey is null", editionName);

                // From here only table names are passed, one for each remaining _V7 table, each
                // with the same editionName.
                StringBuilder sbSqlSdu34 = Sql.AddSqlStru1(sbSqlSdu, "Moudle_V7", editionName);

                StringBuilder sbSqlSdu35 = Sql.AddSqlStru1(sbSqlSdu, "StatuesSearch_V7", editionName);

                StringBuilder sbSqlSdu36 = Sql.AddSqlStru1(sbSqlSdu, "FormOption_V7", editionName);

                StringBuilder sbSqlSdu37 = Sql.AddSqlStru1(sbSqlSdu, "ButtonInfo_V7", editionName);

                StringBuilder sbSqlSdu38 = Sql.AddSqlStru1(sbSqlSdu, "Config_V7", editionName);

                StringBuilder sbSqlSdu39 = Sql.AddSqlStru1(sbSqlSdu, "EntryInfoLine_V7", editionName);

                StringBuilder sbSqlSdu40 = Sql.AddSqlStru1(sbSqlSdu, "EntryInfo_V7", editionName);

                StringBuilder sbSqlSdu41 = Sql.AddSqlStru1(sbSqlSdu, "CodeRule_V7", editionName);

                StringBuilder sbSqlSdu42 = Sql.AddSqlStru1(sbSqlSdu, "Unit_V7", editionName);

                StringBuilder sbSqlSdu43 = Sql.AddSqlStru1(sbSqlSdu, "BaseInfoItem_V7", editionName);

                // Because the script is written before it runs, the file exists even when
                // DMLSession throws.
                FileUtils.WriteStrToFileSingle(sbSqlSdu.ToString(), versionScript);

                // Runs with the original EditionName parameter, not the local clause text.
                int comm = ins.DMLSession(sbSqlSdu.ToString(), EditionName);

                // Reached only when DMLSession returns without throwing; exceptions inside
                // Belrator_BluetoothPrintStyle are swallowed there and never reach this catch.
                Belrator_BluetoothPrintStyle();
            }
            catch (Exception ex)
            {
                // Logged under HisVesTableData, distinct from the structure and old-data codes.
                ErrorLog.ErrorOperation(ErrorLog.HisVesTableData, FormatExceptionMsg.GetStackMsg(ex));
                return false;
            }

            // True whenever the builder holds text; the int returned by DMLSession does not enter
            // the result.
            return sbSqlSdu.ToString().Length > 0;
        }

        /// <summary>
        /// Builds a shorter SrcId fix-up for Form_V7 with Sql.Sqlstr, then writes it and runs it
        /// like TableData, but without the config-file step.
        /// </summary>
        public bool TableChuOldData(string EditionName)
        {
            // Starts empty; each Sql.Sqlstr call receives the current text and its return replaces
            // sqlStr, so the final text is whatever the last call returns.
            string sqlStr = string.Empty;
            try
            {
                // A null EditionName throws here before any text is built, and the method returns
                // false from the catch.
                if (EditionName.Equals("Standard."))
                {
                    sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "FormPrimaryKey='ID' where SrcIdentityTable='ID' and FormPrimaryKey is null ");
                }

                // These four fragments follow the same SrcId codes as TableData: 1 and 2 by
                // SrcIdentityTable, 3 and 4 by SrcSql, each only where SrcId is null.
                sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "SrcId=1 where SrcIdentityTable='ID' and SrcId is null ");

                sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "SrcId=2 where SrcIdentityTable='RealID' and SrcId is null ");

                sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "SrcId=3 where SrcSql='RealID'and SrcId is null ");

                sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "SrcId=4 where SrcSql='sd_NewIdentityTable' and SrcId is null ");

                // When Install.VersionOld is null or empty, form 18 gets SrcId=1 with no null
                // test. Unlike the other fragments, this one carries its own update Form_V7 set
                // head.
                if (string.IsNullOrEmpty(Install.VersionOld))
                {
                    sqlStr = Sql.Sqlstr(sqlStr, CommandText.all, "update Form_V7 set SrcId=1 where dbo.fnGetFormIDorName(FormName)=18");
                }

                FileUtils.WriteStrToFileSingle(sqlStr, versionScript);

                // Runs the same text that was just written to file.
                int comm = ins.DMLSession(sqlStr, EditionName);
            }
            catch (Exception ex)
            {
                ErrorLog.ErrorOperation(ErrorLog.ConstrHisVesTable, FormatExceptionMsg.GetStackMsg(ex));
                return false;
            }
            // Non-empty text gives true, so if every Sqlstr call returned empty text the result
            // would be false even without an exception.
            return sqlStr.Length > 0;
        }


        /// <summary>
        /// Reads Setup.exe.config from the application's startup folder and reduces its non-empty
        /// lines to one value through FormatsOper. It runs CommandText.All_Session only when that
        /// value is not an integer. Any exception, including a missing file, is swallowed.
        /// </summary>
        public bool Belrator_BluetoothPrintStyle()
        {
            // Seeded with an empty string rather than null so that the read loop below is entered
            // at least once.
            string strFile = "";
            string strDF = "";
            string strDF1 = "";

            try
            {
                // 控制文件中的蓝牙打印
                StreamReader sr = new StreamReader(Path.Combine(Application.StartupPath, "Setup.exe.config"), Encoding.Default);

                // ReadLine returns null at end of file, which ends the loop; an empty file gives
                // one pass and leaves strDF empty.
                while (strFile != null)
                {
                    strFile = sr.ReadLine();

                    if (strFile != null)
                    {
                        // Blank lines are skipped; every other line contributes the result of
                        // GetSplit(line, " "), appended in file order.
                        if (!strFile.Equals(""))
                        {
                            strDF += FormatsOper.GetSplit(strFile, " ");
                        }
                    }
                }

                sr.Close();

                // The concatenated pieces are reduced once more by GetSplitRign, and only that
                // value decides whether the session command runs.
                strDF1 = FormatsOper.GetSplitRign(strDF);

                // An integer value leaves the database untouched; any other value runs the session
                // command.
                if (!OperationFormat.IsIntegerNumber(strDF1))
                {
                    // Uses the DMLSession overload that takes no edition name.
                    int comm = ins.DMLSession(CommandText.All_Session);
                }
            }
            catch { }
            return false;

        }

    }
}
