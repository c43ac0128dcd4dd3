/*
 * Provides named string values as public static fields: mostly key names, plus a few file names
 * such as "ODOWConfig.xml", "database.properties" and "rpcAuth.properties". A nested static class
 * holds a second group whose literals all match their field names. Each field is initialized from
 * a plain literal when the type is first used, and no initializer reads another field, so the
 * order of declarations has no effect on any value. The fields are neither const nor readonly, so
 * they are shared, assignable process-wide state: a value stored at runtime is what every later
 * reader sees. Several fields hold the same literal but stay independent, so reassigning one does
 * not change its twin.
 */
using System;
using System.Web;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
namespace RoutingGenUtil
{
    /// <summary>
    /// Only static members are declared here, but the class itself is not static, so it can still
    /// be instantiated. An instance exposes nothing, because C# does not let static members be
    /// reached through an instance reference. Because the fields are not const, they cannot serve
    /// as switch case labels or attribute arguments. Other assemblies read the current field value
    /// at run time instead of copying the literal when they compile.
    /// </summary>
    public class RoutingConfigPropertieskeys
    {

        /// <summary>
        /// The constructor sets nothing. Every value comes from its static initializer, which runs
        /// once per application domain before the first use of the type, whether or not an instance
        /// is ever created.
        /// </summary>
        public RoutingConfigPropertieskeys()
        {
        }

        /// <summary>
        /// Here the literal matches the identifier letter for letter, as it does for many fields
        /// below. Where they differ, only the literal is the string a caller receives, so searches
        /// in configuration data must use the literal, not the field name.
        /// </summary>
        static public string MONTHLY_DUE_DATE = "MonthlyDueDate";

        /// <summary>
        /// Holds the same literal as CONFIG_FILE_NAME declared further down. The two are separate
        /// fields, so if one is reassigned at runtime, the other still yields "ODOWConfig.xml".
        /// </summary>
        static public string ODOW_CONFIG_FILE_NAME = "ODOWConfig.xml";
        /// <summary>
        /// Same relationship as above: ERROR_MESSAGES_FILE_NAME also holds "ErrorMessages.xml", and
        /// the two fields can drift apart only if one is reassigned.
        /// </summary>
        static public string ODOW_ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";
        /// <summary>
        /// Shares the literal "config" with CONFIG below. Either field returns the same string
        /// unless one of them is assigned a new value.
        /// </summary>
        static public string ODOWCONFIG = "config";


        static public string ODOWHeader = "ODOWHeader";
        static public string Printer = "Printer";


        //Config File names
        static public string CONFIG_FILE_NAME = "ODOWConfig.xml";
        static public string ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";



        //ODOWConfig.xml keys
        static public string OUTPUT_PATH_KEY = "BatchLogger";




        /// <summary>
        /// Keys in this group are dotted lowercase words. Their spelling does not follow the field
        /// names: for example, BASE_COUNTY_PERCENTAGE_KEY yields "base.cnty.perc", and
        /// BASE_CITY_PERCENTAGE_KEY yields "base.city.perc".
        /// </summary>
        static public string PLATE_STICKER_ALLOCATION_RULE_KEY = "plate.sticker.allocation.rule";
        static public string PENALTY_DURATION_KEY = "penalty.duration";
        static public string BASE_CITY_PERCENTAGE_KEY = "base.city.perc";
        static public string BASE_COUNTY_PERCENTAGE_KEY = "base.cnty.perc";
        static public string BASE_JURIS_CODE_KEY = "base.juris.code";
        static public string BASE_JURIS_NAME_KEY = "base.juris.name";
        static public string PAGE_REFRESH_DURATION_KEY = "page.refresh.duration";
        static public string PRINT_IMPLEMENTATION_KEY = "print.implementation";
        static public string DUEL_RENEWAL_KEY = "dualRenewal.flag";
        /// <summary>
        /// Starts with the same text as DOCU_TRACKING ("documentTracking"), but this is a distinct
        /// string because of its ".range" suffix. An exact-match lookup treats them as unrelated
        /// keys.
        /// </summary>
        static public string DOCUMENT_TRACKING_RANGE = "documentTracking.range";
        static public string INVENTORY_RENGE = "inventory.range";
        static public string FLEET_EXP_MONTH_NOT_IN_KEY = "fleet.exp.month.not.in";
        static public string OVERRIDABLE_ROLE = "overridable.role";
        static public string INVOICE_FROM_ID = "invoice.fromId";

