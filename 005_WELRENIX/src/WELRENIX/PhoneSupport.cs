using System;
using System.Configuration;
using System.Text;

namespace WELRENIX
{
    /// <summary>
    /// 可连续 Append 的字符串拼接，可直接当作 string 使用
    /// </summary>
    public class MyStringBuilder
    {
        private readonly StringBuilder builder = new StringBuilder();

        public static MyStringBuilder GetInstance()
        {
            return new MyStringBuilder();
        }

        public MyStringBuilder Append(object value)
        {
            // A null value appends nothing.
            builder.Append(value);
            return this;
        }

        public override string ToString()
        {
            return builder.ToString();
        }

        /// <summary>
        /// Converting a null MyStringBuilder throws NullReferenceException.
        /// </summary>
        public static implicit operator string(MyStringBuilder value)
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// appSettings
    /// </summary>
    public class ConfigHelper
    {
        public static string GetConfigString(string key)
        {
            // A missing key and an empty value both give "", so they cannot be told apart.
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        /// <summary>
        /// 没有或不是整数时为 0
        /// </summary>
        public static int GetConfigInt(string key)
        {
            int value;
            // A missing key gives null, which fails to parse, so the result is 0. Text such as
            // "08" parses to 8.
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : 0;
        }
    }

    public class VersionOfBase
    {
        /// <summary>
        /// 安装包名称：配置的版本号文本
        /// </summary>
        public static string GetZidou(string value)
        {
            // The argument is returned unchanged.
            return value;
        }
    }
}
