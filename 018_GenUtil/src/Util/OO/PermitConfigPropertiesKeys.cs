/*
 * Holds the text of configuration lookup keys, several file names and one path, so that the rest
 * of the program spells each key in one place. Nothing here reads a file or parses a value;
 * callers pass these strings to their own lookups. Members declared const are copied into calling
 * code when it is compiled. The static String members are read at run time, and any code can
 * reassign them, which changes the key for every later reader. Some texts are held by more than
 * one member, so editing one leaves its twins unchanged.
 */
using System;
using System.Linq;


namespace GenUtil.Util.OO
{
    /// <summary>
    /// Every member is static, either through const or an explicit static modifier, and there is
    /// one nested static class, so there is no instance state; members are used through the class
    /// name, as in PermitConfigPropertiesKeys.HTA_WIDTH.
    /// </summary>
    public class PermitConfigPropertiesKeys
    {        
        /// <summary>
        /// This is the only member holding a path rather than a bare key or file name; the leading
        /// tilde is part of the text and nothing here expands it.
        /// </summary>
        public const string CONFIG_ODOW_XML_FILE_NAME = @"~/XML/XMLValikdation.xml";

        /// <summary>
        /// The five HTA keys and the six OVERALL keys are const, and each text equals its member
        /// name. Because they are const they can be switch case labels or attribute arguments, but
        /// changing a text means recompiling every assembly that uses it, since the value is copied
        /// into the caller.
        /// </summary>
        public const string HTA_WIDTH = "HTA_WIDTH";
        public const string HTA_HEIGHT = "HTA_HEIGHT";
        public const string HTA_LENGTH = "HTA_LENGTH";
        public const string HTA_LENGTH_SINGLE_OPERATE = "HTA_LENGTH_SINGLE_OPERATE";
        public const string HTA_WEIGHT = "HTA_WEIGHT";

        /// <summary>
        /// Width has separate single-lane and multi-lane keys, and weight has an extra mobile-crane
        /// key, while height and length have one key each, so a caller must pick the width or
        /// weight key by case.
        /// </summary>
        public const string OVERALL_WIDTH_SINGLE_LANE = "OVERALL_WIDTH_SINGLE_LANE";
        public const string OVERALL_WIDTH_MULTI_LANE = "OVERALL_WIDTH_MULTI_LANE";
        public const string OVERALL_HEIGHT = "OVERALL_HEIGHT";
        public const string OVERALL_LENGTH = "OVERALL_LENGTH";
        public const string OVERALL_WEIGHT = "OVERALL_WEIGHT";
        public const string OVERALL_WEIGHT_MOBILE_CRANE = "OVERALL_WEIGHT_MOBILE_CRANE";

        /// <summary>
        /// ODOW_CONFIG_FILE_NAME and CONFIG_FILE_NAME both hold Config.xml,
        /// ODOW_ERROR_MESSAGES_FILE_NAME and ERROR_MESSAGES_FILE_NAME both hold ErrorMessages.xml,
        /// and ODOWCONFIG and CONFIG both hold config. They are separate fields, so reassigning one
        /// at run time leaves its twin with the old text.
        /// </summary>
        public static String ODOW_CONFIG_FILE_NAME = "Config.xml";
        public static String ODOW_ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";
        public static String ODOWCONFIG = "config";
        public static String ODOWINVOICESETTING = "invoicesetting";
        /// <summary>
        /// The member name CvorCheck differs from its text CvorCheckFlag; search configuration
        /// sources by the text.
        /// </summary>
        public static String CvorCheck = "CvorCheckFlag";

        /// <summary>
        /// The keys from here through ExcludeServiceLocations are const, like the HTA group, with
        /// the same recompile rule when a text changes.
        /// </summary>
        public const string HeadOfficeLocation = "HeadOfficeLocation";
        public const string ThunderBayLocation = "ThunderBayLocation";
        public const string SingleWithinProvinceDistance = "SingleWithinProvinceDistance";
        public const string SingleBorderCrossingDistance = "SingleBorderCrossingDistance";
        public const string SummerMonths = "SummerMonths";
        /// <summary>
        /// The six per-day keys use shortened texts: SN where the name says Single, ProvinceDist or
        /// BdrCross for the distance kind, and LT or MT for less-than or more-than. Only the
        /// more-than keys carry a Summer or Winter suffix; each less-than key has no season.
        /// </summary>
        public const string SingleWithinProvinceDistanceLessthanDays = "SNProvinceDistLTDays";
        public const string SingleWithinProvinceDistanceMorethanDaysSummer = "SNProvinceDistMTDaysSummer";
        public const string SingleWithinProvinceDistanceMorethanDaysWinter = "SNProvinceDistMTDaysWinter";
        public const string SingleBorderCrossingDistanceLessthanDays = "SNBdrCrossDistLTDays";
        public const string SingleBorderCrossingDistanceMorethanDaysSummer = "SNBdrCrossDistMTDaysSummer";
        public const string SingleBorderCrossingDistanceMorethanDaysWinter = "SNBdrCrossDistMTDaysWinter";
        public const string RenewalDays = "RenewalDays";

