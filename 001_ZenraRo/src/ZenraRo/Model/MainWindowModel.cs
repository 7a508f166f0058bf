using ZenraRo.Core.MVVM;

namespace ZenraRo.Model
{
    /// <summary>
    /// 主窗口的标题与状态栏（全程序一份）
    /// </summary>
    public class MainWindowModel : ViewModelBase
    {
        /// <summary>
        /// This instance is created once, when the type is first used, and GetModel always returns
        /// it. Instances made with new are separate and do not change its Title.
        /// </summary>
        private static readonly MainWindowModel Current = new MainWindowModel();

        public static MainWindowModel GetModel()
        {
            return Current;
        }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        private string statusText;
        public string StatusText
        {
            get { return statusText; }
            set
            {
                statusText = value;
                OnPropertyChanged("StatusText");
            }
        }
    }

    /// <summary>
    /// 界面语言
    /// </summary>
    public class LanguageModel : ViewModelBase
    {
        private string languageCode;
        public string LanguageCode
        {
            get { return languageCode; }
            set
            {
                languageCode = value;
                OnPropertyChanged("LanguageCode");
            }
        }
    }
}
