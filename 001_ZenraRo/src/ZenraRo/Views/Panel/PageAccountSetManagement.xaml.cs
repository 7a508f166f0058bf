/*
 * Code-behind for an account-set management page that shows or hides the virtual-directory
 * controls and runs account-set edits and one-click upgrades. Both the edit and upgrade buttons
 * point the shared static DbHelperSQL.connectionString at a row's database before calling
 * KTCbtnAccountSet, so that assignment must come first. DoWork runs the upgrade on a
 * BackgroundWorker, shows a busy indicator while it runs, and then turns the returned status
 * string into a message. CheckAccountSetVersionAsync compares the installed database versions with
 * the server version before reaching DoWork, either directly or after the user confirms.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ZenraRo.Command;
using ZenraRo.Model;
using ZenraRo.Core.Helper;
using static ZenraRo.Core.Helper.PublicClass;

namespace ZenraRo.Views.Panel {
    public partial class PageAccountSetManagement : System.Windows.Controls.Page {

        /// <summary>
        /// Replaced by a new worker on every DoWork call, so it only refers to the most recent
        /// upgrade run.
        /// </summary>
        private BackgroundWorker bgMeet;
        /// <summary>
        /// Provides CompleteVersionUpgrade, which DoWork calls on the worker thread.
        /// </summary>
        WindowHelper Helper = new WindowHelper();
        public PageAccountSetManagement() {
            InitializeComponent();
            // The SelectionChanged handler casts DataContext back to AccountSetViewModel, so
            // replacing it with another type would make that cast throw.
            DataContext = new ViewModel.AccountSetViewModel();
        }

        /// <summary>
        /// SelectedItem is passed as is, so the command also receives null when the selection is
        /// cleared.
        /// </summary>
        private void CbVirtualDirectoryList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ((ViewModel.AccountSetViewModel)DataContext).VDSelectionChangedCommand.Execute(cbVirtualDirectoryList.SelectedItem);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            // Runs on each Loaded event, so visibility follows the current value of
            // PublicClass.IsIISsupported whenever the page is shown again.
            IsIISsupported();
        }

        /// <summary>
        /// 判断是否安装了IIS
        /// </summary>
        public void IsIISsupported() {
            // IIS 发布时（"true"）显示虚拟目录的选项
            if (PublicClass.IsIISsupported == "true") {
                // The comparison is an exact, case-sensitive match on "true"; any other value,
                // including null, takes the collapsed branch.
                spOptVirtualDirectory.Visibility = System.Windows.Visibility.Visible;
                btnAddVirtualDirectory.Visibility = System.Windows.Visibility.Visible;
                btnRegisterAccountSet.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                spOptVirtualDirectory.Visibility = System.Windows.Visibility.Collapsed;
                btnAddVirtualDirectory.Visibility = System.Windows.Visibility.Collapsed;
                btnRegisterAccountSet.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void BtnUpdateAction_Click(object sender, RoutedEventArgs e) {
            // If no row is selected this is null, and the dereference below throws into the catch,
            // which logs and shows the generic edit error.
            AccountSetModel selectedRow = dg_VirtualDirectoryData.SelectedItem as AccountSetModel;
            try {
                if (selectedRow.EditionName.Contains("ZenraRo") || selectedRow.EditionName.Contains("emalllaser") || selectedRow.EditionName.Contains("ecloudsales")) {
                    // Takes the last four characters and removes dots, e.g. "ZenraRo 2.10" gives
                    // "210" (passes) and "ZenraRo 0.99" gives "099", which parses to 99 and is
                    // blocked; names shorter than four characters or a non-numeric tail throw into
                    // the catch.
                    string version = selectedRow.EditionName.Substring(selectedRow.EditionName.Length - 4, 4).Replace(".", "");
                    if (selectedRow.EditionName.Contains("ZenraRo")) {
                        // ZenraRo sets whose name contains "示例客户" skip the minimum-version
                        // check.
                        if (!selectedRow.EditionName.Contains("示例客户")) {
                            if (int.Parse(version) < 100) {
                                MessageBox.Show("当前账套版本过低，请先执行一键更新", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }
                        }
                    }
                    // A name containing both ZenraRo and one of these markers is checked here as
                    // well, even when it contains 示例客户 and skipped the check above.
                    if (selectedRow.EditionName.Contains("emalllaser") || selectedRow.EditionName.Contains("ecloudsales")) {
                        if (int.Parse(version) < 100) {
                            MessageBox.Show("当前账套版本过低，请先执行一键更新", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                    }
                }

                // The catalog comes from the selected row, while the server and credentials come
                // from shared PublicClass settings.
                string[] param = new string[] {
                    "Data Source=" , PublicClass.SqlServer,
                    ";Initial Catalog=" , selectedRow.DBType,
                    ";User ID=" , PublicClass.SqlUser,
                    ";Password=" , PublicClass.SqlPwd,
                    ";Persist Security Info=True",
                };
                DBUtility.DbHelperSQL.connectionString = string.Concat(param);
                // Runs against the connection string set just above.
                this.KTCbtnAccountSet(false);
            }
            catch (Exception ex) {
                LogHelper.Error("修改账套错误:" + ex.Message);
                MessageBox.Show("修改错误", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Reads every installed database row and builds one version string from the ZenraRo and
        /// emalllaser entries. When IsOneClickUpgrade is true it skips the comparison and the
        /// prompt and upgrades directly.
        /// </summary>
        private void CheckAccountSetVersionAsync(bool IsOneClickUpgrade) {
            WELRENIX.Install dal = new WELRENIX.Install();
            DataTable dt = new DataTable();
            dt = dal.GetAllDatabaseInstalled();
            int rCount = dt.Rows.Count;
            string AccountSetVersion = "";
            string MessageText = "";
            // The result matches MessageText ("SerVer/SerEdition\n") only when exactly one
            // ZenraRo row comes before exactly one emalllaser row. Any other row order or count
            // produces a different string.
            for (int i = 0; i <= rCount - 1; i++) {
                string strDBName = dt.Rows[i]["description"].ToString().Trim();
                if (strDBName == "ZenraRo") {
                    // Example: a ZenraRo row "3.1" followed by an emalllaser row "2.0" gives
                    // "3.1/2.0\n", the same shape as MessageText.
                    AccountSetVersion = (AccountSetVersion + dt.Rows[i]["ProcedureVersion"].ToString().Trim());
                    continue;
                }
                if (strDBName == "emalllaser") {
                    AccountSetVersion = (AccountSetVersion + "/" + dt.Rows[i]["ProcedureVersion"].ToString().Trim() + "\n");
                }
            }
            if (IsOneClickUpgrade) {
                this.DoWork();
            }
            else {
                string strMessage = string.Empty;
                // Built in the same "version/edition\n" form as AccountSetVersion so the two can
                // be compared as plain strings.
                MessageText = (WELRENIX.RALMEVELVersionClass.SerVer + "/" + WELRENIX.RALMEVELVersionClass.SerEdition + "\n");
                if (string.Equals(AccountSetVersion, MessageText)) {
                    string[] param = new string[] {
                        PublicClass.SystemName,
                        "\n当前安装的服务端版本号: ", MessageText,
                        "账套版本号: ", AccountSetVersion,
                        "是否执行一键更新？",
                    };
                    strMessage = string.Concat(param);
                }
                else {
                    strMessage = "账套版本和服务端版本不一致，是否执行一键更新？";
                }

                // OK and Cancel are offered, so the upgrade starts only when the user confirms.
                if (MessageBox.Show(strMessage, "提示", MessageBoxButton.OKCancel, MessageBoxImage.Information) == MessageBoxResult.OK) {
                    this.DoWork();
                }
            }

        }

        public void DoWork() {

            //创建一个backgroundWorker对象用来异步执行耗时的操作
            bgMeet = new BackgroundWorker();
            // Captured by both lambdas: it is written on the worker thread and read in the
            // completion handler after the work has finished.
            string ReturnValues = string.Empty;
            bgMeet.WorkerReportsProgress = true;
            //doWork回调函数调用backgroundWorker.RunerWorkerAsync后会触发bgMeet.DoWork事件执行下面函数
            //doWork回调函数不能访问UI元素
            bgMeet.DoWork += (s, es) => {
                //回调函数在UI线程中调用执行start的初始化方法
                this.Dispatcher.Invoke(new Action(delegate()
                {
                    // Invoke with Send priority blocks the worker until the indicator is set,
                    // because the DoWork handler cannot touch UI elements itself.
                    _busyIndicator.IsBusy = true;
                }), System.Windows.Threading.DispatcherPriority.Send);
                // If this throws, BackgroundWorker stores the exception in es.Error and
                // ReturnValues stays empty.
                ReturnValues = this.Helper.CompleteVersionUpgrade();
            };
            //runWorkerCompleted回调函数调用backgroundWorker.RunerWorkerAsync后会触发runWorkerCompleted事件执行下面函数
            bgMeet.RunWorkerCompleted += (s, es) => {
                // The indicator is cleared before the error check, so it is also hidden when the
                // upgrade failed.
                this.Dispatcher.Invoke(new Action(delegate()
                {
                    _busyIndicator.IsBusy = false;
                }), System.Windows.Threading.DispatcherPriority.Send);
                if (es.Error != null) {
                    LogHelper.Error("一键更新错误:" + es.Error.Message);
                    MessageBox.Show("一键更新失败", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                string MessageInfo = string.Empty;
                // Known status strings map to friendlier messages, and any other returned text is
                // shown unchanged.
                switch (ReturnValues) {
                    case "命令执行成功":
                        MessageInfo = "一键更新完成！";
                        break;
                    case "命令执行失败":
                        MessageInfo = "系统目录 " + PublicClass.SystemName + " 一键更新失败，\r\n"
                            + "请检查该系统目录下\\_oldwebserver  \r\n"
                            + "和 \\_oldbackups，已更新其中对应版本相关文件，\r\n"
                            + "将其还原备份到 \\webserver 和 \\backups 等目录 \r\n";
                        break;
                    case "切换WebServer服务异常":
                        MessageInfo = "系统目录 " + PublicClass.SystemName + " 一键更新时切换 WebServer 服务异常";
                        break;
                    case "CheckVersion命令执行失败":
                        MessageInfo = "系统目录 " + PublicClass.SystemName + " 一键更新时校验webserver 失败";
                        break;
                    case "DefineProcedure命令执行失败":
                        MessageInfo = "系统目录 " + PublicClass.SystemName + " 一键更新时调用更新程序失败";
                        break;
                    case "FullDataUp命令执行失败":
                        MessageInfo = "系统目录 " + PublicClass.SystemName + " 一键更新时基础数据上送失败";
                        break;
                    default:
                        MessageInfo = ReturnValues;
                        break;
                }
                MessageBox.Show(MessageInfo, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            };
            // RunWorkerCompleted is raised through the synchronization context captured here,
            // which is the UI thread when DoWork is called from a page handler.
            bgMeet.RunWorkerAsync();           
        }

        /// <summary>
        /// 一键升级方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOneClickUpgrade_ClickAsync(object sender, RoutedEventArgs e)
        {
            // Any answer other than OK, including closing the box, stops before anything changes.
            if (MessageBox.Show("正在执行一键更新操作，请勿进行其他操作", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Information) != MessageBoxResult.OK)
            {
                return;
            }
            WELRENIX.Install dal = new WELRENIX.Install();
            if (dg_VirtualDirectoryData.Items.Count > 0)
            {
                foreach (AccountSetModel item in dg_VirtualDirectoryData.Items)
                {
                    // Each pass overwrites the shared static database name, edition and connection
                    // string, so KTCbtnAccountSet must run inside the same iteration to see that
                    // row's values.
                    PublicClass.SqlDbs = item.DBType;
                    PublicClass.EditionName = item.EditionName;
                    string[] param = new string[] {
                        "Data Source=" , PublicClass.SqlServer,
                        ";Initial Catalog=" , item.DBType,
                        ";User ID=" , PublicClass.SqlUser,
                        ";Password=" , PublicClass.SqlPwd,
                        ";Persist Security Info=True",
                    };

                    DBUtility.DbHelperSQL.connectionString = string.Concat(param);

                    // Called once per grid row, in the grid's display order.
                    this.KTCbtnAccountSet(false);
                }
            }
            else
            {
                // An empty grid means there are no account sets to upgrade, so the method returns
                // without changing any shared settings.
                MessageBox.Show("未检测到账套版本，无法执行一键更新", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

        }

    }
}
