/*
 * Plain stand-in for the ASP.NET web server (IIS, or Mono's xsp4, which does not load under Debian's Mono 6.8).
 * An HttpListener on 127.0.0.1 hands each request (method, path, query, headers, body) to ASP.NET in the site's
 * own application domain (System.Web.Hosting.ApplicationHost.CreateApplicationHost) through a worker request,
 * and writes back the status, headers and body that ASP.NET produced.
 * Start: mono WebHost.exe <site folder> [port]   (the site's bin folder must hold WebHost.exe)
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string site = args.Length > 0 ? args[0] : Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
            using (var server = Server.Start(site, port))
            {
                Console.WriteLine("Serving " + server.PhysicalPath + " on " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    /// <summary>The listener: one request at a time is handed to the site's application domain.</summary>
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly AppHost _host;
        private readonly Thread _thread;

        public string Url { get; private set; }
        public string PhysicalPath { get; private set; }

        private Server(string physicalPath, int port)
        {
            PhysicalPath = Path.GetFullPath(physicalPath).TrimEnd('/') + "/";
            Url = "http://127.0.0.1:" + port + "/";
            _host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", PhysicalPath);
            // The prefix binds to the loopback address only, so unlike IIS the site cannot be
            // reached from other machines.
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "WebHost" };
            _thread.Start();
        }

        public static Server Start(string physicalPath, int port) { return new Server(physicalPath, port); }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                var req = ctx.Request;
                var data = new RequestData
                {
                    Verb = req.HttpMethod,
                    Path = Uri.UnescapeDataString(req.Url.AbsolutePath),
                    Query = req.Url.Query.TrimStart('?'),
                    Protocol = "HTTP/" + req.ProtocolVersion,
                    RemoteAddress = req.RemoteEndPoint.Address.ToString(),
                    RemotePort = req.RemoteEndPoint.Port,
                    LocalPort = req.LocalEndPoint.Port,
                };
                foreach (string key in req.Headers.AllKeys)
                    data.Headers.Add(new[] { key, req.Headers[key] });
                using (var body = new MemoryStream())
                {
                    req.InputStream.CopyTo(body);
                    data.Body = body.ToArray();
                }
                ResponseData res = _host.Process(data);
                ctx.Response.StatusCode = res.Status;
                ctx.Response.StatusDescription = res.StatusText ?? "";
                foreach (var h in res.Headers)
                {
                    // Content-Length is dropped and set from the buffered body below, and
                    // Transfer-Encoding and Connection are left to HttpListener, so the client
                    // gets one body of known size where IIS could send a flushed response in
                    // chunks.
                    if (string.Equals(h[0], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.Equals(h[0], "Content-Type", StringComparison.OrdinalIgnoreCase)) ctx.Response.ContentType = h[1];
                    else if (string.Equals(h[0], "Transfer-Encoding", StringComparison.OrdinalIgnoreCase) || string.Equals(h[0], "Connection", StringComparison.OrdinalIgnoreCase)) continue;
                    else ctx.Response.AddHeader(h[0], h[1]);
                }
                ctx.Response.ContentLength64 = res.Body.Length;
                ctx.Response.OutputStream.Write(res.Body, 0, res.Body.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    ctx.Response.StatusCode = 500;
                    var msg = System.Text.Encoding.UTF8.GetBytes(ex.ToString());
                    ctx.Response.OutputStream.Write(msg, 0, msg.Length);
                    ctx.Response.OutputStream.Close();
                }
                catch (Exception) { }
            }
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
            try { HostingEnvironmentShutdown(); } catch (Exception) { }
        }

        private void HostingEnvironmentShutdown() { _host.Shutdown(); }
    }

    [Serializable]
    public class RequestData
    {
        public string Verb, Path, Query, Protocol, RemoteAddress;
        public int RemotePort, LocalPort;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    [Serializable]
    public class ResponseData
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    /// <summary>Lives in the site's application domain and runs ASP.NET for each request.</summary>
    public class AppHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public ResponseData Process(RequestData data)
        {
            var wr = new WorkerRequest(data);
            HttpRuntime.ProcessRequest(wr);
            wr.Done.WaitOne();
            wr.Response.Body = wr.Output.ToArray();
            return wr.Response;
        }

        public void Shutdown() { HttpRuntime.UnloadAppDomain(); }
    }

    /// <summary>A worker request that carries the whole request, POST body included, and collects the response.</summary>
    public class WorkerRequest : SimpleWorkerRequest
    {
        private readonly RequestData _data;
        public readonly ResponseData Response = new ResponseData();
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        private readonly string _filePath, _pathInfo;

        public WorkerRequest(RequestData data) : base(data.Path.TrimStart('/'), data.Query, TextWriter.Null)
        {
            _data = data;
            // "/dir/Service.asmx/Method" -> file path "/dir/Service.asmx", path info "/Method"
            _filePath = data.Path;
            _pathInfo = "";
            int dot = data.Path.LastIndexOf('.');
            if (dot >= 0)
            {
                int slash = data.Path.IndexOf('/', dot);
                if (slash >= 0) { _filePath = data.Path.Substring(0, slash); _pathInfo = data.Path.Substring(slash); }
            }
        }

        public override string GetHttpVerbName() { return _data.Verb; }
        public override string GetHttpVersion() { return _data.Protocol; }
        public override string GetUriPath() { return _data.Path; }
        public override string GetFilePath() { return _filePath; }
        public override string GetPathInfo() { return _pathInfo; }
        public override string GetFilePathTranslated() { return MapPath(_filePath); }
        public override string GetQueryString() { return _data.Query; }
        public override string GetRawUrl() { return string.IsNullOrEmpty(_data.Query) ? _data.Path : _data.Path + "?" + _data.Query; }
        public override string GetRemoteAddress() { return _data.RemoteAddress; }
        public override int GetRemotePort() { return _data.RemotePort; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return _data.LocalPort; }
        public override string GetServerName() { return "127.0.0.1"; }

        private string Header(string name)
        {
            foreach (var h in _data.Headers)
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase)) return h[1];
            return null;
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }

        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (var h in _data.Headers)
                if (GetKnownRequestHeaderIndex(h[0]) < 0) list.Add(h);
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _data.Body; }
        public override int GetPreloadedEntityBodyLength() { return _data.Body.Length; }
        public override int GetTotalEntityBodyLength() { return _data.Body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        /// <summary>
        /// Always reports no further data; this holds because the whole body was read into memory
        /// before ASP.NET started and IsEntireEntityBodyIsPreloaded says so, whereas IIS can hand
        /// over a large body in pieces as it is read.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var fs = File.OpenRead(filename))
            {
                if (length < 0) length = fs.Length - offset;
                fs.Seek(offset, SeekOrigin.Begin);
                var buf = new byte[length];
                int n = fs.Read(buf, 0, buf.Length);
                Output.Write(buf, 0, n);
            }
        }

        /// <summary>
        /// Sending from a file handle throws here, while IIS supports it; only the file-name
        /// overload above works.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
        /// <summary>
        /// Flushing does nothing: all output stays in Output until EndOfRequest sets Done and Serve
        /// writes it out as one block, so unlike IIS nothing reaches the client before the page has
        /// finished.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }
}
