/*
 * Maps the abstractions used by the service layer (data access objects, command and query
 * services, RMS services, UIC connectors and a transaction log) to concrete classes in a Unity
 * container, and offers a helper that fetches a named implementation. RegisterType must run on a
 * container before anything is resolved from it. Every mapping is a singleton: the container
 * builds each class on its first resolve and then returns that same object to every later caller,
 * including every constructor Unity fills from these registrations. Most mappings are unnamed
 * defaults. The mobile command service and the UIC connector are each registered twice under
 * version-string names, and InterfaceGetInstance picks one of them by passing the name through to
 * Resolve.
 */
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao.Sql;
using Unity;
using IRPDataLayer.ErrorCorrection.Dao.Sql;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPUICOutbound.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using IRPUICOutbound.Standard.Service.Impl.CommandService;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.Impl.QueryService;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using RMSAgent.Standard.RMSOutBound.Service;
using RMSAgent.Standard.RMSOutBound.Service.Impl;
using RMSAgent.Standard.Service;
using RMSAgent.Standard.Service.Impl;
using Ionic.Zip;
using GenDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao.Sql;
using IRPServiceLayer.Standard.Inbound.Service;
using IRPServiceLayer.Standard.Inbound.Service.Impl.UICConnectorService;
using EntDataLayer.Dao;
using IRPDataLayer.Standard.dao;
using IRPDataLayer.Standard.dao.sql;
using IRPDataLayer.dao.sql;

