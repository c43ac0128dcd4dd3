/*
 * Declares the single contract through which the program reads its configuration values and gets
 * its error and application messages. Most members are getter-only properties typed as string,
 * int, bool, decimal, double, DateTime or a collection. Values typed that way reach callers
 * already converted, while the many string-typed flags, counts and amounts are left for each
 * caller to compare or parse. Only the three IUtilSettings_ group properties and the two
 * SessionContext properties have setters, so they are the state any holder of the same instance
 * can replace. The message members form overload families that turn a code, plus optional
 * arguments or flags, into an AppError, a string, a dictionary or a list of alert objects. Because
 * the interface is partial, its member list may be spread over several declarations, and an
 * implementing class must satisfy all of them together.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace Utility.Standard.Interface
{
    /// <summary>
    /// This interface class will act as a main configurable source for the key's accross the application
    /// </summary>
    public partial interface IUtilSettings
    {
        #region Custom Keys from web config
        /// <summary>
        /// Unlike most members this property has a setter, so any code holding the interface can
        /// replace the whole Dashboard group at run time. The explicit public modifier matches the
        /// default accessibility of interface members and changes nothing.
        /// </summary>
        public IUtilSettings_Dashboard Dashboard { get; set; }

        /// <summary>
        /// Settable like Dashboard, and the contract does not forbid assigning null, so code that
        /// reads FTAX members relies on the group having been assigned first.
        /// </summary>
        public IUtilSettings_FTAX FTAX { get; set; }
        /// <summary>
        /// The three group properties are independent slots: assigning OO leaves Dashboard and FTAX
        /// exactly as they were.
        /// </summary>
        public IUtilSettings_OO OO { get; set; }

        /// <summary>
        /// The leading underscore is required because a C# identifier cannot start with a digit.
        /// _2290PRO1 and _2290PRO2 are separate ints, and nothing here enforces any ordering or
        /// relation between them.
        /// </summary>
        int _2290PRO1 { get; }

        int _2290PRO2 { get; }

        /// <summary>
        /// The underscore-prefixed paths are distinct members from EntPath, FuelTaxPath, IFTAPath,
        /// IRPPath, AuditTrackingPath, LicensePath, PermitPath and RoutingPath declared later.
        /// Nothing in the contract makes each pair agree, so an implementer must supply both
        /// spellings.
        /// </summary>
        string _EntPath { get; }

        string _FuelTaxPath { get; }

        string _IFTAPath { get; }

        string _IRPPath { get; }

        string _AuditTrackingPath { get; }

        string _LicensePath { get; }

        string _PermitPath { get; }

        /// <summary>
        /// Likewise paired in name only with PermitUrl, and _RoutingUrl with RoutingUrl. Code that
        /// reads the wrong spelling compiles and simply gets that member's value.
        /// </summary>
        string _PermitUrl { get; }

        string _RoutingPath { get; }

        string _RoutingUrl { get; }

        string AccountCreditLedgerReportPdfFilePath { get; }

        string AccountCreditLedgerReportXmlFilePath { get; }

        /// <summary>
        /// A yes/no style setting typed as string rather than bool, so every caller does its own
        /// comparison. bool.Parse accepts only "true" or "false", in any casing and with
        /// surrounding white space, and throws FormatException on anything else, such as an empty
        /// string.
        /// </summary>
        string ACTIVE_DIRECTORY_CHECK { get; }

        string ActiveDirectoryPassword { get; }

        string ActiveDirectoryUserId { get; }

        string ActivityLogDetailReportPdfFilePath { get; }

        string ActivityLogDetailReportXmlFilePath { get; }

        string ActivityLogSummaryReportPdfFilePath { get; }

        string ActivityLogSummaryReportXmlFilePath { get; }

        /// <summary>
        /// The same setting name appears in two shapes: ADD_MAX_INV_ITEMS as raw text and
        /// AddMaxInvItems below as an int. The contract does not tie them together, so changing how
        /// one is produced leaves the other untouched.
        /// </summary>
        string ADD_MAX_INV_ITEMS { get; }

        /// <summary>
        /// Already an int, so callers cannot hit a parse failure here. An implementer converting
        /// from text must choose what to return when the source is blank or not numeric.
        /// </summary>
        int AddMaxInvItems { get; }

        string AddressValidationType { get; }

        /// <summary>
        /// decimal keeps base-10 fractions exact, so ten charges of 0.01 sum to exactly 0.10 and
        /// compare equal to a limit of 0.10. Summing 0.01 ten times in double does not give exactly
        /// 0.1.
        /// </summary>
        decimal AdjustMailingFeeLimit { get; }

        string AdminCancelFlag { get; }

        string AdminRoles { get; }

        string ADMStartBussDayTime { get; }

        string Adobe_Reader { get; }

        /// <summary>
        /// For checking All Cash Drawers should be closed before creating New Deposite
        /// </summary>
        bool AllCashDrawerClosedBeforDeposite { get; }

        string Allow_DeleteComment { get; }

        /// <summary>
        /// C# names are case-sensitive, so lowercase snake-case members such as this one must be
        /// written exactly as declared, both by implementers and by callers.
        /// </summary>
        string allow_payment_after_bus_day_exp { get; }

        string ALLOW_TRAILERS_IN_CVIEW_SAFER { get; }

        /// <summary>
        /// For checking if Payment By Card is allowed when gratis is failed.
        /// </summary>
        string AllowCanPmtWhenGratisFailed { get; }

        /// <summary>
        /// For checking if user can enter the card information manually or using swipe.
        /// </summary>
        string AllowCardPaymentManually { get; }

        string AllowDuplicateUSDOT { get; }

        /// <summary>
        /// For checking a) only supplemental will be available b) if supplemental has cancellation
        /// </summary>
        string AllowedSuppCancel4LargeVehicles { get; }

        string AllowedSuppForQuarterPayment { get; }

        string AllowExternalUserInvoicedTransactions { get; }

        string AllowOfficeForSkipDocumentRequirement { get; }

        string AllowPaymentCancellation { get; }

        string AllowSalesTaxCalSup { get; }

        string AllowSingleSessionForUser { get; }

        string ApplicationUrl { get; }

        string AppLogFilePath { get; }

        string Applogpath { get; }

        /// <summary>
        /// A millisecond count carried as text. Before it can be passed to something like
        /// Task.Delay it has to go through int.Parse, which throws on blank or non-numeric input,
        /// or through int.TryParse, which returns false instead.
        /// </summary>
        string AppPingTimeInMilliSeconds { get; }

        string ApprovedAllRefundsBatchFilePath { get; }

        string AppUrl { get; }

        string AppUrlPathForEmailNotification { get; }

        /// <summary>
        /// AppVersion and the later Version member are separate strings with no declared link, so
        /// updating one does not change the other.
        /// </summary>
        string AppVersion { get; }

        string APServicePassword { get; }

        string APServiceUserName { get; }

        string AssertionKeyStoreAndKeyPassword { get; }

        string AssertionKeyStoreFilePath { get; }

        string AssertionSignerAlias { get; }

        /// <summary>
        /// A percentage kept as text. Parsing it with the current culture treats separators
        /// differently: "2.5" parses as 2.5 under en-US, but under a culture whose decimal
        /// separator is a comma the same text does not mean two and a half. An invariant-culture
        /// overload avoids that.
        /// </summary>
        string AUDIT_STRATIFICATION_PERCENT { get; }

        /// <summary>
        /// Typed double, which is the parameter type of DateTime.AddDays, so it can be added to a
        /// date without a cast. A value of 1.5 moves the date by one day and twelve hours.
        /// </summary>
        double AUDIT_SUSPENSION_FIRST_LETTER_DAYS { get; }

        string AuditApprovalRoles { get; }

        string AuditQcrRoles { get; }

        string AuditQcrSupervisorRole { get; }

        string HearingOfficerRole { get; }

        string GeneralCounselorRole { get; }

        string AuditLetterContentDays { get; }

        string AuditLetterSuspensionLogFilePath { get; }

        string AuditLetterSuspensionStatusLogFilePath { get; }

        string AuditLetterSuspensionStatusPDFFilePath { get; }

        string AuditReportUploadedPdfFilePath { get; }

        double AuditRevocationProcessDays { get; }

        /// <summary>
        /// Unlike the neighbouring double day counts this is an int, so it cannot hold a part-day.
        /// It still passes to DateTime.AddDays through C#'s implicit int-to-double widening.
        /// </summary>
        int RequestHearingDays { get; }

        string AuditRoles { get; }

        string AuditSamplingPercentage { get; }

        string AuditSelection_Mileage { get; }

        string AuditTrackingUrl { get; }

        string LicenseUrl { get; }

        string AuditUploadLogFilePath { get; }

        int AUDPROC1 { get; }

        int AUDPROC2 { get; }

        string AuthenticationForExternalUser { get; }

        string AuthenticationForInternalUser { get; }

        string Authorizor { get; }

        string AxleSpacingUnit { get; }

        int BackOutAllowedUpTo { get; }

        string BackUpDaysBefore { get; }

        string BankAddress { get; }

        string BankName { get; }

        string BaseJuris { get; }

        string BaseJurisRouting { get; }

        int BaseLineSuspendedVehicleYear { get; }

        string BatchLastUpdUserId { get; }

        string BatchOffceId { get; }

        string BatchOfficeLocation { get; }

        string BatchOfficeUserId { get; }

        string BatchProcessAuditSuspensionPath { get; }

        string BatchProcessBillingNoticeBeforeDueDatePath { get; }

        string BatchProcessClearingHouseTaxRefundTxtFilePath { get; }

        string BatchProcessDemographicBaselineProcessSFTPPath { get; }

        string BatchProcessDemographicDailyProcessSFTPPath { get; }

        string BillingNoticeBeforeDueDateLogFilePath { get; }

        /// <summary>
        /// BLOCK_SIZE (text), BlockSize (int, below) and DASHBOARD_BLOCK_SIZE (text) are three
        /// separate members. Code that steps through records by a block size needs a positive
        /// value, since a step of zero never advances.
        /// </summary>
        string BLOCK_SIZE { get; }

        /// <summary>
        /// Block Size for n Min block Stored Proc Call
        /// </summary>
        int BlockSize { get; }

        /// <summary>
        /// Decryption and encryption passkeys are separate members. Blowfish is a symmetric cipher,
        /// so data encrypted under one key decrypts correctly only under that same key, and
        /// round-trips work only when the two values match.
        /// </summary>
        string BlowFishEasyPasskeyForDecryption { get; }

        string BlowFishEasyPasskeyForEncryption { get; }

        string BondDetailReportPdfFilePath { get; }

        string BondDetailReportXmlFilePath { get; }

        string BondRefundRegisterReportPDFFilePath { get; }

        string BondRefundRegisterReportXMLFilePath { get; }

        string BridgeAnalysisUrl { get; }

        string BRRReqBRRRequestBridgeListuestedBridge { get; }

        string BRRRETURNURL { get; }

        string BRRSharedFilePath { get; }

        string BRRWEBAPI { get; }

        int BucketSizeForTearNCarbcardPrint { get; }

        /// <summary>
        /// Maps each key to a list of AppMsg, the same type that getdictionaryforCacheAppMsg
        /// returns. The property hands out the dictionary object itself, so a caller can add or
        /// remove entries despite the getter-only declaration. Its indexer throws
        /// KeyNotFoundException for an absent key, whereas TryGetValue reports a miss without
        /// throwing.
        /// </summary>
        Dictionary<string, List<AppMsg>> CacheApplicationMessage { get; }

        string CallE26 { get; }

        bool CallIFTAService { get; }

        string CarrierStatusCheckReportFilePath { get; }

        string CartExpDays { get; }

        string Cash_drawer_show_System_total { get; }

        /// <summary>
        /// For checking All Cash Drawers Amount should be Closed before creating New Deposite
        /// </summary>
        string CashDrawerHoldAllRecon { get; }

        string escrow_types_allowed_for_all_application_payment { get; }

        string CashThresholdsAmount { get; }

        string CCIMERCHANTID { get; }

        string CCIMERCHANTKEY { get; }

        string CCIPAYUserId { get; }

        string CCISERVICECODE { get; }

        string CCIURL { get; }

        /// <summary>
        /// Settable, like SessionContext further down. The two are separate slots, so assigning
        /// ChildSessionContext does not alter SessionContext, and any caller holding the interface
        /// may reassign either one.
        /// </summary>
        SessionContext ChildSessionContext { get; set; }

        string ClearingHouseSummaryXmlFilePath { get; }

        /// <summary>
        /// For checking number of records to be send for client Side processing, else server side.
        /// </summary>
        int CLIENT_SIDE_MAX_RECORDS { get; }

        string ClientStatus { get; }

        string CMVReportHeader { get; }

        string CCPaymentReportHeader { get; }

        string CollectionRoles { get; }

        string CollectIRPMaxRecord { get; }

        string CommodityClass { get; }

        string commonPrefix { get; }

        string ConfigSignature { get; }


        bool IsDemo { get; }

        string ContactSupervisor { get; }

        string ControllingRatingLevel { get; }

        /// <summary>
        /// A DateTime carries no offset beyond its Kind. Comparing it against DateTime.Now rather
        /// than DateTime.UtcNow shifts the cut-off by the local offset, which matters for dates
        /// near midnight.
        /// </summary>
        DateTime ConversionDate { get; }

        string ConvertedDataUserId { get; }

        string CorrReportPublishPath { get; }

        /// <summary>
        /// Multiplying a decimal amount by this decimal factor stays in decimal. Mixing it with a
        /// double needs an explicit cast, because C# has no implicit conversion between decimal and
        /// double in either direction.
        /// </summary>
        decimal CountyDistributionFactor { get; }

        bool IsBrowserAllow { get; }

        string CredeintialAssignmentActivityServicePath { get; }

        string CredentialsActivityPath { get; }

        string CSRDailyReceiptPrepaymentReportPdfFilePath { get; }

        string CurrentDirectory { get; }

        //to send the data from TP side to SAFER - every day for the exp fl trucks on last day of month
        string CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY { get; }

        string CviewClientType { get; }

        string CViewPrismPassword { get; }

        string CViewPrismURL { get; }

        string CViewPrismUserID { get; }

        string CVIEWUrl { get; }

        string CViewValidationCheckFlag { get; }

        string CVIEWWCCallCredential { get; }

        string CycleId { get; }

        string DailyDetailLedgerReportXmlFilePath { get; }

        string DailySummaryLedgerReportXmlFilePath { get; }

        string DASHBOARD_BLOCK_SIZE { get; }


        /// <summary>
        /// An int rather than a DayOfWeek. Casting it to DayOfWeek maps 0 to Sunday through 6 to
        /// Saturday. A value outside 0 to 6 still casts without error but matches none of the named
        /// days.
        /// </summary>
        int DayOfWeekToStartBus { get; }

        string DecalsClearingHouseTxtFilePath { get; }

        /// <summary>
        /// A time of day held as text, like ADMStartBussDayTime. TimeSpan.Parse reads a form such
        /// as "08:30" as eight hours thirty minutes and throws FormatException on text it cannot
        /// read.
        /// </summary>
        string DefaultStartBusinessDayTime { get; }
        string DestinyFilePathForSFTP { get; }

        string Director { get; }

        string DiscrepancyLedgerReportPdfFilePath { get; }

        string DiscrepancyLedgerReportXmlFilePath { get; }

        string DMSUrl { get; }

        string ElnenorFirstUrl { get; }

        string CMVSEntViewUrl { get; }

        string DocumentCollectionCollectedFlag { get; }

        string DOJLogFile { get; }

        string DOJSendMaxRecord { get; }

        string DOJSendResponse { get; }

        string DOJServiceLink { get; }

        string DOJUserId { get; }

        string DOJUserLocation { get; }

        string DynamicImageGenerationPath { get; }

        string EmailTemplate { get; }

        string EmailToPrismTechSupport { get; }

        /// <summary>
        /// For checking if showinng warning in case of wrong input of messege. 
        /// </summary>
        string EndTime_Payment_ErrorMesageType_Warrring { get; }

        string EntCurrentDirectory { get; }

        string EntCustMaxCan { get; }

        /// <summary>
        /// For checking roles when cash receipt can disable anytime
        /// </summary>
        string EntLedgerUserIdDisableRole { get; }

        string EntPath { get; }

        string EntPingUrl { get; }

        string EntUrl { get; }

        string ERMSFilePath { get; }

        string EscrowCurrentBalanceReportPdfFilePath { get; }

        string EscrowCurrentBalanceReportXmlFilePath { get; }

        string EscrowCurrentBalanceSummaryReportPdfFilePath { get; }

        string EscrowCurrentBalanceSummaryReportXmlFilePath { get; }

        string EscrowDetailReportPdfFilePath { get; }

        string EscrowDetailReportXmlFilePath { get; }

        string EscrowRefundRegisterReportPDFFilePath { get; }

        string EscrowRefundRegisterReportXMLFilePath { get; }

        string ExpiryDateBondReportPdfFilePath { get; }

        string ExpiryDateBondReportXmlFilePath { get; }

        string ExtenralUser { get; }

        string EXTERNAL_USER_INTERVAL { get; }

        string EXTERNAL_USER_INTERVAL_WARNING { get; }

        string ExtUserTaxReturnCountReportPdfFilePath { get; }

        string ExtUserTaxReturnCountReportXmlFilePath { get; }

        string FaxNo { get; }

        string FHWAPdfFilePath { get; }

        string FHWAXmlFilePath { get; }

        string FinanceRolesToChangeNSF { get; }

        string FinancialInterfaceFilePathForSFTP { get; }

        string FISCancelURL { get; }

        string FISPostBack { get; }

        string FISReturnURL { get; }

        string FISTargetLink { get; }

        string ForeignJurSummaryReport { get; }

        string ForeignJurTrackReportByRcvdDatePdfFilePath { get; }

        string ForeignJurTrackReportByRcvdDateXmlFilePath { get; }

        string ForeignJurTrackReportByTrnsmtalDatePdfFilePath { get; }

        string ForeignJurTrackReportByTrnsmtalDateXmlFilePath { get; }

        DateTime FourthOctoQuarterProcess3DateMonth { get; }

        DateTime FourthQuarterDateMonth { get; }

        DateTime FourthQuarterProcess4DateMonth { get; }


        /// <summary>
        /// The only method declared inside the keys region, so it is called rather than read. Both
        /// arguments, vIND01 and v, are required because neither has a default.
        /// </summary>
        string MTInterfacesErrorMessages(string vIND01, bool v);


        string FTPCVIEWBaselineXmlFilePath { get; }

        string FTPCVIEWDailyXmlFilePath { get; }

        string FuelTaxBondAmount { get; }

        string FuelTaxPath { get; }

        string FuelTaxPingUrl { get; }

        string FUTURE_EFF_GRACE_PERIOD { get; }

        bool GeneralAlertsFlag { get; }

        string GISDBSchema { get; }

        string GracePeriodMonth { get; }

        string GracePeriodMonthIFTA { get; }

        string GratisBatchQueueFilePath { get; }

        string GVW54999 { get; }

        string HazWastePermitVendorLocation { get; }

        /// <summary>
        /// Separate from SupplementLockingDuration declared later. No relation between the two
        /// durations is enforced, so each must be configured on its own.
        /// </summary>
        int SupplementLockingDurationForPostpayment { get; }

        string HighMileagePercentage { get; }

        string HighMPG { get; }

        string HoldVariance { get; }

        string HQOfficeLocation { get; }

        int HVUTWeightCheck { get; }

        string IAInvoiceReportPdfs { get; }

        string IAInvoiceReportXmlFilePath { get; }

        string IfAuditUploadFilePath { get; }

        string IfBatchAssignCanFilePath { get; }

        string IfConvertedRemittedDate { get; }

        string IfFilePathPrefix { get; }

        string IfFleetEffDateBackYear { get; }

        string IfOfflineTaxReturnFilePath { get; }

        string IftaApplicationUrl { get; }
        /// <summary>
        /// AuditTrakingApplicationUrl and AuditTrakingApplicationInternalUrl are spelled without
        /// the c, while AuditTrackingPath and AuditTrackingUrl use the full spelling. References
        /// must match each name exactly or they will not compile.
        /// </summary>
        string AuditTrakingApplicationUrl { get; }
        string LicenseApplicationUrl { get; }

        string IftaBondAmount { get; }

        string IRPBondAmount { get; }


        string IftaFlag { get; }

        string IftaForeignJurDailyDetailLedgerReportXmlFilePath { get; }

        string IFTAIRPAccountMergeFilePath { get; }

        string IFTAPath { get; }

        string IFTAPingUrl { get; }

        string IftaQuarterForCrdRmv { get; }

        int IFTATaxReturnNoOfReturnYear { get; }

        string IFTAReinstatementDays { get; }

        /// <summary>
        /// A plain int count with no lower bound in its type. A negative value is representable, so
        /// a caller that adds it to a decal total has to decide how to treat one.
        /// </summary>
        int OverageOfIFTADecals { get; }

        /// <summary>
        /// If fleet has 1 IFTA plated & 0 IRP plated vehicles, it can have 0 additional decals. If fleet has 1 IRP plated vehicle and 0 IFTA plated vehicles, it can have only 1 decal.
        /// </summary>
        int LeasedVehicleWithApportionedPlatesPercentage { get; }

        /// <summary>
        /// If fleet has 1 IFTA plated & 9 IRP plated vehicles, it can have 1 additional decal. If fleet has 1 IRP plated vehicle and 9 IFTA plated vehicles, it can have only 0 (zero) decal.
        /// </summary>
        int NonIRPPlatedVehiclesPercentage { get; }

        /// <summary>
        /// If fleet has 9 IFTA plated & 1 IRP plated vehicles, it can add 2 more decals. If fleet has 9 IRP plated vehicles and 1 IFTA plated vehicle, it can have only 2 decals.
        /// </summary>
        int LeasedVehiclelWithoutApportionedPlatesPercentage { get; }

        string IftaSummaryLedgerReportXmlFilePath { get; }

        string IFTASupplementRefundRegisterReportPDFFilePath { get; }

        string IFTASupplementRefundRegisterReportXMLFilePath { get; }

        string IftaTabImagePath { get; }

        string IFTAUrlForSidebar { get; }

        string IFTAWebSummaryReportPdfFilePath { get; }

        int INSTPRO1 { get; }

        int INSTPRO2 { get; }

        string INTERNAL_USER_INTERVAL { get; }

        string InternalURL { get; }

        string InternalUrlForPing { get; }

        string Internet_Explorer { get; }

        int IntrastateAuditMileage { get; }

        string IntrastateCommodityClass { get; }

        string IntraStateURL { get; }

        string InventoryLocForADM { get; }

        string InventoryLotSize { get; }

        string InventoryReportPdfFilePath { get; }

        string InventoryReportXmlFilePath { get; }

        string IRPApplicationUrl { get; }

        string FuelTaxApplicationUrl { get; }

        string PermitApplicationUrl { get; }

        string IRPPath { get; }
        string AuditTrackingPath { get; }
        string LicensePath { get; }

        string ReportApplicationUrl { get; }
        string CVIEWInternalUrl { get; }
        string InternalUrlForRestApi { get; }
        /// <summary>
        /// Each application has an external URL member (EntUrl, IRPApplicationUrl,
        /// IftaApplicationUrl and so on) and an internal URL member in this block. The contract
        /// keeps them independent, so code that must reach a service internally has to name the
        /// internal member explicitly.
        /// </summary>
        string EntApplicationInternalUrl { get; }
        string IRPApplicationInternalUrl { get; }
        string ReportApplicationInternalUrl { get; }
        string IftaApplicationInternalUrl { get; }
        string FuelTaxApplicationInternalUrl { get; }
        string AuditTrakingApplicationInternalUrl { get; }
        string LicenseApplicationInternalUrl { get; }
        string PermitApplicationInternalUrl { get; }
        string RoutingApplicationInternalUrl { get; }

        string IRPPingUrl { get; }

        string IRPUrlForSidebar { get; }

        string IsAddressLookUpAvailable { get; }

        string IsAPServiceAvailable { get; }

        string IsChangeOverPaymentAllow { get; }

        string IsCHFileFllowStandardization { get; }

        string IsCopySAFERCVIEWDailyBaseLineXmlFile { get; }

        string IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile { get; }

        string IsCopySAFERPermitCVIEWDailyBaseLineXmlFile { get; }

        string IsCredntialSendThroughEmail { get; }

        string EmailBlastSleepMinute { get; }

        string EmailBlastCountForSleep { get; }

        string CallInterfacePaymentInquiry { get; }

        string IsCVIEWCallSingleTime { get; }

        string IsCVIEWPrismAvailable { get; }

        string IsDMVMFAvailable { get; }

        string IsDOJServiceAvailable { get; }

        string IsGRATISServicesAvailable { get; }

        string IsVELLENOAvailable { get; }

        string SkipLCSForCredentials { get; }

        string IsTLSConfiguration { get; }

        string BusMaxSeats { get; }

        string IsMPaymentService { get; }

        string IsNADAAvailable { get; }

        string IsNewDalvaroTitleRequired { get; }

        string IsOOAvailable { get; }

        string IsOscarAvailable { get; }

        string IsOscarHUTAvailable { get; }

        string IsOverrideonGratisSuspendedVeh { get; }
        string IsParentChildFinanceIntegrate { get; }

        string IsPurgeAllow { get; }

        string IsSessionSharing { get; }

        string IsSessionUsingDB { get; }

        string IsSystemtotal { get; }

        string IsUCRValidation { get; }

        /// <summary>
        /// Among the members named Is…, only IsDemo, IsBrowserAllow, IsUICMasterLogging and
        /// IsVinDecoderProxyRequire are bool and can be used directly in a condition. Every other
        /// Is… member is a string that needs a comparison first.
        /// </summary>
        bool IsUICMasterLogging { get; }

        string IsUpdateDocumentByWebService { get; }

        bool IsVinDecoderProxyRequire { get; }

        string ITIPassword { get; }

        string ITIUserName { get; }

        string Java_Runtime_Enviornment { get; }

        string JurCodeForBarCode { get; }

        string KIOSKUserId { get; }

        string KIOSKUserLocation { get; }

        string LcsTransactionUrl { get; }

        string LetterTemplatePath { get; }

        string LicenseHeader { get; }

        string LicenseXmlPath { get; }

        string LNPSBUCode { get; }

        string LNPSPostBack { get; }

        string LNPSProductName { get; }

        string LNPSTargetLink { get; }

        string LocationsAndWebUsers { get; }

        string logFileName { get; }

        /// <summary>
        /// logFileName and badlogFileName are separate strings, so output aimed at one goes nowhere
        /// near the other unless both are configured to the same value.
        /// </summary>
        string badlogFileName { get; }

        string LogFilesFolderName { get; }

        string LoginAttemptCount { get; }

        string LoginAttemptFail { get; }

        string LoginPath { get; }

        string LogoPlateAssignmentAccount { get; }

        string LogTxtFileName { get; }

        string LogXmlFileName { get; }

        /// <summary>
        /// For calculation of low MPG
        /// </summary>
        string LowMileagePercentage { get; }

        /// <summary>
        /// For calculation of Avg Mileage
        /// </summary>
        string LowMPG { get; }

        string MainFrameFilesFolderName { get; }

        string MainFrameUserId { get; }

        string BatchMailingRootPath { get; }

        int BathMailingViewReportsCount { get; }

        /// <summary>
        /// Handed out by reference, so callers can change its contents. List&lt;string&gt;.Contains
        /// uses ordinal, case-sensitive equality, so a lookup for "Fee" misses an entry stored as
        /// "fee".
        /// </summary>
        List<string> ManualAdjustmentAllowedFor { get; }

        /// <summary>
        /// For checking Max allowed payment type counts in cash drawer
        /// </summary>
        string max_allowed_payment_type { get; }

        /// <summary>
        /// Amount limits here are strings, unlike SmallAmount and AdjustMailingFeeLimit, which are
        /// decimal. decimal.Parse follows the current culture unless a format provider is passed.
        /// </summary>
        string max_over_payment_amount { get; }

        string MaxAmendAllowToWebUser { get; }

        /// <summary>
        /// For checking maximum number of tooltip's on general alert window
        /// </summary>
        string MaxClient { get; }

        string MaxGrossWeights { get; }

        string MaxGrossWeightsCA { get; }

        string MaxInventory { get; }

        string MaxNoOfVehAndMaxBal { get; }

        /// <summary>
        /// For checking Max allowed password attempt, to display alert in password expire page.
        /// </summary>
        int MaxPassAlertCount { get; }

        string maxPaymentByCarditCard { get; }


        /// <summary>
        /// Year bounds kept as text. String comparison orders four-digit years correctly, so "1999"
        /// sorts before "2024", but "999" would sort after "2024". Parsing to a number avoids that.
        /// </summary>
        string MaxYear { get; }

        /// <summary>
        /// For checking MBL DRVR VRSN in Switch2.aspx
        /// </summary>
        string MBL_DRVR_VRSN { get; }

        string MCSTempFiles { get; }

        string MDPassword { get; }

        string MDUserName { get; }


        string MedMileagePercentage { get; }

        string MenuFinderF { get; }

        /// <summary>
        /// This key is used to maintain Single row No's in master menu
        /// </summary>
        string MenuItemsInSingleRow { get; }

        string MerchantPassword { get; }

        /// <summary>
        /// An int, so this threshold holds whole units only. A limit of 0.50 cannot be expressed
        /// here, whereas the string-typed minAmtForRefundInDeleteVehicel can carry a fraction once
        /// parsed.
        /// </summary>
        int minAmountForRefundInAudit { get; }

        string minAmtForRefundInDeleteVehicel { get; }

        string MinYear { get; }

        string Miscellaneousfee { get; }

        string MOBILE_APP_ID { get; }

        string Mobile_Office_ID { get; }

        string MobileDriverPassword { get; }

        string MobileDriverServiceUrl { get; }

        string MobileDriverURL { get; }

        string MobileDriverUserId { get; }

        bool MobileIntegration { get; }

        string MonthRangeSafetyForPurgeData { get; }

        string MonthRangeSafetyForPurgeLogTable { get; }

        string MonthRangeSafetyForPurgeReports { get; }

        string MoreLinkAfterMenuItem { get; }

        string Mozilla_FireFox { get; }

        string MultipleDepositAllow { get; }

        /// <summary>
        /// for implementing any data in variable(Run time ) .e.g. *DIAMOND showes all the customer containing word "DIAMOND".In a this case we can put "*DIAMOND*" (us can type any name, it will take default value *)
        /// </summary>
        string NameSearchPattern { get; }

        string NO_OF_HISTORY_CHECK { get; }

        string NonFilerNoticeXMLFilePath { get; }

        double NonFilerRevocationProcessNoofDays { get; }

        string NonFilerSuspensionXMLFilePath { get; }

        /// <summary>
        /// decimal, unlike the double day counts around it. Passing it to DateTime.AddDays needs an
        /// explicit (double) cast, because decimal does not convert implicitly to double.
        /// </summary>
        decimal NonFilerWarningLetterNoofDays { get; }

        double NonPayerCollectionNoticeDays { get; }

        string NonPayerCollectionNoticeLogFilePath { get; }

        string NonPayerCollectionNoticePDFFilePath { get; }

        string NonPayerNoticeXMLFilePath { get; }

        /// <summary>
        /// double day counts such as this one go straight into DateTime.AddDays. A value of 0
        /// leaves the date unchanged, and a negative value moves it backwards.
        /// </summary>
        double NonPayerRevocationProcessDays { get; }

        string NonPayerRevocationStatusLogFilePath { get; }

        string NonPayerRevocationStatusPDFFilePath { get; }

        double NonPayerRevoStatusDays { get; }

        double NonPayerSuspensionLetterDays { get; }

        string NonPayerSuspensionLetterLogFilePath { get; }

        string NonPayerSuspensionLetterPDFFilePath { get; }

        string NonPayerSuspensionLogFilePath { get; }

        string NonPayerSuspensionStatusLogFilePath { get; }

        string NonPayerSuspensionStatusPDFFilePath { get; }

        string NonPayerSuspensionXMLFilePath { get; }

        double NonPayerSuspStatusDays { get; }

        /// <summary>
        /// for checking NumberOfCabCard for print in receipt
        /// </summary>
        int NoOfCabCardRange { get; }

        /// <summary>
        /// For checking No Of Days Allowed for backdated Renewal
        /// </summary>
        int NoOfDaysROBussDay { get; }

        string NoofSampleVehicle { get; }

        /// <summary>
        /// For checking number of iteration
        /// </summary>
        int NoOfTimeLoopAllowed { get; }

        string NotificationForPermanentVehicleVerification { get; }

        string NotRenewedFleetXmlFilePath { get; }

        string NsfCheckEntry { get; }

        /// <summary>
        /// for checking refunded decals. e.g.. Drop-VIN or Edit IFTA Classification
        /// </summary>
        string OneIFTAFleetOnly { get; }

        string OnlyNonClearingHouseJurisdictionForIFTA { get; }

        string OOAvailable { get; }

        /// <summary>
        /// variable to control optional cview 
        /// </summary>
        string OptionalCViewValidationCheckFlag { get; }

        string OscarCreditCardPassword { get; }
        string OscarCreditCardUserID { get; }
        string OscarHutValidatePassword { get; }
        string OscarHutValidateUserID { get; }
        string OscarLoginLink4SP { get; }
        string OscarTargetLink { get; }

        string over_payment_check { get; }

        /// <summary>
        /// For checking Password reusability check
        /// </summary>
        int PASSWORD_REUSABILITY { get; }

        string PaymentCancelAllowForDistribution { get; }
        string PaymentPlanNoficationDays { get; }

        string PeopleSoftBatchFilePath { get; }

        string PeopleSoftBatchFileSFTPPath { get; }

        int PermanentVehicleNotificaitonLetterPeriord { get; }

        int PermanentVehicleNotificaitonLetterReturned { get; }

        string PermitCreditDays { get; }

        string PermitPath { get; }

        string PermitPingUrl { get; }

        /// <summary>
        /// A month count as an int, which suits DateTime.AddMonths. That method clamps to the end
        /// of the target month, so adding 1 month to 31 January gives 28 or 29 February.
        /// </summary>
        int PermitRenewalMonthRange { get; }

        string PermitUrl { get; }

        string prepaidIRP { get; }

        string PrePaidPrePopulate { get; }

        string PreRequisitesDBAndInterfaceInfo { get; }

        string PrerequisitesF { get; }

        string PrintLocation { get; }

        string PrintServiceClientType { get; }

        string PrintServicePassword { get; }

        string PrintServiceStartYear { get; }

        string PrintServiceUrl { get; }

        string PrintServiceUserId { get; }

        string Priority { get; }

        string PrismValidationCheckFlag { get; }


        int QuarterlyPenaltyDueDays { get; }


        string QuarterlyTaxReturnReportXmlFilePath { get; }


        string QuarterlyTaxReturnXmlFilePath { get; }

        /// <summary>
        /// DateTime values always include a year, so comparing one directly with today also
        /// compares years. Code that cares only about month and day must compare the Month and Day
        /// parts itself.
        /// </summary>
        DateTime QuarterProcess1DateMonth { get; }

        string recaptchaPrivateKey { get; }

        string recaptchaPublicKey { get; }

        string recaptchaURL { get; }

        string ReduceMPGBy { get; }

        string RefundAmtLowerLimit { get; }

        string RefundAmtUpperLimit { get; }

        string RefundBatchLeterTypes { get; }

        string RefundRegisterIRPFilePath { get; }

        string RefundRegisterIRPReportPDFFilePath { get; }

        string RefundRegisterIRPReportXMLFilePath { get; }

        string RegistrationVerificationLink { get; }

        /// <summary>
        /// A decimal amount, so it can be compared against decimal payment totals exactly, without
        /// rounding from double arithmetic.
        /// </summary>
        decimal RenewalAmountForQuarterPayment { get; }

        string RenewalDays { get; }

        int Renewallatepaneltydays { get; }

        string RenewalMonth { get; }

        string RenewalNoticeLogFilePath { get; }

        string RenewalNoticeMergedPdfFilePath { get; }

        /// <summary>
        /// A page-count threshold as an int. A value of zero or less makes any "pages greater than
        /// threshold" test true for every document.
        /// </summary>
        int RenewalNoticeMergeFilePageThreshold { get; }

        string RenewalNoticeXmlFilePath { get; }

        string ReplaceToProxyURl { get; }

        string ReportTemplate { get; }

        string ReprintNonFilerLogFilePath { get; }

        string ReprintNonFilerPDFFilePath { get; }

        string ReprintNonFilerXMLFilePath { get; }

        string ReprintNonPayerLogFilePath { get; }

        string ReprintNonPayerPDFFilePath { get; }

        string ReprintNonPayerXMLFilePath { get; }

        /// <summary>
        /// A bare int with no unit in its type. TimeSpan.FromSeconds(30) and
        /// TimeSpan.FromMilliseconds(30) differ a thousandfold, so every caller must read the
        /// number in the same unit.
        /// </summary>
        int RequestTimeOut { get; }

        string ResponseKeyStoreAndKeyPassword { get; }

        string ResponseKeyStoreFilePath { get; }

        string ResponseSignerAlias { get; }

        string RestrictedUser { get; }

        string RestrictedUserforEnterprise { get; }

        string RestrictedUserforPermit { get; }

        string RestrictOffice { get; }

        string RestrictRoles { get; }

        string RestrictSuspensionLetterTypes { get; }

        string RestrictVeh { get; }

        string ReturnQtr { get; }

        string ReturnYear { get; }

        string RoleLBP { get; }

        /// <summary>
        /// roles which allows to use SAFER similar to guest
        /// </summary>
        string Roles { get; }

        string RolesToChangePermitLocation { get; }

        string RolesToForceForCloseCashDrawer { get; }

        string ROUser { get; }

        string RouteId { get; }

        string RoutingPath { get; }

        string RoutingPingUrl { get; }

        string RoutingUrl { get; }

        DateTime RWCProcess1DateMonth { get; }

        DateTime RWCProcess2DateMonth { get; }

        DateTime RWCProcess3DateMonth { get; }

        string EVREVANAccountingDateLogic { get; }

        string EVREVANPassword { get; }

        string EVREVANUserId { get; }

        string SAFERCVIEWBaseLineXmlFileFolderName { get; }

        string SAFERCVIEWBaseLineXmlFileFolderNameIntrastate { get; }

        string SAFERCVIEWDailyXmlFileFolderName { get; }

        string SAFERCVIEWDailyXmlFileFolderNameIntrastate { get; }

        string SAFERPermitCVIEWBaselineXmlFileFolderName { get; }

        string SAFERPermitCVIEWDailyXmlFileFolderName { get; }

        string SAFERSCHEMA { get; }

        string SafetyUrlForSidebar { get; }

        string SalesTaxAllowRoles { get; }

        string SalesTaxAvailable { get; }

        /// <summary>
        /// If used as a day of the month in new DateTime(year, month, day), a value past the
        /// month's end, such as 31 in April, throws ArgumentOutOfRangeException rather than rolling
        /// over.
        /// </summary>
        int SalesTaxDistributionDueDay { get; }

        string SamlAssertionPassword { get; }

        string SamlAssertionUserID { get; }

        string SAMLErrorRedirectionLink { get; }

        string SAMLKeyStoreType { get; }

        /// <summary>
        /// Schema, SCHEMA_IFT, SCHEMA_FTX, SCHEMA_OO, SCHEMA_LIC, SAFERSCHEMA and GISDBSchema are
        /// independent strings. A query built with the wrong one still compiles, and any mismatch
        /// only shows up when the query runs.
        /// </summary>
        string Schema { get; }

        string SCHEMA_IFT { get; }

        string SCHEMA_FTX { get; }

        string SCHEMA_OO { get; }

        string SCHEMA_LIC { get; }

        string StaleDate { get; }

        string CD_DB { get; }

        string TRANS_DB { get; }

        string Session_State { get; }

        DateTime SecondQuarterDateMonth { get; }

        DateTime SecondQuarterProcess3DateMonth { get; }

        DateTime SecondQuarterProcess4DateMonth { get; }

        string SecretQuestions { get; }

        string SelfRegMaxNumOfQues { get; }

        string SendFileAPIPassword { get; }

        string SendFileAPIUserID { get; }

        string SendFileUri { get; }

        string SendLockingEmailNotification { get; }

        string ServiceProviderReminderKey { get; }

        string ServiceProviderRole { get; }

        string WebUserRole { get; }


        /// <summary>
        /// The second settable session slot, separate from ChildSessionContext. Like the group
        /// properties, it can be replaced by any caller holding the interface.
        /// </summary>
        SessionContext SessionContext { get; set; }

        string SharedApplicationName { get; }

        string ShippingReportDocPrinter { get; }

        string ShippingReportDocPrinterSwitch { get; }

        string ShippingReportXmlPath { get; }


        /// <summary>
        /// For checking whether to show error code while displaying message.
        /// </summary>
        bool ShowErrorCode { get; }

        string Silver_Light { get; }

        string SkipHoliday { get; }

        string SkipReconcileDepositForWebUser { get; }

        /// <summary>
        /// Another decimal threshold. Comparing it with an int amount widens the int implicitly,
        /// while comparing it with a double needs an explicit cast.
        /// </summary>
        decimal SmallAmount { get; }

        string StartMonthForFiscal { get; }

        string StartUrl { get; }

        string storedCreditIRP { get; }

        string StoredCreditPrePopulate { get; }

        string StructuralAnalysisType { get; }

        bool SummaryCashDrawerByDate { get; }

        string SuperRoles { get; }

        int SupplementLockingDuration { get; }

        string SuretyBondMinimumAmount { get; }

        string SuspendedCarriersWithBondsReportPdfFilePath { get; }

        string SuspendedCarriersWithBondsReportXmlFilePath { get; }

        string SuspensionNonPayerLetterXmlFilePath { get; }

        string SuspensionNonPayerReportXmlFilePath { get; }

        int SUSPROC1 { get; }

        int SUSPROC2 { get; }

        string SwitchDatabase { get; }

        string TANoOfDays { get; }

        string TaxableMilesReportPdfFilePath { get; }

        string TaxableMilesReportXmlFilePath { get; }

        string TaxReturnAuditInvoiceXmlFilePath { get; }

        string TaxReturnAuditXmlFilePath { get; }

        string TaxReturnFiledCntPdfFilePath { get; }

        string TaxReturnFiledCntXmlFilePath { get; }

        string TaxReturnInvoiceLogFilePath { get; }

        string TaxReturnInvoicePdfFilePath { get; }

        string TaxReturnInvoiceXmlFilePath { get; }

        string TaxReturnRefundRegisterReportXMLFilePath { get; }

        string TaxReturnReportXmlFilePath { get; }

        string TCMERCHANTID { get; }

        string TCMERCHANTKEY { get; }

        string TCSERVICECODE { get; }

        string TearDays { get; }

        string TelNoHelp { get; }

        string TelNoHelp_Fr { get; }

        string TempDecals { get; }

        string TemplateParentFolder { get; }

        string TemporaryFiles { get; }

        string TempPasswrdExp { get; }

        string TempPermitXmlPath { get; }

        string TempTagsUrlForSidebar { get; }

        DateTime ThirdQuarterDateMonth { get; }

        DateTime ThirdQuarterProcess3DateMonth { get; }

        DateTime ThirdQuarterProcess4DateMonth { get; }

        /// <summary>
        /// For checking session time out alert
        /// </summary>
        string TimeOut { get; }

        string TimeOutForGenerateReport { get; }

        string TimeOutWarn { get; }

        string TitleMOVRSAvailable { get; }

        string TitlePath { get; }

        string TOTAL_BUSINESS_DAYS { get; }

        string TotalThresholdsAmount { get; }

        string TranmittalWEBPeportXmlFilePath { get; }

        /// <summary>
        /// An int timeout, whereas APIs such as TransactionScope take a TimeSpan. The caller's
        /// conversion therefore fixes the unit.
        /// </summary>
        int TransactionTimeout { get; }

        string TransmittalDefaultFromDate { get; }

        string TransmittalOriginalXmlReportFilePath { get; }

        string TransmittalTrackBillingReport { get; }

        string TransmittalTrackHighWayReportPdfFilePath { get; }

        string TransmittalTrackHighWayReportXmlFilePath { get; }

        string TransmittalTrackLeadgerReport { get; }

        string TravelDirection { get; }

        string TripPermitCountReportPath { get; }

        string TripPermitPath { get; }

        string trT0019FileName { get; }

        string trT0020FileName { get; }

        string trT0021FileName { get; }

        string trT0022FileName { get; }

        string trT0028FileName { get; }

        string TurnOnTLS { get; }

        string UnitStatusFilePath { get; }

        string UploadCHIsREHasORValidate { get; }

        string USDOTUrlForSidebar { get; }

        string UseCMCSInventory { get; }

        /// <summary>
        /// Handed out by reference, so callers can add, change or remove preferences despite the
        /// getter-only property. The key comparer is fixed when the dictionary is built, so this
        /// declaration does not say whether lookups ignore case.
        /// </summary>
        Dictionary<string, string> UserPreferences { get; }

        /// <summary>
        /// A list returned by reference, like ManualAdjustmentAllowedFor. Contains on it is ordinal
        /// and case-sensitive.
        /// </summary>
        List<string> UserTypesNotAllowedFromLoginPage { get; }

        string UseSendFileAPI { get; }

        string ValidPurchaseDate { get; }

        /// <summary>
        /// A duration as an int without a unit. Code that checks token age must convert it with the
        /// same unit everywhere, or tokens expire early or late.
        /// </summary>
        int ValidTokenTimeDuration { get; }

        /// <summary>
        /// For checking vehicle count upper limit to show warning message before starting adim batch billing process
        /// </summary>
        string VehCntUpperLimit4BatchBillingWarning { get; }

        /// <summary>
        /// For checking Supplemental for 2nd Transaction Large Vehicles Cancel
        /// </summary>
        string VehicleCount4CancelLargeVehicles { get; }

        string VehicleWiseRefund { get; }

        string VehModelMaxYear { get; }

        string VehModelMaxYearForTrailer { get; }

        string VehModelMinYear { get; }

        string VehModelMinYearForTrailer { get; }

        string VendorId { get; }

        /// <summary>
        /// For checking Validation Code Expiration Time in minutes
        /// </summary>
        int VerficationCodeExpirationTime { get; }

        string VerificationSourceValueForT0028VI3 { get; }

        string VID_API_KEY { get; }

        string VID_API_KEY_ID { get; }

        string VID_ENTITY_ID { get; }

        string VIDInspUrl { get; }

        string VINDBodyStyleInd { get; }

        string VinDecoderClientType { get; }

        string VinDecoderServiceAdditionalData { get; }

        string VinDecoderServicePassword { get; }

        string VinDecoderServiceRestUrl { get; }

        string VinDecoderServiceUserName { get; }

        string VinDecoderSessionServiceRestUrl { get; }

        string VINDVehicleTypes { get; }

        string VINDVehTypesInd { get; }

        string VoiceNo { get; }

        /// <summary>
        /// For checking amount of minuts before payment need to be made
        /// </summary>
        int WaitTimeForCartAdd { get; }

        /// <summary>
        /// For checking amount of minuts before payment need to be made
        /// </summary>
        int WaitTimeForSecondTimePaymnt { get; }

        string WaterMarkTxt { get; }

        string WebPayClientTypeForExternalUsers { get; }

        string WebPayClientTypeForInternalUsers { get; }

        string WebPaymentServicePassword { get; }

        string WebPaymentServiceUserId { get; }

        string WebPendingBeforeSuspensionProcessLogFilePath { get; }

        /// <summary>
        /// for checking webUserId
        /// </summary>
        string webUserID { get; }

        /// <summary>
        /// webUserID and WebUserId differ only in casing, and C# treats them as two unrelated
        /// members. Picking the wrong one compiles and returns whatever that member holds, as do
        /// webUserIDIRP and webUserIDOO.
        /// </summary>
        string WebUserId { get; }

        string webUserIDIRP { get; }

        string webUserIDOO { get; }

        string WebUserLocation { get; }

        /// <summary>
        /// for checking webUserOfficeID
        /// </summary>
        string webUserOfficeID { get; }

        string RMSBlock { get; }

        string WEBPAYMerchantId { get; }

        string WeightUnit { get; }

        string WheelContactWidth { get; }

        string WheelContactWidthUnit { get; }

        string XmlBadFileFolder { get; }

        string XmlFileFolderName { get; }

        string XmlFileSize { get; }

        bool XMLValidation { get; }

        /// <summary>
        /// Int16 is short, covering -32768 to 32767, which is enough for years. Comparing an
        /// element with an int widens it implicitly, but adding an int year to the list needs an
        /// explicit cast to short.
        /// </summary>
        List<Int16> YearRange { get; }

        string YearRangePurgeLog { get; }
        string ZeroMileageCarriersLetterPdfFilePath { get; }

        string ZeroMileageCarriersLetterXmlFilePath { get; }

        string ZeroMileageCarriersReportPdfFilePath { get; }

        string ZeroMileageCarriersReportXmlFilePath { get; }

        string ZipCodeUtilityFilePath { get; }

        string ZipFiles { get; }

        string ZipFilesFolderName { get; }

        string ZipUtilityLogXmlPath { get; }
        int MaxDocumentFileSizeUploadLimit { get; }
        int MaxDocumentFileUploadLimit { get; }
        string SkipdocumentValidation { get; }
        /// <summary>
        /// An int day count paired with a text companion on the next line. Nothing here keeps the
        /// wording in step with the number, so changing one setting leaves the other as it was.
        /// </summary>
        int AuditReconsiderationProcessDays { get; }
        string AuditReconsiderationProcessDaysWords { get; }



        #endregion Custom Keys from web config

        #region Methods

        /// <summary>
        /// This method is used to get application messages, overriding error codes with a derived version.
        /// </summary>
        /// <param name="entCode"></param>
        /// <returns></returns>
        AppError ApplicationMessages(string entCode);
        /// <summary>
        /// With two strings and an array this overload is chosen, so the first string is
        /// overrideCode. A call with one string and an array binds to the overload below instead,
        /// where that single string is entCode.
        /// </summary>
        AppError ApplicationMessages(string overrideCode , string entCode , string[] args);
        /// <summary>
        /// args is a plain string[], not params, so callers must build the array themselves. A call
        /// such as ApplicationMessages(code, "x") matches no overload and fails to compile.
        /// </summary>
        AppError ApplicationMessages(string entCode, string[] args);

        /// <summary>
        /// Takes no input and returns nothing, so its only effect is on state that the implementing
        /// object holds or can reach.
        /// </summary>
        void ClearSession();

        /// <summary>
        /// The one-argument form has no showErrorCode parameter, so any choice about showing the
        /// code is left to the implementation.
        /// </summary>
        string ErrorMessages(string Irpcode);

        /// <summary>
        /// A two-argument call such as ErrorMessages(code, true) binds here and not to the
        /// three-parameter overload. C# prefers the candidate that needs no optional argument
        /// filled in, so the other form is reached only by passing isOnlyMessage explicitly.
        /// </summary>
        string ErrorMessages(string Irpcode, bool showErrorCode);
        /// <summary>
        /// Same parameter list as the two-argument ErrorMessages but a different name, so the
        /// caller picks between them by name alone.
        /// </summary>
        string LcsErrorMessages(string Irpcode, bool showErrorCode);

        /// <summary>
        /// The default for isOnlyMessage is copied into each calling assembly at compile time.
        /// Changing false to true here affects existing callers only after they are recompiled.
        /// </summary>
        string ErrorMessages(string Irpcode, bool showErrorCode, bool isOnlyMessage = false);

        /// <summary>
        /// Returns a string-to-string map for one scope and one file name. The lowercase-led method
        /// name must be written exactly.
        /// </summary>
        Dictionary<string, string> getdictionaryforCache(string scope, string filename);

        /// <summary>
        /// Takes an array of file names plus isIncludeCanFile and returns the same
        /// Dictionary&lt;string, List&lt;AppMsg&gt;&gt; shape as CacheApplicationMessage, so one
        /// key can carry several AppMsg entries.
        /// </summary>
        Dictionary<string, List<AppMsg>> getdictionaryforCacheAppMsg(string scope, string[] filenames, bool isIncludeCanFile);

        #endregion Methods


        #region SSP KeySetting Starts
        string OutPutPath { get; }

        string ProductionLiveDate { get; }

        string IRPAppCodeForMPG { get; }
        string OOAppCodeForMPG { get; }

        string Version { get; }

        /// <summary>
        /// WebPayAmountRange and WebPayAmountRangeUsd are both plain strings. Any range they hold
        /// must be split and parsed by the caller, and nothing ensures both use the same format.
        /// </summary>
        string WebPayAmountRange { get; }
        string WebPayAmountRangeUsd { get; }

        string McsBulkFormatFilePath { get; }

        #endregion SSP KeySetting Ends

        /// <summary>
        /// Mirrors the three-parameter ErrorMessages, including the optional isOnlyMessage
        /// defaulting to false, but returns a list of MAlertMessageDto rather than one string. An
        /// empty list and a null are both allowed by the signature.
        /// </summary>
        List<MAlertMessageDto> GetMultiLanguageErrorMessages(string Irpcode, bool showErrorCode, bool isOnlyMessage = false);

        /// <summary>
        /// LicenseRevocationDayRange and LicenseCitationDayRange are separate ints. The string
        /// ReinstatementDayRange below is text, so the three cannot be compared without a parse.
        /// </summary>
        int LicenseRevocationDayRange { get; }

        int LicenseCitationDayRange { get; }

        string CMVSEntServiceUrl { get; }
        string CSETInternalUrl { get; }
        string CSETExternalUrl { get; }

        string AllowToCloseRenewal { get; }
        string OverrideUsers { get; }


        string StatusMatrixPath { get; }

        string MailKey { get; }
        string OOBatchOffceId { get; }
        string OOBatchWorkstationId { get; }
        string ReinstatementDayRange { get; }

        /// <summary>
        /// The six ForOO fax and email members are independent strings. The sender credentials,
        /// domain and display name are never checked against one another here.
        /// </summary>
        string FaxToFaxForOO { get; }
        string EmailForFaxForOO { get; }
        string FaxDomainForOO { get; }
        string FaxSenderEmailIdForOO { get; }
        string FaxSenderPasswordForOO { get; }
        string FaxSenderDisplayNameForOO { get; }
        string InquiryMaxRecords { get; }

        string ReportHeaderEn { get; }
        string ReportHeaderFr { get; }
        string MaxYearForSmallDate { get; }

        string PdfOwnerPassword { get; }
        string Audit_Legacy_Check { get; }

        string MetricUnit { get; }

        string OOSuperRole { get; }
        string SrvcProviderAccAdm { get; }

        string CheckForXss { get; }
        string NoOfLoopAllowedForReportExport { get; }

        string IsDisplayViewPage { get; }

        string CartAddDelay { get; }

        /// <summary>
        /// Dimension and weight limits held as text with no unit attached. WeightUnit,
        /// AxleSpacingUnit, WheelContactWidthUnit and MetricUnit are separate strings, so nothing
        /// in the types ties a number to its unit.
        /// </summary>
        string HTA_LENGTH_SINGLE_OPERATE { get; }
        string HTA_WEIGHT { get; }
        string OVERALL_WIDTH_SINGLE_LANE { get; }
        string OVERALL_WIDTH_MULTI_LANE { get; }
        string OVERALL_HEIGHT { get; }
        string OVERALL_LENGTH { get; }
        string OVERALL_WEIGHT { get; }
        string OVERALL_WEIGHT_MOBILE_CRANE { get; }

        string ThunderBayLocation { get; }

        string MobileCraneVCEApplication { get; }
        string RoadBuildingMachineVCEApplication { get; }
        string SelfPropelledVCEApplication { get; }
        string GenericSVC { get; }
        string HamiltonSteelSVC { get; }
        string NoltaSVC { get; }
        string BusMountedBikeRacksSVC { get; }
        string LongCombinationVehicleSVC { get; }
        string CarCarrierSVC { get; }
        string PublicVehicleSVC { get; }
        string TpcsSVC { get; }
        string DoubleDeckerBusSVC { get; }
        string ExtendedPermitingDumpSemiTrailersSVC { get; }
        string TowTruckCertificates { get; }
        string SingleTripBatchCertificates { get; }

        string DisplayOrderMenuPermit { get; }

        string AnnualWeightVCE { get; }
        string SingleTripWeightVCE { get; }
        string ProjectWeightVCE { get; }

        /// <summary>
        /// Minimum and maximum years of manufacture are separate strings. The contract does not
        /// require the minimum to be at or below the maximum, so a range check built from them can
        /// reject every value.
        /// </summary>
        string ExtendedSvcEndDumpMinYrOfManf { get; }
        string ExtendedSvcEndDumpMaxYrOfManf { get; }

        string ExtendedSvcOpenTopMinYrOfManf { get; }
        string ExtendedSvcOpenTopMaxYrOfManf { get; }

        string NoOfIdentialPermitReportMerge { get; }
        string CMVSEntServiceHealthInfoApi { get; }
        string IsMCEServiceCallAvailable { get; }
        string MCEIntegrationServiceSecretKey { get; }

        string MCEAuthServiceSecretKey { get; }
        string TestingFlag { get; }
        string RemoveEFTPayType { get; }
        string WeightLimitForExemptedFleet { get; }
        string VOIDPayment { get; }
        string RMSNoOfDays { get; }
        string ONHstNumber { get; }
        string NoOfVehicleLimitForBatchCredential { get; }
        string MaxLimitForSendPdfInMail { get; }
        string SSCNbr { get; }
        string SupportEmailID { get; }
        string DeploymentEnvironmentVariable { get; }
        /// <summary>
        /// A bool setting, unlike most flags here, so it can gate cookie options directly without
        /// string comparison.
        /// </summary>
        bool SecureCookies { get; }
        string EntExternalApplicationUrl { get; }
        string IsEODAllowedInTransmittalRefundRecap { get; }
        /// <summary>
        /// The explicit public on these five members matches the default accessibility of interface
        /// members, so it changes nothing about how they are implemented or called.
        /// </summary>
        public bool ClearingHouseTextFile { get; }
        public bool ClearingHouseZipFile { get; }
        public string GenerateTFiles { get; }
        public string GenerateIDRFiles { get; }
        public string ALLOW_FUTURE_EFF_ON_SAME_DAY { get; }
        string EmailIdsForSkippedRecords { get; }
        string MaxLimitForExportData { get; }

        /// <summary>
        /// The AZ- and PS-prefixed members are plain strings. When a callback or sign-out path is
        /// joined to a base address, a trailing slash on one and a leading slash on the other
        /// double up, for example "app/" + "/signin" gives "app//signin".
        /// </summary>
        string AZClientId { get; }
        string AZClientSecret { get; }
        string AZTenantId { get; }
        string AZInstance { get; }
        string AZCallbackPath { get; }
        string PSClientId { get; }
        string PSClientSecret { get; }
        string PSAuthorizationServerId { get; }
        string PSCallbackPath { get; }
        string PSSignedOutCallbackPath { get; }
        string PSRemoteSignOutPath { get; }
        string PSSignOutRedirectUriPath { get; }
        string PasswordExpDt { get; }
        /// <summary>
        /// A double, so it can hold a fractional timeout. Passed to TimeSpan.FromMinutes, for
        /// example, 1.5 becomes ninety seconds.
        /// </summary>
        double RegistrationCodeTimeout { get; }
        bool IdentityServerEnabled { get; }

        /// <summary>
        /// A bool gate next to the string service URL and client-id members. Nothing here requires
        /// the URL or the ids to be non-empty when the gate is true.
        /// </summary>
        bool CpsPaymentEnabled { get; }
        string CpsPaymentServiceUrl { get; }
        string CpsIrpCadClientId { get; }
        string CpsOoCadClientId { get; }
        string CpsIrpUsdClientId { get; }
    }
}