        /// <summary>
        /// Minimum and maximum year keys come in pairs for the end-dump and open-top cases; nothing
        /// here ties the two values of a pair together.
        /// </summary>
        public const string ExtendedSvcEndDumpMinYrOfManf = "ExtendedSvcEndDumpMinYrOfManf";
        public const string ExtendedSvcEndDumpMaxYrOfManf = "ExtendedSvcEndDumpMaxYrOfManf";
        public const string ExtendedSvcOpenTopMinYrOfManf = "ExtendedSvcOpenTopMinYrOfManf";
        public const string ExtendedSvcOpenTopMaxYrOfManf = "ExtendedSvcOpenTopMaxYrOfManf";
        public const string ExcludeServiceLocations = "ExcludeServiceLocations";

        public static String CONFIG_FILE_NAME = "Config.xml";
        public static String ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";

        /// <summary>
        /// The dotted lower-case texts begin here, unlike the PascalCase keys above. The _KEY
        /// suffix appears only in member names and in no key text anywhere in this class.
        /// </summary>
        public static String OUTPUT_PATH_KEY = "output.path";
        public static String PLATE_STICKER_ALLOCATION_RULE_KEY = "plate.sticker.allocation.rule";

        public static String PENALTY_DURATION_KEY = "penalty.duration";
        /// <summary>
        /// The city and county percentage keys use the shortened words perc and cnty, so a text
        /// search for percentage or county finds neither.
        /// </summary>
        public static String BASE_CITY_PERCENTAGE_KEY = "base.city.perc";
        public static String BASE_COUNTY_PERCENTAGE_KEY = "base.cnty.perc";
        public static String BASE_JURIS_CODE_KEY = "base.juris.code";
        public static String BASE_JURIS_NAME_KEY = "base.juris.name";

        public static String PAGE_REFRESH_DURATION_KEY = "page.refresh.duration";

        public static String PRINT_IMPLEMENTATION_KEY = "print.implementation";
        /// <summary>
        /// The text dualRenewal.flag mixes a camel-case word into the dotted style.
        /// </summary>
        public static String DUEL_RENEWAL_KEY = "dualRenewal.flag";

        /// <summary>
        /// documentTracking.range is its own key; DOCU_TRACKING further down holds
        /// documentTracking, the same text without the .range suffix.
        /// </summary>
        public static String DOCUMENT_TRACKING_RANGE = "documentTracking.range";
        public static String INVENTORY_RENGE = "inventory.range";
        public static String FLEET_EXP_MONTH_NOT_IN_KEY = "fleet.exp.month.not.in";

        public static String OVERRIDABLE_ROLE = "overridable.role";

        public static String INVOICE_FROM_ID = "invoice.fromId";
        public static String CONFIG = "config";
        /// <summary>
        /// These member names are upper case with underscores, while their texts are PascalCase
        /// with no underscores, so a search by member name does not find the configuration entry.
        /// </summary>
        public static String DAYS_DIFF_FOR_DELIQUENCYREPORT = "DaysDiffForDeliquencyReportGeneration";
        public static String DAYS_DIFF_FOR_SUSPENSIONLETTER = "DaysDiffForSuspensionLetterGeneration";
        public static String SecondHalfPenaltyWithoutBond = "SecondHalfPenaltyWithoutBond";
        public static String PenaltyPercent = "PenaltyPercent";
        public static String FILED_DATE_FOR_PAYMENT = "FiledDateForPayment";

        /// <summary>
        /// USER_ID holds UserId, a different key from USER_KEY and User further down, which both
        /// hold the lower-case text user.
        /// </summary>
        public static String USER_ID = "UserId";
        public static String ArcGISPassword = "ArcGISPassword";
        public static String MailUserId = "MailUserId";
        public static String MailPassword = "MailPassword";
        /// <summary>
        /// PermitUrl holds PermitPath and RoutingUrl further down holds RoutingPath, so these
        /// member names say Url where their texts say Path.
        /// </summary>
        public static String PermitUrl = "PermitPath";
        public static String OpcReturnUrl = "OpcReturnUrl";
        /// <summary>
        /// TimeOut and TimeOutWarn are separate keys from TIME_OUT further down, whose text is
        /// SessionService.Timeout.
        /// </summary>
        public static String TimeOut = "TimeOut";
        public static String TimeOutWarn = "TimeOutWarn";
        public static String MaxProviderService = "MaxProviderService";
        public static String EscrowAppTypesDeposit = "EscrowAppTypesDeposit";
        public static String PCLookUp = "PCLookUp";
        public static String EscrowAppTypesFundTransfer = "EscrowAppTypesFundTransfer";
        /// <summary>
        /// MaxYear and MinYear are distinct from MAX_YEAR_KEY and MIN_YEAR_KEY, whose texts are
        /// year.max and year.min; reading one pair does not give the other.
        /// </summary>
        public static String MaxYear = "MaxYear";
        public static String MaxYearForSamllDate = "MaxYearForSamllDate";
        public static String MinYear = "MinYear";
        public static String IrpUpdateFeeType = "IrpUpdateFeeType";
        public static String IrpMessageBody = "IrpMessageBody";
  
