/*
 * Holds the update waiting window, whose one behaviour is a Closing handler. The handler hides the
 * window and may cancel the close, so WindowAbout can show the same instance again.
 */
using System.Net.Sockets;
using System.ServiceProcess;
using System.Windows;
using Xceed.Wpf.Toolkit;
using ZenraRo.Core.Helper;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowUpdate.xaml 的交互逻辑
    /// </summary>
    public partial class WindowUpdate : MahApps.Metro.Controls.MetroWindow
    {
        public WindowUpdate()
        {
            InitializeComponent();
        }



        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            // When false, the close goes ahead and the next update check creates a new window.
            e.Cancel = PublicClass.WindowMinimizing;
        }
    }
}
