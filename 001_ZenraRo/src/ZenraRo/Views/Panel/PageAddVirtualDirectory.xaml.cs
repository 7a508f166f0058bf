/*
 * Lets the user add a virtual directory under a chosen IIS site, or edit an existing one when
 * WindowHelper.EditVirtualDirectory is set. On first load the site combo box is filled from IIS,
 * and in edit mode the original name, path, remark and site are kept in fields. Typing a name
 * fills the physical path from the application's base directory. Saving validates the input and
 * rejects duplicates. In edit mode it first removes the old directory and its folder, then writes
 * web.config and a registry entry through WriteInWebConfig and VirtualDirectoryHelper.
 */
using DBUtility;
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core.Helper;
using ZenraRo.Model;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// PageAddVirtualDirectory.xaml 的交互逻辑
    /// </summary>
    public partial class PageAddVirtualDirectory : Page
    {
        /// <summary>
        /// des encrypts the connection string built in WriteInWebConfig.
        /// </summary>
        DESEncrypt des = new DESEncrypt();
        WindowHelper WH = new WindowHelper();
        /// <summary>
        /// These four fields keep the record being edited, captured once in Page_Loaded.
        /// BtnSave_Click uses them to remove and recreate the old directory, so they stay empty
        /// when adding.
        /// </summary>
        string VirtualName = string.Empty;
        string Path = string.Empty;
        string Remark = string.Empty;
        string Object2 = string.Empty;
        public PageAddVirtualDirectory()
        {
            InitializeComponent();
            // The view model gets the same edit record, which is null when adding a new directory.
            this.DataContext = new ViewModel.PageAVDViewModel(WindowHelper.EditVirtualDirectory);
        }

        /// <summary>
        /// Page_Loaded事件
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The Items.Count test makes the setup run once, since a Page can raise Loaded again
            // each time it is navigated to.
            if (cbWebSiteName.Items.Count == 0)
            {
                GetAllSiteList();    //列出所有网站到选项列表
                if (WindowHelper.EditVirtualDirectory != null)
                {
                    VirtualName = WindowHelper.EditVirtualDirectory.VirtualName;
                    Path = WindowHelper.EditVirtualDirectory.Path;
                    Remark = WindowHelper.EditVirtualDirectory.Remark;
                    Object2 = WindowHelper.EditVirtualDirectory.WebSiteName;
                    // Returning here leaves the combo box without a selection in edit mode; only
                    // new entries default to the first site.
                    return;
                }
                cbWebSiteName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 列出所有网站
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void GetAllSiteList()
        {
            ArrayList arr = WltIISManger.IISManger.GetSiteNameList();                 //调用列出所有网站函数
            // An empty list is treated as a failure to read IIS, and the message is shown instead
            // of adding anything.
            if (arr.Count > 0)
            {
                foreach (var item in arr)
                {
                    string sitename = (string)item;
                    int indexc = cbWebSiteName.Items.Add(sitename);     //添加网站到选择框
                }
            }
            else
            {
                MessageBoxResult result = MessageBox.Show("很抱歉！出错了，无法读取IIS下的应用程序池！");
                return;
            }
        }

        /*输入虚拟目录名称后回车输入路径*/
        private void TxtVDName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string BP = AppDomain.CurrentDomain.BaseDirectory.ToString();
                char[] charSeparators = new char[] { '\\' };
                string strPathtemp = BP.TrimEnd(charSeparators);
                // The path is cut just before the last lowercase 'b' of the trimmed base
                // directory, and the name is appended after an underscore. For example,
                // C:\App\bin\ becomes C:\App\bin, then C:\App\ plus _Sales gives C:\App\_Sales.
                // With no 'b', LastIndexOf returns -1, Substring throws, and the catch rethrows
                // it.
                txtPhysicalPath.Text = strPathtemp.Substring(0, strPathtemp.LastIndexOf('b')) + "_" + Convert.ToString(txtVDName.Text).Trim();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            #region 常规验证
            // This test uses the untrimmed text, so a name of only spaces passes here and is
            // caught by the length check below, whose trimmed input is then empty.
            if (string.IsNullOrEmpty(Convert.ToString(txtVDName.Text)))
            {
                MessageBoxResult res = MessageBox.Show("请输入虚拟目录名称", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // [\s\S] matches any character, so the pattern only bounds the trimmed length to 1
            // through 2002.
            if (!new Regex(@"^[\s\S]{1,2002}$").IsMatch(txtVDName.Text.Trim()))
            {
                MessageBoxResult res = MessageBox.Show("虚拟目录名称的长度大于IIS所允许的长度，请输入少于2002个字符", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (Convert.ToInt32(txtCorporateName.Text.Trim().Length) == 0)
            {
                MessageBoxResult res = MessageBox.Show("单位名称不能为空！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            #endregion
            #region 保证虚拟目录名称绝对唯一
            Install install = new Install();
            SetIntercalate setIntercalate = new SetIntercalate();
            IISModel Model = new IISModel();
            // WebSiteName is set from PublicClass.SqlServer, while the selected site goes into
            // Unit, so code reading this model must use those fields as filled here.
            Model.WebSiteName = PublicClass.SqlServer;
            Model.VirtualName = txtVDName.Text.Trim();
            Model.Path = txtPhysicalPath.Text.Trim();
            Model.Remark = txtCorporateName.Text.Trim();
            // For example, SerVer 5 and SerEdition 2 give Version 5SP2.
            Model.Version = string.Concat(RALMEVELVersionClass.SerVer, "SP", RALMEVELVersionClass.SerEdition);
            Model.Unit = Convert.ToString(cbWebSiteName.SelectedItem);
            try
            {
                VirtualDirectoryHelper helper = new VirtualDirectoryHelper();
                // The folder path is built from the name, so an existing folder other than the one
                // being edited is treated as a duplicate virtual directory name and nothing is changed.
                if (Directory.Exists(Model.Path) && !(WindowHelper.EditVirtualDirectory != null && string.Equals(Model.Path, Path, StringComparison.OrdinalIgnoreCase)))        //物理路径已存在则作如下处理
                {
                    MessageBoxResult res = MessageBox.Show("系统已存在在相同名称的虚拟目录，请输入其他名称！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (WindowHelper.EditVirtualDirectory != null)
                {
                    // Removal of the old directory uses the name captured on load, not the newly
                    // typed one.
                    int deleted = helper.DeleteWBVirtualDirectory(VirtualName);    //成功删除某虚拟目录后再添加该虚拟目录，除非无法删除
                    // Entries are deleted one by one, with subfolders removed recursively, before
                    // Directory.Delete(Path), which without the recursive flag needs the folder to
                    // be empty.
                    if (Directory.Exists(Path))                    //删除虚拟目录时同时删除该虚拟目录对应的物理文件
                    {
                        string[] path = Directory.GetFileSystemEntries(Path);
                        for (int i = 0; i < path.Length; i++)
                        {
                            string temp = path[i];
                            if (Directory.Exists(temp))
                            {
                                Directory.Delete(temp, true);
                            }
                            else if (File.Exists(temp))
                            {
                                File.Delete(temp);
                            }
                        }
                        Directory.Delete(Path);
                    }

                    // A null site name from the record is turned into an empty string before being
                    // passed to CreateDefaultWeb.
                    if (string.IsNullOrEmpty(Object2))
                    {
                        Object2 = string.Empty;
                    }
                    // The directory is recreated under the old name, and
                    // EditZTInfoInVirtualDirectory then goes from the old to the new name. A false
                    // result stops the save before web.config or the registry entry is written.
                    WltIISManger.returnValue obj = WltIISManger.IISManger.CreateDefaultWeb(Object2, VirtualName);  //创建虚拟目录
                    if (!setIntercalate.EditZTInfoInVirtualDirectory(VirtualName, Model.VirtualName))
                    {
                        MessageBoxResult resu = MessageBox.Show("修改虚拟目录发生未知错误！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }

                // Any nonzero result from ExistsApplication for the selected site, name and path
                // stops the save. In edit mode the old directory and its folder are already gone
                // at this point.
                if (WltIISManger.IISManger.ExistsApplication(Convert.ToString(cbWebSiteName.SelectedItem).Trim(), txtVDName.Text.Trim(), Model.Path) != 0)              //五、添加虚拟目录
                {
                    MessageBoxResult res = MessageBox.Show("存在同名虚拟目录，请关闭所有互联网信息服务管理器后重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                Action checkPhysicalPath = delegate   //检查物理路径异步线程
                {
                    DirectoryInfo dir = new DirectoryInfo(Model.Path);
                    bool a = Directory.Exists(Model.Path);
                };
                // BeginInvoke only queues the delegate, so it runs on the UI thread after this
                // handler returns and does not delay the steps below.
                this.Dispatcher.BeginInvoke(checkPhysicalPath, new object[0]);

                //在该虚拟目录中写入web.config
                this.WriteInWebConfig(Model);

                // The registry entry is written only after WriteInWebConfig returns without
                // throwing.
                int version = helper.CreateVDRegistry(Model);     //创建虚拟目录版本注册表项

                if (WindowHelper.EditVirtualDirectory != null)
                {
                    MessageBoxResult resu = MessageBox.Show("修改虚拟目录成功！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (MessageBox.Show("添加虚拟目录成功，是否返回虚拟目录列表？", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    WindowHelper.ShowPageVirtualDirectoryManagement();  //返回虚拟目录列表
                }
            }
            catch (Exception ex)
            {
                // Errors are matched by text. Only a message containing IIS_NOT_INSTALLED gets its
                // own notice; every other exception shows its message in a generic box.
                if (ex.Message.Contains("IIS_NOT_INSTALLED"))
                {
                    MessageBoxResult res = MessageBox.Show("未安装IIS组件！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                MessageBoxResult result = MessageBox.Show("对不起！出错了！" + ex.Message, "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            #endregion
        }

        private void WriteInWebConfig(IISModel Model)
        {
            InstallData insData = new InstallData();      //获取数据类

            #region 处理数据库链接字符串
            // The server, user and password each follow a fixed label, in that order and with no
            // separators. The joined string is passed to des.Encrypt with "Connection" as the
            // second argument.
            string strConnection = des.Encrypt(string.Concat(new string[] {
                                        "Connection",
                                        PublicClass.SqlServer, "Database",
                                        PublicClass.SqlUser, "UID",
                                        PublicClass.SqlPwd }), "Connection");
            #endregion

            try
            {
                VirthualDirHelp.WriteInWebConfig(Model.Path);                                             //给虚拟目录写入Web.Config，默认写的是商业版
                // A false result shows a message and returns normally rather than throwing, so
                // BtnSave_Click still writes the registry entry and reports success.
                if (!insData.SetWebConfig(Model.Path, strConnection, RALMEVELVersionClass.SerVer))        //去掉不同授权之间的特性。如文档管理计费模块。
                {
                    MessageBoxResult res = MessageBox.Show("写配置文件Web.Config失败，请手动删除旧的虚拟目录并点击修复按钮！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // The same encrypted string is also set as the connection string for the
                // directory's path.
                bool flag = IISOperate.SetConnectionString(Model.Path, strConnection);
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console and then passed on to BtnSave_Click, which
                // reports them and does not create the registry entry.
                Console.WriteLine("写入Web.Config出现异常！" + ex.Message);
                throw;
            }
        }
    }
}