        /// <summary>
        /// VehicleDoc holds the dotted text vehicle.doc, unlike the PascalCase keys around it.
        /// </summary>
        public static String VehicleDoc = "vehicle.doc";
        public static String HandLog = "HandLog";
        public static String MonthsAllowsFutureInSupplement = "MonthsAllowsFutureInSupplement";
        public static String McsBulkFormatFilePath = "McsBulkFormatFilePath";
        public static String ConversionDate = "ConversionDate";
        public static String TransactionTimeout = "TransactionTimeout";

        public static String RoutingUrl = "RoutingPath";

        //Restriction Admin properities
        public static String RestrictionAdminMailId = "RestrictionAdminMailId";
        /// <summary>
        /// The five keys from AddConstruction to RestrictionReportInquiry belong with
        /// RestrictionAdminMailId under the restriction admin heading, and each text equals its
        /// member name.
        /// </summary>
        public static String AddConstruction = "AddConstruction";
        public static String EditRestriction = "EditRestriction";
        public static String ConstructionBatch = "ConstructionBatch";
        public static String BuildNetworkDataset = "BuildNetworkDataset";
        public static String RestrictionReportInquiry = "RestrictionReportInquiry";

        public static String CabcardPrinters = "CabcardPrinters";
        public static String DisableWebUser = "DisableWebUser";
        public static String InquiryMaxRecords = "InquiryMaxRecords";
        public static String MargeFileSize = "MargeFileSize";
        public static String EditForTesting = "EditForTesting";

        public static String PDFNetResourcePath = "PDFNetResourcePath";

        /// <summary>
        /// InvDoc holds invDoc with a lower-case first letter, while the five InvDoc keys after it
        /// begin with an upper-case I. If a lookup compares text exactly, the case must match.
        /// </summary>
        public static String InvDoc = "invDoc";
        public static String InvDocFHVUT = "InvDocFHVUT";
        public static String InvDocMcs150 = "InvDocMcs150";
        public static String InvDocTitleDoc = "InvDocTitleDoc";
        public static String InvDocPlateReturn = "InvDocPlateReturn";
        public static String InvDocMoreDoc = "InvDocMoreDoc";
        /// <summary>
        /// From TruckImages to AnnualPermitBarcodePath each text equals its member name; all but
        /// TruckImages, MapImages and AttachmentFiles end in Path.
        /// </summary>
        public static String TruckImages = "TruckImages";
        public static String MapImages = "MapImages";
        public static String ApplicationFromPdfPath = "ApplicationFromPdfPath";
        public static String AttachmentFiles = "AttachmentFiles";
        public static String ApplicationFromPdfTempPath = "ApplicationFromPdfTempPath";
        public static String ApplicationCertificatePath = "ApplicationCertificatePath";
        public static String PermitAttachmentPdfPath = "PermitAttachmentPdfPath";
        public static String PrintPermitPdfPath = "PrintPermitPdfPath";
        public static String RestrictionReportXmlPath = "RestrictionReportXmlPath";
        public static String RestrictionReportPdfPath = "RestrictionReportPdfPath";
        public static String AnnualPermitXmlPath = "AnnualPermitXmlPath";
        public static String SingleTripPermitPdfPath = "SingleTripPermitPdfPath";
        public static String AnnualPermitPdfPath = "AnnualPermitPdfPath";
        public static String AnnualPermitBarcodePath = "AnnualPermitBarcodePath";

        public static String VceReportPath = "VceReportPath";
        public static String EscortTypeReportPath = "EscortTypeReportPath";
        public static String PermitIssuanceSummaryReportPath = "PermitIssuanceSummaryReportPath";
        public static String PermitApplicationWorkflowQueueReportPath = "PermitApplicationWorkflowQueueReportPath";
        public static String TransactionrevenueReportPath = "TransactionrevenueReportPath";

        //BEGIN: Routing Direction
        public static String RoutingDirectionAndRestrictionReportPdfPath = "RoutingDirectionAndRestrictionReportPdfPath";
        //END: Routing Direction

        public static String DB_CONFIG_FILE_NAME = "database.properties";
        /// <summary>
        /// These keys follow DB_CONFIG_FILE_NAME, which names a .properties file rather than an XML
        /// one. URL_KEY, USER_KEY and PASSWORD_KEY hold the short texts url, user and password;
        /// User and Password near the end hold the same user and password texts.
        /// </summary>
        public static String CONN_FROM_DATASOURCE_KEY = "db.conn.from.datasource";
        public static String DRIVER_KEY = "driverName";
        public static String URL_KEY = "url";
        public static String USER_KEY = "user";
        public static String PASSWORD_KEY = "password";
        public static String SCHEMA_KEY = "schema";
        public static String MAX_YEAR_KEY = "year.max";
        public static String MIN_YEAR_KEY = "year.min";

        /// <summary>
        /// The three fee calculator texts do not share one prefix: two start with
        /// java.fee.calculator and the JNDI name key starts with mcs.fee.calculator.
        /// </summary>
        public static String FEE_CALCULATOR_PROVIDER_URL_KEY = "java.fee.calculator.ejb.naming.provider.url";
        public static String FEE_CALCULATOR_PROVIDER_CONTEXT_KEY = "java.fee.calculator.ejb.naming.factory.initial";
        public static String FEE_CALCULATOR_JNDI_NAME_KEY = "mcs.fee.calculator.ejb.jndi.name";

