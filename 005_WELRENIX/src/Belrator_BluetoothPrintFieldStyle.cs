/*
 * Seeds the Bluetooth printing tables with default bill types, a paper format, print styles, an H5
 * style, a print team row, and SQL loaded from two HTML files under the application directory.
 * Each hand-written statement is wrapped in an "if ((select count(*) ...) = 0)" guard, so running
 * it again on a seeded database inserts no new rows. Every step passes editionName to
 * DbHelperSQL.ExecuteSql along with its SQL. Most steps then hand the same SQL to AddOperationLog,
 * some of them prefixed with DataBaseScript. Initial_Bluetooth is the entry point that runs all
 * the steps in a fixed order.
 */
namespace WELRENIX
{
    using DBUtility;
    using System;
    using System.Text;

    public partial class Belrator_BluetoothPrintFieldStyle
    {
        /// <summary>
        /// Returns 1 only for the "Renritix" edition and 0 for every other name. The comparison is
        /// exact and case-sensitive, and a null name throws.
        /// </summary>
        public int IsNeedAdd(string editionName)
        {
            int num = 1;
            if (!editionName.Equals("Renritix"))
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Adds one bill type under parent '9999', chosen by edition. "Solrilin" and "RenritixZks"
        /// both insert code 9999015, and an unmatched name falls back to 9999012.
        /// </summary>
        public void Initial_BluetoothPrintBillTypeTeam(string editionName)
        {
            StringBuilder strSql = new StringBuilder();
            // editionName is dereferenced by Equals here, so a null name throws before any SQL is
            // built or run. Only an exact, case-sensitive match picks a named branch.
            if (editionName.Equals("Renritix"))
            {
                // Every branch appends the same two-part shape: a count guard on ParentCode and
                // Code, then an INSERT that runs only when that pair is absent. This keeps
                // repeated calls from adding duplicate rows.
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999013')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode],[Code] ,[Name],[PaperFormat],[DefltNum],[MaxPaper]) VALUES('9999' ,'9999013' ,'车辆预报联单' ,'49.53mm×74.61mm' ,1 ,1); ");
            }
            else if (editionName.Equals("Cynedor") || editionName.Equals("GarteRix"))
            {
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999014')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode] ,[Code] ,[Name],[PaperFormat] ,[DefltNum],[MaxPaper]) VALUES('9999' ,'9999014','材料承运票据' ,'74.61mm×74.61mm' ,1,1); ");
            }
            else if (editionName.Equals("Solrilin"))
            {
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999015')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode] ,[Code] ,[Name],[PaperFormat] ,[DefltNum],[MaxPaper]) VALUES('9999' ,'9999015','材料承运票据' ,'74.61mm×74.61mm' ,1,1); ");
            }
            else if (editionName.Equals("Calnotia"))
            {
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999016')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode] ,[Code] ,[Name],[PaperFormat] ,[DefltNum],[MaxPaper]) VALUES('9999' ,'9999016','证书' ,'49.53mm×74.61mm' ,1,1); ");
            }
            else if (editionName.Equals("RenritixZks"))
            {
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999015')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode] ,[Code] ,[Name],[PaperFormat] ,[DefltNum],[MaxPaper]) VALUES('9999' ,'9999015','材料承运票据' ,'74.61mm×74.61mm' ,1,1); ");
            }
            else
            {
                strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999012')=0)");
                strSql.Append("INSERT INTO Belrator_BluetoothPrintBillType([ParentCode],[Code] ,[Name],[PaperFormat],[DefltNum],[MaxPaper]) VALUES('9999' ,'9999012' ,'磅单打印票据' ,'79.61mm×79.61mm' ,1 ,1); ");
            }
            // The int returned by ExecuteSql is kept in a local that is never read, so a zero
            // result does not stop the logging below.
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            // string.Join treats both null array elements as empty, so the result is the separator
            // once: {"description":""}. That text is stored in DataBaseScript and placed before
            // the SQL in the log entry.
            this.DataBaseScript = string.Join("{\"description\":\"\"}", new string[2]);
            AddOperationLog.DynamicAddOperationLog(DataBaseScript + strSql.ToString());
        }

        public void Initial_BluetoothPrintPaper(string editionName)
        {
            StringBuilder strSql = new StringBuilder();
            // The guard matches on both FormatName and BillTitle, so an existing row with the same
            // format but a different title does not block this insert.
            strSql.Append("if((select count(*) from Belrator_BluetoothPrintPaper where FormatName='49.53mm×全聚合可变长' and BillTitle='可移动颜色标记（3.5点）')=0)INSERT INTO [Belrator_BluetoothPrintPaper] ( [FormatName],[PaperContent],[BillTitle],[BillNumber],[BillContent]) VALUES ( '49.53mm×全聚合可变长', '250*250/3.5点/12/3','可移动颜色标记（3.5点）','2','吨');");
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            this.DataBaseScript = string.Join("{\"description\":\"\"}", new string[2]);
            AddOperationLog.DynamicAddOperationLog(DataBaseScript + strSql.ToString());
        }

        public void Initial_BluetoothPrintStyleModel(string editionName)
        {
            string str5 = "";
            string str3 = "";
            string str4 = "";
            try
            {
                // The file is read as UTF-8 from the HTML folder under the AppDomain base
                // directory. If it cannot be opened, the exception lands in the empty catch and
                // nothing is executed.
                System.IO.StreamReader reader = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\HTML\\PrintOne.html", System.Text.Encoding.GetEncoding("UTF-8"));
                // str5 starts as "", so the loop body runs at least once. The loop ends after
                // ReadLine returns null at end of file.
                while (str5 != null)
                {
                    str5 = reader.ReadLine();
                    // Only truly empty lines are dropped, and whitespace-only lines are kept. For
                    // the lines "A", "", "B" the buffer becomes "A\r\nB\r\n".
                    if ((str5 != null) && !str5.Equals(""))
                    {
                        str3 = str3 + str5 + "\r\n";
                    }
                }
                reader.Close();
                str4 = str3.ToString();
                // A file that is empty or holds only whitespace gives an empty trimmed string, and
                // no SQL is sent. Otherwise the whole file text is executed as one batch, with no
                // guard of its own and no log entry.
                if (!string.IsNullOrEmpty(str4.Trim()))
                {
                    int num = DbHelperSQL.ExecuteSql(str4, editionName);
                }
            }
            catch
            {
            }
        }

        public void Initial_BluetoothPrintStyle(string editionName)
        {
            StringBuilder strSql = new StringBuilder();
            // This insert is guarded by Code alone, so an existing 9999016 style is left as it is,
            // whatever its other columns hold.
            strSql.Append("if((select count(*) from Belrator_BluetoothPrintStyle where Code='9999016')=0) INSERT INTO [Belrator_BluetoothPrintStyle] ( [Code], [Name], [Height], [Width] , [Scale], [Rotation], [FontSize], [SourceView], [DataBaseScript])  VALUES ( '9999016', '证书40≡0', 200, 200, 301, 0, 10, '', '{\"description\":\"\"}') ;");
            // This guard checks for any bill type under parent '9999', not for code 9999012 in
            // particular. When reached through Initial_BluetoothPrintBillTypeTeam's caller, a row
            // that step inserted makes this insert skip. StyleCode holds five style codes as one
            // comma-separated string.
            strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' )=0) INSERT INTO Belrator_BluetoothPrintBillType ( ParentCode, Code, Name, DefltNum, MaxPaper, StyleCode, psid ) VALUES ( '9999', '9999012', '磅单打印票据', 1, 1, '9999016,9999012,9999014,9999015,9999013', NULL ) ;");
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            AddOperationLog.DynamicAddOperationLog(strSql.ToString());
        }

        public void Initial_BluetoothPrintBillTypeDifference(string editionName)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the other bill types, this one sets DefltNum to 2.
            strSql.Append("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' and Code='9999017')=0)INSERT INTO Belrator_BluetoothPrintBillType([ParentCode], [Code],[Name],[PaperFormat],  [DefltNum],[MaxPaper])VALUES('9999','9999017','实际运量结算票','49.53mm×74.61mm',2,1);");
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            this.DataBaseScript = string.Join("{\"description\":\"\"}", new string[2]);
            AddOperationLog.DynamicAddOperationLog(DataBaseScript + strSql.ToString());
        }

