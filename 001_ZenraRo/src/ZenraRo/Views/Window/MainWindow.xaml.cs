/*
 * Runs the main window: it routes page navigation into the frame, runs the tray icon, and decides
 * whether closing the window hides it to the tray or ends the process. The constructor assigns
 * five Command.WindowHelper actions, each of which opens a page in Frame, and then sets the view
 * model. The tray handlers for opening the panel and double-clicking make the window visible again
 * and restore its normal state. The exit handler restores the window the same way, then asks for
 * confirmation. Closing either cancels and hides the window or exits, depending on
 * PublicClass.WindowMinimizing.
 */
using System;
using System.Windows;
using ZenraRo.Core.Helper;
using MahApps.Metro.Controls;
using ZenraRo.Views.Panel;
using ZenraRo.Views.Helper;
using System.Windows.Controls;
using System.Windows.Threading;
using WELRENIX;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using H.NotifyIcon;
using H.NotifyIcon.Core;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>

    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Whether the close-to-tray warning is still due. It is cleared after the first warning,
        /// so the warning shows at most once per run.
        /// </summary>
        private bool IsWindowMinimizingInfo;

        public MainWindow()
        {
            // Only the exact string "true" turns the warning on. Any other value, including null,
            // gives false.
            IsWindowMinimizingInfo = ConfigInfo.IsWindowMinimizingInfo == "true";

            InitializeComponent();

            // Each action builds a new page on every call, so a page's earlier state is not reused
            // when navigating back to it.
            Command.WindowHelper.ShowPageAddAccountSet = new Action(() =>
                              {
                                  Helper.NavigationWindowHelper.NavigateTo<Page>(Frame, (new PageAddAccountSet()));
                              });
            Command.WindowHelper.ShowPageAccountSetManagement = new Action(() =>
                {
                    Helper.NavigationWindowHelper.NavigateTo<Page>(Frame, (new PageAccountSetManagement()));
                });
            Command.WindowHelper.ShowPageVirtualDirectoryManagement = new Action(() =>
                {
                    Helper.NavigationWindowHelper.NavigateTo<Page>(Frame, (new PageVirtualDirectoryManagement()));
                });
            Command.WindowHelper.ShowPageAddVirtualDirectory = new Action(() =>
            {
                Helper.NavigationWindowHelper.NavigateTo<Page>(Frame, (new PageAddVirtualDirectory()));
            });
            Command.WindowHelper.ShowPageDBConfig = new Action(() =>
            {
                Helper.NavigationWindowHelper.NavigateTo<Page>(Frame, (new PageDBConfig()));
            });
            // 菜单宽度在布局后才有
            this.menu.Loaded += delegate { this.menuItems.Width = this.menu.ActualWidth - 2; };
            // 启动流程（MainViewModel.AsyncAccess）在页面委托设好之后开始
            DataContext = new ViewModel.MainViewModel();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // H.NotifyIcon creates its icon in its own Loaded, after the window's
            this.myNotifyIcon.ForceCreate(false);
            this.myNotifyIcon.ShowNotification(PublicClass.SystemName, "应用程序启动了", NotificationIcon.None);
            //是否启动最小化
            if (PublicClass.RunMinimizeForm)
            {
                // On a minimized start the window is collapsed and removed from the taskbar, so
                // only the tray icon remains.
                this.Visibility = Visibility.Collapsed;
                this.ShowInTaskbar = false;
            }
        }

        private void MetroWindow_StateChanged(object sender, EventArgs e)
        {
            WindowState state = this.WindowState;
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            // The window is restored and activated before the confirmation box appears.
            this.Visibility = Visibility.Visible;
            this.ShowInTaskbar = true;
            bool T = this.Activate();

            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }

            if (System.Windows.MessageBox.Show("您确定要关闭 " + PublicClass.heater + " ？", PublicClass.SystemName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                // The server is stopped only when the IIS flag is the string "true" and an
                // instance exists. Setting the field to null afterwards makes any later pass skip
                // this block.
                if (PublicClass.IsIISsupported == "true" && PublicClass._server != null)
                {
                    PublicClass._server.Shutdown();
                    PublicClass._server.Dispose();
                    PublicClass._server.Close();
                    PublicClass._server = null;
                }
                PublicClass.IsEnableIIS = true;
                // The application shuts down with exit code 1.
                Application.Current.Shutdown(1);
            }

        }

        private void OpenPanel_Click(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Visible;
            this.ShowInTaskbar = true;
            // The state change and activation are queued on the dispatcher, so they run after this
            // handler returns.
            DispatcherOperation op = Application.Current.MainWindow.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                this.WindowState = System.Windows.WindowState.Normal;
                bool Activ = this.Activate();
            }));
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (PublicClass.WindowMinimizing)
            {
                // Cancelling the close keeps the window alive but hidden, so the tray handlers can
                // show it again.
                e.Cancel = true;
                this.Visibility = Visibility.Collapsed;
                this.ShowInTaskbar = false;
                if (IsWindowMinimizingInfo)
                {
                    this.myNotifyIcon.ShowNotification(PublicClass.SystemName, "当窗口关闭后源站服务器端心跳服务将停止工作！", NotificationIcon.Warning);
                    IsWindowMinimizingInfo = false;
                }
            }
            else
            {
                // When hiding to the tray is off, the process ends at once with code 0, and the
                // server shutdown in the exit handler is skipped.
                Environment.Exit(0);
            }
        }

        private void MyNotifyIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // Double-clicking the tray icon only changes visibility. Unlike the open-panel
            // handler, it leaves ShowInTaskbar as it is.
            if (this.Visibility != Visibility.Visible)
            {
                this.Visibility = Visibility.Visible;
            }
            DispatcherOperation op = Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                this.WindowState = System.Windows.WindowState.Normal;
                bool Activ = this.Activate();
            }));
        }
    }
}