        /// <summary>
        /// This is a file name, not a key.
        /// </summary>
        public static String RPC_AUTHENTICATION_FILE = "rpcAuth.properties";

        public static String CVIEW_KEY = "cview.check.on";

        /// <summary>
        /// WS_CONFIG_FILE_NAME is a file name. After it, each web service has a URL, URI and prefix
        /// key, declared in that order, under the security, usdotvin, batch.usdotvin and
        /// loadirpdata prefixes.
        /// </summary>
        public static String WS_CONFIG_FILE_NAME = "webservice.properties";
        public static String WS_KEY_SECURITY_URL = "security.web.service.url";
        public static String WS_KEY_SECURITY_URI = "security.soap.action.uri";
        public static String WS_KEY_SECURITY_PREFIX = "security.soap.auth.prefix";

        public static String WS_KEY_USDOTVIN_URL = "usdotvin.web.service.url";
        public static String WS_KEY_USDOTVIN_URI = "usdotvin.soap.action.uri";
        public static String WS_KEY_USDOTVIN_PREFIX = "usdotvin.soap.auth.prefix";

        public static String WS_KEY_BATCH_USDOTVIN_URL = "batch.usdotvin.web.service.url";
        public static String WS_KEY_BATCH_USDOTVIN_URI = "batch.usdotvin.soap.action.uri";
        public static String WS_KEY_BATCH_USDOTVIN_PREFIX = "batch.usdotvin.soap.auth.prefix";

        /// <summary>
        /// The other three URL texts end in web.service.url, but this one ends in soap.action.url,
        /// the same stem as its URI key, WS_KEY_LOADIRP_URi.
        /// </summary>
        public static String WS_KEY_LOADIRP_URL = "loadirpdata.soap.action.url";
        public static String WS_KEY_LOADIRP_URi = "loadirpdata.soap.action.uri";
        public static String WS_KEY_LOADIRP_PREFIX = "loadirpdata.soap.auth.prefix";

        public static String IF_KEY_RENEWAL_MONTH = "ifta.renewal.month";

        /// <summary>
        /// Headers come in English and French pairs, and each French key is the English text plus
        /// "_FR". WELVIDEX_DEPARTMENT_OF has no French pair among these keys, and its text is
        /// WelvidexHeader1, not its member name.
        /// </summary>
        public static String WELVIDEX_DEPARTMENT_OF = "WelvidexHeader1";
        public static String WELVIDEX_HEADER2 = "WelvidexHeader2";
        public static String WELVIDEX_HEADER2_FR = "WelvidexHeader2_FR";
        public static String WELVIDEX_HEADER3 = "WelvidexHeader3";
        public static String WELVIDEX_HEADER3_FR = "WelvidexHeader3_FR";
        /// <summary>
        /// VCEHeader2 and VCEHeader2_FR follow the same _FR pairing; no VCEHeader1 or VCEHeader3
        /// key is declared in this class.
        /// </summary>
        public static String VCEHeader2 = "VCEHeader2";
        public static String VCEHeader2_FR = "VCEHeader2_FR";

        /// <summary>
        /// KS_ISSUEBY holds IssuedBy and ISSUEDBY_DESIG holds IssuedByDesig, while SIGNATURE is the
        /// one key in this group whose text is upper case.
        /// </summary>
        public static String KS_ISSUEBY = "IssuedBy";
        public static String SIGNATURE = "SIGNATURE";
        public static String ISSUEDBY_DESIG = "IssuedByDesig";

        /// <summary>
        /// The Svc variants have two issued-by keys and two signature keys but a single designation
        /// key, IssuedByDesigSvc.
        /// </summary>
        public static String IssuedBySvc1 = "IssuedBySvc1";
        public static String IssuedBySvc2 = "IssuedBySvc2";
        public static String IssuedByDesigSvc = "IssuedByDesigSvc";
        public static String SignatureSvc1 = "SignatureSvc1";
        public static String SignatureSvc2 = "SignatureSvc2";

        /// <summary>
        /// These three member names say nothing of their key text, which is WelvidexAddLine1 to
        /// WelvidexAddLine3 in order. Look the address lines up by that text.
        /// </summary>
        public static String DIRECTOR_OF_MOTOR = "WelvidexAddLine1";
        public static String POBOX_KEY = "WelvidexAddLine2";
        public static String DES_IA_KEY = "WelvidexAddLine3";
        /// <summary>
        /// TEL_NO, TEL_NO2 and TEL_NO1 are declared out of numeric order. TEL_NO's text TelNo is
        /// also held by TelNo further down, while FAX_NO holds Fax, a different key from the FaxNo
        /// that FaxNo holds.
        /// </summary>
        public static String TEL_NO = "TelNo";
        public static String TEL_NO2 = "TelNo2";
        public static String TEL_NO1 = "TelNo1";
        public static String FAX_NO = "Fax";
        public static String FAX_NO1 = "Fax1";
        public static String FAX_NO2 = "Fax2";
        public static String TIME_OUT = "SessionService.Timeout";

