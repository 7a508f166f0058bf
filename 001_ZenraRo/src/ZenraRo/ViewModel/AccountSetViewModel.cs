/*
 * Drives the account-set management screen. It works out whether the site runs under IIS virtual
 * directories or on a self-hosted port, loads the account sets for the active directory, and
 * exposes commands to add, edit, update and delete sets. The constructor passes InitWindowSetting
 * to DispatcherHelper from a background task. That method either loads IIS directories through
 * OptVirtualDirectory, or checks the port and starts the local service, and then calls
 * GetAccountSetListData. State shared with other screens lives in the static PublicClass settings.
 * List rows are numbered from 1, so RowNumber 0 means no set is chosen, and IIS entry id 0 is the
 * default placeholder.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core.Common;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;
using ZenraRo.Views.Window;
using WltIISManger;
using DBUtility;

namespace ZenraRo.ViewModel
{
    /// <summary>
    /// 账套设置功能类
    /// </summary>
    public partial class AccountSetViewModel : ViewModelBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AccountSetViewModel()
        {
            // The command is built before the background task starts, so a binding to
            // WindowSettingCommand has a value as soon as the constructor returns.
            WindowSettingCommand = new DelegateCommand(OnWindowSetting);
            // Directory and list loading runs after construction returns, through a task that
            // hands InitWindowSetting to DispatcherHelper.Invoke, so the constructor itself never
            // waits on IIS or the database.
            Task.Factory.StartNew(() =>
            {
                DispatcherHelper.Invoke(new Action(InitWindowSetting));
            });
        }
        #region DES加密解密
        /// <summary>
        /// DES加密解密服务
        /// </summary>
        private DESEncrypt des = new DESEncrypt();
        #endregion
        #region 属性
        /// <summary>
        /// 当前账套
        /// </summary>
        private AccountSetModel accountSetModel;
        public AccountSetModel AccountSetModel
        {
            // The lazy getter never hands a binding null: the first read with no value stored
            // creates and keeps an empty AccountSetModel.
            get { return accountSetModel ?? (accountSetModel = new AccountSetModel()); }
            set
            {
                // The setter raises PropertyChanged with the property's own name, so bound
                // controls re-read the new object.
                accountSetModel = value;
                RaisePropertyChanged("AccountSetModel");
            }
        }
        /// <summary>
        /// 账套列表
        /// </summary>
        private ObservableCollection<AccountSetModel> accountSetModels;
        public ObservableCollection<AccountSetModel> AccountSetModels
        {
            get
            {
                // GetAccountSetListData assigns a fresh collection through the setter on every
                // load, so controls bound to this property switch to the new instance.
                return accountSetModels ?? (accountSetModels = new ObservableCollection<AccountSetModel>());
            }
            set
            {
                accountSetModels = value;
                RaisePropertyChanged("AccountSetModels");
            }
        }
        /// <summary>
        /// 选中项
        /// </summary>
        private AccountSetModel selectedItem;
        public AccountSetModel SelectedItem
        {
            // With nothing selected, the getter creates a fresh model. Its RowNumber is not one of
            // the numbers 1, 2, 3… given to listed rows, so the commands can tell "no selection"
            // apart from a real row.
            get { return selectedItem ?? (selectedItem = new AccountSetModel()); }
            set
            {
                selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// Instance helper used by InitWindowSetting for the port check and for starting the local
        /// service.
        /// </summary>
        private WindowHelper Helper = new WindowHelper();
        /// <summary>
        /// IIS下的虚拟目录
        /// </summary>
        private IISModel cbVDListSelected;
        private ObservableCollection<IISModel> iISModels;
        /// <summary>
        /// Backs the virtual-directory combo box. OptVirtualDirectory replaces it with a default
        /// entry of id 0, which is swapped for the IIS rows when any are found.
        /// </summary>
        public ObservableCollection<IISModel> IISModels
        {
            get { return iISModels ?? (iISModels = new ObservableCollection<IISModel>()); }
            set
            {
                iISModels = value;
                RaisePropertyChanged("IISModels");
            }
        }
        public IISModel CbVDListSelected
        {
            // If a lookup stored null, the next read creates an IISModel whose id is the default
            // 0. The selection command and AddAccountSet then treat it as the default entry.
            get { return cbVDListSelected ?? (cbVDListSelected = new IISModel()); }
            set
            {
                cbVDListSelected = value;
                RaisePropertyChanged("CbVDListSelected");
            }
        }
        #endregion
        #region 命令
        /// <summary>
        /// 窗口设置
        /// </summary>
        /// <param name="obj"></param>
        private void OnWindowSetting(object obj)
        {
            // The settings window is shown modally, so this call blocks until it closes. Its
            // result is not read here.
            bool? result = new WindowSetting().ShowDialog();
        }
        /// <summary>
        /// 点击窗口弹出菜单栏的命令
        /// </summary>
        public ICommand WindowSettingCommand { get; }
        /// <summary>
        /// 点击虚拟目录下拉框选择时的命令
        /// </summary>
        public ICommand VDSelectionChangedCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    // The selection work runs through a task and DispatcherHelper, so the command
                    // handler returns at once.
                    Task.Factory.StartNew(() =>
                    {
                        DispatcherHelper.Invoke(new Action(() =>
                        {
                            if (CbVDListSelected != null)
                            {
                                // Id 0 is the "默认" placeholder created in OptVirtualDirectory.
                                // Choosing it changes nothing: the path, virtual name and list
                                // stay as they were.
                                if (CbVDListSelected.id != 0)
                                {
                                    // The selection is re-read from IISModels by id, so the fields
                                    // copied into PublicClass come from the listed entry. For
                                    // example, choosing id 2 copies the second IIS row's edit_path
                                    // and virtualdirectory.
                                    CbVDListSelected = IISModels.FirstOrDefault(x => x.id == CbVDListSelected.id);
                                    PublicClass.Path = CbVDListSelected.Filepath;
                                    PublicClass.VirtualName = CbVDListSelected.VirtualDirectory;
                                    FrmMessage();
                                    // The account list is reloaded for the newly selected virtual
                                    // name. A 0 result means the query returned no rows or threw.
                                    if (GetAccountSetListData() == 0)
                                    {
                                        System.Windows.MessageBox.Show("当前没有账套信息！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                                    }
                                }
                            }
                        }));
                    });
                });
            }
        }
        /// <summary>
        /// 获取列表数据
        /// </summary>
        public int GetAccountSetListData()
        {
            // Return code: 1 means the query returned rows, 0 means it returned none or failed.
            // Rows are added to the collection later on the UI dispatcher, so when 1 is returned
            // the collection may still be empty.
            int resul = 1;
            try
            {
                // A new empty collection is assigned first, so the rows of the previous directory
                // disappear even when the new query returns nothing.
                AccountSetModels = new ObservableCollection<AccountSetModel>();
                SetIntercalate script = new SetIntercalate();
                // The query is filtered by the current PublicClass.VirtualName and the IIS-support
                // flag, so PublicClass must be set for the chosen directory before this call.
                DataTable dt = script.GetAccountSetList("", PublicClass.VirtualName, true, PublicClass.IsIISsupported);
                if (dt.Rows.Count > 0)
                {
                    // A thread-pool worker installs a DispatcherSynchronizationContext for the
                    // application dispatcher and posts the fill loop to it. Post queues the
                    // delegate on the UI thread without waiting, so the method returns before any
                    // row is added.
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                        SynchronizationContext.Current.Post(pl =>
                        {
                            // Numbering starts at 1. With three rows the models get RowNumber 1, 2
                            // and 3, which keeps 0 free to mean "nothing chosen".
                            int index = 1;
                            foreach (DataRow row in dt.Rows)
                            {
                                // Each column is copied as a string through ToString. EditionName
                                // repeats edit_name so both properties show the set's name.
                                AccountSetModels.Add(new AccountSetModel
                                {
                                    RowNumber = index,
                                    edit_Id = row["edit_id"].ToString(),
                                    edit_Name = row["edit_name"].ToString(),
                                    edit_DbsName = row["edit_dbsname"].ToString(),
                                    edit_Secret = row["edit_secret"].ToString(),
                                    edit_DESKey = row["edit_deskey"].ToString(),
                                    edit_Path = row["edit_path"].ToString(),
                                    edit_AppPath = row["edit_apppath"].ToString(),
                                    EditionName = row["edit_name"].ToString()
                                });
                                index++;
                            }
                        }, null);
                    });
                }
                else
                {
                    resul = 0;//设置返回参数0:表示列表中没有数据；1：列表中有数据
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query or the table access gives the same 0 as an empty
                // result. The message is logged, so callers cannot tell a failure from an empty
                // list.
                resul = 0;
                LogHelper.Error("获取账套列表失败：" + ex.Message);
            }
            return resul;
        }
        /// <summary>
        /// 写入web.config参数
        /// </summary>
        private void WriteInWebConfig()
        {
            InstallData bootstrap = new InstallData();
            // The SQL server, user and password from PublicClass are joined as
            // "DbServer=…,DbUser=…,DbPwd=…" and encrypted with des under a fixed key. The same
            // encrypted string goes to both install calls below.
            var allValue = des.Encrypt(string.Concat("DbServer=", PublicClass.SqlServer, ",DbUser=", PublicClass.SqlUser, ",DbPwd=", PublicClass.SqlPwd), "YOUR_KEY");
            try
            {
                LogHelper.Info(PublicClass.Path);

                // A false result from RegisterInstallInfo shows the warning and returns before
                // RefreshFromApk, so the refresh runs only after registration succeeds.
                if (!bootstrap.RegisterInstallInfo(PublicClass.Path, allValue, RALMEVELVersionClass.SerVer))
                {
                    System.Windows.MessageBox.Show("IIS7以上版本需运行在非Admin方式下，请确保WLTService服务以非Admin方式登录！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    return;
                }
                InstallData.RefreshFromApk(PublicClass.Path, allValue);
            }
            catch (Exception ex)
            {
                // Exceptions from either install call are only logged. The user sees no message
                // for them.
                LogHelper.Error("写入配置失败：" + ex.Message);
            }

        }
        /// <summary>
        /// 加载IIS虚拟目录
        /// </summary>
        /// <returns></returns>
        public bool OptVirtualDirectory()
        {
            bool IsIIS = false;
            try
            {
                //组装IIS数组
                IISModels = new ObservableCollection<IISModel>()
                    {
                        new IISModel
                        {
                            // The placeholder with id 0 and the name "默认" is the only entry
                            // whenever the IIS query returns no rows.
                            id=0,
                            Filepath=string.Empty,
                            VirtualDirectory="默认",
                            AppActual=string.Empty,
                            AppRedirect=string.Empty,
                            AppRecode=string.Empty,
                            AppVirtual=string.Empty
                        }
                    };
                DataTable dtPage = new DataTable();
                // Only the first table of the returned DataSet is used, copied so the rows can be
                // read independently of that DataSet.
                dtPage = new IISManager().GetVirtualDirectories("" + PublicClass.SqlServer + "edit").Tables[0].Copy();
                if (dtPage.Rows.Count > 0)
                {
                    //获取IIS列表
                    IISModels.Clear();
                    // IIS rows get ids from 1 up, because the placeholder was cleared first. The
                    // first directory is id 1, the second id 2, so id 0 never names a real
                    // directory.
                    for (int i = 0; i < dtPage.Rows.Count; i++)
                    {
                        IISModels.Add(new IISModel
                        {
                            id = i + 1,
                            Filepath = dtPage.Rows[i]["edit_path"].ToString(),
                            VirtualDirectory = dtPage.Rows[i]["virtualdirectory"].ToString(),
                            AppActual = dtPage.Rows[i]["appactual"].ToString(),
                            AppRedirect = dtPage.Rows[i]["appredirect"].ToString(),
                            AppRecode = dtPage.Rows[i]["apprecode"].ToString(),
                            AppVirtual = dtPage.Rows[i]["appvirtual"].ToString()
                        });
                    }
                    // True only when at least one IIS directory exists. InitWindowSetting uses
                    // this to decide whether to load the account list.
                    IsIIS = true;
                    CbVDListSelected = IISModels.FirstOrDefault();
                    // With no virtual name set yet, the first directory becomes the selection and
                    // its path and name are written to PublicClass. That way the list query that
                    // follows has a directory to filter on.
                    if (string.IsNullOrEmpty(PublicClass.VirtualName))
                    {
                        //IIS方式
                        CbVDListSelected = IISModels.FirstOrDefault();
                        ZenraRo.Core.Helper.PublicClass.Path = CbVDListSelected.Filepath;
                        ZenraRo.Core.Helper.PublicClass.VirtualName = CbVDListSelected.VirtualDirectory;
                    }
                    else
                    {
                        // An existing virtual name is kept and matched by exact text. If no row
                        // matches, FirstOrDefault stores null and the getter then supplies a new
                        // id-0 model, while PublicClass keeps its old path.
                        CbVDListSelected = IISModels.FirstOrDefault(x => x.VirtualDirectory == ZenraRo.Core.Helper.PublicClass.VirtualName);
                    }
                }
                else
                {
                    // With no directories, the selection is the id-0 placeholder and
                    // PublicClass.Path is left unchanged.
                    CbVDListSelected = IISModels.FirstOrDefault(x => x.id == 0);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading returns false, so the account list is not loaded for
                // IIS mode.
                IsIIS = false;
                LogHelper.Error("加载虚拟目录失败：" + ex.Message);
            }
            return IsIIS;
        }
        /// <summary>
        /// 前往虚拟目录管理页面
        /// </summary>
        public ICommand VirtualDirectoryListCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    // The management page is opened through DispatcherHelper.BeginInvoke, so the
                    // command returns without waiting for the page.
                    DispatcherHelper.BeginInvoke(WindowHelper.ShowPageVirtualDirectoryManagement);
                });
            }
        }
        /// <summary>
        /// 点击提示信息栏打开注册页面
        /// </summary>
        public ICommand RegisterAccountSetCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    string url = string.Format("http://localhost:{0}/", PublicClass.port);
                    try
                    {
                        // The URL itself is given as the process file name. Any exception from
                        // Start is caught and shown as an error message with the address, so the
                        // user can open it by hand.
                        using (Process process = new Process())
                        {
                            process.StartInfo.FileName = url;
                            process.Start();
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.MessageBox.Show("打开浏览器失败，请手动访问：" + url, PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                });
            }
        }
        /// <summary>
        /// 一键升级
        /// </summary>
        public ICommand OneClickUpgradeCommand
        {
            get { return new DelegateCommand((object obj) => { return; }); }
        }
        /// <summary>
        /// 跳转到页面添加账套
        /// </summary>
        public ICommand AddAccountSetCommand
        {
            // Each read of this property builds a new DelegateCommand bound to AddAccountSet.
            get { return new DelegateCommand(AddAccountSet); }
        }
        /// <summary>
        /// 跳转到页面编辑账套
        /// </summary>
        public ICommand EditAccountSetCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    // The command parameter must be an AccountSetModel. Anything else, including
                    // null, makes the command do nothing.
                    AccountSetModel resul = obj as AccountSetModel;
                    if (resul != null)
                    {
                        // RowNumber 0 marks a model that is not one of the listed rows, for
                        // example the fresh SelectedItem, so the user is asked to pick a set
                        // instead.
                        if (resul.RowNumber == 0)
                        {
                            System.Windows.MessageBox.Show("请选择账套！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                            return;
                        }
                        if (System.Windows.MessageBox.Show("确定要编辑该账套吗？", PublicClass.SystemName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
                        {
                            // After the user confirms, the chosen row is stored under the key
                            // "EditAccountSet" and then the add page is opened. The page opens
                            // whatever SaveData returns.
                            bool saved = Storage.SaveData<AccountSetModel>((object)"EditAccountSet", resul);
                            DispatcherHelper.BeginInvoke(WindowHelper.ShowPageAddAccountSet);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// 删除账套
        /// </summary>
        public ICommand DeleteAccountSetCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    // This command uses the same parameter rule and the same RowNumber-0 check as
                    // the edit command, and also asks the user to confirm before anything is
                    // deleted.
                    AccountSetModel resul = obj as AccountSetModel;
                    if (resul != null)
                    {
                        if (resul.RowNumber == 0)
                        {
                            System.Windows.MessageBox.Show("请选择账套！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                            return;
                        }
                        System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("确定要删除该账套吗？", PublicClass.SystemName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);
                        if (res == System.Windows.MessageBoxResult.Yes) //是
                        {
                            // The delete removes the listed set's edition row. On success, the
                            // "no account" notice can appear before the success message.
                            if (new SetIntercalate().AccountSetModelDel(resul.edit_Id, PublicClass.VirtualName))
                            {
                                // The list is reloaded after a successful delete. Removing the
                                // last set returns 0, which brings up the empty-list notice.
                                if (GetAccountSetListData() == 0)
                                {
                                    System.Windows.MessageBoxResult mbr1 = System.Windows.MessageBox.Show("当前没有账套信息！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                                }
                                System.Windows.MessageBoxResult mbr = System.Windows.MessageBox.Show("删除成功！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                                return;
                            }
                            // A false result from AccountSetModelDel leaves the list untouched and
                            // shows an error.
                            System.Windows.MessageBox.Show("删除失败！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                            return;
                        }
                    }
                });
            }
        }
        /// <summary>
        /// 修改账套
        /// </summary>
        public ICommand UpdateAccountSetCommand
        {
            get
            {
                return new DelegateCommand((object obj) =>
                {
                    Install script = new Install();
                    //读取传入的模型参数
                    AccountSetModel resul = obj as AccountSetModel;
                    // The update goes ahead only for a listed row, that is an AccountSetModel
                    // whose RowNumber is not 0.
                    if (resul != null)
                    {
                        if (resul.RowNumber == 0)
                        {
                            MessageBox.Show("请选择要修改的账套！", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        // EditionNameCheck reloads the secret and DES key from the database and
                        // writes the row back. The two PublicClass assignments after it then
                        // record this set as the current database and edition.
                        EditionNameCheck(resul);
                        PublicClass.SqlDbs = resul.edit_DbsName;
                        PublicClass.EditionName = resul.edit_Name;
                    }
                });
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 校验并更新账套
        /// </summary>
        /// <param name="Model"></param>
        private void EditionNameCheck(AccountSetModel Model)
        {
            SetIntercalate script = new SetIntercalate();
            DataTable dt = new DataTable();
            // PublicClass.SqlDbs is set to this set's database before the lookup query runs.
            PublicClass.SqlDbs = Model.edit_DbsName;
            // Single quotes in the path and name are doubled and null becomes an empty string, so
            // a name like O'Neil is sent as O''Neil inside the quoted literal.
            string sql = string.Concat(new string[] { "select edit_secret,edit_deskey from edition where edit_path='", (Model.edit_Path ?? "").Replace("'", "''"), "' and edit_name='", (Model.edit_Name ?? "").Replace("'", "''"), "'" });
            dt = script.GetLoginUserSqlStr(sql);
            // Only the first matching edition row is used. With no match the model's fields stay
            // unchanged and UpdateAccountSet is not called.
            if (dt.Rows.Count > 0)
            {
                Model.edit_Secret = dt.Rows[0]["edit_secret"].ToString();
                Model.edit_DESKey = dt.Rows[0]["edit_deskey"].ToString();
                // All seven fields are written back, with the secret and DES key just read from
                // the edition table and the rest taken as they were in the model.
                bool updated = script.UpdateAccountSet(Model.edit_Id, Model.edit_Secret, Model.edit_Path, Model.edit_Name, Model.edit_DESKey, Model.edit_DbsName, Model.edit_AppPath);
            }
            // EditionName is set whether or not a matching edition row was found.
            PublicClass.EditionName = Model.edit_Name;

        }
        /// <summary>
        /// 窗口初始化设置
        /// </summary>
        private void InitWindowSetting()
        {
            bool IsCheckUpdate = false;
            // The IIS-support setting is compared as the exact string "true". Any other value,
            // including "True", takes the self-hosted branch.
            if (PublicClass.IsIISsupported == "true")
            {
                IsCheckUpdate = OptVirtualDirectory();
            }
            else
            {
                // The port prompt appears only when CheckPorts reports the configured port and IIS
                // is not enabled. Answering Yes opens the settings window modally before the
                // service is started.
                if (Helper.CheckPorts(PublicClass.port) && !PublicClass.IsEnableIIS)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (MessageBox.Show("端口" + PublicClass.port.ToString() + "已被占用，是否修改设置？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            OnWindowSetting(true);
                        }
                    }));
                }
                // In self-hosted mode the service is started and PublicClass.Path is set to the
                // run address, and the account list is then always loaded.
                Helper.StartIISservice();
                PublicClass.Path = PublicClass.RunAddress;
                IsCheckUpdate = true;
            }
            // In IIS mode this is true only with at least one directory; the self-hosted path
            // always loads the account list.
            if (IsCheckUpdate)
            {
                // A return of 0 shows the empty-list warning. A return of 1 may show the directory
                // prompt below.
                int num = GetAccountSetListData();
                if (num == 0)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        System.Windows.MessageBox.Show("当前没有账套信息！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    }));
                }
                else if (num == 1)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The prompt to add or choose a directory appears only when RegisteredTips
                        // is false and the current virtual name is the default "默认".
                        if (!PublicClass.RegisteredTips)
                        {
                            if (PublicClass.VirtualName == "默认")
                            {
                                System.Windows.MessageBox.Show("请先添加或选择IIS虚拟目录！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                            }
                        }
                    }));
                }

                // 判断IIS方式下，是否为默认虚拟目录
                if (Stringweb.EqualsIgnoreCase(PublicClass.VirtualName, "默认"))
                {
                    // FrmMessage runs when the virtual name matches "默认" through
                    // Stringweb.EqualsIgnoreCase, after any list messages have been handled.
                    FrmMessage();
                }
            }
        }
        /// <summary>
        /// 添加账套
        /// </summary>
        /// <param name="obj"></param>
        private void AddAccountSet(object obj)
        {
            // In IIS mode a set can only be added once a real directory is selected. Id 0, the
            // placeholder or a missing selection, stops here with a warning.
            if (PublicClass.IsIISsupported == "true")
            {
                if (CbVDListSelected.id == 0)
                {
                    System.Windows.MessageBoxResult mbr = System.Windows.MessageBox.Show("请先添加或选择IIS虚拟目录！", PublicClass.SystemName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    return;
                }
            }
            // A new empty model is given to WindowHelper.EditAccountSet before the same page the
            // edit command uses is opened. Here no row is saved through Storage.
            WindowHelper.EditAccountSet = new AccountSetModel();
            DispatcherHelper.BeginInvoke(WindowHelper.ShowPageAddAccountSet);
        }
        #endregion
    }
}
