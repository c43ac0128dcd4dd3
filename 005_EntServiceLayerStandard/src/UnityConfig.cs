/*
 * Wires the data-access and service layers into a Unity container. Each DAO abstraction is mapped
 * to its SQL implementation as a container-wide singleton, while the mobile query, command and UIC
 * connector abstractions are registered under version-string names. Callers must run RegisterType
 * on a container before resolving anything from it. They then pick a versioned implementation
 * through InterfaceGetInstance by passing one of those names, such as "1.0.1".
 */
using EntDataLayer.Standard.Dao;
using EntDataLayer.Standard.Dao.Sql;
using EntServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService;
using EntServiceLayer.Standard.Inbound.Service;
using EntServiceLayer.Standard.Service.Impl.CommandService.MobileCommandService;
using EntServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao.Sql;
using Unity;
using EntDataLayer.Standard.dao.sql;
using EntDataLayer.Standard.dao;

namespace EntServiceLayer.Standard
{
    /// <summary>
    /// Holds no state of its own; everything it sets up lives in the container passed to its
    /// methods.
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Only records mappings, so the order of the calls does not matter, and dependencies are
        /// built later when something is resolved. Registering the same type and name again, for
        /// example by calling this twice on one container, replaces the earlier mapping.
        /// </summary>
        public static void RegisterType(IUnityContainer container)
        {

            //Register Ent Entity Data Access Object
            container.RegisterSingleton<AdHocDao, AdHocDaoSql>();
            // A singleton registration means Unity builds one AuditSamplingDaoSql on first resolve
            // and hands that same object to every later caller. Any state a SQL DAO keeps is
            // therefore shared across all services that use it.
            container.RegisterSingleton<AuditSamplingDao, AuditSamplingDaoSql>();
            container.RegisterSingleton<AuditSchedulingProcessDao, AuditSchedulingProcessDaoSql>();
            container.RegisterSingleton<AuditSchedulingResultDao, AuditSchedulingResultDaoSql>();
            container.RegisterSingleton<AuditSelectionAnalysisDao, AuditSelectionAnalysisDaoSql>();
            container.RegisterSingleton<AuditSelectionCalcDtlsDao, AuditSelectionCalcDtlsDaoSql>();
            container.RegisterSingleton<AuditSelectionCriteriaDao, AuditSelectionCriteriaDaoSql>();
            container.RegisterSingleton<AuditSelectionCriteriaDtlsDao, AuditSelectionCriteriaDtlsDaoSql>();
            container.RegisterSingleton<AuditSelectionIrpDtlsDao, AuditSelectionIrpDtlsDaoSql>();
            container.RegisterSingleton<AuditSelectionIrpMlgDao, AuditSelectionIrpMlgDaoSql>();
            container.RegisterSingleton<AuditSelectionMiscellaneousDao, AuditSelectionMiscellaneousDaoSql>();
            container.RegisterSingleton<EntClientDao, EntClientDaoSql>();
            // The customer-number queries EntClientCommandService runs (the customer merge).
            container.RegisterInstance(EntServiceLayer.Standard.Service.Impl.CommandService.CustomerNumberQueries.Create());
            container.RegisterSingleton<GlobalDao, GlobalDaoSql>();
            container.RegisterSingleton<MAlertDao, MAlertDaoSql>();
            container.RegisterSingleton<McsAavtDepositDao, McsAavtDepositDaoSql>();
            container.RegisterSingleton<McsCommentDao, McsCommentDaoSql>();
            container.RegisterSingleton<McsOnMpgResponseDao, McsOnMpgResponseDaoSql>();
            container.RegisterSingleton<McsSelfRegAddrDao, McsSelfRegAddrDaoSql>();
            container.RegisterSingleton<McsSelfRegDocDao, McsSelfRegDocDaoSql>();
            container.RegisterSingleton<McsSelfRegistrationDao, McsSelfRegistrationDaoSql>();
            container.RegisterSingleton<McsSelfRegistrationHistDao, McsSelfRegistrationHistDaoSql>();
            container.RegisterSingleton<McsSelfRegSrvcProviderDao, McsSelfRegSrvcProviderDaoSql>();
            container.RegisterSingleton<McsTodaysThoughtsDao, McsTodaysThoughtsDaoSql>();
            container.RegisterSingleton<McsUserActivityDao, McsUserActivityDaoSql>();
            container.RegisterSingleton<MvBusinessDayDao, MvBusinessDayDaoSql>();
            container.RegisterSingleton<MvCashDrDao, MvCashDrDaoSql>();
            container.RegisterSingleton<MvCashDrHistDao, MvCashDrHistDaoSql>();
            container.RegisterSingleton<MvCdReconDao, MvCdReconDaoSql>();
            container.RegisterSingleton<MvCdReconHistDao, MvCdReconHistDaoSql>();
            container.RegisterSingleton<MvCdReconPayTypeDao, MvCdReconPayTypeDaoSql>();
            container.RegisterSingleton<MvCustAddrDao, MvCustAddrDaoSql>();
            container.RegisterSingleton<MvCustAddrHistDao, MvCustAddrHistDaoSql>();
         
            container.RegisterSingleton<MvDenDao, MvDenDaoSql>();
            container.RegisterSingleton<MvDepHistDao, MvDepHistDaoSql>();
            container.RegisterSingleton<MvDepoDenominationDao, MvDepoDenominationDaoSql>();
            container.RegisterSingleton<MvDepositDao, MvDepositDaoSql>();
            container.RegisterSingleton<MvDepositPayTypeDao, MvDepositPayTypeDaoSql>();
            container.RegisterSingleton<MvDepositPayTypeHistDao, MvDepositPayTypeHistDaoSql>();
            container.RegisterSingleton<MvFinPayDao, MvFinPayDaoSql>();
            container.RegisterSingleton<MvFinPayMethodDao, MvFinPayMethodDaoSql>();
            container.RegisterSingleton<MvMBLVerificationDao, MvMBLVerificationDaoSql>();
            container.RegisterSingleton<MvRefundApDao, MvRefundApDaoSql>();
            container.RegisterSingleton<MvEVREVANGlDistDao, MvEVREVANGlDistDaoSql>();
            container.RegisterSingleton<MvSelfRegQuestionDao, MvSelfRegQuestionDaoSql>();
            container.RegisterSingleton<MvSrvcTransDao, MvSrvcTransDaoSql>();
            container.RegisterSingleton<MvTransFeeDistDao, MvTransFeeDistDaoSql>();
            container.RegisterSingleton<MvUserActivityLogDao, MvUserActivityLogDaoSql>();
            container.RegisterSingleton<PermitCVIEWDriverHistDao, PermitCVIEWDriverHistDaoSql>();
            container.RegisterSingleton<PermitDriverDailyDao, PermitDriverDaliyDaoSql>();
            container.RegisterSingleton<VehicleDao, VehicleDaoSql>();
            container.RegisterSingleton<MvSrvcTransDistDao, MvSrvcTransDistDaoSql>();





            //Register Gen Entity Data Access Object
            container.RegisterSingleton<MvCustCrEscrowDao, MvCustCrEscrowDaoSql>();
            // These mappings come from the GenDataLayer namespaces but follow the same singleton
            // pattern as the Ent DAOs above.
            container.RegisterSingleton<CdPayTypeDao, CdPayTypeDaoSql>();
            container.RegisterSingleton<McsRefundTransDao, McsRefundTransDaoSql>();
            container.RegisterSingleton<MvWebPayDao, MvWebPayDaoSql>();


            //Register Ent Query Service IOC
            container.RegisterType<IMobileQueryService, MobileQueryService_V1>("1.0.0");
            // Registered without a lifetime manager, so each resolve builds a new service
            // instance, while the DAOs injected into it stay shared singletons. Only named
            // mappings exist for IMobileQueryService, so an unnamed Resolve does not reach either
            // of these two.
            container.RegisterType<IMobileQueryService, MobileQueryService_V2>("1.0.1");

            //Register Ent Command Service IOC
            container.RegisterType<IMobileCommandService, MobileCommandService_V1>("1.0.0");
            // Uses the same "1.0.0" and "1.0.1" names as the query services, so one version string
            // selects matching query and command implementations.
            container.RegisterType<IMobileCommandService, MobileCommandService_V2>("1.0.1");



            // Each version name gets its own singleton: "1.0.0" always yields the same
            // UICConnectorImpl_V1 object and "1.0.1" the same UICConnectorImpl_V2 object, kept
            // separate from each other.
            container.RegisterSingleton<UICConnector, UICConnectorImpl_V1>("1.0.0");
            container.RegisterSingleton<UICConnector, UICConnectorImpl_V2>("1.0.1");
        }

        /// <summary>
        /// interfaceType is the registration name, not a type name. For example, T =
        /// IMobileCommandService with "1.0.1" yields a MobileCommandService_V2, with its
        /// constructor dependencies filled from the same container.
        /// </summary>
        public static T InterfaceGetInstance<T>(IUnityContainer container , string interfaceType)
        {
            return container.Resolve<T>(interfaceType);
        }
    }
}