        /// <summary>
        /// The four mileage period keys are declared as start day, start month, end month, end day.
        /// Each date needs its own day and month key.
        /// </summary>
        public static String Mlg_Period_Start_Day = "mlg.period.start.day";
        public static String Mlg_Period_Start_Month = "mlg.period.start.month";
        public static String Mlg_Period_End_Month = "mlg.period.end.month";
        public static String Mlg_Period_End_Day = "mlg.period.end.day";

        /// <summary>
        /// The key texts are spelled exactly as the member names, AuditReprotline1 to
        /// AuditReprotline4.
        /// </summary>
        public static String AuditReprotline1 = "AuditReprotline1";
        public static String AuditReprotline2 = "AuditReprotline2";
        public static String AuditReprotline3 = "AuditReprotline3";
        public static String AuditReprotline4 = "AuditReprotline4";

        /// <summary>
        /// This English and French pair uses En and Fr suffixes, while other pairs here use _FR, or
        /// _Fr for TelNoHelp.
        /// </summary>
        public static String ReportHeaderEn = "ReportHeaderEn";
        public static String ReportHeaderFr = "ReportHeaderFr";

        /// <summary>
        /// OutPutFiles, MergeFilePath and CurrentDirectory hold texts starting with a lower-case
        /// letter, and Renewal_Mileage holds the all-lower-case renewal_mileage.
        /// </summary>
        public static String OutPutFiles = "outPutFiles";

        public static String AuditInfo = "AuditInfo";

        /// <summary>
        /// mergeFilePath is a different key from RenewalMergedPath and RenewalReportMergedFilePath
        /// further down, and from MargeFileSize above.
        /// </summary>
        public static String MergeFilePath = "mergeFilePath";

        public static String ReprintMerge = "ReprintMerge";

        public static String Renewal_Mileage = "renewal_mileage";

        public static String CurrentDirectory = "currentDirectory";

        //IA Certificates
        public static String CabcardXmlPath = "IACabCardXmlFilePath";
        /// <summary>
        /// This group, starting with CabcardXmlPath above, pairs short member names with longer
        /// texts that carry an IA prefix, such as TaXmlPath holding IATaXmlFilePath. The two Pdf
        /// texts end in Pdf with no Path, and IACabcardBarcodePath is the one whose text equals its
        /// name.
        /// </summary>
        public static String TaXmlPath = "IATaXmlFilePath";
        public static String CabcardPdfPath = "IACabCardPdf";
        public static String TaPdfPath = "IATaPdf";
        public static String IACabcardBarcodePath = "IACabcardBarcodePath";

        //IA Renewal Reports
        public static String RenewalMileageXmlPath = "RenewalMileageXmlPath";
        public static String RenewalMileagePdfPath = "RenewalMileagePdfPath";
        public static String InvoicePdfPath = "InvoicePdfPath";
        public static String PaymentReceiptPdfPath = "PaymentReceiptPdfPath";
        /// <summary>
        /// These report pairs have member names ending in XmlPath or PdfPath, but their texts put a
        /// lower-case xml or pdf before ReportFilePath, so RefundXmlPath holds
        /// RefundxmlReportFilePath.
        /// </summary>
        public static String RefundXmlPath = "RefundxmlReportFilePath";             //Refund - Report
        public static String RefundPdfPath = "RefundpdfReportFilePath";
        /// <summary>
        /// DenialXmlPath and DenailPdfPath are spelled differently from each other, but both texts
        /// begin with Denail, so the pair still matches in configuration.
        /// </summary>
        public static String DenialXmlPath = "DenailxmlReportFilePath";             //Denial - Report
        public static String DenailPdfPath = "DenailpdfReportFilePath";
        public static String ApprovedXmlPath = "ApprovedxmlReportFilePath";         //Approved - Report
        public static String ApprovedPdfPath = "ApprovedpdfReportFilePath";
        public static String ErrorcorrectionXmlPath = "ErrorcorrectionxmlReportFilePath";       //Error Correction - Report
        public static String ErrorcorrectionPdfPath = "ErrorcorrectionpdfReportFilePath";
        public static String AuditXmlPath = "AuditReportxmlFilePath";               //Audit - Report
        public static String AuditPdfPath = "AuditReportpdfFilePath";
        /// <summary>
        /// The second-half notice texts place the xml or pdf word inside Notice, as in
        /// SecondHalfNoticxmleFilePath, so search for that exact text.
        /// </summary>
        public static String SecondHalfNoticeXmlPath = "SecondHalfNoticxmleFilePath";       //SecondHalfNotice - Report
        public static String SecondHalfNoticePdfPath = "SecondHalfNoticpdfeFilePath";
        /// <summary>
        /// The VehiclesDeleted and VehiclesBilled texts use XmlFilePath and PdfFilePath with
        /// capital X and P, unlike the lower-case xml and pdf in the pairs above.
        /// </summary>
        public static String VehiclesDeletedXmlPath = "VehiclesDeletedXmlFilePath";         //VehiclesDeleted - Report
        public static String VehiclesDeletedPdfPath = "VehiclesDeletedPdfFilePath";
        public static String VehiclesBilledXmlPath = "VehiclesBilledXmlFilePath";           //VehiclesBilled - Report    
        public static String VehiclesBilledPdfPath = "VehiclesBilledPdfFilePath";
        /// <summary>
        /// From UntitledVehicleXmlPath to TransmittalsPath each text equals its member name;
        /// RenewalMergedPath and RenewalReportMergedFilePath are two separate keys.
        /// </summary>
        public static String UntitledVehicleXmlPath = "UntitledVehicleXmlPath";             //Untiltled Reports
        public static String UntitledVehiclePdfPath = "UntitledVehiclePdfPath";
        public static String RenewalMergedPath = "RenewalMergedPath";                       //Merge Report
        public static String RenewalMcs150XmlPath = "RenewalMcs150XmlPath";                  //Mcs150 Report
        public static String RenewalMcs150PdfPath = "RenewalMcs150PdfPath";
        public static String RenewalVehicleXmlPath = "RenewalVehicleXmlPath";                 //Vehicle Report
        public static String RenewalVehiclePdfPath = "RenewalVehiclePdfPath";
        public static String RenewalReportMergedFilePath = "RenewalReportMergedFilePath";     //RenewalMerged
        public static String TransmittalsPath = "TransmittalsPath";