        /// <summary>
        /// "public static" and "static public" declare the same thing in C#. This field's literal
        /// equals ODOWCONFIG's.
        /// </summary>
        public static string CONFIG = "config";
        static public string DAYS_DIFF_FOR_DELIQUENCYREPORT = "DaysDiffForDeliquencyReportGeneration";
        static public string DAYS_DIFF_FOR_SUSPENSIONLETTER = "DaysDiffForSuspensionLetterGeneration";
        static public string FILED_DATE_FOR_PAYMENT = "FiledDateForPayment";
        /// <summary>
        /// The field name is PascalCase, but the literal is dotted lowercase, "vehicle.fuel.type".
        /// The style of the identifier says nothing about the form of the key.
        /// </summary>
        static public string VehicleFuelType = "vehicle.fuel.type";

        public static string VehStatusType = "veh.Status.Type";

        /// <summary>
        /// Unlike most dotted keys here, these literals use capitalized segments. They differ only
        /// in the last segment, "Type" versus "PilotType". Any case-sensitive comparison must
        /// reproduce the capitals exactly.
        /// </summary>
        public static string BodyStyleType = "Body.Style.Type";
        public static string PilotBodyStyleType = "Body.Style.PilotType";

        static public string Restriction511UploadPath = "Restriction511UploadPath";
        static public string requestType = "request.Type";
        static public string PrivateDealerType = "Private.Dealer.Type";

        //Config properties keys        
        static public string ODOW_DATABASE = "odowDatabase";

        /// <summary>
        /// The literal "Domain" is unrelated to the identifier MACHINE_NAME, so a text search for
        /// the identifier will not find the key it stands for.
        /// </summary>
        static public string MACHINE_NAME = "Domain";

        /// <summary>
        /// In the same way, HOST_NAME yields "Host" and USER_ID just below yields "UserId".
        /// </summary>
        static public string HOST_NAME = "Host";

        static public string USER_ID = "UserId";

        /// <summary>
        /// The literal "password" also appears in PASSWORD_KEY and Password further down, which
        /// gives three independent fields with one value. This class holds only these names; no
        /// credential values appear in it.
        /// </summary>
        static public string PASSWORD = "password";
        static public string ROUTING_MAP = "routingMapName";
        static public string MailUserId = "MailUserId";
        static public string MailPassword = "MailPassword";
        static public string PermitUrl = "PermitUrl";
        static public string OpcReturnUrl = "OpcReturnUrl";
        static public string PermitMessageBody = "PermitMessageBody";
        static public string DomainPath = "DomainPath";
        static public string NLETS_USER_ID = "NLETSUserId";
        static public string NLETS_PASSWORD = "NLETSPassword";
        static public string NLETS_FLAG = "NLETSFlag";
        /// <summary>
        /// The literal "IsFromCview" is not derived from the identifier. It is also separate from
        /// CVIEW_KEY further down, which yields "cview.check.on".
        /// </summary>
        static public string CVIEWDATA_FLAG = "IsFromCview";
        /// <summary>
        /// TimeOut yields "TimeOut", while the similarly named TIME_OUT further down yields
        /// "SessionService.Timeout". The two identifiers are alike, but they name different keys.
        /// </summary>
        static public string TimeOut = "TimeOut";
        static public string TimeOutWarn = "TimeOutWarn";
        static public string EscrowAppTypesDeposit = "EscrowAppTypesDeposit";
        static public string EscrowAppTypesFundTransfer = "EscrowAppTypesFundTransfer";
        /// <summary>
        /// These three yield "MaxYear", "MaxYearForSamllDate" and "MinYear". MAX_YEAR_KEY and
        /// MIN_YEAR_KEY further down yield "year.max" and "year.min", which are different strings.
        /// </summary>
        static public string MaxYear = "MaxYear";
        static public string MaxYearForSamllDate = "MaxYearForSamllDate";
        static public string MinYear = "MinYear";
        static public string IrpUpdateFeeType = "IrpUpdateFeeType";
        static public string IrpMessageBody = "IrpMessageBody";
        static public string SecondHalfPenaltyWithoutBond = "SecondHalfPenaltyWithoutBond";
        static public string PenaltyPercent = "PenaltyPercent";
        static public string VehicleDoc = "vehicle.doc";
        static public string HandLog = "HandLog";
        static public string MonthsAllowsFutureInSupplement = "MonthsAllowsFutureInSupplement";
        static public string McsBulkFormatFilePath = "McsBulkFormatFilePath";
        /// <summary>
        /// Version yields "Version", and RoutingVersion further down yields "VERSION". The two
        /// differ only in case, so they coincide under a case-insensitive comparison and are
        /// distinct under an ordinal one.
        /// </summary>
        static public string Version = "Version";
        static public string ConversionDate = "ConversionDate";