        public void Initial_Belrator_BluetoothPrintTeam(string editionName, string SerVer)
        {
            StringBuilder strSql = new StringBuilder();
            // The values line up with the column list: PortName COM1, PortBaudRate 9600, PortDigit
            // 8, PortTermination 0, PortParity 0, PortByte 100 and PortTimeOut 100. Every prefix
            // code, release code and memo is empty.
            strSql.Append("if((select count(*) from Belrator_BluetoothPrintTeam where ParentCode='9999' and Code='9999012')=0)INSERT INTO Belrator_BluetoothPrintTeam([ParentCode],[Code] ,[Name] ,[PortName] ,[SerialPortType] ,[SerialPortModel] ,[PortBaudRate] ,[PortDigit] ,[PortTermination] ,[PortParity] ,[PortByte] ,[PortTimeOut] ,[PrefixCode1] ,[ReleaseCode1] ,[PrefixCode2] ,[ReleaseCode2],[PrefixCode3] ,[ReleaseCode3],[PrefixCode4] ,[ReleaseCode4],[PrefixCode5],[ReleaseCode5],[memo]) VALUES('9999' ,'9999012' ,'磅单号' ,'COM1' ,'' ,'' ,9600 ,8 ,0 ,0 ,100 ,100,'' ,'' ,'' ,'' ,'' ,'',	'',		'', '','','');");
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            // Instead of writing to the operation log, this step passes the same SQL and the
            // SerVer argument to DataAccess.ServerValue.
            DataAccess.ServerValue(strSql.ToString(), SerVer);
        }

