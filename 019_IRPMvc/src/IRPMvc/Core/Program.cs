/*
 * Builds and runs the web host on a Unity container that serves as its service provider, with
 * Serilog set up from the app configuration and Startup as the web startup class.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Serilog;
using Unity;
using Unity.Microsoft.DependencyInjection;

namespace IRPMvc.Core
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var container = new UnityContainer();
            // The extension is added before the host is built, so the container already has it
            // when Startup.ConfigureContainer registers into it.
            container.AddNewExtension<Unity.Interception.Interception>();
            CreateHostBuilder(args, container)
                .Build()
                .Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args, IUnityContainer container) =>
            Host.CreateDefaultBuilder(args)
                    .UseUnityServiceProvider(container)
                    .UseSerilog((ctx, cfg) =>
                    {
                        cfg.ReadFrom.Configuration(ctx.Configuration);
                        cfg.Enrich.FromLogContext();
                    })
                    .ConfigureWebHostDefaults(web => web.UseStartup<Startup>());
    }
}
