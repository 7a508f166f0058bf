namespace ZenraRo.Views.Panel
{
    public partial class PageAccountSetManagement
    {
        /// <summary>
        /// 校验账套版本并执行（或询问后执行）一键更新
        /// </summary>
        private void KTCbtnAccountSet(bool IsOneClickUpgrade)
        {
            // The flag is passed on unchanged and decides whether to upgrade at once or ask first.
            CheckAccountSetVersionAsync(IsOneClickUpgrade);
        }
    }
}
