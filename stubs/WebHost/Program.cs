// Stands in for IIS, which hosts the WebForms sites (021 PermitWebApp, 034 RoutingWebApp) in production:
// an HttpListener on localhost hands each request to ASP.NET (System.Web.Hosting.ApplicationHost) for the
// site folder given on the command line. Usage: mono WebHost.exe <site folder> <virtual path> <port>
// The site's dlls are in <site folder>/bin; this exe is copied there so the site's AppDomain can load it.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string site = Path.GetFullPath(args[0]);
            string vpath = args.Length > 1 ? args[1] : "/";
            int port = args.Length > 2 ? int.Parse(args[2]) : 8080;
            string exe = typeof(Program).Assembly.Location;
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            File.Copy(exe, Path.Combine(site, "bin", Path.GetFileName(exe)), true);
            // The site folder is the current directory: relative file paths in its settings resolve in it.
            Environment.CurrentDirectory = site;
            Console.WriteLine("Serving " + site + " at http://localhost:" + port + vpath);
            while (true)
            {
                // ASP.NET unloads the site's AppDomain when its files change (web.config, bin/), as IIS recycles it:
                // the listener closes with it and a new one is started in the new AppDomain.
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), vpath, site);
                host.Listen(port, vpath, site);
                try
                {
                    while (true) { Thread.Sleep(1000); host.Ping(); }
                }
                catch (AppDomainUnloadedException) { }
                catch (System.Runtime.Remoting.RemotingException) { }
            }
        }
    }

    /// <summary>Lives in the site's AppDomain: listens and runs each request through HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public void Ping() { }

        public void Listen(int port, string vpath, string site)
        {
            // The sites carry their global resources compiled (bin/App_GlobalResources.dll), as a precompiled site does;
            // Mono takes that assembly as the site's global resources (HttpContext.GetGlobalResourceObject) only for a
            // wholly precompiled site, so it is given here.
            if (File.Exists(Path.Combine(site, "bin", "App_GlobalResources.dll")) && !Directory.Exists(Path.Combine(site, "App_GlobalResources")))
                typeof(HttpContext).GetField("AppGlobalResourcesAssembly", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    ?.SetValue(null, System.Reflection.Assembly.Load("App_GlobalResources"));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => listener.Close();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    new Thread(() =>
                    {
                        // A path outside the site's virtual path (the browser's /favicon.ico) is no file of the site: 404, as IIS answers.
                        // A request that throws past ASP.NET answers 500, as IIS does, and the host keeps serving.
                        try
                        {
                            if (!ListenerWorkerRequest.InSite(ctx.Request.Url.AbsolutePath, vpath))
                            {
                                ctx.Response.StatusCode = 404;
                                ctx.Response.Close();
                                return;
                            }
                            var wr = new ListenerWorkerRequest(ctx, vpath, site);
                            HttpRuntime.ProcessRequest(wr);
                            wr.Done.WaitOne();
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(e);
                            try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>One request: the listener's request in, ASP.NET's answer out (buffered, sent at the end).</summary>
    public class ListenerWorkerRequest : HttpWorkerRequest
    {
        readonly HttpListenerContext ctx;
        readonly string vpath, site;
        readonly MemoryStream body = new MemoryStream();
        readonly byte[] entity;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public ListenerWorkerRequest(HttpListenerContext ctx, string vpath, string site)
        {
            this.ctx = ctx;
            this.vpath = vpath.TrimEnd('/').Length == 0 ? "/" : vpath.TrimEnd('/');
            this.site = site.EndsWith("/") ? site : site + "/";
            var ms = new MemoryStream();
            if (ctx.Request.HasEntityBody) ctx.Request.InputStream.CopyTo(ms);
            entity = ms.ToArray();
        }

        /// <summary>Whether a request path is under the site's virtual path (the path itself or below it).</summary>
        public static bool InSite(string path, string vpath)
        {
            string root = vpath.TrimEnd('/');
            return root.Length == 0 || path.Equals(root, StringComparison.OrdinalIgnoreCase) || path.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase);
        }

        public override string GetUriPath() { return ctx.Request.Url.AbsolutePath; }
        public override string GetQueryString() { return ctx.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        // HTTP/1.0: Mono frames a response the page flushes in chunks for HTTP/1.1; this host sends the body whole, with its length.
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return ctx.Request.Url.Host; }
        public override string GetAppPath() { return vpath; }
        public override string GetAppPathTranslated() { return site; }
        public override string GetFilePath() { return GetUriPath().Substring(0, FileEnd()); }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
        public override string GetPathInfo() { return GetUriPath().Substring(FileEnd()); }

        // As IIS splits it: a path going on past a file (a script service's AutoCompleteService.asmx/GetCityList) is the
        // file's path and, after it, the PathInfo.
        int FileEnd()
        {
            string path = GetUriPath();
            for (int i = path.IndexOf('/', 1); i > 0; i = path.IndexOf('/', i + 1))
                if (File.Exists(MapPath(path.Substring(0, i)))) return i;
            return path.Length;
        }

        public override string MapPath(string virtualPath)
        {
            string rel = virtualPath.StartsWith(vpath, StringComparison.OrdinalIgnoreCase) ? virtualPath.Substring(vpath.Length) : virtualPath;
            return Path.Combine(site, Uri.UnescapeDataString(rel).TrimStart('/'));
        }

        public override string GetKnownRequestHeader(int index)
        {
            return ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var keys = ctx.Request.Headers.AllKeys;
            var list = new System.Collections.Generic.List<string[]>();
            foreach (string k in keys)
                if (GetKnownRequestHeaderIndex(k) < 0) list.Add(new[] { k, ctx.Request.Headers[k] });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return entity; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            ctx.Response.StatusCode = statusCode;
            ctx.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Content-Length" || name == "Transfer-Encoding" || name == "Connection") return;
            if (name == "Content-Type") { ctx.Response.ContentType = value; return; }
            if (name == "Location") { ctx.Response.RedirectLocation = value; return; }
            ctx.Response.Headers.Add(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                var buf = new byte[length < 0 ? f.Length - offset : length];
                int n = f.Read(buf, 0, buf.Length);
                body.Write(buf, 0, n);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            try
            {
                ctx.Response.ContentLength64 = body.Length;
                body.WriteTo(ctx.Response.OutputStream);
                ctx.Response.Close();
            }
            catch (Exception e) { Console.Error.WriteLine(e); }
            Done.Set();
        }
    }
}
