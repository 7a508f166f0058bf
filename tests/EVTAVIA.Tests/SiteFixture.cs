using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using LicenceServer;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Starts the web app with the README's start command on its own ports and stops it afterwards. The licence
    /// stand-in on Web.config's wltzcurl1 is started first, so the start command starts none and the tests read its requests.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        private const int HttpPort = 18080;
        private const int FastCgiPort = 19080;
        private readonly string siteScripts;
        private readonly string localConfig;

        public SiteFixture()
            : this(null)
        {
        }

        /// <summary>
        /// connName, where given, is written to the site's Local.config, which overrides Web.config's ConnName.
        /// </summary>
        protected SiteFixture(string connName)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "ZenraRo.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            siteScripts = Path.Combine(dir, "004_EVTAVIA");
            localConfig = Path.Combine(siteScripts, "src", "EVTAVIA", "Local.config");
            File.Delete(localConfig);
            if (connName != null)
            {
                File.WriteAllText(localConfig, "<appSettings><add key=\"ConnName\" value=\"" + connName + "\" /></appSettings>");
            }
            Licence = new RefusingLicenceServer("http://127.0.0.1:18090/");
            Run("start-site.sh");
            Client = new HttpClient(new HttpClientHandler { UseCookies = false }) { BaseAddress = new Uri("http://127.0.0.1:" + HttpPort + "/"), Timeout = TimeSpan.FromSeconds(60) };
        }

        public HttpClient Client { get; private set; }

        public RefusingLicenceServer Licence { get; private set; }

        private void Run(string script)
        {
            var start = new ProcessStartInfo("bash", Path.Combine(siteScripts, script) + " " + HttpPort + " " + FastCgiPort) { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(script + " failed with exit code " + process.ExitCode);
                }
            }
        }

        public virtual void Dispose()
        {
            Client.Dispose();
            Run("stop-site.sh");
            Licence.Dispose();
            File.Delete(localConfig);
        }
    }
}
