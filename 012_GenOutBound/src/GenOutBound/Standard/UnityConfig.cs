/*
 * Maps each data-access, query, command and external-service contract to the class the Unity
 * container builds for it, so callers get their dependencies by resolving contracts rather than
 * constructing classes. RegisterComponents must run on the container before anything is resolved
 * from it. The DAO contracts get one shared instance per container. The other contracts are
 * registered without a lifetime manager, so Unity builds a new instance on each resolve. Two
 * choices read Constants: the VIN decoder client is fixed when this method runs, while the WebPay
 * client is chosen by a factory delegate each time it is resolved.
 */
using Unity.Injection;
using GenDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao.Sql;
using GenOutbound.Standard.Service.Impl.CommandService;
using GenOutbound.Standard.Service.Impl.QueryService;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.ExternalServices;
using GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService.Impl;
using GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService;
using GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl;
using GenOutbound.Standard.ExternalServices.WebPay.Service.Impl.ProxyService;
using GenOutBound.ExternalServices.WebPay.Service.Impl.ProxyService.Impl;
using GenOutbound.Standard.ExternalServices.WebPay.Service.Impl;
using GenOutbound.Standard.APproxy.Service;
using GenOutBound.APproxy.Service.Impl;
using GenOutbound.Standard.ExternalServices.Print.Service.Impl.ProxyService;
using GenOutBound.ExternalServices.Print.Service.Impl.ProxyService.Impl;
using GenOutbound.Standard.ExternalServices.SendFile.Service;
using GenOutbound.Standard.ExternalServices.SendFile.Service.Impl;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService.Impl;
using Utility.Standard.Util;
using GenOutbound.Standard.ExternalServices.AddressValidation.Service.Impl;
using GenOutBound.ExternalServices.DMS.Service.Impl;
using GenOutBound.ExternalServices.ELNENORFirst.Service.Impl;
using GenOutbound.Standard.ExternalServices.ReCaptcha.Service.Impl;
using GenOutbound.Standard.ExternalServices.VIDInspection.Service.Impl;
using GenOutbound.Standard.UICService;
using GenOutbound.Standard.UICService.Service.Impl.QueryService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Service;
using GenOutbound.Standard.UICService.Service.Impl;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl;
using GenOutbound.Standard.service;
using GenOutbound.Standard.service.impl.QueryService;
using GenOutbound.Standard.service.impl.QueryService;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service;
using GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService.Impl;
using GenOutbound.Standard.ExternalServices.MCE;
using GenOutbound.Standard.ExternalServices.CMVS.Service;
using GenOutbound.Standard.ExternalServices.CMVS.Service.Impl;
using GenOutbound.Standard.ExternalServices.VELLENO.Service;
using GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl;
using Unity;
using Unity.Lifetime;
using GenDataLayer.Standard.Dao.Sql;
using GenOutbound.Standard.UICService.Service.Impl;