        //Batch Process
        public static String RenewalBatchProcessPath = "RenewalBatchProcessPath";
        public static String MCS150BatchProcessPath = "MCS150BatchProcessPath";

        //DailyDetail
        public static String DailyDetailPrePaymentReportXml = "DailyDetailPrePaymentReportXml";
        public static String DailyDetailPrePaymentReportPdf = "DailyDetailPrePaymentReportPdf";
        public static String DailyDetailRefundReportXml = "DailyDetailRefundReportXml";
        public static String DailyDetailRefundReportPdf = "DailyDetailRefundReportPdf";

        //Calculate Correction Fee
        public static String ErrorCorrectionValidateXmlFile = "ErrorCorrectionValidateXmlFile";

        //Error Correction Request and Response
        public static String VehicleSaftyCheckTextFile = "VehicleSaftyCheckTextFile";

        public static String DocumentTrackingReportXmlPath = "DocumentTrackingReportXmlPath";
        public static String DOCU_TRACKING = "documentTracking";
        public static String DocumentTrackingPdfPath = "DocumentTrackingPdfPath";

        /// <summary>
        /// These pairs follow the lower-case xml and pdf pattern of the refund pairs, and their
        /// texts keep the Deliquency spelling of the member names, as the
        /// DAYS_DIFF_FOR_DELIQUENCYREPORT text does.
        /// </summary>
        public static String SuspensionXmlPath = "SuspensionxmlReportFilePath";
        public static String SuspensionPdfPath = "SuspensionpdfReportFilePath";
        public static String DeliquencyXmlPath = "DeliquencyxmlReportFilePath";
        public static String DeliquencyPdfPath = "DeliquencypdfReportFilePath";

        public static String InventoryApplicationType = "InventoryApplicationType";
        public static String XslFilePath = "XslFilePath";       

        //Delete Refund Denial Report
        public static String DeleteRefundReportXmlPath = "DeleteRefundReportXmlPath";
        public static String DeleteRefundReportPdfPath = "DeleteRefundReportPdfPath";
        public static String RefundDenialLetterForDeletedVehicles = "RefundDenialLetterForDeletedVehicles";
        public static String ShippingReportPdfPath = "ShippingReportPdfPath";
        public static String RenewalNoticePdfPath = "RenewalNoticePdfPath";
        public static String ReportSubHeader = "ReportSubHeader";
        public static String ReportSubHeader_FR = "ReportSubHeader_FR";

        //ExpiredPermit Report
        public static String ExpiredPermitReportPath = "ExpiredPermitReportPath";
        /// <summary>
        /// RestrictionNotificationReportPath is declared with the string keyword and its neighbours
        /// with String; both name System.String, so the type is the same.
        /// </summary>
        public static String StaleDatedPermitReportPath = "StaleDatedPermitReportPath";
        public static string RestrictionNotificationReportPath = "RestrictionNotificationReportPath";
        public static String HoldQueueBatchReportPath = "HoldQueueBatchReportPath";
        public static String ExpirationReminderNoticeReportPath = "ExpirationReminderNoticeReportPath";

        //Annual batch jobs
        public static String RenewalNoticeBatchProcess = "RenewalNoticeBatchProcess";

        //Permit Report
        public static String ProductionPermitReport = "ProductionPermitReport";

        //Daily production and revenue report
        public static String RevenuePermitReport = "RevenuePermitReport";
        public static String permitVCECancellationDays = "permitVCECancellationDays";
        public static String DailyProductionRevenue = "DailyProductionRevenue";
        public static String OOBatchOffceId = "OOBatchOffceId";
        public static String OOBatchWorkstationId = "OOBatchWorkstationId";
        public static String UpcomingRestrictionExpirationReportPath = "UpcomingRestrictionExpirationReportPath";

        /// <summary>
        /// CoverSheetReportPath holds only CoverSheet, without the ReportPath of its member name.
        /// </summary>
        public static String CoverSheetReportPath = "CoverSheet";

