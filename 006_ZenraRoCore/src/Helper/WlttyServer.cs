using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace ZenraRo.Core.Helper
{
    /// <summary>
    /// 没有 IIS 时程序自带的 Web 服务器：以 HttpListener 在 port 上收请求，交给 System.Web.Hosting 承载的站点
    /// （虚拟路径 virtualPath，物理目录 physicalPath）处理。承载类所在的本程序集会复制到站点的 bin 中。
    /// </summary>
    public sealed class WlttyServer : IDisposable
    {
        /// <summary>
        /// 设置文件中“站点所用 Web 服务器”为它时用本服务器
        /// </summary>
        public const string ServerName = "WlttyServer";

        private readonly int port;
        private readonly string virtualPath;
        private readonly string physicalPath;
        private readonly string host;
        private HttpListener listener;
        private WlttyHost application;

        /// <param name="host">监听的主机名，空时为 +（本机所有地址）</param>
        public WlttyServer(int port, string virtualPath, string physicalPath, string host, bool requireAuthentication, bool disableDirectoryListing)
        {
            this.port = port;
            // An empty virtual path means the site root.
            this.virtualPath = string.IsNullOrEmpty(virtualPath) ? "/" : virtualPath;
            this.physicalPath = physicalPath;
            // "+" binds every host name on the port. It needs a URL reservation or admin rights.
            this.host = string.IsNullOrEmpty(host) ? "+" : host;
        }

        public void Start()
        {
            string bin = Path.Combine(physicalPath, "bin");
            string self = typeof(WlttyHost).Assembly.Location;
            string copy = Path.Combine(bin, Path.GetFileName(self));
            // The new AppDomain loads WlttyHost from the site's bin, so the assembly must be
            // there, and current, before CreateApplicationHost runs.
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
            {
                Directory.CreateDirectory(bin);
                File.Copy(self, copy, true);
            }
            // This creates an AppDomain rooted at physicalPath and returns a proxy to the
            // WlttyHost in it.
            application = (WlttyHost)ApplicationHost.CreateApplicationHost(typeof(WlttyHost), virtualPath, physicalPath);
            listener = new HttpListener();
            // HttpListener prefixes must end with '/'.
            listener.Prefixes.Add("http://" + host + ":" + port + "/");
            listener.Start();
            // It is a background thread so it does not keep the process alive.
            new Thread(Listen) { IsBackground = true, Name = ServerName }.Start();
        }

        private void Listen()
        {
            // A local copy is used because Stop sets the field to null. The loop ends once the
            // listener is closed.
            HttpListener current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (HttpListenerException)
                {
                    // GetContext throws these when Close is called, which ends this thread.
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                // Each request runs on the thread pool so a slow page does not hold up accepting
                // new ones.
                ThreadPool.QueueUserWorkItem(state => Serve((HttpListenerContext)state), context);
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                WlttyRequest request = new WlttyRequest
                {
                    Verb = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Query = context.Request.Url.Query.TrimStart('?'),
                    RemoteAddress = context.Request.RemoteEndPoint.Address.ToString(),
                    LocalPort = port
                };
                foreach (string name in context.Request.Headers.AllKeys)
                {
                    // Each header is stored as [name, value]. Repeated headers arrive as one
                    // comma-joined value.
                    request.Headers.Add(new[] { name, context.Request.Headers[name] });
                }
                using (MemoryStream body = new MemoryStream())
                {
                    // The whole body is buffered so it can be serialized across the AppDomain
                    // together with the request.
                    context.Request.InputStream.CopyTo(body);
                    request.Body = body.ToArray();
                }
                // This call crosses into the site's AppDomain, so WlttyRequest and WlttyResponse
                // are copied by serialization.
                WlttyResponse response = application.Process(request);
                context.Response.StatusCode = response.Status;
                foreach (string[] header in response.Headers)
                {
                    // The site's Content-Length is dropped because ContentLength64 below is set
                    // from the actual body length.
                    if (string.Equals(header[0], "Content-Length", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    context.Response.AddHeader(header[0], header[1]);
                }
                context.Response.ContentLength64 = response.Body.Length;
                context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ServerName + " 处理请求失败：" + ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                // Close ends the response on both success and error.
                context.Response.Close();
            }
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                // Setting null lets the Listen loop stop and makes a second Stop do nothing.
                listener = null;
            }
        }

        /// <summary>
        /// 停止收请求并卸载站点
        /// </summary>
        public void Shutdown()
        {
            Stop();
            if (application != null)
            {
                try
                {
                    // The exception is caught when the domain is already gone, so Shutdown can be
                    // called more than once.
                    application.Unload();
                }
                catch (AppDomainUnloadedException)
                {
                }
                application = null;
            }
        }

        public void Close()
        {
            Shutdown();
        }

        public void Dispose()
        {
            Shutdown();
        }
    }

    [Serializable]
    public sealed class WlttyRequest
    {
        public string Verb;
        public string Path;
        public string Query;
        public string RemoteAddress;
        public int LocalPort;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    [Serializable]
    public sealed class WlttyResponse
    {
        public int Status = 200;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    /// <summary>
    /// 在站点的应用程序域中处理请求
    /// </summary>
    public sealed class WlttyHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            // Null gives an infinite lease, so the proxy is not dropped after the default remoting
            // lease expires while idle.
            return null;
        }

        public WlttyResponse Process(WlttyRequest request)
        {
            WlttyWorkerRequest worker = new WlttyWorkerRequest(request);
            HttpRuntime.ProcessRequest(worker);
            // ProcessRequest may finish asynchronously, so this waits for EndOfRequest before
            // returning the body. There is no timeout.
            worker.Completed.WaitOne();
            return worker.Response;
        }

        public void Unload()
        {
            HttpRuntime.UnloadAppDomain();
        }
    }

    internal sealed class WlttyWorkerRequest : SimpleWorkerRequest
    {
        private readonly WlttyRequest request;
        private readonly MemoryStream body = new MemoryStream();

        public WlttyWorkerRequest(WlttyRequest request)
            : base(RelativePage(request.Path), request.Query, TextWriter.Null)
        {
            this.request = request;
        }

        public readonly ManualResetEvent Completed = new ManualResetEvent(false);
        public readonly WlttyResponse Response = new WlttyResponse();

        /// <summary>
        /// 请求路径去掉站点的虚拟路径
        /// </summary>
        private static string RelativePage(string path)
        {
            string app = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            // Example: with app "/site", "/site/a.aspx" becomes "/a.aspx" and then "a.aspx".
            string relative = path.StartsWith(app, StringComparison.OrdinalIgnoreCase) ? path.Substring(app.Length) : path;
            return relative.TrimStart('/');
        }

        public override string GetHttpVerbName()
        {
            return request.Verb;
        }

        public override string GetRemoteAddress()
        {
            return request.RemoteAddress;
        }

        public override int GetLocalPort()
        {
            return request.LocalPort;
        }

        private string Header(string name)
        {
            // The first header with that name is used, ignoring case. The result is null when
            // there is none.
            string[] header = request.Headers.Find(h => string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase));
            return header == null ? null : header[1];
        }

        public override string GetKnownRequestHeader(int index)
        {
            return Header(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return Header(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            // Only headers outside the runtime's known set are returned here. Known ones are
            // served by GetKnownRequestHeader.
            return request.Headers.FindAll(h => GetKnownRequestHeaderIndex(h[0]) < 0).ToArray();
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return request.Body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            // The body is always fully preloaded, so the runtime does not need ReadEntityBody.
            return true;
        }

        public override int GetTotalEntityBodyLength()
        {
            return request.Body.Length;
        }

        public override int GetPreloadedEntityBodyLength()
        {
            return request.Body.Length;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            // The description is ignored, and HttpListener supplies its own reason phrase.
            Response.Status = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                // A negative length means up to the end of the file. Example: offset 100 in a
                // 1000-byte file reads 900 bytes. Only the bytes actually read are written.
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                body.Write(buffer, 0, read);
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            // Body is set before Set so the waiting thread sees the complete body.
            Response.Body = body.ToArray();
            Completed.Set();
        }
    }
}
