/*
 * Switches the WPF application's language and reads localized strings from it. At type load, a
 * dictionary is created for each language code found under the run directory's Languages folder.
 * Setting CurrentLanguage removes all of these dictionaries from the application's merged
 * resources and merges the chosen one. GetLanguageValue then looks keys up in the application
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZenraRo.Core.Helper;

namespace ZenraRo.ViewModel
{
    public class I18N
    {
        /// <summary>
        /// Stays null until a code from LanguageIndex is set successfully.
        /// </summary>
        private static string _currentLanguage;
        // 程序目录下 Languages 中的各语言字典
        private static List<Language> _languageIndex = StringReaderHepler.GetLangList()
            .Select(code => new Language { LanguageCode = code, Resource = new ResourceDictionary { Source = new Uri(System.IO.Path.Combine(PublicClass.RunAddress, "Languages", code + ".xaml")) } })
            .ToList();

        public I18N()
        {
        }

        public static string CurrentLanguage
        {
            get { return _currentLanguage; }
            // An unknown code is ignored, so the field and the merged resources keep their
            // previous state.
            set { if (UpdateCurrentLanguage(value)) _currentLanguage = value; }
        }

        public static List<Language> LanguageIndex
        {
            get { return _languageIndex; }
        }

        private static bool UpdateCurrentLanguage(string LanguageCode)
        {
            // 寻找新的语言文件
            bool result = false;
            // string.Equals is case-sensitive, so "en-US" does not match "en-us".
            if (_languageIndex.Exists(P => P.LanguageCode.Equals(LanguageCode)))
            {
                // 删除旧的语言文件
                Language OldLanguage = _languageIndex.Find(P => P.LanguageCode.Equals(LanguageCode));
                if (OldLanguage != null)
                {
                    // Every indexed dictionary is removed, not only the previous language; Remove
                    // on one that is not merged does nothing.
                    foreach (Language P in _languageIndex)
                    {
                        Application.Current.Resources.MergedDictionaries.Remove(P.Resource);
                    }
                    Application.Current.Resources.MergedDictionaries.Add(OldLanguage.Resource);
                    result = true;
                }
            }
            return result;
        }

        public static string GetLanguageValue(string key)
        {
            var findResource = Application.Current.Resources;
            // Returns an empty string, never null, when resources or the key are missing.
            if (findResource == null)
            {
                return "";
            }
            var value = findResource[key];
            if (value != null)
            {
                return value.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
