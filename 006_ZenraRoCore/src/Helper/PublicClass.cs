using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text;
using System.Xml;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 配置程序的全局设置（由程序启动、设置文件和数据库配置填入）
    /// </summary>
    public static class PublicClass
    {
        /// <summary>
        /// 程序所在目录（以目录分隔符结尾）
        /// </summary>
        public static string RunAddress = "";

        /// <summary>
        /// 当前站点（虚拟目录）的物理路径
        /// </summary>
        public static string Path = "";

        /// <summary>
        /// 程序名（窗口标题、提示的标题）
        /// </summary>
        public static string SystemName = "ZenraRo";

        /// <summary>
        /// 关闭确认中的程序名
        /// </summary>
        public static string heater = "ZenraRo";

        /// <summary>
        /// 本机名
        /// </summary>
        public static string ServerName = "";

        /// <summary>
        /// SQL Server 服务器
        /// </summary>
        public static string SqlServer = "";

        /// <summary>
        /// SQL Server 登录名
        /// </summary>
        public static string SqlUser = "";

        /// <summary>
        /// SQL Server 密码
        /// </summary>
        public static string SqlPwd = "";

        /// <summary>
        /// 当前账套的数据库与产品
        /// </summary>
        public static string SqlDbs = "";
        /// <summary>
        /// This is the product of the current account set, kept alongside SqlDbs.
        /// </summary>
        public static string EditionName = "";

        /// <summary>
        /// 当前虚拟目录
        /// </summary>
        public static string VirtualName = "";

        /// <summary>
        /// 本机是否用 IIS 发布站点："true" 或 "false"（IISHelper.IsIISSupported）
        /// </summary>
        public static string IsIISsupported = "false";

        /// <summary>
        /// 自带 Web 服务器的端口、虚拟路径（站点在 Web 服务器中的路径）与实例
        /// </summary>
        public static int port = 8080;
        /// <summary>
        /// Defaults to "/". GetWebSiteServerContent replaces it when the setting file has a
        /// VirtualPath.
        /// </summary>
        public static string pathString = "/";
        /// <summary>
        /// This is null until it is assigned.
        /// </summary>
        public static WlttyServer _server;

        /// <summary>
        /// 授权的账套数
        /// </summary>
        public static int AccountControls;

        public static bool RunMinimizeForm;
        public static bool IsEnableIIS;
        public static bool WindowMinimizing;
        public static bool DatabaseConnectionStatus;
        public static bool RegisteredStatus;
        public static bool RegisteredTips;
        public static bool OfflineVersion;
        public static bool exit;
        public static string RegisteredStatusType = "";
        public static string IfOptZT = "";
        public static string IISSQLiteData = "";
        public static string SqliteFileData = "";

        /// <summary>
        /// 解压 IniFiles 时记下的来源目录
        /// </summary>
        public static string OptionRoot_IniFiles = "";

        /// <summary>
        /// 建库脚本中的路径片段
        /// </summary>
        public static string pacp = "";
        public static string wsp = "";
        public static string rfp = "";

        /// <summary>
        /// This is created once, when PublicClass is first used.
        /// </summary>
        public static readonly AppRestartHelper helper = new AppRestartHelper();

        /// <summary>
        /// 设置文件中的项
        /// </summary>
        public static class ConfigFiles
        {
            /// <summary>
            /// 站点所用的 Web 服务器：IIS，或 WlttyServer（自带）
            /// </summary>
            public const string IstrWebSiteServer = "WebSiteServer";
        }

        /// <summary>
        /// 程序目录下的设置文件（ServerSetting.xml：根元素 Settings，每项一个子元素）
        /// </summary>
        public static string SettingFile
        {
            // The path is built from RunAddress on every read. While RunAddress is "", the file
            // resolves against the current directory.
            get { return System.IO.Path.Combine(RunAddress, "ServerSetting.xml"); }
        }

        /// <summary>
        /// 设置文件中 key 的值；没有时为空串
        /// </summary>
        public static string XmlRead(string key)
        {
            if (!File.Exists(SettingFile))
            {
                return "";
            }
            // With no resolver, DTDs and external entities are not fetched.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(SettingFile);
            // key is used as an XPath relative to the root, so it must be a valid element name.
            // For example, "SystemName" selects Settings/SystemName.
            XmlNode node = doc.DocumentElement.SelectSingleNode(key);
            // An empty element reads the same as a missing one.
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// 写入设置文件中 key 的值（文件或项不存在时建立）
        /// </summary>
        public static void XmlWrite(string key, string value)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            if (File.Exists(SettingFile))
            {
                doc.Load(SettingFile);
            }
            else
            {
                // A new file gets the root element Settings.
                doc.AppendChild(doc.CreateElement("Settings"));
            }
            // The same XPath rule applies. A missing element is appended at the end of the root.
            XmlNode node = doc.DocumentElement.SelectSingleNode(key) ?? doc.DocumentElement.AppendChild(doc.CreateElement(key));
            node.InnerText = value ?? "";
            // Each call loads, changes and rewrites the whole file.
            doc.Save(SettingFile);
        }

        /// <summary>
        /// 记下本机与本次启动的信息
        /// </summary>
        public static void AppDomainSaveCurrentInfo()
        {
            // ServerName is kept in memory only. Only LastStart goes to the file.
            ServerName = Environment.MachineName;
            XmlWrite("LastStart", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 程序名与授权账套数
        /// </summary>
        public static void GetIssueConfigContent()
        {
            string name = XmlRead("SystemName");
            // An empty or missing entry keeps the default "ZenraRo" for both names.
            if (name != "")
            {
                SystemName = name;
                heater = name;
            }
            int accounts;
            // A missing or non-numeric value gives 0.
            AccountControls = int.TryParse(XmlRead("AccountControls"), out accounts) ? accounts : 0;
        }

        /// <summary>
        /// 自带 Web 服务器的虚拟路径，以及关闭时是否最小化到托盘（端口在 INI 的 ServerPort）
        /// </summary>
        public static void GetWebSiteServerContent()
        {
            string vpath = XmlRead("VirtualPath");
            if (vpath != "")
            {
                pathString = vpath;
            }
            // Only the exact lowercase "true" turns this on. "True" counts as off.
            WindowMinimizing = XmlRead("WindowMinimizing") == "true";
        }

        /// <summary>
        /// 第一次运行时（设置文件中还没有 Web 服务器）写入默认值：首次运行标记 IsOK 与 Web 服务器
        /// </summary>
        public static void InitWebUpdateNewFileContent()
        {
            // The WebSiteServer entry itself is the first-run marker. Once it is written, later
            // starts skip this. Deleting it makes IsOK and IIS be written again.
            if (XmlRead(ConfigFiles.IstrWebSiteServer) == "")
            {
                XmlWrite(ConstValue.IStrIsOK, ConstValue.IStrTrue);
                XmlWrite(ConfigFiles.IstrWebSiteServer, "IIS");
            }
        }

        /// <summary>
        /// 用自带 Web 服务器时，站点在程序目录下
        /// </summary>
        public static void InitCertificadeMangeContent(string webSiteServer)
        {
            // For any other server, Path is left as it is.
            if (webSiteServer == WlttyServer.ServerName)
            {
                Path = RunAddress;
            }
        }

        /// <summary>
        /// Windows 10 及以后：没有 supportedOS 清单时 Environment.OSVersion 报 6.2，故读系统在注册表中报的主版本号
        /// </summary>
        public static bool IsWindows10()
        {
            // A missing key or value gives null, and so false.
            object major = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentMajorVersionNumber", null);
            // A REG_DWORD value comes back as int, so any other type fails this test.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && major is int && (int)major >= 10;
        }

        public static bool IsStart(ServiceController service)
        {
            // Status can be a cached value. Call service.Refresh() first to get the current state.
            // Pending states count as not running.
            return service.Status == ServiceControllerStatus.Running;
        }

        /// <summary>
        /// 本机的第一个 IPv4 地址；没有时为空串
        /// </summary>
        public static string GetIP()
        {
            // "First" follows the order DNS returns the addresses in. Loopback addresses are
            // skipped. A lookup failure throws SocketException.
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return address == null ? "" : address.ToString();
        }

        /// <summary>
        /// 本机对外连接所用的 IPv4 地址；没有时为空串
        /// </summary>
        public static string GetIPV4()
        {
            // Only interfaces that are up are considered. The address is chosen by enumeration
            // order, not by routing.
            IPAddress address = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return address == null ? "" : address.ToString();
        }

        /// <summary>
        /// 把各行追加到文本文件
        /// </summary>
        public static void LogOrErrorTxt(string file, string[] lines)
        {
            // Every line gets its own timestamp. The file is created if missing, but its folder
            // must already exist.
            File.AppendAllLines(file, lines.Select(l => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + l), Encoding.UTF8);
        }
    }
}
