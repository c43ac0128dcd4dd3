/*
 * Declares a settings contract in which most members are get-only properties typed as string, int,
 * bool, decimal, DateTime, arrays, lists or dictionaries. Many further settings are methods that
 * take a single string flag, so their value is picked per call. A few methods exchange cached
 * dictionaries and error messages with the implementation. Others deal with merge-file paths and
 * the current directory. The two ErrorMessages members carry their own bodies and return the code
 * they receive.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Interface
{
    public interface IIrpSettings
    {
        /// <summary>
        /// Keyed by int, unlike the string-keyed dictionaries below; reading a missing key through
        /// the indexer throws KeyNotFoundException, so TryGetValue is the lookup that tolerates
        /// missing keys.
        /// </summary>
        Dictionary<int, string> CU02ErrorMessage { get; }
        string A361ExcelFiles { get; }
        /// <summary>
        /// Get-only, so consumers of the interface can read settings but not change them; the only
        /// members that take values in are setDictionary and setErrorMessage.
        /// </summary>
        int AAVTLatePaymentPenaltyDays { get; }
        string AccountsPerCountyPdfFilePath { get; }
        string AddressLablePdfFilePath { get; }
        string AddressLableXmlFilePath { get; }
        int addVehicleDayRange { get; }
        int SuppEffeAllowDaysPast { get; }
        /// <summary>
        /// AdHocMaxRows, AdHocRows and AdHocTotalRecords are typed as string, so any caller that
        /// needs a number has to parse them and handle a null or non-numeric value.
        /// </summary>
        string AdHocMaxRows { get; }
        string AdHocRows { get; }
        string AdHocTempFilePath { get; }
        string AdHocTotalRecords { get; }
        string AdminEmailIds { get; }
        string ApplicationTypeList { get; }
        string ApprovedPdfPath { get; }
        string ApprovedXmlPath { get; }
        int AuditedtWithinYear { get; }
        string AuditGenerateDetailFile { get; }
        string AuditProcess { get; }
        string AuditProcessReadFile { get; }
        string AuditReportXmlPath { get; }
        int AuditSchedulingMinimumYear { get; }
        /// <summary>
        /// decimal, so a fractional value keeps its exact digits; MinimumAmountForConsumption uses
        /// the same type.
        /// </summary>
        decimal AuditSchedulingPercentageOfAccounts { get; }
        string AuditSchedulingReportPath { get; }
        string AuditSelection { get; }
        string AuditSelectionReadFiles { get; }
        string AuditSelectionResultFilePath { get; }
        string AuditSummaryReportPath { get; }
        string AuditUploadFilePath { get; }
        string AuditZeroSupplementOnly { get; }
        string BackUpFolderPath { get; }
        string BankDepositControlPath { get; }
        string BaseJurFeeGLCode { get; }
        string BatchCredentialMergeFilePath { get; }
        string BatchRenewalTextFile { get; }
        string BilledRecordReport { get; }
        /// <summary>
        /// Returned as List&lt;string&gt;, a mutable type, so a caller could add or remove entries
        /// unless the implementation hands out a separate copy.
        /// </summary>
        List<string> CabcardPrinters { get; }
        string CabCardXmlPath { get; }
        /// <summary>
        /// Returns a string-to-string map selected by a user language preference string; what comes
        /// back for an unknown preference is left to the implementation.
        /// </summary>
        Dictionary<string, string> CacheErrormessage(string UserLanguagePref);
        string CancelRefund { get; }
        /// <summary>
        /// BatchOffceId and the many members shaped like it take a string flag, so one setting name
        /// can yield a different value per flag; the interface fixes no list of accepted flag
        /// values.
        /// </summary>
        string BatchOffceId(string flag);
        string BatchWorkstationId(string flag);
        string CensusValidationFlag(string flag);
        string CheckForXss { get; }
        string ClearingHouseUploadFilePath { get; }
        string CMVFeeDistCSVFiles { get; }
        string CMVFeeDistExcelFiles { get; }
        string CMVFeeDistMainFolder { get; }
        string CMVFeeDistMatrixManualCounty { get; }
        string CMVFeeDistPDFFiles { get; }
        string CryptographyKey(string flag);
        /// <summary>
        /// The only array-typed setting; an array can't grow, but a caller can still overwrite its
        /// elements.
        /// </summary>
        string[] ConvertUserId { get; }
        string CountyAppraiserReportPath { get; }
        string CountyFeeDistPDFFiles { get; }
        string CountyUseTaxReport { get; }
        string CoversheetBarcodePath { get; }
        string CreateUserOnAccountCreation { get; }
        string CSETUrl { get; }
        string CSRDailyDetailReportPdf { get; }
        string CurrentDirectory { get; }
        string CurrentTAPdfPath { get; }
        string CurrentTAXmlPath { get; }
        string CustomerMailAddressDisplayName(string flag);
        string CustomerToExtUserCnt { get; }
        string CViewUserName(string flag);
        string CViewUserPwd(string flag);
        string CvorCheckFlag(string flag);
        string DailyAccountingReport { get; }
        string DailyDetailPrePaymentReportPdf { get; }
        string DailyDetailPrePaymentReportXml { get; }
        string DailyDetailRefundReportPdf { get; }
        string DailyDetailRefundReportXml { get; }
        string DailyDetailReportPdf { get; }
        string DailyDetailReportXml { get; }
        /// <summary>
        /// These day counts and offsets are plain ints; the interface sets no range, so zero or
        /// negative values are not ruled out here.
        /// </summary>
        int DayForNextMonthEffDate { get; }
        int DaysDiffForDelinqAUD { get; }
        int DaysDiffForDelinqRepGenTEAR { get; }
        int DaysDiffForSuppEffDate { get; }
        int DaysDiffForSupsRepGenSHP { get; }
        int DaysDiffForSupsRepGenTEAR { get; }
        int DaysDiffForSuspAUD { get; }
        string DefaultCabCardNbr { get; }
        string DefaultOutOfCountryZip { get; }
        string DefaultOutOfStateCounty { get; }
        string DefaultVehCl { get; }
        string DefaultVehPNum { get; }
        string DeletedRecordReport { get; }
        string DeliquencyXmlPath { get; }
        string DeliveryDateFuture { get; }
        string DenailXmlPath { get; }
        string DenialBlockSize { get; }
        string DenialPdfPath { get; }
        string DenialSuspensionReport { get; }
        string DeploymentEnvironmentMessage { get; }
        string EnvironmentVariableForUserCredentials { get; }
        string DeploymentEnvironmentVariable { get; }
        List<string> DepositeInfoPrinter { get; }
        string DHBTFReport { get; }
        int DifferenceOfDays { get; }
        string DocumentTrackingXmlPath { get; }
        string DUEL_RENEWAL_KEY { get; }
        string EcTaPdfPath { get; }
        /// <summary>
        /// One of only three bool settings, with IsImplicitSSLMail and ShowErrorCode; flag-named
        /// members such as TestingFlag or IftaFlag are strings instead, so which spellings count as
        /// on is up to the implementation.
        /// </summary>
        bool EditForTesting { get; }
        string EmailBodyForFax { get; }
        string EmailDomainForDeploymentEnv { get; }
        string EmailForFax { get; }
        string EmailSubjectForFax { get; }
        string EnableCU02WebService { get; }
        string EnvironmentVariable { get; }
        string EquipmentByUSDOT { get; }
        string ErrorcorrectionInvoiceXmlPath { get; }
        string ErrorCorrectionValidateXmlFile { get; }
        string EscrowAppTypesFundTransfer { get; }
        string Exception40000ReportFilePath { get; }
        string ExternalLocation { get; }
        /// <summary>
        /// ExternalTimeOut and ExternalTimeOutWarn, like the InternalTimeOut pair, are strings,
        /// whereas TransactionTimeout is an int; the interface states no unit for any of them.
        /// </summary>
        string ExternalTimeOut { get; }
        string ExternalTimeOutWarn { get; }
        string ExtUserOfficeId { get; }
        string ExtUserWorkStationId { get; }
        string FacilNum { get; }
        string FAXContentFilePath { get; }
        string FAXCoverPageFilePath { get; }
        string FaxDomain { get; }
        string FAXHeaderFilePath { get; }
        string FAXLocalNumberString { get; }
        string FaxSenderDisplayName { get; }
        string FaxSenderEmailId { get; }
        string FaxSenderPassword { get; }
        string FaxToFax { get; }
        string FleetEftDateFuture { get; }
        string FltExpMonLogic { get; }
        string FltExpMinMaxMonth { get; }
        string ForeginJurFeeGLCode { get; }
        string ForgotPasswordMailSubject(string flag);
        string FR30ServiceFlag(string flag);
        string FRPYearMonth { get; }
        string FS6TPdfFiles { get; }
        string FtpPassword { get; }
        string FtpUserId { get; }
        /// <summary>
        /// getBatchCredentialMergeFilePath and getMergeFilePath sit beside the
        /// BatchCredentialMergeFilePath and MergeFilePath properties and take a
        /// withCurrentDirectory bool. How that bool changes the returned string is decided by the
        /// implementation, as are CurrentDirectory and removeCurrentDirectory.
        /// </summary>
        string getBatchCredentialMergeFilePath(bool withCurrentDirectory);
        /// <summary>
        /// Looks up a string-to-string map by a scope and a file name; setDictionary also takes a
        /// scope string, and how scopes used for storing relate to scopes used for reading is
        /// defined by the implementation.
        /// </summary>
        Dictionary<string, string> getdictionaryforCache(string scope, string filename);
        string getMergeFilePath(bool withCurrentDirectory);
        string GenerateCoversheet { get; }
        string HandLog { get; }
        string HandLogTempFilePath { get; }
        string IftaFlag { get; }
        string VELLENOUserId { get; }
        int InactiveAccountDays { get; }
        string IndPercentage { get; }
        string InternalTimeOut { get; }
        string InternalTimeOutWarn { get; }
        int InvalidCustomerNumber { get; }
        string InventoryBatchFile { get; }
        string InventoryBatchLogFilePath { get; }
        string InvoiceXmlPath { get; }
        string IN12ValidateFlag(string flag);
        string IRBPassword { get; }
        string IRBUser { get; }
        string IRPCoversheetFilePath { get; }
        string IrpUpdateFeeType { get; }
        string IsDirectCviewDatabaseAccess { get; }
        string PayReceiptTransType { get; }
        string IsDisplayDocumentScanLink { get; }
        bool IsImplicitSSLMail { get; }
        string JOB_CTRL_FILE_NAME { get; }
        int LatePaymentPenaltyDays { get; }
        string LedgerDailyPermit { get; }
        string LedgerMergedReportPdf { get; }
        string MailAddressFromDisplayName { get; }
        string MailPassword { get; }
        string MailPort { get; }
        string MailServer { get; }
        string MailUserId { get; }
        int MargeFileSize { get; }
        string MaximumAgeYearsForIRP { get; }
        int MaxNoOfPwrOfAttorney { get; }
        string MaxYear { get; }
        string MCS150BadFile { get; }
        string MCS150BatchFileName { get; }
        string MCS150BatchFilePath { get; }
        string MCS150BatchProcessPath { get; }
        string MCS150ControlFileName { get; }
        string MCS150ControlFilePath { get; }
        string MCS150DBPassword { get; }
        string MCS150DBUserId { get; }
        string MCS150DiscardFile { get; }
        string MCS150LogFile { get; }
        string MCS150ServiceName { get; }
        string MergeFilePath { get; }
        string MinimumAgeYearsForIRP { get; }
        decimal MinimumAmountForConsumption { get; }
        /// <summary>
        /// MinimumRefundAmount is an int while MinimumAmountForConsumption is a decimal, so the
        /// former can hold only whole numbers.
        /// </summary>
        int MinimumRefundAmount { get; }
        string MinYear { get; }
        string MovrsBatchPath { get; }
        string MV185ExcelFiles { get; }
        string MV1PdfPath { get; }
        string MV2PdfPath { get; }
        int NoOfRowsToDisplayInTransactionInq { get; }
        string OnlyNonClearingHouseJurisdiction { get; }
        string OnlyValidGratisCustomerId { get; }
        string OrigApplicationReportPath { get; }
        string outPutPath { get; }
        string OverrideCViewPrismValidationCheckFlag(string flag);
        string OverrideValidationFlag(string flag);
        string PasswordEncryptionPhase { get; }
        string PaymentDetailWithDenialpdf { get; }
        string PaymentReceiptOOPdfPath { get; }
        string PCLookUp { get; }
        string PdfCorrespondencepath { get; }
        string LetterTemplatePath { get; }
        string ReportTemplateFiles { get; }
        string PlateReportPath { get; }
        string PlateReportPdfPath { get; }
        string PrePassBatchProcessPath { get; }
        string PrePassReadFiles { get; }
        string PrePayReportPdf { get; }
        string PrePayReportXml { get; }
        string PrismCensusBaselienDiscardFile { get; }
        string PrismCensusBaselineBadFile { get; }
        string PrismCensusBaselineBatchFileName { get; }
        string PrismCensusBaselineBatchFilePath { get; }
        string PrismCensusBaselineControlFileName { get; }
        string PrismCensusBaselineControlFilePath { get; }
        string PrismCensusBaselineLogFile { get; }
        string QuebecBatchProcessPath { get; }
        string RA35ServiceFlag { get; }
        string Record_ID { get; }
        string RefundDenialLetterForDeletedVehicles { get; }
        string RefundPdfPath { get; }
        string RefundXmlPath { get; }
        string RegPerc { get; }
        int ReinstatementMonth { get; }
        string ReinstatementReportPath { get; }
        /// <summary>
        /// Returns a string for the given path; callers must use the return value, since strings
        /// are immutable and the argument itself is never changed.
        /// </summary>
        string removeCurrentDirectory(string mergeFilePath);
        string RenewalAcceptableProof { get; }
        string RenewalBatchArchivePath { get; }
        string RenewalBatchProcessPath { get; }
        int RenewalDayRange { get; }
        string RenewalMcs150XmlPath { get; }
        string RenewalMergedFilePath { get; }
        string RenewalMileageXmlPath { get; }
        string RenewalNoticeFilePathToAppend { get; }
        string RENEWALUPCTLIN { get; }
        string RENEWALUPCTLOUT { get; }
        string RENEWALUPCTLOUTSFTP { get; }
        string RENEWALUPIN { get; }
        string RENEWALUPOUT { get; }
        string RG01ServiceFlag(string flag);
        string RG03ErrorsFilePath { get; }
        string RG03ValidationCheckFlag(string flag);
        string RG08ServiceFlag(string flag);
        string RG20ServiceFlag(string flag);
        string RoleLBP { get; }
        string RG03CheckFlag(string flag);
        string SalestaxBatchProcessFilePath { get; }
        string SalesTaxDistributionFilePath { get; }
        string SavedReportFolder { get; }
        string SCFeesReport { get; }
        string ScLogoPath { get; }
        string ScreenCapturePath { get; }
        /// <summary>
        /// setDictionary and setErrorMessage are the only members that accept dictionaries; every
        /// other dictionary-typed member hands one out.
        /// </summary>
        void setDictionary(Dictionary<string, string> dictionary, string scope);
        /// <summary>
        /// The default for Context belongs to this interface declaration: a call through an
        /// IIrpSettings reference passes null when Context is omitted, even if the implementing
        /// method declares a different default.
        /// </summary>
        void setErrorMessage(Dictionary<string, string> dictionary, SessionContext Context = null);
        int SecondHalfNoticeMergeFileSize { get; }
        string SecondHalfNoticePdfPath { get; }
        string SecondHalfPaymentNoticeSummaryReportPath { get; }
        string SecondHalfPaymentReportPath { get; }
        string SecretQuestions { get; }
        string SecurityUrl { get; }
        string SendEmailNotificationForRenewalNotice { get; }
        string ServiceProviderReminderKey { get; }
        bool ShowErrorCode { get; }
        string SkipDocumentRequirment { get; }
        string SkipUserIdForDelinquency { get; }
        /// <summary>
        /// The only DateTime setting; if an implementation returns default(DateTime), that equals
        /// DateTime.MinValue and compares earlier than any real date.
        /// </summary>
        DateTime SpecialFeeEffDate { get; }
        string SSCNbr { get; }
        /// <summary>
        /// The three Regex-named settings are plain strings; nothing in the interface compiles or
        /// checks them as patterns, so an invalid pattern would only fail where a caller builds a
        /// Regex from it.
        /// </summary>
        string SSCNbrRegex { get; }
        string EmissionNbrRegex { get; }
        string PMINbrRegex { get; }
        string StaleDatedsupplementsLogFilePath { get; }
        string SummaryDailyDetailReportPdf { get; }
        string SummaryDailyDetailReportXml { get; }
        string SuperRoles { get; }
        int SuppEffeOverrDays { get; }
        string SupplementFlag(string flag);
        string SupportEmailID { get; }
        string SuspensionXmlPath { get; }
        string TaXmlPath { get; }
        string TearCorrespondeceFile { get; }
        string TEARRePath { get; }
        string TearSuspensionBatchLogPath { get; }
        string TestingFlag { get; }
        string TitleReportPdfPath { get; }
        string TitleStatusMisMatchReportPath { get; }
        string TitleMatchErrorFlag(string flag);
        string TitleVinCheck { get; }
        int TransactionTimeout { get; }
        string TransmittalNoticePath { get; }
        string UntitledVehiclePdfPath { get; }
        string UntitledVehicleXmlPath { get; }
        string ValidateAccountInfoFromLCS { get; }
        /// <summary>
        /// VehicleDoc, VehicleFuel and HalfPayment are string-keyed maps; as with CU02ErrorMessage,
        /// reading a missing key through the indexer throws.
        /// </summary>
        Dictionary<string, string> VehicleDoc { get; }
        Dictionary<string, string> VehicleFuel { get; }
        string VehiclePermitPdfPath { get; }
        string VehiclesBilledPdfPath { get; }
        string VehiclesBilledXmlPath { get; }
        string VehiclesDeletedPdfPath { get; }
        string VehiclesDeletedXmlPath { get; }
        string VehiclesReprintPdfPath { get; }
        string ViewLetterPdfPath { get; }
        string VINAChecking { get; }
        string VinCheckPassword { get; }
        string VinCheckUrl { get; }
        string VinCheckUserId { get; }
        string VolpeEmailAddress { get; }
        string VolpeEmailBody { get; }
        string VolpeEmailSubject { get; }
        string WarningSuspension { get; }
        string WaterMarkTxt { get; }
        string WebSupEffDtEnable { get; }
        string XslFilePath { get; }
        int YearsForVehicleSafetyReport { get; }
        Dictionary<string, string> HalfPayment { get; }
        string VehSafetyEmailSubject { get; }
        string VehSafetyEmailBody { get; }
        string VehSafetyEmailAddress { get; }
        int LicenseRenewalDayRange { get; }
        string TransmittalBatFilePath { get; }
        string FltExpMinMaxMonthAfterReinstatementRenewal { get; }
        string DeploymentUrl { get; }
        /// <summary>
        /// The Login members and EstMlgUserId follow the same flag pattern as the settings above:
        /// one string argument selects the value.
        /// </summary>
        string LoginAuthCookie(string flag);
        string LoginBypassFlag(string flag);
        string LoginOfficeId(string flag);
        string LoginRoleId(string flag);
        string LoginUserId(string flag);
        string LoginWorkstationId(string flag);
        string EstMlgUserId(string flag);

        /// <summary>
        /// A static method with a body inside an interface is called through the interface name, as
        /// IIrpSettings.ErrorMessages(code, show), and here returns Irpcode exactly as passed.
        /// </summary>
        public static string ErrorMessages(string Irpcode, bool showErrorCode) { return Irpcode; }

        /// <summary>
        /// A default interface implementation: a class that doesn't declare its own
        /// ErrorMessages(string) still satisfies the interface, but the method is then reachable
        /// only through an IIrpSettings-typed reference, not through a variable of the class type.
        /// </summary>
        public string ErrorMessages(string Irpcode) { return Irpcode; }
    }
}
