/*
 * Holds fixed page and controller identifiers: one string constant and several enums, where each
 * member's name and zero-based position identify a page. The nested classes OO, Routing and
 * GeneralPublic each declare their own DisplayPage enum, and these are separate types from the
 * outer DisplayPage. The same member name can therefore carry a different number depending on
 * which enum it comes from: Login is 12 in OO.DisplayPage but 0 in the outer DisplayPage. No
 * member holds state, everything is reached through the type names, and no order of calls applies.
 */
namespace Utility.Standard.Util
{
    public partial class ControllerConstants
    {
        /// <summary>
        /// A const is copied into every assembly that compiles against it, so changing this text
        /// reaches those assemblies only after they are rebuilt. The text equals the name of
        /// DisplayPage.ProcessRequest, so DisplayPage.ProcessRequest.ToString() returns the same
        /// string. It does not equal PROCESS_REQUEST or PROCESSREQUEST under the default ordinal
        /// string comparison.
        /// </summary>
        public const string ProcessRequest = "ProcessRequest";
        /// <summary>
        /// The class carries only a constant and nested types, so an instance has nothing of its
        /// own. The empty body adds nothing beyond what any parameterless constructor does.
        /// </summary>
        public ControllerConstants()
        {
            
        }

        /// <summary>
        /// Its DisplayPage is a distinct type, ControllerConstants.OO.DisplayPage. Turning one of
        /// its values into an outer DisplayPage needs an explicit cast, and the cast keeps the
        /// number, not the name. For example, OO.DisplayPage.Login is 12, and cast to the outer
        /// enum it becomes IFTAHeader, which also sits at 12.
        /// </summary>
        public class OO
        {
            public OO()
            {

            }

            /// <summary>
            /// Members have int as the underlying type and are numbered from 0 in declaration
            /// order. Inserting a name anywhere but the end renumbers every later member, which
            /// changes what any stored or transmitted number refers to. Appending after the last
            /// member keeps all existing numbers.
            /// </summary>
            public enum DisplayPage
            {
                /// <summary>
                /// Default is the first member, so default(OO.DisplayPage) and an unassigned field
                /// of this type both read as Default. None, at 1, is an ordinary member with no
                /// special meaning.
                /// </summary>
                Default, None, PermitDefGeneral, PermitDefFeeLogic, PermitDefCondition, PermitHeader,
                /// <summary>
                /// MenuItem is 7 here but 2 in Routing.DisplayPage, so a number read back must be
                /// paired with the enum type it came from.
                /// </summary>
                PermitMenu, MenuItem, _Address, _CommentView, _CommentHistoryInquiry, GeneralPermitView,
                /// <summary>
                /// This enum has a member named DisplayPage, the same as the enum itself. From
                /// outside it is written OO.DisplayPage.DisplayPage, and its value is 13.
                /// </summary>
                Login, DisplayPage, DMSReceiver, Permit, Error, GeneralPage, GeneralPageView, LoadDimensionDetail, LoadDimensionView,
                SVCDetail, SVCDetailView, _AxleDetail, _AxleView, NewAccountSearchPage, UpdateAccountSearchPage, AccountDetailsPage, AccountViewPage,
                AccountInquirySearchPage, TransactionInquirySearchPage, PermitSearch, ResumeApplication, PermitApproval, PermitQueueDetail, ConditionsDetails,
                ConditionsView, Billing, WorkFlowDimensionConfiguration, LogicCheckConfiguration, ApplicationInquirySearchPage, ReportSearch, MonitoringWorkflowSearch, Reprint,
                TransactionsRevenue, ProductionRevenueSearch, TransactionSearchPage, BatchProcessSearchPage, BatchProcessInquirySearchPage, BatchProcessInquiryViewPage,
                DailyProductionRevenueSearch, BridgeFormula, DocumentSearch, DocumentDetails, DocumentDetailsView, LedgerReport, CancelPaymentSearch, PaymentDetailsView,
                CertificatesSearchPage, WebProcessingSubmit, WebProcessingPending, VehicleDrawing, PermitApprovalHist, AppSummary, BillingViewInq, RoutingDetailsView,
                SidebarMenu, UploadValidateCertificateDetail, UploadValidateCertificateView, VehicleSearch, VehicleDetails, VehicleView, VehicleInquiry, VehicleSelection,
                VerificationPage, VehicleSelectionTablePV, VehicleWeightAnalysis, HandWrittenPermitHome, HandwrittenPermitDetail, HandwrittenPermitDetailView, UnusedRoutes, AppCacheManifest, RefundReport, PermitSummaryReport, HandWrittenPermitReport,
                CViewValidationReport, HandCalcInput, HandCalcNew, PermitDefInquirySearchPage, PermitDefInquiry, WatermarkText, BridgeAnalysis, BridgeAnalysisView, AddBridge, InsuranceReport, BRRBridgeAnalysis, BRRBridgeAnalysisView, OODisplayPage,
                /// <summary>
                /// PROCESS_REQUEST here is a different member from the outer
                /// DisplayPage.PROCESS_REQUEST and from Routing's, with its own position in each
                /// enum. Matching them across enums works by name, through ToString and Enum.Parse,
                /// not by casting.
                /// </summary>
                PROCESS_REQUEST, LoadAndDimension, Verification, SVC, PermitQueue, PermitCondition, PERMIT_WIP_PROCESS, PERMIT_ACCOUNT
            }
        }
        /// <summary>
        /// Routing pages get their own DisplayPage enum, unrelated to the others except by shared
        /// spelling. Login is 0 both here and in the outer enum, but only because both lists happen
        /// to start with it.
        /// </summary>
        public class Routing
        {
            public Routing()
            {

            }