        public static String RenewalNoticeBatchProcessSFTP = "RenewalNoticeBatchProcessSFTP";
        public static String VCETelNo = "VCETelNo";
        /// <summary>
        /// Same text as TEL_NO above, so both members refer to one configuration entry.
        /// </summary>
        public static String TelNo = "TelNo";
        public static String FaxNo = "FaxNo";
        public static String Email = "Email";

        public static String ProofOfProrateLetterXmlPath = "ProofOfProrateLetterXmlPath";
        public static String ProofOfProrateLetterPdfPath = "ProofOfProrateLetterPdfPath";

        public static String InventoryTransactionBlockSize = "InventoryTransactionBlockSize";

        public static String WebProUserImagePath = "WebProUserImagePath";

        public static String CurrentTAXmlPath = "CurrentTAxmlReportFilePath";
        public static String CurrentTAPdfPath = "CurrentTApdfReportFilePath";

        public static String AccountsPerCountyXmlFilePath = "AccountsPerCountyXmlFilePath";
        public static String AccountsPerCountyPdfFilePath = "AccountsPerCountyPdfFilePath";

        /// <summary>
        /// BlockSize holds the upper-case BLOCK_SIZE, a different key from
        /// InventoryTransactionBlockSize above.
        /// </summary>
        public static String BlockSize = "BLOCK_SIZE";
        public static String MaxClient = "MaxClient";

        /// <summary>
        /// The text is just leftMargin, with nothing of the member name's prefix.
        /// </summary>
        public static String AdobeLeftMargin = "leftMargin";

        /// <summary>
        /// Server, Instance and Database hold upper-case texts, RoutingVersion holds VERSION, and
        /// User and Password repeat the texts of USER_KEY and PASSWORD_KEY, so a lookup through
        /// either member reads the same entry.
        /// </summary>
        public static String Server = "SERVER";
        public static String Instance = "INSTANCE";
        public static String Database = "DATABASE";
        public static String User = "user";
        public static String Password = "password";
        public static String RoutingVersion = "VERSION";

        /// <summary>
        /// These fax and mail keys for OO mix const members with static String members, so only the
        /// const ones can be case labels or attribute arguments.
        /// </summary>
        public const string FaxToFaxForOO = "FaxToFaxForOO";
        public const string FaxDomainForOO = "FaxDomainForOO";
        public const string EmailForFaxForOO = "EmailForFaxForOO";
        public const string FaxSenderEmailIdForOO = "FaxSenderEmailIdForOO";
        public const string FaxSenderPasswordForOO = "FaxSenderPasswordForOO";
        public const string FaxSenderDisplayNameForOO = "FaxSenderDisplayNameForOO";
        /// <summary>
        /// MailUserIdForOO and MailPasswordForOO are distinct keys from MailUserId and MailPassword
        /// further up.
        /// </summary>
        public static String MailUserIdForOO = "MailUserIdForOO";
        public static String MailPasswordForOO = "MailPasswordForOO";
        public static String IsAllowToSendMailToClientForOO = "IsAllowToSendMailToClientForOO";
        public static String CCMailIdForOO = "CCMailIdForOO";
        public static String TelNoHelp = "TelNoHelp";
        public static String TelNoHelp_Fr = "TelNoHelp_Fr"; 

        public static String LetterTemplatePath = "LetterTemplatePath";
        public static String EmailTemplate = "EmailTemplate";
        /**RTMN-54*/
        public const string NotRequiredAppStatuses = "NotRequiredAppStatuses";
        public static String CorrEmailTemplatePublishPath = "CorrEmailTemplatePublishPath";



        public const string PdfOwnerPassword = "PdfOwnerPassword";

        /// <summary>
        /// From Application to ExtendedPermitingDumpSemiTrailersSVC each text equals its member
        /// name. These fields are static and not const, so they cannot be case labels and can be
        /// reassigned at run time.
        /// </summary>
        public static String Application = "Application";
        public static String MobileCraneVCEApplication = "MobileCraneVCEApplication";
        public static String RoadBuildingMachineVCEApplication = "RoadBuildingMachineVCEApplication";
        public static String SelfPropelledVCEApplication = "SelfPropelledVCEApplication";
        public static string GenericSVC = "GenericSVC";
        public static string HamiltonSteelSVC = "HamiltonSteelSVC";
        public static string BusMountedBikeRacksSVC = "BusMountedBikeRacksSVC";
        public static string SingleTripBatchCertificates = "SingleTripBatchCertificates";
        public static string TowTruckCertificates = "TowTruckCertificates";
        public static string AnnualWeightVCE = "AnnualWeightVCE";
        public static string SingleTripWeightVCE = "SingleTripWeightVCE";
        public static string ProjectWeightVCE = "ProjectWeightVCE";
        public static string SVCWeightVCE = "SVCWeightVCE";
        public static string SeasonalTotalWeightRequested = "SeasonalTotalWeightRequested";
        public static string ReducedLoadRestrictionAxleWeight = "ReducedLoadRestrictionAxleWeight";
        public static string LongCombinationVehicleSVC = "LongCombinationVehicleSVC";
        public static string CarCarrierSVC = "CarCarrierSVC";
        public static string TpcsSVC = "TpcsSVC";
        public static string NoltaSVC = "NoltaSVC";
        public static string PublicVehicleSVC = "PublicVehicleSVC";
        public static string DoubleDeckerBusSVC = "DoubleDeckerBusSVC";
        public static string ExtendedPermitingDumpSemiTrailersSVC = "ExtendedPermitingDumpSemiTrailersSVC";
        
