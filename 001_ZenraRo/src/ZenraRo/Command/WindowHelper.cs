/*
 * Gathers the desktop tool's helpers. It unpacks a server archive with 7z through cmd.exe, reads
 * and rewrites appSettings in the exe config, checks TCP listeners, starts the WlttyServer kept in
 * PublicClass._server, makes a Start Menu shortcut, checks the Administrator role, sets
 * loadAddress in a site's web.config, and downloads a file while moving a progress bar. Shared
 * state lives in PublicClass, mainly RunAddress, port, pathString, _server and IsEnableIIS, plus
 * the static fields here, which every WindowHelper instance shares.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Windows;
using System.Management;
using System.Collections.Generic;
using WELRENIX;
using ZenraRo.Core.Helper;
using IWshRuntimeLibrary;
using System.Windows.Controls;
using ZenraRo.Model;
using Newtonsoft.Json;
using System.Configuration;
using System.Xml;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.ComponentModel;

namespace ZenraRo.Command
{
    public partial class WindowHelper
    {
        /// <summary>
        /// Static delegates, so one assignment is seen by every caller; until something assigns
        /// them they are null, and invoking one then throws.
        /// </summary>
        public static Action ShowPageAddAccountSet;
        public static Action ShowPageAccountSetManagement;
        public static Action ShowPageAddVirtualDirectory;
        public static Action ShowPageVirtualDirectoryManagement;
        public static Action ShowPageDBConfig;

        /// <summary>
        /// Both start as new empty models, so reading a property before any assignment does not hit
        /// null.
        /// </summary>
        public static ZenraRo.Model.AccountSetModel EditAccountSet = new Model.AccountSetModel();
        public static ZenraRo.Model.IISModel EditVirtualDirectory = new Model.IISModel();
        /// <summary>
        /// Has no initializer and stays null until set.
        /// </summary>
        public static IList<ZenraRo.Model.IISModel> IISModels { get; set; }

        public WindowHelper()
        {
            
        }

        /// <summary>
        /// 解压WLTTY服务器文件
        /// </summary>
        public static bool UnZipWlttyServer(string filePath)
        {
            // Stays false on the missing-file return and on any exception, so callers see false
            // for every failure.
            bool isSuccess = false;
            try
            {
                Process cmd = new Process();
                cmd.StartInfo.FileName = "cmd.exe";        //设定需要执行的命令
                cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden; //不显示dos命令行窗口
                cmd.StartInfo.WorkingDirectory = PublicClass.RunAddress;//命令的工作目录
                cmd.StartInfo.CreateNoWindow = true;
                // Checked before Start, so a missing archive returns false without launching
                // cmd.exe.
                if (System.IO.File.Exists(filePath) == false)
                {
                    return false;
                }
                // cmd.exe runs 7z with /C; the archive is quoted and unpacked into the run folder.
                string zipcmd = string.Format(@"/C {0}\7z.exe x ""{1}"" -aoa -r0 -mmt=on -o""{0}""", PublicClass.RunAddress, filePath);
                // Compares only the first character, the drive letter. Example: RunAddress
                // "C:\App" and archive "D:\a.zip" give "/C D: && C:\App\7z.exe x ...", where
                // Substring(3) drops the leading "/C " so it is not repeated.
                if (PublicClass.RunAddress.Substring(0, 1) != filePath.Substring(0, 1))//如果不是在同一个盘符中哪先切换到该盘符 否则命令会出错
                {
                    string[] zipcmds = new string[4];
                    zipcmds[0] = "/C ";
                    zipcmds[1] = filePath.Substring(0, 2);
                    zipcmds[2] = " && ";
                    zipcmds[3] = zipcmd.Substring(3);

                    zipcmd = string.Concat(zipcmds);
                }
                cmd.StartInfo.Arguments = zipcmd;
                cmd.StartInfo.UseShellExecute = false;    //是否使用操作系统shell启动
                cmd.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息
                cmd.StartInfo.RedirectStandardOutput = true;
                cmd.Start();
                // Waits at most 8 seconds. Only a command that ended within them with exit code 0
                // counts as success.
                bool isExited = cmd.WaitForExit(8000);
                // The && short-circuit matters: ExitCode is read only after the process has
                // exited, since reading it earlier throws.
                isSuccess = isExited && cmd.ExitCode == 0;
                // Close frees this handle only; if the 8-second wait timed out, 7z keeps running.
                cmd.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Error("解压WLTTY服务器运行文件失败:" + ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// Linear scan with string.Equals, which is ordinal and case-sensitive, unlike the
        /// AppSettings indexer. Returns null when no key matches.
        /// </summary>
        public static string GetAppConfig(string strKey)
        {
            foreach (string key in ConfigurationManager.AppSettings)
            {
                if (string.Equals(key, strKey))
                    return ConfigurationManager.AppSettings[key];
            }
            return null;
        }
        /// <summary>
        /// 修改配置文件
        /// </summary>
        public static void UpdateAppConfig(string newKey,string newValue)
        {
            // The existence check reads the loaded AppSettings, while the change is made on a
            // Configuration object opened from the exe's config file.
            bool isModified = false; //记录该键是否已经存在

            //使用foreach遍历整个ConfigurationManager.AppSettings，如果已存在对应传入参数newKey的Key，把isModified设为true。
            foreach (string key in ConfigurationManager.AppSettings)
            {
                if (string.Equals(key, newKey))
                {
                    isModified = true;
 
                }
            }
 
            //Configuration对象是对exe.config中所有配置的抽象。
            
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            //若存在要修改的key，则先把该key删除，然后再重建
            if (isModified)
            {
                // Removing first matters: Add on an existing key in this collection appends the
                // new value after a comma instead of replacing it.
                config.AppSettings.Settings.Remove(newKey); 
            }
            config.AppSettings.Settings.Add(newKey, newValue);
            //保存对配置文件所作的更改，参数ConfigurationSaveMode.Modified是一个枚举类型，表示只保存更改过的值，没有更改的不保存。
            config.Save(ConfigurationSaveMode.Modified);
 
            //强制重新载入配置文件的AppSettings节点。
            ConfigurationManager.RefreshSection("appSettings");

        }

        /// <summary>
        /// 检测本机端口号是否被占用
        /// </summary>
        public bool CheckPorts(int Port)
        {
            // True means some TCP listener already uses the port; UDP ports are not checked.
            bool result = false;
            IPEndPoint[] ipEndPoint = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();     //获取所有的IP端点   
            for (int i = 0; i < ipEndPoint.Length; i++)
            { if (ipEndPoint[i].Port == Port)   //如果有端口在使用  
                { result = true; break; } }
            return result;
        }

        /// <summary>
        /// 启动IIS外部管理工具 创建本地对象
        /// </summary>
        public void StartIISservice()
        {
            try
            {
                // Builds and starts the server only when none exists, so a repeated call changes
                // nothing but still writes the log entry.
                if (PublicClass._server == null)
                {
                    PublicClass._server = new WlttyServer(PublicClass.port, PublicClass.pathString, PublicClass.RunAddress, "", false, false);// 实例化WebHost类

                    PublicClass._server.Start();//开启监听接口               
                    PublicClass.IsEnableIIS = false;



                }
            }
            catch (Exception ex)
            {
                // A failed start tears down any partly built server and sets _server back to null,
                // so the next call tries again.
                if (PublicClass._server != null)
                {
                    PublicClass._server.Stop();
                    PublicClass._server.Close();
                    PublicClass._server.Dispose();
                    PublicClass._server = null;
                }
                PublicClass.IsEnableIIS = false;
                PublicClass.exit = false;

                LogHelper.Error(System.Windows.Forms.Application.ProductName + "启动失败:" + ex);
            }
            try
            {
                // Logging errors are swallowed so they cannot change the outcome of the start.
                this.WindowsWriteLog("服务启动", string.Format("{0}启动端口{1}", PublicClass.port, PublicClass.pathString));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The folder used is the Start Menu, despite the variable name.
        /// </summary>
        private void CreateShortcut(string Title, string URL)
        {
            //桌面位置 
            string DesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

            this.CreateShortcutFile(Title, URL, DesktopPath);
        }
        private void CreateShortcutFile(string Title, string URL, string SpecialFolder)
        {
            // Example: Title "X" gives StartMenu\Program\X\X.lnk. CreateDirectory does nothing if
            // the folder already exists.
            string Dir = SpecialFolder + @"\Program\" + Title + @"\";
            System.IO.Directory.CreateDirectory(Dir);

            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Dir + Title + ".lnk");

            shortcut.TargetPath = URL;
            // A WSH window style of 1 opens the target in a normal window.
            shortcut.WindowStyle = 1;
            shortcut.Description = PublicClass.SystemName;
            shortcut.IconLocation = PublicClass.RunAddress + "//logo.ico";
            shortcut.WorkingDirectory = PublicClass.RunAddress;


            shortcut.Save();
        }

        /// <summary>
        /// 是否具有管理员权限
        /// </summary>
        public bool IsAdministrator()
        {
            // Under UAC a non-elevated process gets false even for a member of Administrators.
            return new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 更改配置文件
        /// </summary>
        public static void UpdateConfig(string FilePath)
        {
            // If web.config exists in FilePath, it is edited in place; otherwise the run folder's
            // web.config path and the target path are passed to RunWeb.
            if (System.IO.File.Exists(ZenraRoOperationHelper.PlusPathString(FilePath, @"\web.config")))
            {
                //设置读取文本的编码格式
                bool result = false;
                string filePath = ZenraRoOperationHelper.PlusPathString(FilePath, @"\web.config");
                XmlDocument saxmlsDoc = new XmlDocument();
                // A null resolver keeps Load from fetching external DTDs or entities.
                saxmlsDoc.XmlResolver = null;
                try
                {
                    saxmlsDoc.Load(filePath);
                    foreach (XmlNode node in saxmlsDoc.SelectSingleNode(@"//appSettings").ChildNodes)
                    {
                        // Comment and text nodes fail the name test before Attributes is read. An
                        // add element with no key attribute, or a missing appSettings node, throws
                        // and ends in the catch below.
                        if (node.Name.Trim().Equals("add") && node.Attributes["key"].Value.Trim().Equals("loadAddress"))
                        {
                            result = true;
                            break;
                        }
                    }
                    XmlNode root = saxmlsDoc.FirstChild;
                    // The file is saved only when a loadAddress entry already exists; none is
                    // created.
                    if (result)
                    {
                        XmlElement node = (XmlElement)saxmlsDoc.SelectSingleNode(@"//appSettings/add[@key='loadAddress']");
                        node.SetAttribute("value", PublicClass.RunAddress);
                        saxmlsDoc.Save(filePath);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("更新配置文件错误:" + ex.Message);
                }
            }
            else
            {
                ZenraRoOperationHelper.RunWeb(ZenraRoOperationHelper.PlusPathString(PublicClass.RunAddress, @"\web.config"), ZenraRoOperationHelper.PlusPathString(FilePath, @"\web.config"));
            }
        }
        /// <summary>
        /// 下载文件 
        /// </summary>
        /// <param name="URL">下载文件地址</param>
        /// <param name="filename">存放文件地址</param>
        /// <param name="prog">进度条</param>
        public static void DownloadFile(string URL, string filename, ProgressBar prog)
        {
            try
            {
                // Downloads on the calling thread in 1024-byte chunks. Example: 2500 bytes are
                // read as 1024, 1024 and 452, leaving the bar at 2500.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                HttpWebResponse myrp = (HttpWebResponse)req.GetResponse();
                // ContentLength is -1 when the server sends no length.
                long totalBytes = myrp.ContentLength;

                if (prog != null)
                {
                    prog.Maximum = (int)totalBytes;
                }
                Stream st = myrp.GetResponseStream();
                // FileMode.Create overwrites any existing file at that path.
                Stream so = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, (int)by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // Processes pending Windows messages between chunks so the window keeps
                    // responding during the loop.
                    System.Windows.Forms.Application.DoEvents();             
                    so.Write(by, 0, osize);
                    if (prog != null)
                    {
                        prog.Value = (int)totalDownloadedByte;
                    }
                    osize = st.Read(by, 0, (int)by.Length);
                }

                so.Close();
                st.Close();
            }
            catch (Exception)
            {
                // Rethrows unchanged, so callers must handle network and file errors themselves.
                throw;
            }
        }
    }


}
