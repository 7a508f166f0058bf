/*
 * Backs a settings page where the user enters the SQL Server address, user name and password,
 * checks them, and on success stores them. The save command checks the fields, then builds
 * connection strings on the static database helpers. It then runs Save on a worker task while
 * IsBusy drives a busy indicator. Save returns a fixed result string that the UI-thread
 * continuation in the async ExcuteSave maps to a message, a follow-up window or a dialog. The
 * entered values are committed to PublicClass only once the connection test passes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using DBUtility;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Views.Window;

namespace ZenraRo.ViewModel
{
    public class PageDBConfigViewModel : ViewModelBase
    {
        #region 构造函数

        public PageDBConfigViewModel()
        {
            // Fills the editable fields from the values already held in PublicClass, so the page
            // opens showing the current configuration.
            this.InitData();
        }

        #endregion

        #region 自定义字段

        private readonly WindowHelper Helper = new WindowHelper();

        private bool _IsBusy;

        private string _busyTitle;

        private ObservableCollection<string> _IpList;

        private string _ServerIP;

        private string _UserName;

        private string _UserPwd;

        #endregion

        #region 自定义属性

        public bool IsBusy
        {
            get { return this._IsBusy; }
            set
            {
                this._IsBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        public string BusyTitle
        {
            get { return this._busyTitle; }
            set
            {
                this._busyTitle = value;
                this.RaisePropertyChanged(() => this.BusyTitle);
            }
        }

        public ObservableCollection<string> IpList
        {
            get { return this._IpList; }
            set
            {
                this._IpList = value;
                this.RaisePropertyChanged(() => this.IpList);
            }
        }

        /// <summary>
        ///数据源
        /// </summary>
        public string ServerIP
        {
            get { return this._ServerIP; }
            set
            {
                this._ServerIP = value;
                this.RaisePropertyChanged(() => this.ServerIP);
            }
        }

        /// <summary>
        ///用户名
        /// </summary>
        public string UserName
        {
            get { return this._UserName; }
            set
            {
                this._UserName = value;
                this.RaisePropertyChanged(() => this.UserName);
            }
        }

        /// <summary>
        ///密码
        /// </summary>
        public string UserPwd
        {
            get { return this._UserPwd; }
            set
            {
                this._UserPwd = value;
                this.RaisePropertyChanged(() => this.UserPwd);
            }
        }

        #endregion

        #region 自定义命令

        public ICommand SaveCommand
        {
            // Each read of the property builds a new DelegateCommand bound to ExcuteSave; no
            // command instance is cached.
            get { return new DelegateCommand(new Action<object>(this.ExcuteSave)); }
        }

        public ICommand CancelCommand
        {
            get { return new DelegateCommand(new Action<object>(this.ExcuteCanCel)); }
        }

        #endregion

        #region 自定义方法

        private void InitData()
        {
            // Values are trimmed only when loaded; what the user types later is used as entered.
            this.ServerIP = PublicClass.SqlServer.Trim();
            this.UserName = PublicClass.SqlUser.Trim();
            this.UserPwd = PublicClass.SqlPwd.Trim();
        }

        private void ExcuteSave(object obj)
        {
            string msgText = string.Empty;
            // Only the server and user name are required; an empty password passes and is
            // formatted into the strings as-is.
            if (string.IsNullOrEmpty(this.ServerIP))
            {
                msgText = "请验证数据源";
            }
            else if (string.IsNullOrEmpty(this.UserName))
            {
                msgText = "请验证用户名称";
            }

            // When a check fails the warning is shown and nothing is changed: no connection string
            // is touched and no save starts.
            if (!string.IsNullOrEmpty(msgText))
            {
                var result = System.Windows.MessageBox.Show(msgText, PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }
            //初始化连接字符串
            DbHelperSQLite.connectionString = string.Format(@"Data Source={0};Pooling=true;", PublicClass.RunAddress);
            // Here the password sits inside single quotes while the second string leaves it
            // unquoted; Save rebuilds both strings in the same form on the worker thread.
            DbHelperSQL.connectionStringtext = string.Format(@"server={0};uid={1};pwd='{2}';database=nornenexWLT", this.ServerIP, this.UserName, this.UserPwd);
            DbHelperSQL.connectionStringtextSqlNew = string.Format(@"server={0};UID={1};PWD={2};DATABASE=RALMEVELLogin_New;pooling=true;Connect Timeout=600", this.ServerIP, this.UserName, this.UserPwd);

            // Calls the parameterless async overload, so this handler returns before the
            // connection test finishes.
            this.ExcuteSave();
        }

        private async void ExcuteSave()
        {
            string ReturnValues = string.Empty;
            //创建等待
            this.BusyTitle = "正在连接数据库,请稍候...";
            //开启Busy
            this.IsBusy = true;
            // Save runs off the UI thread. The extra one-second sleep keeps the busy indicator
            // visible at least that long even when Save returns at once.
            Task task = new Task(delegate
            {
                ReturnValues = this.Save();
                Thread.Sleep(1000);
            });
            task.Start();
            // Because the handler started on the UI thread, execution comes back there after the
            // await. FromCurrentSynchronizationContext below then captures the UI context, so the
            // continuation can safely show windows.
            await task;
            //异步后更新Ui
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    this.IsBusy = false;

                    string MsgValue = string.Empty;
                    string Value = ReturnValues;
                    // Only the success string gets a new message. Every other value, including the
                    // install-failure text from Save, passes through unchanged and is shown as the
                    // warning text.
                    switch (Value)
                    {
                        case "数据链接成功":
                            MsgValue = "数据库重启成功,返回登陆窗口登陆工作!";
                            break;
                        case "数据链接失败":
                            MsgValue = "数据库链接失败,请检查sqlserver服务登陆账户及权限!";
                            break;
                        case "WebService名称修改影响到的代码":
                            MsgValue = ReturnValues;
                            break;
                        default:
                            MsgValue = ReturnValues;
                            break;
                    }
                    // Success marks the connection as working and clears VirtualName before moving
                    // to the account page. ExcuteCanCel later reads DatabaseConnectionStatus.
                    if (MsgValue == "数据库重启成功,返回登陆窗口登陆工作!")
                    {
                        //账户不存在,需要重新创建账户
                        PublicClass.DatabaseConnectionStatus = true;
                        PublicClass.VirtualName = string.Empty;
                        WindowHelper.ShowPageAccountSetManagement();
                    }
                    else if (ReturnValues == "WebService名称修改影响到的代码")
                    {
                        bool? dialogResult = new WindowVirtualNameSet().ShowDialog();
                    }
                    else
                    {
                        var result = System.Windows.MessageBox.Show(MsgValue, PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the UI step are only logged. IsBusy was already cleared as the
                    // first statement, so the busy indicator does not stay on.
                    LogHelper.Error(ExceptionHelper.ExceptionFilter(ex));
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private string Save()
        {
            DESEncrypt DESEncrypt = new DESEncrypt();
            // Starts as the success string; every failure path returns early with its own string,
            // which ExcuteSave matches exactly.
            string ReturnValues = "数据链接成功";

            try
            {
                //初始化连接字符串
                DbHelperSQL.connectionStringtext = string.Format(@"server={0};uid={1};pwd='{2}';database=nornenexWLT", this.ServerIP, this.UserName, this.UserPwd);
                DbHelperSQL.connectionStringtextSqlNew = string.Format(@"server={0};UID={1};PWD={2};DATABASE=RALMEVELLogin_New;pooling=true;Connect Timeout=600", this.ServerIP, this.UserName, this.UserPwd);
                var dbTest = new Install();
                // The database tables are installed before the connection is tested. An install
                // failure returns a message naming the SQL scripts, and no settings are stored.
                if (!dbTest.CreateDB())
                {
                    return "数据库表结构安装失败,请检查软件安装路径下数据库表SQL脚本保证数据库表正常安装!";
                }
                if (dbTest.TestConnection())
                {
                    // Only after a passing test do the new values replace the PublicClass ones.
                    // Each is then encrypted with a fixed key into the app settings, written to
                    // the ini file, and passed with the port to an external update-config program.
                    PublicClass.SqlServer = this.ServerIP;
                    PublicClass.SqlUser = this.UserName;
                    PublicClass.SqlPwd = this.UserPwd;
                    var x1 = WindowHelper.SetSetAppSettingValue("SqlServer", DESEncrypt.Encrypt(PublicClass.SqlServer, "WZFWLTTu1e7LSUTy"));
                    var x2 = WindowHelper.SetSetAppSettingValue("SqlUser", DESEncrypt.Encrypt(PublicClass.SqlUser, "WZFWLTTu1e7LSUTy"));
                    var x3 = WindowHelper.SetSetAppSettingValue("SqlPwd", DESEncrypt.Encrypt(PublicClass.SqlPwd, "WZFWLTTu1e7LSUTy"));
                    IniHelper.SaveServerConfig(PublicClass.SqlServer, PublicClass.SqlUser, PublicClass.SqlPwd);
                    Common.ExcuteWeb(Common.GetApp() + @"RalmevelUpdateConfig\RalmevelUpdateConfig.exe", string.Format(@"Server={0}&&Port={1}", PublicClass.SqlServer, PublicClass.port.ToString()));
                }
                else
                {
                    // On a failed test the helper strings are rebuilt from the previously stored
                    // PublicClass values, so later queries keep using the last working
                    // configuration.
                    DbHelperSQL.connectionStringtext = string.Format(@"server={0};uid={1};pwd='{2}';database=nornenexWLT", PublicClass.SqlServer, PublicClass.SqlUser, PublicClass.SqlPwd);
                    DbHelperSQL.connectionStringtextSqlNew = string.Format(@"server={0};UID={1};PWD={2};DATABASE=RALMEVELLogin_New;pooling=true;Connect Timeout=600", PublicClass.SqlServer, PublicClass.SqlUser, PublicClass.SqlPwd);
                    return "数据链接失败";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ExceptionHelper.ExceptionFilter(ex));
                // Any exception during install, test or storage is logged and reported the same
                // way as a failed test. Unlike the failed-test branch, it does not restore the
                // helper strings.
                return "数据链接失败";
            }

            try
            {
                // Runs only after the connection is saved. A failure here does not undo the stored
                // settings; it only returns the marker that sends the UI to the name dialog.
                WebHelper.WebHelper.SetWebServiceName(PublicClass.VirtualName);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ExceptionHelper.ExceptionFilter(ex));
                return "WebService名称修改影响到的代码";
            }

            return ReturnValues;
        }

        /// <summary>
        /// 网络获取主机IP
        /// </summary>
        /// <param name="DbServer"></param>
        /// <returns></returns>
        public List<string> GetIpAddress(string DbServer)
        {
            var value = new List<string> { "(local)" };
            value.AddRange(HostConfigHelper.GetHostIPList("hosts").Where(NetworkHelper.IsValidIP));
            if (!value.Exists(x => x == DbServer))
            {
                value.Add(DbServer);
            }
            value.Sort();
            //主机
            string ip = string.Empty;
            // Tries up to 30 times and stops at the first non-blank address. Attempt 16 uses
            // GetIPV4, attempt 20 uses GetIP, and every other attempt uses GetHostIPByCom. A blank
            // result from attempts 1–15 therefore reaches GetIPV4 on the 16th try.
            for (int i = 1; i <= 30; i++)
            {
                if (i == 20)
                {
                    ip = PublicClass.GetIP();
                }
                else if (i == 16)
                {
                    ip = PublicClass.GetIPV4();
                }
                else
                {
                    ip = HostConfigHelper.GetHostIPByCom() ?? string.Empty;
                }
                if (!string.IsNullOrWhiteSpace(ip))
                {
                    break;
                }
            }
            if (!string.IsNullOrWhiteSpace(ip))
            {
                // The host address is appended after sorting, so it always comes last and can
                // repeat an entry already in the list.
                value.Add(ip);
            }

            return value;
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteCanCel(object obj)
        {
            // With a working connection, cancelling with all three fields unchanged (exact
            // comparison, no trimming) goes straight to the account page. Any change asks first,
            // and answering No leaves the user on this page.
            if (PublicClass.DatabaseConnectionStatus)
            {
                if (Equals(PublicClass.SqlServer, this.ServerIP))
                {
                    if (Equals(PublicClass.SqlUser, this.UserName))
                    {
                        if (Equals(PublicClass.SqlPwd, this.UserPwd))
                        {
                            WindowHelper.ShowPageAccountSetManagement();
                            return;
                        }
                    }
                }

                var result = System.Windows.MessageBox.Show("账号权限未修改,将影响提供权限服务,是否现在修改", PublicClass.SystemName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    WindowHelper.ShowPageAccountSetManagement();
                    return;
                }
            }
            else
            {
                var ss = System.Windows.MessageBox.Show("4.3.7000服务重要节点已停止无法使用", PublicClass.SystemName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                if (ss == System.Windows.MessageBoxResult.Yes)
                {
                    // Without a working connection, answering Yes ends the whole process with exit
                    // code 0; answering No keeps the page open.
                    Environment.Exit(0);
                }
            }
        }

        #endregion
    }
}
