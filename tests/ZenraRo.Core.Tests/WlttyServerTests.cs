using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZenraRo.Core.Helper;

namespace ZenraRo.Core.Tests
{
    /// <summary>
    /// The configuration program's own web server when IIS is absent, serving a copy of the built 004 site.
    /// </summary>
    public class WlttyServerTests : IDisposable
    {
        private readonly string site = Path.Combine(Path.GetTempPath(), "wltty-" + Guid.NewGuid().ToString("N"));

        public WlttyServerTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the folder that holds the solution file.
            while (!File.Exists(Path.Combine(dir, "ZenraRo.sln")))
            {
                // The trailing separator is trimmed first. Otherwise GetDirectoryName would only
                // drop the separator and stay in the same folder.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // The server runs on a copy, so deleting it in Dispose never touches the site's
            // sources.
            Copy(Path.Combine(dir, "004_EVTAVIA", "src", "EVTAVIA"), site);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                if (Path.GetFileName(file) != "Local.config")
                {
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
                }
            }
            foreach (string sub in Directory.GetDirectories(from))
            {
                Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
            }
        }

        public void Dispose()
        {
            Directory.Delete(site, true);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port. The listener is stopped straight away so
            // the server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void ServesTheSitesLoginPageAndAServiceCall()
        {
            int port = FreePort();
            using (var server = new WlttyServer(port, "/", site, "127.0.0.1", false, false))
            {
                server.Start();
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    string page = client.DownloadString("http://127.0.0.1:" + port + "/Login/V_Login");
                    // The JSON content type makes the asmx call read a JSON body and reply with
                    // its result wrapped in "d".
                    client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                    string echo = client.UploadString("http://127.0.0.1:" + port + "/AndroidWebSevice.asmx/BuildText", "{\"aa\":\"x\"}");

                    Assert.Contains("服务器版本 V108", page);
                    Assert.Equal("{\"d\":\"测试数据：x。\"}", echo);
                }
            }
        }
    }
}
