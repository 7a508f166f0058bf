using ZenraRo.Model;
using ZenraRo.Views.Window;

namespace ZenraRo.Areas.ManageCenter.Models
{
    /// <summary>
    /// 设置窗口
    /// </summary>
    public static class ManageCenterModel
    {
        public static MainWindowModel MainWindowModel
        {
            // This always returns the shared instance from GetModel, never a new one.
            get { return MainWindowModel.GetModel(); }
        }

        public static bool? ShowDialogWindow()
        {
            // Each call opens a new settings window and blocks until that window closes.
            return new WindowSetting().ShowDialog();
        }
    }

    /// <summary>
    /// 关于窗口
    /// </summary>
    public static class AboutWindowModel
    {
        public static bool? ShowDialogWindow()
        {
            return new WindowAbout().ShowDialog();
        }
    }
}