using AuditSamplingDao = EntDataLayer.Standard.Dao.AuditSamplingDao;
using AuditSelectionCalcDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCalcDtlsDao;
using AuditSelectionCriteriaDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDao;
using AuditSelectionCriteriaDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDtlsDao;
using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
using AuditSamplingDaoSql = EntDataLayer.Standard.Dao.Sql.AuditSamplingDaoSql;
using AuditSelectionCalcDtlsDaoSql = EntDataLayer.Standard.Dao.Sql.AuditSelectionCalcDtlsDaoSql;
using AuditSelectionCriteriaDaoSql = EntDataLayer.Standard.Dao.Sql.AuditSelectionCriteriaDaoSql;
using AuditSelectionCriteriaDtlsDaoSql = EntDataLayer.Standard.Dao.Sql.AuditSelectionCriteriaDtlsDaoSql;
using AuditSelectionIrpDtlsDaoSql = EntDataLayer.Standard.Dao.Sql.AuditSelectionIrpDtlsDaoSql;
namespace IRPServiceLayer
{
    /// <summary>
    /// The class is static and keeps no state of its own; all registrations live in the container
    /// passed to RegisterType, so a second container needs its own call.
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Config DI entity container, entity config fill in this class
        /// </summary>
        /// <param name="container"></param>
        public static void RegisterType(IUnityContainer container)
        {
            #region <IRP-DAO-Service>
            //account
            container.RegisterSingleton<AccountDao, AccountDaoSql>();
            // Each pair names the requested type first and the class Unity builds second; asking
            // the container for the first returns the single shared instance of the second, so any
            // state that instance holds is seen by every caller.
            container.RegisterSingleton<AccountHistDao, AccountHistDaoSql>();

            //cd_dist_factor
            container.RegisterSingleton<CdDistFactorDao, CdDistFactorDaoSql>();

            //check
            container.RegisterSingleton<CheckDao, CheckDaoSql>();

            //clear_fee
            container.RegisterSingleton<ClearFeeDao, ClearFeeDaoSql>();

            //cview_daily
            container.RegisterSingleton<CviewDailyDao, CviewDailyDaoSql>();

            //cview_driver_hist
            container.RegisterSingleton<CVIEWDriverHistDao, CVIEWDriverHistDaoSql>();

            //cview_xml_baseline
            container.RegisterSingleton<CViewXMLBaseLineDao, CViewXMLBaseLineDaoSql>();

            //destiny
            container.RegisterSingleton<DestinyDao, DestinyDaoSql>();

            //docu_temp
            container.RegisterSingleton<DocuTempDao, DocuTempDaoSql>();

            //estimated_mileage
            container.RegisterSingleton<EstimatedMileageDao, EstimatedMileageDaoSql>();

            //exch_rate
            container.RegisterSingleton<ExchRateDao, ExchRateDaoSql>();

            //factory_price
            container.RegisterSingleton<FactoryPriceDao, FactoryPriceDaoSql>();

            //fleet_hist
            container.RegisterSingleton<FleetHistDao, FleetHistDaoSql>();

            //fleet_veh
            container.RegisterSingleton<FleetVehicleDao, FleetVehicleDaoSql>();

            //fleet
            container.RegisterSingleton<FleetDao, FleetDaoSql>();

            //ifta_mileage
            container.RegisterSingleton<IFTAMileageDao, IFTAMileageDaoSql>();

            //init_monthly_distribution
            container.RegisterSingleton<InitMonthlyDistributionDao, InitMonthlyDistributionDaoSql>();

            //inventory_lock
            container.RegisterSingleton<InventoryLockDao, InventoryLockDaoSql>();

            //mcs_cview_driver19
            container.RegisterSingleton<McsCviewDriver19Dao, McsCviewDriver19DaoSql>();

            //mcs_cview_driver20
            container.RegisterSingleton<McsCviewDriver20Dao, McsCviewDriver20DaoSql>();

            //mcs_cview_driver21
            container.RegisterSingleton<McsCviewDriver21Dao, McsCviewDriver21DaoSql>();

            //mcs_cview_driver22
            container.RegisterSingleton<McsCviewDriver22Dao, McsCviewDriver22DaoSql>();

            //mcs_cview_driver28_carrier
            container.RegisterSingleton<McsCviewDriver28CarrierDao, McsCviewDriver28CarrierDaoSql>();

            //mcs_cview_driver28
            container.RegisterSingleton<McsCviewDriver28Dao, McsCviewDriver28DaoSql>();

            //mcs_ir_auditcontrol
            container.RegisterSingleton<McsIrAuditcontrolDao, McsIrAuditcontrolDaoSql>();

            //mcs_ir_audit_dtl
            container.RegisterSingleton<McsIrAuditDtlDao, McsIrAuditDtlDaoSql>();

            //mcs_ir_auditfees
            container.RegisterSingleton<McsIrAuditfeesDao, McsIrAuditfeesDaoSql>();

            //mcs_ir_audit_hdr
            container.RegisterSingleton<McsIrAuditHdrDao, McsIrAuditHdrDaoSql>();

            //mcs_ir_auditjurisdictions
            container.RegisterSingleton<McsIrAuditjurisdictionsDao, McsIrAuditjurisdictionsDaoSql>();

            //mcs_ir_auditjursummary
            container.RegisterSingleton<McsIrAuditjursummaryDao, McsIrAuditjursummaryDaoSql>();

            //mcs_ir_audits
            container.RegisterSingleton<McsIrAuditsDao, McsIrAuditsDaoSql>();

            //mcs_ir_client_audit_percent
            container.RegisterSingleton<McsIrClientAuditPercentDao, McsIrClientAuditPercentDaoSql>();

            //mcs_ir_clr_cust
            container.RegisterSingleton<McsIrClrCustDao, McsIrClrCustDaoSql>();

            //mcs_ir_clr_cust_hist
            container.RegisterSingleton<McsIrClrCustHistDao, McsIrClrCustHistDaoSql>();

            //mcs_ir_clr_errors
            container.RegisterSingleton<McsIrClrErrorsDao, McsIrClrErrorsDaoSql>();

            //mcs_ir_cred_assign
            container.RegisterSingleton<McsIrCredAssignDao, McsIrCredAssignDaoSql>();

            //mcs_ir_onaud_request
            container.RegisterSingleton<McsIrOnaudRequestDao, McsIrOnaudRequestDaoSql>();

            //mcs_ir_sales_tax
            container.RegisterSingleton<McsIrSalesTaxDao, McsIrSalesTaxDaoSql>();

            //mcs_ir_sup_fee_usd
            container.RegisterSingleton<McsIrSupFeeUsdDao, McsIrSupFeeUsdDaoSql>();

            //mcs_ir_veh_volpe
            container.RegisterSingleton<McsIrVehVolpeDao, McsIrVehVolpeDaoSql>();

            //mcs_ir_web_process_doc
            container.RegisterSingleton<McsIrWebProcessDocDao, McsIrWebProcessDocDaoSql>();

            //mcs_mainframe_update
            container.RegisterSingleton<McsMainframeUpdateDao, McsMainframeUpdateDaoSql>();

            //mcs_queue_notification
            container.RegisterSingleton<McsQueueNotificationDao, McsQueueNotificationDaoSql>();

            //mcs_sales_batch_header_def
            container.RegisterSingleton<McsSalesBatchHeaderDefDao, McsSalesBatchHeaderDefDaoSql>();

            //mcs_sales_batch_trailer_def
            container.RegisterSingleton<McsSalesBatchTrailerDefDao, McsSalesBatchTrailerDefDaoSql>();

            //mcs_smart_county
            container.RegisterSingleton<McsSmartCountyDao, McsSmartCountyDaoSql>();

            //mcs_work_queue
            container.RegisterSingleton<McsWorkQueueDao, McsWorkQueueDaoSql>();

            //mcs_work_queue_reasons
            container.RegisterSingleton<McsWorkQueueReasonsDao, McsWorkQueueReasonsDaoSql>();

            //mileage
            container.RegisterSingleton<MileageDao, MileageDaoSql>();

            //NADA_VEHICLE
            container.RegisterSingleton<NADAVehicleDao, NADAVehicleDaoSql>();

            //phx_reg_fail
            container.RegisterSingleton<PhxRegFailDao, PhxRegFailDaoSql>();

            //registrant
            container.RegisterSingleton<RegistrantDao, RegistrantDaoSql>();

            //stag_rate
            container.RegisterSingleton<StagRateDao, StagRateDaoSql>();

            //supp_fee
            container.RegisterSingleton<SuppFeeDao, SuppFeeDaoSql>();

            //supplement
            container.RegisterSingleton<SupplementDao, SupplementDaoSql>();

            //suspension_letter
            container.RegisterSingleton<SuspensionLetterDao, SuspensionLetterDaoSql>();

            //temp_form_data
            container.RegisterSingleton<TempFormDataDao, TempFormDataDaoSql>();

            //township
            container.RegisterSingleton<EntDataLayer.Dao.TownshipDao, TownshipDaoSql>();

            //transmittal
            container.RegisterSingleton<TransmittalDao, TransmittalDaoSql>();

            //usdot_addr_change
            container.RegisterSingleton<UsdotAddrChangeDao, UsdotAddrChangeDaoSql>();

            //vehicle_fee
            container.RegisterSingleton<VehicleFeeDao, VehicleFeeDaoSql>();

            //vehicle_gross_weight
            container.RegisterSingleton<WeightGroupDao, WeightGroupDaoSql>();

            //vehicle_gross_weight_selection
            container.RegisterSingleton<WeightGroupSelectionDao, WeightGroupSelectionDaoSql>();

            //vehicle
            container.RegisterSingleton<VehicleDao, VehicleDaoSql>();

            //vehicle_permit_credit
            container.RegisterSingleton<VehiclePermitCreditDao, VehiclePermitCreditDaoSql>();

            //vehicle_supplement
            container.RegisterSingleton<VehicleSupplementDao, VehicleSupplementDaoSql>();

            //Veh_Sup_Fee
            container.RegisterSingleton<VehSupFeeDao, VehSupFeeDaoSql>();

            //web_processing
            container.RegisterSingleton<WebProcessingDao, WebProcessingDaoSql>();

            //WsSessionDao
            container.RegisterSingleton<WsSessionDao, WsSessionDaoSql>();

            //AuditSampling
            container.RegisterSingleton<AuditSamplingDao, AuditSamplingDaoSql>();
            // This DAO and the next are not aliased at the top of the file, so they bind through
            // the ordinary namespace imports.
            container.RegisterSingleton<AuditSchedulingProcessDao, AuditSchedulingProcessDaoSql>();
            container.RegisterSingleton<AuditSelectionAnalysisDao, AuditSelectionAnalysisDaoSql>();
            // AuditSelectionCalcDtlsDao here and the three audit-selection pairs after it use the
            // using aliases at the top of the file, which pin both sides to
            // EntDataLayer.Standard.Dao and EntDataLayer.Standard.Dao.Sql whatever the other
            // imported namespaces contain.
            container.RegisterSingleton<AuditSelectionCalcDtlsDao, AuditSelectionCalcDtlsDaoSql>();
            container.RegisterSingleton<AuditSelectionCriteriaDao, AuditSelectionCriteriaDaoSql>();
            container.RegisterSingleton<AuditSelectionCriteriaDtlsDao, AuditSelectionCriteriaDtlsDaoSql>();
            container.RegisterSingleton<AuditSelectionIrpDtlsDao, AuditSelectionIrpDtlsDaoSql>();
            // Changing an alias changes which namespace supplies the type, so an alias and the
            // registration that uses it must be edited together.
            container.RegisterSingleton<AuditSelectionIrpMlgDao, AuditSelectionIrpMlgDaoSql>();
            #endregion

            #region <ErrorCorrection>
            // The correction DAOs from here to the end of the region bind through the
            // IRPDataLayer.ErrorCorrection imports. The implementation names must match their
            // declarations exactly as written, including letter case.
            container.RegisterSingleton<CorrectionBaseVehFeesDao, correctionBaseVehFeesDaoSql>();

            // Singleton lifetime applies here as above, so one CorrectionDaoSql object serves
            // every correction service that asks for CorrectionDao.
            container.RegisterSingleton<CorrectionDao, CorrectionDaoSql>();

            // CorrectionOriginalBaseVehFeesDao
            container.RegisterSingleton<CorrectionOriginalBaseVehFeesDao, CorrectionOriginalBaseVehFeesDaoSql>();

            // CorrectionOriginalFleetDao
            container.RegisterSingleton<CorrectionOriginalFleetDao, CorrectionOriginalFleetDaoSql>();

            // The CorrectionOriginal* and Correction* registrations are separate mappings with
            // separate singletons; resolving one never returns the other's instance.
            container.RegisterSingleton<CorrectionOriginalMileageDao, CorrectionOriginalMileageDaoSql>();

            container.RegisterSingleton<CorrectionOriginalSupplementDao, CorrectionOriginalSupplementDaoSql>();

            // Registering the same requested type again without a name would replace this mapping,
            // so the later line wins.
            container.RegisterSingleton<CorrectionOriginalVehicleDao, CorrectionOriginalVehicleDaoSql>();

            container.RegisterSingleton<CorrectionOriginalVehicleFeeDao, CorrectionOriginalVehicleFeeDaoSql>();

            container.RegisterSingleton<CorrectionOriginalVehicleSuppFeeDao, CorrectionOriginalVehicleSuppFeeDaoSql>();

            container.RegisterSingleton<CorrectionOriginalVehicleSupplementDao, CorrectionOriginalVehicleSupplementDaoSql>();

            // The weight and weight-group correction DAOs are distinct types, each with its own
            // singleton.
            container.RegisterSingleton<CorrectionOriginalWeightDao, CorrectionOriginalWeightDaoSql>();

            container.RegisterSingleton<CorrectionOriginalWeightGroupDao, CorrectionOriginalWeightGroupDaoSql>();

            container.RegisterSingleton<CorrectionRegistrantDao, CorrectionRegistrantDaoSql>();

            container.RegisterSingleton<CorrectionSupplementDao, CorrectionSupplementDaoSql>();

            // Unity builds nothing at registration time; a failing constructor in any of these
            // classes surfaces only when that type is first resolved.
            container.RegisterSingleton<CorrectionSupplementFeeDao, CorrectionSupplementFeeDaoSql>();

            container.RegisterSingleton<CorrectionVehicleDao, CorrectionVehicleDaoSql>();

            container.RegisterSingleton<CorrectionVehicleFeeDao, CorrectionVehicleFeeDaoSql>();

            container.RegisterSingleton<CorrectionVehiclePermitCreditDao, CorrectionVehiclePermitCreditDaoSql>();

            // The vehicle supplement-fee and vehicle supplement correction DAOs below are separate
            // registrations.
            container.RegisterSingleton<CorrectionVehicleSuppFeeDao, CorrectionVehicleSuppFeeDaoSql>();

            container.RegisterSingleton<CorrectionVehicleSupplementDao, CorrectionVehicleSupplementDaoSql>();

            container.RegisterSingleton<CorrectionWeightDao, CorrectionWeightDaoSql>();

            // This is the last of the Correction* pairs. The mcs_ir_* correction-fee DAOs follow
            // under their own table comments.
            container.RegisterSingleton<CorrectionWeightGroupDao, CorrectionWeightGroupDaoSql>();

            //mcs_ir_audit_fee_adjustment
            container.RegisterSingleton<McsIrAuditFeeAdjustmentDao, McsIrAuditFeeAdjustmentDaoSql>();

            //mcs_ir_cor_ori_veh_special_fees
            container.RegisterSingleton<McsIrCorOriVehSpecialFeesDao, McsIrCorOriVehSpecialFeesDaoSql>();

            //mcs_ir_cor_veh_special_fees
            container.RegisterSingleton<McsIrCorVehSpecialFeesDao, McsIrCorVehSpecialFeesDaoSql>();

            // The correction fleet and mileage DAOs sit apart from the other Correction* pairs;
            // placement has no effect because unnamed registrations of different types are
            // independent of order.
            container.RegisterSingleton<CorrectionFleetDao, CorrectionFleetDaoSql>();

            container.RegisterSingleton<CorrectionMileageDao, CorrectionMileageDaoSql>();

            //ServiceTrans
            container.RegisterSingleton<ServiceTransDao, ServiceTransDaoSql>();

            // The batch DAO is registered inside the ErrorCorrection region, but the region
            // markers only group lines and do not affect registration.
            container.RegisterSingleton<BatchDao, BatchDaoSql>();

            // The parent and child RWC notification DAOs are separate mappings, each shared as its
            // own singleton.
            container.RegisterSingleton<McsIrRwcNotificationDao, McsIrRwcNotificationDaoSql>();
            container.RegisterSingleton<McsIrRwcNotificationChildDao, McsIrRwcNotificationChildDaoSql>();

            // The file-upload DAO is also a shared singleton, so one instance serves every upload
            // caller.
            container.RegisterSingleton<McsFileUploadDao, McsFileUploadDaoSql>();

            //CdJurDao
            container.RegisterSingleton<CdJurDao, CdJurDaoSql>();

            #endregion

            #region <Core-Service>
            // These two lines register the same interface under the names "1.0.0" and "1.0.1", and
            // no unnamed mapping for it is made here. For example,
            // InterfaceGetInstance<IMobileCommandService>("1.0.1") returns the
            // MobileServiceImpl_V2 singleton, "1.0.0" returns the MobileServiceImpl_V1 singleton,
            // and each name keeps its own instance. Any other string finds no mapping.
            container.RegisterSingleton<IMobileCommandService, MobileServiceImpl_V1>("1.0.0");
            // A new version needs a new name here; reusing "1.0.0" or "1.0.1" would replace that
            // version's mapping instead of adding one.
            container.RegisterSingleton<IMobileCommandService, MobileServiceImpl_V2>("1.0.1");
            #endregion

            #region <IRP Register>
            // The IRP-facing command and query services below are unnamed singletons. Unity fills
            // their constructor dependencies from the DAO registrations above, so the DAO
            // registrations must already be in the container when one of these is first resolved.
            container.RegisterSingleton<IAddToCartQueryService, AddToCartQueryService>();
            container.RegisterSingleton<ICMCSCustomerCommandService, CMCSCustomerCommandService>();

            // The customer command and customer query services are separate interfaces mapped to
            // separate classes, so each is built and shared on its own.
            container.RegisterSingleton<IEntCustomerCommandService, EntCustomerCommandService>();
            container.RegisterSingleton<IEntCustomerQueryService, EntCustomerQueryService>();
            // The payment command and payment query services are mapped the same way, as two
            // independent singletons.
            container.RegisterSingleton<IIRPUICPaymentCommandService, IRPUICPaymentCommandService>();
            container.RegisterSingleton<IIRPUICPaymentQueryService, IRPUICPaymentQueryService>();
            container.RegisterSingleton<IEntInvoiceCommandService, EntInvoiceCommandService>();
            // The IFTA query interface maps to IFTAQueryServices; the names must match the
            // declared types exactly.
            container.RegisterSingleton<IIFTAQueryServices, IFTAQueryServices>();
            #endregion

            #region <RMS Register>
            // Three RMS activity services follow, one per interface, and each of them is built
            // once and shared.
            container.RegisterSingleton<IRPRMSActivityService, IRPRMSActivityServiceImpl>();
            container.RegisterSingleton<EntRMSActivityService, EntRMSActivityServiceImpl>();
            // RMSService comes next, with its own single instance under the RMS_AGENT_BIZ_LOGIC
            // comment.
            container.RegisterSingleton<OORMSActivityService, OORMSActivityServiceImpl>();

            //RMS_AGENT_BIZ_LOGIC
            container.RegisterSingleton<RMSService, RMSServiceImpl>();
            #endregion

            #region <UIC>
            // The batch mailing command service is shared by every caller that resolves it from
            // this container.
            container.RegisterSingleton<IBatchMailingCommandService, BatchMailingCommandService>();

            // The RMS agent command service is also a container-wide singleton.
            container.RegisterSingleton<IRMSAgentCommandService, RMSAgentCommandService>();
            #endregion

            #region<UIC Connect>
            // The UIC connector uses the same named-version scheme as the mobile service. "1.0.0"
            // yields the UICConnectorImpl_V1 singleton and "1.0.1" yields the UICConnectorImpl_V2
            // singleton, and neither is registered without a name.
            container.RegisterSingleton<UICConnector, UICConnectorImpl_V1>("1.0.0");
            // Callers must use the exact version string, which is compared as written, to reach
            // this implementation.
            container.RegisterSingleton<UICConnector, UICConnectorImpl_V2>("1.0.1");
            #endregion

            #region <Irp Transaction Log>
            // A concrete class mapped to itself changes only its lifetime, so every resolve of
            // IrpTransLog returns one shared instance rather than a new object. Inside namespace
            // IRPServiceLayer, Standard.Util binds to IRPServiceLayer.Standard.Util.
            container.RegisterSingleton<Standard.Util.IrpTransLog, Standard.Util.IrpTransLog>();
            #endregion
        }

        /// <summary>
        /// Config DI entity interface, entity config fill in this class
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="container"></param>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        public static T InterfaceGetInstance<T>(this IUnityContainer container, string interfaceType)
        {
            // The method extends IUnityContainer, so it is called as
            // container.InterfaceGetInstance<T>(name). It passes the name straight to Resolve,
            // which looks up the registration for T with that exact name; a null name selects the
            // unnamed default. For an interface with no matching registration, Unity throws a
            // resolution failure rather than returning null.
            return container.Resolve<T>(interfaceType);
        }
    }
}
