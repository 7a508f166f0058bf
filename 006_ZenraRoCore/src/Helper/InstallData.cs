/*
 * Installer helper routines: builds a random account-set identifier, copies folder trees, checks
 * Windows services and TCP ports, prepares the SQL Server connection string kept in
 * DbHelperSQL.connectionStringtextSqlNew, and rewrites appSettings entries in a site's web.config.
 * The two SQL routines share one flow. If Conn.txt is missing, they first pass a text built from
 * PublicClass values to DbHelperSQL.ExecuteSql and then set the connection string. If Conn.txt is
 * present, they only set that string, and CreateSqlDBAndData then goes on to a switchover and data
 * backup. Every member is static except SetWebConfig, which needs an instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using DBUtility;

/// <summary>
/// 用于安装的相关函数
/// </summary>
namespace ZenraRo.Core.Helper
{
    public partial class InstallData
    {
        public InstallData()
        { }

        /// <summary>
        /// 生成账套的唯一标识
        /// </summary>
        /// <returns></returns>
        public static string CreateAccountSetGUID()
        {
            #region 得到唯一的整数从申请的guid推算出得到
            //初始化长整数初始值
            long val = 20;

            //取得GUID的byte数组
            byte[] work = Guid.NewGuid().ToByteArray();

            //计数器
            int index = 0;
            // Every one of the 16 GUID bytes is folded into val, so two calls differ even within
            // the same tick.
            while (index < work.Length)
            {
                byte b1 = work[index];

                // val starts at 20 and is multiplied by byte+28, so each factor lies between 28
                // and 283 and is never zero: a first byte of 0 gives 560, a first byte of 255
                // gives 5660. After a few bytes the product leaves the long range and, in the
                // default unchecked context, wraps around, so val may be negative.
                val *= b1 + 28 ;
                index += 1;
            }
            #endregion

            // Subtracting the current Ticks can also give a negative number, so the text after
            // AccountSet may start with a minus sign.
            return "AccountSet" + (val - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 拷贝目录相关信息
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="copySubDirs"></param>
        /// <returns></returns>
        public static bool CopyDirectory(DirectoryInfo source, DirectoryInfo destination, bool copySubDirs)
        {
            try
            {
                // Existing files in the destination are overwritten. The destination folder itself
                // must already exist for CopyTo to succeed; each subfolder is created before it is
                // copied into.
                FileInfo[] files = source.GetFiles();
                foreach (FileInfo info in files)
                {
                    // Only the file name is kept, so source\a.txt lands at destination\a.txt.
                    info.CopyTo(Path.Combine(destination.ToString(), info.Name), true);
                }
                if (copySubDirs)
                {
                    foreach (DirectoryInfo info2 in source.GetDirectories())
                    {
                        string path = Path.Combine(destination.ToString(), info2.Name);
                        Directory.CreateDirectory(path);
                        // copySubDirs is passed on unchanged, so with true the whole tree is
                        // copied depth first, and the loop stops at the first subfolder that
                        // reports false.
                        bool flag = CopyDirectory(info2, new DirectoryInfo(path), copySubDirs);
                        if (!flag)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Any exception ends the copy and yields false, as does a failed subfolder. Files
                // copied before the failure stay in place.
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在sqlserver服务
        /// </summary>
        /// <returns></returns>
        public static bool ExistSqlServerService()
        {
            bool flag = false;
            ServiceController[] controllerArray = System.ServiceProcess.ServiceController.GetServices();
            for (int i = 0; i < controllerArray.Length; i++)
            {
                // The service name is lowercased and trimmed before an exact match, so MSSQLSERVER
                // matches in any letter case, while any longer or different name does not.
                if (controllerArray[i].ServiceName.ToString().ToLower().Trim().Equals("mssqlserver"))
                {
                    // The loop does not stop here; the result is true if at least one service
                    // matched.
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 判断ServiceController是否启动
        /// </summary>
        /// <param name="psc"></param>
        /// <returns></returns>
        public static bool IsServiceControllerStart(ServiceController psc)
        {
            bool flag = false;
            try
            {
                // Only Running counts; StartPending, Paused and the other states give false.
                if (psc.Status.Equals(ServiceControllerStatus.Running))
                {
                    flag = true;
                }
                return flag;
            }
            catch (Exception ee)
            {
                // The rethrown exception is a plain Exception whose message holds the original
                // exception text, so callers cannot catch it by the original type.
                throw new Exception(ee.ToString());
            }
        }

        /// <summary>
        /// 判断目录是否存在
        /// </summary>
        /// <param name="Str_Path"></param>
        /// <returns></returns>
        public static bool Boo_DirExist(string Str_Path)
        {
            // Directory.Exists returns false instead of throwing for null, empty or malformed
            // paths, and for paths the caller may not read.
            return Directory.Exists(Str_Path);
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="Str_File"></param>
        /// <returns></returns>
        public static bool Boo_FileExist(string Str_File)
        {
            // Like Boo_DirExist, this returns false rather than throwing for null, empty or
            // unreadable paths.
            return File.Exists(Str_File);
        }

        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="path"></param>
        public static void CreateSqlData(string path)
        {
            try
            {
                // Conn.txt is looked for in the folder reached by applying FileHelper.GetParent
                // six times to IPHelper.GetCurrentPath(); its absence selects the branch that runs
                // the script first.
                if (FileHelper.Boo_FileExist(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(IPHelper.GetCurrentPath())))))) + "\\Conn.txt")
                    == false)
                {
                    string Str_Conn = "web.config";
                    string[] STR_1 = new string[7];
                    // Slots 1, 3 and 5 hold PublicClass values behind the same prefix, and slots 2
                    // and 4 hold the caller's path; web.config is appended after StrAdd's result.
                    STR_1[1] = "\\*\\*\\" + PublicClass.pacp;

                    STR_1[2] = path;

                    STR_1[3] = "\\*\\*\\" + PublicClass.wsp;
                    STR_1[4] = path;
                    STR_1[5] = "\\*\\*\\" + PublicClass.rfp;

                    string Str_Ver = StringHelper.StrAdd(STR_1) + Str_Conn;
                    try
                    {
                        // A failure of the script goes on to the caller, and then the connection
                        // string below is not set.
                        DbHelperSQL.ExecuteSql(Str_Ver);

                        string[] StrArr = new string[7];

                        // The connection string carries only server, uid and pwd, so no database
                        // is named and SQL Server uses the login's default database.
                        StrArr[0] = "server=";
                        StrArr[1] = PublicClass.SqlServer;
                        StrArr[2] = ";uid=";
                        StrArr[3] = PublicClass.SqlUser;
                        StrArr[4] = ";pwd=";
                        StrArr[5] = PublicClass.SqlPwd;
                        StrArr[6] = "";

                        DbHelperSQL.connectionStringtextSqlNew = StringHelper.StrAdd(StrArr);

                    }
                    catch
                    {
                        throw;
                    }



                    return;
                }

                // With Conn.txt present no script runs; the same connection string is built as in
                // the other branch.
                string[] StrArr1 = new string[7];

                StrArr1[0] = "server=";
                StrArr1[1] = PublicClass.SqlServer;
                StrArr1[2] = ";uid=";
                StrArr1[3] = PublicClass.SqlUser;
                StrArr1[4] = ";pwd=";
                StrArr1[5] = PublicClass.SqlPwd;
                StrArr1[6] = "";

                DBUtility.DbHelperSQL.connectionStringtextSqlNew = StringHelper.StrAdd(StrArr1);

            }
            catch
            {
                throw;
            }


        }

        /// <summary>
        /// 创建数据库与数据
        /// </summary>
        /// <param name="VirtualName"></param>
        public static void CreateSqlDBAndData(string VirtualName)
        {
            // Unlike CreateSqlData, the path slots of the script use this backup folder under
            // PublicClass.RunAddress instead of a caller-supplied path.
            string STR_RunPath = PublicClass.RunAddress + "DATA\\备份文件";

            // The backup folder is created before either branch runs.
            if (!Directory.Exists(STR_RunPath))
            {
                DirectoryInfo direction = FileHelper.CreateDirGetDirectoryInfo(STR_RunPath);
            }



            try
            {


                // Same Conn.txt test and branch layout as CreateSqlData.
                if (FileHelper.Boo_FileExist(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(FileHelper.GetParent(IPHelper.GetCurrentPath())))))) + "\\Conn.txt")
                    == false)
                {
                    string Str_Conn = "web.config";
                    string[] STR_1 = new string[7];
                    STR_1[1] = "\\*\\*\\" + PublicClass.pacp;

                    STR_1[2] = STR_RunPath;

                    STR_1[3] = "\\*\\*\\" + PublicClass.wsp;
                    STR_1[4] = STR_RunPath;
                    STR_1[5] = "\\*\\*\\" + PublicClass.rfp;

                    string Str_Ver = StringHelper.StrAdd(STR_1) + Str_Conn;
                    try
                    {
                        DbHelperSQL.ExecuteSql(Str_Ver);

                        string[] StrArr = new string[7];

                        StrArr[0] = "server=";
                        StrArr[1] = PublicClass.SqlServer;
                        StrArr[2] = ";uid=";
                        StrArr[3] = PublicClass.SqlUser;
                        StrArr[4] = ";pwd=";
                        StrArr[5] = PublicClass.SqlPwd;
                        StrArr[6] = "";

                        DbHelperSQL.connectionStringtextSqlNew = StringHelper.StrAdd(StrArr);
                    }
                    catch
                    {
                        throw;
                    }
                    return;
                }

                string[] StrArr1 = new string[7];

                StrArr1[0] = "server=";
                StrArr1[1] = PublicClass.SqlServer;
                StrArr1[2] = ";uid=";
                StrArr1[3] = PublicClass.SqlUser;
                StrArr1[4] = ";pwd=";
                StrArr1[5] = PublicClass.SqlPwd;
                StrArr1[6] = "";

                DBUtility.DbHelperSQL.connectionStringtextSqlNew = StringHelper.StrAdd(StrArr1);

            }
            catch
            {
                throw;
            }

            // This runs only when Conn.txt exists and the connection string above was set; a
            // failure above goes on to the caller.
            WELRENIX.Install install = new WELRENIX.Install();

            // Switchover runs before DataBackup, and VirtualName is passed only to the backup.
            install.Switchover();

            bool yy = install.DataBackup(VirtualName);

        }

        /// <summary>
        /// 检测端口占用
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool PortInUse(int port)
        {
            bool inUse = false;

            IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }

            return inUse;
        }

        /// <summary>
        /// 设置webconfig
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="ConnectionString"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool SetWebConfig(string filePath, string ConnectionString, string version)
        {
            bool flag = false;
            // filePath is a folder; the file edited is always web.config inside it.
            string xmlFullName = Path.Combine(filePath, "web.config");
            string physicalPath = @"<add key=""ConnName"" value=""server=(local)" + "\\" + PublicClass.SqlServer + @"; database=" + filePath + @"; integrated security=&quot;false&quot;; uid=" + PublicClass.SqlUser + @"; pwd=" + PublicClass.SqlPwd + @"""/>";
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlFullName);

                // Each add node under configuration/appSettings is checked against three keys.
                // Keys that are absent are not created, and the file is still saved and true
                // returned.
                foreach (XmlNode node in doc.SelectNodes("configuration/appSettings/add"))
                {

                    XmlAttributeCollection attrCol = node.Attributes;

                    // If a node lacks a key or value attribute, the indexer gives null, the access
                    // throws, and the catch reports the error and returns false.
                    if (attrCol["key"].Value.ToString() == "ConnName")
                    {

                        if (attrCol["value"].Value.ToString() != ConnectionString)
                        {

                            // The value is written only when it differs, but the save below runs
                            // either way.
                            attrCol["value"].Value = ConnectionString;

                        }

                    }
                    if (attrCol["key"].Value.ToString() == "VersionHao")
                    {
                        if (attrCol["value"].Value.ToString() != version)
                        {

                            attrCol["value"].Value = version;

                        }

                    }
                    if (attrCol["key"].Value.ToString() == "UdpListenPort")
                    {
                        if (attrCol["value"].Value.ToString() != filePath)
                        {

                            // UdpListenPort receives filePath itself, the same folder path used to
                            // locate the file.
                            attrCol["value"].Value = filePath;

                        }

                    }
                }
                doc.Save(xmlFullName);
                flag = true;
            }
            catch (Exception ee)
            {
                // Any load, edit or save error is shown in a message box with the full exception
                // text instead of being thrown, and the method returns false.
                MessageBox.Show("更改web.config出现问题，原因：" + ee.ToString());
                flag = false;

            }
            return flag;
        }




    }
}
