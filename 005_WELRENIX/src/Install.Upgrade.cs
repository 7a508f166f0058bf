/*
 * Upgrades an installed database and loads its SQL script files. UpgradeTableData turns the server
 * version into a number, runs each versioned data step whose threshold is at or above it, then
 * runs edition-specific fix SQL. InstallStoredProcedure picks the script folder for an edition,
 * runs the shared DBversion- scripts and then that folder's scripts through CreateSqlProcedure,
 * and finally removes the UpdateEditionName folder with DeleteDir. CreateSqlProcedure retries
 * failed scripts for as long as each pass makes progress. Most errors are shown through
 * Method.ShowMsgError or turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using DBUtility;
using System.Windows.Forms;

namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// 更新表及数据
        /// </summary>
        public bool UpgradeTableData(string SqlDbs, string EditionName, string SerVer, string SerEdition, string RALMEVELEdition,bool CopyRightShow)
        {

            double nowver = 0.0f; // 2019.04.01 当前是哪个版本升级后的。

            try
            {
                int StuEditionName = Convert.ToInt32(RALMEVELEditionName.EditionName_学生版);//14
                int TeaEditionName = Convert.ToInt32(RALMEVELEditionName.EditionName_老师版);//17
                int Com2018Edition = Convert.ToInt32(PortalEditionName.EditionName_企业版2018);//25
                // Joins the first three dot-separated parts into one integer, so "3.4.6" becomes
                // 346. A version with fewer than three parts throws here and lands in the catch
                // below.
                int nowVer = Convert.ToInt32(SerVer.Split('.')[0] + SerVer.Split('.')[1] + SerVer.Split('.')[2]);
                // These checks are not else-if, so every step whose threshold is at or above the
                // current version runs, oldest first. For example, version 3.5.0 (350) runs the
                // 350, 352, 354, 356 and 358 steps in that order.
                if (nowVer <= 336)//3.3.6
                {
                    bool IsVersion = new A_UpdateData().UpdateData336(SqlDbs, EditionName, SerVer, SerEdition, CopyRightShow, nowver);
                }
                if (nowVer <= 342)//3.4.2
                {
                    bool IsVersion = new A_UpdateData().UpdateData342(EditionName);
                }
                if (nowVer <= 346)//3.4.6
                {
                    bool IsVersion = new A_UpdateData().UpdateData346(EditionName, nowver);
                }
                if (nowVer <= 350)//3.5.0
                {
                    bool IsVersion = new A_UpdateData().UpdateData350(EditionName);
                }
                if (nowVer <= 352)//3.5.2
                {
                    bool IsVersion = new A_UpdateData().UpdateData352(EditionName);
                }
                if (nowVer <= 354)//3.5.4
                {
                    bool IsVersion = new A_UpdateData().UpdateData354(EditionName);
                }
                if (nowVer <= 356)//3.5.6
                {
                    bool IsVersion = new A_UpdateData().UpdateData356(EditionName);
                }
                if (nowVer <= 358)//3.5.8
                {
                    bool IsVersion = new A_UpdateData().UpdateData358(EditionName);
                }
                Method.WriteLogTxt(@"注册表_集团标准版" + SerVer + ".reg");
                BasePhoneInterface basePhone = BasePhoneFactory.ProduceBasePhone(EditionName);
                //2019.4.03 增加这个升级，让功能列表，IP列表带参数..
                if (string.IsNullOrEmpty(VersionOld))
                {
                    // Runs only when VersionOld is null or empty, using the phone interface built
                    // for this edition.
                    bool UpdVersion = A_UpdateData.UpgradeTableDataOldVer(basePhone, EditionName);
                }
                // For the community edition, the shared community fix SQL is joined with the
                // student variant's fix SQL when that variant is installed, and the two run as one
                // batch.
                if (RALMEVELEdition == PortalEditionName.EditionName_社区.ToString())
                {
                    //社区版需要处理两个
                    string SQLFix = Method.GetFixSqlStr(SqlDbs, PortalEditionName.EditionName_社区.ToString()); ;
                    if (EditionName == Convert.ToInt32(RALMEVELProjectList.INSTALL_社区版_学生版).ToString())
                    {
                        SQLFix += Method.GetFixSqlStr(SqlDbs, Convert.ToInt32(RALMEVELProjectList.INSTALL_社区版_学生版).ToString());
                    }
                    int IU = Method.RALMEVELExecSql(SQLFix, EditionName);
                }
                // Exactly one of these branches runs. The student variant uses the fix SQL keyed
                // by the enum member's name, and every other edition uses the SQL keyed by
                // EditionName itself.
                if (EditionName == Convert.ToInt32(RALMEVELProjectList.INSTALL_SELSARO_学生版).ToString())
                {
                    int IsVersionBy = Method.RALMEVELExecSql(Method.GetFixSqlStr(SqlDbs, RALMEVELProjectList.INSTALL_SELSARO_学生版.ToString()), EditionName);
                }
                else
                {
                    int IsTeaVersionBy = Method.RALMEVELExecSql(Method.GetFixSqlStr(SqlDbs, EditionName), EditionName);
                }
                //执行服务器的SQL
                int ToIsO = Method.RALMEVELExecSql(Method.GetFixSqlStr(SqlDbs, Convert.ToInt32(RALMEVELProjectList.INSTALL_SELSARO_优科).ToString()), EditionName);
                StringBuilder allExSql = new StringBuilder();
                int IsDefault = Method.RALMEVELExecSql(allExSql.ToString());//执行数据库前的SQL                                           
            }
            catch (Exception err)
            {
                // The failure is only shown to the user, and execution still falls through to
                // return true.
                Method.ShowMsgError("GenerateDatabase抛出异常：" + Method.GetExceptionInfo(err));
            }
            return true;
        }
        
        /// <summary>
        /// 安装存储过程
        /// </summary>
        public bool InstallStoredProcedure(string SerVer, string SerEdition, string EditionName)
        {

            // Keeps the caller's name, which is passed to CreateSqlProcedure as the execution name
            // even after EditionName is replaced below.
            string logEditionName = EditionName;//这个是原来的SQL文件夹名字
            //2019.02.11 如果是复杂版，就要看 .config 里要使用的是哪个。比如使用老师版，就要把老师版文件夹里的SQL包 覆盖 复杂版的包。
            DataTable projectTable = BaseProjectFactory.CreateISqlService().GetDataTable(BaseProject.GetProject(), string.Format("select thispath from pub_project where name = '{0}'", (EditionName ?? "").Replace("'", "''")));
            // The folder switches to the first row's thispath only when more than one project has
            // this name. With one row or none, the edition name is used as given.
            if (Method.ConvertToInt(projectTable.Rows.Count) > 1)
            {
                EditionName = projectTable.Rows[0]["thispath"].ToString();//如果重名的，就取排在前面的
            }

            string dbStr = Method.GetSqlDBName(this);
            StringBuilder allBuilder = new StringBuilder();
            try
            {
                // Collects only plain files in the InstallSql root whose names start with
                // DBversion-; the type check leaves out subfolders.
                List<FileSystemInfo> dbversFIs = new DirectoryInfo(Application.StartupPath + "\\" + "InstallSql").GetFileSystemInfos().Where(file => file.GetType() == typeof(FileInfo) && file.Name.StartsWith("DBversion-")).ToList();

                // The root scripts run first with an empty prefix, so CreateSqlProcedure keeps
                // each whole name minus .txt as its index. The edition folder's scripts run after
                // them.
                bool IsVersionBy = CreateSqlProcedure(dbversFIs.ToArray(), dbversFIs.Count(), "", logEditionName);//加载SQL文件
                FileSystemInfo[] allfiInfos = new DirectoryInfo(Application.StartupPath + "\\" + "InstallSql" + "\\" + EditionName).GetFileSystemInfos();
                bool IsVersionTo = CreateSqlProcedure(allfiInfos.ToArray(), allfiInfos.Length, EditionName, logEditionName);//加载SQL文件
                string UpdateEditionName = Application.StartupPath + "\\" + "UpdateEditionName";

                // The results of both CreateSqlProcedure calls and of DeleteDir do not change what
                // this method returns.
                bool IsAccount = DeleteDir(UpdateEditionName);

            }
            catch (Exception err)
            {
                Method.ShowMsgError("InstallStoredProcedure抛出异常：" + Method.GetExceptionInfo(err));
                // Returns false for exceptions thrown in the try block, such as a missing
                // InstallSql or edition folder.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除文件夹和存储过程文件
        /// </summary>
        public bool DeleteDir(string file)
        {
            // Works depth first: files are deleted, subfolders are emptied by recursion, and the
            // folder itself is deleted last, because the non-recursive Directory.Delete needs an
            // empty folder. Any exception, including one for a path that does not exist, yields
            // false.
            try
            {
                //去除文件夹和子文件的只读属性
                //去除文件夹的只读属性
                System.IO.DirectoryInfo fileInfo = new DirectoryInfo(file);
                fileInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                //去除文件的只读属性
                System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                if (Directory.Exists(file))
                {
                    string[] allfile = Directory.GetFileSystemEntries(file);
                    for (int i = 0; i < allfile.Length; i++)
                    {
                        string path = allfile[i];
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        else
                        {
                            bool Ds = DeleteDir(path);
                        }
                    }
                    // If a recursive call failed, this folder is not empty, so this call throws
                    // and the method returns false.
                    Directory.Delete(file);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 执行查询sql
        /// </summary>
        public bool CreateSqlProcedure(FileSystemInfo[] fsinfos, int count, string editName, string LogEditionName)
        {
            // dbStr replaces the interface-edition number token in each script's text before that
            // script runs.
            string dbStr = Method.GetSqlDBName(this);
            //添加不成功列表
            List<FileSystemInfo> editlistInfo = new List<FileSystemInfo>();
            foreach (FileSystemInfo item in fsinfos)
            {
                try
                {
                    // Strips the editName prefix and the four-character .txt suffix. With editName
                    // "3" and file "313.txt", Substring(1, 2) gives "13". A name shorter than both
                    // parts throws, and the file is counted as failed.
                    string index_editName = item.Name.Substring(editName.Length, item.Name.Length - ".txt".Length - editName.Length);

                    //剔除编辑老师版
                    if (Method.StringEquals(editName, RALMEVELProjectList.INSTALL_集团复杂版_老师版.ToString()) || Method.StringEquals(editName, RALMEVELProjectList.INSTALL_集团复杂版_新版老师手机版.ToString()))//3--集团复杂版_老师版，18
                    {
                        // For these two editions, files with index 3, 4, 13 or 23 are skipped and
                        // never added to the failure list.
                        if (Method.StringEquals(index_editName, "3") || Method.StringEquals(index_editName, "4") || Method.StringEquals(index_editName, "13") || Method.StringEquals(index_editName, "23"))
                            continue;//跳过
                    }

                    string strkong = "";
                    // Scripts are read as GB2312. Blank lines are dropped, and each kept line gets
                    // CRLF appended.
                    using (StreamReader readreder = new StreamReader(item.FullName, System.Text.Encoding.GetEncoding("GB2312")))
                    {
                        string enter;
                        while ((enter = readreder.ReadLine()) != null)
                        {
                            if (!Method.StringIsNullOrEmpty(enter))
                            {
                                enter = Method.ReplaceStr(enter, Convert.ToInt32(RALMEVELEditionName.EditionName_接口版).ToString(), dbStr);//替换文字
                                strkong = strkong + enter + "\r\n"; //添加换行
                            }
                        }
                    }
                    strkong = Method.ReplaceStr(strkong, Convert.ToInt32(RALMEVELEditionName.EditionName_接口版).ToString(), dbStr);
                    if (!Method.StringEquals(Method.ConvertToStr(strkong), ""))
                    {
                        // A result of 0 from RALMEVELExecSql counts as a failure, as does any
                        // exception from reading or executing the script.
                        if (Method.RALMEVELExecSql(strkong, LogEditionName) == 0)
                        {
                            editlistInfo.Add(item);//创建存储过程不成功
                        }
                    }
                }
                catch (Exception)
                {
                    editlistInfo.Add(item);
                }
            }
            //执行SQL脚本        
            if (Method.ConvertToInt(editlistInfo.Count) > 0)
            {
                // Recursion continues only while a pass makes progress. With 5 files and 2
                // failures, the 2 are retried; if both fail again, 2 equals count and the method
                // stops with false. This lets a script that depends on one later in the list
                // succeed on a following pass.
                if (Method.ConvertToInt(editlistInfo.Count) != count)
                {
                    return CreateSqlProcedure(editlistInfo.ToArray(), Method.ConvertToInt(editlistInfo.Count), editName, editName);
                }
            }
            // True only when no script failed.
            if (Method.ConvertToInt(editlistInfo.Count) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
