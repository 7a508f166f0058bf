/*
 * Sets up the settings window. The language list feeds a combo box, and each new selection is
 * written straight to I18N.CurrentLanguage. The window follows its view model's DialogResult
 * changes and takes that model as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WindowSetting : MahApps.Metro.Controls.MetroWindow
    {
        public WindowSetting()
        {
            InitializeComponent();
            
            //默认语言
            cbOptLanguages.ItemsSource = Core.Helper.StringReaderHepler.GetLangList();
            cbOptLanguages.SelectionChanged += delegate { ViewModel.I18N.CurrentLanguage = (string)cbOptLanguages.SelectedItem; };
            // 保存或取消后视图模型给出对话框结果，窗口随之关闭
            var model = new ViewModel.WindowSettingViewModel();
            model.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "DialogResult")
                {
                    // Assigning DialogResult closes the window, and this only works if it was
                    // opened with ShowDialog.
                    DialogResult = model.DialogResult;
                }
            };
            DataContext = model;
        }
    }
}
