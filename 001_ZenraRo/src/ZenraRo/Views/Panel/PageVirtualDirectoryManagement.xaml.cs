/*
 * Sets up the virtual directory management page, giving it a new PageVDMViewModel as its data
 * context after the content is initialized.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// PageVirtualDirectoryManagement.xaml 的交互逻辑
    /// </summary>
    public partial class PageVirtualDirectoryManagement : Page
    {
        public PageVirtualDirectoryManagement()
        {
            InitializeComponent();
            DataContext = new ViewModel.PageVDMViewModel();
        }
    }
}
