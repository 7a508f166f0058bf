/*
 * Sets up a database settings page by making a new PageDBConfigViewModel its data context, then
 * keeping the view model's UserPwd and the password box in step by hand.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Data.SqlClient;
using DBUtility;
using ZenraRo.Core.Common;
using System.ServiceProcess;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// PageDBConfig.xaml 的交互逻辑
    /// </summary>
    public partial class PageDBConfig : Page
    {
        public PageDBConfig()
        {
            InitializeComponent();
            // PasswordBox 的密码不是依赖属性，不能绑定：这里与 UserPwd 互相传递
            var model = new ViewModel.PageDBConfigViewModel();
            DataContext = model;
            // This copy happens before the handler is attached, so setting the box here does not
            // write back into UserPwd.
            txtUserPwd.Password = model.UserPwd;
            txtUserPwd.PasswordChanged += delegate { model.UserPwd = txtUserPwd.Password; };
        }
    }
}
