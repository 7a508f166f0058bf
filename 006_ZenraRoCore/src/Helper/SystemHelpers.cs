using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 程序目录下 IniFiles 的解压（7z.exe 与压缩包 IniFiles.7z 在程序目录）
    /// </summary>
    public static class ManageMethod
    {
        /// <summary>
        /// IniFiles 目录存在
        /// </summary>
        public static bool ExistIis(string iniFilesDir)
        {
            return Directory.Exists(iniFilesDir);
        }

        /// <summary>
        /// 把 IniFiles.7z 解到 IniFiles（覆盖），成功后删除压缩包；没有压缩包或解压失败时为 false
        /// </summary>
        public static bool RUnZip7ExIisDeleteDirctory(string runAddress)
        {
            string archive = Path.Combine(runAddress, "IniFiles.7z");
            if (!File.Exists(archive))
            {
                return false;
            }
            // x keeps the folder structure in the archive, -o takes the output directory with no
            // space, and -aoa overwrites existing files without asking. The paths are quoted so
            // spaces in them work.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(runAddress, "7z.exe"), "x \"" + archive + "\" -o\"" + Path.Combine(runAddress, "IniFiles") + "\" -aoa")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(start))
            {
                // This waits with no timeout. On a nonzero exit code the archive is kept, so the
                // unpacking can run again.
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    return false;
                }
            }
            // The archive is deleted only after 7z reports success.
            File.Delete(archive);
            return true;
        }

        /// <summary>
        /// 在解出的目录中记下解压的时间与来源
        /// </summary>
        public static void WriteUnZipSevenFileInfoTxt(string dir, string optionRoot)
        {
            // The file is overwritten on each call and the time is local.
            File.WriteAllText(Path.Combine(dir, "UnZipInfo.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + optionRoot, Encoding.UTF8);
        }
    }

    /// <summary>
    /// 本机的地址
    /// </summary>
    public static class HostConfigHelper
    {
        /// <summary>
        /// 系统 hosts 文件（file 为其文件名）中的地址
        /// </summary>
        public static IEnumerable<string> GetHostIPList(string file)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "drivers", "etc", file);
            if (!File.Exists(path))
            {
                return Enumerable.Empty<string>();
            }
            // Only the first whitespace-separated field of each non-blank, non-comment line is
            // taken, so comments after an entry do not matter. Duplicates are dropped, and ToList
            // reads the file now rather than later.
            return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)[0]).Distinct().ToList();
        }

        /// <summary>
        /// 本机名对应的第一个 IPv4 地址；没有时为 null
        /// </summary>
        public static string GetHostIPByCom()
        {
            // IPv6 addresses are skipped. "First" follows the order DNS returns.
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return address == null ? null : address.ToString();
        }
    }

    public static class NetworkHelper
    {
        /// <summary>
        /// 四段式 IPv4 地址
        /// </summary>
        public static bool IsValidIP(string ip)
        {
            IPAddress address;
            return ip != null && ip.Split('.').Length == 4 && IPAddress.TryParse(ip, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }
    }

    public static class Common
    {
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string GetApp()
        {
            return PublicClass.RunAddress;
        }

        /// <summary>
        /// 运行程序 file，参数为 arguments
        /// </summary>
        public static void ExcuteWeb(string file, string arguments)
        {
            // The process is not waited on, and Dispose only releases the handle. Without the
            // shell, file must be an executable, not a URL or a document.
            Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }).Dispose();
        }
    }

    public static class HttpHelper
    {
        /// <summary>
        /// 以表单 POST 各参数，返回应答文本
        /// </summary>
        public static string Post(string url, Hashtable parameters)
        {
            // Keys and values are URL-encoded, and a null value becomes an empty string. Hashtable
            // key order is not defined, so the field order can vary.
            string form = string.Join("&", parameters.Keys.Cast<object>().Select(k => HttpUtility.UrlEncode(k.ToString()) + "=" + HttpUtility.UrlEncode(Convert.ToString(parameters[k]))));
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, form);
            }
        }
    }

    public static class ZenraRoOperationHelper
    {
        /// <summary>
        /// 目录与（以分隔符开头的）相对路径相接
        /// </summary>
        public static string PlusPathString(string dir, string relative)
        {
            // relative must start with a separator. For example, "C:\app\" + "\web.config" gives
            // "C:\app\web.config".
            return dir.TrimEnd('\\', '/') + relative;
        }

        /// <summary>
        /// 把程序目录的 web.config 复制到站点
        /// </summary>
        public static void RunWeb(string source, string target)
        {
            // An existing target is overwritten.
            File.Copy(source, target, true);
        }
    }

    /// <summary>
    /// 以参数重新启动本程序
    /// </summary>
    public class AppRestartHelper
    {
        public void RestartAplication(string arguments)
        {
            // The new instance is started before Exit, and Exit(0) ends this process without
            // returning.
            Process.Start(Process.GetCurrentProcess().MainModule.FileName, arguments).Dispose();
            Environment.Exit(0);
        }
    }
}
