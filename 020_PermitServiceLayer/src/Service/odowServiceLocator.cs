/*
 * Hands out service objects for the permit layer through static factory methods. Each method
 * builds a fresh implementation object from the Impl namespace and returns it under its service
 * type. Nothing is cached or shared, so two calls to the same getter yield two separate objects,
 * and any state an implementation holds lives only as long as the caller keeps that reference.
 * Callers depend only on the service types, so the implementation behind a getter can be swapped
 * here without touching them. The class keeps no state of its own, and its getters can be called
 * in any order.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// Every member is static, so callers reach the getters through the type name and never need an
    /// instance.
    /// </summary>
    public class odowServiceLocator
    {
        /// <summary>
        /// Builds the same implementation type as getHolidayManagementService further down, so the
        /// two names give equivalent objects.
        /// </summary>
        public static HolidayManagementService getCdHolidayDtos()
        {
            return new HolidayManagementServiceImpl();
        }


        /// <summary>
        /// Does nothing; an instance offers no access beyond what the static getters already give.
        /// </summary>
        public odowServiceLocator()
        {
        }

        /// <summary>
        /// Each call constructs a new account service, so a caller that needs one object across
        /// several operations should keep its own reference rather than calling again.
        /// </summary>
        public static ODAccountService getAccountService()
        {
            return new ODAccountServiceImpl();
        }

        public static McsPermitAddrService getMcsPermitAddrService()
        {
            return new McsPermitAddrServiceImpl();
        }

        public static ODJurisdictionService getJurisdictionService()
        {
            return new ODJurisdictionServiceImpl();
        }

        public static McsPermitSrvcProviderService getMcsPermitSrvcProviderService()
        {
            return new McsPermitSrvcProviderServiceImpl();
        }

        public static ODVehicleService getVehicleService()
        {
            return new ODVehicleServiceImpl();
        }

        /// <summary>
        /// The permit service is a fresh object on every call, and nothing ties it to the vehicle
        /// or fee service objects returned by the neighbouring getters.
        /// </summary>
        public static ODPermitService getPermitService()
        {
            return new ODPermitServiceImpl();
        }

        public static McsOdowBulkTransactionService getMcsOdowBulkTransactionService()
        {
            return new McsOdowBulkTransactionServiceImpl();
        }

        public static TodaysThoughtService getTodaysThoughtService()
        {
            return new TodaysThoughtServiceImpl();
        }

        public static ODPermitVehService getPermitVehService()
        {
            return new ODPermitVehServiceImpl();
        }

        public static ODFeeService getODFeeService()
        {
            return new ODFeeServiceImpl();
        }

        public static ODBillingService getODBillingService()
        {
            return new ODBillingServiceImpl();
        }

        public static McsPermitAttachmentsService getMcsPermitAttachmentsService()
        {
            return new McsPermitAttachmentsServiceImpl();
        }

        /// <summary>
        /// The method name says Inv, but it returns an ODMonthlyBillingService built from
        /// ODMonthlyBillingServiceImpl.
        /// </summary>
        public static ODMonthlyBillingService getODMonthlyInvService()
        {
            return new ODMonthlyBillingServiceImpl();
        }

        public static ODMonthlyStmtService getODMonthlyStmtService()
        {
            return new ODMonthlyStmtServiceImpl();
        }

        public static CdPermitFeeTypeService getCdPermitFeeTypeService()
        {
            return new CdPermitFeeTypeServiceImpl();
        }

        public static ODPrismCensusService getODPrismCensusService()
        {
            return new ODPrismCensusServiceImpl();
        }

        public static ODReportService getReportService()
        {
            return new ODReportServiceImpl();
        }

        public static ODInsuranceService getInsuranceService()
        {
            return new ODInsuranceServiceImpl();
        }

        public static ODRoutingCodeTableService getODRoutingCodeTableService()
        {
            return new ODRoutingCodeTableServiceImpl();
        }

        public static ODBondService getODBondService()
        {
            return new ODBondServiceImpl();
        }

        public static ODLoadDimensionService getODLoadDimensionService()
        {
            return new ODLoadDimensionServiceImpl();
        }

        public static ODSupplementService getODSupplementService()
        {
            return new ODSupplementServiceImpl();
        }

        public static ODWorkInProgressService getODWorkInProgressService()
        {
            return new ODWorkInProgressServiceImpl();
        }

        public static ODWorkQueueService getODWorkQueueService()
        {
            return new ODWorkQueueServiceImpl();
        }

        public static ODWorkQueueHistService getODWorkQueueHistService()
        {
            return new ODWorkQueueHistServiceImpl();
        }

        public static ODQueueNotificationService getODQueueNotifService()
        {
            return new ODQueueNotificationServiceImpl();
        }

        public static ODWebService getODWebService()
        {
            return new ODWebServiceImpl();
        }

        /// <summary>
        /// Same result type and implementation as odgetPaymentService below, so the two getters are
        /// interchangeable.
        /// </summary>
        public static ODPaymentService getODPaymentService()
        {
            return new ODPaymentServiceImpl();
        }

        public static EntClientBalService getEntClientBalService()
        {
            return new EntClientBalServiceImpl();
        }

        public static ActivityLogService getActivityLogService()
        {
            return new ActivityLogServiceImpl();
        }

        /// <summary>
        /// Returns the PermitTransLogService type, built from TransLogServiceImpl.
        /// </summary>
        public static PermitTransLogService getTransLogService()
        {
            return new TransLogServiceImpl();
        }

        public static CdsService getCdsService()
        {
            return new CdsServiceImpl();
        }

        public static IfBondService getIfBondService()
        {
            return new IfBondServiceImpl();
        }

        public static PermitEntInvoiceService getEntInvoiceService()
        {
            return new PermitEntInvoiceServiceImpl();
        }

        public static ODPaymentService odgetPaymentService()
        {
            return new ODPaymentServiceImpl();
        }

        /// <summary>
        /// PaymentService is a separate type from ODPaymentService, so this getter is not a third
        /// alias of the two payment getters above.
        /// </summary>
        public static PaymentService getPaymentService()
        {
            return new PaymentServiceImpl();
        }

        public static CviewService getCviewService()
        {
            return new CviewServiceImpl();
        }

        public static PermitPilotService getPermitPilotService()
        {
            return new PermitPilotServiceImpl();
        }

        public static EscrowDepositService getEscrowDepositService()
        {
            return new EscrowDepositServiceImpl();
        }

        public static WidgetService getWidgetService()
        {
            return new WidgetServiceImpl();
        }

        public static CdPermitLoadTypeService getCdPermitLoadTypeService()
        {
            return new CdPermitLoadTypeServiceImpl();
        }

        public static PermitDefFeeService getPermitDefFeeService()
        {
            return new PermitDefFeeServiceImpl();
        }

        public static PermitSpecialFieldService getPermitSpecialFieldService()
        {
            return new PermitSpecialFieldServiceImpl();
        }

        public static PermitSpecialFieldValueService getPermitSpecialFieldValueService()
        {
            return new PermitSpecialFieldValueServiceImpl();
        }

        public static CdPermitTypesService getCdPermitTypesService()
        {
            return new CdPermitTypesServiceImpl();
        }

        public static CdPermitDefinitionService getCdPermitDefinitionService()
        {
            return new CdPermitDefinitionServiceImpl();
        }

        public static CdPermitDefTextService getCdPermitDefTextService()
        {
            return new CdPermitDefTextServiceImpl();
        }

        /// <summary>
        /// Equivalent to getCdHolidayDtos; both construct HolidayManagementServiceImpl.
        /// </summary>
        public static HolidayManagementService getHolidayManagementService()
        {
            return new HolidayManagementServiceImpl();
        }

        public static WebProcessingService getWebProcessingService()
        {
            return new WebProcessingServiceImpl();
        }

        public static ODSupplementFeeService getODSupplementFeeService()
        {
            return new ODSupplementFeeServiceImpl();
        }

        public static VehicleConfigurationDetService getVehicleConfigurationDetService()
        {
            return new VehicleConfigurationDetServiceImpl();
        }

        public static VehicleConfigurationService getVehicleConfigurationService()
        {
            return new VehicleConfigurationServiceImpl();
        }

        /// <summary>
        /// The implementation class is spelled McsCommonpayServiceImpl, with a lower-case p, which
        /// matters when searching for it.
        /// </summary>
        public static McsCommonPayService getMcsCommonPayService()
        {
            return new McsCommonpayServiceImpl();
        }

        public static CdDocumentsService getCdDocumentsService()
        {
            return new CdDocumentsServiceImpl();
        }

        public static McsDocumentService getMcsDocumentService()
        {
            return new McsDocumentServiceImpl();
        }

        /// <summary>
        /// Starts with a capital G, unlike the other getters, and callers must use that exact
        /// casing because C# names are case-sensitive.
        /// </summary>
        public static SpecialConditionService GetSpecialConditionService()
        {
            return new SpecialConditionServiceImpl();
        }

        public static McsPermitDefDocService getMcsPermitDefDocService()
        {
            return new McsPermitDefDocServiceImpl();
        }

        /// <summary>
        /// The implementation is named McsPermiJSonDataServiceImpl, which differs in spelling from
        /// the service type it is returned as.
        /// </summary>
        public static McsPermitJSonDataService getMcsPermitJSonDataService()
        {
            return new McsPermiJSonDataServiceImpl();
        }

        public static McsPermitLoadChartService getMcsPermitLoadChartService()
        {
            return new McsPermitLoadChartServiceImpl();
        }

        public static McsPermitLoadChartValService getMcsPermitLoadChartValService()
        {
            return new McsPermitLoadChartValServiceImpl();
        }
        public static McsPermitAxleWgtService getMcsPermitAxleWgtService()
        {
            return new McsPermitAxleWgtServiceImpl();
        }

        public static McsPermitOdowCondService getMcsPermitOdowCondService()
        {
            return new McsPermitOdowCondServiceImpl();
        }

        public static McsWorkQueueAssignService getMcsWorkQueueAssignService()
        {
            return new McsWorkQueueAssignServiceImpl();
        }

        public static McsPermitBridgeCalcService getMcsPermitBridgeCalcService()
        {
            return new McsPermitBridgeCalServiceImpl();
        }
        /// <summary>
        /// Despite the Impl suffix in its name, the method returns the SvcDetailsService type, not
        /// the implementation type.
        /// </summary>
        public static SvcDetailsService getSvcDetailsServiceImpl()
        {
            return new SvcDetailsServiceImpl();
        }
        public static McsPermitRouteService getMcsPermitRouteService()
        {
            return new McsPermitRouteServiceImpl();
        }
        public static McsOoCredAssignService getMcsOoCredAssignService()
        {
            return new McsOoCredAssignServiceImpl();
        }

        public static BatchProcessService getBatchProcessService()
        {
            return new BatchProcessServiceImpl();
        }

        /// <summary>
        /// The implementation class is ODWorkQueueServiceReasonImpl, with a different word order
        /// from the ODWorkQueueReasonService type it is returned as.
        /// </summary>
        public static ODWorkQueueReasonService getWorkQueueReasonService()
        {
            return new ODWorkQueueServiceReasonImpl();
        }

        public static McsPermitContactsService getMcsPermitContactsService()
        {
            return new McsPermitContactsServiceImpl();
        }

        public static McsPermitRestrictionNotificationService getMcsPermitRestrictionNotificationService()
        {
            return new McsPermitRestrictionNotificationServiceImpl();
        }

        public static McsPermitTagService getMcsPermitTagService()
        {
            return new McsPermitTagServiceImpl();
        }

        /// <summary>
        /// The UIC master records (GenServiceLayer), for the permit screens that write them.
        /// </summary>
        public static GenServiceLayer.service.UicMasterService getUicMasterService()
        {
            // Full namespaces are written out because the only using directive at the top imports
            // PermitServiceLayer.Service.Impl, and this type lives under GenServiceLayer.
            return new GenServiceLayer.service.Impl.UicMasterServiceImpl();
        }

        public static ApplicationStatusQueryService getApplicationStatusQueryService()
        {
            // A new getter added here follows the same pattern: construct the implementation and
            // return it under its service type.
            return new ApplicationStatusQueryServiceImpl();
        }
    }
}
