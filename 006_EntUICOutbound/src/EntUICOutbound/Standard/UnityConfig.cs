/*
 * Registers the interface-to-implementation mappings for this module's command and query services
 * in a Unity container supplied by the caller. No lifetime manager is passed, so each registration
 * uses Unity's default transient lifetime and every resolve builds a new service instance.
 * RegisterType must run before any of these interfaces is resolved from the container.
 */
using EntUICOutbound.Standard.Service;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.Impl.CommandService;
using EntUICOutbound.Standard.Service.Impl.QueryService;
using Unity;
using Unity.Lifetime;

namespace EntUICOutbound.Standard
{
    public static class UnityConfig
    {
        #region Unity Container

        /// <summary>
        /// Call this during start-up with the shared container. Registering the same interface
        /// again in Unity replaces the earlier mapping, so whichever registration runs last takes
        /// effect.
        /// </summary>
        public static void RegisterType(IUnityContainer container) {
				// EntPermitQueryService takes a PermitSuppDao in its constructor, so the container
				// must be able to build that DAO whenever this interface is resolved.
				container.RegisterType<IEntPermitQueryService,EntPermitQueryService>();
				container.RegisterType<IIRPCancelPaymentCommandService,IRPCancelPaymentCommandService>();
				// IRPCancelPaymentQueryService and IRPPostPaymentQueryService are declared
				// internal, so code outside this assembly cannot construct them directly and
				// obtains them by resolving their interfaces from the container.
				container.RegisterType<IIRPCancelPaymentQueryService,IRPCancelPaymentQueryService>();
				container.RegisterType<IIRPCommandService,IRPCommandService>();
				container.RegisterType<IIRPQueryService,IRPQueryService>();
				container.RegisterType<IIRPPostPaymentCommandService,IRPPostPaymentCommandService>();
				container.RegisterType<IIRPPostPaymentQueryService,IRPPostPaymentQueryService>();
				container.RegisterType<IOOCommandService,OOCommandService>();
				container.RegisterType<IOOQueryService,OOQueryService>();
				container.RegisterType<IOOPostPaymentCommandService,OOPostPaymentCommandService>();
				container.RegisterType<IOOPostPaymentQueryService,OOPostPaymentQueryService>();
				container.RegisterType<ISearchVehForPermitCommand,SearchVehForPermitCommand>();
				container.RegisterType<ISearchVehForPermitQuery,SearchVehForPermitQuery>();
				container.RegisterType<ISendAlertQueryService, SendAlertQueryService>();
				container.RegisterType<ITitleCancelPaymentCommandService,TitleCancelPaymentCommandService>();
				container.RegisterType<ITitleCancelPaymentQueryService,TitleCancelPaymentQueryService>();
				container.RegisterType<ITitlePostPaymentCommandService,TitlePostPaymentCommandService>();
				container.RegisterType<ITitlePostPaymentQueryService,TitlePostPaymentQueryService>();
				container.RegisterType<IWebUserCardPaymentCommandService,WebUserCardPaymentCommandService>();
				container.RegisterType<IWebUserCardPaymentQueryService,WebUserCardPaymentQueryService>();
				container.RegisterType<ILicenseQueryService,LicenseQueryService>();
				container.RegisterType<ILicenseCommandService,LicenseCommandService>();
				container.RegisterType<IRefreshAppCachesCommandService,RefreshAppCachesCommandService>();
        }

        #endregion
    }
}
