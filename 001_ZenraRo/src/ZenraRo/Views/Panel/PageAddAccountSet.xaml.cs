/*
 * Backs a WPF page that creates a new account set or edits the one held in
 * WindowHelper.EditAccountSet; the code treats a non-null value there as edit mode. The save click
 * runs its checks in a fixed order (virtual directory, name, name format, product and database
 * choice, data folder, duplicate name, licence count), and the first check that fails shows a
 * message and stops. When the checks pass, DoWork calls Helper.SaveAccount on a BackgroundWorker.
 * The status string it returns decides whether the record is written through
 * SetIntercalate.AddZTinfo or UpdateZTinfo and whether the page goes back to the account set
 * management page. State is shared through the static PublicClass and WindowHelper members and the
 * two string fields below.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WELRENIX;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using ZenraRo.Core.Helper;
using ZenraRo.Command;
using ZenraRo.ViewModel;
using System.ComponentModel;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// 页面：添加账套
    /// </summary>
    public partial class PageAddAccountSet : Page
    {
        /// <summary>
        /// Data access object for everything the page reads and writes: the duplicate-name lookup,
        /// the licence count query, and adding or updating the account set record.
        /// </summary>
        SetIntercalate DAL = new SetIntercalate();
        Command.WindowHelper Helper = new Command.WindowHelper();//帮助类
        /// <summary>
        /// Set only in edit mode, in step 8, and kept across clicks because it is an instance
        /// field; in add mode it stays empty and is passed as the code argument of DoWork("add",
        /// ...).
        /// </summary>
        string AccountSetName = string.Empty;//账套名称
        /// <summary>
        /// Empty means the add path in step 9; in edit mode it holds the selected database name,
        /// which is what sends step 9 to the edit path.
        /// </summary>
        string SelectedAccountSet = string.Empty;
        /// <summary>
        /// Replaced by a new worker on every DoWork call, so the field only refers to the most
        /// recent save.
        /// </summary>
        BackgroundWorker bgMeet;//执行保存操作
        public PageAddAccountSet()
        {
            InitializeComponent();
            #region 1.0 初始化默认设置
            // Must run after InitializeComponent, because it sets RowDef and
            // SPOptVirtualDirectory, and those are created from the XAML.
            IsIISsupported();
            #endregion
        }

        /// <summary>
        /// 服务器是否支持IIS,如果不支持不显示虚拟目录部分的内容
        /// </summary>
        public void IsIISsupported()
        {
            // Only IIS ("true") shows the virtual directory row. The row is shortened from 350 to 337 when
            // that selector is collapsed.
            if (PublicClass.IsIISsupported == "true")
            {
                RowDef.Height = new GridLength(350);
                SPOptVirtualDirectory.Visibility = Visibility.Visible;
            }
            else
            {
                RowDef.Height = new GridLength(337);
                SPOptVirtualDirectory.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 保存界面中的设置
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发对象事件</param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from the checks ends the click with an error message.
            try
            {
                #region 2.0 服务器IIS是否安装虚拟目录
                // The add virtual directory page is only opened here; there is no return, so the
                // checks below still run in the same click.
                if (PublicClass.IsIISsupported == "true")
                {
                    //如果没有可选虚拟目录,那么显示添加虚拟目录界面
                    if ((cbOptVirtualDirectory.SelectedIndex == 0) || string.IsNullOrEmpty(Convert.ToString(cbOptVirtualDirectory.SelectedValue)))
                    {
                        WindowHelper.ShowPageAddVirtualDirectory();//显示界面:添加虚拟目录
                    }
                }
                #endregion
                #region 3.0 账套名称是否为空
                // The text is tested untrimmed, so a name of only spaces passes this check and is
                // then rejected by the pattern after Trim.
                if (string.IsNullOrEmpty(txtAccountSetName.Text))
                {
                    MessageBox.Show("账套名称不能为空", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                #endregion
                #region 4.0 账套名称是否需要验证合法性

                // Allows 1 to 8 characters, each a CJK ideograph, a lowercase letter or a digit;
                // "abc123" passes, while "ABC" (uppercase) and "abcdefghi" (nine characters) fail.
                Regex RegexAccountSetName = new Regex(@"^[\u4e00-\u9fa5a-z0-9]{1,8}$");
                if (!RegexAccountSetName.IsMatch(txtAccountSetName.Text.Trim()))
                {
                    MessageBox.Show("账套名称不合法(只能输入中文，英文、数字），请重新输入", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                #endregion
                #region 5.0 产品版本和数据库是否选择
                // The first entry of the version list (index 0) is rejected the same way as having
                // no selection, and the database list must have an item selected with a non-empty
                // DbName.
                if ((cbGraspDBList.SelectedIndex == -1) || string.IsNullOrEmpty(Convert.ToString(cbWLTVersionList.SelectedValue)) || (cbWLTVersionList.SelectedIndex == 0) || string.IsNullOrEmpty(((PageAddAccountSetViewModel.GraspDbModel)cbGraspDBList.SelectedItem).DbName.ToString()))
                {
                    MessageBox.Show("产品版本或数据库未选择，请选择后再进行保存", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                #endregion
                #region 6.0 数据库文件夹是否存在
                // The path is built by plain concatenation, so RunAddress must already end with a
                // directory separator.
                if (!Any.IsExistDirectory(PublicClass.RunAddress + @"WLTInstall\DatFile"))
                {
                    MessageBox.Show("获取不到数据库文件夹 DatFile，配置失败", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                #endregion
                #region 7.0 获取界面中各个参数
                string SqlDbs = ((PageAddAccountSetViewModel.GraspDbModel)cbGraspDBList.SelectedItem).DbName.ToString();//数据中心:数据库参数
                string ShowEditionName = string.Empty;//返回页面选择的产品版本名称
                string AccountSetNameResult = ((Any.ToString(txtAccountSetName.Text.Trim())));//账套名称
                int EditionTypeVlues; //版本类型
                string EditionNameResult = (((PageAddAccountSetViewModel.WLTVersionDataModel)cbWLTVersionList.SelectedItem).ProEdition.ToString()); //软件名
                EditionTypeVlues = ((PageAddAccountSetViewModel.WLTVersionDataModel)cbWLTVersionList.SelectedItem).TypeNum;//返回页面选择的产品版本
                ShowEditionName = (((PageAddAccountSetViewModel.WLTVersionDataModel)cbWLTVersionList.SelectedItem).Edition.ToString()); //软件版本
                // These globals are written before the duplicate and licence checks, so they keep
                // the new selection even if a later check rejects the save.
                PublicClass.SqlDbs = SqlDbs;//数据库名称
                PublicClass.EditionName = EditionNameResult;//所选软件名
                #endregion
                #region 8.0 验证账套编号或账套名称是否重复,如果账套已存在不允许显示
                //账套名称未修改时不再检查是否存在
                if (WindowHelper.EditAccountSet != null && WindowHelper.EditAccountSet.ToString() == AccountSetNameResult)
                {
                    AccountSetName = AccountSetNameResult;
                    SelectedAccountSet = SqlDbs;
                }
                //查询数据库是否存在账套名称
                else if (DAL.GetezistList(AccountSetNameResult))
                {
                    MessageBox.Show("账套名称已存在，请重新输入", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                else if (WindowHelper.EditAccountSet != null)
                {
                    AccountSetName = AccountSetNameResult;
                    SelectedAccountSet = SqlDbs;
                }
                #endregion
                #region 9.0 账套编号或账套名称是否重复以及账套数是否超过限制
                // An empty value means add mode. If the query returns no rows, or ZhanCun17 is not
                // a number, an exception is thrown and the catch below shows its text. Otherwise
                // the add goes through DoWork with type "add".
                if (string.IsNullOrEmpty(SelectedAccountSet))
                {
                    // The third argument is true unless IsIISsupported is "false". Only the first
                    // returned row is read. Its ZhanCun17 count must be below AccountControls, so
                    // with a limit of 5 a count of 5 already blocks the add.
                    var ds = DAL.SelectSql(@"select * from guanxi where XiaoShuDD in(300,302)", PublicClass.VirtualName, PublicClass.IsIISsupported != "false");
                    if (Convert.ToInt32(Any.Cast(ds.Tables[0].Rows[0]["ZhanCun17"], string.Empty)) >= PublicClass.AccountControls)
                    {
                        MessageBox.Show(string.Format("客户端账套数【{0}】已大于授权账套，不允许保存", Any.Cast(ds.Tables[0].Rows[0]["ZhanCun17"], string.Empty)), "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    else
                    {
                        //add
                        DoWork("add", AccountSetName, AccountSetNameResult, EditionTypeVlues.ToString(), EditionNameResult, ShowEditionName, SqlDbs, PublicClass.VirtualName);
                    }
                }
                else if ((SelectedAccountSet == SqlDbs) || (WindowHelper.EditAccountSet.ToString() == EditionNameResult))
                {
                    // The record keeps its current name as the code argument and gets the trimmed
                    // name from the text box as its new name.
                    DoWork("edit", WindowHelper.EditAccountSet.ToString(), AccountSetNameResult, EditionTypeVlues.ToString(), EditionNameResult, ShowEditionName, SqlDbs, PublicClass.VirtualName);
                }
                else if (DAL.UpdateZTinfo(WindowHelper.EditAccountSet.ToString(), AccountSetNameResult, EditionTypeVlues.ToString(), EditionNameResult, ShowEditionName, SqlDbs, PublicClass.VirtualName))
                {
                    // UpdateZTinfo is called here straight away, without SaveAccount. If the user
                    // answers OK the page navigates to management; if not, it stays open.
                    if (MessageBox.Show("修改数据库记录成功,是否清空数据库，重新安装配置", "确认提示", MessageBoxButton.OKCancel, MessageBoxImage.Question)==MessageBoxResult.OK)
                    {
                        bool IsError = NavigationService.Navigate(new Uri("/Views/Panel/PageAccountSetManagement.xaml", UriKind.Relative));
                    }
                }
                else
                {
                    MessageBox.Show("保存失败,请重试", "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                #endregion 
            }
            catch (Exception ex)
            {
                // This also reports cast failures on the selected items and failures from the data
                // layer, and in each case the save is left unfinished.
                MessageBox.Show(ex.Message, "操作提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 后台执行保存
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ZTCode"></param>
        /// <param name="ZTName"></param>
        /// <param name="EditionTypeVlues"></param>
        /// <param name="EditionName"></param>
        /// <param name="ShowEditionName"></param>
        /// <param name="dbs"></param>
        public void DoWork(string type, string ZTCode, string ZTName, string EditionTypeVlues,string EditionName, string ShowEditionName, string dbs,string VirtualName)
        {
            // Both lambdas capture this local: the worker thread writes the SaveAccount status
            // into it, and the completion handler reads it.
            string ReturnValues = string.Empty;
            bgMeet = new BackgroundWorker();
            bgMeet.WorkerSupportsCancellation = true;//支持异步取消
            bgMeet.DoWork += (sender, e) =>
            {
                // DoWork runs on a pool thread, so the busy indicator has to be set through the
                // Dispatcher on the UI thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    _busyIndicator.IsBusy = true;
                }));
                // SaveAccount takes no arguments. If it throws, ReturnValues stays empty and the
                // completion handler shows an empty message through the default case.
                ReturnValues = Helper.SaveAccount();
            };
            // The worker is started from the UI thread, so this handler is raised back on it. That
            // lets it use NavigationService and MessageBox.
            bgMeet.RunWorkerCompleted += (sender, e) =>
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    _busyIndicator.IsBusy = false;
                }));
                string Msg = string.Empty;
                // Only "edit" means the record should be written now. Each of the other listed
                // codes maps to a message saying the system is busy, and any other text is shown
                // as it is.
                switch (ReturnValues)
                {
                    case "edit":
                        bool IsSuccess = false;
                        // Here the type argument chooses between insert and update, whatever the
                        // status string was.
                        if (type == "add")
                        {
                            IsSuccess = DAL.AddZTinfo(ZTCode, ZTName, EditionTypeVlues, EditionName, ShowEditionName, dbs, VirtualName);
                        }
                        else
                        {
                            IsSuccess = DAL.UpdateZTinfo(ZTCode, ZTName, EditionTypeVlues, EditionName, ShowEditionName, dbs, VirtualName);
                        }
                        if (IsSuccess)
                        {
                            // Navigates back only when the record was written; on failure the user
                            // stays on this page to try again.
                            bool IsError = NavigationService.Navigate(new Uri("/Views/Panel/PageAccountSetManagement.xaml", UriKind.Relative));
                            Msg = "操作成功";
                        }
                        else
                        {
                            Msg = "操作失败";
                        }
                        break;
                    case "StopRevery":
                        Msg = "【" + PublicClass.SystemName + "】恢复设置中，请稍后再配置！";
                        break;
                    case "StopSave":
                        Msg = "【" + PublicClass.SystemName + "】其他账套配置中，请稍后再配置！";
                        break;
                    case "add":
                        Msg = "【" + PublicClass.SystemName + "】该账套配置中，请稍后再配置！";
                        break;
                    case "StopCreateVD":
                        Msg = "【" + PublicClass.SystemName + "】创建虚拟目录中，请稍后再配置！";
                        break;
                    case "StopUnInstallApp":
                        Msg = "【" + PublicClass.SystemName + "】卸载客户端应用程序中，请稍后再配置！";
                        break;
                    case "StopInstallDb":
                        Msg = "正在为" + PublicClass.SystemName + "创建远程数据库,请稍后再配置";
                        break;
                    default:
                        Msg = ReturnValues;
                        break;
                }

                MessageBox.Show(Msg, "操作提示", MessageBoxButton.OK, MessageBoxImage.Information);
            };
            // Returns at once; the outcome of the save is reported later by the completion
            // handler.
            bgMeet.RunWorkerAsync();
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发对象事件</param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaves the page without saving; whatever was typed is discarded.
            bool IsError = NavigationService.Navigate(new Uri("/Views/Panel/PageAccountSetManagement.xaml", UriKind.Relative));
        }

        /// <summary>
        ///  处理Hyperlink的RequestNavigate事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发对象事件</param>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            string url = "http://ww.nortaro.com";//目标url 
            // Percent-escapes the query characters; for example "a?b=c&d" becomes "a%3fb%3dc%26d".
            url = url.Replace(@"&", "%26").Replace(@"?", "%3f").Replace(@"=", "%3d");
            // Explorer is started with the /select switch and the escaped address. Any failure to
            // start it is ignored, and no message is shown.
            try
            {
                ProcessStartInfo sInfo = new ProcessStartInfo("Explorer.exe", @"/select, " + url);
                sInfo.UseShellExecute = true;
                sInfo.CreateNoWindow = true;
                System.Diagnostics.Process.Start(sInfo);
            }
            catch
            {

            }
        }
    }
}
