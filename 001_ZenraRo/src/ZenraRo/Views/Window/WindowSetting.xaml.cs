using System.Windows;
using System.Windows.Controls;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WindowSetting : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// The language list is read once here, when the window is constructed.
        /// </summary>
        public WindowSetting()
        {
            InitializeComponent();
            
            //默认语言
            cbOptLanguages.ItemsSource = Core.Helper.StringReaderHepler.GetLangList();
        }
    }
}
