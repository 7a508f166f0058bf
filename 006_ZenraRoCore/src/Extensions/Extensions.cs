using System.IO;

namespace ZenraRo.Core.Extensions
{
    public static class EmptyExtensions
    {
        public static bool NotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// 路径是一个存在的目录
        /// </summary>
        public static bool FileOrDirectoryIsExists(string path)
        {
            // An existing file still gives false.
            return Directory.Exists(path);
        }

        /// <summary>
        /// 删除目录及其内容；keepRoot 时只删除内容
        /// </summary>
        public static void DeleteDirectory(this string path, bool keepRoot)
        {
            if (!keepRoot)
            {
                // This deletes recursively. A missing path throws DirectoryNotFoundException.
                Directory.Delete(path, true);
                return;
            }
            // The root folder and its attributes remain. A read-only file makes File.Delete throw
            // and stops the loop.
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
