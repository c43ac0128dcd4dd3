/*
 * Wires the service layer into a Unity container. It first lets the outbound layer add its own
 * mappings, then maps each data-access interface to its class in the Sql namespace, then the
 * utility helpers, and finally the command and query service interfaces to their implementations.
 * Nothing is built here: Unity creates each object on first resolve and fills constructor
 * parameters through these same mappings, so a service whose constructor asks for a DAO or helper
 * interface gets the class mapped below. Most mappings are singletons shared by every caller for
 * the life of the container. A few use RegisterType and give a new instance per resolve, and where
 * one interface is mapped twice the later call is the one that stays.
 */
using GenDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao.Sql;
using GenOutbound.Standard.UICService;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using GenServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard
{
    /// <summary>
    /// Holds no state of its own; everything it sets up lives in the container passed to
    /// RegisterComponents.
    /// </summary>
    public static class UnityConfig
    {
        /// <summary>
        /// Only adds registrations to a container the caller owns and later resolves from; it
        /// returns nothing and resolves nothing. A later registration of the same interface and
        /// name replaces an earlier one. So anything the caller registers after this call overrides
        /// these mappings, and these override the outbound layer's mapping for any shared
        /// interface. Resolution is lazy, so the order of the blocks below does not matter for
        /// dependencies between them: a service can depend on a DAO registered above or below it.
        /// </summary>
        public static void RegisterComponents(IUnityContainer container)
        {
            // Runs before any mapping of this layer, so that for an interface both layers
            // register, the mapping made further down in this method is the one the container
            // keeps.
            GenOutbound.Standard.UnityConfig.RegisterComponents(container);

            #region Registering Dao
            // Each DAO interface gets a container-wide singleton. The first resolve creates the
            // Sql class, and every later resolve from any service or thread returns that same
            // object, so any field a DAO keeps is shared by all callers at once. Consumers ask
            // only for the interface, so changing the second type argument here changes the
            // implementation every service receives.
            container.RegisterSingleton<ActivityLogDao, ActivityLogDaoSql>();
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
            container.RegisterSingleton<CviewInqDao, CviewInqDaoSql>();
            container.RegisterSingleton<DashboardDao, DashboardDaoSql>();
            container.RegisterSingleton<EntInvoiceDao, EntInvoiceDaoSql>();
            container.RegisterSingleton<ExceptionLogsDao, ExceptionLogsDaoSql>();
            container.RegisterSingleton<FreeFromDao, FreeFromDaoSql>();
            container.RegisterSingleton<LedgerSummaryDao, LedgerSummaryDaoSql>();
            container.RegisterSingleton<LetterCdFieldDao, LetterCdFieldDaoSql>();
            container.RegisterSingleton<LetterFieldValueDao, LetterFieldValueDaoSql>();
            container.RegisterSingleton<LetterDao, LetterDaoSql>();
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
            container.RegisterSingleton<McsPermitRecapHeaderDao,  McsPermitRecapHeaderDaoSql>();
            container.RegisterSingleton<McsPmtOwnerAddrDao,  McsPmtOwnerAddrDaoSql>();
            container.RegisterSingleton<McsPmtSupFeeDao,  McsPmtSupFeeDaoSql>();
            container.RegisterSingleton<McsPmtVehSupDao, McsPmtVehSupDaoSql>();
            container.RegisterSingleton<McsRefundTransDao,  McsRefundTransDaoSql>();
            container.RegisterSingleton<McsReportNotificationDao,  McsReportNotificationDaoSql>();
            container.RegisterSingleton<McsSessionActivityDao,  McsSessionActivityDaoSql>();
            container.RegisterSingleton<McsSessionSerializeDao,  McsSessionSerializeDaoSql>();
            container.RegisterSingleton<MobileDao, MobileDaoSql>();
            container.RegisterSingleton<MvAppRoleDao,  MvAppRoleDaoSql>();
            container.RegisterSingleton<MvCartDao, MvCartDaoSql>();
            container.RegisterSingleton<MvCartInvPayDao,  MvCartInvPayDaoSql>();
            container.RegisterSingleton<MvCartSrvcFeeDao,  MvCartSrvcFeeDaoSql>();
            container.RegisterSingleton<MvCustCrEscrowDao, MvCustCrEscrowDaoSql>();
            container.RegisterSingleton<MvInvPayDao, MvInvPayDaoSql>();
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
            container.RegisterSingleton<MvUserWidgetDao,  MvUserWidgetDaoSql>();
            container.RegisterSingleton<MvWebPayDao, MvWebPayDaoSql>();
            container.RegisterSingleton<OnlineBatchProcessDao, OnlineBatchProcessDaoSql>();
            container.RegisterSingleton<PermitClientDao, PermitClientDaoSql>();
            container.RegisterSingleton<PermitDao, PermitDaoSql>();
            container.RegisterSingleton<PermitSuppDao, PermitSuppDaoSql>();
            container.RegisterSingleton<PostPaymentDao, PostPaymentDaoSql>();
            container.RegisterSingleton<PrismCensusDao, PrismCensusDaoSql>();
            container.RegisterSingleton<PwrOfAttorneyDao, PwrOfAttorneyDaoSql>();
            container.RegisterSingleton<ServiceTransDao, ServiceTransDaoSql>();
            container.RegisterSingleton<SessionNbrDao, SessionNbrDaoSql>();
            container.RegisterSingleton<TemplateFieldsDao, TemplateFieldsDaoSql>();
            container.RegisterSingleton<TransLogDao, TransLogDaoSql>();
            container.RegisterSingleton<UICMasterDao, UICMasterDaoSql>();
            container.RegisterSingleton<McsPmtVehSupDao, McsPmtVehSupDaoSql>();
            container.RegisterSingleton<McsBatchMailLogDao, McsBatchMailLogDaoSql>();
            container.RegisterSingleton<McsCommonPayDao, McsCommonPayDaoSql>();

            #endregion

            #region Registering Service Util
            // Registered without a lifetime, so each resolve of IServiceUtil builds a new
            // ServiceUtil. A singleton service that takes it in its constructor still keeps the
            // one instance it got when it was first built, so sharing ends up per consumer, not
            // per call.
            container.RegisterType<IServiceUtil, ServiceUtil>();
            // MvCustFinPay and McsIrDailyLedger command services take a SessionContext: a new, empty
            // one (left to itself Unity picks the copy constructor, which asks for itself).
            container.RegisterType<Utility.Standard.Util.SessionContext>(new Unity.Injection.InjectionConstructor());
            // UserQueryService asks for these by name: each name stands for the default registration.
            container.RegisterFactory<IUtilSettings>("UtilSettings", c => c.Resolve<IUtilSettings>());
            // Each of these factories runs on every resolve of its name and forwards to the
            // unnamed mapping, so the named key inherits that mapping's lifetime: a singleton
            // default yields the same object under both keys. The factory is keyed by name but
            // resolves the unnamed key, so it never calls itself. If the interface has no unnamed
            // mapping in the container at resolve time, the inner Resolve fails and the named
            // resolve fails with it.
            container.RegisterFactory<IAppUtil>("AppUtil", c => c.Resolve<IAppUtil>());
            container.RegisterFactory<ICacheManager>("CacheManager", c => c.Resolve<ICacheManager>());
            container.RegisterFactory<IUICConnector>("UICConnector", c => c.Resolve<IUICConnector>());
            #endregion

            #region Registering Command Services

            // The only command service in this block registered with RegisterType, so every
            // resolve of IActivityLogCommandService builds a new instance. A singleton that
            // depends on it still holds the single instance it received when it was constructed.
            container.RegisterType<IActivityLogCommandService, ActivityLogCommandService>();
            // Command services from here down are singletons. Each keeps its constructor-supplied
            // DAOs and helpers for the container's life and is used by all callers at the same
            // time, so a value one call stores in a field is visible to every other call.
            container.RegisterSingleton<IAddressCommandService, AddressCommandService>();
            container.RegisterSingleton<IAdminFeeCommandService, AdminFeeCommandService>();
            container.RegisterSingleton<IAlertCommandService, AlertCommandService>();
            container.RegisterSingleton<IApplicationCommandService, ApplicationCommandService>();
            container.RegisterSingleton<IAuditCommandService, AuditCommandService>();
            container.RegisterSingleton<ICartCommandService, CartCommandService>();
            container.RegisterSingleton<ICdAppCommandService, CdAppCommandService>();
            container.RegisterSingleton<ICdCountyCommandService, CdCountyCommandService>();
            container.RegisterSingleton<ICdFunctionCommandService, CdFunctionCommandService>();
            container.RegisterSingleton<ICdHighwayDistCommandService, CdHighwayDistCommandService>();
            container.RegisterSingleton<ICdJurCommandService, CdJurCommandService>();
            container.RegisterSingleton<ICdLocationCommandService, CdLocationCommandService>();
            container.RegisterSingleton<ICdPmtTypeCommandService, CdPmtTypeCommandService>();
            container.RegisterSingleton<ICdSrvcFeeTypeCommandService, CdSrvcFeeTypeCommandService>();
            container.RegisterSingleton<ICdTabCommandService, CdTabCommandService>();
            container.RegisterSingleton<ICdWeighLocationCommandService, CdWeighLocationCommandService>();
            container.RegisterSingleton<ICodeTableCommandService, CodeTableCommandService>();
            container.RegisterSingleton<ICommentCommandService, CommentCommandService>();
            // This singleton mapping does not last: a RegisterType for the same interface near the
            // end of the method replaces it, so ICorrespondenceCommandService resolves to a new
            // instance each time.
            container.RegisterSingleton<ICorrespondenceCommandService, CorrespondenceCommandService>();
            container.RegisterSingleton<ICustomerMergeCommandService, CustomerMergeCommandService>();
            container.RegisterSingleton<ICViewCommandService, CViewCommandService>();
            container.RegisterSingleton<ICviewInqCommandSevice, CviewInqCommandSevice>();
            container.RegisterSingleton<IDashboardCommandService, DashboardCommandService>();
            container.RegisterSingleton<IEntInvoiceCommandService, EntInvoiceCommandService>();
            container.RegisterSingleton<IDocumentCommandService, DocumentCommandService>();
            container.RegisterSingleton<IExceptionLogsCommandService, ExceptionLogsCommandService>();
            container.RegisterSingleton<IHolidayCommandService, HolidayCommandService>();
            container.RegisterSingleton<IMcsBondCommandService, McsBondCommandService>();
            container.RegisterSingleton<IMcsClientSupportCommandService, McsClientSupportCommandService>();
            container.RegisterSingleton<IMcsCloseAccountQueueCommandService, McsCloseAccountQueueCommandService>();
            container.RegisterSingleton<IMcsDenialFeeDetailCommandService, McsDenialFeeDetailCommandService>();
            container.RegisterSingleton<IMcsEventLogCommandService, McsEventLogCommandService>();
            container.RegisterSingleton<IMcsIfWebProcessingCommandService, McsIfWebProcessingCommandService>();
            container.RegisterSingleton<IMcsIfWebProcessingDocCommandService, McsIfWebProcessingDocCommandService>();
            container.RegisterSingleton<IMcsInventoryCommandService, McsInventoryCommandService>();
            container.RegisterSingleton<IMcsIrCorRegOwnerAddrCommandService, McsIrCorRegOwnerAddrCommandService>();
            // As a singleton, McsIrDailyLedgerCommandService is constructed once, so the fresh
            // SessionContext it receives is created on its first resolve and then shared by every
            // later use of this service.
            container.RegisterSingleton<IMcsIrDailyLedgerCommandService, McsIrDailyLedgerCommandService>();
            container.RegisterSingleton<IMcsIrPrismSuspVehCommandService, McsIrPrismSuspVehCommandService>();
            container.RegisterSingleton<IMcsIrRegOwnerAddrCommandService, McsIrRegOwnerAddrCommandService>();
            container.RegisterSingleton<IMcsIrRemanufacturedPlateCommandService, McsIrRemanufacturedPlateCommandService>();
            container.RegisterSingleton<IMcsIrSalestaxSmartCommandService, McsIrSalestaxSmartCommandService>();
            container.RegisterSingleton<IMcsIrVehCreditCommandService, McsIrVehCreditCommandService>();
            container.RegisterSingleton<IMcsIrWebProcessingCommandService, McsIrWebProcessingCommandService>();
            container.RegisterSingleton<IMcsPaymentPlanCommandService, McsPaymentPlanCommandService>();
            container.RegisterSingleton<IMcsSessionActivityCommandService, McsSessionActivityCommandService>();
            container.RegisterSingleton<IMcsSessionSerializeCommandService, McsSessionSerializeCommandService>();
            container.RegisterSingleton<IMiscellaneousFeeCommandService, MiscellaneousFeeCommandService>();
            container.RegisterSingleton<IMvCartSrvcFeeCommandService, MvCartSrvcFeeCommandService>();
            // Same effect as for the daily ledger service: being a singleton,
            // MvCustFinPayCommandService receives one new SessionContext on first resolve and
            // keeps it for the container's lifetime.
            container.RegisterSingleton<IMvCustFinPayCommandService, MvCustFinPayCommandService>();
            container.RegisterSingleton<IMvMblUserCommandService, MvMblUserCommandService>();
            container.RegisterSingleton<IMvRoleCommandService, MvRoleCommandService>();
            container.RegisterSingleton<IMvTransmittalFeesCommandService, MvTransmittalFeesCommandService>();
            container.RegisterSingleton<IMvUserCommandService, MvUserCommandService>();
            container.RegisterSingleton<IMvUserRoleCommandService, MvUserRoleCommandService>();
            container.RegisterSingleton<IMvUserSecurityCommandService, MvUserSecurityCommandService>();
            container.RegisterSingleton<IMvUserSessionCommandService, MvUserSessionCommandService>();
            container.RegisterSingleton<IMvWidgetCommandService, MvWidgetCommandService>();
            container.RegisterSingleton<IPermitCommandService, PermitCommandService>();
            container.RegisterSingleton<IPermitSupFeeCommandService, PermitSupFeeCommandService>();
            container.RegisterSingleton<IPermitSuppCommandService, PermitSuppCommandService>();
            container.RegisterSingleton<IPermitVehSupCommandService, PermitVehSupCommandService>();
            container.RegisterSingleton<IPrismCensusCommandService, PrismCensusCommandService>();
            container.RegisterSingleton<IPwrOfAttorneyCommandService, PwrOfAttorneyCommandService>();
            container.RegisterSingleton<ITransLogCommandService, TransLogCommandService>();
            container.RegisterSingleton<IUICMasterCommandService, UICMasterCommandService>();
            container.RegisterSingleton<IUserCommandService, UserCommandService>();
            container.RegisterSingleton<IMcsCommonPayCommandService, McsCommonPayCommandService>();
            #endregion

            #region Registering Query Services

            // Query services largely mirror the command list and follow the same singleton sharing
            // rules. The exceptions are the RegisterType calls at the end of this block, which
            // make those interfaces transient.
            container.RegisterSingleton<IActivityLogQueryService, ActivityLogQueryService>();
            container.RegisterSingleton<IAddressQueryService, AddressQueryService>();
            container.RegisterSingleton<IAdminFeeQueryService, AdminFeeQueryService>();
            container.RegisterSingleton<IAlertQueryService, AlertQueryService>();
            container.RegisterSingleton<IApplicationQueryService, ApplicationQueryService>();
            container.RegisterSingleton<IAuditQueryService, AuditQueryService>();
            container.RegisterSingleton<ICartQueryService, CartQueryService>();
            container.RegisterSingleton<ICdAppQueryService, CdAppQueryService>();
            container.RegisterSingleton<ICdCountyQueryService, CdCountyQueryService>();
            container.RegisterSingleton<ICdFunctionQueryService, CdFunctionQueryService>();
            container.RegisterSingleton<ICdHighwayDistQueryService, CdHighwayDistQueryService>();
            container.RegisterSingleton<ICdJurQueryService, CdJurQueryService>();
            container.RegisterSingleton<ICdLocationQueryService, CdLocationQueryService>();
            container.RegisterSingleton<ICdPmtTypeQueryService, CdPmtTypeQueryService>();
            container.RegisterSingleton<ICdSrvcFeeTypeQueryService, CdSrvcFeeTypeQueryService>();
            container.RegisterSingleton<ICdTabQueryService, CdTabQueryService>();
            container.RegisterSingleton<ICdWeighLocationQueryService, CdWeighLocationQueryService>();
            container.RegisterSingleton<ICodeTableQueryService, CodeTableQueryService>();
            container.RegisterSingleton<ICommentQueryService, CommentQueryService>();
            // Like its command counterpart, this singleton mapping is replaced by a RegisterType
            // for the same interface near the end of the method, so ICorrespondenceQueryService
            // ends up transient.
            container.RegisterSingleton<ICorrespondenceQueryService, CorrespondenceQueryService>();
            container.RegisterSingleton<ICustomerMergeQueryService, CustomerMergeQueryService>();
            container.RegisterSingleton<ICviewInqQuerySevice, CviewInqQuerySevice>();
            container.RegisterSingleton<ICViewQueryService, CViewQueryService>();
            container.RegisterSingleton<IDashboardQueryService, DashboardQueryService>();
            container.RegisterSingleton<IDocumentQueryService, DocumentQueryService>();
            container.RegisterSingleton<IEntInvoiceQueryService, EntInvoiceQueryService>();
            container.RegisterSingleton<IExceptionLogsQueryService, ExceptionLogsQueryService>();
            container.RegisterSingleton<IHolidayQueryService, HolidayQueryService>();
            container.RegisterSingleton<IMcsBondQueryService, McsBondQueryService>();
            container.RegisterSingleton<IMcsClientSupportQueryService, McsClientSupportQueryService>();
            container.RegisterSingleton<IMcsCloseAccountQueueQueryService, McsCloseAccountQueueQueryService>();
            container.RegisterSingleton<IMcsDenialFeeDetailQueryService, McsDenialFeeDetailQueryService>();
            container.RegisterSingleton<IMcsEventLogQueryService, McsEventLogQueryService>();
            container.RegisterSingleton<IMcsIfWebProcessingDocQueryService, McsIfWebProcessingDocQueryService>();
            container.RegisterSingleton<IMcsIfWebProcessingQueryService, McsIfWebProcessingQueryService>();
            container.RegisterSingleton<IMcsInventoryQueryService, McsInventoryQueryService>();
            container.RegisterSingleton<IMcsIrCorRegOwnerAddrQueryService, McsIrCorRegOwnerAddrQueryService>();
            container.RegisterSingleton<IMcsIrDailyLedgerQueryService, McsIrDailyLedgerQueryService>();
            container.RegisterSingleton<IMcsIrPrismSuspVehQueryService, McsIrPrismSuspVehQueryService>();
            container.RegisterSingleton<IMcsIrRegOwnerAddrQueryService, McsIrRegOwnerAddrQueryService>();
            container.RegisterSingleton<IMcsIrRemanufacturedPlateQueryService, McsIrRemanufacturedPlateQueryService>();
            container.RegisterSingleton<IMcsIrVehCreditQueryService, McsIrVehCreditQueryService>();
            container.RegisterSingleton<IMcsIrWebProcessingQueryService, McsIrWebProcessingQueryService>();
            container.RegisterSingleton<IMcsPaymentPlanQueryService, McsPaymentPlanQueryService>();
            container.RegisterSingleton<IMcsSessionActivityQueryService, McsSessionActivityQueryService>();
            container.RegisterSingleton<IMcsSessionSerializeQueryService, McsSessionSerializeQueryService>();
            container.RegisterSingleton<IMiscellaneousFeeQueryService, MiscellaneousFeeQueryService>();
            // Registered among the query services but with the same singleton lifetime as its
            // neighbours; its position in the list has no effect on how it resolves.
            container.RegisterSingleton<ICancelPaymentFeeCodeDistribution, CancelPaymentFeeCodeDistribution>();
            container.RegisterSingleton<IMvCartSrvcFeeQueryService, MvCartSrvcFeeQueryService>();
            container.RegisterSingleton<IMvCustFinPayQueryService, MvCustFinPayQueryService>();
            container.RegisterSingleton<IMvMblUserQueryService, MvMblUserQueryService>();
            container.RegisterSingleton<IMvRoleQueryService, MvRoleQueryService>();
            container.RegisterSingleton<IMvTransmittalFeesQueryService, MvTransmittalFeesQueryService>();
            container.RegisterSingleton<IMvUserQueryService, MvUserQueryService>();
            container.RegisterSingleton<IMvUserRoleQueryService, MvUserRoleQueryService>();
            container.RegisterSingleton<IMvUserSecurityQueryService, MvUserSecurityQueryService>();
            container.RegisterSingleton<IMvUserSessionQueryService, MvUserSessionQueryService>();
            container.RegisterSingleton<IMvWidgetQueryService, MvWidgetQueryService>();
            container.RegisterSingleton<IPermitQueryService, PermitQueryService>();
            container.RegisterSingleton<IPermitSupFeeQueryService, PermitSupFeeQueryService>();
            container.RegisterSingleton<IPermitSuppQueryService, PermitSuppQueryService>();
            container.RegisterSingleton<IPermitVehSupQueryService, PermitVehSupQueryService>();
            container.RegisterSingleton<IPrismCensusQueryService, PrismCensusQueryService>();
            container.RegisterSingleton<IPwrOfAttorneyQueryService, PwrOfAttorneyQueryService>();
            container.RegisterSingleton<ISessionQueryService, SessionQueryService>();
            container.RegisterSingleton<ITransLogQueryService, TransLogQueryService>();
            container.RegisterSingleton<IUICMasterQueryService, UICMasterQueryService>();
            // Transient: each resolve builds a new UserQueryService and fills its named parameters
            // through the four factories in the utility block, each of which forwards to the
            // default mapping of its interface.
            container.RegisterType<IUserQueryService, UserQueryService>();
            // Transient, while McsCommonPayCommandService in the command block is a singleton, so
            // the command and query sides of this pair have different lifetimes.
            container.RegisterType<IMcsCommonPayQueryService, McsCommonPayQueryService>();
            // Uses the same interface and no name, so it replaces the singleton mapping made in
            // the command block. Each resolve of ICorrespondenceCommandService now yields a new
            // CorrespondenceCommandService, and moving or deleting either line changes which
            // lifetime wins.
            container.RegisterType<ICorrespondenceCommandService, CorrespondenceCommandService>();
            // Replaces the earlier singleton mapping for ICorrespondenceQueryService in the same
            // way, so a new CorrespondenceQueryService is built on every resolve.
            container.RegisterType<ICorrespondenceQueryService, CorrespondenceQueryService>();

            
            #endregion

        }
    }
}
