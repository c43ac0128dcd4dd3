/*
 * Builds the web app's host as the app itself does: a fresh temporary content root holds a copy of
 * the shipped Config.xml, and in-memory settings point at localhost. Every concrete controller
 * type is then resolved from a request scope. Each theory case builds a new host and disposes the
 * one before it. Before resolving, each case publishes a request carrying an empty in-memory
 * session. Resolving Constants overwrites its static settings, so the test instance snapshots them
 * when it is built and writes them back on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Unity;
using Unity.Microsoft.DependencyInjection;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The IRP web app's container, built as Program and Startup build it (ConfigureServicesForMvc adds the
    /// controllers as services, Dependencies.ConfigureContainer registers the rest), builds every controller.
    /// Settings point at localhost; nothing is started.
    /// </summary>
    public class ControllerResolutionTests : IDisposable
    {
        /// <summary>
        /// xunit builds one instance per case, so this snapshot is taken before that case's host()
        /// overwrites the static settings.
        /// </summary>
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);

        /// <summary>
        /// Runs after each case, so later tests see the settings as they were before the host
        /// published its own.
        /// </summary>
        public void Dispose() =>
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;

        public static TheoryData<string> Controllers
        {
            get
            {
                var data = new TheoryData<string>();
                // Abstract controllers are skipped, since they cannot be constructed. Sorting by
                // full name keeps the case names and their order stable between runs.
                foreach (Type type in typeof(global::IRPMvc.Core.Startup).Assembly.GetTypes()
                    .Where(t => typeof(ControllerBase).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.FullName))
                {
                    data.Add(type.FullName);
                }
                return data;
            }
        }

        // The host the last test built: each holds a watch on its content root (an inotify instance) until disposed.
        private static IWebHost last;

        internal static IServiceProvider host()
        {
            // A new directory on each call, so no two hosts share a content root.
            string root = Directory.CreateTempSubdirectory("irpmvc").FullName;
            // The shipped settings.
            string shipped = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(shipped, "019_IRPMvc/src/IRPMvc/Core/Config/Config.xml"))) shipped = Path.GetDirectoryName(shipped);
            // The copy sits in the content root that UseContentRoot sets below.
            File.WriteAllText(Path.Combine(root, "Config.xml"), File.ReadAllText(Path.Combine(shipped, "019_IRPMvc/src/IRPMvc/Core/Config/Config.xml")));
            var container = new UnityContainer();
            // Added before the host is built, so the registrations Startup makes into this
            // container already have interception available.
            container.AddNewExtension<Unity.Interception.Interception>();
            IWebHost webHost = WebHost.CreateDefaultBuilder()
                .UseContentRoot(root)
                .ConfigureAppConfiguration(config => config.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["AppSettings:mcs:commonKeys:ConfigFileForEnv"] = "/Config.xml",
                    ["AppSettings:mcs:commonKeys:ConfigFile"] = "/Config.xml",
                    ["AppSettings:mcs:commonKeys:MachineKeyPathEntIRP"] = Path.Combine(root, "keys"),
                    ["ConnectionStrings:MainDatabase"] = "Server=localhost;Database=Main",
                }))
                .UseStartup<global::IRPMvc.Core.Startup>()
                .UseUnityServiceProvider(container)
                .Build();
            // Only the newest host stays alive, which releases the previous host's watch on its
            // content root. The old host is disposed only after the new one has been built.
            last?.Dispose();
            last = webHost;
            // Startup.Configure publishes the settings services first, from the container it is given, as here.
            webHost.Services.GetRequiredService<IUnityContainer>().Resolve<Constants>();
            return webHost.Services;
        }

        [Theory]
        [MemberData(nameof(Controllers))]
        public void The_container_builds_each_controller(string controller)
        {
            IServiceProvider services = host();
            // The name comes from Controllers, so it is looked up in the same assembly it was
            // listed from.
            Type type = typeof(global::IRPMvc.Core.Startup).Assembly.GetType(controller);
            using IServiceScope scope = services.CreateScope();
            // Controllers are built per request: they read the session context from the request in flight.
            var request = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            // Controllers that read the session get this empty one rather than failing on a
            // missing feature.
            request.Features.Set<ISessionFeature>(new SessionFeature { Session = new RequestSession() });
            // HttpContextAccessor keeps the context in shared async-local state, so setting it on
            // a new instance makes this the current request for any service that reads
            // IHttpContextAccessor.
            new HttpContextAccessor().HttpContext = request;
            // GetRequiredService throws when a dependency cannot be built, so the case fails with
            // the container's exception.
            Assert.NotNull(scope.ServiceProvider.GetRequiredService(type));
        }

        /// <summary>An empty session of one request.</summary>
        internal class RequestSession : ISession
        {
            /// <summary>
            /// Values live only in this dictionary; LoadAsync and CommitAsync do nothing.
            /// </summary>
            private readonly Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
            /// <summary>
            /// Always reports itself available, so session reads go straight to the dictionary.
            /// </summary>
            public bool IsAvailable => true;
            /// <summary>
            /// A new id for each instance, so each request's session is distinct.
            /// </summary>
            public string Id { get; } = Guid.NewGuid().ToString();
            public IEnumerable<string> Keys => values.Keys;
            public void Clear() => values.Clear();
            public Task CommitAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
            public Task LoadAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
            public void Remove(string key) => values.Remove(key);
            public void Set(string key, byte[] value) => values[key] = value;
            public bool TryGetValue(string key, out byte[] value) => values.TryGetValue(key, out value);
        }
    }
}