        public void Initial_BluetoothH5PrintStyleModel(string editionName)
        {
            string str5 = "";
            string str3 = "";
            string str4 = "";
            try
            {
                // This follows the same read-and-execute steps as
                // Initial_BluetoothPrintStyleModel, with the same empty-line filtering, whitespace
                // check and silent catch. It reads BillPrinting.html from the HTML\BillPrinting
                // folder instead.
                System.IO.StreamReader reader = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\HTML\\BillPrinting\\BillPrinting.html", System.Text.Encoding.GetEncoding("UTF-8"));
                while (str5 != null)
                {
                    str5 = reader.ReadLine();
                    if ((str5 != null) && !str5.Equals(""))
                    {
                        str3 = str3 + str5 + "\r\n";
                    }
                }
                reader.Close();
                str4 = str3.ToString();
                if (!string.IsNullOrEmpty(str4.Trim()))
                {
                    int num = DbHelperSQL.ExecuteSql(str4, editionName);
                }
            }
            catch
            {
            }
        }

        public void Initial_BluetoothH5PrintStyle(string editionName)
        {
            StringBuilder strSql = new StringBuilder();
            // The SourceView inserted below is a fixed minimal HTML page. The guard on Code
            // '9999015' keeps an existing page from being replaced.
            strSql.Append("if((select count(*) from belrator_BluetoothH5PrintStyle where Code='9999015')=0)");
            strSql.Append(" INSERT INTO [belrator_BluetoothH5PrintStyle] ( [Code],[SourceView] )VALUES ('9999015','<!DOCTYPE html><html lang=\"en\"><head>    <meta charset=\"utf-8\">    <title>崔三水天然沙场证明打印预览</title></head><body>    请设置打印样式内容！</body></html>') ;");
            int num = DbHelperSQL.ExecuteSql(strSql.ToString(), editionName);
            AddOperationLog.DynamicAddOperationLog(strSql.ToString());
        }

        /// <summary>
        /// Runs every seeding step for one edition. SerVer is used only by the print-team step.
        /// </summary>
        public void Initial_Bluetooth(string editionName, string SerVer)
        {
            // Because the bill-type step runs before Initial_BluetoothPrintStyle, its '9999' row,
            // once inserted, makes the parent-level insert there skip. The two HTML-loading steps
            // come after the fixed style rows. Initial_BluetoothTranslucent and
            // Initial_BluetoothPrintFieldStyle run last.
            this.Initial_BluetoothPrintBillTypeTeam(editionName);
            this.Initial_BluetoothPrintPaper(editionName);
            this.Initial_BluetoothPrintStyle(editionName);
            this.Initial_BluetoothH5PrintStyle(editionName);
            this.Initial_BluetoothPrintStyleModel(editionName);
            this.Initial_BluetoothH5PrintStyleModel(editionName);
            this.Initial_BluetoothPrintBillTypeDifference(editionName);
            this.Initial_Belrator_BluetoothPrintTeam(editionName, SerVer);
            this.Initial_BluetoothTranslucent(editionName);
            this.Initial_BluetoothPrintFieldStyle(editionName);
        }
    }
}