            /// <summary>
            /// Numbered from 0 in declaration order: Login is 0, MenuItem 2, DisplayPage 6 and
            /// Routing 7. default(Routing.DisplayPage) is Login.
            /// </summary>
            public enum DisplayPage
            {
                Login, CelticRouting, MenuItem, UnderConstruction, RoutingHeader, RouteDetail, DisplayPage, Routing, LoadRouteEnvelope, DeleteEnvelope,
                RestrictionManagement, RestrictionEnquiry, TemporaryRestrictionReport, ManualRouteDetail, ManualRouteView, CreateRouteEnvelope, CreateRouteEnvelopeView,
                /// <summary>
                /// None sits at 20 here and is not the default value of this type. An unset
                /// Routing.DisplayPage reads as Login, not None.
                /// </summary>
                EndRouteEnvelope, RouteEnvelopeInquiry, SidebarMenu, None, AppCacheManifest, ScaleBarDemo, RouteEnvelope, AutomatedRouteEnvelopeInquiry, RestrictionManagementNew,
                Error, WatermarkText, RestrictionManagementHistory, LoadTrip, RestrictionUpdate, RoutingChart, RouteUsages, RouteTrip, AutomatedTripInquiry, GISAdhocQuery,
                IconConfiguration, MapInquiryPage, MapDetailsPage, MapViewPage, MapSearchPage, BridgeDetailsPage, BridgeViewPage, BridgeSearchPage, BridgeInquiryPage, _RatePointPartialPage, 
                SegmentEnvelopeSearch, SegmentEnvelopeDetails, SegmentEnvelopeDetailsView, SegmentEnvelopeInquiry, RestrictionSearchPage, RestrictionDetailsPage, RestrictionViewPage, UpdateBridge,
                /// <summary>
                /// DASHBOARD, PROCESS_REQUEST and BridgeSearch come last and hold the highest
                /// numbers. Adding members after BridgeSearch leaves every existing number
                /// unchanged.
                /// </summary>
                DASHBOARD, PROCESS_REQUEST, BridgeSearch
            }
        }
        /// <summary>
        /// Page identifiers of the public (signed-out) pages.
        /// </summary>
        public class GeneralPublic
        {
            /// <summary>
            /// The only member is TimeOut at 0, which is also the default of this type. The outer
            /// DisplayPage has its own TimeOut at 29, and the two values are not interchangeable
            /// without a cast that changes the name.
            /// </summary>
            public enum DisplayPage
            {
                TimeOut
            }
        }
        /// <summary>
        /// Values run Login 0, General 1, Insurance 2, HouseMoverLicense 3, and
        /// default(Controllers) is Login. These names also appear in DisplayPage, but the two are
        /// separate types with no link between their numbers.
        /// </summary>
        public enum Controllers
        {
            Login, General, Insurance, HouseMoverLicense
        }
        /// <summary>
        /// The main page list, int-based and numbered from 0: Login 0, RegistrationCodeSearch 1,
        /// Default 2, TimeOut 29, None 33. Because Login comes first, it is also
        /// default(DisplayPage), so an unassigned field reads as Login rather than None or Default.
        /// </summary>
        public enum DisplayPage
        {
            Login, RegistrationCodeSearch, Default, EntMenu, EntMenuItem, IrpMenu, IrpMenuItem, IftaMenu, IftaMenuItem, _CommentView, _Address,
            /// <summary>
            /// WIP here (17) and Wip near the end of the list differ only in letter case.
            /// Enum.Parse without its ignore-case option returns just the member whose spelling
            /// matches exactly.
            /// </summary>
            IRPHeader, IFTAHeader, FleetSearch, FleetUpdateSearch, FleetDetails, FleetView, WIP, GeneralIRPView, Customer, CustomerSearch,
            CustomerBindName, CustomerSearchGratis, CustomerInquiry, EntHeader, CustomerDetails, CustomerView, CustomerUpdateSearch, 
            /// <summary>
            /// TimeOut at 29 and None at 33 are ordinary members. Neither has meaning to the
            /// runtime, and None is not the default value.
            /// </summary>
            supplementSearch, TimeOut, MileageDetails, tabClick, _CommentHistoryInquiry, None, WeightGroupSelection, WeightGroupDetails, VehicleDetails, VehicleDetailsView,
            VehicleSelection, VehicleEmission, WeightGroupDetailsConfirm, SelfRegistrationSearch, SelfRegistrationDetails, SelfRegistrationDetailsView,
            /// <summary>
            /// Billing here and BILLING further down differ only in case, so they are separate
            /// members with separate numbers. Code that compares names without regard to case would
            /// see them as one.
            /// </summary>
            SelfRegistrationQueue, SelfRegistrationQueueSearch, AccountSearch, AccountDetail, Billing, ErrorCorrBilling, EscrowDeposit, EscrowDepositView, EscrowToRefund,
            EscrowToRefundView, EscrowInquiry, EscrowInquiryView, EscrowInquiryHistoryView, _OverrideAuthenticatorPV, _OverrideAuthenticatorPVView, AccountView,
            WeightGroupInquiry, InitPayment, InitPaymentView, FleetInquiry, AccountInquiry, InitPaymentConfirm, WeightGroupSupplementBaseInquiry, UpdateAccountSearch,
            /// <summary>
            /// cartPayment is one of five spellings in this enum, alongside CartPayment,
            /// Cart_Payment, Cart_payment and CART_PAYMENT. Each is its own member at its own
            /// position.
            /// </summary>
            EntBatchProcesses, HandCalcInput, HandCalcNew, BusinessDay, VehicleInquiry, RenewalSelection, BusinessDayView, cartPayment, BusinessDaySearch, CartPaymentView,
            /// <summary>
            /// The member named DisplayPage shares the enum's name. From outside the class it is
            /// written ControllerConstants.DisplayPage.DisplayPage.
            /// </summary>
            VehicleView, BatchProcessInquiry, MileageInquiry, MileageView, DisplayPage, MileageInquiryView, _ReportingServicePV, _AuthorizedRepresentativePV, BatchProcessView, ReprintInvoice,
            VehicleTransactionInquiry, InitializeCashDrawer, InitializeCashDrawerView, CashDrawerHold, CashDrawerMaintenance, CashDrawerMaintenanceView, PaymentCollection, PaymentCollectionView,
            CashDrawerHoldView, VinCorrectionSuppSearch, VinCorrectionVehSelection, ReprintCabcard, FactoryPriceInquiry, SupplementInquiry, CommentInquiry, CreateEmailTemplate,
            VehicleMaintenance, JurisdictionFeeInquiry, VinCorrectionVehDetails, EditEmailTemplate, IRPBatchProcess, FeesScheduleInquirySearch, FeesScheduleDetails, ReprintShipping, TransactionLogInquiry,
            TransactionLogInquiryView, TransactionLogInquiryModalView, CreateRole, CreateRoleView, EditRoleSearch, DeleteVehicle, ReprintTA, VinCorrectionVehDetailsView, VinCorrectionVehSelectionView,
            DeleteVehicleView, SupplementInquiryView, CommentInquiryView, CancelPayment, PaymentInquiry, AdHoc, AdministrativeFees, AdministrativeFeesView,
            TVRCode, TVRCodeView, AlertNotification, AlertNotificationView, JurisdictionUpdate, JurisdictionUpdateview, CashDrawerTransReport, TransactionInquiry, CancelPaymentSearch, ReprintPaymentReceipt, 
            RefundApproval, RefundApprovalView, RefundInquiry, SenderRecipientManagement, DeletedVehicleList, CancelDeletedVehicle, ReplaceTag, CreateUser, CreateUserView, CreateSecondaryUser, 
            CreateSecondaryUserView, SenderRecipientManagementView, CashDrawerViewVehicleDetail, ClientSelect, ReconcileCashDrawerSearch, CreateEmailTemplateView, ReplaceTagCancelVehicle, 
            /// <summary>
            /// _SubmitUpload and the later _submitUpload differ only in case and are two members
            /// with different values.
            /// </summary>
            ReconcileCashDrawer, AuditSampling, ReconcileCashDrawerView, WebProcessingSubmit, WebSubmitNew, _SubmitUpload, VehicleRenewalEntry, UpdateUser, UpdateSecondaryUser, Inventory,
            InventoryView, ResetPassword, CashDrawerInquiry, VerifyPrerequisitesView, ApplicationLogs, AuditDownload, ErrorCorrectionSearch, WebProcessingPending, CashDrawerInquiryView,
            SupplementDocumentsSearch, SupplementDocumentsDetails, Location, LocationView, LocationSearch, StatusInquiry, InventoryInquiry, ReconcileInquiryView, ErrorCorrDoDistance, ErrorCorrDoDistanceView, 
            JurisdictionInquiry, VersionInfo, AuditApprVehList, LedgerReport, AuditApportionedVehListing, BatchBillingBatchCredential, USDOTVehicleInquiry, DepositCashDrawer, DepositCashDrawerView, FToFVehicleSelection, 
            VehicleCabCardFailInquiry, CriteriaSelection, AdminReportSearch, TAInquiry, TAInquiryView, YearEndVehicleSearch, AdjustDepositCashDrawer, ViewTransmittalReport, ForgotPassword, FrenchSupport, EnglishSupport,
            DocumentTrackingSearch, DocumentTracking, DocumentSearch, DocumentDetails, DocumentDetailsView, ErrorCorrVehicle, ErrorCorrVehicleView, ErrorCorrVehSearch, ErrorCorrVehSelection, CredentialAssignment, AuditProcessSearch,
            AuditProcessSearchView, AuditProcessMileageEntry, AuditProcessMileageView, AuditUpload, AuditSelection, AuditProcess, AuditGenerateDetailFile, GenerateAddressLabel, MileageList, Error, AuditTracking, AuditSelectionWIP,
            AuditFeeAdjustment, AuditFeeAdjustmentView, AdminReport, ServiceProviderAccountReport, Screenshots, ExceptionViewer, BatchBillingBatchCredentialView, VehicleStatus, ErrorCorrInitPayment, ErrorCorrInitPaymentConfirm,
            IRP, IFTA, ENT, ELNENORFirst, CMVS, FUELTAX, PostPaymentSearch, AavtManagement, DMSReceiver, AavtManagementView, AccountPaidReport, CancelReinstatementSearch, CancelReinstatementDetails, ErrorCorrVehicleInquiry, ErrorCorrVehicleInquiryView, CreditCardPayment,
            GratisWorkQueue, GratisWorkQueueDetails, AuditLetterSearch, UnauthorizedPage, ReprintDepositStatement, CartDetailInquiry, UpdateSuppEffctDate, GeneralIFTAView, _PwrOfAttorneyView, Permit, PermitView, TaxEntrySearchPage, TaxEntryPage, TaxEntryView, TaxReturnInitPayment, TaxReturnInitPaymentView, AddDecalsDetail, AddDecalsView, AddDecalsSearch,
            TaxReturnWipSearch, TaxReturnInquiry, AuditTaxEntrySearchPage, AuditTaxEntryPage, AuditTaxReturnPaymentSearch, TaxReturnInquiryView, TaxReturnPaymentSearch, AuditTaxEntryView, AuditTaxReturnWipSearch, CancelSupplement, AuditTaxReturnInquiry, AuditTaxReturnInquiryView, AuditDownloadSearch, 
            ReprintSearchPage, ReprintAuditInvoice, ReprintTaxReturn, ReprintTempPermit, ReprintRenewalNotice, ReprintIfQuarterlyTaxReturn, ReprintRevocationLetters, TaxRatesLoad, TaxRatesUpdate, TaxRateInquiry, OnlineBatchProcesses, InterestRateLoad, InterestRateInquiry,
            /// <summary>
            /// SidebarMenu here and SideBarMenu further down differ only in the case of one letter.
            /// Each parses only from its own exact spelling.
            /// </summary>
            AuditGallonSameReport, IftaCoverSheet, MPGReport, SuspensionProcess, FleetVehicle, AVDChartInquiry, ChangeLocation, _VinDecoderMultiResponsePV, UserDashboard, Customer360View,SidebarMenu, PrismSuspensionSearch, PrismSuspInfoEnclosure, PrismSuspInfoEnclosureView,
            ReprintSuspension, PermitSearch, PermitDetails, PermitEditSearch, PermitBulkRenewalSearch, BulkRenewalPermitDetails, BulkRenewalPermitView, InventoryReport, InventoryCount, InventoryReportSearch, DailyUsage, ReinstatementBillingView, AuditPermitReport, TaxReturnUploadEntryPage, TaxReturnUploadWipSearch, 
            BondSearch, BondDetails, BondView, BondInquiry, UpdateBondSearch, BondReportSearch, PermitWIP, PermitReprintSearch, PermitInquiry, CancelPermitPayment, BondDeposit , BondDepositView, IrpPrePayment, IrpPrePaymentView, Ifta_Irp_Invoice, CloseAccountQueueSearch, DepositSearch, PermitIssueLocation,
            PermitIssueLocationConfirm, PermitIssueLocationMain, UserReports, UnderDevelopment, FeeCodeDistribution, ReprintDeleteVehicle, WebSummary, DeleteVehicleGVWInquiry, InstallmentPaymentSearch, InstallmentPayment, InstallmentPaymentConfirm, IntrastateAuditProcessing, IntrastateAuditProcessingView, MiscellaneousFeeReport, CancelPmtFeeCodeDistribution, DataDefectManagementSearch,
            BankDepositControlReport, CCPaymentReport, LocationDetail, UpdateLocationSearch, LocationInquiry, EscrowReports, SelectFuelTaxDetail, FuelSalesDetail, FuelSalesDetailView, FuelTaxCalculation, FuelLicense, FuelTaxCalculationView, FtReprintQuarterlyTaxReturn, CarrierSearch, CarrierSearchView, CensusSearch, CensusSearchView, AddCensus, VehicleSearch, VehicleSearchView,
            /// <summary>
            /// WatermarkText and the later watermarkText are separate members. ToString returns
            /// whichever spelling the value belongs to.
            /// </summary>
            AppCacheManifest, PAYSuccess, PAYDuplicate, PAYCanceled, PAYFailure, PostBack, FISPAYSuccess, FISPAYCanceled, FISPostBack, WebUserPayment, _manifest, Customer_Merge, CustomerMerge_confirm, WatermarkText, Disclaimer, RegistrationForm, CountyDistributionReport, 
            PushCashDrawerToParent, Announcement, AnnouncementView, AnnouncementSearch, UserSession, IISError, MiscellaneousFeeSearch, MiscellaneousFeeDetail, MiscellaneousFeeDetailView, MiscellaneousFeeInquiry, MiscellaneousFeeInquirySearch, MiscWIP, 
            ReprintMiscFee, MiscellaneousInquiryView, _CommentMiscellaneous, HandWrittenPermitReport, CHDataLoadSearch, CHDataLoadView, CHDataLoadDetails, CHDataLoadDetailView, CHDataUpdateDetails, CHDataUpdateDetailView, PermitReprintRenewalNotice, General, ManageAudit, ManageAuditDetails, AuditReport, AuditSearch, PreliminaryAudit,
            InternalControl, FieldWork, PostFieldWork, SupervisorReview, PostApproval, Reports, DeliveryAndCompletion, TravelTime, TravelInquirySearch, AuditApproval, ComingSoon, AuditNotification, RecordReview, Summary, Questionnaire, Survey, WebAuditSearch, HearingAuditSearch, AuditDocumentsCollection, HearingDocumentsCollection,
            AuditRequestReconsideration, AuditRequestPenaltyWaiver, AuditRequestHearing, IRPPageHeaderSupplement, IFTAPageHeaderSupplement, IFTAPageHeaderTaxReturn, OPASearch, OPADetails, OPAView, OPAInquiryView, TransferAuthoritySelection, LicenseSelection, HeaderRightMenu, NoneForOPA, 
            License, InsuranceSearch, InsuranceDetails, InsuranceView, HousemoverDetails, HousemoverView, RenewalNotice, LicBatchProcesses, HousemoverInquiry, HousemoverInquiryView, AuthorizationDocument, OPAInquiry, InsuranceInquiry, NextDayCancelPaymentSearch,
            UpdateOPASearch, AddressSuggestion, PrePaidDeposit, CredentialAssignmentView, ReprintMv1Mv2, ReprintVehiclePermit, ReprintVehiclePermitView, FooterView, WebProcessingDashboard, CancelCreditCardPayment,
            /// <summary>
            /// Every member up to _submitUpload keeps its number only while nothing is inserted
            /// above it. The block after the comment below continues the same numbering rather than
            /// starting again.
            /// </summary>
            EditReportTemplate, ReviewReportTemplate, CreateReportTemplate, TemplateSearch, FreeFormEntryLetter, ViewLetters, NotificationDetails, Image, CancelCreditCardPaymentView, ContactInformation, _submitUpload,
            // Pages named by the controllers, views and route values that use this enum.
            _160WebPendingAssignmentList, _1712WebPendingSubmittedList, _567CredentialAssignment, _AdminFleetReport, _UserRealtimeActivityReport, ACCESSDENIED, ACCOUNT, ACCOUNT_DETAIL,
            ACCOUNT_DETAIL_READ, ACCOUNT_TREE, AccountCCPaymentReportSearch, AccountHistoryInquiry, AccountInquiryDetail, ACCT_INQUIRY_LOAD, ACCT_RESULT, ACCT_RESULT_PAGINATION,
            ACCT_RESULT_SORT, ACCT_RESULT_SORTPAGI, ACCT_SHIPPING, ACCT_SHIPPING_INIT, ACCT_SHIPPING_UPDATE, Action_Close_Fleet_MVC, ADD_ROLE_LOAD, ADD_ROLE_SAVE, ADD_VEH_EXEMPT, ADD_VEHICLE,
            ADD_VEHICLE_CONFIRM, AddedJuris, AdditionalInquiries, AddressPV, AddressSuggesstion, AddressSuggestionDlg, addressSuggestionView, AddWeightGroup, ADJUST_DISCARD_DPST_LOAD, ADMIN,
            Admin, ADMIN_REPORT_SEARCH, ADMIN_REPORT_SEARCH_PAGE, ADMIN_REPORTS, ADMIN_REPORTS_SEARCH, adminCountyDistributionReport, AdminDailyRecieptReportView, AdminEntMenu, AdminMenu,
            AdminPrismSuspensionSearch, ADMINREPORT, AdminReports, AdminReportsEscrowActivityReport, AgencyAdminSysPara, AGING_REPORT, ALERTS, AMEND_VEHICLE, AMEND_WEIGHT_GROUP, AmendInquiry,
            AmendOrExtentAcc, ANNOUNCEMENT_INQUIRY, APP_TABS_VIEW, APPL_LOAD, APPLICATION_SESSION_EXISTS_PAGE, ApplicationLog, ApplicationMenuDisplay, APPLY_BILLING, AR_74, ArchiveTransData,
            ArtpMenu, AT_AUDIT_TAXPAYER, AT_AUDIT_TRUCK_SUBMIT_DOCS, AT_HEARING, AT_PENALTY, AT_QUESTIONNAIRE, AT_RECONSIDERATION_SUPERVISOR_ASSESS, Audit, AUDIT_ADJUSTMENT,
            AUDIT_FEE_ADJUSTMENT, AUDIT_FEE_ADJUSTMENT_VIEW, AUDIT_GEN_DETAIL_FILE, AUDIT_MONITOR, AUDIT_PROCESS, AUDIT_RESULT, AUDIT_SAMPLING, AUDIT_SELECTION, AUDIT_SUBMIT_FEE_ADJ,
            AUDIT_TRACKING, AUDIT_TRACKING_WIP, AUDIT_WIP, AUDITTRACKINGDASHBOARD, AuditWIP, BackOutSuccess, BACKUP_RESTORE, BadRequest404, BaseMaster, BasicRegistrationPage, BatchBillingView,
            BatchProcess, BILLING, BILLING_DETAIL, BILLING_ERRORCORRECTION, BillingErrorCorrection, BillingPageHeader, BillingProcessPayment, BillingRenewal, BondMgmt, BtmMenu,
            BULKRENEWALPERMITDETAILS, BULKRENEWALPERMITVIEW, BusinessDay_Search, CabCardFailInquiry, Calendar, CANCEL_PAYMENT_SEARCH, CANCEL_RECEIPTS_INQUIRY_LOAD, CancelFleetReinstatement,
            /// <summary>
            /// CANCELPAYMENT and cancelPayment differ only in case, and CancelPayment earlier in
            /// the list is a third member with its own number.
            /// </summary>
            CANCELPAYMENT, cancelPayment, CancelPaymentDisplay, CancelPaymentFeecodeDistributionReport, CancelPosPaidPayment, CancelPosPaidPaymentView, CancelReinstatementInquiry,
            CanStatusView, CaravanReset, CARRIER_SEARCH, CARRIERSEARCH_VIEW, CART_PAYMENT, Cart_Payment, Cart_payment, Cart_Payment_View, CartCompletion, CartPayment, CARTPAYMENT_SELECTION,
            CartReview, CASH_DR_ROLLS_INITIALIZE, CASH_DR_ROLLS_INITIALIZE_LOAD, CASH_DR_ROLLS_PAYMENT, CASH_DRAWER_DEPOSIT_LOAD, CASH_DRAWER_HOLD_LOAD, CASH_DRAWER_INITIALIZE,
            CASH_DRAWER_INITIALIZE_LOAD, CASH_DRAWER_MAINTAIN_LOAD, CASH_DRAWER_TRANS_INQ, CASH_DRAWER_TRANS_INQ_LOAD, CASH_REG_CASH_DRAWERS_LOAD, CASH_REG_INQ, CASH_REG_INQ_LOAD,
            CashDrawerDeposit, CashDrawerDepositView, CashDrawerInitialization, CashDrawerInitializationView, CashDrawerTransInquiry, CashDrawerTransReportDisplay, CENSUS_ADD, CENSUS_SEARCH,
            CENSUS_VIEW, CEWEIGHT_CALCULATE, CHDataLoadIndex, CHDataLoadPage, CHDataLoadSearchPage, CLONE_TEMPLATE, Combined_Page, Comment, COMMENT_INQ_LOAD, CommentHistory,
            CommentHistoryInquiry, CommentInquirySearch, Comments, CommentsAndHistory, CONFIRM, Confirmation, ConfirmUserPage, ContactInfo, CONTINUE_FROM_FLEET, ConvictionViewNoPopUp,
            ConvictionViewPopUp, COPY_REG, COR_VEH_SELECT_FROM_FLEET, CORR_VEH_SUPP_MENU, CORR_WEIGHT_GR_DETAILS, CORRECT_VEH_SUPP, CorrectionsConfirmation, CREATE, CREATE_ANNOUNCEMENT,
            CREATE_INDIVIDUAL_LOAD, CREATE_IRP_USER_LOAD, CREATE_TEMPLATE_VIEW, CreateMobileUser, CreateUserPage, CreateUserScreen, Credential, CREDENTIAL_ASSIGNMENT,
            CREDENTIAL_ASSIGNMENT_CONTROLLERCONST, CREDENTIAL_ASSIGNMENTVIEW_CONTROLLERCONST, Credential_PopUp, CREDENTIALSASSIGNMENT, CreditCardReport, CRITERIA_SELECTION, CSHL_CART,
            CSHR_CART_PAYMENT, CTC, CUST_DASHBOARD_LOAD, CUSTOMER_360, CUSTOMER_INFORMATION, CUSTOMER_MERGE, CUSTOMER_MERGE_CONFIRM, CUSTOMER_MERGE_LOAD, CUSTOMER_NAME_SEARCH, CustomerDetail,
            CustomerEIN, CustomerGratis, CustomerHistoryDetails, CustomerHistoryInquiry, CustomerNewUpdate, CustomerProfileDetails, CustomerSearchCriteria, CustomerSearchWithoutTIN_USDOT,
            /// <summary>
            /// DASHBOARD and Dashboard are two members here, and Routing.DisplayPage has its own
            /// DASHBOARD. A name alone does not say which enum or which number is meant.
            /// </summary>
            CustomerWithoutTIN_USDOT, DASHBOARD, Dashboard, DASHBOARD_EXT_USER_MVC, DASHBOARD_INT_USER_MVC, DashBoardTab, DATA_DEFECT_MANAGEMENT, DataDefectManagement, DCE, DEFAULT,
            DEL_VEH_EXEMPT, DELETE_ERROR_CORRECTION_FULL_DETAIL, DELETE_VEH_GVW, DELETE_VEHICLE, DELETE_VEHICLE_GVW, DELETE_VEHICLE_VIEW, DELETED_VEHICLE_CANCEL, DELETED_VEHICLE_LIST,
            DeletedVehiclesScreen, detail, DISCLAIMER_MVC, DISPLAY_COUP_PAY_RECEIPT_DATE, DISPLAY_COUPON_PAYMENT, DISPLAY_DELETED_VEHICLE_LIST, DISPLAY_KEY_LOOKUP, DISPLAY_PAGE,
            /// <summary>
            /// DisplayPage147 through DisplayPage350 carry digits in their names only. Their values
            /// come from their position in this list, not from those digits.
            /// </summary>
            DISPLAY_PAGE_ADMIN_VEHICLE_STATUS_REPORT, DISPLAY_VEHICLE_MASS_UPDATE, Displayed_AavtManagement, Displayed_AavtManagementView, DisplayPage147, DisplayPage148, DisplayPage149,
            DisplayPage150, DisplayPage164, DisplayPage165, DisplayPage168, DisplayPage204, DisplayPage307, DisplayPage350, displaySupplementAccountSummary, displaySupplementFleetSummary,
            displaySupplementSearch, DISTANCE, DISTANCE_INQUIRY, DISTANCE_INQUIRY_LOAD, DistanceInquiry, DMS, DO_VEH_UN_DO_VEH_LOAD, DOCUMENT_UPDATE_LIST_LOAD, DOCUMENT_UPDATE_LIST_SAVE,
            DRIVER_NAME, DriverSafetyCheckPage, e_AuditLetterSearch, ECEntityView, Edit_Fleet_Vehicle, EDIT_ROLE_LOAD, eERRORCORRVEHDETAILS, eERRORCORRVEHDETAILSVIEW, eERRORCORRVEHICLEDETAILS,
            EMAILCREATETEMP_LOAD, EMAILCREATETEMP_SANDBOX, EMAILCREATETEMPLATE, EMAILEDITTEMP, EMAILSEARCHTEMPLATE, EMAILTEMP_LOADEDITTEMP, EMAILTEMP_SENDRECIPIANT, EMAILVIEWTEMP, EMPTY,
            /// <summary>
            /// ENQUIRY and Enquiry differ only in case, as do FLEET and Fleet, HEADER and Header,
            /// HOME and Home, and Inquiry and inquiry below.
            /// </summary>
            ENGLISH, ENQUIRY, Enquiry, ENT_BATCH_INITIALIZE, EnterCustomerPhase1, Enterprise, EnterpriseHomePage, EntHeaderSubmit, EntHeaderSubmitTest, EntIfta, EntRefundCaseType,
            EntSelectRefund, EOD, EOSearch, ePROPERTIES, ePROPERTIES_EOD, EPVR, ERROR_CORR_EDIT_VEHICLE_SEARCH_RESULTS, ERROR_CORR_VEH_SEARCH, ERROR_CORR_VEHICLE_INQUIRY,
            ERROR_CORR_VEHICLE_SEARCH, ERROR_CORRECTION, ERROR_CORRECTION_INQUIRY, ERROR_CORRECTION_VEHICLE, Error_Correction_Vehicle_Add, ERROR_CORRECTION_VEHICLE_INQ_VIEW,
            ERROR_CORRECTION_VEHICLE_SEARCH, ERROR_CORRECTION_VEHICLE_SELECT, Error_Correction_Vehicle_Select, ERROR_CORRECTION_VEHICLE_VIEW, ERRORCORR_VEHICLE, ERRORCORR_VEHICLE_TAB,
            ERRORCORRECTION, ErrorCorrectionBilling, ErrorCorrectionInquiry, ERRORCORRECTIONSEARCH, ERRORCORRECTIONSEARCHGRID, ErrorCorrectionSummary, ErrorCorrMileageDetail,
            ErrorCorrMileageDetails, ErrorCorrMileageView, ERRORCORRVEHICLEINQUIRY, ERRORCORRVEHICLESEARCHRESULTS, ErrorFound, ErrorMessage2, ErrorPage, Escrow, ESCROW_DEPOSIT,
            ESCROW_DEPOSIT_SUBMIT, ESCROW_TO_REFUND_LOAD, ESCROW_TO_REFUND_SUBMIT, EscrowRefund, EscrowRefundView, EscrowView, eVEHICLEDETAILS, eVEHICLEDETAILSVEIW, EXCEPTION_VIEWER,
            ExceptionReport, ExFleetAddVeh, EXPRESS_RENEW_CHANGED_VEHICLE_LIST, EXPRESS_WEIGHT_GROUPLIST, FACTORY_PRICE_INQ_LOAD, FCP, FEE_ADJUSTMENT, FeeCodeDistributionGrid,
            FeeCodesDistributionAR2724Dispersement, FEES_SCHEDULE_DETAIL, FEES_SCHEDULE_INQ_LOAD, FEES_SCHEDULE_INQUIRY, FeesSchedule, FeesSummary, FileReportDownload, FISWebPaymentFail,
            FISWebPaymentSuccess, FISWebPaymentSuccessPost, FLEET, Fleet, FLEET_CHANGE, FLEET_CORR_FLEET_DETAILS, FLEET_CREATE, FLEET_DETAILS_FOR_AMEND, FLEET_FEE, FLEET_RESULT,
            FLEET_RESULT_LOAD, FLEET_REVIEW_PAGE, FLEET_SEARCH, FLEET_SEARCH_LOAD, FLEET_SUMMARY_PAGE, FLEET_TO_FLEET_VEHICLE_SELECTION, FLEET_UPDATE, FLEET_VEHICLE,
            FLEET_VEHICLE_SELECT_FOR_AMENDMENT, FleetApply, FleetEdit, FleetForm, FleetHistoryInquiry, FleetMaintenance, FleetMasterInquiry, FleetUnitSpecialApplications, FLT_SHIPPING_INIT,
            Footer, FooterRight, ForceChangePassword, FORGET_PASSWORD, FORM_GENERATION_OPTION, FORWARD_MILEAGE, FORWARD_PAYMENT, FORWARD_VEHICLE_ADD, FORWARD_WEIGHTGROUP, FraudAlert,
            FREE_ENTRY_LETTER_LOAD, FreeEntryTemplate, FreeFormEntryLetterPage, FRENCH, frmVehicleInquiry, FTOF_EDITFEE, FTOF_VEHSELECTION, FUELTAXDASHBOARD, FunctionMenu,
            GEN_ADDRESS_LBL_FROM_PLT, GEN_PROCESS_AUTHENTICATION, GEN_REPORT, gencnfm, GENERAL_IRP_VIEW, GENERAL_MAIN, GENERAL_PUBLIC_ERROR_PAGE, GENERAL_PUBLIC_WATERMARK_PAGE,
            GENERALDashboard, GeneralLedgerSummaryUpdate, GeneralSearch, GENERATE_PRINTABLE_QR_CODE, GenHandwrittenPermitReport, GenPermitInquiryCoreRe, Going_to_UrlSafetyView, GoToLogin,
            GraphicalSearch, GraphicalSearchMap, GRATISWORKQUEUE, HandCalCInput, HandCalculation, HANDLE_ENT_MENU_ITEM, HANDLE_ERROR_CORR_VEHICLE_INQUIRY_VIEW, HANDLE_MENU_ENT,
            HANDLE_PAGE_HEADER, HandleIRPMenu, HANDWRITTENPERMITREPORT, HAZARDOUS_INQUIRY, HEADER, Header, HeaderRight, HistAccountInquiry, History_Vehicle, Hold_MaintainCashDrawer,
            Hold_MaintainCashDrawerPopUp, Hold_MaintainCashDrawerView, Hold_MaintainCashDrawerViewPopUp, HOME, Home, HomePage, HOMEPOPUP, IFTA_AUDIT_WIP, IFTA_TAX_WIP, IFTA_WIP, IFTADashboard,
            IFTAFileAmend, IFTAInvoice, IftaIrpInvoice, IFTAReprint, IFTAReprintTaxReturn, IFTATaxReturn, IG12_REPRINTMV1MV2, IMPORT_EXPORT_DATA_VIEW, Index, index_view, INITIATE_BATCH_TEST,
            Initpayment, INPUTPAGE, InqBatchProcess, Inquiry, inquiry, INQUIRY_SUPP_ERROR_CORRECTION, INQUIRY_SUPP_ERROR_CORRECTION_LOAD, INSTALLMENT_INIT, INSTALLMENT_PAY, Installment_Search,
            Intrastate_Audit_Processing, intrastateAuditBilling, intrastateAuditProcessing, intrastateAuditProcessingView, INVALID_PAGE, InvalidRequest, INVENTORY_INQUIRY,
            INVOICE_REPORT_DELIVERY_POPUP, IR_PAEntityView, IRP0020, IRP0031, IRP0033, IRP110A_Main_Menu, IRP112_FLEET, IRP126_MILEAGE_DATA, IRP130_WEIGHTGROUP_DETAILS,
            IRP131_WEIGHTGROUP_SELECTION, IRP136_BILLING, IRP143_PAYMENT, IRP145_WEIGHTGROUP_CONFIRMATION, IRP206_ACCOUNT, IRP208_ACCOUNT, IRP211_FLEET, IRP212_MILEAGE, IRP213_PAYMENT,
            IRP223_VEHICLE, IRP224_VEHICLE, IRP240_DELETE_VEHICLE, IRP265_VEHICLE, IRP299_DELETE_VEHICLE, IRP300_DELETE_VEHICLE, IRP336_REPLACE_TAG, IRP354_VEHICLE_RENEWAL,
            /// <summary>
            /// IRPDocT and IRPDocTSRCHCollection sit on their own line, but their position still
            /// fixes their numbers and those of every member after them. Moving them would renumber
            /// the rest.
            /// </summary>
            IRPDocT, IRPDocTSRCHCollection,
            IRP372_ERROR_MILEAGE_DATA, IRP373_ERROR_MILEAGE_DATA_CONFIRMATION, IRP390_FROM_FLEET_VEHICLE_SELECTION, IRP430_ERROR_BILLING, IRP436_ERROR_CORRECTION_VEHICLE,
            IRP437_ERROR_CORRECTION_CREDENTIAL_ASSIGNMENT, IRP452_FEE_ADJUSTMENT, IRP453_FEE_ADJUSTMENT, IRP458_PAYMENT_ERROR_CORRECTION, IRP459_PAYMENT_ERROR_CORRECTION,
            IRP529_FLEET_VEHICLE_SELECTION, IRP580_VEHICLE_ERROR_CORRECTION, IRP581_VEHICLE_ERROR_CORRECTION, IRP_221, IRP_BILLING, IRP_FUNCTIONS_DASHBOARD, IRP_PERMIT_SEARCH, IRPAccount,
            IRPAccountDetail, IRPAccountSearch, IRPAccountUpdateSearch, IRPAccountView, IrpAgColinMenu, IRPDASHBOARD, IRPDEFAULT, IRPEscrowPrepaidARPayment, IRPHome,
            /// <summary>
            /// IRPPermit and IrpPermit differ only in case and hold different values.
            /// </summary>
            IRPMvc_WebProcessing_Pending, IRPPermit, IrpPermit, IrpPrepaymentProceed, IrpReprint, IrpReprintTVC, IrpSupplement, IRPWEBP14, IRPWEBP_SUBMITFLEETINFO, IW_VERIFY_STATION_FORWARD,
            JFEExistingPage, JURISDICTION_FEE_INQUIRY, JURISDICTION_FEE_INQUIRY_LOAD, JURISDICTION_INQUIRY_LOAD, JURISDICTION_UPDATE, JURISDICTION_UPDATE_LOAD, JURISDICTIONALIGNMENT,
            JurisdictionfeeInquiryPage, JURISDICTTIONSEARCH, LandingPage, LATE_PAYMENT_CALC_WAIVE, LawEnfMenu, LEDGER_REPORT, LEFT_MENU, LicenseTypeRedirect, LOCATION, LOCATION_SEARCH,
            LOCATION_VIEW, LOGIN, Login_Login, LOGIN_PAGE, LoginCSR, LOST_FOUND_UPDATE, M, Main, mainGEN, MainIftaMenu, MainIrpMenu, MainMenu, MainMenuIftaOrIrpOrEnt, Maintainvehicle,
            MAKE_INPUT_VEHICLE_VIN_CHANGES, MAKE_VEHICLE_VIN_CHANGES, MANAGE_ORIGINAL_COR_LIST, MANAGE_PERMIT_ISSUE_LOCATION, ManualSearchReport, ME_Ind_Rpt_Dashbrd_WP, ME_Submit, MILEAGE,
            MILEAGE_DETAIL, MILEAGE_ERRORCORRECTION_INVOICE, MILEAGEDATA, MileageDetail, MISC, MISC_FEE_DETAIL, MISC_FEE_DETAIL_VIEW, MISC_FEE_INQUIRY_DETAIL, MISC_FEE_REPRINT, MISC_FEE_SEARCH,
            MISC_FEE_WIP, MISCELLANEOUS_FEE_INQUIRY_SEARCH, MiscellaneousFeeReportDispersementDistribution, MobileCreateUser, MODIFY_CHANGE_PASS_PAGE, MODIFY_PASS_CINIC_FORGET_PWD_PAGE,
            MotorCarrierRecordUpdate, MPFDisplayPage2, MvReprintShipping, MvSearch, MvSearchRecall, MY_PROFILE, NEW_FLEET, NEW_INDEX, NEW_TRANSACTION, NewIrpAccount, NewPayment, normalOverride,
            NotificationReceipents, NotSupportedPage, OFFICESHIFT_OPEN_CLOSED, ORGQUALIFICATIONASSESSMENT, Others, Override, override_authenticator_PU, OverrideAccountStatus,
            /// <summary>
            /// OVERRIDEAUTHENTICATOR and OverrideAuthenticator differ only in case. The digits in
            /// PAGE184 through PAGE359 are part of the names, not their values.
            /// </summary>
            OVERRIDEAUTHENTICATOR, OverrideAuthenticator, OverrideAuthenticatorPartial, OverrideAuthenticatorPV, P_AccountSearch, PAGE184, PAGE217, PAGE218, PAGE222, PAGE223, PAGE224, PAGE230,
            PAGE231, PAGE258, PAGE359, PageRenewalCancelConfirmation, PartialViewAddress, Password_ConfirmPassword, PasswordExpireNotification, PAYMENT, Payment, Payment_Collection,
            PAYMENT_COLLECTION_DETAIL, PAYMENT_COLLECTION_VIEW, PAYMENT_COLLECTION_WELLS_FARGO, PAYMENT_DETAIL, Payment_Entry_5000, PAYMENT_ERRORCORRECTION, PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY,
            PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY_HISTORY, PAYMENTCOLLECTION, PaymentCollectionFeeViewFromDetail, PaymentCollectionPage, paymentCollectionProcessRequest, paymentCollectionView,
            PaymentCollectionWarning, PaymentStatus, PaymentWebConfirmation, PE_Document_Upd, PE_Supp_Doc_S, PE_Supp_Doc_Upd, PENDING_ACCT_SEARCH, PENDING_REINSTATEMENT,
            PENDING_REINSTATEMENT_LOAD, PENDING_SEARCH, PERMANENTRENEWALNOTICE, PERMIT_INQUIRY_LOAD, PERMIT_ISSUE_WEIGHTCERTIFICATE, PERMIT_LOCATION, PERMIT_LOCATION_CONFIRM,
            PERMIT_LOCATION_MAIN, PERMIT_REPRINT, PERMIT_SEARCH_WEIGHTCERTIFICATE, PERMIT_WEIGHTCERTIFICATE, PERMIT_WEIGHTCERTIFICATE_LOAD, PERMIT_WIP_FORWARD, PERMIT_WIP_PROCESS,
            PERMITAMENDMENTSEARCH, PERMITAMENDSEARCH, PERMITAMENDSEARCHSINGLE, PERMITBULKRENEWALSEARCH, PERMITDETAILS, PermitDetails1, PermitInquiryFrame, PermitInquiryResult,
            PERMITINQUIRYSEARCHPAGE, PermitInquirySearchPage, PermitIssuance, PermitIssue, PermitRenewal, PermitRenewal_df_IRPMULTIPLERENEWALDET, PermitRenewalOPAInquiryD4, PermitReprint,
            PERMITREPRINTSEARCH, PERMITSEARCH, PermitSearch_df_IRRQUICK, PERMITVIEW, PGCP, PGKSP, PGOA, PKColDecSearchResult, POST_PAYMENT, POST_REPL_CC, PostPayment, Prism, PrismSuspEnclosure,
            /// <summary>
            /// PROCESS_REQUEST, PROCESSREQUEST and ProcessRequest are three members. Enum.Parse of
            /// the ProcessRequest constant's text, without ignore-case, returns only the last of
            /// them.
            /// </summary>
            PrismSuspEnclosureView, Process_ErrorCorrection_Vehicle, PROCESS_REQUEST, PROCESSREQUEST, ProcessRequest, ProcessWebRequest, PVHeaderIRPPlateRenewal, PVReportingService,
            REC_BondAmount_Search, REC_LicenseType_Search, RECEIPTS, RECEIPTSFORWARD, RECONCILE_CONFIRM, RECONCILE_HOME, RECONCILE_INDEX, RECONCILE_LOAD, RECONCILE_SEARCH, REDIRECT_ERROR,
            RefreshIrp, REFUND_APPROVAL_APPROVE, REFUND_APPROVAL_LOAD, REFUND_INQUIRY_LOAD, RefundApprovalDetail, REG_PERMIT_UPLOAD, registrantInfo, REGISTRATION_RENEWAL, RegistrationCode,
            REGISTRATIONCODEINPUT, RegModule, reinstateAccountInquiryInquiry, ReinstatementMileage, ReinstateMileageDetail, RenderForgottenPasswordPage, RenderResetPasswordPage,
            RENEW_WITH_CHANGE, RENEWAL_ACTIVITY, Renewal_Selection, RenewalBillingProcessor, RenewalModel, RenewalVehicle, RENEWSELECTION, REP_TA, REPL_CC_LOAD, REPL_SUPPL_ID_LOAD,
            REPL_SUPPL_IR_LOAD, REPLACE_TAG, REPLACE_TAG_CANCEL, REPLACE_TAG_CANCEL_VEHICLE, REPLACE_TAG_VIEW, REPLACE_VEHICLE_RENEW, REPLACETAG_VEHICLE_CANCEL, REPLACETAG_VEHICLE_TAB,
            ReplaceTagEntry, ReplaceTagPlates, REPLICATE_SUPP_COMMENT_LOAD, REPORT_PRINT, REPORT_SEARCH_PAGE, REPORT_TRANSMITTAL_LOAD, ReportMaintenance, ReportReviewTemplatePage,
            ReportsFTAFuelTaxReports, REPRINT_CABCARD, REPRINT_CC_LOAD, Reprint_Ctc_index, REPRINT_DEL_VEHICLE, REPRINT_DELETE_VEH, Reprint_Delete_Vehicle, REPRINT_INV_LOAD, REPRINT_INVOICE,
            Reprint_Invoice, Reprint_Mv1_Mv2, REPRINT_MV1MV2, REPRINT_REN_NTCE_LOAD, REPRINT_SHIPPING, Reprint_Shipping_IndexOld, REPRINT_SUSPENSION, Reprint_Suspensions, REPRINT_TA,
            Reprint_TaxInstallmentAgreement_index, REPRINT_VEH_PERMIT_LOAD, REPRINT_VEH_PERMIT_SEARCH, REPRINT_VEHICLE_PERMIT, REPRINT_VEHICLE_PERMIT_VIEW, Reprint_VehiclePermit_index,
            REPRINT_VPERMIT, ReRegInput, ReviewPayment, ReviewReportTemplatePage, RIRA, ROLLING_STOCK, roWEIGHT_CALCULATE, RPRINT_VEHICLE_PERMIT, SAVE_MY_PROFILE, SAVE_USER, ScreenShotReport,
            SCREENSHOTS, Search, SEARCH_TRANSACTION, SEARCH_TRANSACTION_PREVBAL, SEARCH_TRANSACTION_SUMMARY, SEARCH_TRANSACTION_SUMMARY_LOAD, SearchLedgerReport, SearchVehicle,
            SearchVehicleStatus, Security, SelectedCarrier, SelfRegistrationInquiry, SEND_SHPPNG_DOC_LOAD, SEND_SHPPNG_DOC_MV1MV2_LOAD, SENDERRECIPIENT, SENDERRECIPIENTVIEW,
            ServiceProviderAccountListReport, ServicesController, SessionExpiredView, SessionExpiredView_PopUp, SessionTimeOut, SHIPPING_LOAD, SideBarMenu, SideBarShortCutMenu,
            /// <summary>
            /// SUBMIT and Submit differ only in case, and WEBSUBMIT and WebSubmit below do as well.
            /// </summary>
            SideMenuPartialView, SR_Submitted_WP, StagingComment, SubContractor_Search, SubHeader, SUBMIT, Submit, SubmitSuppNewWP, Supplement, Supplement_CANCEL_REINSTATEMENT,
            Supplement_CANCEL_REINSTATEMENT_DETAILS, Supplement_CancelPaymentSearchSelect, SUPPLEMENT_DETAILS, SUPPLEMENT_INQUIRY, Supplement_PaymentSearchSelect, SupplementDocPage,
            SupplementHistoryInquiry, SUPPLEMENTINQUIRY, SupplementInquiryPopUp, SupplementInquirySearch, SupplementList, SupplementSearch, Support, suppSearch, SUSTAIN_ADMIN_CRITERIA,
            TA_INQUIRY, TabMenu, TECEntityView, TemplateSearchPage, TempPermitInfo, Title_VinCorrectionVehDetailsView, TopMenu, TrackApplicationActivity, TRAILERVEHICLE,
            TransactionLogInquiryViewImage, TransactionTabScreen, TransactionWorkFlow, TRANSFER_FROM_FLEET, TransmittalReport, TrxDeleteVehicle, UnderConstructionPage, UNSPECIFIED, UPDATE,
            UPDATE_ANNOUNCEMENT, UPDATE_BATCH_CREDENTIAL_GROUP_LOAD, UPDATE_CUSTOMER_LOAD, UPDATE_DOCUMENT_LOAD, UPDATE_DOCUMENT_SUBMIT, UPDATE_FLEET, UPDATE_INDIVIDUAL, UPDATE_IRP_MILEAGE_1,
            UPDATE_IRP_USER_LOAD, UPDATE_PAYMENT_FORWARD, UPDATE_PAYMENT_SUBMIT, UpdateAccount, UpdateFleetSearch, UpdateMobileUser, UpdateUserView, UrlSafetyView, USDOT_Vehicle_Inquiry,
            USDOTInquiry, USER_DASHBOARD_LOAD, USER_LOC_ID, USER_SETTING_AND_LOOKUP_VIEW, USERADMIN_REPORTS_LOAD, UserManagementReports, UserProfile, ValidationErrorMsg, VCHREPLACE_INVOICE,
            VCV, VEH_INQUIRY_LOAD, VEH_INQUIRY_SEARCH, VEH_MAINTAIN_LOAD, VEH_RESULT, VEH_SHIPPING, VEH_SHIPPING_INIT, VEH_TRANSACTIONS_INQUIRY_A, VEHCOMMONTL1, vehfleetedit2_s, vehfleetedit_s,
            VEHICLE, VEHICLE_CABCARD_FAIL_INQUIRY, VEHICLE_COMBINED_ADD, VEHICLE_CORR_CLICK_OK, VEHICLE_CORRECTION, Vehicle_Delete_Inquiry, VEHICLE_DELETION, VEHICLE_DETAILS,
            VEHICLE_DETAILS_VIEW, VEHICLE_EMISSION, VEHICLE_ERRORCORRECTION, VEHICLE_FEES, VEHICLE_INQUIRY, Vehicle_Inquiry, VEHICLE_INTERMEDIATE, VEHICLE_LIST, VEHICLE_MAINTENANCE,
            Vehicle_Ownership, VEHICLE_PAGE, Vehicle_Renewal_Entry, VEHICLE_RESULT, VEHICLE_RESULT_PAGINATION, VEHICLE_RESULT_SORT, VEHICLE_RESULT_SORTPAGI, VEHICLE_SEARCH, VEHICLE_SEARCH_RES,
            VEHICLE_SEARCH_RESULT_NEW, VEHICLE_SELECTION, VEHICLE_SELECTION_PG, Vehicle_Status, VEHICLE_TRANSACTION_INQUIRY, Vehicle_Transaction_Inquiry, VEHICLE_TYPE_GROUP_WGT_DETAILS,
            VEHICLE_USDOT_INQUIRY, VEHICLE_VIEW, VehicleAuthorityInformationInquiry, VehicleCabCardFailInquiryView, VehicleDetails_Documents, VehicleDetailsEC, VehicleDetailsErrorCorr,
            VehicleHistoryInquiry, VehicleList, VEHICLELIST_WITH_THRESHOLD, VehicleListForAdd, VehicleListForDelete, VehicleMaint, VehicleMaintenanceFromVIR, vehicleMaintenanceFunctionView,
            VehicleMaintenanceSearch, vehicleMaintenanceView, VEHICLEQUERY, VehicleRegistrationDetailsEdit, VehicleRenewalandRecordAuth, VehicleRenewalInquiry, VehicleTransaction,
            VehicleWeights, VERSION_INFO_LOAD, vicsupplement, Videos, VIEW, VIEW_AUDIT_UPLOAD_PAGE, VIEW_CANCEL_PERMIT_PAYMENT, VIEW_HISTORY, VIEW_LETTER, VIEW_REDIRECT_PAGE,
            VIEW_TRANSMITTAL_REPORT, ViewDetails, ViewEscrowReports, views, ViewSupplement, ViewWeightGroupDetails, VIN_CORRECTION, VIN_CORRECTION_LOAD, VIN_CORRECTION_RESULT,
            VIN_CORRECTION_SUPP_SEARCH, VIN_CORRECTION_VEH_DETAILS, VIN_CORRECTION_VEH_DETAILS_VIEW, VIN_CORRECTION_VEH_SELECTION, VIN_CORRECTION_VEH_SELECTION_VIEW, VIN_CORRELATION,
            VinCorrectionCancelVehicle, VinCorrectionVehCorrection, VinCorrectionVehSearch, VinCorrectVehSelView, VinDecoder, vinDecoderLookUp, VinDecoderModalPopup, VINLIST, Vtr229,
            vwVehicleInquiry, watermarkText, WEB_PROCESSING_DASHBOARD, WEB_USER_PAYMENT_INTERMEDIATE, WebDocumentUpload, WebPage, WebPaymentCancel, WebPaymentDecline, WebPaymentFail,
            /// <summary>
            /// webprocessingSubmit differs only in case from WebProcessingSubmit earlier in the
            /// list, and the two hold different numbers.
            /// </summary>
            WebPaymentSuccess, WebPreviewInformation, WEBPROCESSING, WebProcessing, WebProcessingConfirmAgreePen, WEBPROCESSINGDASHBOARD, webprocessingSubmit, WebProcessingSubmitMod, WEBSUBMIT,
            WebSubmit, WebSubmitCodeUser, WebSubmitFileUpload, WebSubmitPage, WebSubmitProcessing, WebSubmitResults, WebUpload, WebVehicleDocumentUpload, WEIGHT_CALC, WEIGHT_GROUP_INQUIRY_LOAD,
            WEIGHT_GROUP_INQUIRY_PAGE, WEIGHT_GROUP_SELECTION, WeightGroup, WeightGroupDeatailPage, WeightGroupDetail, WeightGroupDetailsSuccess, WeightGroupMaintenance, WeightGroupPage,
            WGT_GROUP_BASE_INQUIRY_LOAD, wgtgrp_s, WgtGrpComments, wgtgrpdtls, WgtGrpSelection, Wip, WIP_SEARCH, WORKING_QUEUE, WORKINPROGRESS, WPROCESSINGSUBMIT, X15_SEARCH_LOAD,
            /// <summary>
            /// FLEETVIEWMASTER and EXECLIB_FORWARD close the list and hold the two highest values.
            /// Appending after them is the only change that keeps every existing number as it is.
            /// </summary>
            FLEETVIEWMASTER, EXECLIB_FORWARD
        }
    }
}