        static public string TransactionTimeout = "TransactionTimeout";
        static public string AllowableDriverCount = "AllowableDriverCount";
        static public string RoutingUrl = "RoutingUrl";
        static public string AddConstruction = "AddConstruction";
        static public string EditRestriction = "EditRestriction";
        static public string ConstructionBatch = "ConstructionBatch";
        static public string BuildNetworkDataset = "BuildNetworkDataset";
        static public string RestrictionReportInquiry = "RestrictionReportInquiry";
        static public string AutomatedRoutingFlag = "Automated.Routing.Flag";
        static public string TruckImages = "TruckImages";
        static public string MapImages = "MapImages";
        /// <summary>
        /// Three map-related fields hold unrelated literals: SHORTEST_ROUTING_MAP yields
        /// "Shortest.Routing.Map", ROUTING_MAP yields "routingMapName", and MapName yields
        /// "MapName".
        /// </summary>
        static public string SHORTEST_ROUTING_MAP = "Shortest.Routing.Map";
        static public string CMVSUrl = "CMVSUrl";
        static public string CMVSUserId = "CMVSUserId";
        static public string CMVSPassword = "CMVSPassword";
        static public string CMVSPayment = "CMVSPayment";
        static public string CommonPaymentReport = "CommonPaymentReport";
        static public string CommonPayment = "CommonPayment";

        static public string DMSUrl = "DMSUrl";
        static public string DMSUserId = "DMSUserId";
        static public string DMSPassword = "DMSPassword";
        static public string AdHocRows = "AdHocRows";
        static public string AdHocMaxRows = "AdHocMaxRows";
        static public string AdHocTotalRecords = "AdHocTotalRecords";
        static public string CabcardPrinters = "CabcardPrinters";
        static public string FaxGeneralSubject = "FaxGeneralSubject";
        static public string DisableWebUser = "DisableWebUser";
        static public string InquiryMaxRecords = "InquiryMaxRecords";
        static public string MargeFileSize = "MargeFileSize";
        static public string EditForTesting = "EditForTesting";
        static public string PDFNetResourcePath = "PDFNetResourcePath";
        /// <summary>
        /// The literal starts with a lowercase letter ("invDoc"), while each InvDoc field in the
        /// next block starts with an uppercase one. They differ by more than case, so each is a
        /// separate key.
        /// </summary>
        static public string InvDoc = "invDoc";

        /// <summary>
        /// Each of these five literals equals its own identifier. For example, InvDocMcs150 yields
        /// "InvDocMcs150".
        /// </summary>
        static public string InvDocFHVUT = "InvDocFHVUT";
        static public string InvDocMcs150 = "InvDocMcs150";
        static public string InvDocTitleDoc = "InvDocTitleDoc";
        static public string InvDocPlateReturn = "InvDocPlateReturn";
        static public string InvDocMoreDoc = "InvDocMoreDoc";

        /// <summary>
        /// Report-output keys mostly come in Xml/Pdf pairs that share a stem, such as
        /// PrintPermitXmlPath and PrintPermitPdfPath. In this class, PilotPermitPdfPath and
        /// ViewLetterPdfPath have no Xml partner.
        /// </summary>
        static public string PrintPermitXmlPath = "PrintPermitXmlPath";
        static public string PrintPermitPdfPath = "PrintPermitPdfPath";
        static public string PilotPermitPdfPath = "PilotPermitPdfPath";
        static public string ViewLetterPdfPath = "ViewLetterPdfPath";
        static public string PrintPermitDefinitionUserActivity = "PrintPermitDefinitionUserActivity";

        static public string MonthlyStmtXmlPath = "MonthlyStmtXmlPath";
        static public string MonthlyStmtPdfPath = "MonthlyStmtPdfPath";
        static public string MonthlyStmtSummaryXmlPath = "MonthlyStmtSummaryXmlPath";
        static public string MonthlyStmtSummaryPdfPath = "MonthlyStmtSummaryPdfPath";

