using System.Windows;
using ZenraRo.Core.Helper;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// 修改 WebService 名称失败时，另给出虚拟目录再试
    /// </summary>
    public partial class WindowVirtualNameSet : System.Windows.Window
    {
        public WindowVirtualNameSet()
        {
            InitializeComponent();
            // The box starts from the stored name so an unchanged confirm resubmits the current
            // value.
            txtVirtualName.Text = PublicClass.VirtualName;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WebHelper.WebHelper.SetWebServiceName(txtVirtualName.Text.Trim());
                // The stored name changes only after the service rename returns without throwing,
                // so a failed attempt keeps the old value.
                PublicClass.VirtualName = txtVirtualName.Text.Trim();
                // Setting DialogResult closes the dialog; when the rename throws, the window stays
                // open for another try.
                DialogResult = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, PublicClass.SystemName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
