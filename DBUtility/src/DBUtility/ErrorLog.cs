using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DBUtility
{
    /// <summary>
    /// 错误日志：写入程序目录下的 Log\Error.log
    /// </summary>
    public class ErrorLog
    {
        private static readonly object Gate = new object();

        public static void AddDB_Logs(string message)
        {
            // Traced first, so the message reaches trace listeners even when the file write fails.
            Trace.TraceError(message);
            // IO and access errors while writing are swallowed. Any other exception propagates to
            // the caller.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                // The lock only serialises writers within this process.
                lock (Gate)
                {
                    Directory.CreateDirectory(dir);
                    // Each line is prefixed with the local time in yyyy-MM-dd HH:mm:ss format.
                    File.AppendAllText(Path.Combine(dir, "Error.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