        static public string RestrictionReportXmlPath = "RestrictionReportXmlPath";
        static public string RestrictionReportPdfPath = "RestrictionReportPdfPath";
        static public string BridgeAnalysisXmlPath = "BridgeAnalysisXmlPath";
        static public string BridgeAnalysisPdfPath = "BridgeAnalysisPdfPath";

        static public string AnnualPermitXmlPath = "AnnualPermitXmlPath";
        static public string AnnualPermitPdfPath = "AnnualPermitPdfPath";

        static public string InventoryReportPdfFilePath = "InventoryReportPdfFilePath";
        static public string BatchAssignCanFilePath = "BatchAssignCanFilePath";

        /// <summary>
        /// Neither reprint key has a matching Xml key declared in this class.
        /// </summary>
        static public string ReprintMonthlyStmtPdfPath = "ReprintMonthlyStmtPdfPath";
        static public string ReprintMonthlyStmtSummaryPdfPath = "ReprintMonthlyStmtSummaryPdfPath";

        /// <summary>
        /// The file-name literal here is followed by short generic keys. USER_KEY and PASSWORD_KEY
        /// hold the same "user" and "password" literals as User and Password further down.
        /// </summary>
        static public string DB_CONFIG_FILE_NAME = "database.properties";
        static public string CONN_FROM_DATASOURCE_KEY = "db.conn.from.datasource";
        static public string DRIVER_KEY = "driverName";
        static public string URL_KEY = "url";
        static public string USER_KEY = "user";
        static public string PASSWORD_KEY = "password";
        static public string SCHEMA_KEY = "schema";

        /// <summary>
        /// Each echeck variant adds ".echeck" to its base literal: "opc.url" becomes
        /// "opc.url.echeck", and "opc.product.id" becomes "opc.product.id.echeck". OPC_URL_ID_KEY
        /// yields "opc.product.id", not a string built from its identifier.
        /// </summary>
        static public string OPC_URL_KEY = "opc.url";
        static public string OPC_URL_ID_KEY = "opc.product.id";
        static public string OPC_URL_ECHECK_KEY = "opc.url.echeck";
        static public string OPC_URL_ECHECK_ID_KEY = "opc.product.id.echeck";

        static public string CMCS_APPLICATION_CC_REDIRECT_URL = "cmcs.application.cc.redirect.url";

        static public string MAX_YEAR_KEY = "year.max";
        static public string MIN_YEAR_KEY = "year.min";

        /// <summary>
        /// The first two literals start with "java.fee.calculator.ejb.naming", while the third
        /// starts with "mcs.fee.calculator". Matching therefore has to use the full strings, not a
        /// shared prefix.
        /// </summary>
        static public string FEE_CALCULATOR_PROVIDER_URL_KEY = "java.fee.calculator.ejb.naming.provider.url";
        static public string FEE_CALCULATOR_PROVIDER_CONTEXT_KEY = "java.fee.calculator.ejb.naming.factory.initial";
        static public string FEE_CALCULATOR_JNDI_NAME_KEY = "mcs.fee.calculator.ejb.jndi.name";

        static public string RPC_AUTHENTICATION_FILE = "rpcAuth.properties";

        static public string CVIEW_KEY = "cview.check.on";

        /// <summary>
        /// The web-service keys that follow come in threes per service: a URL key, a SOAP action
        /// URI key and an auth prefix key. The usdotvin set uses "web.service.url", while the
        /// loadirpdata URL key yields "loadirpdata.soap.action.url", so one service's pattern
        /// cannot be used to derive another's.
        /// </summary>
        static public string WS_CONFIG_FILE_NAME = "webservice.properties";
        static public string WS_KEY_SECURITY_URL = "security.web.service.url";
        static public string WS_KEY_SECURITY_URI = "security.soap.action.uri";
        static public string WS_KEY_SECURITY_PREFIX = "security.soap.auth.prefix";
        static public string WS_KEY_USDOTVIN_URL = "usdotvin.web.service.url";
        static public string WS_KEY_USDOTVIN_URI = "usdotvin.soap.action.uri";
        static public string WS_KEY_USDOTVIN_PREFIX = "usdotvin.soap.auth.prefix";
        /// <summary>
        /// Each batch literal is the matching usdotvin literal with "batch." in front. For example,
        /// "usdotvin.soap.action.uri" becomes "batch.usdotvin.soap.action.uri".
        /// </summary>
        static public string WS_KEY_BATCH_USDOTVIN_URL = "batch.usdotvin.web.service.url";
        static public string WS_KEY_BATCH_USDOTVIN_URI = "batch.usdotvin.soap.action.uri";
        static public string WS_KEY_BATCH_USDOTVIN_PREFIX = "batch.usdotvin.soap.auth.prefix";
        static public string WS_KEY_LOADIRP_URL = "loadirpdata.soap.action.url";
        static public string WS_KEY_LOADIRP_URi = "loadirpdata.soap.action.uri";
        /// <summary>
        /// This line declares two fields. The second, IF_KEY_RENEWAL_MONTH, yields
        /// "ifta.renewal.month" and is unrelated to the three loadirpdata keys.
        /// </summary>
        static public string WS_KEY_LOADIRP_PREFIX = "loadirpdata.soap.auth.prefix"; static public string IF_KEY_RENEWAL_MONTH = "ifta.renewal.month";

