using System.IO;

namespace ZenraRo.Core.Helper
{
    public static class FileHelper
    {
        public static bool Boo_FileExist(string Str_File)
        {
            return File.Exists(Str_File);
        }

        /// <summary>
        /// 上一级目录；已是根目录或为空时返回空串
        /// </summary>
        public static string GetParent(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            // Trailing separators are removed first, so "C:\a\b\" gives "C:\a" rather than
            // "C:\a\b".
            DirectoryInfo parent = Directory.GetParent(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            return parent == null ? "" : parent.FullName;
        }

        public static DirectoryInfo CreateDirGetDirectoryInfo(string path)
        {
            // An existing folder is returned without error. Missing parent folders are created as
            // well.
            return Directory.CreateDirectory(path);
        }
    }

    public static class IPHelper
    {
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string GetCurrentPath()
        {
            // This is the same folder that Method and XmlHelper build their paths from.
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// 依次拼接各段，null 当作空串
        /// </summary>
        public static string StrAdd(string[] parts)
        {
            // Null elements count as empty strings.
            return string.Concat(parts);
        }
    }
}
