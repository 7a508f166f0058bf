using System;
using System.IO;
using System.Text;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 程序日志：程序目录下 Log\yyyyMMdd.log
    /// </summary>
    public static class LogHelper
    {
        private static readonly object Gate = new object();

        private static void Write(string level, string message)
        {
            try
            {
                // Paths are relative to RunAddress. While RunAddress is "", the Log folder
                // resolves against the current directory.
                string dir = Path.Combine(PublicClass.RunAddress, "Log");
                // The lock serialises writers within this process only. A clash with another
                // process raises IOException, which is ignored below.
                lock (Gate)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + level + " " + message + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        /// <summary>
        /// This does the same as Info.
        /// </summary>
        public static void WriteLog(string message)
        {
            Write("INFO", message);
        }
    }

    public static class ExceptionHelper
    {
        /// <summary>
        /// 异常的记录文本：类型、信息与调用栈
        /// </summary>
        public static string ExceptionFilter(Exception ex)
        {
            // StackTrace is null for an exception that was never thrown, leaving an empty last
            // line.
            return ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
        }
    }
}