        /// <summary>
        /// In this block the literals mostly do not follow the identifiers. CELTIC_DEPARTMENT_OF
        /// yields "CelticHeader1", DIRECTOR_OF_MOTOR yields "CelticAddLine1", POBOX_KEY yields
        /// "CelticAddLine2", and DES_IA_KEY yields "CelticAddLine3".
        /// </summary>
        static public string CELTIC_DEPARTMENT_OF = "CelticHeader1";
        static public string KS_ISSUEBY = "IssuedBy";
        static public string KS_ADDR1 = "KSAddLine1";
        static public string KS_ADDR2 = "KSAddLine2";
        static public string KS_FAXNO = "KSFaxno";
        static public string KS_PHONENO = "KSPhoneno";
        static public string DIRECTOR_OF_MOTOR = "CelticAddLine1";
        static public string POBOX_KEY = "CelticAddLine2";
        static public string DES_IA_KEY = "CelticAddLine3";
        /// <summary>
        /// The phone and fax fields are declared in the order base, 2, 1, but each literal's suffix
        /// matches its own field, such as TEL_NO2 yielding "TelNo2". Declaration order does not
        /// affect the values.
        /// </summary>
        static public string TEL_NO = "TelNo";
        static public string TEL_NO2 = "TelNo2";
        static public string TEL_NO1 = "TelNo1";
        static public string FAX_NO = "Fax";
        static public string FAX_NO1 = "Fax1";
        static public string FAX_NO2 = "Fax2";
        static public string TIME_OUT = "SessionService.Timeout";
        /// <summary>
        /// These four dotted keys describe a start and an end by day and month. They are declared
        /// as start day, start month, end month, end day, and each literal matches its identifier
        /// in lowercase.
        /// </summary>
        static public string Mlg_Period_Start_Day = "mlg.period.start.day";
        static public string Mlg_Period_Start_Month = "mlg.period.start.month";
        static public string Mlg_Period_End_Month = "mlg.period.end.month";
        static public string Mlg_Period_End_Day = "mlg.period.end.day";

