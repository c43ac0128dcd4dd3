using IRPMvc.Core.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Unity;
using Utility.Core.MVC;
using Utility.Core.Util;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core
{
    /// <summary>
    /// Point of Entry
    /// </summary>
    public class Startup
    {
        public Startup(IConfiguration configuration, IWebHostEnvironment env)
        {
            Configuration = configuration;
            Env = env;
        }

        public IConfiguration Configuration { get; }
        public IWebHostEnvironment Env { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.ConfigureServicesForMvc(Configuration, Env);
            // VehicleDetailsVM is compiled in a nullable context: without this, MVC takes each of its non-nullable members as
            // required and every handler that checks ModelState on it (the vehicle search's Proceed) finds the page invalid.
            services.Configure<Microsoft.AspNetCore.Mvc.MvcOptions>(options => options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true);
            // The compiled views (AspNetCoreGeneratedDocument) are found through this assembly's RazorCompiledItems.
            services.AddMvc().ConfigureApplicationPartManager(apm => apm.ApplicationParts.Add(new CompiledRazorAssemblyPart(typeof(Startup).Assembly)));
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IUnityContainer container)
        {
            // Constants publishes the settings services to its static members once, at start.
            container.Resolve<Constants>();
            // Whether a supplement may be paid in installments (the billing page's quarterly payment and the payment's quarterly
            // branches), Constants' for the host to set (as 004's start sets its permit days), from Config.xml's config key of its name.
            Constants.IsInstallmentPlanAllowed = container.Resolve<Utility.Standard.Interface.IConfigManager>().getProperty("config", "IsInstallmentPlanAllowed") == "Y";
            // MvcApplicationInitUtil's DAOs read the published settings when first built, so it is resolved after them.
            app.ConfigurePipelineForMvc(env, Configuration, container.Resolve<MvcApplicationInitUtil>(), "IRP");
        }

        public void ConfigureContainer(IUnityContainer container)
        {
            Dependencies.ConfigureContainer(container);
        }
    }
}
