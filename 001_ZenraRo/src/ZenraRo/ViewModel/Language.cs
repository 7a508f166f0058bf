/*
 * Pairs a language entry with its WPF resource dictionary, which I18N merges into the application
 * resources.
 */
namespace ZenraRo.ViewModel
{
    public class Language : Model.LanguageModel
    {
        private System.Windows.ResourceDictionary _resource;
        public System.Windows.ResourceDictionary Resource
        {
            get
            {
                return _resource;
            }
            set
            {
                _resource = value;
                // Notifies bindings when the dictionary is replaced.
                OnPropertyChanged("Resource");
            }
        }
        public Language()
        {

        }
    }
}
