/*
 * Drives the startup of the main window: the constructor launches AsyncAccess on the thread pool,
 * which prepares folders under PublicClass.RunAddress, unpacks bundled files, reads the server
 * settings from the INI file, builds the database connection strings and checks the registration,
 * all off the UI thread. Configuration failures are reported by setting the shared RetValue field
 * to a code such as "DbsError", "Error" or "SetAcc". AsyncAccess then moves to the UI thread,
 * turns that code into a message box or a configuration page, and opens the account-set page only
 * when startup counted as successful. The bindable properties hold the INI values as read, while
 * the decrypted ones go into the static PublicClass settings and DbHelperSQL connection strings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Threading;
using System.Threading.Tasks;

using ZenraRo.Command;
using ZenraRo.Core.MVVM;
using ZenraRo.Core.Helper;
using ZenraRo.Areas.ManageCenter.Models;
using ZenraRo.Model;
using DBUtility;
using WELRENIX;

namespace ZenraRo.ViewModel
{
    /// <summary>
    /// View model bound to the main window; it keeps startup state in instance fields and pushes
    /// title and status text to the shared MainWindowModel.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {

        public MainViewModel()
        {
            WindowSettingCommand = new DelegateCommand(OnWindowSetting);
            WindowAboutCommand = new DelegateCommand(OnWindowAbout);
            // Runs the whole startup sequence on a pool thread without waiting for it, so the
            // constructor returns at once; the prompts are marshalled back to the UI thread inside
            // AsyncAccess.
            Task.Run(new Action(async () => await AsyncAccess()));
        }

        private string _MainTitle;
        public string MainTitle
        {
            set
            {
                _MainTitle = value;
                RaisePropertyChanged("MainTitle");
            }
            get
            {
                return _MainTitle;
            }
        }

        /// <summary>
        /// Decrypts the server, user and password values read from the INI file; GetServerConfig
        /// passes the key "Soft" in all three calls.
        /// </summary>
        private DESEncrypt des = new DESEncrypt();
        private WindowHelper Helper = new WindowHelper();
        /// <summary>
        /// Result code shared by the background and UI steps of AsyncAccess. Empty means no
        /// problem, a known code selects a prompt, and any other text is shown as is. It is written
        /// on the pool thread and read after the await.
        /// </summary>
        private string RetValue = string.Empty;
       
        private bool _Intercalate;
        public bool Intercalate
        {
            set
            {
                _Intercalate = value;
                RaisePropertyChanged("Intercalate");
            }
            get
            {
                return _Intercalate;
            }
        }

        /// <summary>
        /// Port read from the INI file; it is copied into PublicClass.port and shown in the
        /// "PortError" message.
        /// </summary>
        private int _Port;
        public int Port
        {
            set
            {
                _Port = value;
                RaisePropertyChanged("Port");
            }
            get
            {
                return _Port;
            }
        }

        private string _ServerIP;
        public string ServerIP
        {
            set
            {
                _ServerIP = value;
                RaisePropertyChanged("ServerIP");
            }
            get
            {
                return _ServerIP;
            }
        }

        private string _UserName;
        public string UserName
        {
            set
            {
                _UserName = value;
                RaisePropertyChanged("UserName");
            }
            get
            {
                return _UserName;
            }
        }

        /// <summary>
        /// Holds the password exactly as stored in the INI file; the decrypted form reaches
        /// PublicClass.SqlPwd only when this is not empty.
        /// </summary>
        private string _UserPwd;
        public string UserPwd
        {
            set
            {
                _UserPwd = value;
                RaisePropertyChanged("UserPwd");
            }
            get
            {
                return _UserPwd;
            }
        }

        private string _EditionName;
        public string EditionName
        {
            set
            {
                _EditionName = value;
                RaisePropertyChanged("EditionName");
            }
            get
            {
                return _EditionName;
            }
        }

        /// <summary>
        /// Database suffix read from the INI key "CopyAlloc"; GetServerConfig appends it to a fixed
        /// catalogue prefix and rejects "master" in any letter case.
        /// </summary>
        private string _SqlDbs;
        public string SqlDbs
        {
            set
            {
                _SqlDbs = value;
                RaisePropertyChanged("SqlDbs");
            }
            get
            {
                return _SqlDbs;
            }
        }

        private string _IfOpt;
        public string IfOpt
        {
            set
            {
                _IfOpt = value;
                RaisePropertyChanged("IfOpt");
            }
            get
            {
                return _IfOpt;
            }
        }

        private NotifyIcon notifyIcon;
        private static MainWindowModel _MainWindowModel = null;
        public static MainWindowModel MainWindowModel
        {
            get
            {
                // When nothing has been assigned, the getter falls back to
                // ManageCenterModel.MainWindowModel and keeps it, so later reads return that same
                // instance until the setter replaces it.
                if (_MainWindowModel == null)
                {
                    _MainWindowModel = ManageCenterModel.MainWindowModel;
                }
                return _MainWindowModel;
            }
            set
            {
                _MainWindowModel = value;
            }
        }


        /// <summary>
        /// A new command object is built on each read. Any exception while showing the database
        /// configuration page is swallowed, so a failure leaves the current page in place with no
        /// message.
        /// </summary>
        public ICommand DatabaseConfigCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        WindowHelper.ShowPageDBConfig();
                    }
                    catch
                    { }
                });
            }
        }

        //异步的访问
        public async Task AsyncAccess()
        {
            // Set inside the background task and read on the UI thread; it starts false, so a
            // configuration failure never opens the account-set page.
            bool Continue = false;
            Task configTask = Task.Run(() =>
            {
                // The first title is overwritten at once by the system name with server version
                // and editions.
                MainWindowModel.Title = "正在启动...";
                MainWindowModel.Title = PublicClass.SystemName + RALMEVELVersionClass.SerVer + " (" + RALMEVELVersionClass.SerEdition + " / " + RALMEVELVersionClass.RALMEVELEdition + ")";
                MainWindowModel.StatusText = PublicClass.SystemName + " 正在启动";
                // Pauses the background thread for one second before the file and configuration
                // work begins.
                Thread.Sleep(1000);
                // Order matters: Temp, IniFiles and Log must exist before UnZip works in IniFiles
                // and writes its log under Log, and GetServerConfig runs last, so its RetValue is
                // the one judged below.
                JudgeFolderDoesItExist();
                UnzipQuadavia();
                UnZip();
                GetServerConfig();
                // These four codes mean the configuration failed. For any other value, including
                // empty, the database is marked connected, Continue is set, and RetValue is
                // replaced with the result of IsIISsupported.
                string[] failures = { "DbError", "DbsError", "Error", "SetAcc" };
                if (!failures.Contains(RetValue))
                {
                    PublicClass.DatabaseConnectionStatus = true;
                    Continue = true;
                    RetValue = IsIISsupported();
                }
            });
            configTask.ConfigureAwait(false);
            await configTask;

            // 提示与页面切换在界面线程上
            await Task.Factory.StartNew(() => DispatcherHelper.Invoke(() =>
            {
                try
                {
                    string message = string.Empty;
                    // Maps each known code to a question. "SetAcc" and any other text fall to
                    // default, so an exception message from IsIISsupported is shown verbatim.
                    // Example: "DbsError" gives the invalid-database-name question.
                    switch (RetValue)
                    {
                        case "ErrorExit":
                            message = "中间件初始化失败，是否退出程序？";
                            break;
                        case "NoConfig":
                            message = "未找到配置文件";
                            break;
                        case "PortError":
                            message = "端口" + Port.ToString() + "已被占用，是否重新设置？";
                            break;
                        case "DbError":
                            message = "数据库连接失败，是否重新设置？";
                            break;
                        case "DbsError":
                            message = "数据库名称无效，是否重新设置？";
                            break;
                        case "Error":
                            message = "系统未授权，是否重新设置？";
                            break;
                        default:
                            message = RetValue;
                            break;
                    }
                    // An empty RetValue skips every prompt and goes straight to the Continue
                    // check.
                    if (!string.IsNullOrEmpty(RetValue))
                    {
                        if (RetValue == "ErrorExit")
                        {
                            // Yes ends the process at once with exit code 0; No returns without
                            // opening any page.
                            if (System.Windows.MessageBox.Show(message, "提示", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                            {
                                Environment.Exit(0);
                            }
                            return;
                        }
                        string[] configErrors = { "DbError", "DbsError", "Error" };
                        // For connection, database-name and licence codes the user may open the
                        // database configuration page; either answer returns, so the account-set
                        // page is not shown.
                        if (configErrors.Contains(RetValue))
                        {
                            if (System.Windows.MessageBox.Show(message, "提示", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            {
                                WindowHelper.ShowPageDBConfig();
                            }
                            return;
                        }
                        // A server value of "0" with no password lands here and opens the database
                        // configuration page without asking first.
                        if (RetValue == "SetAcc")
                        {
                            WindowHelper.ShowPageDBConfig();
                            return;
                        }
                        if (RetValue == "PortError")
                        {
                            if (System.Windows.MessageBox.Show(message, "提示", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            {
                                OnWindowSetting(true);
                            }
                            // Cleared whatever the answer, so after a port prompt the account-set
                            // page stays closed.
                            Continue = false;
                        }
                        else
                        {
                            // Any other non-empty text, such as an exception message from
                            // IsIISsupported, is only shown; Continue is left as it is, so the
                            // account-set page can still open afterwards.
                            MessageBoxResult result = System.Windows.MessageBox.Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    if (Continue)
                    {
                        // Reached only when the configuration passed and no branch above returned
                        // early.
                        WindowHelper.ShowPageAccountSetManagement();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions in the UI step are logged, not shown, and no page is switched.
                    LogHelper.WriteLog("读取配置失败：" + ex.Message);
                }
            }), CancellationToken.None, TaskCreationOptions.PreferFairness, TaskScheduler.Default);
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the exception message. Server and port
        /// appear in the status bar only when IIS publishes the site ("true").
        /// </summary>
        private string IsIISsupported()
        {
            string _RetValue = "";
            try
            {
                // Uses ==, so a null IsIISsupported takes the else branch instead of throwing; the
                // comparison is exact and case-sensitive.
                if (PublicClass.IsIISsupported == "true")
                {
                    MainWindowModel.StatusText = "服务器：" + PublicClass.SqlServer + "  端口：" + PublicClass.port.ToString();
                }
                else
                {
                    MainWindowModel.StatusText = PublicClass.SystemName + " 正在启动";
                }
            }
            catch(Exception ex)
            {
                // Whatever fails while setting the status text comes back as the message that
                // AsyncAccess shows.
                _RetValue = ex.Message;
            }
            return _RetValue;
        }

        private void JudgeFolderDoesItExist()
        {
            // Existing folders and their contents are left alone. A creation error is not caught
            // here; it ends the background task, and the await in AsyncAccess rethrows it before
            // any prompt is shown.
            if (!Directory.Exists(PublicClass.RunAddress + @"\Temp"))
            {
                DirectoryInfo di = Directory.CreateDirectory(PublicClass.RunAddress + @"\Temp");
            }
            if (!Directory.Exists(PublicClass.RunAddress + @"\IniFiles"))
            {
                DirectoryInfo di = Directory.CreateDirectory(PublicClass.RunAddress + @"\IniFiles");
            }
            if (!Directory.Exists(PublicClass.RunAddress + @"\Log"))
            {
                DirectoryInfo di = Directory.CreateDirectory(PublicClass.RunAddress + @"\Log");
            }
        }

        /// <summary>
        /// 解压Quadavia服务端文件夹
        /// </summary>
        private void UnzipQuadavia()
        {
            // Extraction and the desktop shortcut happen only while the Quadavia folder is absent.
            // Once it exists, neither is redone on later starts.
            if(!Directory.Exists(PublicClass.RunAddress + @"\Quadavia"))
            {
                try
                {
                    // The archiver runs hidden, and Start returns as soon as it launches, so
                    // extraction may still be running while the shortcut below is written.
                    Process process = new Process();
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.FileName = PublicClass.RunAddress + @"\WinRAR.exe";
                    ProcessStartInfo startinfo = process.StartInfo;
                    // With RunAddress C:\App this gives x -y "C:\App\Quadavia.rar"
                    // "C:\App\Quadavia". WinRAR's x extracts with paths and -y answers yes to every
                    // prompt.
                    string[] Cmd = { @"x -y """, PublicClass.RunAddress, @"\Quadavia.rar"" """, PublicClass.RunAddress, @"\Quadavia""" };
                    startinfo.Arguments = string.Concat(Cmd);
                    bool Exit = process.Start();

                    //添加CS结构快捷方式
                    string path_Desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    // Uses the Windows Script Host COM object to write a .lnk file on the current
                    // user's desktop; the target inside the Quadavia folder need not exist when
                    // the shortcut is saved.
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(path_Desktop + @"\博思资CS结构可客户端.lnk");
                    shortcut.TargetPath = PublicClass.RunAddress + @"\Quadavia\可安装版\Android\app-update.apk";
                    shortcut.WorkingDirectory = PublicClass.RunAddress + @"\Quadavia\可安装版\Android\";
                    shortcut.WindowStyle = 1;
                    shortcut.Description = "博思资安卓CS结构可客户端";
                    shortcut.Save();
                }
                catch(Exception ex)
                {
                    // A failure to launch the archiver or to write the shortcut is only logged;
                    // whether the step runs again on the next start depends only on whether the
                    // Quadavia folder exists.
                    LogHelper.WriteLog("解压Quadavia失败：" + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// 解压IniFiles目录
        /// </summary>
        /// <returns></returns>
        private bool UnZip()
        {
            // Stays false unless the unpack runs and reports success; this is also the return
            // value, which AsyncAccess does not use.
            bool Exit = false;
            try
            {
                // Unpacking happens only when IsIISsupported is "true" (IIS). The info
                // file is written only when RUnZip7ExIisDeleteDirctory reports true.
                if (PublicClass.IsIISsupported.Equals("true"))
                {
                    // The unpack is tried only when ExistIis reports true for the IniFiles folder.
                    if (ManageMethod.ExistIis(PublicClass.RunAddress + @"\IniFiles"))
                    {
                        Exit = ManageMethod.RUnZip7ExIisDeleteDirctory(PublicClass.RunAddress);
                    }
                    if (Exit)
                    {
                        ManageMethod.WriteUnZipSevenFileInfoTxt(PublicClass.RunAddress + @"\IniFiles", PublicClass.OptionRoot_IniFiles);
                    }
                }
            }
            catch (Exception ex)
            {
                // Equals throws when IsIISsupported is null, unlike the == test in IsIISsupported.
                // That error and any unpack error are written to Log\Unzipserverlog.txt and never
                // reach RetValue.
                PublicClass.LogOrErrorTxt(PublicClass.RunAddress + @"\Log\Unzipserverlog.txt", new string[] { ex.Message });
            }
            return Exit;
        }

        //DataConfig.xml已被放弃不再使用
        private void DataConfigXML()
        {
            try
            {
                // Copies only when no DataConfig.xml exists under RunAddress, so an existing file
                // is kept; a failed copy sets "ErrorExit", which AsyncAccess turns into the exit
                // question.
                if (!File.Exists(PublicClass.RunAddress + @"\DataConfig.xml"))
                {
                    File.Copy(PublicClass.RunAddress + @"\IniFiles\DataConfig.xml", PublicClass.RunAddress + @"\DataConfig.xml");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("复制DataConfig.xml失败：" + ex.Message);
                RetValue = "ErrorExit";
            }
        }

        //获取服务器配置
        private void GetServerConfig()
        {
            try
            {
                // Values come from the "ServerConfig" section; server, user and password are
                // decrypted further down.
                ServerIP = IniHelper.ReadValue("SQLServer", "ServerConfig");
                UserName = IniHelper.ReadValue("SQLUser", "ServerConfig");
                UserPwd = IniHelper.ReadValue("SQLPassword", "ServerConfig");
                SqlDbs = IniHelper.ReadValue("CopyAlloc", "ServerConfig");
                // Text that is not a whole number makes Convert.ToInt32 throw, skipping the rest
                // of this block, decryption included, and going to the catch.
                Port = Convert.ToInt32(IniHelper.ReadValue("ServerPort", "ServerConfig"));
                EditionName = IniHelper.ReadValue("CopyVersion", "ServerConfig");
                PublicClass.IfOptZT = "0";
                PublicClass.port = Port;
                PublicClass.SqlServer = des.Decrypt(ServerIP, "Soft");
                PublicClass.SqlUser = des.Decrypt(UserName, "Soft");
                // An empty password leaves PublicClass.SqlPwd unchanged rather than decrypting an
                // empty string.
                if (!string.IsNullOrEmpty(UserPwd))
                {
                    PublicClass.SqlPwd = des.Decrypt(UserPwd, "Soft");
                }
                PublicClass.IISSQLiteData = string.Format(@"Data Source={0}\Sqlite_Client.db", PublicClass.RunAddress);
                // A decrypted server of "0" with an empty password sets "SetAcc" and returns
                // before any connection string is built.
                if (PublicClass.SqlServer == "0")
                {
                    if (PublicClass.SqlPwd == "")
                    {
                        RetValue = "SetAcc";
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the second block still runs with whatever values
                // were set before the exception.
                LogHelper.WriteLog("读取配置失败：" + ex.Message);
            }

            try
            {
                // These two strings use fixed database names and pooling of up to 100 connections;
                // all three SQL Server strings share the decrypted server, user and password.
                DBUtility.DbHelperSQL.connectionStringtext = string.Format("Server={0};Database=nornenexWLT;Uid={1};Pwd={2};Pooling=true;Min Pool Size=0;Max Pool Size=100;Connection Lifetime=0;",
                    PublicClass.SqlServer, PublicClass.SqlUser, PublicClass.SqlPwd);
                DBUtility.DbHelperSQL.connectionStringtextSqlNew = string.Format("Server={0};Database=RALMEVELLogin_New;Uid={1};Pwd={2};Pooling=true;Min Pool Size=0;Max Pool Size=100;Connection Lifetime=0;",
                    PublicClass.SqlServer, PublicClass.SqlUser, PublicClass.SqlPwd);
                // The catalogue is the fixed prefix followed by SqlDbs. For example, SqlDbs "001"
                // gives Initial Catalog=TALRIFEN001. The other two strings use fixed database names
                // and the same credentials.
                string connectionFormat = "Data Source={0};Initial Catalog=TALRIFEN{1};Persist Security Info=True;User ID={2};Password={3}";
                object[] connectionArgs = new object[] { PublicClass.SqlServer, SqlDbs, PublicClass.SqlUser, PublicClass.SqlPwd };
                DBUtility.DbHelperSQL.connectionString = string.Format(connectionFormat, connectionArgs);
                DBUtility.DbHelperSQLite.connectionString = string.Format(@"Data Source={0}\Sqlite_Client.db", PublicClass.RunAddress);
                if (!string.IsNullOrEmpty(SqlDbs))
                {
                    // This check runs after the strings are built; trimming and upper-casing make
                    // "master", " Master " and "MASTER" all give "DbsError".
                    if (SqlDbs.Trim().ToUpper() == "MASTER")
                    {
                        RetValue = "DbsError";
                        return;
                    }
                }
                ServiceController loginService = new ServiceController("BibleLogin");
                Install Registasz;
                // On Windows 10 the service is started when it is not running; a failed start is
                // only logged, and the registration check below still runs.
                if (PublicClass.IsWindows10())
                {
                    if (!PublicClass.IsStart(loginService))
                    {
                        try
                        {
                            loginService.Start();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteLog("启动服务失败：" + ex.Message);
                        }
                    }
                }
                // The registration must pass both the server check and the code check; either
                // failure sets "Error", which AsyncAccess shows as the not-authorised question.
                Registasz = CommonSql.CheckRegistasz();
                if (!Registasz.ServerCheck)
                {
                    RetValue = "Error";
                    return;
                }
                DBUtility.PubReturnExTable DMZ_NO = CommonSql.GetDwDmhm();//存储网络解密的单位编码以及服务器端号
                DBUtility.PubReturnExTable DW_NO = CommonSql.GetDwDmhm();//存储服务器端解密的单位编码以及服务器端号
                DataTable dtVersionValue = CommonSql.GetVersionInfo();//存储公文版本信息
                if (!CommonSql.CheckRegistaszDMHM(Registasz))
                {
                    RetValue = "Error";
                    return;
                }
                // Each shared setting that is still empty is filled from the value held in this
                // view model; values already set are kept.
                if (PublicClass.SqlDbs.Length == 0)
                {
                    PublicClass.SqlDbs = SqlDbs;
                }
                if (PublicClass.EditionName.Length == 0)
                {
                    PublicClass.EditionName = EditionName;
                }
                if (PublicClass.SqlUser.Length == 0)
                {
                    PublicClass.SqlUser = UserName;
                }
                if (PublicClass.SqlServer.Length == 0)
                {
                    PublicClass.SqlServer = ServerIP;
                }
                if (PublicClass.SqlPwd.Length == 0)
                {
                    PublicClass.SqlPwd = UserPwd;
                }
                PublicClass.SqliteFileData = System.Windows.Forms.Application.StartupPath + @"\Sqlite_Client.db";
            }
            catch (Exception ex)
            {
                // Errors in this block are only logged; RetValue keeps its earlier value, so
                // AsyncAccess may still treat startup as successful.
                LogHelper.WriteLog("初始化数据库连接失败：" + ex.Message);
            }
        }

        #region 添加

        private void OnWindowSetting(object obj)
        {
            // Opens the settings dialog modally and discards its result; AsyncAccess also calls
            // this directly after a port prompt.
            bool? result = ManageCenterModel.ShowDialogWindow();
        }

        public ICommand WindowSettingCommand { get; }

        private void OnWindowAbout(object obj)
        {
            // Opens the about dialog modally; its result is not used.
            bool? result = AboutWindowModel.ShowDialogWindow();
        }


        public ICommand WindowAboutCommand { get; }

        #endregion

        #region 菜单

        /// <summary>
        /// 意见反馈
        /// </summary>
        public ICommand ClickFeedback
        {
            get
            {
                // Opens the feedback page with the system's default handler for the address; a new
                // command is built on each read.
                return new DelegateCommand((obj) =>
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "http://www.cnblogs.com/AllaRo/p/4218632.html";
                    bool Exit = process.Start();
                });
            }
        }

        /// <summary>
        /// 使用向导
        /// </summary>
        public ICommand ClickHelp
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    // Opens the usage guide page the same way as the feedback command.
                    Process process = new Process();
                    process.StartInfo.FileName = "http://www.cnblogs.com/AllaRo/p/4809320.html";
                    bool Exit = process.Start();
                });
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public ICommand ExitCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    // Asks for confirmation and, on Yes, shuts down through the WPF application,
                    // unlike the immediate Environment.Exit used after a failed startup.
                    MessageBoxResult messBoxResult = System.Windows.MessageBox.Show("你确定退出系统吗?", "退出系统", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (messBoxResult == MessageBoxResult.Yes)
                    {
                        System.Windows.Application.Current.Shutdown();
                    }
                });
            }
        }

        #endregion

        private delegate void FlushClient();
    }
}
