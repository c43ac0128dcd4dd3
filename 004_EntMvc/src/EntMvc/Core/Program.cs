/*
 * Builds and runs the web host with a Unity container as its service provider; Serilog takes its
 * settings from the host configuration and adds properties from the log context.
 */
using EntMvc.Core.Util;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Serilog;
using Unity;
using Unity.Microsoft.DependencyInjection;

namespace EntMvc.Core
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var container = new UnityContainer();
            // Interception is added before the container goes to the builder, so it is present
            // when Startup registers types.
            container.AddNewExtension<Unity.Interception.Interception>();
            CreateWebHostBuilder(args, container)
                .Build()
                .Run();
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args, IUnityContainer container) =>
            WebHost.CreateDefaultBuilder(args)
                    .ConfigureServices((ctx, services) => services.AddSerilog(cfg =>
                    {
                        cfg.ReadFrom.Configuration(ctx.Configuration);
                        cfg.Enrich.FromLogContext();
                    }))
                    .UseStartup<Startup>()
                    .UseUnityServiceProvider(container);
    }
}
