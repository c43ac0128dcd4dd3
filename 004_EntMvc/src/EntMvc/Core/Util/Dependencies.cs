using System;
using EntMvc.Core.Controllers;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using EntServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService;
using GenOutbound.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Unity;
using Utility.Core;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;

namespace EntMvc.Core.Util
{
    /// <summary>
    /// Composition root for the portal: it fills one Unity container with every mapping the web
    /// layer resolves, and exposes that container through Container.
    /// </summary>
    public class Dependencies
    {
        /// <summary>
        /// Order matters. In Unity, a later unnamed registration of the same type replaces an
        /// earlier one. The module registrations run first, so the explicit mappings below take
        /// precedence over anything those modules registered for the same interface.
        /// </summary>
        public static void ConfigureContainer(IUnityContainer container)
        {
            //Register Interfaces + Extensions
            Utility.Standard.UnityConfig.RegisterComponents(container);
            // EntServiceLayer's registrations run here and again after the other modules. The
            // second call's mappings are the ones left standing for any type that those modules
            // also register.
            EntServiceLayer.Standard.UnityConfig.RegisterType(container);

            //Register Assemblices
            Utility.Core.UnityConfig.RegisterComponents(container);
            GenServiceLayer.Standard.UnityConfig.RegisterComponents(container);
            GenOutbound.Standard.UnityConfig.RegisterComponents(container);

            EntServiceLayer.Standard.UnityConfig.RegisterType(container);
            EntUICOutbound.Standard.UnityConfig.RegisterType(container);

            //#################### Others ####################
            //Register these class as singleton 
            container.RegisterSingleton<IAppUtil, AppUtil>();
            // A singleton is created once per container and shared by every resolve. It must
            // therefore hold no per-request state.
            container.RegisterSingleton<ICacheManager, CacheManager>();
            container.RegisterSingleton<ServiceUtil>();

            container.RegisterType<GeneralController>();
            container.RegisterType<MvcApplicationInitUtil>();
            container.RegisterType<IRestManagerFactory, RestManagerFactory>();
            // This is registered with the default transient lifetime, so each resolve gets a new
            // accessor. HttpContextAccessor keeps the current context in shared async-local
            // storage, so each new instance still sees the request in flight.
            container.RegisterType<IHttpContextAccessor, HttpContextAccessor>();
            container.RegisterType<IActionContextAccessor, ActionContextAccessor>();

            //#################### EntService DI - START ####################
            #region 1.1 - CommandService
            container.RegisterType<IAAVTManagementCommandService, AAVTManagementCommandService>();
            container.RegisterType<IAdHocCommandService, AdHocCommandService>();
            container.RegisterType<IAuditSamplingCommandService, AuditSamplingCommandService>();
            container.RegisterType<IAuditSchedulingProcessCommandService, AuditSchedulingProcessCommandService>();
            container.RegisterType<IAuditSchedulingResultCommandService, AuditSchedulingResultCommandService>();
            container.RegisterType<IAuditSelectionCriteriaCommandService, AuditSelectionCriteriaCommandService>();
            container.RegisterType<IAuditSelectionCriteriaDtlsCommandService, AuditSelectionCriteriaDtlsCommandService>();
            container.RegisterType<IAuditSelectionIrpDtlsCommandService, AuditSelectionIrpDtlsCommandService>();
            container.RegisterType<IAuditSelectionMiscellaneousCommandService, AuditSelectionMiscellaneousCommandService>();
            container.RegisterType<IBusinessDayCommandService, BusinessDayCommandService>();
            container.RegisterType<ICashDrawerCommandService, CashDrawerCommandService>();
            // The implementation is fully qualified so the GenServiceLayer type is bound, whatever
            // other CommentCommandService types the imported namespaces might supply.
            container.RegisterType<ICommentCommandService, GenServiceLayer.Standard.Service.Impl.CommandService.CommentCommandService>();
            container.RegisterType<ICustomerCommandService, CustomerCommandService>();
            // No implementation exists (005 has only the interface): container.RegisterType<IEntClientCommandService, EntClientCommandService>();
            container.RegisterType<IEntOnlineBatchProcesssCommandService, EntOnlineBatchProcesssCommandService>();
            container.RegisterType<IGlobalCommandService, GlobalCommandService>();
            container.RegisterType<IInternetCashDrawerCommandService, InternetCashDrawerCommandService>();
            container.RegisterType<IMainframeCommandService, MainframeCommandService>();
            // No implementation exists (005 has only the interface): container.RegisterType<IMAlertCommandService, MAlertCommandService>();
            container.RegisterType<IMcsMiscellaneousCommandService, McsMiscellaneousCommandService>();
            container.RegisterType<IMcsSelfRegAddrCommandService, McsSelfRegAddrCommandService>();
            container.RegisterType<IMcsSelfRegDocCommandService, McsSelfRegDocCommandService>();
            container.RegisterType<IMcsSelfRegistrationCommandService, McsSelfRegistrationCommandService>();
            container.RegisterType<IMcsSelfRegSrvcProvideCommandService, McsSelfRegSrvcProviderCommandService>();
            container.RegisterType<IMcsTodaysThoughtsCommandService, McsTodaysThoughtsCommandService>();
            // Both mobile registrations are unnamed. The _V2 line replaces the _V1 line, so
            // resolving IMobileCommandService returns MobileCommandService_V2.
            container.RegisterType<IMobileCommandService, MobileCommandService_V1>();
            container.RegisterType<IMobileCommandService, MobileCommandService_V2>();
            container.RegisterType<IMRegistrationCommandService, MRegistrationCommandService>();
            container.RegisterType<IMvRefundApCommandService, MvRefundApCommandService>();
            container.RegisterType<IMvSelfRegQuestionCommandService, MvSelfRegQuestionCommandService>();
            container.RegisterType<IMvSrvcTransFeeCommandService, MvSrvcTransFeeCommandService>();
            container.RegisterType<IPaymentCommandService, PaymentCommandService>();
            container.RegisterType<IPayReceiptFinancialInterfaceCommandService, PayReceiptFinancialInterfaceCommandService>();
            container.RegisterType<IPeopleSoftCommandService, PeopleSoftCommandService>();
            container.RegisterType<IPermitBaselineCommandService, PermitBaselineCommandService>();
            container.RegisterType<IPermitDailyCommandService, PermitDailyCommandService>();
            container.RegisterType<IPermitDriverBaselineCommandService, PermitDriverBaselineCommandService>();
            container.RegisterType<IPermitDriverDailyCommandService, PermitDriverDailyCommandService>();
            container.RegisterType<IRefundTransCommandService, RefundTransCommandService>();
            container.RegisterType<IRemoveFromCartCommandService, RemoveFromCartCommandService>();
            container.RegisterType<IRenewalNoticeBatchCommandService, RenewalNoticeBatchCommandService>();
            container.RegisterType<IReprintCommandService, ReprintCommandService>();
            container.RegisterType<IsrvcTransCommandService, srvcTransCommandService>();
            container.RegisterType<IUserActivityLogCommandService, UserActivityLogCommandService>();
            container.RegisterType<IVehicleCommandService, VehicleCommandService>();
            container.RegisterType<IWebPaymentCommandService, WebPaymentCommandService>();
            container.RegisterType<IWIPPermitCommandService, WIPPermitCommandService>();
            #endregion
            #region 1.2 - QueryService
            container.RegisterType<IAAVTManagementQueryService, AAVTManagementQueryService>();
            container.RegisterType<IAdHocQueryService, AdHocQueryService>();
            container.RegisterType<IAuditSamplingQueryService, AuditSamplingQueryService>();
            container.RegisterType<IAuditSchedulingProcessQueryService, AuditSchedulingProcessQueryService>();
            container.RegisterType<IAuditSchedulingResultQueryService, AuditSchedulingResultQueryService>();
            container.RegisterType<IAuditSelectionCriteriaQueryService, AuditSelectionCriteriaQueryService>();
            container.RegisterType<IAuditSelectionCriteriaDtlsQueryService, AuditSelectionCriteriaDtlsQueryService>();
            container.RegisterType<IAuditSelectionIrpDtlsQueryService, AuditSelectionIrpDtlsQueryService>();
            container.RegisterType<IAuditSelectionMiscellaneousQueryService, AuditSelectionMiscellaneousQueryService>();
            container.RegisterType<IBusinessDayQueryService, BusinessDayQueryService>();
            container.RegisterType<ICashDrawerQueryService, CashDrawerQueryService>();
            // The GenServiceLayer implementation is chosen explicitly here, as with the comment
            // command service.
            container.RegisterType<ICommentQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.CommentQueryService>();
            container.RegisterType<ICustomerQueryService, CustomerQueryService>();
            container.RegisterType<IEntClientQueryService, EntClientQueryService>();
            container.RegisterType<IEntOnlineBatchProcesssQueryService, EntOnlineBatchProcesssQueryService>();
            container.RegisterType<IGlobalQueryService, GlobalQueryService>();
            container.RegisterType<IInternetCashDrawerQueryService, InternetCashDrawerQueryService>();
            container.RegisterType<IMainframeQueryService, MainframeQueryService>();
            container.RegisterType<IMAlertQueryService, MAlertQueryService>();
            container.RegisterType<IMcsMiscellaneousQueryService, McsMiscellaneousQueryService>();
            container.RegisterType<IMcsSelfRegAddrQueryService, McsSelfRegAddrQueryService>();
            container.RegisterType<IMcsSelfRegDocQueryService, McsSelfRegDocQueryService>();
            container.RegisterType<IMcsSelfRegistrationQueryService, McsSelfRegistrationQueryService>();
            container.RegisterType<IMcsSelfRegSrvcProvideQueryService, McsSelfRegSrvcProviderQueryService>();
            container.RegisterType<IMcsTodaysThoughtsQueryService, McsTodaysThoughtsQueryService>();
            // As with the command service, the unnamed _V2 registration replaces _V1, so
            // IMobileQueryService resolves to MobileQueryService_V2.
            container.RegisterType<IMobileQueryService, MobileQueryService_V1>();
            container.RegisterType<IMobileQueryService, MobileQueryService_V2>();
            container.RegisterType<IMRegistrationQueryService, MRegistrationQueryService>();
            container.RegisterType<IMvRefundApQueryService, MvRefundApQueryService>();
            container.RegisterType<IMvSelfRegQuestionQueryService, MvSelfRegQuestionQueryService>();
            container.RegisterType<IMvSrvcTransFeeQueryService, MvSrvcTransFeeQueryService>();
            container.RegisterType<IPaymentQueryService, PaymentQueryService>();
            container.RegisterType<IPayReceiptFinancialInterfaceQueryService, PayReceiptFinancialInterfaceQueryService>();
            container.RegisterType<IPeopleSoftQueryService, PeopleSoftQueryService>();
            container.RegisterType<IPermitBaselineQueryService, PermitBaselineQueryService>();
            container.RegisterType<IPermitDailyQueryService, PermitDailyQueryService>();
            container.RegisterType<IPermitDriverBaselineQueryService, PermitDriverBaselineQueryService>();
            container.RegisterType<IPermitDriverDailyQueryService, PermitDriverDailyQueryService>();
            container.RegisterType<IRefundTransQueryService, RefundTransQueryService>();
            container.RegisterType<IRemoveFromCartQueryService, RemoveFromCartQueryService>();
            container.RegisterType<IRenewalNoticeBatchQueryService, RenewalNoticeBatchQueryService>();
            container.RegisterType<IReprintQueryService, ReprintQueryService>();
            container.RegisterType<IsrvcTransQueryService, srvcTransQueryService>();
            container.RegisterType<IUserActivityLogQueryService, UserActivityLogQueryService>();
            container.RegisterType<IVehicleQueryService, VehicleQueryService>();
            container.RegisterType<IWebPaymentQueryService, WebPaymentQueryService>();
            container.RegisterType<IWIPPermitQueryService, WIPPermitQueryService>();
            #endregion

            //1.3
			container.RegisterType<IUtilityCommandService, UtilityCommandService>();
			container.RegisterType<IUtilityQueryService, UtilityQueryService>();
            container.RegisterType<IMcsSelfRegistrationQueryService, McsSelfRegistrationQueryService>();
			//#################### EntService DI - END ####################

			//Register the rest of the classes that implement the interfaces
			DependencyFinder.FindDependency(typeof(Dependencies).Assembly, container);
        }

        /// <summary>
        /// Lazy's default thread-safe mode runs the factory once, even if several threads touch
        /// Container at the same moment. If ConfigureContainer throws, that exception is cached and
        /// rethrown on every later access rather than retried.
        /// </summary>
        private static Lazy<IUnityContainer> container = new Lazy<IUnityContainer>(() =>
        {
            var container = new UnityContainer();
            // The diagnostic extension is added before any registration, so it is active for the
            // whole configuration and every later resolve.
            container.AddExtension(new Unity.Diagnostic());
            ConfigureContainer(container);
            return container;
        });

        /// <summary>
        /// The first access builds and configures the container. Every later access returns that
        /// same instance.
        /// </summary>
        public static IUnityContainer Container => container.Value;
    }
}
