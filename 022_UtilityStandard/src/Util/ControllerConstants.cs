namespace Utility.Standard.Util
{
    /// <summary>
    /// Holds the page, route and controller identifiers shared across the web system. The nested
    /// types only group the enums and carry no state. The constructors are empty, so creating an
    /// instance adds nothing.
    /// </summary>
    public class ControllerConstants
    {
        /// <summary>
        /// A fixed string name, kept as a const so that callers comparing against it all see the
        /// same literal.
        /// </summary>
        public const string ProcessRequest = "ProcessRequest";
        public ControllerConstants()
        {
            
        }

        /// <summary>
        /// Page identifiers for the permit area. These are kept apart from the top-level
        /// DisplayPage, so names such as Login or Error here are separate values of a different
        /// type.
        /// </summary>
        public class OO
        {
            public OO()
            {

            }

            /// <summary>
            /// No values are assigned explicitly, so each member's underlying int is its position
            /// in the list. Inserting or reordering a member shifts the numbers of every member
            /// after it. Adding new members at the end keeps any stored or compared numeric values
            /// stable.
            /// </summary>
            public enum DisplayPage
            {
                Default, None, PermitDefGeneral, PermitDefFeeLogic, PermitDefCondition, PermitHeader,
                PermitMenu, MenuItem, _Address, _CommentView, _CommentHistoryInquiry, GeneralPermitView,
                /// <summary>
                /// The member named DisplayPage is legal inside an enum of the same name. To refer
                /// to it, it must be qualified, as in DisplayPage.DisplayPage.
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
                CViewValidationReport, HandCalcInput, HandCalcNew, PermitDefInquirySearchPage, PermitDefInquiry, WatermarkText, BridgeAnalysis, BridgeAnalysisView, AddBridge, InsuranceReport, BRRBridgeAnalysis, BRRBridgeAnalysisView
            }
        }
        /// <summary>
        /// Page identifiers for the routing area, a type of their own separate from the permit and
        /// top-level page enums.
        /// </summary>
        public class Routing
        {
            public Routing()
            {

            }

            /// <summary>
            /// Numbering is implicit here too, so the underlying value of each member depends on
            /// its position.
            /// </summary>
            public enum DisplayPage
            {
                Login, CelticRouting, MenuItem, UnderConstruction, RoutingHeader, RouteDetail, DisplayPage, Routing, LoadRouteEnvelope, DeleteEnvelope,
                RestrictionManagement, RestrictionEnquiry, TemporaryRestrictionReport, ManualRouteDetail, ManualRouteView, CreateRouteEnvelope, CreateRouteEnvelopeView,
                EndRouteEnvelope, RouteEnvelopeInquiry, SidebarMenu, None, AppCacheManifest, ScaleBarDemo, RouteEnvelope, AutomatedRouteEnvelopeInquiry, RestrictionManagementNew,
                Error, WatermarkText, RestrictionManagementHistory, LoadTrip, RestrictionUpdate, RoutingChart, RouteUsages, RouteTrip, AutomatedTripInquiry, GISAdhocQuery,
                IconConfiguration, MapInquiryPage, MapDetailsPage, MapViewPage, MapSearchPage, BridgeDetailsPage, BridgeViewPage, BridgeSearchPage, BridgeInquiryPage, _RatePointPartialPage, 
                SegmentEnvelopeSearch, SegmentEnvelopeDetails, SegmentEnvelopeDetailsView, SegmentEnvelopeInquiry, RestrictionSearchPage, RestrictionDetailsPage, RestrictionViewPage, UpdateBridge
            }
        }
        /// <summary>
        /// Controller identifiers. As with the other enums, each member's underlying value follows
        /// its declaration order, so Login is 0.
        /// </summary>
        public enum Controllers
        {
            Login, General, Insurance, HouseMoverLicense
        }
        /// <summary>
        /// Top-level page identifiers. Numbering is implicit, so appending keeps existing values
        /// while inserting shifts every later member. Member names are case-sensitive.
        /// _SubmitUpload and _submitUpload are two distinct members, and any lookup by name that
        /// ignores case cannot tell them apart.
        /// </summary>
        public enum DisplayPage
        {
            Login, RegistrationCodeSearch, Default, EntMenu, EntMenuItem, IrpMenu, IrpMenuItem, IftaMenu, IftaMenuItem, _CommentView, _Address,
            IRPHeader, IFTAHeader, FleetSearch, FleetUpdateSearch, FleetDetails, FleetView, WIP, GeneralIRPView, Customer, CustomerSearch,
            CustomerBindName, CustomerSearchGratis, CustomerInquiry, EntHeader, CustomerDetails, CustomerView, CustomerUpdateSearch, 
            supplementSearch, TimeOut, MileageDetails, tabClick, _CommentHistoryInquiry, None, WeightGroupSelection, WeightGroupDetails, VehicleDetails, VehicleDetailsView,
            VehicleSelection, VehicleEmission, WeightGroupDetailsConfirm, SelfRegistrationSearch, SelfRegistrationDetails, SelfRegistrationDetailsView,
            SelfRegistrationQueue, SelfRegistrationQueueSearch, AccountSearch, AccountDetail, Billing, ErrorCorrBilling, EscrowDeposit, EscrowDepositView, EscrowToRefund,
            EscrowToRefundView, EscrowInquiry, EscrowInquiryView, EscrowInquiryHistoryView, _OverrideAuthenticatorPV, _OverrideAuthenticatorPVView, AccountView,
            WeightGroupInquiry, InitPayment, InitPaymentView, FleetInquiry, AccountInquiry, InitPaymentConfirm, WeightGroupSupplementBaseInquiry, UpdateAccountSearch,
            EntBatchProcesses, HandCalcInput, HandCalcNew, BusinessDay, VehicleInquiry, RenewalSelection, BusinessDayView, cartPayment, BusinessDaySearch, CartPaymentView,
            VehicleView, BatchProcessInquiry, MileageInquiry, MileageView, DisplayPage, MileageInquiryView, _ReportingServicePV, _AuthorizedRepresentativePV, BatchProcessView, ReprintInvoice,
            VehicleTransactionInquiry, InitializeCashDrawer, InitializeCashDrawerView, CashDrawerHold, CashDrawerMaintenance, CashDrawerMaintenanceView, PaymentCollection, PaymentCollectionView,
            CashDrawerHoldView, VinCorrectionSuppSearch, VinCorrectionVehSelection, ReprintCabcard, FactoryPriceInquiry, SupplementInquiry, CommentInquiry, CreateEmailTemplate,
            VehicleMaintenance, JurisdictionFeeInquiry, VinCorrectionVehDetails, EditEmailTemplate, IRPBatchProcess, FeesScheduleInquirySearch, FeesScheduleDetails, ReprintShipping, TransactionLogInquiry,
            TransactionLogInquiryView, TransactionLogInquiryModalView, CreateRole, CreateRoleView, EditRoleSearch, DeleteVehicle, ReprintTA, VinCorrectionVehDetailsView, VinCorrectionVehSelectionView,
            DeleteVehicleView, SupplementInquiryView, CommentInquiryView, CancelPayment, PaymentInquiry, AdHoc, AdministrativeFees, AdministrativeFeesView,
            TVRCode, TVRCodeView, AlertNotification, AlertNotificationView, JurisdictionUpdate, JurisdictionUpdateview, CashDrawerTransReport, TransactionInquiry, CancelPaymentSearch, ReprintPaymentReceipt, 
            RefundApproval, RefundApprovalView, RefundInquiry, SenderRecipientManagement, DeletedVehicleList, CancelDeletedVehicle, ReplaceTag, CreateUser, CreateUserView, CreateSecondaryUser, 
            CreateSecondaryUserView, SenderRecipientManagementView, CashDrawerViewVehicleDetail, ClientSelect, ReconcileCashDrawerSearch, CreateEmailTemplateView, ReplaceTagCancelVehicle, 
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
            AuditGallonSameReport, IftaCoverSheet, MPGReport, SuspensionProcess, FleetVehicle, AVDChartInquiry, ChangeLocation, _VinDecoderMultiResponsePV, UserDashboard, Customer360View,SidebarMenu, PrismSuspensionSearch, PrismSuspInfoEnclosure, PrismSuspInfoEnclosureView,
            ReprintSuspension, PermitSearch, PermitDetails, PermitEditSearch, PermitBulkRenewalSearch, BulkRenewalPermitDetails, BulkRenewalPermitView, InventoryReport, InventoryCount, InventoryReportSearch, DailyUsage, ReinstatementBillingView, AuditPermitReport, TaxReturnUploadEntryPage, TaxReturnUploadWipSearch, 
            BondSearch, BondDetails, BondView, BondInquiry, UpdateBondSearch, BondReportSearch, PermitWIP, PermitReprintSearch, PermitInquiry, CancelPermitPayment, BondDeposit , BondDepositView, IrpPrePayment, IrpPrePaymentView, Ifta_Irp_Invoice, CloseAccountQueueSearch, DepositSearch, PermitIssueLocation,
            PermitIssueLocationConfirm, PermitIssueLocationMain, UserReports, UnderDevelopment, FeeCodeDistribution, ReprintDeleteVehicle, WebSummary, DeleteVehicleGVWInquiry, InstallmentPaymentSearch, InstallmentPayment, InstallmentPaymentConfirm, IntrastateAuditProcessing, IntrastateAuditProcessingView, MiscellaneousFeeReport, CancelPmtFeeCodeDistribution, DataDefectManagementSearch,
            BankDepositControlReport, CCPaymentReport, LocationDetail, UpdateLocationSearch, LocationInquiry, EscrowReports, SelectFuelTaxDetail, FuelSalesDetail, FuelSalesDetailView, FuelTaxCalculation, FuelLicense, FuelTaxCalculationView, FtReprintQuarterlyTaxReturn, CarrierSearch, CarrierSearchView, CensusSearch, CensusSearchView, AddCensus, VehicleSearch, VehicleSearchView,
            AppCacheManifest, PAYSuccess, PAYDuplicate, PAYCanceled, PAYFailure, PostBack, FISPAYSuccess, FISPAYCanceled, FISPostBack, WebUserPayment, _manifest, Customer_Merge, CustomerMerge_confirm, WatermarkText, Disclaimer, RegistrationForm, CountyDistributionReport, 
            PushCashDrawerToParent, Announcement, AnnouncementView, AnnouncementSearch, UserSession, IISError, MiscellaneousFeeSearch, MiscellaneousFeeDetail, MiscellaneousFeeDetailView, MiscellaneousFeeInquiry, MiscellaneousFeeInquirySearch, MiscWIP, 
            ReprintMiscFee, MiscellaneousInquiryView, _CommentMiscellaneous, HandWrittenPermitReport, CHDataLoadSearch, CHDataLoadView, CHDataLoadDetails, CHDataLoadDetailView, CHDataUpdateDetails, CHDataUpdateDetailView, PermitReprintRenewalNotice, General, ManageAudit, ManageAuditDetails, AuditReport, AuditSearch, PreliminaryAudit,
            InternalControl, FieldWork, PostFieldWork, SupervisorReview, PostApproval, Reports, DeliveryAndCompletion, TravelTime, TravelInquirySearch, AuditApproval, ComingSoon, AuditNotification, RecordReview, Summary, Questionnaire, Survey, WebAuditSearch, HearingAuditSearch, AuditDocumentsCollection, HearingDocumentsCollection,
            AuditRequestReconsideration, AuditRequestPenaltyWaiver, AuditRequestHearing, IRPPageHeaderSupplement, IFTAPageHeaderSupplement, IFTAPageHeaderTaxReturn, OPASearch, OPADetails, OPAView, OPAInquiryView, TransferAuthoritySelection, LicenseSelection, HeaderRightMenu, NoneForOPA, 
            License, InsuranceSearch, InsuranceDetails, InsuranceView, HousemoverDetails, HousemoverView, RenewalNotice, LicBatchProcesses, HousemoverInquiry, HousemoverInquiryView, AuthorizationDocument, OPAInquiry, InsuranceInquiry, NextDayCancelPaymentSearch,
            UpdateOPASearch, AddressSuggestion, PrePaidDeposit, CredentialAssignmentView, ReprintMv1Mv2, ReprintVehiclePermit, ReprintVehiclePermitView, FooterView, WebProcessingDashboard, CancelCreditCardPayment,
            EditReportTemplate, ReviewReportTemplate, CreateReportTemplate, TemplateSearch, FreeFormEntryLetter, ViewLetters, NotificationDetails, Image, CancelCreditCardPaymentView, ContactInformation, _submitUpload
        }
    }
}
