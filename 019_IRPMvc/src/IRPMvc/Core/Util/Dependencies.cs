/*
 * Builds one Unity container on first use and fills it with the service mappings the web layer
 * resolves. A lazily created static field calls ConfigureContainer, which first lets each
 * referenced library register its own components. It then adds the web layer's transient mappings
 * and a long list of singleton command and query services, and finally passes this assembly to
 * DependencyFinder. In Unity a later unnamed registration for a type replaces an earlier one, so
 * this order decides which mapping is in force when two steps register the same type. Callers get
 * the finished container through the static Container property, which triggers the build the first
 * time it is read.
 */
using com.welvidex.feecalc.util;
using GenOutbound.Standard;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using IRPMvc.Core.Controllers;
using IRPServiceLayer;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using IRPServiceLayer.Standard.Transmittal.Service.ICommand;
using IRPServiceLayer.Standard.Transmittal.Service.IQuery;
using IRPServiceLayer.Standard.Transmittal.Service.Impl.CommandService;
using IRPServiceLayer.Standard.Transmittal.Service.Impl.QueryService;
using IRPServiceLayer.Standard.Util;
using RMSAgent.Standard;
using System;
using Unity;
using Utility.Core;
using Utility.Core.MVC;
using Utility.Standard;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;

namespace IRPMvc.Core.Util
{
    /// <summary>
    /// This is the class for dependency setting
    /// </summary>
    public class Dependencies
    {
        /// <summary>
        /// IoC container
        /// </summary>
        private static Lazy<IUnityContainer> container = new Lazy<IUnityContainer>(() =>
        {
            // The factory builds a fresh container. The Lazy field uses the default thread-safe
            // mode, so the factory runs only once even if several threads read Container at the
            // same moment; the other readers block until it returns.
            var container = new UnityContainer();
            // Unity's diagnostic extension adds extra validation and fuller error messages when a
            // type cannot be resolved. It is attached before ConfigureContainer runs, so it is
            // already in place for every registration and resolution made against this container.
            container.AddExtension(new Unity.Diagnostic());
            // If any registration here throws, Lazy caches that exception and rethrows it on every
            // later read of Container. A configuration failure at startup is therefore not retried
            // on the next request; the process has to be restarted once the cause is corrected.
            ConfigureContainer(container);
            // The configured container becomes Lazy's cached value. Every later read of Container
            // returns this same object, so each singleton registered below has one instance shared
            // by all code that resolves through Container.
            return container;
        });
        /// <summary>
        /// portal for configruation
        /// </summary> 
        /// <param name="container"></param>
        public static void ConfigureContainer(IUnityContainer container)
        {
            // The shared utility libraries register first and the application-specific ones after
            // them. Because a later registration of the same type wins, a library called further
            // down can override a mapping made by one called earlier. ConfigureContainer is public
            // and works on whatever container it is given. Singletons belong to the container, so
            // configuring a second container this way gives it its own separate set of service
            // instances.
            Utility.Standard.UnityConfig.RegisterComponents(container);
            // Utility.Core runs after Utility.Standard. Where both register the same type, the
            // Core mapping is the one that stays in force.
            Utility.Core.UnityConfig.RegisterComponents(container);

            // The Gen libraries register after the utility layer, so any mapping they make for a
            // type already registered by Utility replaces it.
            GenServiceLayer.Standard.UnityConfig.RegisterComponents(container);
            GenOutbound.Standard.UnityConfig.RegisterComponents(container);

            // IRPServiceLayer's own configuration runs before the explicit IRP singleton list
            // below. Any mapping it makes for one of those interfaces is therefore replaced by the
            // singleton registration further down.
            IRPServiceLayer.UnityConfig.RegisterType(container);

            // RMSAgent is the last library call. Every registration after this line overrides
            // anything the libraries above registered for the same type.
            RMSAgent.Standard.UnityConfig.RegisterType(container);
            // RegisterType without a lifetime manager uses Unity's transient lifetime, so each
            // resolve builds a new AppUtil. Because this line comes after the library calls, it
            // takes precedence over any IAppUtil mapping they made.
            container.RegisterType<IAppUtil, Utility.Core.Util.AppUtil>();
            // The mapping is transient, so every resolve gets its own CacheManager object. Any
            // data a CacheManager keeps in its own instance fields is not shared between the
            // objects that receive one.
            container.RegisterType<ICacheManager, CacheManager>();
            // With a single type argument, ServiceUtil is registered as itself with the transient
            // lifetime, and each resolve constructs a new ServiceUtil.
            container.RegisterType<GenServiceLayer.Standard.Util.ServiceUtil>();
            // Mapping a concrete class to itself keeps the default transient lifetime, so every
            // consumer that asks for Settings receives a newly constructed instance.
            container.RegisterType<Settings, Settings>();
            // The controller is registered as itself and is transient. Each resolve through this
            // container produces a new controller, and its constructor dependencies are resolved
            // from the mappings in this method.
            container.RegisterType<GeneralController, GeneralController>();
            // Transient, like the other self-mappings above. If code holds one
            // MvcApplicationInitUtil and expects shared state, it must keep that reference itself,
            // because resolving the type again returns a different object.
            container.RegisterType<MvcApplicationInitUtil, MvcApplicationInitUtil>();
            // Transient mapping. Each consumer gets its own factory object, built with whatever
            // constructor dependencies this container resolves for RestManagerFactory.
            container.RegisterType<IRestManagerFactory, RestManagerFactory>();
            // Transient, so each resolve creates a new accessor. The ASP.NET Core
            // HttpContextAccessor keeps the current context in static async-local storage rather
            // than per-instance fields, so separate instances read the context of the execution
            // flow they run on.
            container.RegisterType<Microsoft.AspNetCore.Http.IHttpContextAccessor, Microsoft.AspNetCore.Http.HttpContextAccessor>();
            // Also transient. Services that need the current action context take this interface in
            // their constructors, and Unity supplies a new ActionContextAccessor for each such
            // consumer.
            container.RegisterType<Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor, Microsoft.AspNetCore.Mvc.Infrastructure.ActionContextAccessor>();

            //IRP
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IAccountCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.AccountCommandService>();
            // RegisterSingleton gives one instance per container, created on the first resolve and
            // reused afterwards. Dependencies are injected only when that instance is built, so a
            // transient dependency a singleton takes stays the same object for the singleton's
            // whole lifetime.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AccountQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IAuditSamplingCommandService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSamplingCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAuditSamplingQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSamplingQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IAuditSchedulingProcessCommandService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSchedulingProcessCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAuditSchedulingProcessQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSchedulingProcessQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAuditSelectionCriteriaDtlsQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSelectionCriteriaDtlsQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAuditSelectionCriteriaQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSelectionCriteriaQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IAuditSelectionIrpDtlsQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.AuditSelectionIrpDtlsQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IAuditSelectionIrpDtlsCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.AuditSelectionIrpDtlsCommandService>();
            // Command and query interfaces for the same area are registered separately. Each
            // resolves to its own singleton object, so the two do not share instance state unless
            // they share a dependency that is itself a singleton.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IBatchRenewalCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.BatchRenewalCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IBatchRenewalQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.BatchRenewalQueryService>();
            // Singleton instances are built lazily. A constructor failure or missing dependency
            // for this service surfaces at the first resolve that needs it, not while this method
            // runs.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.BillingCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.BillingQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IClearingHouseCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.ClearingHouseCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IClearingHouseQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.ClearingHouseQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICountyMonthlyDistCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CountyMonthlyDistCommandService>();
            // Each mapping spells out full namespaces. Several imported namespaces, for example
            // the IRPServiceLayer and GenServiceLayer query namespaces, hold service types, and
            // full names keep every mapping unambiguous.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICviewBaselineCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CviewBaselineCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICviewBasicCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CviewBasicCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.ICviewBasicQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.CviewBasicQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICviewDailyCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CviewDailyCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICviewDriverBaseLineCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CViewDriverBaseLineCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.ICviewDriverBaseLineQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.CViewDriverBaseLineQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ICviewDriverDailyCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.CviewDriverDailyCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.ICviewDriverDailyQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.CviewDriverDailyQueryService>();
            // An interface cannot be constructed. Resolving one that has no mapping here, in a
            // library configuration, or from DependencyFinder fails, so a new service interface
            // needs its own registration line.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IDestinyCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.DestinyCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IDocumentTrackingCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.DocumentTrackingCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IDocumentTrackingQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.DocumentTrackingQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IEstimatedMileageCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.EstimatedMileageCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IEstimatedMileageQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.EstimatedMileageQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IFleetCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.FleetCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.FleetQueryService>();
            // One shared instance serves every caller. When requests run in parallel, its methods
            // can run at the same time on the same object.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IIFTAMileageCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.IFTAMileageCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IIRPCViewCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.IRPCViewCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IIRPCViewQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.IRPCViewQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IIRPPaymentPlanQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.IRPPaymentPlanQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IIRPPrismCensusCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.IRPPrismCensusCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IIRPPrismCensusQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.IRPPrismCensusQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IIrpTransLogCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.IrpTransLogCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IIrpTransLogQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.IrpTransLogQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMainframeQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.MainframeQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMcsIrCredAssignCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.McsIrCredAssignCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMcsIrCredAssignQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.McsIrCredAssignQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMcsSalesBatchTrailerDefCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.McsSalesBatchTrailerDefCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMcsWorkQueueCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.McsWorkQueueCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMcsWorkQueueQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.McsWorkQueueQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMcsWorkQueueReasonsCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.McsWorkQueueReasonsCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMcsWorkQueueReasonsQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.McsWorkQueueReasonsQueryService>();
            // Mileage command and query services are registered as a pair, each under its own
            // interface, like most areas in this list.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMileageCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.MileageCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMileageQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.MileageQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IMobileCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IMobileQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IPaymentCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.PaymentCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IPaymentQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.PaymentQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IRemanufacturedPlateCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.RemanufacturedPlateCommandService>();
            // Several services in this stretch, such as renewal, reprint and rate queries, have
            // only a query interface registered here, with no command counterpart in this list.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IRenewalQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.RenewalQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IReprintQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.ReprintQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IStagRateQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.StagRateQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.SupplementCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.SupplementQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.ISuspensionCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.SuspensionCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.ITownshipQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.TownshipQueryService>();
            // Vehicle command and query are registered some lines apart. Their order does not
            // matter, because each registration is independent until a resolve happens.
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.VehicleCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IVehiclePermitCreditCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.VehiclePermitCreditCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.VehiclePermitCreditQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.VehicleQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IVehicleSupplementQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.VehicleSupplementQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IWebProcessingCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.WebProcessingCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IWebProcessingQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.WebProcessingQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IWeightGroupCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.WeightGroupCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IWeightGroupQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.WeightGroupQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IWorkInProgressQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.WorkInProgressQueryService>();

            // This GenServiceLayer query service is registered explicitly as a singleton. Because
            // it comes after GenServiceLayer's UnityConfig call, it replaces any mapping that call
            // made for the same interface.
            container.RegisterSingleton<GenServiceLayer.Standard.Service.IQuery.IMcsDenialFeeDetailQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.McsDenialFeeDetailQueryService>();

            //Enterprise
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.AddressQueryService>();
            // The Enterprise heading above also covers ErrorCorrection and Transmittal services.
            // The namespace written in each mapping, not the heading, shows where the interface
            // and its class live.
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditBillingCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.AuditBillingCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditBillingQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.AuditBillingQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.AuditCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditFeeAdjustmentCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.AuditFeeAdjustmentCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditFeeAdjustmentQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.AuditFeeAdjustmentQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditMileageCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.AuditMileageCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditMileageQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.AuditMileageQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.AuditQueryService>();
            // Batch services in the Enterprise namespaces are singletons like the rest, so any
            // batch state held in their fields is shared by all callers for the life of the
            // container.
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.BatchCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IBatchQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.BatchQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IBatchProcessesQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.BatchProcessesQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchProcessesCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.BatchProcessesCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchProcessUtiltiyCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.BatchProcessUtiltiyCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IRMSAgentCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.RMSAgentCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICDTableQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.CDTableQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.ICustomerCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.CustomerCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.CustomerQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IEntPaymentCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.EntPaymentCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IEntPaymentQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.EntPaymentQueryService>();
            // Error-correction command services map ErrorCorrection command interfaces to classes
            // in the matching ErrorCorrection command namespace.
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.ErrorCorrectionCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionFleetCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.ErrorCorrectionFleetCommandService>();
            // For the error-correction query services, the implementing class is taken from the
            // IRPServiceLayer.ErrorCorrection namespace, while the interface comes from
            // IRPServiceLayer.Standard.ErrorCorrection. Both namespaces must stay reachable for
            // the mapping to compile.
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionFleetQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.ErrorCorrectionFleetQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionPaymentCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.ErrorCorrectionPaymentCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionPaymentQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.ErrorCorrectionPaymentQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.ErrorCorrectionQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionSupplementQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.ErrorCorrectionSupplementQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionVehiclePermitCreditCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.ErrorCorrectionVehiclePermitCreditCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionVehiclePermitCreditQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.ErrorCorrectionVehiclePermitCreditQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IMcsIrWebProcessDocCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.McsIrWebProcessDocCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IMcsIrWebProcessDocQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.McsIrWebProcessDocQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IOnlineBatchProcessCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.OnlineBatchProcessCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IOnlineBatchProcessQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.OnlineBatchProcessQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IRefundTransCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.RefundTransCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.IRefundTransQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.RefundTransQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.IQuery.ITransactionQueryService, IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService.TransactionQueryService>();
            // Transmittal command and query services come from their own namespaces and are
            // registered as separate singletons.
            container.RegisterSingleton<IRPServiceLayer.Standard.Transmittal.Service.ICommand.ITransmittalCommandService, IRPServiceLayer.Standard.Transmittal.Service.Impl.CommandService.TransmittalCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Transmittal.Service.IQuery.ITransmittalQueryService, IRPServiceLayer.Standard.Transmittal.Service.Impl.QueryService.TransmittalQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IVehicleErrorCorrectionCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService.VehicleErrorCorrectionCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.VehicleErrorCorrectionQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IWeightGroupCorrectionQueryService, IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService.WeightGroupCorrectionQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.IQuery.IFleetSupplementQueryService, IRPServiceLayer.Standard.Service.Impl.QueryService.FleetSupplementQueryService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IFleetSupplementCommandService, IRPServiceLayer.Standard.Service.Impl.CommandService.FleetSupplementCommandService>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Service.ICommand.IVehicleSupplementCommandSevice, IRPServiceLayer.Standard.Service.Impl.CommandService.VehicleSupplementCommandSevice>();
            container.RegisterSingleton<IRPServiceLayer.Standard.Enterprise.Service.ICommand.IOnlineBatchProcessCommandService, IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService.OnlineBatchProcessCommandService>();


            // A concrete class registered as itself with a singleton lifetime, so every consumer
            // shares one WebUserUtilityIRP and any data in its fields is visible to all requests.
            container.RegisterSingleton<WebUserUtilityIRP, WebUserUtilityIRP>();


            // Suspension from IRPServiceLayer.Util is also a self-mapped singleton. Code that
            // resolves it, or receives it through a constructor, gets the same shared instance.
            container.RegisterSingleton<IRPServiceLayer.Util.Suspension, IRPServiceLayer.Util.Suspension>();

            // DependencyFinder receives this web assembly and the container as the very last step.
            // Any registration it makes for a type already mapped above replaces that mapping,
            // because the last unnamed registration for a type wins.
            DependencyFinder.FindDependency(typeof(Dependencies).Assembly, container);
        }
        /// <summary>
        /// main container
        /// </summary>
        public static IUnityContainer Container => container.Value;
    }
}
