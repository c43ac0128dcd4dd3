using EntMvc.Core.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Unity;
using Utility.Core.MVC;
using Utility.Core.Util;

namespace EntMvc.Core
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
            // The compiled views (AspNetCoreGeneratedDocument) are found through this assembly's RazorCompiledItems.
            services.AddMvc().ConfigureApplicationPartManager(apm => apm.ApplicationParts.Add(new CompiledRazorAssemblyPart(typeof(Startup).Assembly)));
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IUnityContainer container)
        {
            // Constants publishes the settings services to its static members once, at start.
            container.Resolve<Utility.Standard.Util.Constants>();
            // 005's ConfigurationStore (the escrow availability the account credit pages read) reads through the container's IConfigManager.
            Utility.Standard.Util.ConfigurationStore.ConfigManager = container.Resolve<Utility.Standard.Interface.IConfigManager>();
            // The days a permit's effective date may lie before or after today (IRPPermitController's PERMIT18/ENTCLT229), Constants' for the host to set.
            Utility.Standard.Util.Constants.SinglePermitAllowedExceedDays = Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.ConfigurationStore.ConfigManager.getProperty("config", "SinglePermitAllowedExceedDays"));
            Utility.Standard.Util.Constants.AnnualPermitAllowedExceedDays = Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.ConfigurationStore.ConfigManager.getProperty("config", "AnnualPermitAllowedExceedDays"));
            Utility.Standard.Util.Constants.isCashAllowed = Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.ConfigurationStore.ConfigManager.getProperty("config", "IsCashAllowed"), "Y");
            Utility.Standard.Util.Constants.IsRedisCacheAvailable = !string.IsNullOrEmpty(Configuration["AppSettings:RedisConnectionString"]);
            // MvcApplicationInitUtil's DAOs read the published settings when first built, so it is resolved after them.
            app.ConfigurePipelineForMvc(env, Configuration, container.Resolve<MvcApplicationInitUtil>(), "ENT");
            // The escrow descriptions (022's EscrowDepositDic and EscrowWithdesc, keyed by the escrow pay type) are the pay
            // types' descriptions of CD_PAY_TYPE, where the escrow and bond deposit pages list the same codes.
            // The application of each escrow and bond pay type (EscrowWithApp, the bond deposit's) is 005's getOpenItemkey's.
            var payment = container.Resolve<EntServiceLayer.Standard.Service.Impl.CommandService.PaymentCommandService>();
            foreach (var payType in container.Resolve<GenDataLayer.Standard.Dao.CdPayTypeDao>().getpayTypeDtos())
            {
                Utility.Standard.Util.Constants.EscrowDepositDic[payType.PayType] = payType.PayTypeDesc;
                Utility.Standard.Util.Constants.EscrowWithdescription.EscrowWithdesc[payType.PayType] = payType.PayTypeDesc;
                Utility.Standard.Util.Constants.EscrowWithApp.EscrowWithApplication[payType.PayType] = payment.getOpenItemkey(payType.PayType);
            }
        }

        public void ConfigureContainer(IUnityContainer container)
        {
            Dependencies.ConfigureContainer(container);
        }
    }
}
