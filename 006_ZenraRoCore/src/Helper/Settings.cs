using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 设置文件中的项与值
    /// </summary>
    public static class ConstValue
    {
        /// <summary>
        /// 首次运行标记：为 true 时启动后打开日志设置文件
        /// </summary>
        public const string IStrIsOK = "IsOK";
        public const string IStrTrue = "true";
        public const string IStrFalse = "false";
    }

    /// <summary>
    /// 服务器配置的 INI 文件（程序目录下 IniFiles\ServerConfig.ini，由 IniFiles 压缩包解出）
    /// </summary>
    public static class IniHelper
    {
        public static string IniFile
        {
            // The path is rebuilt from PublicClass.RunAddress on every access, so it follows any
            // change to it.
            get { return Path.Combine(PublicClass.RunAddress, "IniFiles", "ServerConfig.ini"); }
        }

        /// <summary>
        /// 节 section 中 key 的值；没有时为 null
        /// </summary>
        public static string ReadValue(string key, string section)
        {
            if (!File.Exists(IniFile))
            {
                return null;
            }
            string current = null;
            // The first matching key in the section wins. Lines before the first header belong to
            // no section.
            foreach (string raw in File.ReadAllLines(IniFile, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The section name is trimmed, so "[ ServerConfig ]" is read as ServerConfig.
                    current = line.Substring(1, line.Length - 2).Trim();
                }
                else if (current == section && !line.StartsWith(";"))
                {
                    int eq = line.IndexOf('=');
                    // eq > 0 skips lines with no '=' and lines starting with '='. The value is
                    // everything after the first '=', so values may themselves contain '='.
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    {
                        return line.Substring(eq + 1).Trim();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 写入节 section 中 key 的值（文件、节或项不存在时建立）
        /// </summary>
        public static void WriteValue(string key, string value, string section)
        {
            List<string> lines = File.Exists(IniFile) ? File.ReadAllLines(IniFile, Encoding.UTF8).ToList() : new List<string>();
            // The header is matched on the whole trimmed line, so spaces inside the brackets do
            // not match here.
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                // The section runs up to the next line starting with "[" or to the end of the
                // file. New keys are inserted just before the next section.
                int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                end = end < 0 ? lines.Count : end;
                // The count end - start - 1 limits the search to the lines between the header and
                // the next section. The matched line is rewritten as key=value without its old
                // spacing.
                int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") && l.Substring(0, l.IndexOf('=')).Trim() == key);
                if (at < 0)
                {
                    lines.Insert(end, key + "=" + value);
                }
                else
                {
                    lines[at] = key + "=" + value;
                }
            }
            // The directory is created first so the first write works before IniFiles has been
            // unpacked.
            Directory.CreateDirectory(Path.GetDirectoryName(IniFile));
            File.WriteAllLines(IniFile, lines, Encoding.UTF8);
        }

        /// <summary>
        /// 数据库配置写到启动时读取之处：节 ServerConfig 的 SQLServer、SQLUser、SQLPassword，以键 Soft 的 DES 加密
        /// </summary>
        public static void SaveServerConfig(string server, string user, string password)
        {
            // Anything reading these values must decrypt them with the same key "Soft".
            DBUtility.DESEncrypt des = new DBUtility.DESEncrypt();
            WriteValue("SQLServer", des.Encrypt(server, "Soft"), "ServerConfig");
            WriteValue("SQLUser", des.Encrypt(user, "Soft"), "ServerConfig");
            WriteValue("SQLPassword", des.Encrypt(password, "Soft"), "ServerConfig");
        }
    }

    /// <summary>
    /// 界面的设置项（设置文件）
    /// </summary>
    public static class ConfigInfo
    {
        /// <summary>
        /// 关窗隐藏到托盘时是否提示一次
        /// </summary>
        public static string IsWindowMinimizingInfo
        {
            get { return PublicClass.XmlRead("IsWindowMinimizingInfo"); }
        }
    }

    public static class StringReaderHepler
    {
        /// <summary>
        /// 程序目录下 Languages 中的语言（文件名即语言代码，如 zh-CN.xaml）
        /// </summary>
        public static List<string> GetLangList()
        {
            string dir = Path.Combine(PublicClass.RunAddress, "Languages");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xaml").Select(Path.GetFileNameWithoutExtension).OrderBy(x => x).ToList() : new List<string>();
        }
    }
}