        /// <summary>
        /// Each of the four literals equals its identifier exactly, spelling included, so each one
        /// names a separate key.
        /// </summary>
        static public string AuditReprotline1 = "AuditReprotline1";
        static public string AuditReprotline2 = "AuditReprotline2";
        static public string AuditReprotline3 = "AuditReprotline3";
        static public string AuditReprotline4 = "AuditReprotline4";
        /// <summary>
        /// OutPutFiles and MergeFilePath yield literals that begin with a lowercase letter
        /// ("outPutFiles", "mergeFilePath"). A case-sensitive lookup needs that exact casing.
        /// </summary>
        static public string OutPutFiles = "outPutFiles";
        static public string AuditInfo = "AuditInfo";
        static public string MergeFilePath = "mergeFilePath";
        /// <summary>
        /// Renewal_Mileage is a string field with the value "renewal_mileage". It is unrelated to
        /// the nested type RENEWAL_MILEAGE below, which is a class and not a value.
        /// </summary>
        static public string Renewal_Mileage = "renewal_mileage";
        static public string CurrentDirectory = "CurrentDirectory";
        /// <summary>
        /// These literals carry an "IA" prefix not found in the identifiers. The Pdf ones also drop
        /// the "Path" suffix: CabcardPdfPath yields "IACabCardPdf", and TaPdfPath yields "IATaPdf".
        /// </summary>
        static public string CabcardXmlPath = "IACabCardXmlFilePath";
        static public string TaXmlPath = "IATaXmlFilePath";
        static public string CabcardPdfPath = "IACabCardPdf";
        static public string TaPdfPath = "IATaPdf";
        static public string IACabcardBarcodePath = "IACabcardBarcodePath";
        static public string RenewalMileageXmlPath = "RenewalMileageXmlPath";
        static public string RenewalMileagePdfPath = "RenewalMileagePdfPath";
        static public string InvoiceXmlPath = "InvoiceXmlPath";
        static public string InvoicePdfPath = "InvoicePdfPath";
        static public string PaymentReceiptXmlPath = "PaymentReceiptXmlPath";
        static public string PaymentReceiptPdfPath = "PaymentReceiptPdfPath";
        /// <summary>
        /// From here on, the literals put a lowercase "xml" or "pdf" before "ReportFilePath". For
        /// example, RefundXmlPath yields "RefundxmlReportFilePath", so an identifier cannot be
        /// turned into its key by a fixed rule.
        /// </summary>
        static public string RefundXmlPath = "RefundxmlReportFilePath";
        static public string RefundPdfPath = "RefundpdfReportFilePath";
        static public string DenialXmlPath = "DenailxmlReportFilePath";
        static public string DenailPdfPath = "DenailpdfReportFilePath";
        static public string ApprovedXmlPath = "ApprovedxmlReportFilePath";
        static public string ApprovedPdfPath = "ApprovedpdfReportFilePath";
        static public string ErrorcorrectionXmlPath = "ErrorcorrectionxmlReportFilePath";
        static public string ErrorcorrectionPdfPath = "ErrorcorrectionpdfReportFilePath";
        static public string AuditXmlPath = "AuditReportxmlFilePath";
        static public string AuditPdfPath = "AuditReportpdfFilePath";
        static public string SecondHalfNoticeXmlPath = "SecondHalfNoticxmleFilePath";
        static public string SecondHalfNoticePdfPath = "SecondHalfNoticpdfeFilePath";
        /// <summary>
        /// The vehicle report literals add "FilePath" instead of "Path". For example,
        /// VehiclesDeletedXmlPath yields "VehiclesDeletedXmlFilePath".
        /// </summary>
        static public string VehiclesDeletedXmlPath = "VehiclesDeletedXmlFilePath";
        static public string VehiclesDeletedPdfPath = "VehiclesDeletedPdfFilePath";
        static public string VehiclesBilledXmlPath = "VehiclesBilledXmlFilePath";
        static public string VehiclesBilledPdfPath = "VehiclesBilledPdfFilePath";
        static public string UntitledVehicleXmlPath = "UntitledVehicleXmlPath";
        static public string UntitledVehiclePdfPath = "UntitledVehiclePdfPath";

        /// <summary>
        /// RenewalMergedPath and RenewalReportMergedFilePath further down are two distinct keys
        /// with different literals.
        /// </summary>
        static public string RenewalMergedPath = "RenewalMergedPath";
        static public string RenewalMcs150XmlPath = "RenewalMcs150XmlPath";
        static public string RenewalMcs150PdfPath = "RenewalMcs150PdfPath";
        static public string RenewalVehicleXmlPath = "RenewalVehicleXmlPath";
        static public string RenewalVehiclePdfPath = "RenewalVehiclePdfPath";
        static public string RenewalReportMergedFilePath = "RenewalReportMergedFilePath";
        static public string TransmittalsPath = "TransmittalsPath";
        static public string RenewalBatchProcessPath = "RenewalBatchProcessPath";
        static public string MCS150BatchProcessPath = "MCS150BatchProcessPath";
        /// <summary>
        /// The daily-detail literals equal their identifiers and have no "Path" suffix. For
        /// example, DailyDetailReportXml yields "DailyDetailReportXml".
        /// </summary>
        static public string DailyDetailReportXml = "DailyDetailReportXml";
        static public string DailyDetailReportPdf = "DailyDetailReportPdf";
        static public string SummaryDailyDetailReportXml = "SummaryDailyDetailReportXml";
        static public string SummaryDailyDetailReportPdf = "SummaryDailyDetailReportPdf";
        static public string DailyDetailPrePaymentReportXml = "DailyDetailPrePaymentReportXml";
        static public string DailyDetailPrePaymentReportPdf = "DailyDetailPrePaymentReportPdf";
        static public string DailyDetailRefundReportXml = "DailyDetailRefundReportXml";
        static public string DailyDetailRefundReportPdf = "DailyDetailRefundReportPdf";
        static public string ErrorCorrectionValidateXmlFile = "ErrorCorrectionValidateXmlFile";
        static public string VehicleSaftyCheckTextFile = "VehicleSaftyCheckTextFile";
        static public string DocumentTrackingReportXmlPath = "DocumentTrackingReportXmlPath";
        static public string DOCU_TRACKING = "documentTracking";
        static public string DocumentTrackingPdfPath = "DocumentTrackingPdfPath";
        static public string SuspensionXmlPath = "SuspensionxmlReportFilePath";
        static public string SuspensionPdfPath = "SuspensionpdfReportFilePath";
        static public string DeliquencyXmlPath = "DeliquencyxmlReportFilePath";
        static public string DeliquencyPdfPath = "DeliquencypdfReportFilePath";
        static public string InventoryApplicationType = "InventoryApplicationType";
        static public string XslFilePath = "XslFilePath";

