// Stand-in for the registration and licence server that the web app calls at wltzcurl1 + wltzcurl2 + "service"
// (a form POST whose field "method" names the service). It answers every service with a refusal and records
// the requests; it registers, binds and unbinds nothing.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace LicenceServer
{
    public sealed class RefusingLicenceServer : IDisposable
    {
        public const string Refusal = "注册服务器拒绝";

        private readonly HttpListener listener = new HttpListener();
        private readonly List<NameValueCollection> requests = new List<NameValueCollection>();

        /// <summary>
        /// Listens on prefix, e.g. "http://127.0.0.1:18090/".
        /// </summary>
        public RefusingLicenceServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The form fields of every request so far.
        /// </summary>
        public List<NameValueCollection> Requests
        {
            get { lock (requests) { return new List<NameValueCollection>(requests); } }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                lock (requests) { requests.Add(form); }
                byte[] answer = Encoding.UTF8.GetBytes(Answer(form["method"]));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// devicestate: {Result:false}; 1010: {ResultCode:"0"}; GetregistgerData: no registration data.
        /// </summary>
        private static string Answer(string method)
        {
            switch (method)
            {
                case "GetregistgerData":
                    return "<result />";
                case "1010":
                    return "<result><item><resultdatavalue>" + SecurityElement.Escape("{\"ResultCode\":\"0\",\"Message\":\"" + Refusal + "\"}") + "</resultdatavalue></item></result>";
                default:
                    return "<result><resultdatavalue>" + SecurityElement.Escape("{\"Result\":\"false\",\"ResultDataValue\":\"" + Refusal + "\"}") + "</resultdatavalue></result>";
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