namespace GenOutbound.Standard
{
    /// <summary>
    /// Holds no state of its own; every mapping it makes lives in the container passed to
    /// RegisterComponents, so each separate container needs its own call.
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Only records mappings, so no DAO, service or proxy is constructed while it runs. A class
        /// whose constructor throws, or that needs a contract with no mapping, fails at its first
        /// resolve rather than here. The caller keeps ownership of the container and must let this
        /// call finish before resolving from it, because an interface resolved before its mapping
        /// exists cannot be built.
        /// </summary>
        public static void RegisterComponents(IUnityContainer container)
        {
            // DAOs
            container.RegisterSingleton<ActivityLogDao, ActivityLogDaoSql>();
            // RegisterSingleton gives container-controlled lifetime: the first resolve builds the
            // DaoSql instance, and every later resolve on any thread gets that same object. Any
            // field state a DaoSql class keeps is therefore shared by all callers for the
            // container's whole life, and the container disposes the instance when the container
            // itself is disposed.
            container.RegisterSingleton<AddressDao, AddressDaoSql>();
            container.RegisterSingleton<AdminFeeDao, AdminFeeDaoSql>();
            container.RegisterSingleton<AlertDao, AlertDaoSql>();
            container.RegisterSingleton<BatchDao, BatchDaoSql>();
            container.RegisterSingleton<CdAppDao, CdAppDaoSql>();
            container.RegisterSingleton<CdBanksDao, CdBanksDaoSql>();
            container.RegisterSingleton<CdCityDao, CdCityDaoSql>();
            container.RegisterSingleton<CdCountyDao, CdCountyDaoSql>();
            container.RegisterSingleton<CdCountyTreasurerDao, CdCountyTreasurerDaoSql>();
            container.RegisterSingleton<CdFunctionDao, CdFunctionDaoSql>();
            container.RegisterSingleton<CdGlCodeDao, CdGlCodeDaoSql>();
            container.RegisterSingleton<CdGlCodeSrvcTypeDao, CdGlCodeSrvcTypeDaoSql>();
            container.RegisterSingleton<CdHighwayDistDao, CdHighwayDistDaoSql>();
            container.RegisterSingleton<CdHolidayDao, CdHolidayDaoSql>();
            container.RegisterSingleton<CdJurAddrDao, CdJurAddrDaoSql>();
            container.RegisterSingleton<CdJurDao, CdJurDaoSql>();
            container.RegisterSingleton<CdLocationDao, CdLocationDaoSql>();
            container.RegisterSingleton<CdPayTypeDao, CdPayTypeDaoSql>();
            container.RegisterSingleton<CdPmtTypeDao, CdPmtTypeDaoSql>();
            container.RegisterSingleton<CdPostalCityDao, CdPostalCityDaoSql>();
            container.RegisterSingleton<CdSrvcFeeTypeDao, CdSrvcFeeTypeDaoSql>();
            container.RegisterSingleton<CdTVRCodeDao, CdTVRCodeDaoSql>();
            container.RegisterSingleton<CdSrvcTransDao, CdSrvcTransDaoSql>();
            container.RegisterSingleton<CdTabDao, CdTabDaoSql>();
            container.RegisterSingleton<CdWeighLocationDao, CdWeighLocationDaoSql>();
            container.RegisterSingleton<CdWidgetDao, CdWidgetDaoSql>();
            container.RegisterSingleton<CodeTableDao, CodeTableDaoSql>();
            container.RegisterSingleton<CommentDao, CommentDaoSql>();
            container.RegisterSingleton<CommentHistDao, CommentHistDaoSql>();
            container.RegisterSingleton<CommentRelCommonDao, CommentRelCommonDaoSql>();
            container.RegisterSingleton<CommentRelCparsDao, CommentRelCparsDaoSql>();
            container.RegisterSingleton<CustomerMergeDao, CustomerMergeDaoSql>();
            container.RegisterSingleton<CviewDao, CviewDaoSql>();
            container.RegisterSingleton<CviewInqDao, CviewInqDaoSql>();
            container.RegisterSingleton<DashboardDao, DashboardDaoSql>();
            container.RegisterSingleton<EntInvoiceDao, EntInvoiceDaoSql>();
            container.RegisterSingleton<ExceptionLogsDao, ExceptionLogsDaoSql>();
            container.RegisterSingleton<FreeFromDao, FreeFromDaoSql>();
            container.RegisterSingleton<LedgerSummaryDao, LedgerSummaryDaoSql>();
            container.RegisterSingleton<LetterCdFieldDao, LetterCdFieldDaoSql>();
            container.RegisterSingleton<LetterNotificationDao, LetterNotificationDaoSql>();
            container.RegisterSingleton<LetterTemplateDao, LetterTemplateDaoSql>();
            container.RegisterSingleton<ManualPermitEVREVANDao, ManualPermitEVREVANDaoSql>();
            container.RegisterSingleton<McsBondDao, McsBondDaoSql>();
            container.RegisterSingleton<McsClientSupportDao, McsClientSupportDaoSql>();
            container.RegisterSingleton<McsCloseAccountQueueDao, McsCloseAccountQueueDaoSql>();
            container.RegisterSingleton<McsCommentRelFtaxDao, McsCommentRelFtaxDaoSql>();
            container.RegisterSingleton<McsCommentRelIftaDao, McsCommentRelIftaDaoSql>();
            container.RegisterSingleton<McsCommentRelIrpDao, McsCommentRelIrpDaoSql>();
            container.RegisterSingleton<McsCommentRelLicDao, McsCommentRelLicDaoSql>();
            container.RegisterSingleton<McsDenialFeeDetailDao, McsDenialFeeDetailDaoSql>();
            container.RegisterSingleton<McsDocumentDao, McsDocumentDaoSql>();
            container.RegisterSingleton<McsDocumentRelCparsDao, McsDocumentRelCparsDaoSql>();
            container.RegisterSingleton<McsDocumentRelIftaDao, McsDocumentRelIftaDaoSql>();
            container.RegisterSingleton<McsDocumentRelIrpDao, McsDocumentRelIrpDaoSql>();
            container.RegisterSingleton<McsEventLogDao, McsEventLogDaoSql>();
            container.RegisterSingleton<McsFileUploadDao, McsFileUploadDaoSql>();
            container.RegisterSingleton<McsIfWebProcessDao, McsIfWebProcessDaoSql>();
            container.RegisterSingleton<McsIfWebProcessDocDao, McsIfWebProcessDocDaoSql>();
            container.RegisterSingleton<McsInventoryDao, McsInventoryDaoSql>();
            container.RegisterSingleton<McsIrAuditSummaryDetailDao, McsIrAuditSummaryDetailDaoSql>();
            container.RegisterSingleton<McsIrAuditSummaryHeaderDao, McsIrAuditSummaryHeaderDaoSql>();
            container.RegisterSingleton<McsIrCorRegOwnerAddrDao, McsIrCorRegOwnerAddrDaoSql>();
            container.RegisterSingleton<McsIrDailyLedgerDao, McsIrDailyLedgerDaoSql>();
            container.RegisterSingleton<McsIrEmmisionTestDao, McsIrEmmisionTestDaoSql>();
            container.RegisterSingleton<McsIrPrismSuspVehDao, McsIrPrismSuspVehDaoSql>();
            container.RegisterSingleton<McsIrRegOwnerAddrDao, McsIrRegOwnerAddrDaoSql>();
            container.RegisterSingleton<McsIrRemanufacturedPlateDao, McsIrRemanufacturedPlateDaoSql>();
            container.RegisterSingleton<McsIrVehCreditDao, McsIrVehCreditDaoSql>();
            container.RegisterSingleton<McsIrWebProcessDao, McsIrWebProcessDaoSql>();
            container.RegisterSingleton<McsIrWebProcessHistDao, McsIrWebProcessHistDaoSql>();
            container.RegisterSingleton<McsMainframeUpdateDao, McsMainframeUpdateDaoSql>();
            container.RegisterSingleton<McsMiscellaneousDao, McsMiscellaneousDaoSql>();
            container.RegisterSingleton<CancelPaymentFeeDao, CancelPaymentFeeDoaSql>();
            container.RegisterSingleton<McsMiscellaneousFeeDao, McsMiscellaneousFeeDaoSql>();
            container.RegisterSingleton<McsPaymentPlanDao, McsPaymentPlanDaoSql>();
            container.RegisterSingleton<McsPermitRecapDetailDao, McsPermitRecapDetailDaoSql>();
            container.RegisterSingleton<McsPermitRecapHeaderDao, McsPermitRecapHeaderDaoSql>();
            container.RegisterSingleton<McsPmtOwnerAddrDao, McsPmtOwnerAddrDaoSql>();
            container.RegisterSingleton<McsPmtSupFeeDao, McsPmtSupFeeDaoSql>();
            container.RegisterSingleton<McsPmtVehSupDao, McsPmtVehSupDaoSql>();
            container.RegisterSingleton<McsRefundTransDao, McsRefundTransDaoSql>();
            container.RegisterSingleton<McsReportNotificationDao, McsReportNotificationDaoSql>();
            container.RegisterSingleton<McsSessionActivityDao, McsSessionActivityDaoSql>();
            container.RegisterSingleton<McsSessionSerializeDao, McsSessionSerializeDaoSql>();
            container.RegisterSingleton<MobileDao, MobileDaoSql>();
            container.RegisterSingleton<MvAppRoleDao, MvAppRoleDaoSql>();
            container.RegisterSingleton<MvCartDao, MvCartDaoSql>();
            container.RegisterSingleton<MvCartInvPayDao, MvCartInvPayDaoSql>();
            container.RegisterSingleton<MvCartSrvcFeeDao, MvCartSrvcFeeDaoSql>();
            container.RegisterSingleton<MvCustCrEscrowDao, MvCustCrEscrowDaoSql>();
            container.RegisterSingleton<MvInvPayDao, MvInvPayDaoSql>();
            container.RegisterSingleton<MvRoleDao, MvRoleDaoSql>();
            container.RegisterSingleton<MvRoleFunctionDao, MvRoleFunctionDaoSql>();
            container.RegisterSingleton<MvRoleTabDao, MvRoleTabDaoSql>();
            container.RegisterSingleton<MvRoleWidgetDao, MvRoleWidgetDaoSql>();
            container.RegisterSingleton<MvSrvcTransFeeDao, MvSrvcTransFeeDaoSql>();
            container.RegisterSingleton<MvTransmittalFeesDao, MvTransmittalFeesDaoSql>();
            container.RegisterSingleton<MvUserDao, MvUserDaoSql>();
            container.RegisterSingleton<MvUserRoleDao, MvUserRoleDaoSql>();
            container.RegisterSingleton<MvUserSecurityDao, MvUserSecurityDaoSql>();
            container.RegisterSingleton<MvUserSessionDao, MvUserSessionDaoSql>();
            container.RegisterSingleton<MvUserWidgetDao, MvUserWidgetDaoSql>();
            container.RegisterSingleton<MvWebPayDao, MvWebPayDaoSql>();
            // A singleton keeps whatever it was given when it was built, so if a DaoSql class took
            // one of the transient contracts below as a constructor parameter, that one transient
            // instance would live as long as the container rather than being rebuilt per resolve.
            container.RegisterSingleton<OnlineBatchProcessDao, OnlineBatchProcessDaoSql>();
            container.RegisterSingleton<PermitClientDao, PermitClientDaoSql>();
            container.RegisterSingleton<PermitDao, PermitDaoSql>();
            container.RegisterSingleton<PermitSuppDao, PermitSuppDaoSql>();
            container.RegisterSingleton<PostPaymentDao, PostPaymentDaoSql>();
            container.RegisterSingleton<PrismCensusDao, PrismCensusDaoSql>();
            container.RegisterSingleton<PwrOfAttorneyDao, PwrOfAttorneyDaoSql>();
            container.RegisterSingleton<ServiceTransDao, ServiceTransDaoSql>();
            container.RegisterSingleton<SessionNbrDao, SessionNbrDaoSql>();
            container.RegisterSingleton<TransLogDao, TransLogDaoSql>();
            // Last DAO mapping; any class below that asks for one of these DAO contracts receives
            // the same shared instance as every other caller, not a copy of its own.
            container.RegisterSingleton<UICMasterDao, UICMasterDaoSql>();
            // Query Service
            container.RegisterType<IIRPQueryService, IRPQueryService>();
            // RegisterType without a lifetime manager means transient: Unity builds a new instance
            // on every resolve and fills its constructor parameters from the mappings that exist
            // at that moment. Dependencies between classes registered in this method therefore do
            // not depend on the order of the lines, as long as everything is registered before the
            // first resolve.
            container.RegisterType<IIFTACommandServices, IFTACommandServices>();
            container.RegisterType<IIFTAQueryServices, IFTAQueryServices>();
            // The full namespace pins the mapping to the class under
            // GenOutbound.Standard.Service.Impl. With this many imported namespaces, a bare simple
            // name binds to whichever imported namespace defines it, and it fails to compile if
            // several do.
            container.RegisterType<IFTAXCommandService,GenOutbound.Standard.Service.Impl.CommandService.FTAXCommandService>();
            container.RegisterType<IFTAXQueryService,GenOutbound.Standard.Service.Impl.QueryService.FTAXQueryService>();
            container.RegisterType<IEntCustomerCommandService,GenOutbound.Standard.Service.Impl.CommandService.EntCustomerCommandService>();
            container.RegisterType<IEntCustomerQueryService,GenOutbound.Standard.Service.Impl.QueryService.EntCustomerQueryService>();
            container.RegisterType<IDocumentIndexUpdateCommandService, GenOutbound.Standard.Service.Impl.CommandService.DocumentIndexUpdateCommandService>();
            container.RegisterType<IDocumentIndexUpdateQueryService,GenOutbound.Standard.Service.Impl.QueryService.DocumentIndexUpdateQueryService>();
            container.RegisterType<IUICConnectorQueryService, UICConnectorQueryService>();

            //External Services
            container.RegisterType<CviewInterface, CviewInterfaceImpl>();
            container.RegisterType<WebPayInterface, WebPayInterfaceImpl>();
            container.RegisterType<ApProxyService, ApProxyServiceImpl>();
            container.RegisterType<AddressValidationInterface, AddressValidationInterfaceImpl>();
            // Each client-service contract here has exactly one proxy class mapped to it, so any
            // class that needs the CVIEW client gets whatever is mapped on this line, and swapping
            // proxies means changing only this mapping.
            container.RegisterType<CviewClientService, CelticProxyImpl>();
            // LocalPrintProxyImpl is abstract (local printing has no client of its own), so the
            // print jobs go to the ID print server client.
            container.RegisterType<PrintClientService, IDPrintProxyImpl>();
            // Also written with its full namespace, for the same reason as the qualified service
            // mappings above.
            container.RegisterType<PrintInterface, GenOutbound.Standard.ExternalServices.Print.Service.Impl.PrintInterfaceImpl>();
            container.RegisterType<SendFileInterfaceService, SendFileInterfaceImpl>();
            // MOVINDecoderInterfaceService is read once, while this method runs. Unlike the WebPay
            // choice below, changing the constant after RegisterComponents has returned does not
            // change which VIN decoder client the container builds.
            if (Constants.MOVINDecoderInterfaceService)
            {
                container.RegisterType<VINDecoderClientService, MOVintelligenceProxyImpl>();
            }
            else
            {
                // The else branch covers every case where the flag is false, so exactly one of the
                // two proxy classes is mapped and VINDecoderClientService always resolves to
                // something.
                container.RegisterType<VINDecoderClientService, VintelligenceProxyImpl>();
            }
            // The client type is chosen when WebPayClientService is first resolved, so the settings
            // the host publishes after configuring the container are the ones read. If one setting
            // is "MI" and the other is "LNPS", LNPS wins. If neither matches, resolving it or any
            // class that depends on it fails.
            container.RegisterFactory<WebPayClientService>(c =>
                StringUtil.equalsIgnoreCaseOr("LNPS", Constants.WebPayClientTypeForInternalUsers, Constants.WebPayClientTypeForExternalUsers)
                    ? c.Resolve<LNPSProxyImpl>()
                    : StringUtil.equalsIgnoreCaseOr("MI", Constants.WebPayClientTypeForInternalUsers, Constants.WebPayClientTypeForExternalUsers)
                        ? (WebPayClientService)c.Resolve<MIProxyImpl>()
                        : throw new System.InvalidOperationException("WebPayClientType is neither MI nor LNPS"));
            container.RegisterType<DMSInterface, DMSInterfaceImpl>();
            container.RegisterType<ELNENORFirstPaymentInterface, ELNENORFirstPaymentInterfaceImpl>();
            container.RegisterType<ReCaptchaInterface, ReCaptchServiceImpl>();
            container.RegisterType<VIDInspectionInterface, VIDInspectionServiceImpl>(); 
            container.RegisterType<WebPayInterface, WebPayInterfaceImpl>();
            // This line and the next three map contracts already registered in the Query Service
            // block. Unity keeps only the last unnamed mapping of a contract, so these later lines
            // decide what resolves return. An edit made only to the earlier lines would have no
            // effect for those contracts.
            container.RegisterType<IDocumentIndexUpdateQueryService, DocumentIndexUpdateQueryService>();
            container.RegisterType<IEntCustomerQueryService, EntCustomerQueryService>();
            container.RegisterType<IIRPQueryService, IRPQueryService>();
            container.RegisterType<IUICConnectorQueryService, UICConnectorQueryService>();
            container.RegisterType<IUICConnector, UICConnectorImpl>();
            container.RegisterType<VinDecoderInterface, VINDecoderInterfaceImpl>();
             container.RegisterType<ReportService, ReportQueryservice>();

             // The factory contract is an unnamed mapping, so a plain resolve or a constructor
             // parameter of that type receives MCECustomerRestProxyFactoryImpl.
             container.RegisterType<MCECustomerClientServiceFactory, MCECustomerRestProxyFactoryImpl>();
            // The two customer-client classes are named registrations, "REAL" here and "MOCK"
            // below. A resolve of MCECustomerClientService must pass one of those names to get
            // either class, and an unnamed resolve or constructor parameter of that contract
            // matches neither of them.
            container.RegisterType<MCECustomerClientService, MCECustomerRestProxyImpl>("REAL");
            container.RegisterType<MCECustomerClientService, MockMCECustomerInterfaceImpl>("MOCK");
            // The auth client and the two MCE interfaces below are unnamed, so unlike the customer
            // client they resolve without passing a name.
            container.RegisterType<MCEAuthClientService, MCEAuthRestProxyImpl>();
            container.RegisterType<MCEAuthInterface, MCEAuthInterfaceImpl>();
            container.RegisterType<MCECustomerInterface, MCECustomerInterfaceImpl>();

            // The three CMVS contracts are mapped independently, each to its own transient class,
            // so resolving one never builds the others unless its constructor asks for them.
            container.RegisterType<ICMVSPaymentService, CMVSPaymentServiceImpl>();
            container.RegisterType<ICMVSCustomerService, CMVSCustomerServiceImpl>();
            container.RegisterType<ICMVSUserService, CMVSUserServiceImpl>();

            // This is the VELLENO entry point. The parser contracts below are registered as
            // transients, so each resolve gets a fresh parser. Per-call parse state held in fields
            // is not shared between callers that resolve them separately.
            container.RegisterType<VELLENOService, VELLENOInterfaceImpl>();
            // OutputHandler is also transient, so each resolve or injection of it gets its own
            // instance rather than one shared across the VELLENO classes that ask for it.
            container.RegisterType<OutputHandler, OutputHandlerImpl>();
            container.RegisterType<VELLENOParserReg, VELLENOParserRegImpl>();
            container.RegisterType<VELLENOVehRegPltEnquiry, VELLENOVehRegPltEnquiryImpl>();
            container.RegisterType<VELLENOParserPermitReissueUpdate, VELLENOParserPermitReissueUpdateImpl>();
            container.RegisterType<VELLENOParserPlateAttachUpdate, VELLENOParserPlateAttachUpdateImpl>();
            container.RegisterType<VELLENOParserPlateAttachEnquiry, VELLENOParserPlateAttachEnquiryImpl>();
            container.RegisterType<VELLENOParserPlateRenewalUpdate, VELLENOParserPlateRenewalUpdateImpl>();
            container.RegisterType<VELLENOParserPlateRenewalInquiry, VELLENOParserPlateRenewalInquiryImpl>();
            container.RegisterType<VELLENOParserPlateStatusUpdate, VELLENOParserPlateStatusUpdateImpl>();
            container.RegisterType<VELLENOParserValTagReissueUpdate, VELLENOParserValTagReissueUpdateImpl>();
            container.RegisterType<VELLENOParserVehicleTransferUpdate, VELLENOParserVehicleTransferUpdateImpl>();
            container.RegisterType<VELLENOParserPlateVehicleTransferUpdate, VELLENOParserPlateVehicleTransferUpdateImpl>();
            container.RegisterType<VELLENOParserVehicleDataLicensingUpdate, VELLENOParserVehicleDataLicensingUpdateImpl>();
            container.RegisterType<VELLENOSalesTaxValidation, VELLENOSalesTaxValidationImpl>();

            // This second block of parsers follows the same transient rule as the first. A new
            // parser contract needs its own line here, because Unity cannot pick an implementation
            // for an interface that has no mapping, and resolving it would fail.
            container.RegisterType<VELLENOParserNameEnquiry, VELLENOParserNameEnquiryImpl>();
            container.RegisterType<VELLENOParserCreateCompanyUpdate, VELLENOParserCreateCompanyUpdateImpl>();
            container.RegisterType<VELLENOParserCreateIndividualUpdate, VELLENOParserCreateIndividualUpdateImpl>();
            container.RegisterType<VELLENOParserCvor, VELLENOParserCvorImpl>();
            container.RegisterType<VELLENOParserFleet, VELLENOParserFleetImpl>();
            container.RegisterType<VELLENOParserOrigRegUpdate, VELLENOParserOrigRegUpdateImpl>();
            container.RegisterType<VELLENOParserOrigRegEnquiry, VELLENOParserOrigRegEnquiryImpl>();
            container.RegisterType<VELLENOParserDenialEnquiry, VELLENOParserDenialEnquiryImpl>();
            container.RegisterType<VELLENOParserDenialUpdate, VELLENOParserDenialUpdateImpl>();
            container.RegisterType<VELLENOParserLogCardPayment, VELLENOParserLogCardPaymentImpl>();
            container.RegisterType<VELLENOParserBackOut, VELLENOParserBackOutImpl>();
            container.RegisterType<VELLENOParserPlateTransferUpdate, VELLENOParserPlateTransferUpdateImpl>();
            container.RegisterType<VELLENOParserVehilceStatusUpdate, VELLENOParserVehilceStatusUpdateImpl>();
            container.RegisterType<VELLENOParserEnquiryPlateVinbyDate, VELLENOParserEnquiryPlateVinbyDateImpl>();
            container.RegisterType<VELLENOParserVehicleHistoryEnquiry, VELLENOParserVehicleHistoryEnquiryImpl>();


        }
    }
}
