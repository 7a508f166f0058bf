namespace ZenraRo.ViewModel
{
    public partial class AccountSetViewModel
    {
        /// <summary>
        /// 选定虚拟目录后，把数据库设置写入它的 web.config
        /// </summary>
        private void FrmMessage()
        {
            // The writing itself is done by this view model's WriteInWebConfig.
            WriteInWebConfig();
        }
    }
}