        static public string DeleteRefundReportXmlPath = "DeleteRefundReportXmlPath";
        static public string DeleteRefundReportPdfPath = "DeleteRefundReportPdfPath";
        static public string LedgerMergedReportPdf = "LedgerMergedReportPdf";
        static public string RefundDenialLetterForDeletedVehicles = "RefundDenialLetterForDeletedVehicles";
        static public string ProofOfProrateLetterXmlPath = "ProofOfProrateLetterXmlPath";
        static public string ProofOfProrateLetterPdfPath = "ProofOfProrateLetterPdfPath";
        static public string PermitModuleMatrixPath = "PermitModuleMatrixPath";
        /// <summary>
        /// This key is separate from BlockSize further down, which yields just "BlockSize".
        /// </summary>
        static public string InventoryTransactionBlockSize = "InventoryTransactionBlockSize";
        static public string WebProUserImagePath = "WebProUserImagePath";
        static public string CurrentTAXmlPath = "CurrentTAxmlReportFilePath";
        static public string CurrentTAPdfPath = "CurrentTApdfReportFilePath";
        static public string AccountsPerCountyXmlFilePath = "AccountsPerCountyXmlFilePath";
        static public string AccountsPerCountyPdfFilePath = "AccountsPerCountyPdfFilePath";
        static public string BlockSize = "BlockSize";
        static public string MaxClient = "MaxClient";
        /// <summary>
        /// The literal "leftMargin" is not derived from this field's identifier.
        /// </summary>
        static public string AdobeLeftMargin = "leftMargin";
        /// <summary>
        /// These three yield uppercase literals. Database yields "DATABASE", which is distinct from
        /// "odowDatabase", the key in ODOW_DATABASE.
        /// </summary>
        static public string Server = "SERVER";
        static public string Instance = "INSTANCE";
        static public string Database = "DATABASE";
        /// <summary>
        /// User and Password repeat the literals "user" and "password" held by USER_KEY,
        /// PASSWORD_KEY and PASSWORD.
        /// </summary>
        static public string User = "user";
        static public string Password = "password";
        static public string RoutingVersion = "VERSION";
        static public string StreetNetwork = "StreetNetwork";
        static public string MapName = "MapName";
        static public string GISND = "GISND";
        static public string LetterTemplatePath = "LetterTemplatePath";
        static public string EmailTemplate = "EmailTemplate";
        static public string UserActivityReportPath = "UserActivityReportPath";
        static public string UserActivityDetailPath = "UserActivityDetailPath";
        static public string UserActivityAdminOverridePath = "UserActivityAdminOverridePath";
        static public string UserActivityPaymentDetailPath = "UserActivityPaymentDetailPath";
        static public string CorrReportPublishPath = "CorrReportPublishPath";
        static public string CorrEmailTemplatePublishPath = "CorrEmailTemplatePublishPath";
        static public string CorrBatchProcessPrinterPath = "CorrBatchProcessPrinterPath";
        static public string CorrBatchProcessReportPath = "CorrBatchProcessReportPath";
        /// <summary>
        /// The two watermark keys differ only in their trailing digit.
        /// </summary>
        static public string WaterMarkText1 = "WaterMarkText1";
        static public string WaterMarkText2 = "WaterMarkText2";
        static public string PermitSummaryReportPdfPath = "PermitSummaryReportPdfPath";
        static public string Themes = "Themes";
        static public string Application = "Application";
        static public string OtherFeeGLCode = "OtherFeeGLCode";
        static public string OtherFeeTypeCode = "OtherFeeTypeCode";

