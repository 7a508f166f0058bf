/*
 * Builds the tables, indexes, view, foreign keys and seed rows of the WLT system store, written in
 * PostgreSQL dialect (BYTEA, TEXT, IF NOT EXISTS), and runs them one piece at a time.
 * CreateWltSystemDataStructure appends every statement to one StringBuilder, with the "#UI_SEG#"
 * marker between pieces. It then passes the whole text to SqlAnalyser.CommandTextSplit and sends
 * each non-blank piece to ExeSql. The order of the appends is the order in which the statements
 * run, so tables come before their indexes, the view, seed rows and foreign keys. Only the
 * FW_DASQL row depends on input: virtualname and the path returned by
 * fi_CreateDataBaseBackUpCreatePath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using ClassLibraryMD.Npgsql;

namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// 创建WLT系统存储结构
        /// </summary>
        public bool CreateWltSystemDataStructure(string virtualname)
        {
            // Collects the whole script as one string. A piece ends at the next "#UI_SEG#", so a
            // missing separator between two appends merges two statements into a single piece.
            StringBuilder v_strSQLList = new StringBuilder();
            // The piece after this statement starts with a "#UI_SEG#" separator, so it runs as
            // its own piece.
            v_strSQLList.Append("CREATE TABLE TSYSTEMUI (SYSUINAME VARCHAR(64) PRIMARY KEY NOT NULL,  SYSUIDESC VARCHAR(100) , STATUS VARCHAR(1) DEFAULT '1', PRGID NUMERIC DEFAULT 1, PRGNAME VARCHAR(32)  , IGNOREPARMCHECK INT DEFAULT 0, SYSUITYPE INT DEFAULT 0, FILEPATH VARCHAR(140), CYTYPE VARCHAR(2))"); ;
            // The composite key (SYSUINAME, GROUPINDEX) lets one UI name own several numbered
            // segment rows, each holding a BYTEA payload.
            v_strSQLList.Append("#UI_SEG#CREATE TABLE TSYSTEMUISEG (SYSUINAME VARCHAR(64), GROUPINDEX INT, ISENCRYPT INT DEFAULT 0, FILEBYTES BYTEA, STATUS VARCHAR(1) DEFAULT '1', unpakcsql smallint, CONSTRAINT PK28 PRIMARY KEY (SYSUINAME, GROUPINDEX))");
            v_strSQLList.Append("#UI_SEG#CREATE TABLE WLTPRINTCFG (PRINTKEY VARCHAR(200) NOT NULL, PRINTCODE VARCHAR(100), PRINTNAME VARCHAR(100), PRINTURL VARCHAR(1024), DARTASQL TEXT, DESCR TEXT, PRINTTYPE VARCHAR(10), RIGHTLIMIT VARCHAR(1) NOT NULL DEFAULT '0', CONSTRAINT PK31 PRIMARY KEY (PRINTKEY))");
            v_strSQLList.Append("#UI_SEG#CREATE TABLE TSYSTEMUIHISTORY (SYSUIHISTORYNAME VARCHAR(64), SYSUINAME VARCHAR(64), CTYPE VARCHAR(20), STATUS VARCHAR(1) DEFAULT '1', CREATEUSER VARCHAR(20), CREATETIME VARCHAR(20), cMemo VARCHAR(200))");
            v_strSQLList.Append("#UI_SEG#CREATE TABLE CFDEFAULT( CKEY VARCHAR(60)NOT NULL, CVAL VARCHAR(2000), CMEMO VARCHAR(300), CCHECK VARCHAR(1),  CONSTRAINT PK53 PRIMARY KEY (CKEY))");
            // Seed settings for CFDEFAULT, keyed by CKEY. Any single quote inside a value is
            // written as '' so that it stays inside the SQL literal.
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('金融终端XML配置档路径', '/WebSplit/ReportServer/NormModel', '初始值金融终端XML配置档路径', '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('金融终端XML实例化配置档路径', '/WebSplit/ReportServer/NormModelInitial', '0', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('金融终端UI模板XML路径', '/WebSplit/ReportServer/NormModelTemplate', '0', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('金融终端XML文件存储方式', '1', '如果是1：则组件将相关配置档采用文件方式保存；如果是2：则采用数据库方式保存.', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('金融终端所插入的OA报表日期变量', '$DATE1', '在金融终端模型中定义的，指标公式计算中的日期变量，该变量需要模拟OA报表中的日期变量，从OA报表传递的数据中取得.', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('OA服务器数据库配置', '@Database=jdbc/SQLJNDI/c.jdbc.SQLFormulaInfoJDBCJNDI||jdbc/ReportJNDI||jdbc/ReportJNDI', '如果公式中涉及到各种数据库格式的格式化功能（如当前月的值、当前季度累计的值等）需要用到本参数库指定的数据库.', '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('默认的兼容老程序报表模型的模型保存路径', '/c:/WebSplit/ReportServer/NormModel', '本参数库主要用来对CFReport4Client.jar069b1111b7b54aadb35bb83af92220f6.jar的压缩方式进行设置的，缺省是 cz.如果是\"cz\"，那么数据库中存储的所有的字符创的长度超过200K的情况下，进行压缩；如果是\"all\"，那么，对于数据库中字符串全部进行压缩；如果是\"nozip\"将不压缩.', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('对金额数据生成不平衡的报表给与提示而不强制终止的开关', '0', '如果JSP中调用自动生成功能的时候，出现了不平衡，常常会直接报错；如果设置本参数库为true，那么出现该情况下，只会给与提示说山东三张表出现了不平衡，不会终止程序的运行.', '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('设置多页签下是否按照页签的样例格式执行计算及各种操作', '1', '如果参数库为默认值false，那么客户端本身设置下来的格式为准，而不是页签的实际格式；如果是true，那么就按照页签的实际的样式安装页签进行计算、查询、保存以及校验计算，并且在切换页签的时候，实时变更设定的样式.', '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('加客户签名的客户端程序对服务器开放的IP地址段', '', '因为加签的报表不能动态修改，所以升级的时候不需要督导客户签名比较困难，我们设置多个IP端.各个IP段用||隔离', '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('加密处理使用开关', '0', '如果设定为1，那么服务器端启动加密处理功能的措施，只允许10.193.16.140的IP上的客户端获取和下载本参数库所设定的系统更新参数.', '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO CFDEFAULT(CKEY, CVAL, CMEMO, CCHECK) VALUES('项目打印函数', 'WLTPrintUtil.setPrintParam(''/WebSplit/Report/ProcessReportW.jsp'', {''UIName'' : ''UIName'', ''DASQL'' : ''DaSql'', ''ret'' : ''ret'', ''viewUrl'' : ''ViewUrl'', ''ctrlInfo'' : ''CtrlInfo'', ''printCfg'' : ''PrintConfig'', ''allLengthfield'' : ''AllLengthField'' }, ''pages'');', '默认打印函数', '1')");
            // One append yields two pieces, because the two ALTER statements are joined by their
            // own separator.
            v_strSQLList.Append("#UI_SEG#ALTER TABLE TSYSTEMUI ADD CONSTRAINT FK29 FOREIGN KEY (SYSUINAME) REFERENCES TSYSTEMUI (SYSUINAME)#UI_SEG#ALTER TABLE TSYSTEMUISEG ADD CONSTRAINT FK28 FOREIGN KEY (SYSUINAME) REFERENCES TSYSTEMUI (SYSUINAME)");
            // IF NOT EXISTS lets this statement succeed when FW_DASQL is already present. FW_DASQL
            // has to exist before FK21 on FW_DASQLHISTORY is added further down.
            v_strSQLList.Append("#UI_SEG#CREATE TABLE IF NOT EXISTS FW_DASQL(DAINDEX INT, DAORDER INT, DATYPE INT, SQLLIST TEXT, DANAME TEXT, JNDINAME TEXT, DASQLURL TEXT, PRIMARY KEY(DAINDEX))");

            #region 文件

            string[] v_arrsql = null;
            System.Collections.Hashtable table = new System.Collections.Hashtable();
            string v_strpath = string.Empty;
            // Any failure while reading the XML is swallowed, which leaves v_strpath empty and
            // falls through to the default below.
            try
            {
                // Reads the nodes that XPathHelper.GetXPath2 selects from the names System,
                // Dispose and WLT-DataStructure in the file at XmlHelper.XmlFilePath.
                XmlNodeList nodes = XmlHelper.GetNodeList(XmlHelper.XmlFilePath, XPathHelper.GetXPath2("System", "Dispose", "WLT-DataStructure"), table);
                string v_s = string.Empty;
                foreach (XmlNode n in nodes)
                {
                    // The inner text of every matched node is joined in document order.
                    v_s += n.InnerText;
                }
                // The joined text is kept only when it is longer than 150 characters; otherwise
                // v_strpath stays empty.
                if (v_s.Length > 150)
                {
                    v_strpath = v_s;
                }
            }
            catch { }

            if (v_strpath.Trim() == "")
            {
                // Default value when the XML supplied nothing: six digits in two-digit year,
                // month, day order.
                v_strpath = DateTime.Now.ToString("yyMMdd");
            }

            // The FW_DASQL seed row is added only when this call returns a non-empty path.
            string v_strNewDir=this.fi_CreateDataBaseBackUpCreatePath(virtualname);
            if (!string.IsNullOrEmpty(v_strNewDir))
            {
                string v_strbakpath = v_strNewDir;
                // Splitting on '/' assumes a leading slash. For "/x/y/z/f.sql" the parts are "",
                // "x", "y", "z" and "f.sql": v_strpath = "x", jndiname = "z" and filename =
                // "f.sql". A path without '/' makes arrpath[1] throw.
                string[] arrpath = v_strbakpath.Split('/');
                // Replaces any value taken from the XML or from the date default with the first
                // segment of the backup path.
                v_strpath = arrpath[1];
                string jndiname = arrpath[arrpath.Length - 2];
                string filename = arrpath[arrpath.Length - 1];
                // Single quotes in virtualname are doubled so that the value stays inside the SQL
                // literal. A null virtualname is written as an empty string.
                v_strSQLList.Append("#UI_SEG#INSERT INTO FW_DASQL(DAINDEX, DAORDER, DATYPE, SQLLIST, DANAME, JNDINAME, DASQLURL) VALUES (1, 50, -1, '', '通用简易SQL对象', '" + (virtualname ?? string.Empty).Replace("'", "''") + "', ")
                .Append("'" + ("/" + v_strpath + "/" + jndiname + "/" + filename.Replace(".sql", "")).Replace("'", "''") + "')");
                
            }
            // Closes the optional FW_DASQL piece, so the next CREATE TABLE starts a piece of its
            // own whether or not the insert was added.
            v_strSQLList.Append("#UI_SEG#");

            #endregion

            #region 表结构

            v_strSQLList.Append("CREATE TABLE FW_MODELMARK(ID INT PRIMARY KEY NOT NULL, DMARK VARCHAR(32))#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE LIMITUSER (CNAME VARCHAR(32) PRIMARY KEY NOT NULL, CPASSWORD VARCHAR(30), ANCESTORCODE VARCHAR(32), CODELEVEL INT, CODEDESCR VARCHAR(30), CODETEXT VARCHAR(60), BEHIND1 VARCHAR(100), BEHIND2 VARCHAR(100), BEHIND3 VARCHAR(100), DEADTIME CHAR(13), BEHIND4 VARCHAR(30),BEHIND5 VARCHAR(32), CTYPE VARCHAR(10), CPASSWORDCHANGE VARCHAR(1))#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE LIMITFUN (FNAME VARCHAR(32) PRIMARY KEY NOT NULL, DESCR VARCHAR(64), FTYPE SMALLINT, BEHIND1 VARCHAR(32), BEHIND2 VARCHAR(32), EXPRESSOR VARCHAR(120), COMMANDNO VARCHAR(1))#UI_SEG#");
            // The key (LIMITUSERNAME, LIMITFUNNAME) allows one row per user and function pair. The
            // foreign keys that point this table at LIMITUSER and LIMITFUN are added later in the
            // script.
            v_strSQLList.Append("CREATE TABLE LIMITROLE( PRIMARY KEY(LIMITUSERNAME,LIMITFUNNAME), LIMITUSERNAME VARCHAR(32), LIMITFUNNAME VARCHAR(32), BEHIND1 VARCHAR(32), EXPRESSOR VARCHAR(200), COMMANDNO VARCHAR(1));#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FW_DASQLHISTORY (DAINDEX INT, DAORDER INT, CREATEUSER VARCHAR(20), CREATETIME VARCHAR(20), CDESC TEXT, HISTORYINDEX INT, PRIMARY KEY(HISTORYINDEX))");
            // The CREATE and the INSERT share one piece, joined by a semicolon, so ExeSql receives
            // both in one call.
            v_strSQLList.Append("#UI_SEG#CREATE TABLE FW_DASQL_DEBUG (DEBUG_INDEX INT) ;INSERT INTO FW_DASQL_DEBUG (DEBUG_INDEX) VALUES (0)#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FW_CHKRESULT (INDEX INT PRIMARY KEY NOT NULL, CID TEXT, CTURNID TEXT, CNAME TEXT, DESCR TEXT, CASE1 TEXT, CTYPE TEXT, CASE2 TEXT, CASE3 TEXT, WORKNO TEXT, CCID TEXT, CDATE TEXT, CTIME TEXT)#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FW_IPSCOPE(DNAME TEXT, STARTIP TEXT, ENDIP TEXT)#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE LIMITROLEFUNTREE (GRPFUNNAME VARCHAR(32), FUNDESCR VARCHAR(64), FUNPIX INT, FUNPARA VARCHAR(320), FUNFAP VARCHAR(320), FUNLEVEL INT NOT NULL, FUNSTATUS CHAR(1) NOT NULL, FUNTYPE SMALLINT, BEHIND1 VARCHAR(100), BEHIND2 VARCHAR(100), BEHIND3 VARCHAR(100), BEHIND4 VARCHAR(100), BEHIND5 VARCHAR(100), CODEAPLTYPE CHAR(1), MENUSHOW CHAR(1), CODEFEV VARCHAR(32), PRIMARY KEY(GRPFUNNAME,CODEFEV))#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FW_ICONRPTCLASS (ICONCLASSID VARCHAR(32) PRIMARY KEY NOT NULL, ICONCLASSNAME VARCHAR(200), PARENTICONID VARCHAR(32), ISCATEGORY INT, CCLASSID VARCHAR(100), CPARENTCLASSID VARCHAR(100), CLEVEL INT, DESCR VARCHAR(200), EDITABLE VARCHAR(100), BEHIND1 VARCHAR(100), BEHIND2 VARCHAR(100), BEHIND3 VARCHAR(100), CQUERY VARCHAR(200))#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FW_REPORTBYICON(RPTID VARCHAR(32) NOT NULL, RPTNAME VARCHAR(200), RPTTYPE INT, ICONCLASSID VARCHAR(32), RELATIONTYPE VARCHAR(20), DESCR VARCHAR(200), REPORTNAME2 VARCHAR(200), REPORTNAME3 VARCHAR(200), BEHIND1 VARCHAR(100), BEHIND2 VARCHAR(100), BEHIND3 VARCHAR(100), BEHIND4 VARCHAR(100), BEHIND5 VARCHAR(100), PRIMARY KEY(RPTID, RPTNAME, ICONCLASSID))#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE IF NOT EXISTS FW_SQLGETTER (SQLINDEX INT, SQLNAME TEXT, TEMPLATESQL TEXT, OBJECTSQL TEXT)#UI_SEG#");
            v_strSQLList.Append("CREATE TABLE FRCONFIG (KEY VARCHAR(32) NOT NULL, VALUE VARCHAR(2000), REMARK VARCHAR(256), UPDATETIME VARCHAR(14), PRIMARY KEY(KEY)) ");
            // This append ends with a separator, and each index append below ends with one too, so
            // every index becomes its own piece.
            v_strSQLList.Append("#UI_SEG#create table FW_ICONREFRESH(ICONCLASSID VARCHAR(20) NOT NULL,CLEVEL INTEGER NOT NULL, CCLASSID VARCHAR(100))#UI_SEG#");


            #endregion

            #region 索引

            v_strSQLList.Append("CREATE INDEX IDX_FW_MARK ON FW_MODELMARK(DMARK)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITUSER_INDEXNAME1 ON LIMITUSER(CPASSWORD)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITUSER_INDEXNAME2 ON LIMITUSER(CODETEXT)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITUSER_INDEXNAME3 ON LIMITUSER(CODELEVEL)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITUSER_INDEXNAME4 ON LIMITUSER(DEADTIME)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITUSER_INDEXNAME5 ON LIMITUSER(ANCESTORCODE)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_MODELMARK ON FW_MODELMARK(DMARK)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITFUN_INDEXNAME1 ON LIMITFUN(DESCR)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX LIMITFUN_INDEXNAME2 ON LIMITFUN(FTYPE)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_IPSCOPE ON FW_IPSCOPE(DNAME)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME1 ON FW_ICONRPTCLASS(ICONCLASSNAME)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME2 ON FW_ICONRPTCLASS(PARENTICONID)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME3 ON FW_ICONRPTCLASS(ISCATEGORY)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME4 ON FW_ICONRPTCLASS(CCLASSID)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME5 ON FW_ICONRPTCLASS(CPARENTCLASSID)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME6 ON FW_ICONRPTCLASS(CLEVEL)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONRPTCLASS_INDEXNAME7 ON FW_ICONRPTCLASS(CQUERY)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_REPORTBYICON_INDEXNAME1 ON FW_REPORTBYICON(RPTTYPE)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_REPORTBYICON_INDEXNAME2 ON FW_REPORTBYICON(ICONCLASSID)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_SQLGETTER_INDEX1 ON FW_SQLGETTER (SQLINDEX)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONREFRESH_INDEX1 ON FW_ICONREFRESH(ICONCLASSID)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONREFRESH_INDEX2 ON FW_ICONREFRESH(CLEVEL)#UI_SEG#");
            v_strSQLList.Append("CREATE INDEX FW_ICONREFRESH_INDEX3 ON FW_ICONREFRESH(CCLASSID)#UI_SEG#");

            #endregion

            #region 视图

            // Dropping first lets CREATE VIEW run when the view already exists. The two are
            // separate pieces, and the loop moves on to the CREATE whatever ExeSql returns for the
            // DROP.
            v_strSQLList.Append("#UI_SEG#DROP VIEW V_WLTSYSUIH");
            // Yields one row per TSYSTEMUISEG segment, joined to its TSYSTEMUI row by SYSUINAME.
            // The segment STATUS is renamed SEGSTATUS so that it does not clash with the UI's own
            // STATUS.
            v_strSQLList.Append("#UI_SEG#CREATE VIEW V_WLTSYSUIH AS select a.SYSUINAME, a.SYSUIDESC, a.PRGID, a.PRGNAME, a.STATUS, a.IGNOREPARMCHECK, c.STATUS as SEGSTATUS, c.GROUPINDEX, c.ISENCRYPT, c.FILEBYTES, a.SYSUITYPE, a.FILEPATH, a.CYTYPE from TSYSTEMUI a, TSYSTEMUISEG c where a.SYSUINAME=c.SYSUINAME");
            #endregion

            #region 权限

            // Seeds the '#ROOT#' function, the admin user and the role that links them. The role
            // row names both keys, so it is appended after the two rows it refers to.
            v_strSQLList.Append("#UI_SEG#INSERT INTO LIMITFUN (FNAME, DESCR, FTYPE,COMMANDNO) VALUES ('#ROOT#', '权限管理系统', -1,'0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO LIMITUSER (CNAME, CPASSWORD, ANCESTORCODE, CODELEVEL, CODETEXT,CPASSWORDCHANGE,CTYPE) VALUES('admin','admin','0',0,'系统管理员','0','1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO LIMITROLE (LIMITUSERNAME, LIMITFUNNAME, COMMANDNO) VALUES('admin','#ROOT#','0')");
            #endregion

            #region 外键

            v_strSQLList.Append("#UI_SEG#");
            // The three ALTER statements form one piece, separated by semicolons and sent to
            // ExeSql in a single call. The cascade rules on LIMITROLE delete or rename role rows
            // when the referenced user or function changes.
            v_strSQLList.Append("ALTER TABLE FW_DASQLHISTORY add CONSTRAINT FK21 FOREIGN KEY (DAINDEX) REFERENCES FW_DASQL (DAINDEX);");
            v_strSQLList.Append("ALTER TABLE LIMITROLE add CONSTRAINT LIMITROLE_FK_1 FOREIGN KEY (LIMITUSERNAME) REFERENCES LIMITUSER (CNAME) ON DELETE CASCADE ON UPDATE CASCADE;");
            v_strSQLList.Append("ALTER TABLE LIMITROLE add CONSTRAINT LIMITROLE_FK_2 FOREIGN KEY (LIMITFUNNAME) REFERENCES LIMITFUN (FNAME) ON DELETE CASCADE ON UPDATE CASCADE ;");
            #endregion

            #region 插入数据

            // A single append carries several FRCONFIG inserts, each split into its own piece by
            // the separators between them.
            v_strSQLList.Append("#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ImgDisplayType', '1', '影像显示类型（1表示IMG，2表示EMBED，3表示压缩格式的IMG，4表示PDF）', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ImgDir', '/WorkFlowMail/mail/infoupload/applyupload/file/file320/', '按流程设置的影像实际存储路径，修改此设置请移步修改config.json', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ImgGetRem', '/WorkFlowMail/mail/infoupload/applyupload/file/file320-compressed/', '压缩格式影像的实际存储路径，通常情况下为ImgDir的路径加上-compressed', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ImgGetLocal', 'C:/WebSplit/WorkFlowMail/mail/infoupload/applyupload/file/file320', '影像的本地存储路径，系统将根据该路径来判断是否使用本地存储的影像', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('PdfRem', 'http://203.0.113.10:8080/SmartV/file/320', 'PDF影像存储路径', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('AbbyyServiceAddress', 'http://203.0.113.10:8080/abbyy/service.asmx', 'OCR识别服务路径', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ExPdfPath', 'C:/Windows', '视频文件转换成pdf路径(需要ffmpeg、swftools支持，预留功能暂不启用)', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('MinWindowsUSize', '300', '最小弹出框宽度', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('MinWindowsVSize', '600', '最小弹出框大小', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ImgListDir', '', '影像快捷列表路径，平台启动时，上传路径下的影像名称都将缓存至服务器内存里，当批量上传影像至目录下时。需更新缓存才可即时获取最新的影像。', null)#UI_SEG#INSERT INTO FRCONFIG(KEY, VALUE, REMARK, UPDATETIME)VALUES ('ExPdfPath', 'C:/Windows', '文件转换路径，用以存储视频文件转换的路径', null) ");




            // Print settings keyed by PRINTKEY. The JavaScript in PRINTURL has its quotes doubled
            // to fit inside the SQL literal.
            v_strSQLList.Append("#UI_SEG#INSERT INTO WLTPRINTCFG (PRINTKEY, PRINTCODE, PRINTNAME, PRINTURL, DARTASQL, DESCR, RIGHTLIMIT) VALUES ('M.交易状态.存量客户查询', 'M.交易状态.存量客户查询', '存量客户查询', null, null, null, '0')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO WLTPRINTCFG (PRINTKEY, PRINTCODE, PRINTNAME, PRINTURL, DARTASQL, DESCR, RIGHTLIMIT) VALUES ('ES.取指定客户信息.精灵', 'ES.取指定客户信息.精灵', '精灵', 'WLTPrintUtil.setPrintParam(''/WebSplit/Report/ProcessReportW.jsp'', { ''UIName'' : ''UIName'', ''DASQL'' : ''DaSql'', ''ret'' : ''ret'', ''viewUrl'' : ''ViewUrl'', ''ctrlInfo'' : ''CtrlInfo'', ''printCfg'' : ''PrintConfig'', ''allLengthfield'' : ''AllLengthField''}, ''pages'');', null, null, '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO WLTPRINTCFG (PRINTKEY, PRINTCODE, PRINTNAME, PRINTURL, DARTASQL, DESCR, RIGHTLIMIT) VALUES ('ES.取指定客户信息.全文检索', 'ES.取指定客户信息.全文检索', '全文检索', 'WLTPrintUtil.setPrintParam(''/WebSplit/Report/ProcessReportW.jsp'', { ''UIName'' : ''UIName'', ''DASQL'' : ''DaSql'', ''ret'' : ''ret'', ''viewUrl'' : ''ViewUrl'', ''ctrlInfo'' : ''CtrlInfo'', ''printCfg'' : ''PrintConfig'', ''allLengthfield'' : ''AllLengthField''});', null, null, '1')");
            v_strSQLList.Append("#UI_SEG#INSERT INTO WLTPRINTCFG (PRINTKEY, PRINTCODE, PRINTNAME, PRINTURL, DARTASQL, DESCR, RIGHTLIMIT) VALUES ('常用-孤立网吧查询.超级查询', '常用-孤立网吧查询.超级查询', '超级查询', 'WLTPrintUtil.setPrintParam(''/WebSplit/Report/ProcessReportW.jsp'', { ''UIName'' : ''UIName'', ''DASQL'' : ''DaSql'', ''ret'' : ''ret'', ''viewUrl'' : ''ViewUrl'', ''ctrlInfo'' : ''CtrlInfo'', ''printCfg'' : ''PrintConfig'', ''allLengthfield'' : ''AllLengthField''}, ''pages'');', null, null, '1')");
            // Root node of the function tree. Its GRPFUNNAME matches the '#ROOT#' function seeded
            // earlier.
            v_strSQLList.Append("#UI_SEG#INSERT INTO LIMITROLEFUNTREE(GRPFUNNAME, FUNFAP, FUNPARA, FUNTYPE, FUNLEVEL, FUNSTATUS, MENUSHOW ) VALUES ('#ROOT#', '0', '', -1, 0, '1','N')");
            v_strSQLList.Append("#UI_SEG#");
            
            #endregion

            // The splitter's pieces are run by the loop below in the same order they were
            // appended.
            v_arrsql = SqlAnalyser.CommandTextSplit(v_strSQLList.ToString());

            #region 插入数据
            bool a = true;
            for (int i = 0; i < v_arrsql.Length; i++)
            {
                // Skips blank pieces, such as the one left where two separators meet between the
                // last index and the DROP VIEW.
                if (v_arrsql[i].Trim() == "")
                {
                    continue;
                }

                List<string> v_list = new List<string>();
                // A piece that contains "<<createIndex>>" is never added to v_list, so it is not
                // executed. Every other piece goes in as the list's single entry.
                if (v_arrsql[i].IndexOf("<<createIndex>>") == -1)
                {
                    v_list.Add(v_arrsql[i]);
                }
                for (int j = 0; j < v_list.Count; j++)
                {
                    string v_sql = v_list[j];
                    // Only the text before "#UI_DESC#" is executed. For example, "CREATE TABLE T(X
                    // INT)#UI_DESC#note" runs as "CREATE TABLE T(X INT)".
                    if (v_list[j].IndexOf("#UI_DESC#") > -1)
                    {
                        v_sql = v_list[j].Substring(0, v_list[j].IndexOf("#UI_DESC#"));
                    }
                    // ExeSql is placed before && so that it still runs after an earlier failure.
                    // Once any call returns false, a stays false.
                    a = ExeSql(v_sql) && a;
                }
            }

            #endregion

            return true;
        }   
    }
}
