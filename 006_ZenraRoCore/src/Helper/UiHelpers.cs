using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 在界面线程上执行
    /// </summary>
    public static class DispatcherHelper
    {
        public static void Invoke(Action action)
        {
            // This blocks until the action has run, and it needs Application.Current to exist.
            Application.Current.Dispatcher.Invoke(action);
        }

        public static void BeginInvoke(Action action)
        {
            // This returns at once, and the action runs later on the UI thread.
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }

    /// <summary>
    /// 页面之间传递的数据（进程内）
    /// </summary>
    public static class Storage
    {
        private static readonly ConcurrentDictionary<object, object> Items = new ConcurrentDictionary<object, object>();

        public static bool SaveData<T>(object key, T value)
        {
            // An existing key is overwritten. The result is always true.
            Items[key] = value;
            return true;
        }
    }

    public static class Stringweb
    {
        public static bool EqualsIgnoreCase(string a, string b)
        {
            // Comparison is ordinal and ignores case, and two nulls count as equal.
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }

    public static class Any
    {
        public static bool IsExistDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// null 为空串
        /// </summary>
        public static string ToString(string value)
        {
            return value ?? "";
        }

        /// <summary>
        /// 值的文本；null 或 DBNull 时为 fallback
        /// </summary>
        public static string Cast(object value, string fallback)
        {
            // DBNull comes from database rows and is treated like null.
            return value == null || value == DBNull.Value ? fallback : value.ToString();
        }
    }
}