        static public string CMCSUrl = "CMCSUrl";
        /// <summary>
        /// Each DEFAULT_ literal in this block equals its identifier exactly.
        /// </summary>
        static public string DEFAULT_TIN_FOR_COMMON_CUSTOMER = "DEFAULT_TIN_FOR_COMMON_CUSTOMER";
        static public string DEFAULT_USDOT_FOR_COMMON_CUSTOMER = "DEFAULT_USDOT_FOR_COMMON_CUSTOMER";
        static public string DEFAULT_CLIENT_STATUS_FOR_COMMON_CUSTOMER = "DEFAULT_CLIENT_STATUS_FOR_COMMON_CUSTOMER";
        static public string DEFAULT_LAST_UPD_USERID_FOR_COMMON_CUSTOMER = "DEFAULT_LAST_UPD_USERID_FOR_COMMON_CUSTOMER";
        /// <summary>
        /// There are eleven PWIZARDQ fields, numbered 1 to 11, and each literal equals its
        /// identifier. Nothing builds these names from a number, so adding a twelfth requires
        /// declaring a new field.
        /// </summary>
        static public string PWIZARDQ1 = "PWIZARDQ1";
        static public string PWIZARDQ2 = "PWIZARDQ2";
        static public string PWIZARDQ3 = "PWIZARDQ3";
        static public string PWIZARDQ4 = "PWIZARDQ4";
        static public string PWIZARDQ5 = "PWIZARDQ5";
        static public string PWIZARDQ6 = "PWIZARDQ6";
        static public string PWIZARDQ7 = "PWIZARDQ7";
        static public string PWIZARDQ8 = "PWIZARDQ8";
        static public string PWIZARDQ9 = "PWIZARDQ9";
        static public string PWIZARDQ10 = "PWIZARDQ10";
        static public string PWIZARDQ11 = "PWIZARDQ11";

        /// <summary>
        /// A static class cannot be instantiated and holds only static members. It is reached
        /// through the outer type: for example,
        /// RoutingConfigPropertieskeys.RENEWAL_MILEAGE.Heading1 yields "Heading1". It is a separate
        /// type from the string field Renewal_Mileage above.
        /// </summary>
        public static class RENEWAL_MILEAGE
        {
            /// <summary>
            /// Every literal in this nested class equals its identifier. The heading fields are
            /// declared as 1 to 3, then 4 to 8, then 9 and 10, with other keys in between, and that
            /// order does not affect any value.
            /// </summary>
            static public string Heading1 = "Heading1";
            static public string Heading2 = "Heading2";
            static public string Heading3 = "Heading3";
            static public string CelticAddress = "CelticAddress";
            static public string MailingAddress = "MailingAddress";
            static public string LicenseYear = "LicenseYear";
            static public string AccountNo = "AccountNo";
            static public string FleetNo = "FleetNo";
            static public string RegistrantsUsdotNo = "RegistrantsUsdotNo";
            static public string Tin = "Tin";
            static public string RegistrantPhone = "RegistrantPhone";
            static public string ContactName = "ContactName";
            static public string ContactPhone = "ContactPhone";
            static public string FaxNo = "FaxNo";
            static public string DoingBusinessAs = "DoingBusinessAs";
            static public string Heading4 = "Heading4";
            static public string Heading5 = "Heading5";
            static public string Heading6 = "Heading6";
            static public string Heading7 = "Heading7";
            static public string Heading8 = "Heading8";
            static public string CommodityClass = "CommodityClass";
            static public string PellavelIntraState = "PellavelIntraState";
            /// <summary>
            /// Like its neighbours, this field yields its own identifier, "IrpIftaMilesSame", as
            /// the key text.
            /// </summary>
            static public string IrpIftaMilesSame = "IrpIftaMilesSame";
            static public string EmailAddress = "EmailAddress";
            static public string Estimated = "Estimated";
            static public string Actual = "Actual";
            static public string TotalFleetMileage = "TotalFleetMileage";
            static public string Heading9 = "Heading9";
            static public string Heading10 = "Heading10";
            static public string By = "By";
            static public string Title = "Title";
            static public string Date = "Date";
            /// <summary>
            /// This is the last key in the nested group, and it yields "NoOfPage".
            /// </summary>
            static public string NoOfPage = "NoOfPage";
        }
    }
}
