using System.Windows.Controls;

namespace ZenraRo.Views.Helper
{
    public static class NavigationWindowHelper
    {
        /// <summary>
        /// 在框架中显示页面
        /// </summary>
        public static void NavigateTo<T>(Frame frame, T page)
        {
            // The page instance itself becomes the frame's content, so the frame shows this object
            // as given.
            frame.Navigate(page);
        }
    }
}
