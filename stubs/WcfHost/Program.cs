// Stands in for IIS's hosting of the WCF .svc services (026 PermitUICservice, 032 RoutingUICservice), under Mono.
// Usage: mono WcfHost.exe <site folder> <port>
// As IIS does, it runs the site in an ASP.NET AppDomain of the site folder (web.config is its configuration, the
// dlls are in <site folder>/bin) and serves each .svc file of the folder at that file's address, with WCF's own
// ServiceHost for the service its ServiceHost directive names. Every contract of the service answers there with
// basicHttpBinding (what WCF gives a .svc that its config does not list), and at <address>/ws with wsHttpBinding
// without security, the binding 006's clients call with (AppUtil.GetWSHttpBinding); Mono's WCF reads neither form
// from web.config. The services allow ASP.NET compatibility, and 031's RoutingReport reads HttpContext.Current
// (Server.MapPath; no session), so each call runs with an HttpContext of its request, as under IIS.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WcfHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string site = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
            string exe = typeof(Program).Assembly.Location;
            Environment.CurrentDirectory = site;
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            File.Copy(exe, Path.Combine(site, "bin", Path.GetFileName(exe)), true);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            foreach (string line in host.Open(site, port)) Console.WriteLine(line);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>Lives in the site's AppDomain: one ServiceHost per .svc file.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public string[] Open(string site, int port)
        {
            return Directory.GetFiles(site, "*.svc", SearchOption.AllDirectories).Select(svc =>
            {
                string path = "/" + svc.Substring(site.Length).TrimStart('/');
                string name = Regex.Match(File.ReadAllText(svc), "Service=\"([^\"]+)\"").Groups[1].Value;
                Type type = AppDomain.CurrentDomain.GetAssemblies().Concat(Directory.GetFiles(Path.Combine(site, "bin"), "*.dll")
                    .Select(f => System.Reflection.Assembly.Load(Path.GetFileNameWithoutExtension(f)))).Select(a => a.GetType(name)).First(t => t != null);
                var host = new ServiceHost(type, new Uri("http://localhost:" + port + path));
                // The /ws endpoint first: Mono's HttpListener hands a request to the first listener whose prefix matches.
                foreach (Type contract in type.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)))
                {
                    host.AddServiceEndpoint(contract, new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max }, "ws");
                    host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max }, "");
                }
                host.Description.Behaviors.Add(new AspNetCall(path));
                host.Open();
                return type.FullName + " at http://localhost:" + port + path;
            }).ToArray();
        }
    }

    /// <summary>Gives each call an HttpContext of its request (the .svc path), and takes it away after.</summary>
    public class AspNetCall : IServiceBehavior, ICallContextInitializer
    {
        readonly string path;
        public AspNetCall(string path) { this.path = path; }

        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            HttpContext previous = HttpContext.Current;
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest(path.TrimStart('/'), "", TextWriter.Null));
            return previous;
        }

        public void AfterInvoke(object correlationState) { HttpContext.Current = (HttpContext)correlationState; }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHost)
        {
            foreach (ChannelDispatcher cd in serviceHost.ChannelDispatchers)
                foreach (EndpointDispatcher ed in cd.Endpoints)
                    foreach (DispatchOperation op in ed.DispatchRuntime.Operations) op.CallContextInitializers.Add(this);
        }

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHost, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) { }
        public void Validate(ServiceDescription description, ServiceHostBase serviceHost) { }
    }
}