        /*Route Calculation Notification Service Properties*/
        public const string RestrictionNotificationGPServerURL = "RestrictionNotificationGPServerURL";
        public const string DefaultRoutingMode = "DefaultRoutingMode";
        public const string ExternalRoutingMode = "ExternalRoutingMode";

        /// <summary>
        /// prepaidOO and storedCreditOO start lower case in both name and text.
        /// UpcomingRestrictionsExpiration differs from UpcomingRestrictionExpirationReportPath
        /// above in the plural and the suffix, so the two are different keys.
        /// </summary>
        public const string prepaidOO = "prepaidOO";
        public const string storedCreditOO = "storedCreditOO";
        public const string UpcomingRestrictionsExpiration = "UpcomingRestrictionsExpiration";

        public static String OOSuperRole = "OOSuperRole";

        public const string XMLFilesFolderForOO = "XMLFilesFolderForOO";
        public const string NoOfIdentialPermitReportMerge = "NoOfIdentialPermitReportMerge";
        public const string DailyDetailOOReport = "DailyDetailOOReport";
        public const string SummaryLedgerOOReport = "SummaryLedgerOOReport";
        public const string DailyLedgerOOReport = "DailyLedgerOOReport";
        /// <summary>
        /// StaleDate drops the ForOO suffix that its text StaleDateForOO carries.
        /// </summary>
        public const string StaleDate = "StaleDateForOO";
        public const string ReportSubMostHeader = "ReportSubMostHeader";
        public const string ReportSubMostHeader_FR = "ReportSubMostHeader_FR";
        /// <summary>
        /// This is a separate key from WebProUserImagePath above.
        /// </summary>
        public const string WebProUserImagePathOO = "WebProUserImagePathOO";

        /// <summary>
        /// The renewal mileage report keys are nested here, so callers write
        /// PermitConfigPropertiesKeys.RENEWAL_MILEAGE.Heading1. Each text equals its member name,
        /// and the left-side and right-side notes only group the declarations; nothing in this
        /// class uses that grouping.
        /// </summary>
        public static class RENEWAL_MILEAGE
        {
            //For Renewal Mileage report
            public static String Heading1 = "Heading1";
            public static String Heading2 = "Heading2";
            public static String Heading3 = "Heading3";

            public static String WelvidexAddress = "WelvidexAddress";
            public static String MailingAddress = "MailingAddress";

            //left side Keys

            public static String LicenseYear = "LicenseYear";
            public static String AccountNo = "AccountNo";
            public static String FleetNo = "FleetNo";
            public static String RegistrantsUsdotNo = "RegistrantsUsdotNo";
            public static String Tin = "Tin";
            public static String RegistrantPhone = "RegistrantPhone";
            public static String ContactName = "ContactName";
            public static String ContactPhone = "ContactPhone";
            /// <summary>
            /// Same text as the outer FaxNo. Inside this nested class the unqualified name FaxNo
            /// means this member, and outside it means the outer one.
            /// </summary>
            public static String FaxNo = "FaxNo";
            public static String DoingBusinessAs = "DoingBusinessAs";

            // Right side keys

            public static String Heading4 = "Heading4";
            public static String Heading5 = "Heading5";
            public static String Heading6 = "Heading6";
            public static String Heading7 = "Heading7";
            public static String Heading8 = "Heading8";
            public static String CommodityClass = "CommodityClass";
            public static String PellavelIntraState = "PellavelIntraState";
            public static String IrpIftaMilesSame = "IrpIftaMilesSame";

            public static String EmailAddress = "EmailAddress";
            public static String Estimated = "Estimated";
            public static String Actual = "Actual";
            public static String TotalFleetMileage = "TotalFleetMileage";


            public static String Heading9 = "Heading9";
            public static String Heading10 = "Heading10";
            public static String By = "By";
            public static String Title = "Title";
            public static String Date = "Date";

            //Cover page keys
            public static String NoOfPage = "NoOfPage";
        }

        //Kilometer (metric) based fee settings
        public const string MinNbrOfPermit = "MinNbrOfPermit";
        /// <summary>
        /// MinNbrOfPermit and PercentageVariance are const and sit under the kilometre fee heading;
        /// the class holds only their key texts, not any count or percentage.
        /// </summary>
        public const string PercentageVariance = "PercentageVariance";

        public const string DisplayOrderMenuPermit = "DisplayOrderMenuPermit";
        //EsriApi integration
        public const string IsDisplayViewPage = "IsDisplayViewPage";
        public const string EsriApi = "EsriApi";
        /// <summary>
        /// RefreshingInterval is a different key from PAGE_REFRESH_DURATION_KEY, whose text is
        /// page.refresh.duration; this key and the two above it are const.
        /// </summary>
        public const string RefreshingInterval = "RefreshingInterval";
    }
}
