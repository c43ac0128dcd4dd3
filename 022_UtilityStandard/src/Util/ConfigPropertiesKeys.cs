/*
 * Declares named string fields in ConfigPropertiesKeys and its nested OO class, where each field
 * holds a literal text such as "BaseJuris" or "output.path". Two kinds of field sit side by side.
 * Const fields are fixed at compile time and copied into the code that reads them. Public static
 * string fields keep their value in the type, are read at run time and can be reassigned. Several
 * fields share one text, and some hold a text that differs from their own identifier, so wherever
 * strings are compared the quoted value decides the match, not the field name. Two nested
 * RENEWAL_MILEAGE classes, one in the outer class and one in OO, group a further set of label
 * texts.
 */
using System;
using System.IO;

namespace Utility.Standard.Util
{
    public partial class ConfigPropertiesKeys
    {
        // New Centralized Constants
        public const string BaseJuris = "BaseJuris";
        /// <summary>
        /// The values in this opening group repeat their field names letter for letter. C# compares
        /// strings with == and string.Equals ordinally and with case, so "BaseJurisRouting" matches
        /// only that exact text. For "basejurisrouting" to match, the caller has to pass
        /// StringComparison.OrdinalIgnoreCase or use a case-insensitive comparer itself.
        /// </summary>
        public const string BaseJurisRouting = "BaseJurisRouting";
        /// <summary>
        /// Because IsDemo is const, it can serve as a case label, so switch (text) { case
        /// ConfigPropertiesKeys.IsDemo: ... } compiles. The same switch using
        /// ConfigPropertiesKeys.UseSendFileAPI, a static string declared lower in the class, does
        /// not compile, because case labels need compile-time constants.
        /// </summary>
        public const string IsDemo = "IsDemo";
        /// <summary>
        /// A const value is copied into each assembly that reads it, at the time that assembly is
        /// compiled. If "IsSessionUsingDB" is edited here, a consumer built separately keeps using
        /// the old text until it is rebuilt against the new value. The static string fields lower
        /// in the class are read at run time and do not have this lag.
        /// </summary>
        public const string IsSessionUsingDB = "IsSessionUsingDB";
        public const string IsSessionSharing = "IsSessionSharing";
        public const string SharedApplicationName = "SharedApplicationName";
        public const string ExternalApplicationUrl = "ExternalApplicationUrl";
        public const string EntCustMaxCan = "EntCustMaxCan";

        /// <summary>
        /// Unlike the const fields around it, BatchMailingRootPath is a mutable static field of
        /// type String, which is the System alias for string. Any code can write
        /// ConfigPropertiesKeys.BatchMailingRootPath = "X", and later readers in the same process
        /// then get "X". The field cannot appear in a case label or an attribute argument.
        /// </summary>
        public static String BatchMailingRootPath = "BatchMailingRootPath";

        /// <summary>
        /// Four const fields in this class hold "Config.xml": ConfigFileName, EntConFigfileName,
        /// PermitConFigfileName and CONFIG_FILE_NAME. OO repeats the same text twice more as static
        /// fields. They are separate fields, so changing one literal leaves the others at
        /// "Config.xml"; any code that expects them to agree needs them edited together.
        /// </summary>
        public const string ConfigFileName = "Config.xml";

        /// <summary>
        /// Config here and CONFIG further down both hold "config", lowercase and without an
        /// extension. Despite the similar names they are not interchangeable with the "Config.xml"
        /// fields: an ordinal comparison of "config" with "Config.xml" is false.
        /// </summary>
        public const string Config = "config";

        public const string EntConFigfileName = "Config.xml";

        public const string PermitConFigfileName = "Config.xml";


        public const string CONFIG_FILE_NAME = "Config.xml";
        /// <summary>
        /// These file-name values have no directory part. Path.Combine(folder,
        /// WEB_PROC_CONFIG_FILE_NAME) with folder "C:\app" gives "C:\app\WebProcEditObj.xml".
        /// Passed on its own to a System.IO call such as File.Exists, the bare name is resolved
        /// against the process's current directory.
        /// </summary>
        public const string WEB_PROC_CONFIG_FILE_NAME = "WebProcEditObj.xml";
        public const string ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";
        /// <summary>
        /// ERROR_MESSAGES_FILE_NAME_FR differs from ERROR_MESSAGES_FILE_NAME only by "_fr" before
        /// the extension. Inside OO, ODOW_ERROR_MESSAGES_FILE_NAME and ERROR_MESSAGES_FILE_NAME
        /// repeat the base name, but OO declares no field holding the "_fr" variant.
        /// </summary>
        public const string ERROR_MESSAGES_FILE_NAME_FR = "ErrorMessages_fr.xml";
        public const string MAIL_TXT_FILE_NAME = "ForgotPasswordMailBody.txt";
        /// <summary>
        /// From here through INVOICE_FROM_ID the values are lowercase, dot-separated texts such as
        /// "output.path". The dots are ordinary characters inside the string and C# gives them no
        /// meaning. "output.path" is one flat text, not a route to a nested element, and a lookup
        /// has to supply the dots exactly as written.
        /// </summary>
        public const string OUTPUT_PATH_KEY = "output.path";
        public const string BASE_CITY_PERCENTAGE_KEY = "base.city.perc";
        public const string BASE_COUNTY_PERCENTAGE_KEY = "base.cnty.perc";
        /// <summary>
        /// BASE_JURIS_CODE_KEY ("base.juris.code") and BaseJuris ("BaseJuris") at the top of the
        /// class are different texts. OO redeclares the dotted field with the same text as a static
        /// field. As a result, ConfigPropertiesKeys.BASE_JURIS_CODE_KEY and
        /// ConfigPropertiesKeys.OO.BASE_JURIS_CODE_KEY compare equal, but only the first is a
        /// compile-time constant.
        /// </summary>
        public const string BASE_JURIS_CODE_KEY = "base.juris.code";
        public const string BASE_JURIS_NAME_KEY = "base.juris.name";
        public const string PAGE_REFRESH_DURATION_KEY = "page.refresh.duration";
        public const string PRINT_IMPLEMENTATION_KEY = "print.implementation";
        /// <summary>
        /// The identifier and its value are spelled differently: the field is DUEL_RENEWAL_KEY,
        /// while the string is "dualRenewal.flag". Searching data or logs for the field name will
        /// not find the value; search for the quoted text instead. OO.DUEL_RENEWAL_KEY holds the
        /// same "dualRenewal.flag".
        /// </summary>
        public const string DUEL_RENEWAL_KEY = "dualRenewal.flag";
        /// <summary>
        /// INVENTORY_RENGE holds "inventory.range". As with DUEL_RENEWAL_KEY, comparisons see only
        /// the text, not the identifier. OO.INVENTORY_RENGE carries the identical text, so the two
        /// fields select the same string even though only this one is const.
        /// </summary>
        public const string INVENTORY_RENGE = "inventory.range";
        public const string OVERRIDABLE_ROLE = "overridable.role";
        public const string INVOICE_FROM_ID = "invoice.fromId";
        public const string CONFIG = "config";
        /// <summary>
        /// The DaysDiff… fields keep mixed-case values equal to their identifiers, unlike the
        /// dotted group above. Both styles coexist in one class, so a new field has to copy the
        /// exact text of the entry it will be matched against rather than follow a naming pattern.
        /// </summary>
        public const string DaysDiffForDelinqRepGenTEAR = "DaysDiffForDelinqRepGenTEAR";
        public const string DaysDiffForSupsRepGenSHP = "DaysDiffForSupsRepGenSHP";
        public const string DaysDiffForDelinqAUD = "DaysDiffForDelinqAUD";
        public const string DaysDiffForSuspAUD = "DaysDiffForSuspAUD";
        public const string DaysDiffForSupsRepGenTEAR = "DaysDiffForSupsRepGenTEAR";
        public const string SkipUserIdForDelinquency = "SkipUserIdForDelinquency";
        public const string VehicleFuelType = "vehicle.fuel.type";
        public const string SecurityUrl = "security.url";
        public const string VinCheckUrl = "vin.check.url";
        public const string VinTitleCheck = "vin.title.check";
        /// <summary>
        /// VinCheckUserId and VinCheckPassword each hold only the text of their own name. Like the
        /// other …UserId and …Password fields in this class, they contain a label string and no
        /// credential of their own.
        /// </summary>
        public const string VinCheckUserId = "VinCheckUserId";
        public const string VinCheckPassword = "VinCheckPassword";
        /// <summary>
        /// Value and identifier diverge here: DAYS_DIFF_FOR_SHP_PAYMENT_RECEIPT_DT holds
        /// "DaysDiffForSHPReceiptDt", with no "Payment" in it. The next field holds
        /// "DaysDiffForPastSHPReceiptDt", so the two texts differ only by the inserted word "Past".
        /// </summary>
        public const string DAYS_DIFF_FOR_SHP_PAYMENT_RECEIPT_DT = "DaysDiffForSHPReceiptDt";
        public const string DAYS_DIFF_FOR_PAST_SHP_RECEIPT_DT = "DaysDiffForPastSHPReceiptDt";
        public const string Record_ID = "Record_ID";
        public const string JOB_CTRL_FILE_NAME = "JOB_CTRL_FILE_NAME";
        public const string OOConvertUserId = "OOConvertUserId";
        public const string LedgerWebSummaryForOO = "LedgerWebSummaryForOO";
        public const string RenewalDays = "RenewalDays";
        public const string EscrowAppTypesFundTransfer = "EscrowAppTypesFundTransfer";
        public const string SecretQuestions = "SecretQuestions";
        /// <summary>
        /// MaxYear and MinYear hold "MaxYear" and "MinYear". These differ from MAX_YEAR_KEY
        /// ("year.max") and MIN_YEAR_KEY ("year.min") further down. The pairs look alike but
        /// compare unequal, so using one pair in place of the other changes which text is passed
        /// on. OO repeats both pairs with the same texts.
        /// </summary>
        public const string MaxYear = "MaxYear";
        public const string MinYear = "MinYear";
        public const string FleetEftDateFuture = "FleetEftDateFuture";
        public const string DeliveryDateFuture = "DeliveryDateFuture";
        public const string IrpUpdateFeeType = "IrpUpdateFeeType";
        public const string IrpMessageBody = "IrpMessageBody";
        /// <summary>
        /// VehicleDoc holds the dotted lowercase text "vehicle.doc", unlike the PascalCase fields
        /// around it. OO.VehicleDoc repeats the same text.
        /// </summary>
        public const string VehicleDoc = "vehicle.doc";
        public const string HandLog = "HandLog";
        public const string McsBulkFormatFilePath = "McsBulkFormatFilePath";
        public const string VINAChecking = "VINAChecking";
        public const string Version = "Version";
        public const string ConversionDate = "ConversionDate";
        public const string TransactionTimeout = "TransactionTimeout";
        /// <summary>
        /// HalfPayment holds the all-lowercase "halfpayment". An ordinal comparison with
        /// "HalfPayment" is false, so the casing inside this literal has to be kept exactly as
        /// written.
        /// </summary>
        public const string HalfPayment = "halfpayment";
        /// <summary>
        /// From here on, several fields hold values that differ from their identifiers.
        /// PlatePdfPath holds "PlateReportPdfPath", and EquipmentByUSDOT holds "EquipmentByUsDot"
        /// with different letter case. Renaming a field leaves its value untouched, and editing a
        /// value leaves every reference compiling, so identifier and text can drift apart with no
        /// compiler error.
        /// </summary>
        public const string PlatePdfPath = "PlateReportPdfPath";
        public const string PlateReportPath = "PlateReportPath";
        public const string OrigApplicationReportPath = "OrigApplicationReportPath";
        public const string IRPAnnualReportPath = "IRPAnnualReportPath";
        public const string BatchMisMatchReportPath = "BatchMisMatchReportPath";
        public const string TitleStatusMisMatchReportPath = "TitleStatusMisMatchReportPath";
        public const string EquipmentByUSDOT = "EquipmentByUsDot";
        public const string ReinstatementReportPath = "ReinstatementReportPath";
        public const string SCFeesReport = "SCFeesReport";
        public const string AddressLabelPath = "AddressLabelPath";
        public const string IFTAAddressLabelPath = "IFTAAddressLabelPath";
        public const string TransmittalNoticePath = "TransmittalNoticePath";
        public const string IRPAuditDownloadPath = "IRPAuditDownloadPath";
        public const string AuditSelectionResultFilePath = "AuditSelectionResultFilePath";
        public const string AuditGenerateDetailFile = "AuditGenerateDetailFile";
        public const string BankName = "BankName";
        public const string CMVVehicleRegistrationReportPath = "CMVVehicleRegistrationReportPath";
        public const string CountyAppraiserReportPath = "CountyAppraiserReportPath";
        public const string LargeAccountsReportPath = "LargeAccountsReportPath";
        public const string InactiveAccountReportPath = "InactiveAccountReportPath";
        public const string RenewalNoticeBatchProcess = "RenewalNoticeBatchProcess";
        public const string RestrictionNotificationReportPath = "RestrictionNotificationReportPath";
        public const string UpcomingRestrictionExpirationReportPath = "UpcomingRestrictionExpirationReportPath";
        public const string VehSafetyEmailSubject = "VehSafetyEmailSubject";
        public const string VehSafetyEmailBody = "VehSafetyEmailBody";
        public const string VehSafetyEmailAddress = "VehSafetyEmailAddress";
        public const string IftaBondAmount = "IftaBondAmount";
        public const string IRPBondAmount = "IRPBondAmount";
        public const string FuelTaxBondAmount = "FuelTaxBondAmount";
        public const string StaleDateForOO = "StaleDateForOO";
        public const string CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY = "CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY";
        public const string FUTURE_EFF_GRACE_PERIOD = "FUTURE_EFF_GRACE_PERIOD";
        public const string MinimumRefundAmount = "MinimumRefundAmount";
        public const string InventoryLocForADM = "InventoryLocForADM";
        public const string WaterMarkTxt = "WaterMarkTxt";
        /// <summary>
        /// prepaidIRP and storedCreditIRP start with a lowercase letter in both identifier and
        /// value. Inside OO, the pairs prepaidOO/PrepaidOO and storedCreditOO/StoredCreditOO differ
        /// only in the case of the first letter, and ordinal comparison treats those as different
        /// texts.
        /// </summary>
        public const string prepaidIRP = "prepaidIRP";
        public const string storedCreditIRP = "storedCreditIRP";

        public const string AdHocRows = "AdHocRows";
        public const string AdHocMaxRows = "AdHocMaxRows";
        public const string AdHocTotalRecords = "AdHocTotalRecords";
        /// <summary>
        /// CabcardPrinters, DisableWebUser, InquiryMaxRecords, MargeFileSize and EditForTesting
        /// reappear in OO as static fields with identical texts; for example, OO.DisableWebUser
        /// holds "DisableWebUser". The outer copies are const and the OO copies are not, so only
        /// the outer ones can be case labels.
        /// </summary>
        public const string CabcardPrinters = "CabcardPrinters";
        public const string DisableWebUser = "DisableWebUser";
        public const string InquiryMaxRecords = "InquiryMaxRecords";
        public const string TearCorrespondeceFile = "TearCorrespondeceFile";
        public const string IsSystemtotal = "IsSystemtotal";
        public const string MargeFileSize = "MargeFileSize";
        public const string EditForTesting = "EditForTesting";

        public const string ShowErrorCode = "ShowErrorCode";
        public const string WarningSuspension = "WarningSuspension";

        /// <summary>
        /// Each of these five values equals its identifier character for character, underscores and
        /// mixed case included; for example, Java_Runtime_Enviornment holds
        /// "Java_Runtime_Enviornment". A lookup built from any other spelling or casing compares
        /// unequal.
        /// </summary>
        public const string Silver_Light = "Silver_Light";
        public const string Adobe_Reader = "Adobe_Reader";
        public const string Java_Runtime_Enviornment = "Java_Runtime_Enviornment";
        public const string Internet_Explorer = "Internet_Explorer";
        public const string Mozilla_FireFox = "Mozilla_FireFox";
        public const string Renewallatepaneltydays = "Renewallatepaneltydays";
        public const string BathMailingViewReportsCount = "BathMailingViewReportsCount";
        public const string RMSNoOfDays = "RMSNoOfDays";
        /// <summary>
        /// DB_CONFIG_FILE_NAME holds a ".properties" file name, unlike the ".xml" names above. The
        /// short values that follow ("driverName", "url", "user", "password" and "schema") are
        /// generic, and other fields share them. OO.USER_KEY and OO.User both hold "user".
        /// PASSWORD_KEY, OO.PASSWORD, OO.PASSWORD_KEY and OO.Password all hold "password".
        /// </summary>
        public const string DB_CONFIG_FILE_NAME = "database.properties";
        public const string CONN_FROM_DATASOURCE_KEY = "db.conn.from.datasource";
        public const string DRIVER_KEY = "driverName";
        public const string URL_KEY = "url";
        public const string USER_KEY = "user";
        public const string PASSWORD_KEY = "password";
        /// <summary>
        /// SCHEMA_KEY holds the lowercase "schema", while Schema further down holds "Schema".
        /// SCHEMA_IFT, SCHEMA_OO and SCHEMA_LIC each hold their own texts. Only exact case and
        /// spelling decide which of these a comparison matches.
        /// </summary>
        public const string SCHEMA_KEY = "schema";
        public const string SwitchDatabase = "SwitchDatabase";
        /// <summary>
        /// The OPC fields pair a URL with a product id, once plain and once with an ".echeck"
        /// suffix. The suffix is written into each literal, not appended by code, so adding another
        /// variant means writing both new literals in full.
        /// </summary>
        public const string OPC_URL_KEY = "opc.url";
        public const string OPC_URL_ID_KEY = "opc.product.id";
        public const string OPC_URL_ECHECK_KEY = "opc.url.echeck";
        public const string OPC_URL_ECHECK_ID_KEY = "opc.product.id.echeck";
        public const string MAX_YEAR_KEY = "year.max";
        public const string MIN_YEAR_KEY = "year.min";
        /// <summary>
        /// The three fee-calculator values are the longest dotted texts in the class. Each is a
        /// complete literal, so "java.fee.calculator.ejb.naming.provider.url" and
        /// "java.fee.calculator.ejb.naming.factory.initial" share a prefix only because it was
        /// typed twice. Changing the shared part means editing both literals, and the same again
        /// for the OO copies.
        /// </summary>
        public const string FEE_CALCULATOR_PROVIDER_URL_KEY = "java.fee.calculator.ejb.naming.provider.url";
        public const string FEE_CALCULATOR_PROVIDER_CONTEXT_KEY = "java.fee.calculator.ejb.naming.factory.initial";
        public const string FEE_CALCULATOR_JNDI_NAME_KEY = "mcs.fee.calculator.ejb.jndi.name";
        /// <summary>
        /// RPC_AUTHENTICATION_FILE and WS_CONFIG_FILE_NAME end in ".properties", like
        /// DB_CONFIG_FILE_NAME. That extension sets them apart from the dotted texts around them,
        /// which have none.
        /// </summary>
        public const string RPC_AUTHENTICATION_FILE = "rpcAuth.properties";
        public const string CVIEW_KEY = "cview.check.on";
        public const string WS_CONFIG_FILE_NAME = "webservice.properties";
        /// <summary>
        /// The WS_KEY_ fields come in triples per service: a URL value, a "soap.action.uri" value
        /// and a "soap.auth.prefix" value, for security, usdotvin, batch usdotvin and loadirpdata.
        /// The first three services end their URL value in ".web.service.url". WS_KEY_LOADIRP_URL
        /// instead holds "loadirpdata.soap.action.url", so that service's URL and URI values differ
        /// only in their last three letters.
        /// </summary>
        public const string WS_KEY_SECURITY_URL = "security.web.service.url";
        public const string WS_KEY_SECURITY_URI = "security.soap.action.uri";
        public const string WS_KEY_SECURITY_PREFIX = "security.soap.auth.prefix";
        public const string WS_KEY_USDOTVIN_URL = "usdotvin.web.service.url";
        public const string WS_KEY_USDOTVIN_URI = "usdotvin.soap.action.uri";
        public const string WS_KEY_USDOTVIN_PREFIX = "usdotvin.soap.auth.prefix";
        public const string WS_KEY_BATCH_USDOTVIN_URL = "batch.usdotvin.web.service.url";
        public const string WS_KEY_BATCH_USDOTVIN_URI = "batch.usdotvin.soap.action.uri";
        public const string WS_KEY_BATCH_USDOTVIN_PREFIX = "batch.usdotvin.soap.auth.prefix";
        public const string WS_KEY_LOADIRP_URL = "loadirpdata.soap.action.url";
        /// <summary>
        /// The identifier WS_KEY_LOADIRP_URi mixes case in its last letters, and C# identifiers are
        /// case-sensitive, so references must use that exact spelling. Its value,
        /// "loadirpdata.soap.action.uri", is entirely lowercase.
        /// </summary>
        public const string WS_KEY_LOADIRP_URi = "loadirpdata.soap.action.uri";
        public const string WS_KEY_LOADIRP_PREFIX = "loadirpdata.soap.auth.prefix";
        public const string IF_KEY_RENEWAL_MONTH = "ifta.renewal.month";
        /// <summary>
        /// DIRECTOR_OF_MOTOR, POBOX_KEY and DES_IA_KEY hold the numbered texts "ScAddLine1" to
        /// "ScAddLine3", following the field order here. OO declares fields with these same three
        /// names but holding "CelticAddLine1" to "CelticAddLine3". ConfigPropertiesKeys.POBOX_KEY
        /// and ConfigPropertiesKeys.OO.POBOX_KEY are therefore different texts.
        /// </summary>
        public const string DIRECTOR_OF_MOTOR = "ScAddLine1";
        public const string POBOX_KEY = "ScAddLine2";
        public const string DES_IA_KEY = "ScAddLine3";
        /// <summary>
        /// TEL_NO2 is declared before TEL_NO1; declaration order has no effect on const values. OO
        /// repeats all six telephone and fax names with the same texts.
        /// </summary>
        public const string TEL_NO = "TelNo";
        public const string TEL_NO2 = "TelNo2";
        public const string TEL_NO1 = "TelNo1";
        public const string FAX_NO = "Fax";
        public const string FAX_NO1 = "Fax1";
        public const string FAX_NO2 = "Fax2";
        /// <summary>
        /// TIME_OUT holds "SessionService.Timeout", which contains a dot. It differs from TimeOut
        /// ("TimeOut") and TransactionTimeout ("TransactionTimeout"), so three timeout-like names
        /// select three different texts. OO.TIME_OUT holds the same text as this field.
        /// </summary>
        public const string TIME_OUT = "SessionService.Timeout";
        /// <summary>
        /// OutPutFiles holds "outPutFiles", with a lowercase first letter. MergeFilePath,
        /// Renewal_Mileage and CurrentDirectory below also have values that start in lowercase. OO
        /// repeats these four with identical texts.
        /// </summary>
        public const string OutPutFiles = "outPutFiles";
        public const string AuditInfo = "AuditInfo";
        public const string MergeFilePath = "mergeFilePath";
        public const string BatchCredentialMergeFilePath = "BatchCredentialMergeFilePath";
        public const string Renewal_Mileage = "renewal_mileage";
        public const string CurrentDirectory = "currentDirectory";
        /// <summary>
        /// CabcardXmlPath holds "IACabCardXmlFilePath" and TaXmlPath holds "SCTaXmlFilePath", each
        /// with a two-letter prefix that its identifier lacks; EcTaPdfPath holds "SCECTaPdf".
        /// OO.CabcardXmlPath matches the outer value, but OO.TaXmlPath holds "IATaXmlFilePath", so
        /// the two TaXmlPath fields are not the same text.
        /// </summary>
        public const string CabcardXmlPath = "IACabCardXmlFilePath";
        public const string TaXmlPath = "SCTaXmlFilePath";
        public const string DepositeInfoPrinter = "DepositeInfoPrinter";
        public const string EcTaPdfPath = "SCECTaPdf";
        public const string RenewalMileageXmlPath = "RenewalMileageXmlPath";
        public const string RenewalAcceptableProof = "RenewalAcceptableProof";
        /// <summary>
        /// InvoiceXmlPath holds "InvoicexmlReportFilePath", with a lowercase "xml" in the middle.
        /// TitleReportPdfPath holds "TitleReportFilePath", with no "Pdf". For both, the value is
        /// what any comparison matches against.
        /// </summary>
        public const string InvoiceXmlPath = "InvoicexmlReportFilePath";
        public const string TitleReportPdfPath = "TitleReportFilePath";
        public const string RefundXmlPath = "RefundxmlReportFilePath";
        public const string RefundPdfPath = "RefundpdfReportFilePath";
        /// <summary>
        /// DenialXmlPath and DenailPdfPath both hold values spelled "Denail…", even though the
        /// first identifier is spelled "Denial". Strings are compared as written, so the spelling
        /// inside the quotes is what has to match. OO repeats both fields with the same texts.
        /// </summary>
        public const string DenialXmlPath = "DenailxmlReportFilePath";
        public const string DenailPdfPath = "DenailpdfReportFilePath";
        public const string ApprovedXmlPath = "ApprovedxmlReportFilePath";
        public const string ApprovedPdfPath = "ApprovedpdfReportFilePath";
        public const string ErrorcorrectionXmlPath = "ErrorcorrectionxmlReportFilePath";
        public const string AuditXmlPath = "AuditReportxmlFilePath";
        /// <summary>
        /// SecondHalfNoticePdfPath here holds "SecondHalfNoticePdfPath", but OO's field of the same
        /// name holds "SecondHalfNoticpdfeFilePath". The qualifier a caller writes,
        /// ConfigPropertiesKeys.X or ConfigPropertiesKeys.OO.X, decides which of the two texts it
        /// gets.
        /// </summary>
        public const string SecondHalfNoticePdfPath = "SecondHalfNoticePdfPath";
        public const string VehiclesDeletedXmlPath = "VehiclesDeletedXmlFilePath";
        public const string VehiclesDeletedPdfPath = "VehiclesDeletedPdfFilePath";
        public const string VehiclesBilledXmlPath = "VehiclesBilledXmlFilePath";
        public const string VehiclesBilledPdfPath = "VehiclesBilledPdfFilePath";

        /// <summary>
        /// UntitledVehicleXmlPath and UntitledVehiclePdfPath hold their own names, and OO repeats
        /// them with identical texts, so either level selects the same string.
        /// </summary>
        public const string UntitledVehicleXmlPath = "UntitledVehicleXmlPath";
        public const string UntitledVehiclePdfPath = "UntitledVehiclePdfPath";

        public const string RenewalBatchArchivePath = "RenewalBatchArchivePath";

        /// <summary>
        /// RenewalMcs150XmlPath and RenewalVehicleXmlPath hold their own names, and OO declares
        /// them with the same texts. OO also pairs them with RenewalMcs150PdfPath and
        /// RenewalVehiclePdfPath, which hold texts of their own.
        /// </summary>
        public const string RenewalMcs150XmlPath = "RenewalMcs150XmlPath";
        public const string RenewalVehicleXmlPath = "RenewalVehicleXmlPath";
        public const string RenewalBatchProcessPath = "RenewalBatchProcessPath";
        public const string MCS150BatchProcessPath = "MCS150BatchProcessPath";
        /// <summary>
        /// The daily detail report fields come as Xml/Pdf pairs whose values equal their names. The
        /// PrePayment and Refund pairs are repeated in OO with the same texts, so
        /// ConfigPropertiesKeys.DailyDetailRefundReportXml and
        /// ConfigPropertiesKeys.OO.DailyDetailRefundReportXml compare equal.
        /// </summary>
        public const string DailyDetailReportXml = "DailyDetailReportXml";
        public const string DailyDetailReportPdf = "DailyDetailReportPdf";
        public const string CSRDailyDetailReportPdf = "CSRDailyDetailReportPdf";
        public const string SummaryDailyDetailReportXml = "SummaryDailyDetailReportXml";
        public const string SummaryDailyDetailReportPdf = "SummaryDailyDetailReportPdf";
        public const string DailyDetailPrePaymentReportXml = "DailyDetailPrePaymentReportXml";
        public const string DailyDetailPrePaymentReportPdf = "DailyDetailPrePaymentReportPdf";
        public const string DailyDetailRefundReportXml = "DailyDetailRefundReportXml";
        public const string DailyDetailRefundReportPdf = "DailyDetailRefundReportPdf";
        public const string ErrorCorrectionValidateXmlFile = "ErrorCorrectionValidateXmlFile";
        public const string DocumentTrackingReportXmlPath = "DocumentTrackingReportXmlPath";
        /// <summary>
        /// DOCU_TRACKING holds "documentTracking". OO.DOCUMENT_TRACKING_RANGE holds
        /// "documentTracking.range" as a separate literal, not built from this field, so changing
        /// the text here does not carry over to it.
        /// </summary>
        public const string DOCU_TRACKING = "documentTracking";
        public const string CoversheetBarcodePath = "CoversheetBarcodePath";
        /// <summary>
        /// SuspensionXmlPath and DeliquencyXmlPath hold "SuspensionxmlReportFilePath" and
        /// "DeliquencyxmlReportFilePath", with a lowercase "xml" in the middle. OO adds Pdf
        /// partners whose values use a lowercase "pdf" in the same position.
        /// </summary>
        public const string SuspensionXmlPath = "SuspensionxmlReportFilePath";
        public const string DeliquencyXmlPath = "DeliquencyxmlReportFilePath";
        public const string ApplicationTypeList = "ApplicationTypeList";
        public const string XslFilePath = "XslFilePath";
        public const string DeleteRefundReportXmlPath = "DeleteRefundReportXmlPath";
        public const string DeleteRefundReportPdfPath = "DeleteRefundReportPdfPath";
        public const string LedgerMergedReportPdf = "LedgerMergedReportPdf";
        public const string RefundDenialLetterForDeletedVehicles = "RefundDenialLetterForDeletedVehicles";
        public const string BatchRenewalTextFile = "BatchRenewalTextFile";
        /// <summary>
        /// RENEWALUPCTLOUT and RENEWALUPCTLOUTSFTP differ only by the "SFTP" suffix. RENEWALUPCTLIN
        /// and RENEWALUPIN mirror RENEWALUPCTLOUT and RENEWALUPOUT. Each value equals its
        /// identifier.
        /// </summary>
        public const string RENEWALUPCTLOUT = "RENEWALUPCTLOUT";
        public const string RENEWALUPCTLOUTSFTP = "RENEWALUPCTLOUTSFTP";
        public const string RENEWALUPOUT = "RENEWALUPOUT";
        public const string RENEWALUPCTLIN = "RENEWALUPCTLIN";
        public const string RENEWALUPIN = "RENEWALUPIN";
        public const string BilledRecordReport = "BilledRecordReport";
        public const string DeletedRecordReport = "DeletedRecordReport";
        public const string StaleDatedsupplementsLogFilePath = "StaleDatedsupplementsLogFilePath";
        /// <summary>
        /// VehiclePermitPdfPath, MV1PdfPath and MV2PdfPath hold their own names. The digits in MV1
        /// and MV2 are ordinary characters of the text.
        /// </summary>
        public const string VehiclePermitPdfPath = "VehiclePermitPdfPath";
        public const string MV1PdfPath = "MV1PdfPath";
        public const string MV2PdfPath = "MV2PdfPath";
       
        public const string VELLENOUserId = "VELLENOUserId";
        public const string PCLookUp = "PCLookUp";
        /// <summary>
        /// MailServer through IsImplicitSSLMail hold plain texts equal to their names. MailUserId
        /// and MailPassword are repeated inside OO with identical values. OO.MailUserIdForOO and
        /// OO.MailPasswordForOO append "ForOO" and so are different texts.
        /// </summary>
        public const string MailServer = "MailServer";
        public const string MailPort = "MailPort";
        public const string MailUserId = "MailUserId";
        public const string MailPassword = "MailPassword";
        public const string SupportEmailID = "SupportEmailID";
        public const string CustomerToExtUserCnt = "CustomerToExtUserCnt";
        public const string MailAddressFromDisplayName = "MailAddressFromDisplayName";
        public const string IsImplicitSSLMail = "IsImplicitSSLMail";

        /// <summary>
        /// FaxDomain, FaxToFax, EmailForFax, FaxSenderEmailId, FaxSenderPassword and
        /// FaxSenderDisplayName each have a twin further down whose value adds "ForOO", for example
        /// "FaxDomainForOO". The suffix keeps each pair of texts distinct, so a value chosen
        /// through one name is never equal to its twin.
        /// </summary>
        public const string FaxDomain = "FaxDomain";
        public const string WebSupEffDtEnable = "WebSupEffDtEnable";
        public const string FaxToFax = "FaxToFax";
        public const string EmailForFax = "EmailForFax";
        public const string EmailSubjectForFax = "EmailSubjectForFax";
        public const string EmailBodyForFax = "EmailBodyForFax";
        public const string FaxSenderEmailId = "FaxSenderEmailId";
        public const string FaxSenderPassword = "FaxSenderPassword";
        public const string FaxSenderDisplayName = "FaxSenderDisplayName";

        public const string SkipDocumentRequirment = "SkipDocumentRequirment";
        public const string AdministrationFeesRevenue = "AdministrationFeesRevenue";
        public const string OffcStatPerformanceReport = "OffcStatPerformanceReport";
        public const string chequeNotification = "chequeNotification";
        public const string TestingFlag = "TestingFlag";
        public const string RemoveEFTPayType = "RemoveEFTPayType";
        public const string WeightLimitForExemptedFleet = "WeightLimitForExemptedFleet";
        public const string AdHocTempFilePath = "AdHocTempFilePath";
        public const string DayForNextMonthEffDate = "DayForNextMonthEffDate";
        public const string TemporaryBreakDownReportpdfFilePath = "TemporaryBreakDownReportpdfFilePath";
        public const string NonClrHouseChequeDetailsPdfFilePath = "NonClrHouseChequeDetailsPdfFilePath";


        /// <summary>
        /// SuperRoles, RoleLBP, ROUser and RestrictRoles are separate literals, as are Roles,
        /// AdminRoles and the later role fields. None of their values is derived from another, so
        /// renaming one field leaves the others unchanged.
        /// </summary>
        public const string SuperRoles = "SuperRoles";
        public const string RoleLBP = "RoleLBP";
        public const string ROUser = "ROUser";
        public const string RestrictRoles = "RestrictRoles";

        public const string RestrictOffice = "RestrictOffice"; // for sales tax
        public const string SalesTaxAllowRoles = "SalesTaxAllowRoles"; // for sales tax
        public const string AllowOfficeForSkipDocumentRequirement = "AllowOfficeForSkipDocumentRequirement"; // for SkipDocumentRequirement 

        public const string Roles = "Roles";
        public const string MultipleDepositAllow = "MultipleDepositAllow";
        public const string LedgerDailyPermit = "LedgerDailyPermit";
        public const string LegderSummaryOutOfStateReport = "LegderSummaryOutOfStateReport";
        /// <summary>
        /// EnvironmentVariable, DeploymentEnvironmentVariable and
        /// EnvironmentVariableForUserCredentials are plain literals like the rest. Their values
        /// equal their names and are not read from the process environment by these declarations.
        /// </summary>
        public const string EnvironmentVariable = "EnvironmentVariable";
        public const string DeploymentEnvironmentVariable = "DeploymentEnvironmentVariable";
        public const string EnvironmentVariableForUserCredentials = "EnvironmentVariableForUserCredentials";
        public const string DeploymentEnvironmentMessage = "DeploymentEnvironmentMessage";
        public const string EmailDomainForDeploymentEnv = "EmailDomainForDeploymentEnv";
        /// <summary>
        /// BankDepositControl holds "BankDepositControlPath"; the "Path" suffix appears only in the
        /// value, not in the identifier.
        /// </summary>
        public const string BankDepositControl = "BankDepositControlPath";
        public const string PaymentDetailWithDenial = "PaymentDetailWithDenial";
        public const string VolpeEmailSubject = "VolpeEmailSubject";
        public const string VolpeEmailBody = "VolpeEmailBody";
        public const string VolpeEmailAddress = "VolpeEmailAddress";
        public const string AdminRoles = "AdminRoles";
        public const string TemporaryFiles = "TemporaryFiles";
        public const string PaymentReceiptOOPdfPath = "PaymentReceiptOOPdfPath";
        public const string TrnasactionReportPath = "TrnasactionReportPath";
        public const string OffcStatPerformanceCSVReport = "OffcStatPerformanceCSVReport";
        public const string InventoryBatchFile = "InventoryBatchFile";
        public const string InventoryBatchLogFilePath = "InventoryBatchLogFilePath";
        public const string CountyUseTaxReport = "CountyUseTaxReport";
        public const string DHBTFReport = "DHBTFReport";

        public const string SuspensionBatchLogPath = "SuspensionBatchLogPath";
        /// <summary>
        /// PrismSuspensionLogPath holds "PrismSuspensionLogPathTearSuspension", a longer text than
        /// its identifier suggests. SuspensionBatchLogPath above holds exactly its own name.
        /// </summary>
        public const string PrismSuspensionLogPath = "PrismSuspensionLogPathTearSuspension";
        public const string CountyDistributionFactor = "CountyDistributionFactor";
        public const string AppPingTimeInMilliSeconds = "AppPingTimeInMilliSeconds";
        public const string PrePayReportXmlPath = "PrePayReportXmlPath";
        public const string PrePayReportPdfPath = "PrePayReportPdfPath";
        /// <summary>
        /// CurrentTAXmlPath and CurrentTAPdfPath hold "CurrentTAxmlReportFilePath" and
        /// "CurrentTApdfReportFilePath". OO repeats both with the same texts.
        /// AccountsPerCountyPdfFilePath is also repeated in OO, where AccountsPerCountyXmlFilePath
        /// is added beside it.
        /// </summary>
        public const string CurrentTAXmlPath = "CurrentTAxmlReportFilePath";
        public const string CurrentTAPdfPath = "CurrentTApdfReportFilePath";
        public const string AccountsPerCountyPdfFilePath = "AccountsPerCountyPdfFilePath";
        public const string AuditSummaryReportPath = "AuditSummaryReportPath";
        public const string AuditSchedulingReportPath = "AuditSchedulingReportPath";
        public const string AuditSchedulingMinimumYear = "AuditSchedulingMinimumYear";
        public const string AuditSchedulingPercentageOfAccounts = "AuditSchedulingPercentageOfAccounts";
        public const string AuditSelection = "AuditSelection";
        public const string AuditProcess = "AuditProcess";
        public const string ExtUserOfficeId = "ExtUserOfficeId";
        public const string ExtUserWorkStationId = "ExtUserWorkStationId";
        /// <summary>
        /// AUDIT_STRATIFICATION_PERCENT holds "AuditStratificationPercentage" in PascalCase,
        /// although the identifier is written in upper snake case.
        /// </summary>
        public const string AUDIT_STRATIFICATION_PERCENT = "AuditStratificationPercentage";
        public const string AuditUploadFilePath = "AuditUploadFilePath";
        public const string IFTAMileageUploadFilePath = "IFTAMileageUploadFilePath";
        public const string ClearingHouseUploadFilePath = "ClearingHouseUploadFilePath";
        /// <summary>
        /// Exception40000ReportFilePath holds "Error40000ReportFilePath". The digits are characters
        /// of the text and are never treated as a number.
        /// </summary>
        public const string Exception40000ReportFilePath = "Error40000ReportFilePath";
        public const string CGFRenewal = "CGFRenewal";
        public const string NoofSampleVehicle = "NoofSampleVehicle";
        public const string AuditSamplingPercentage = "AuditSamplingPercentage";
        /// <summary>
        /// BlockSize, DenialBlockSize and BLOCK_SIZE further down all hold "BLOCK_SIZE", so they
        /// select one and the same text. Giving DenialBlockSize a separate value means changing its
        /// own literal. OO.BlockSize holds "BlockSize", which is a different text.
        /// </summary>
        public const string BlockSize = "BLOCK_SIZE";
        public const string DenialBlockSize = "BLOCK_SIZE";
        /// <summary>
        /// AddMaxInvItems holds "ADD_MAX_INV_ITEMS", the same text as the ADD_MAX_INV_ITEMS field
        /// further down, so either name gives the same string.
        /// </summary>
        public const string AddMaxInvItems = "ADD_MAX_INV_ITEMS";
        public const string StatusMatrixPath = "StatusMatrixPath";

        public const string RG03ErrorsFilePath = "RG03ErrorsFilePath";
        /// <summary>
        /// WebProcEditObjFilePath holds its own name, while WEB_PROC_CONFIG_FILE_NAME holds the
        /// file name "WebProcEditObj.xml". The two share a stem but are unrelated literals.
        /// </summary>
        public const string WebProcEditObjFilePath = "WebProcEditObjFilePath";

        /// <summary>
        /// RenewalMergedFilePath holds "RenewalMergedFilePath". OO instead declares
        /// RenewalMergedPath ("RenewalMergedPath") and RenewalReportMergedFilePath, so the three
        /// are distinct texts.
        /// </summary>
        public const string RenewalMergedFilePath = "RenewalMergedFilePath";

        /// <summary>
        /// AddressLableXmlFilePath and AddressLablePdfFilePath use "Lable" in both identifier and
        /// value, while AddressLabelPath above uses "Label". References and lookups have to use
        /// each spelling exactly as it stands.
        /// </summary>
        public const string AddressLableXmlFilePath = "AddressLableXmlFilePath";
        public const string AddressLablePdfFilePath = "AddressLablePdfFilePath";

        public const string ScLogoPath = "ScLogoPath";
        public const string RenewalDayRange = "RenewalDayRange";
        public const string DaysDiffForSuppEffDate = "DaysDiffForSuppEffDate";

        public const string ConvertUserId = "ConvertUserId";
        public const string ReinstatementMonth = "ReinstatementMonth";
        public const string MaxNoOfPwrOfAttorney = "MaxNoOfPwrOfAttorney";
        public const string EnableCU02WebService = "EnableCU02WebService";
        public const string CU02ErrorMessage = "CU02ErrorMessage";
        public const string IRPCoversheetFilePath = "IRPCoversheetFilePath";
        public const string FaxInfo = "FaxInfo";
        public const string FAXHeaderLocation = "FAXHeaderLocation";
        public const string FAXContentLocation = "FAXContentLocation";
        public const string FromMailIdForFax = "FromMailIdForFax";
        public const string FAXLocalNumberString = "FAXLocalNumberString";
        /// <summary>
        /// FAXCoverPageFilePath and the FAX… fields above it keep the uppercase "FAX" in their
        /// values. "FAXHeaderLocation" and "FaxHeaderLocation" would compare unequal ordinally.
        /// </summary>
        public const string FAXCoverPageFilePath = "FAXCoverPageFilePath";


        public const string RA35ServiceFlag = "RA35ServiceFlag";
        //MCS-150 SERVICE
        public const string MCS150 = "MCS150";
        /// <summary>
        /// The MCS150 fields and the PrismCensusBaseline fields further down share seven suffixes:
        /// ControlFilePath, ControlFileName, LogFile, BatchFilePath, BatchFileName, BadFile and
        /// DiscardFile. MCS150 adds DBUserId, DBPassword and ServiceName. PrismCensusBaseline adds
        /// a BulkFormatFilePath, matching McsBulkFormatFilePath higher up.
        /// </summary>
        public const string MCS150DBUserId = "MCS150DBUserId";
        public const string MCS150DBPassword = "MCS150DBPassword";
        public const string MCS150ServiceName = "MCS150ServiceName";
        public const string MCS150ControlFilePath = "MCS150ControlFilePath";
        public const string MCS150ControlFileName = "MCS150ControlFileName";
        public const string MCS150LogFile = "MCS150LogFile";
        public const string MCS150BatchFilePath = "MCS150BatchFilePath";
        public const string MCS150BatchFileName = "MCS150BatchFileName";
        public const string MCS150BadFile = "MCS150BadFile";
        public const string MCS150DiscardFile = "MCS150DiscardFile";


        //Approved All Refund
        public const string ApprovedAllRefundsBatchFilePath = "ApprovedAllRefundsBatchFilePath";

        // Sales Tax
        public const string SalesTaxBatchProcessFilePath = "SalesTaxBatchProcessFilePath";

        // Quebec File Path
        public const String QuebecBatchProcessPath = "QuebecBatchProcessPath";
        // PrePass File Path
        public const string PrePassBatchProcessPath = "PrePassBatchProcessPath";
        public const string PrePassReadFiles = "PrePassReadFiles";

        //MOVRS
        public const string MovrsBatchPath = "MovrsBatchPath";


        public const string PeopleSoftBatchFilePath = "PeopleSoftBatchFilePath";

        public const string PrismCensusBaselineBulkFormatFilePath = "PrismCensusBaselineBulkFormatFilePath";
        public const string PrismCensusBaseline = "PrismCensusBaseline";
        public const string PrismCensusBaselineControlFilePath = "PrismCensusBaselineControlFilePath";
        public const string PrismCensusBaselineControlFileName = "PrismCensusBaselineControlFileName";
        public const string PrismCensusBaselineLogFile = "PrismCensusBaselineLogFile";
        public const string PrismCensusBaselineBatchFilePath = "PrismCensusBaselineBatchFilePath";
        public const string PrismCensusBaselineBatchFileName = "PrismCensusBaselineBatchFileName";
        public const string PrismCensusBaselineBadFile = "PrismCensusBaselineBadFile";
        public const string PrismCensusBaselineDiscardFile = "PrismCensusBaselineDiscardFile";
        /// <summary>
        /// FtpUserId and FtpPassword hold their own names and are unrelated to the SFTP path fields
        /// elsewhere in the class, whose values spell "SFTP".
        /// </summary>
        public const string FtpUserId = "FtpUserId";
        public const string FtpPassword = "FtpPassword";

        /// <summary>
        /// The internal and external timeouts each come as a value plus a …Warn value. These four
        /// are separate from TimeOut/TimeOutWarn and from
        /// EXTERNAL_USER_INTERVAL/EXTERNAL_USER_INTERVAL_WARNING. Only shared wording links a
        /// warning field to its timeout field.
        /// </summary>
        public const string InternalTimeOut = "InternalTimeOut";
        public const string InternalTimeOutWarn = "InternalTimeOutWarn";
        public const string ExternalTimeOut = "ExternalTimeOut";
        public const string ExternalTimeOutWarn = "ExternalTimeOutWarn";

        public const string AuditZeroSupplementOnly = "AuditZeroSupplementOnly";
        public const string InvalidCustomerNumber = "InvalidCustomerNumber";

        public const string VehicleWiseRefund = "VehicleWiseRefund";

        public const string DocumentCollectionCollectedFlag = "DocumentCollectionCollectedFlag";
        /// <summary>
        /// InternalURL holds "InternalUrl", cased differently from its identifier, so an ordinal
        /// comparison against "InternalURL" is false. InternalUrlForPing and InternalUrlForRestApi
        /// use the "Url" casing in both identifier and value.
        /// </summary>
        public const string InternalURL = "InternalUrl";
        public const string InternalUrlForPing = "InternalUrlForPing";
        public const string IRPPath = "IRPPath";
        public const string IFTAPath = "IFTAPath";
        public const string AuditTrackingPath = "AuditTrackingPath";
        public const string LicensePath = "LicensePath";
        public const string FuelTaxPath = "FuelTaxPath";
        public const string EntPath = "EntPath";
        public const string ReportPath = "ReportPath";
        /// <summary>
        /// CVIEWPath, CVIEWInternalUrl and CVIEWUrl are three distinct texts. Likewise,
        /// CViewPrismUrl and CVIEW_KEY ("cview.check.on") further down differ from all three in
        /// case or form.
        /// </summary>
        public const string CVIEWPath = "CVIEWPath";
        public const string CVIEWInternalUrl = "CVIEWInternalUrl";
        public const string InternalUrlForRestApi = "InternalUrlForRestApi";
        public const string ApplicationUrl = "ApplicationUrl";
        public const string IRPApplicationUrl = "IRPApplicationUrl";
        /// <summary>
        /// TimeOut, TimeOutForGenerateReport and TimeOutWarn are const here. OO.TimeOut and
        /// OO.TimeOutWarn carry the same texts as static fields. Inside OO the simple name TimeOut
        /// binds to OO.TimeOut, because C# looks up a simple name in the innermost enclosing type
        /// first.
        /// </summary>
        public const string TimeOut = "TimeOut";
        public const string TimeOutForGenerateReport = "TimeOutForGenerateReport";
        public const string TimeOutWarn = "TimeOutWarn";
        /// <summary>
        /// futureDate holds "futureDate" with a lowercase first letter, unlike the upper snake
        /// texts that follow.
        /// </summary>
        public const string futureDate = "futureDate";
        /// <summary>
        /// TOTAL_BUSINESS_DAYS through PASSWORD_REUSABILITY, NO_OF_HISTORY_CHECK and
        /// ACTIVE_DIRECTORY_CHECK hold upper snake texts equal to their identifiers.
        /// EXTERNAL_USER_INTERVAL and EXTERNAL_USER_INTERVAL_WARNING differ only by the "_WARNING"
        /// suffix.
        /// </summary>
        public const string TOTAL_BUSINESS_DAYS = "TOTAL_BUSINESS_DAYS";
        public const string INTERNAL_USER_INTERVAL = "INTERNAL_USER_INTERVAL";
        public const string BLOCK_SIZE = "BLOCK_SIZE";
        public const string DASHBOARD_BLOCK_SIZE = "DASHBOARD_BLOCK_SIZE";
        public const string IftaQuarterForCrdRmv = "IftaQuarterForCrdRmv";
        public const string CLIENT_SIDE_MAX_RECORDS = "CLIENT_SIDE_MAX_RECORDS";
        public const string EXTERNAL_USER_INTERVAL = "EXTERNAL_USER_INTERVAL";
        public const string EXTERNAL_USER_INTERVAL_WARNING = "EXTERNAL_USER_INTERVAL_WARNING";
        public const string PASSWORD_REUSABILITY = "PASSWORD_REUSABILITY";
        public const string NO_OF_HISTORY_CHECK = "NO_OF_HISTORY_CHECK";
        public const string ACTIVE_DIRECTORY_CHECK = "ACTIVE_DIRECTORY_CHECK";
        public const string AdminCancelFlag = "AdminCancelFlag";
        public const string ActiveDirectoryUserId = "ActiveDirectoryUserId";
        public const string ActiveDirectoryPassword = "ActiveDirectoryPassword";
        public const string ADD_MAX_INV_ITEMS = "ADD_MAX_INV_ITEMS";
        public const string NoOfCabCardRange = "NoOfCabCardRange";
        public const string NoOfTimeLoopAllowed = "NoOfTimeLoopAllowed";
        public const string SelfRegMaxNumOfQues = "SelfRegMaxNumOfQues";
        /// <summary>
        /// HoldVariance holds "holdVariance", with a lowercase first letter that the identifier
        /// does not have.
        /// </summary>
        public const string HoldVariance = "holdVariance";
        public const string CartExpDays = "CartExpDays";
        public const string ServiceProviderReminderKey = "ServiceProviderReminderKey";
        public const string DMSUrl = "DMSUrl";
        public const string VIDInspUrl = "VIDInspUrl";

        /// <summary>
        /// VID_ENTITY_ID, VID_API_KEY_ID and VID_API_KEY hold their own names as upper snake texts.
        /// VID_API_KEY is a prefix of VID_API_KEY_ID, so a StartsWith check on "VID_API_KEY"
        /// matches both, while an equality check matches only one.
        /// </summary>
        public const string VID_ENTITY_ID = "VID_ENTITY_ID";
        public const string VID_API_KEY_ID = "VID_API_KEY_ID";
        public const string VID_API_KEY = "VID_API_KEY";
        public const string PrintServiceUrl = "PrintServiceUrl";
        public const string CVIEWUrl = "CVIEWUrl";
        public const string ElnenorFirstUrl = "ElnenorFirstUrl";
        public const string CMVSEntViewUrl = "CMVSEntViewUrl";
        public const string CSETUrl = "CSETUrl";
        public const string IntraStateURL = "IntraStateURL";
        public const string BridgeAnalysisUrl = "BridgeAnalysisUrl";
        public const string AuditTrackingUrl = "AuditTrackingUrl";
        public const string LicenseUrl = "LicenseUrl";
        public const string MobileDriverURL = "MobileDriverURL";
        public const string MobileDriverUserId = "MobileDriverUserId";
        public const string MobileDriverPassword = "MobileDriverPassword";
        public const string IrpUrl = "IrpUrl";
        public const string EntUrl = "EntUrl";
        public const string IftaFlag = "IftaFlag";
        public const string HstNumber = "HstNumber";
        public const string GenerateCoversheet = "GenerateCoversheet";
        public const string LcsTransactionUrl = "LcsTransactionUrl";
        public const string StaleDate = "StaleDate";
        public const string ValidPurchaseDate = "ValidPurchaseDate";
        public const string CallE26 = "CallE26";
        public const string OOAvailable = "OOAvailable";
        /// <summary>
        /// BackUpDaysBefore holds "BATCH_REPORT_BACK_UP_DAYS_BEFORE", an upper snake text much
        /// longer than its identifier. SavedReportFolder and BackUpFolderPath beside it hold
        /// exactly their own names.
        /// </summary>
        public const string BackUpDaysBefore = "BATCH_REPORT_BACK_UP_DAYS_BEFORE";
        public const string SavedReportFolder = "SavedReportFolder";
        public const string BackUpFolderPath = "BackUpFolderPath";
        public const string A361ExcelFiles = "A361ExcelFiles";
        public const string MV185ExcelFiles = "MV185ExcelFiles";
        /// <summary>
        /// VehiclesReprintPdfPath holds "VehiclesReprintPdfFilePath", which follows the
        /// …PdfFilePath ending used by the VehiclesDeletedPdfPath and VehiclesBilledPdfPath values
        /// rather than its own identifier.
        /// </summary>
        public const string VehiclesReprintPdfPath = "VehiclesReprintPdfFilePath";
        public const string FS6TPdfFiles = "FS6TPdfFiles";
        /// <summary>
        /// CMVFeeDistMainFolder is followed by Excel, PDF and CSV variants. CountyFeeDistPDFFiles
        /// shares the "FeeDistPDFFiles" ending but is a separate literal, not derived from the CMV
        /// fields.
        /// </summary>
        public const string CMVFeeDistMainFolder = "CMVFeeDistMainFolder";
        public const string CMVFeeDistExcelFiles = "CMVFeeDistExcelFiles";
        public const string CMVFeeDistPDFFiles = "CMVFeeDistPDFFiles";
        public const string CMVFeeDistCSVFiles = "CMVFeeDistCSVFiles";
        public const string CountyFeeDistPDFFiles = "CountyFeeDistPDFFiles";
        public const string DenialSuspensionReport = "DenialSuspensionReport";
        public const string CheckForXss = "CheckForXss";
        public const string CreateUserOnAccountCreation = "CreateUserOnAccountCreation";
        public const string UseCMCSInventory = "UseCMCSInventory";
        public const string LogoPlateAssignmentAccount = "LogoPlateAssignmentAccount";

        public const string SuretyBondMinimumAmount = "SuretyBondMinimumAmount";
        public const string OnlyValidGratisCustomerId = "OnlyValidGratisCustomerId";
        public const string InactiveAccountDays = "InactiveAccountDays";
        public const string ExcludeServiceLocations = "ExcludeServiceLocations";
        public const string TotalThresholdsAmount = "TotalThresholdsAmount";
        public const string RolesToForceForCloseCashDrawer = "RolesToForceForCloseCashDrawer";
        public const string EntLedgerUserIdDisableRole = "EntLedgerUserIdDisableRole";

        public const string CashThresholdsAmount = "CashThresholdsAmount";
        public const string MenuItemsInSingleRow = "MenuItemsInSingleRow";
        public const string MoreLinkAfterMenuItem = "MoreLinkAfterMenuItem";
        public const string MenuFinderF = "MenuFinderF";

        public const string DynamicImageGenerationPath = "DynamicImageGenerationPath";
        public const string IsParentChildFinanceIntegrate = "IsParentChildFinanceIntegrate";
        /// <summary>
        /// PeopleSoftBatchFileSFTPPath and the two demographic …SFTPPath fields hold their own
        /// names. PeopleSoftBatchFilePath, higher up, is a different text without "SFTP".
        /// </summary>
        public const string PeopleSoftBatchFileSFTPPath = "PeopleSoftBatchFileSFTPPath";
        public const string BatchProcessDemographicBaselineProcessSFTPPath = "BatchProcessDemographicBaselineProcessSFTPPath";
        public const string BatchProcessDemographicDailyProcessSFTPPath = "BatchProcessDemographicDailyProcessSFTPPath";
        public const string RolesToChangePermitLocation = "RolesToChangePermitLocation";
        public const string HazWastePermitVendorLocation = "HazWastePermitVendorLocation";
        public const string PermitRenewalMonthRange = "PermitRenewalMonthRange";
        public const string AllCashDrawerClosedBeforDeposite = "AllCashDrawerClosedBeforDeposite";
        public const string IntrastateAuditMileage = "IntrastateAuditMileage";

        public const string AuditReconsiderationProcessDays = "AuditReconsiderationProcessDays";
        public const string AuditReconsiderationProcessDaysWords = "AuditReconsiderationProcessDaysWords";
        public const string RequestHearingDays = "RequestHearingDays";
        public const string CMVSEntServiceUrl = "CMVSEntServiceUrl";
        public const string ProductionLiveDate = "ProductionLiveDate";
        public const string IRPAppCodeForMPG = "IRPAppCodeForMPG";
        public const string OOAppCodeForMPG = "OOAppCodeForMPG";
        public const string MailKey = "MailKey";

        /// <summary>
        /// RENEWAL_MILEAGE is a static nested class, so it cannot be instantiated and is reached as
        /// ConfigPropertiesKeys.RENEWAL_MILEAGE.Heading1. Its members are static string fields, not
        /// const: the class's type initializer sets them before first use, and any code can
        /// reassign them. OO declares a second class with this name, and the two are distinct
        /// types.
        /// </summary>
        public static class RENEWAL_MILEAGE
        {
            /// <summary>
            /// Heading1 to Heading10 are declared in three runs, Heading1–3, Heading4–8 and
            /// Heading9–10, with field labels in between. Each value equals its name, so "Heading4"
            /// is simply that text and no number is computed.
            /// </summary>
            public static string Heading1 = "Heading1";
            public static string Heading2 = "Heading2";
            public static string Heading3 = "Heading3";
            /// <summary>
            /// ScAddress is the one member where this class differs from OO.RENEWAL_MILEAGE, which
            /// declares CelticAddress in its place. Code written against one class's ScAddress does
            /// not compile against the other.
            /// </summary>
            public static string ScAddress = "ScAddress";
            public static string MailingAddress = "MailingAddress";
            public static string LicenseYear = "LicenseYear";
            public static string AccountNo = "AccountNo";
            public static string FleetNo = "FleetNo";
            public static string RegistrantsUsdotNo = "RegistrantsUsdotNo";
            public static string Tin = "Tin";
            public static string RegistrantPhone = "RegistrantPhone";
            public static string ContactName = "ContactName";
            public static string ContactPhone = "ContactPhone";
            public static string FaxNo = "FaxNo";
            public static string DoingBusinessAs = "DoingBusinessAs";
            public static string Heading4 = "Heading4";
            public static string Heading5 = "Heading5";
            public static string Heading6 = "Heading6";
            public static string Heading7 = "Heading7";
            public static string Heading8 = "Heading8";
            /// <summary>
            /// CommodityClass here holds "CommodityClass", the same text as
            /// ConfigPropertiesKeys.CommodityClass declared later in the outer class. Within
            /// RENEWAL_MILEAGE the simple name binds to this member, and outside it to the outer
            /// one, but both yield equal strings.
            /// </summary>
            public static string CommodityClass = "CommodityClass";
            public static string PellavelIntraState = "PellavelIntraState";
            public static string IrpIftaMilesSame = "IrpIftaMilesSame";
            public static string EmailAddress = "EmailAddress";
            public static string Estimated = "Estimated";
            public static string Actual = "Actual";
            public static string TotalFleetMileage  = "TotalFleetMileage";
            public static string Heading9 = "Heading9";
            public static string Heading10 = "Heading10";
            public static string By = "By";
            public static string Title = "Title";
            public static string Date = "Date";
            /// <summary>
            /// NoOfPage is a static field like its neighbours. Assigning to
            /// ConfigPropertiesKeys.RENEWAL_MILEAGE.NoOfPage does not change
            /// OO.RENEWAL_MILEAGE.NoOfPage, because each class holds its own field.
            /// </summary>
            public static string NoOfPage = "NoOfPage";

        }
        public const string FaxToFaxForOO = "FaxToFaxForOO";
        public const string EmailForFaxForOO = "EmailForFaxForOO";
        public const string FaxDomainForOO = "FaxDomainForOO";
        public const string FaxSenderEmailIdForOO = "FaxSenderEmailIdForOO";
        public const string FaxSenderPasswordForOO = "FaxSenderPasswordForOO";
        public const string FaxSenderDisplayNameForOO = "FaxSenderDisplayNameForOO";

        /// <summary>
        /// SecureCookies through EmailIdsForSkippedRecords are still const. They are the last const
        /// fields of the outer class before the long run of static string fields begins.
        /// </summary>
        public const string SecureCookies = "SecureCookies";
        public const string IsEODAllowedInTransmittalRefundRecap = "IsEODAllowedInTransmittalRefundRecap";
        public const string EmailIdsForSkippedRecords = "EmailIdsForSkippedRecords";
        /// <summary>
        /// GracePeriodMonthIFTA starts a long run of public static string fields in place of const.
        /// Their values are read at run time, so rebuilding this assembly updates its callers
        /// without rebuilding them. They can also be reassigned:
        /// ConfigPropertiesKeys.UseSendFileAPI = "Other" would change what later readers in the
        /// process receive.
        /// </summary>
        public static string GracePeriodMonthIFTA = "GracePeriodMonthIFTA";
        public static string UseSendFileAPI = "UseSendFileAPI";
        public static string SendFileUri = "SendFileUri";
        public static string SendFileAPIUserID = "SendFileAPIUserID";
        public static string SendFileAPIPassword = "SendFileAPIPassword";
        public static string MainFrameFilesFolderName = "MainFrameFilesFolderName";
        public static string NotificationForPermanentVehicleVerification = "NotificationForPermanentVehicleVerification";
        public static string PermanentVehicleNotificaitonLetterReturned = "PermanentVehicleNotificaitonLetterReturned";
        public static string PermanentVehicleNotificaitonLetterPeriord = "PermanentVehicleNotificaitonLetterPeriord";
        /// <summary>
        /// SupplementLockingDurationForPostpayment and SupplementLockingDuration, declared further
        /// down, are distinct texts. The shorter one is a prefix of the longer, so only an equality
        /// comparison tells them apart.
        /// </summary>
        public static string SupplementLockingDurationForPostpayment = "SupplementLockingDurationForPostpayment";
        public static string CSETInternalUrl = "CSETInternalUrl";
        public static string CSETExternalUrl = "CSETExternalUrl";
        public static string AllowToCloseRenewal = "AllowToCloseRenewal";
        public static string Audit_Legacy_Check = "Audit_Legacy_Check";
        public static string OverrideUsers = "OverrideUsers";
        /// <summary>
        /// OOBatchOffceId and OOBatchWorkstationId are declared here and again in OO with the same
        /// texts. Both copies are separate static fields, so assigning one leaves the other
        /// unchanged.
        /// </summary>
        public static string OOBatchOffceId = "OOBatchOffceId";
        public static string OOBatchWorkstationId = "OOBatchWorkstationId";
        public static string ReinstatementDayRange = "ReinstatementDayRange";
        public static string PdfOwnerPassword = "PdfOwnerPassword";
        public static string MetricUnit = "MetricUnit";
        public static string WebUserRole = "WebUserRole";
        public static string SrvcProviderAccAdm = "SrvcProviderAccAdm";
        public static string NoOfLoopAllowedForReportExport = "NoOfLoopAllowedForReportExport";
        public static string IsDisplayViewPage = "IsDisplayViewPage"; 
        public static string CartAddDelay = "CartAddDelay";
        public static string SecondHalfPaymentReportPath = "SecondHalfPaymentReportPath"; 
        public static string SecondHalfPaymentNoticeSummaryReportPath = "SecondHalfPaymentNoticeSummaryReportPath";
        public static string UserPreferences = "UserPreferences";
        public static string DefaultPrinters = "DefaultPrinters";
        public static string LoginAttemptFail = "LoginAttemptFail";
        public static string LoginAttemptCount = "LoginAttemptCount";
        public static string UserTypesNotAllowedFromLoginPage = "UserTypesNotAllowedFromLoginPage";
        /// <summary>
        /// escrow_types_allowed_for_all_application_payment and the other lowercase snake fields
        /// nearby, such as max_over_payment_amount and over_payment_check, hold texts identical to
        /// their identifiers, underscores included.
        /// </summary>
        public static string escrow_types_allowed_for_all_application_payment = "escrow_types_allowed_for_all_application_payment";
        public static string CashDrawerHoldAllRecon = "CashDrawerHoldAllRecon";
        public static string BankAddress = "BankAddress";
        public static string max_over_payment_amount = "max_over_payment_amount";
        public static string max_allowed_payment_type = "max_allowed_payment_type";
        public static string maxPaymentByCarditCard = "maxPaymentByCarditCard";
        public static string minAmtForRefundInDeleteVehicel = "minAmtForRefundInDeleteVehicel";
        public static string minAmountForRefundInAudit = "minAmountForRefundInAudit";
        public static string PrePaidPrePopulate = "PrePaidPrePopulate";
        public static string StoredCreditPrePopulate = "StoredCreditPrePopulate";
        public static string TempPasswrdExp = "TempPasswrdExp";
        public static string over_payment_check = "over_payment_check";
        public static string allow_payment_after_bus_day_exp = "allow_payment_after_bus_day_exp";
        public static string IsVELLENOAvailable = "IsVELLENOAvailable";
        public static string SkipLCSForCredentials = "SkipLCSForCredentials";
        public static string BusMaxSeats = "BusMaxSeats";
        public static string IsCVIEWPrismAvailable = "IsCVIEWPrismAvailable";
        public static string IsCVIEWCallSingleTime = "IsCVIEWCallSingleTime";
        public static string IsUCRValidation = "IsUCRValidation";
        public static string AddressValidationType = "AddressValidationType";
        public static string IsGRATISServicesAvailable = "IsGRATISServicesAvailable";
        public static string VINDVehicleTypes = "VINDVehicleTypes";
        public static string IsTLSConfiguration = "IsTLSConfiguration";
        public static string IsCheckVehInqueryOnBilling = "IsCheckVehInqueryOnBilling";
        public static string GratisBatchQueueFilePath = "GratisBatchQueueFilePath";
        public static string IsCODE1AddressServicesAvailable = "IsCODE1AddressServicesAvailable";
        public static string VendorId = "VendorId";
        public static string ITIUserName = "ITIUserName";
        public static string ITIPassword = "ITIPassword";
        public static string IsOverrideonGratisSuspendedVeh = "IsOverrideonGratisSuspendedVeh";
        public static string IsAddressLookUpAvailable = "IsAddressLookUpAvailable";
        public static string IsDMVMFAvailable = "IsDMVMFAvailable";
        public static string IsNADAAvailable = "IsNADAAvailable";
        public static string TitleMOVRSAvailable = "TitleMOVRSAvailable";
        public static string IsNewDalvaroTitleRequired = "IsNewDalvaroTitleRequired";
        public static string AllowDuplicateUSDOT = "AllowDuplicateUSDOT";
        /// <summary>
        /// IsOOAvailable ("IsOOAvailable") and OOAvailable ("OOAvailable") are distinct texts
        /// despite their similar names. The first is a static field, and the second is a const
        /// declared higher up.
        /// </summary>
        public static string IsOOAvailable = "IsOOAvailable";
        /// <summary>
        /// EndTime_Payment_ErrorMesageType_Warrring holds exactly its identifier, underscores and
        /// spelling included. A lookup has to reproduce that text as written.
        /// </summary>
        public static string EndTime_Payment_ErrorMesageType_Warrring = "EndTime_Payment_ErrorMesageType_Warrring";
        public static string RestrictVeh = "RestrictVeh";
        public static string TearDays = "TearDays";
        public static string EmailToPrismTechSupport = "EmailToPrismTechSupport";
        public static string MainFrameUserId = "MainFrameUserId";
        public static string OOAddressValidaterF = "OOAddressValidaterF";
        public static string MaxServiceProvider = "MaxServiceProvider";
        public static string MaxContactCount = "MaxContactCount";
        public static string IsCredntialSendThroughEmail = "IsCredntialSendThroughEmail";
        /// <summary>
        /// VINDVehTypesInd and VINDBodyStyleInd differ from VINDVehicleTypes above:
        /// "VINDVehTypesInd" is not equal to "VINDVehicleTypes", even though both begin with
        /// "VINDVeh".
        /// </summary>
        public static string VINDVehTypesInd = "VINDVehTypesInd";
        public static string VINDBodyStyleInd = "VINDBodyStyleInd";
        public static string IsAPServiceAvailable = "IsAPServiceAvailable";
        public static string APServiceUserName = "APServiceUserName";
        public static string APServicePassword = "APServicePassword";
        public static string ContactSupervisor = "ContactSupervisor";
        public static string IsVinDecoderProxyRequire = "IsVinDecoderProxyRequire";
        public static string VinDecoderServiceUserName = "VinDecoderServiceUserName";
        public static string VinDecoderServicePassword = "VinDecoderServicePassword";
        public static string VinDecoderServiceAdditionalData = "VinDecoderServiceAdditionalData";
        public static string VinDecoderServiceRestUrl = "VinDecoderServiceRestUrl";
        public static string VinDecoderSessionServiceRestUrl = "VinDecoderSessionServiceRestUrl";
        public static string AppUrlPathForEmailNotification = "AppUrlPathForEmailNotification";
        public static string AuditSelection_Mileage = "AuditSelection_Mileage";
        public static string AuditedtWithinYear = "AuditedtWithinYear";
        public static string PayReceiptTransType = "PayReceiptTransType";
        public static string RestrictedUser = "RestrictedUser";
        public static string RestrictedUserforEnterprise = "RestrictedUserforEnterprise";
        /// <summary>
        /// RestrictedUserforPermit holds "RestrictedUser", the same text as RestrictedUser, while
        /// RestrictedUserforEnterprise holds its own full name. Reading either RestrictedUser or
        /// RestrictedUserforPermit therefore gives identical strings.
        /// </summary>
        public static string RestrictedUserforPermit = "RestrictedUser";
        public static string PermitPath = "PermitPath";
        public static string RoutingPath = "RoutingPath";
        public static string Cash_drawer_show_System_total = "Cash_drawer_show_System_total";
        public static string PaymentCancelAllowForDistribution = "PaymentCancelAllowForDistribution";
        public static string Allow_DeleteComment = "Allow_DeleteComment";
        /// <summary>
        /// SSCNbrRegex, EmissionNbrRegex and PMINbrRegex hold texts that end in "Regex". The fields
        /// contain label strings only, not patterns.
        /// </summary>
        public static string SSCNbr = "SSCNbr";
        public static string SSCNbrRegex = "SSCNbrRegex";
        public static string EmissionNbrRegex = "EmissionNbrRegex";
        public static string PMINbrRegex = "PMINbrRegex";
        public static string PasswordEncryptionPhase = "PasswordEncryptionPhase";
        public static string ValidateAccountInfoFromLCS = "ValidateAccountInfoFromLCS";
        public static string EmailTemplate = "EmailTemplate";
        public static string CorrReportPublishPath = "CorrReportPublishPath";
        public static string ViewLetterPdfPath = "ViewLetterPdfPath";
        public static string CorrEmailTemplatePublishPath = "CorrEmailTemplatePublishPath";
        public static string AuditSelectionReadFiles = "AuditSelectionReadFiles";
        public static string AuditProcessReadFile = "AuditProcessReadFile";
        public static string ReportTemplate = "ReportTemplate";
        public static string TemplateParentFolder = "TemplateParentFolder";
        public static string RenewalNoticeFilePathToAppend = "RenewalNoticeFilePathToAppend";
        public static string ErrorMessagesFilePath = "ErrorMessagesFilePath";
        public static string PdfCorrespondencepath = "PdfCorrespondencepath";
        public static string ReportTemplateFiles = "ReportTemplateFiles";
        public static string LetterTemplatePath = "LetterTemplatePath";
        public static string CancelRefund = "CancelRefund";
        public static string IRBUser = "IRBUser";
        public static string IRBPassword = "IRBPassword";
        public static string CViewPrismUserID = "CViewPrismUserID";
        public static string CViewPrismPassword = "CViewPrismPassword";
        public static string CViewPrismUrl = "CViewPrismUrl";
        public static string DefaultVehCl = "DefaultVehCl";
        public static string DefaultVehPNum = "DefaultVehPNum";
        public static string DefaultCabCardNbr = "DefaultCabCardNbr";
        public static string FacilNum = "FacilNum";
        public static string DefaultOutOfStateCounty = "DefaultOutOfStateCounty";
        public static string DefaultOutOfCountryZip = "DefaultOutOfCountryZip";
        public static string RequestTimeOut = "RequestTimeOut";
        /// <summary>
        /// The Response… and Assertion… fields each form a triple of alias, key-store password and
        /// key-store file path, and SAMLKeyStoreType stands beside both triples. Their values are
        /// the field names only.
        /// </summary>
        public static string ResponseSignerAlias = "ResponseSignerAlias";
        public static string ResponseKeyStoreAndKeyPassword = "ResponseKeyStoreAndKeyPassword";
        public static string ResponseKeyStoreFilePath = "ResponseKeyStoreFilePath";
        public static string AssertionSignerAlias = "AssertionSignerAlias";
        public static string AssertionKeyStoreAndKeyPassword = "AssertionKeyStoreAndKeyPassword";
        public static string AssertionKeyStoreFilePath = "AssertionKeyStoreFilePath";
        public static string SAMLKeyStoreType = "SAMLKeyStoreType";
        /// <summary>
        /// BlowFishEasyPasskeyForDecryption and BlowFishEasyPasskeyForEncryption hold the texts of
        /// their own names. No key material is stored in either field.
        /// </summary>
        public static string BlowFishEasyPasskeyForDecryption = "BlowFishEasyPasskeyForDecryption";
        public static string BlowFishEasyPasskeyForEncryption = "BlowFishEasyPasskeyForEncryption";
        public static string SamlAssertionUserID = "SamlAssertionUserID";
        public static string SamlAssertionPassword = "SamlAssertionPassword";
        public static string SAMLErrorRedirectionLink = "SAMLErrorRedirectionLink";
        public static string OscarTargetLink = "OscarTargetLink";
        public static string OscarLoginLink4SP = "OscarLoginLink4SP";
        public static string IsOscarAvailable = "IsOscarAvailable";
        public static string OscarCreditCardUserID = "OscarCreditCardUserID";
        public static string OscarCreditCardPassword = "OscarCreditCardPassword";
        public static string MinimumAgeYearsForIRP = "MinimumAgeYearsForIRP";
        public static string MaximumAgeYearsForIRP = "MaximumAgeYearsForIRP";
        public static string BaseJurFeeGLCode = "BaseJurFeeGLCode";
        public static string ForeginJurFeeGLCode = "ForeginJurFeeGLCode";

        // TEAR
        public static string TEARRePath = "TEARRePath";
        /// <summary>
        /// LedgerWebSummary ("LedgerWebSummary") and the const LedgerWebSummaryForOO higher up are
        /// distinct texts. The shorter one is a prefix of the longer, so a StartsWith check would
        /// match both.
        /// </summary>
        public static string LedgerWebSummary = "LedgerWebSummary";
        public static string WebUserId = "WebUserId";
        public static string WebUserIdIRP = "WebUserIdIRP";
        public static string WebUserIdOO = "WebUserIdOO";
        public static string WebUserLocation = "WebUserLocation";
        public static string KIOSKUserId = "KIOSKUserId";
        public static string KIOSKUserLocation = "KIOSKUserLocation";
        /// <summary>
        /// BatchOfficeLocation and BatchOfficeUserId spell "Office", while BatchOffceId and
        /// OOBatchOffceId elsewhere spell "Offce". The fields are unrelated texts.
        /// </summary>
        public static string BatchOfficeLocation = "BatchOfficeLocation";
        public static string BatchOfficeUserId = "BatchOfficeUserId";
        public static string SkipReconcileDepositForWebUser = "SkipReconcileDepositForWebUser";
        // IFTA
        public static string HVUTWeightCheck = "HVUTWeightCheck";
        public static string DailyAccountingReport = "DailyAccountingReport";
        public static string IsOscarHUTAvailable = "IsOscarHUTAvailable";
        public static string OscarHutValidateUserID = "OscarHutValidateUserID";
        public static string OscarHutValidatePassword = "OscarHutValidatePassword";
        public static string CMVReportHeader = "CMVReportHeader";
        public static string CCPaymentReportHeader = "CCPaymentReportHeader";
        public static string SuppEffeOverrDays = "SuppEffeOverrDays";
        public static string addVehicleDayRange = "addVehicleDayRange";
        public static string SuppEffeAllowDaysPast = "SuppEffeAllowDaysPast";
        public static string DifferenceOfDays = "DifferenceOfDays";
        public static string SalesTaxAvailable = "SalesTaxAvailable";
        public static string PaymentPlanNoficationDays = "PaymentPlanNoficationDays";
        public static string AllowedSuppForQuarterPayment = "AllowedSuppForQuarterPayment";

        /// <summary>
        /// FourthQuarterDateMonth, the QuarterProcess…DateMonth fields and the RWCProcess1–3 fields
        /// are independent literals. The numbers in them are part of each text and are not counted
        /// or checked here. FourthOctoQuarterProcess3DateMonth follows a different pattern from its
        /// neighbours and has to be referred to by that exact name.
        /// </summary>
        public static string FourthQuarterDateMonth = "FourthQuarterDateMonth";
        public static string ThirdQuarterDateMonth = "ThirdQuarterDateMonth";
        public static string SecondQuarterDateMonth = "SecondQuarterDateMonth";
        public static string QuarterlyPenaltyDueDays = "QuarterlyPenaltyDueDays";
        public static string AllowSalesTaxCalSup = "AllowSalesTaxCalSup";
        public static string QuarterProcess1DateMonth = "QuarterProcess1DateMonth";
        public static string SecondQuarterProcess3DateMonth = "SecondQuarterProcess3DateMonth";
        public static string ThirdQuarterProcess3DateMonth = "ThirdQuarterProcess3DateMonth";
        public static string FourthOctoQuarterProcess3DateMonth = "FourthOctoQuarterProcess3DateMonth";
        public static string SecondQuarterProcess4DateMonth = "SecondQuarterProcess4DateMonth";
        public static string ThirdQuarterProcess4DateMonth = "ThirdQuarterProcess4DateMonth";
        public static string FourthQuarterProcess4DateMonth = "FourthQuarterProcess4DateMonth";
        public static string RWCProcess1DateMonth = "RWCProcess1DateMonth";
        public static string RWCProcess2DateMonth = "RWCProcess2DateMonth";
        public static string RWCProcess3DateMonth = "RWCProcess3DateMonth";
        public static string SalesTaxDistributionFilePath = "SalesTaxDistributionFilePath";
        public static string SalesTaxDistributionDueDay = "SalesTaxDistributionDueDay";
        public static string TitlePath = "TitlePath";
        public static string RenewalAmountForQuarterPayment = "RenewalAmountForQuarterPayment";
        public static string VehCntUpperLimit4BatchBillingWarning = "VehCntUpperLimit4BatchBillingWarning";
        public static string IsPurgeAllow = "IsPurgeAllow";
        public static string YearRangeForPurge = "YearRangeForPurge";
        public static string YearRangeForPurgeLog = "YearRangeForPurgeLog";
        /// <summary>
        /// GVW54999 holds "GVW54999". The digits are characters of the text and are never parsed or
        /// compared as a number.
        /// </summary>
        public static string GVW54999 = "GVW54999";
        public static string BucketSizeForTearNCarbcardPrint = "BucketSizeForTearNCarbcardPrint";
        /// <summary>
        /// DefaultStartBusinessDayTime and ADMStartBussDayTime spell "Business" and "Buss"
        /// differently, both in identifier and in value, so no single substring search finds both.
        /// </summary>
        public static string DefaultStartBusinessDayTime = "DefaultStartBusinessDayTime";
        public static string ADMStartBussDayTime = "ADMStartBussDayTime";
        public static string AllowedSuppCancel4LargeVehicles = "AllowedSuppCancel4LargeVehicles";
        public static string VehicleCount4CancelLargeVehicles = "VehicleCount4CancelLargeVehicles";
        public static string CMVFeeDistMatrixManualCounty = "CMVFeeDistMatrixManualCounty";
        /// <summary>
        /// CViewCheckFlag, PrismCheckFlag and OptionalCViewCheckFlag hold their own names. None of
        /// them equals the const CVIEW_KEY text "cview.check.on", despite the overlapping wording.
        /// </summary>
        public static string CViewCheckFlag = "CViewCheckFlag";
        public static string PrismCheckFlag = "PrismCheckFlag";
        public static string OptionalCViewCheckFlag = "OptionalCViewCheckFlag";
        public static string NoOfRowsToDisplayInTransactionInq = "NoOfRowsToDisplayInTransactionInq";
        public static string AllowOverrideForInsDateExp = "AllowOverrideForInsDateExp";
        public static string LatePaymentPenaltyDays = "LatePaymentPenaltyDays";
        public static string AAVTLatePaymentPenaltyDays = "AAVTLatePaymentPenaltyDays";
        public static string FltExpMonLogic = "FltExpMonLogic";
        public static string FltExpMinMaxMonth = "FltExpMinMaxMonth";
        public static string FltExpMinMaxMonthAfterReinstatementRenewal = "FltExpMinMaxMonthAfterReinstatementRenewal";
        public static string PrerequisitesF = "PrerequisitesF";
        /// <summary>
        /// Schema holds "Schema", while SCHEMA_KEY and OO.SCHEMA_KEY hold "schema". SCHEMA_LIC
        /// holds "SCHEMA_lic", with a lowercase tail unlike SCHEMA_IFT and SCHEMA_OO, so its
        /// identifier and value differ in case.
        /// </summary>
        public static string Schema = "Schema";
        public static string GISDBSchema = "GISDBSchema";
        public static string SCHEMA_IFT = "SCHEMA_IFT";
        public static string SCHEMA_OO = "SCHEMA_OO";
        public static string SCHEMA_LIC = "SCHEMA_lic";
        public static string CD_DB = "CD_DB";
        public static string TRANS_DB = "TRANS_DB";
        public static string Session_State = "Session_State";


        public static string AllowCanPmtWhenGratisFailed = "AllowCanPmtWhenGratisFailed";
        public static string HQOfficeLocation = "HQOfficeLocation";
        public static string BatchOffceId = "BatchOffceId";
        public static string RegPerc = "RegPerc";
        public static string AdminEmailIds = "AdminEmailIds";
        public static string SCHEMA_FTX = "SCHEMA_FTX";

        //SAFER File segregation setting
        public static string XmlFileFolderName = "XmlFileFolderName";
        public static string XmlBadFileFolder = "XmlBadFileFolder";

        /// <summary>
        /// The four SAFERCVIEW folder fields combine Daily or BaseLine with an optional
        /// "Intrastate" ending. Their values keep "BaseLine" with a capital L, whereas
        /// FTPCVIEWBaselineXmlFilePath and the SAFERPermit… fields further down spell "Baseline".
        /// That difference in case makes the texts distinct under ordinal comparison.
        /// </summary>
        public static string SAFERCVIEWDailyXmlFileFolderName = "SAFERCVIEWDailyXmlFileFolderName";
        public static string SAFERCVIEWBaseLineXmlFileFolderName = "SAFERCVIEWBaseLineXmlFileFolderName";
        public static string SAFERCVIEWDailyXmlFileFolderNameIntrastate = "SAFERCVIEWDailyXmlFileFolderNameIntrastate";
        public static string SAFERCVIEWBaseLineXmlFileFolderNameIntrastate = "SAFERCVIEWBaseLineXmlFileFolderNameIntrastate";

        public static string FTPCVIEWDailyXmlFilePath = "FTPCVIEWDailyXmlFilePath";
        public static string FTPCVIEWBaselineXmlFilePath = "FTPCVIEWBaselineXmlFilePath";

        public static string IsCopySAFERCVIEWDailyBaseLineXmlFile = "IsCopySAFERCVIEWDailyBaseLineXmlFile";

        //File Path for SFTP File Transfer
        public static string DestinyFilePathForSFTP = "DestinyFilePathForSFTP";
        public static string LogTxtFileName = "LogTxtFileName";
        public static string LogXmlFileName = "LogXmlFileName";
        /// <summary>
        /// The trT00… fields differ only in their four digits, which are part of each text. No
        /// field is derived from another, so adding one means writing a new literal.
        /// </summary>
        public static string trT0019FileName = "trT0019FileName";
        public static string trT0020FileName = "trT0020FileName";
        public static string trT0021FileName = "trT0021FileName";
        public static string trT0022FileName = "trT0022FileName";
        public static string trT0028FileName = "trT0028FileName";
        /// <summary>
        /// logFileName and badlogFileName start in lowercase, while LogTxtFileName and
        /// LogXmlFileName above start in uppercase. "logFileName" and "LogFileName" would compare
        /// unequal ordinally.
        /// </summary>
        public static string logFileName = "logFileName";
        public static string badlogFileName = "badlogFileName";
        public static string LogFilesFolderName = "LogFilesFolderName";
        public static string ZipFilesFolderName = "ZipFilesFolderName";
        public static string commonPrefix = "commonPrefix";
        public static string XmlFileSize = "XmlFileSize";
        public static string ZipFiles = "ZipFiles";

        public static string SAFERSCHEMA = "SAFERSCHEMA";
        public static string BatchLastUpdUserId = "BatchLastUpdUserId";
        public static string BackOutAllowedUpTo = "BackOutAllowedUpTo";

        public static string SendLockingEmailNotification = "SendLockingEmailNotification";
        /// <summary>
        /// SUSPROC1 through INSTPRO2 come in numbered pairs whose values equal their names.
        /// </summary>
        public static string SUSPROC1 = "SUSPROC1";
        public static string SUSPROC2 = "SUSPROC2";
        public static string AUDPROC1 = "AUDPROC1";
        public static string AUDPROC2 = "AUDPROC2";
        /// <summary>
        /// C# identifiers cannot start with a digit, so the fields holding "2290PRO1" and
        /// "2290PRO2" are named _2290PRO1 and _2290PRO2. The leading underscore exists only in the
        /// identifier, and the value starts with the digit.
        /// </summary>
        public static string _2290PRO1 = "2290PRO1";
        public static string _2290PRO2 = "2290PRO2";
        public static string INSTPRO1 = "INSTPRO1";
        public static string INSTPRO2 = "INSTPRO2";
        public static string SpecialFeeEffDate = "SpecialFeeEffDate";
        public static string YearsForVehicleSafetyReport = "YearsForVehicleSafetyReport";

        //VarMonth for Annual Report Extra 
        public static string FRPYearMonth = "FRPYearMonth";

        //Audit Roles
        public static string AuditRoles = "AuditRoles";
        public static string AuditApprovalRoles = "AuditApprovalRoles";
        public static string AuditQcrRoles = "AuditQcrRoles";
        public static string AuditQcrSupervisorRole = "AuditQcrSupervisorRole";
        public static string HearingOfficerRole = "HearingOfficerRole";
        public static string GeneralCounselorRole = "GeneralCounselorRole";
        public static string OnlyNonClearingHouseJurisdiction = "OnlyNonClearingHouseJurisdiction";
        public static string IndPercentage = "IndPercentage";
        public static string IsChangeOverPaymentAllow = "IsChangeOverPaymentAllow";

        public static string SendEmailNotificationForRenewalNotice = "SendEmailNotificationForRenewalNotice";
        /// <summary>
        /// GracePeriodMonth and GracePeriodMonthIFTA higher up are distinct texts. The shorter one
        /// is a prefix of the longer, so only an equality check separates them.
        /// </summary>
        public static string GracePeriodMonth = "GracePeriodMonth";
        public static string ManualAdjustmentAllowedFor = "ManualAdjustmentAllowedFor";

        //Document Link
        public static string IsDisplayDocumentScanLink = "IsDisplayDocumentScanLink";
        public static string IsUpdateDocumentByWebService = "IsUpdateDocumentByWebService";
        public static string ExternalLocation = "ExternalLocation";
        public static string LocationsAndWebUsers = "LocationsAndWebUsers";
        public static string NoOfDaysROBussDay = "NoOfDaysROBussDay";
        public static string DayOfWeekToStartBus = "DayOfWeekToStartBus";

        // TEMPORARY DECAL TYPE : BCDP
        public static string TempDecals = "TempDecals";
        public static string OneIFTAFleetOnly = "OneIFTAFleetOnly";
        public static string InventoryLotSize = "InventoryLotSize";
        public static string RefundAmtLowerLimit = "RefundAmtLowerLimit";
        public static string RefundAmtUpperLimit = "RefundAmtUpperLimit";
        /// <summary>
        /// RenewalMonth holds "RenewalMonth" and is unrelated to IF_KEY_RENEWAL_MONTH, which holds
        /// the dotted "ifta.renewal.month".
        /// </summary>
        public static string RenewalMonth = "RenewalMonth";

        //IFTA
        public static string ForeignJurSummaryReport = "ForeignJurSummaryReport";

        // NONFILING OR PAYING
        public static string NonFilerWarningLetterNoofDays = "NonFilerWarningLetterNoofDays";
        public static string NonFilerRevocationProcessNoofDays = "NonFilerRevocationProcessNoofDays";
        public static string NonPayerRevocationProcessDays = "NonPayerRevocationProcessDays";

        // IFTA
        public static string IFTAWebSummaryReportPdfFilePath = "IFTAWebSummaryReportPdfFilePath";
        public static string CSRDailyDetailLedgerReportPdfFilePath = "CSRDailyDetailLedgerReportPdfFilePath";
        public static string IfConvertedRemittedDate = "IfConvertedRemittedDate";
        public static string AccountClosedOrRevokedFilePath = "AccountClosedOrRevokedFilePath";
        public static string ReceivableAgingAccountFilePath = "ReceivableAgingAccountFilePath";
        public static string CarrierStatusCheckReportFilePath = "CarrierStatusCheckReportFilePath";
        public static string BatchProcessBillingNoticeBeforeDueDatePath = "BatchProcessBillingNoticeBeforeDueDatePath";
        public static string AuditRevocationProcessDays = "AuditRevocationProcessDays";

        public static string NonPayerCollectionNoticeLogFilePath = "NonPayerCollectionNoticeLogFilePath";
        public static string NonPayerCollectionNoticePDFFilePath = "NonPayerCollectionNoticePDFFilePath";
        public static string NonPayerSuspensionLetterPDFFilePath = "NonPayerSuspensionLetterPDFFilePath";
        /// <summary>
        /// These four values begin with the digits 1 to 4 and put their middle words in capitals,
        /// for example "1NonPayerCOLLECTIONNOTICEDays" for NonPayerCollectionNoticeDays. The
        /// identifiers carry neither the digit nor the capitals. Ordinal sorting of the four values
        /// gives the order 1, 2, 3, 4, which is also their order of declaration.
        /// </summary>
        public static string NonPayerCollectionNoticeDays = "1NonPayerCOLLECTIONNOTICEDays";
        public static string NonPayerSuspensionLetterDays = "2NonPayerSUSPENSIONLETTERDays";
        public static string NonPayerSuspStatusDays = "3NonPayerSUSPSTATUSDays";
        public static string NonPayerRevoStatusDays = "4NonPayerREVOSTATUSDays";
        public static string AuditSuspensionFirstLetterDays = "AuditSuspensionFirstLetterDays";

        public static string NonPayerSuspensionLetterLogFilePath = "NonPayerSuspensionLetterLogFilePath";
        public static string NonPayerRevocationStatusPDFFilePath = "NonPayerRevocationStatusPDFFilePath";
        public static string NonPayerRevocationStatusLogFilePath = "NonPayerRevocationStatusLogFilePath";
        public static string NonPayerSuspensionStatusPDFFilePath = "NonPayerSuspensionStatusPDFFilePath";
        public static string NonPayerSuspensionStatusLogFilePath = "NonPayerSuspensionStatusLogFilePath";

        /// <summary>
        /// HighMileagePercentage, MedMileagePercentage and LowMileagePercentage form a three-level
        /// set, while HighMPG and LowMPG below form only two levels. The values are plain labels
        /// and hold no percentages themselves.
        /// </summary>
        public static string HighMileagePercentage = "HighMileagePercentage";
        public static string MedMileagePercentage = "MedMileagePercentage";
        public static string LowMileagePercentage = "LowMileagePercentage";

        public static string HighMPG = "HighMPG";
        public static string LowMPG = "LowMPG";
        public static string AuditLetterSuspensionLogFilePath = "AuditLetterSuspensionLogFilePath";
        public static string AuditLetterSuspensionStatusPDFFilePath = "AuditLetterSuspensionStatusPDFFilePath";
        public static string AuditLetterSuspensionStatusLogFilePath = "AuditLetterSuspensionStatusLogFilePath";
        public static string ConvertedDataUserId = "ConvertedDataUserId";
        public static string ServiceProviderRole = "ServiceProviderRole";
        public static string IfFleetEffDateBackYear = "IfFleetEffDateBackYear";
        public static string ReduceMPGBy = "ReduceMPGBy";
        public static string MaxNoOfVehAndMaxBal = "MaxNoOfVehAndMaxBal";
        public static string VehModelMinYear = "VehModelMinYear";
        public static string VehModelMaxYear = "VehModelMaxYear";
        public static string VehModelMinYearForTrailer = "VehModelMinYearForTrailer";
        public static string VehModelMaxYearForTrailer = "VehModelMaxYearForTrailer";

        public static string MonthRangeSafetyForPurgeData = "MonthRangeSafetyForPurgeData";
        public static string MonthRangeSafetyForPurgeLogTable = "MonthRangeSafetyForPurgeLogTable";
        public static string MonthRangeSafetyForPurgeReports = "MonthRangeSafetyForPurgeReports";
        public static string AuthenticationForInternalUser = "AuthenticationForInternalUser";
        public static string AuthenticationForExternalUser = "AuthenticationForExternalUser";
        public static string RenewalNoticeMergeFilePageThreshold = "RenewalNoticeMergeFilePageThreshold";
        public static string IsDirectCviewDatabaseAccess = "IsDirectCviewDatabaseAccess";
        public static string NsfCheckEntry = "NsfCheckEntry";
        public static string CollectionRoles = "CollectionRoles";
        public static string EVREVANAccountingDateLogic = "EVREVANAccountingDateLogic";
        public static string StartMonthForFiscal = "StartMonthForFiscal";
        public static string EnforcementUserRoles = "EnforcementUserRoles";
        public static string MaxAmendAllowToWebUser = "MaxAmendAllowToWebUser";
        public static string EnforcementUserLoadCodes = "EnforcementUserLoadCodes";
        public static string FinanceRolesToChangeNSF = "FinanceRolesToChangeNSF";

        //Fuel Tax
        public static string FTAXBatchProcessQuarterlyTaxReturnPath = "FTAXBatchProcessQuarterlyTaxReturnPath";
        /// <summary>
        /// FTAXNonFilerRevocationProcessNoofDays, FTAXNonFilerWarningLetterNoofDays and
        /// FTAXNonPayerRevocationProcessDays repeat earlier field names with an "FTAX" prefix. The
        /// prefix keeps each text distinct, so the two families never select the same string.
        /// </summary>
        public static string SendEmailNotificationForFuelTaxTaxReturnNotice = "SendEmailNotificationForFuelTaxTaxReturnNotice";
        public static string FTAXNonFilerRevocationProcessNoofDays = "FTAXNonFilerRevocationProcessNoofDays";
        public static string FTAXNonFilerWarningLetterNoofDays = "FTAXNonFilerWarningLetterNoofDays";
        public static string FTAXNonPayerBillingNoticeFilePath = "FTAXNonPayerBillingNoticeFilePath";
        public static string FTAXNonPayerRevocationProcessDays = "FTAXNonPayerRevocationProcessDays";

        public static string SmallAmount = "SmallAmount";
        public static string CallIFTAService = "CallIFTAService";
        public static string ALLOW_TRAILERS_IN_CVIEW_SAFER = "ALLOW_TRAILERS_IN_CVIEW_SAFER";
        //Permit and Routing Process
        public static string PermitTransmittalPath = "PermitTransmittalReportPath";

        public static string PrintLocation = "PrintLocation"; //for Print service client 
        /// <summary>
        /// WaitTimeForCartAdd and CartAddDelay are different texts even though both names refer to
        /// cart adding, and WaitTimeForSecondTimePaymnt further down is a third separate value.
        /// </summary>
        public static string WaitTimeForCartAdd = "WaitTimeForCartAdd";
        public static string SkipHoliday = "SkipHoliday";
        public static string JurCodeForBarCode = "JurCodeForBarCode";
        public static string NameSearchPattern = "NameSearchPattern";
        /// <summary>
        /// PendingTransDayCount, InventoryDayCount, ActivityLogDayCount and TransStatDayCount share
        /// the "DayCount" ending as typed text only, and each is a separate literal.
        /// </summary>
        public static string PendingTransDayCount = "PendingTransDayCount";
        public static string InventoryDayCount = "InventoryDayCount";
        public static string ActivityLogDayCount = "ActivityLogDayCount";
        public static string TransStatDayCount = "TransStatDayCount";
        public static string DOJLogFile = "DOJLogFile";
        public static string DOJUserId = "DOJUserId";
        public static string DOJUserLocation = "DOJUserLocation";
        public static string DOJSendResponse = "DOJSendResponse";
        public static string IsDOJServiceAvailable = "IsDOJServiceAvailable";
        public static string DOJServiceLink = "DOJServiceLink";
        public static string DOJSendMaxRecord = "DOJSendMaxRecord";
        public static string CollectIRPMaxRecord = "CollectIRPMaxRecord";
        public static string PreRequisitesDBAndInterfaceInfo = "PreRequisitesDBAndInterfaceInfo";
        public static string OnlyNonClearingHouseJurisdictionForIFTA = "OnlyNonClearingHouseJurisdictionForIFTA";
        public static string EVREVANUserId = "EVREVANUserId";
        public static string EVREVANPassword = "EVREVANPassword";

        public static string RefundBatchLeterTypes = "RefundBatchLeterTypes";

        /// <summary>
        /// CviewClientType, PrintServiceClientType and VinDecoderClientType hold their own names.
        /// WebPayClientTypeForExternalUsers and WebPayClientTypeForInternalUsers further down
        /// follow the same ending with a user-group suffix.
        /// </summary>
        public static string CviewClientType = "CviewClientType";
        public static string PrintServiceClientType = "PrintServiceClientType";
        public static string VinDecoderClientType = "VinDecoderClientType";

        public static string PrintServiceUserId = "PrintServiceUserId";
        public static string PrintServicePassword = "PrintServicePassword";
        public static string PrintServiceStartYear = "PrintServiceStartYear";

        public static string IsBrowserAllow = "IsBrowserAllow";

        public static string WebPayClientTypeForExternalUsers = "WebPayClientTypeForExternalUsers";
        public static string WebPayClientTypeForInternalUsers = "WebPayClientTypeForInternalUsers";
        public static string CallInterfacePaymentInquiry = "CallInterfacePaymentInquiry";
        /// <summary>
        /// WebPayAmountRange and WebPayAmountRangeUsd differ only by the "Usd" suffix, and the
        /// shorter text is a prefix of the longer.
        /// </summary>
        public static string WebPayAmountRange = "WebPayAmountRange";
        public static string WebPayAmountRangeUsd = "WebPayAmountRangeUsd";

        public static string CCIPAYUserId = "CCIPAYUserId";
        public static string CCIURL = "CCIURL";
        public static string CCIMERCHANTID = "CCIMERCHANTID";
        public static string CCIMERCHANTKEY = "CCIMERCHANTKEY";
        public static string CCISERVICECODE = "CCISERVICECODE";

        public static string LNPSBUCode = "LNPSBUCode";
        public static string LNPSProductName = "LNPSProductName";
        public static string LNPSPostBack = "LNPSPostBack";
        public static string LNPSTargetLink = "LNPSTargetLink";

        public static string WebPaymentServiceUserId = "WebPaymentServiceUserId";
        public static string WebPaymentServicePassword = "WebPaymentServicePassword";

        public static string TCMERCHANTID = "TCMERCHANTID";
        public static string TCMERCHANTKEY = "TCMERCHANTKEY";
        public static string TCSERVICECODE = "TCSERVICECODE";

        public static string FISTargetLink = "FISTargetLink";
        public static string FISReturnURL = "FISReturnURL";
        public static string FISCancelURL = "FISCancelURL";
        public static string FISPostBack = "FISPostBack";
        public static string MerchantPassword = "MerchantPassword";

        public static string GeneralAlertsFlag = "GeneralAlertsFlag";
        public static string MobileIntegration = "MobileIntegration";
        public static string MobileDriverServiceUrl = "MobileDriverServiceUrl";
        public static string MaxPassAlertCount = "MaxPassAlertCount";
        public static string RegistrationVerificationLink = "RegistrationVerificationLink";
        public static string IsUICMasterLogging = "IsUICMasterLogging";
        public static string ValidTokenTimeDuration = "ValidTokenTimeDuration";
        public static string VerficationCodeExpirationTime = "VerficationCodeExpirationTime";
        public static string YearRange = "YearRange";
        public static string Mobile_Office_ID = "Mobile_Office_ID";
        public static string MDUserName = "MDUserName";
        public static string MDPassword = "MDPassword";
        public static string AppVersion = "AppVersion";
        public static string MBL_DRVR_VRSN = "MBL_DRVR_VRSN";
        public static string MOBILE_APP_ID = "MOBILE_APP_ID";

        public static string MinimumAmountForConsumption = "MinimumAmountForConsumption";

        public static string IsMPaymentService = "IsMPaymentService";

        public static string TANoOfDays = "TANoOfDays";

        public static string PermitCreditDays = "PermitCreditDays";
        //Permitting
        public static string CommodityClass = "CommodityClass";
        public static string IntrastateCommodityClass = "IntrastateCommodityClass";
        public static string IsCHFileFollowStandardization = "IsCHFileFollowStandardization";

        public static string MaxGrossWeights = "MaxGrossWeights";
        /// <summary>
        /// MaxGrossWeightsCA is MaxGrossWeights with "CA" appended, so the two texts differ only in
        /// their last two characters.
        /// </summary>
        public static string MaxGrossWeightsCA = "MaxGrossWeightsCA";

        /// <summary>
        /// TelNoHelp_Fr keeps the underscore and mixed case in its value. OO.TelNoHelp holds
        /// "TelNoHelp", the same text as the outer TelNoHelp.
        /// </summary>
        public static string TelNoHelp = "TelNoHelp";
        public static string TelNoHelp_Fr = "TelNoHelp_Fr";
        public static string AllowExternalUserInvoicedTransactions = "AllowExternalUserInvoicedTransactions";
        public static string AdjustMailingFeeLimit = "AdjustMailingFeeLimit";
        public static string AllowCardPaymentManually = "AllowCardPaymentManually";

        public static string AllowSingleSessionForUser = "AllowSingleSessionForUser";

        public static string MaxDocumentFileSizeUploadLimit = "MaxDocumentFileSizeUploadLimit";
        public static string MaxDocumentFileUploadLimit = "MaxDocumentFileUploadLimit";

        //Skip document upload validation start
        public static string SkipdocumentValidation = "SkipdocumentValidation";
        //Skip document upload validation end

        public static string IFTAReinstatementDays = "IFTAReinstatementDays";
        public static string ReplaceToProxyURl = "ReplaceToProxyURl";

        public static string ScreenCapturePath = "ScreenCapturePath"; //Screen capture Util method to save in server location

        //SIDEBAR 
        public static string IFTAUrlForSidebar = "IFTAUrlForSidebar";
        public static string IRPUrlForSidebar = "IRPUrlForSidebar";
        public static string TempTagsUrlForSidebar = "TempTagsUrlForSidebar";
        public static string USDOTUrlForSidebar = "USDOTUrlForSidebar";
        public static string SafetyUrlForSidebar = "SafetyUrlForSidebar";
        /// <summary>
        /// Applogfilepath holds "Applogpath", and XmlValidation two lines below holds
        /// "XMLValidation". In both cases the value differs from the identifier, and only the value
        /// takes part in comparisons.
        /// </summary>
        public static string Applogfilepath = "Applogpath";
        public static string HandLogTempFilePath = "HandLogTempFilePath";
        public static string XmlValidation = "XMLValidation";
        public static string SummaryCashDrawerByDate = "SummaryCashDrawerByDate";
        public static string Miscellaneousfee = "Miscellaneousfee";
        /// <summary>
        /// TurnOnTLS and IsTLSConfiguration higher up are unrelated texts. The missing space before
        /// "=" in this declaration has no effect on the value.
        /// </summary>
        public static string TurnOnTLS= "TurnOnTLS";
        public static string WaitTimeForSecondTimePaymnt = "WaitTimeForSecondTimePaymnt";
        public static string AuditLetterContentDays = "AuditLetterContentDays";
        public static string RestrictSuspensionLetterTypes = "RestrictSuspensionLetterTypes";

        //BRR
        public static string BRRSharedFilePath = "BRRSharedFilePath";
        public static string BRRRequestBridgeList = "BRRRequestBridgeList";
        public static string BRRWEBAPI = "BRRWEBAPI";
        public static string BRRRETURNURL = "BRRRETURNURL";

        /// <summary>
        /// CycleId through WheelContactWidthUnit hold short generic texts such as "Priority" and
        /// "RouteId". Unlike the BRR… fields just above, they carry no group prefix.
        /// </summary>
        public static string CycleId = "CycleId";
        public static string Priority = "Priority";
        public static string ControllingRatingLevel = "ControllingRatingLevel";
        public static string AxleSpacingUnit = "AxleSpacingUnit";
        public static string WeightUnit = "WeightUnit";
        public static string RouteId = "RouteId";
        public static string TravelDirection = "TravelDirection";
        public static string WheelContactWidth = "WheelContactWidth";
        public static string StructuralAnalysisType = "StructuralAnalysisType";
        public static string WheelContactWidthUnit = "WheelContactWidthUnit";

        /// <summary>
        /// ExternalUser holds the uppercase "EXTERNALUSER". An ordinal comparison with
        /// "ExternalUser" is false, so the stored casing matters.
        /// </summary>
        public static string ExternalUser = "EXTERNALUSER";

        public static string FinancialInterfaceFilePathForSFTP = "FinancialInterfaceFilePathForSFTP";

        public static string CVIEWWCCallCredential = "CVIEWWCCallCredential";
        public static string SupplementLockingDuration = "SupplementLockingDuration";
        public static string UploadCHIsREHasORValidate = "UploadCHIsREHasORValidate";
        public static string recaptchaPublicKey = "recaptchaPublicKey";
        public static string recaptchaPrivateKey = "recaptchaPrivateKey";
        public static string recaptchaURL = "recaptchaURL";

        public static string BaseLineSuspendedVehicleYear = "BaseLineSuspendedVehicleYear";
        public static string VerificationSourceValueForT0028VI3 = "VerificationSourceValueForT0028VI3";

        /// <summary>
        /// The SAFERPermit… fields spell "Baseline" with a lowercase l, and
        /// IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile contains both spellings in one text. Each
        /// must be reproduced exactly.
        /// </summary>
        public static string SAFERPermitCVIEWDailyXmlFileFolderName = "SAFERPermitCVIEWDailyXmlFileFolderName";
        public static string IsCopySAFERPermitCVIEWDailyBaseLineXmlFile = "IsCopySAFERPermitCVIEWDailyBaseLineXmlFile";
        public static string SAFERPermitCVIEWBaselineXmlFileFolderName = "SAFERPermitCVIEWBaselineXmlFileFolderName";
        public static string IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile = "IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile";
        public static string EmailBlastSleepMinute = "EmailBlastSleepMinute";
        public static string EmailBlastCountForSleep = "EmailBlastCountForSleep";
        public static string IFTATaxReturnNoOfReturnYear = "IFTATaxReturnNoOfReturnYear";
        public static string LicenseRenewalDayRange = "LicenseRenewalDayRange";
        public static string LicenseRevocationDayRange = "LicenseRevocationDayRange";
        public static string LicenseCitationDayRange = "LicenseCitationDayRange";
        public static string IsMCEServiceCallAvailable = "IsMCEServiceCallAvailable";
        public static string MCEIntegrationServiceSecretKey = "MCEIntegrationServiceSecretKey";
        public static string MCEAuthServiceSecretKey = "MCEAuthServiceSecretKey";
        public static string OverageOfIFTADecals = "OverageOfIFTADecals";
        public static string LeasedVehicleWithApportionedPlatesPercentage = "LeasedVehicleWithApportionedPlatesPercentage";
        public static string NonIRPPlatedVehiclesPercentage = "NonIRPPlatedVehiclesPercentage";
        public static string LeasedVehiclelWithoutApportionedPlatesPercentage = "LeasedVehiclelWithoutApportionedPlatesPercentage";
        public static string VOIDPayment = "VOIDPayment";
        public static string NoOfVehicleLimitForBatchCredential = "NoOfVehicleLimitForBatchCredential";
        public static string MaxLimitForSendPdfInMail = "MaxLimitForSendPdfInMail";
        public static string TransmittalBatFilePath = "TransmittalBatFilePath";
        public static string RMSBlock = "RMSBlock";
        public static string WEBPAYMerchantId = "WEBPAYMerchantId";
        public static string DeploymentUrl = "DeploymentUrl";
        public static string GenerateIDRFiles = "GenerateIDRFiles";
        public static string GenerateTFiles = "GenerateTFiles";
        /// <summary>
        /// ALLOW_FUTURE_EFF_ON_SAME_DAY and the const FUTURE_EFF_GRACE_PERIOD higher up are
        /// unrelated texts, and neither equals FleetEftDateFuture or futureDate.
        /// </summary>
        public static string ALLOW_FUTURE_EFF_ON_SAME_DAY = "ALLOW_FUTURE_EFF_ON_SAME_DAY";
        public static string ClearingHouseTextFile = "ClearingHouseTextFile";
        public static string ClearingHouseZipFile = "ClearingHouseZipFile";
        public static string MaxLimitForExportData = "MaxLimitForExportData";

        /// <summary>
        /// The AZ… fields and the PS… fields form two parallel groups of client id, client secret
        /// and callback path. PS adds sign-out fields. The values are the field names only and
        /// contain no identifiers or secrets.
        /// </summary>
        public static string AZClientId = "AZClientId";
        public static string AZClientSecret = "AZClientSecret";
        public static string AZTenantId = "AZTenantId";
        public static string AZInstance = "AZInstance";
        public static string AZCallbackPath = "AZCallbackPath";
        public static string PSClientId = "PSClientId";
        public static string PSClientSecret = "PSClientSecret";
        public static string PSAuthorizationServerId = "PSAuthorizationServerId";
        public static string PSCallbackPath = "PSCallbackPath";
        public static string PSSignedOutCallbackPath = "PSSignedOutCallbackPath";
        public static string PSRemoteSignOutPath = "PSRemoteSignOutPath";
        public static string PSSignOutRedirectUriPath = "PSSignOutRedirectUriPath";

        public static string PasswordExpDt = "PasswordExpDt";
        public static string RegistrationCodeTimeout = "RegistrationCodeTimeout";
        public static string IdentityServerEnabled = "IdentityServerEnabled";
        public static string CpsPaymentEnabled = "CpsPaymentEnabled";
        public static string CpsPaymentServiceUrl = "CpsPaymentServiceUrl";

        /// <summary>
        /// CpsIrpCadClientId, CpsOoCadClientId and CpsIrpUsdClientId differ only in their middle
        /// parts.
        /// </summary>
        public static string CpsIrpCadClientId = "CpsIrpCadClientId";
        public static string CpsOoCadClientId = "CpsOoCadClientId";
        public static string CpsIrpUsdClientId = "CpsIrpUsdClientId";



        //definitions for OO Config
        public class OO
        {
            /// <summary>
            /// OO is a public nested class, not static. It declares const fields first and static
            /// string fields after them, reached as ConfigPropertiesKeys.OO.HTA_WIDTH. Many names
            /// repeat outer fields, and inside OO a simple name binds to OO's own member.
            /// CONFIG_ODOW_XML_FILE_NAME starts with "~/", which System.IO treats as a literal
            /// folder name, so File.Exists on it looks for a directory called "~".
            /// </summary>
            public const string CONFIG_ODOW_XML_FILE_NAME = "~/XML/XMLValidation-US.xml";
            /// <summary>
            /// Apart from the comment, this value differs from the line above only by "-CAN" in
            /// place of "-US" before ".xml".
            /// </summary>
            public const string CONFIG_ODOW_XML_FILE_NAME_CAN = "~/XML/XMLValidation-CAN.xml";  //Added for province supports xml
            /// <summary>
            /// HTA_WIDTH, HTA_HEIGHT, HTA_LENGTH, HTA_TRAILER_LENGTH and SINGLE_VEHICLE_LENGTH hold
            /// upper snake texts equal to their names. HTA_LENGTH_SINGLE_OPERATE and HTA_WEIGHT,
            /// lower in OO, are static rather than const.
            /// </summary>
            public const string HTA_WIDTH = "HTA_WIDTH";
            public const string HTA_HEIGHT = "HTA_HEIGHT";
            public const string HTA_LENGTH = "HTA_LENGTH";
            public const string HTA_TRAILER_LENGTH = "HTA_TRAILER_LENGTH";
            public const string SINGLE_VEHICLE_LENGTH = "SINGLE_VEHICLE_LENGTH";
            public const string HeadOfficeLocation = "HeadOfficeLocation";
            public const string ThunderBayLocation = "ThunderBayLocation";

            public const string SingleWithinProvinceDistance = "SingleWithinProvinceDistance";
            public const string SingleBorderCrossingDistance = "SingleBorderCrossingDistance";
            public const string SummerMonths = "SummerMonths";
            /// <summary>
            /// The six SN… values are shortened forms of their identifiers, for example
            /// "SNBdrCrossDistMTDaysWinter" for SingleBorderCrossingDistanceMorethanDaysWinter. A
            /// text search for the long identifier will not find the stored value.
            /// </summary>
            public const string SingleWithinProvinceDistanceLessthanDays = "SNProvinceDistLTDays";
            public const string SingleWithinProvinceDistanceMorethanDaysSummer = "SNProvinceDistMTDaysSummer";
            public const string SingleWithinProvinceDistanceMorethanDaysWinter = "SNProvinceDistMTDaysWinter";
            public const string SingleBorderCrossingDistanceLessthanDays = "SNBdrCrossDistLTDays";
            public const string SingleBorderCrossingDistanceMorethanDaysSummer = "SNBdrCrossDistMTDaysSummer";
            public const string SingleBorderCrossingDistanceMorethanDaysWinter = "SNBdrCrossDistMTDaysWinter";
            /// <summary>
            /// OO.RenewalDays holds "RenewalDays", the same text as the outer const RenewalDays.
            /// Both are const, so either can serve as a case label.
            /// </summary>
            public const string RenewalDays = "RenewalDays";
            public const string XMLFilesFolderForOO = "XMLFilesFolderForOO";
            public const string DailyDetailOOReport = "DailyDetailOOReport";
            public const string SummaryLedgerOOReport = "SummaryLedgerOOReport";
            public const string DailyLedgerOOReport = "DailyLedgerOOReport";
            /// <summary>
            /// OO.StaleDate holds "StaleDateForOO", the same text as the outer const
            /// StaleDateForOO, while the outer StaleDate holds "StaleDate".
            /// ConfigPropertiesKeys.StaleDate and ConfigPropertiesKeys.OO.StaleDate are therefore
            /// different texts.
            /// </summary>
            public const string StaleDate = "StaleDateForOO";
            public const string ExpirePermitDays = "ExpirePermitDays";
            public const string NotificationForAnnualPermitMonths = "NotificationForAnnualPermitMonths";
            public const string InsExpirationDays = "InsExpirationDays";
            public const string ReportSubMostHeader = "ReportSubMostHeader";



            //IntraState Tool

            public const string RestrictionNotificationGPServerURL = "RestrictionNotificationGPServerURL";
            /// <summary>
            /// RestrictionNotificationGPServerURL, RouteUsagesGPServerURL and
            /// Restriction511UpdateGPServerURL share the "GPServerURL" ending. The RouteUsages… SDE
            /// path fields differ only by "ReadOnly".
            /// </summary>
            public const string RouteUsagesGPServerURL = "RouteUsagesGPServerURL";
            public const string RouteUsagesSDEFilePath = "RouteUsagesSDEFilePath";
            public const string RouteUsagesReadOnlySDEFilePath = "RouteUsagesReadOnlySDEFilePath";
            public const string Restriction511UpdateGPServerURL = "Restriction511UpdateGPServerURL";
            public const string Restriction511FilePath = "Restriction511FilePath";
            public const string DefaultRoutingMode = "DefaultRoutingMode";
            public const string ExternalRoutingMode = "ExternalRoutingMode";
            /// <summary>
            /// prepaidOO and storedCreditOO start in lowercase. PrepaidOO and StoredCreditOO,
            /// declared further down, hold the capitalized forms, so the two pairs select different
            /// texts.
            /// </summary>
            public const string prepaidOO = "prepaidOO";
            public const string storedCreditOO = "storedCreditOO";
            public const string UpcomingRestrictionsExpiration = "UpcomingRestrictionsExpiration";
            public const string NotRequiredAppStatuses = "NotRequiredAppStatuses";
            public const string IsValidateHandWrittenAccountNo = "IsValidateHandWrittenAccountNo";

            public const string IsEsriApiAvailable= "IsEsriApiAvailable";
            public const string GoogleApiKey = "GoogleApiKey";
            public const string GisServer= "GisServer";
            public const string GisServerEnvironment = "GisServerEnvironment";
            public const string GisServiceServer = "GisServiceServer";
            public const string EsriApi = "EsriApi";
            public const string EsriApiLibrary = "EsriApiLibrary";
            public const string RouteOptionsRole = "RouteOptionsRole";
            public const string PointRestrictionHistory = "PointRestrictionHistory";
            public const string PolyRestrictionHistory = "PolyRestrictionHistory";
            public const string LineRestrictionHistory = "LineRestrictionHistory";
            /// <summary>
            /// NoToCalculateGroup, IsFindAlternateRoute, QueueReviewDays and AllowedDaysToInvoice
            /// are const texts equal to their names, like the other fields in this first part of
            /// OO.
            /// </summary>
            public const string NoToCalculateGroup = "NoToCalculateGroup";
            public const string IsFindAlternateRoute = "IsFindAlternateRoute";
            public const string QueueReviewDays = "QueueReviewDays";
            public const string AllowedDaysToInvoice = "AllowedDaysToInvoice";
            public const string RestrictionNotificationReturnUrl = "RestrictionNotificationReturnUrl";
            //HandLog for bridge Analysis
            public const string IsHandlogForBridgeAnalysisAvailable = "IsHandlogForBridgeAnalysisAvailable";
            public const string BridgeAnalysisRoles = "BridgeAnalysisRoles";
            public const string BridgeAnalysisSuperRoles = "BridgeAnalysisSuperRoles";
            /// <summary>
            /// SKIP_ROUTE_WIDTH, SKIP_ROUTE_HEIGHT and SKIP_ROUTE_WEIGHT differ only in their last
            /// word, and KINGPIN_OVERLENGTH stands alone. All four hold their own names.
            /// </summary>
            public const string SKIP_ROUTE_WIDTH = "SKIP_ROUTE_WIDTH";
            public const string SKIP_ROUTE_HEIGHT = "SKIP_ROUTE_HEIGHT";
            public const string SKIP_ROUTE_WEIGHT = "SKIP_ROUTE_WEIGHT";
            public const string KINGPIN_OVERLENGTH = "KINGPIN_OVERLENGTH";
            /// <summary>
            /// PrepaidOO and StoredCreditOO repeat prepaidOO and storedCreditOO above, with an
            /// uppercase first letter in both identifier and value. C# accepts both pairs because
            /// identifiers are case-sensitive, and ordinal comparison likewise treats "PrepaidOO"
            /// and "prepaidOO" as different texts.
            /// </summary>
            public const string PrepaidOO = "PrepaidOO";
            public const string StoredCreditOO = "StoredCreditOO";

            /// <summary>
            /// From here to the end of OO the fields are static string rather than const.
            /// ODOW_CONFIG_FILE_NAME, ODOW_ERROR_MESSAGES_FILE_NAME and ODOWCONFIG repeat
            /// "Config.xml", "ErrorMessages.xml" and "config", while ODOWINVOICESETTING holds
            /// "invoicesetting".
            /// </summary>
            public static string ODOW_CONFIG_FILE_NAME = "Config.xml";
            public static string ODOW_ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";
            public static string ODOWCONFIG = "config";
            public static string ODOWINVOICESETTING = "invoicesetting";



            /// <summary>
            /// CvorCheck holds "CvorCheckFlag"; the "Flag" suffix exists only in the value.
            /// </summary>
            public static string CvorCheck = "CvorCheckFlag";
            public static string MailUserIdForOO = "MailUserIdForOO";
            public static string MailPasswordForOO = "MailPasswordForOO";
            public static string IsAllowToSendMailToClientForOO = "IsAllowToSendMailToClientForOO";
            public static string CCMailIdForOO = "CCMailIdForOO";
            public static string TelNoHelp = "TelNoHelp";
            /// <summary>
            /// CONFIG_FILE_NAME through INVOICE_FROM_ID redeclare outer const names as static
            /// fields with the same texts. The exceptions are PLATE_STICKER_ALLOCATION_RULE_KEY,
            /// PENALTY_DURATION_KEY, DOCUMENT_TRACKING_RANGE and FLEET_EXP_MONTH_NOT_IN_KEY, which
            /// are new here. ConfigPropertiesKeys.OO.CONFIG_FILE_NAME cannot be a case label, but
            /// ConfigPropertiesKeys.CONFIG_FILE_NAME can.
            /// </summary>
            public static string CONFIG_FILE_NAME = "Config.xml";
            public static string ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";
            public static string OUTPUT_PATH_KEY = "output.path";
            public static string PLATE_STICKER_ALLOCATION_RULE_KEY = "plate.sticker.allocation.rule";
            public static string PENALTY_DURATION_KEY = "penalty.duration";
            public static string BASE_CITY_PERCENTAGE_KEY = "base.city.perc";
            public static string BASE_COUNTY_PERCENTAGE_KEY = "base.cnty.perc";
            public static string BASE_JURIS_CODE_KEY = "base.juris.code";
            public static string BASE_JURIS_NAME_KEY = "base.juris.name";
            public static string PAGE_REFRESH_DURATION_KEY = "page.refresh.duration";
            public static string PRINT_IMPLEMENTATION_KEY = "print.implementation";
            public static string DUEL_RENEWAL_KEY = "dualRenewal.flag";
            public static string DOCUMENT_TRACKING_RANGE = "documentTracking.range";
            public static string INVENTORY_RENGE = "inventory.range";
            public static string FLEET_EXP_MONTH_NOT_IN_KEY = "fleet.exp.month.not.in";
            public static string OVERRIDABLE_ROLE = "overridable.role";
            public static string INVOICE_FROM_ID = "invoice.fromId";

            public static string CONFIG = "config";

            //key for security 
            public static string DAYS_DIFF_FOR_DELIQUENCYREPORT = "DaysDiffForDeliquencyReportGeneration";
            public static string DAYS_DIFF_FOR_SUSPENSIONLETTER = "DaysDiffForSuspensionLetterGeneration";
            public static string FILED_DATE_FOR_PAYMENT = "FiledDateForPayment";

            //user
            public static string USER_ID = "UserId";
            public static string PASSWORD = "password";

            //mail
            public static string MailUserId = "MailUserId";
            public static string MailPassword = "MailPassword";

            //IRP
            public static string PermitUrl = "PermitUrl";

            //GENERAL
            public static string OpcReturnUrl = "OpcReturnUrl";
            public static string TimeOut = "TimeOut";
            public static string TimeOutWarn = "TimeOutWarn";
            /// <summary>
            /// MaxProviderService holds "MaxProviderService", and the outer MaxServiceProvider
            /// holds "MaxServiceProvider". The same words in a different order make two unequal
            /// texts.
            /// </summary>
            public static string MaxProviderService = "MaxProviderService";
            public static string EscrowAppTypesDeposit = "EscrowAppTypesDeposit";
            public static string PCLookUp = "PCLookUp";
            public static string EscrowAppTypesFundTransfer = "EscrowAppTypesFundTransfer";
            public static string MaxYear = "MaxYear";
            /// <summary>
            /// MaxYearForSmallDate begins with the text of MaxYear, so a StartsWith("MaxYear")
            /// check matches both, while equality matches only one.
            /// </summary>
            public static string MaxYearForSmallDate = "MaxYearForSmallDate";
            public static string MinYear = "MinYear";
            public static string IrpUpdateFeeType = "IrpUpdateFeeType";
            public static string IrpMessageBody = "IrpMessageBody";
            public static string SecondHalfPenaltyWithoutBond = "SecondHalfPenaltyWithoutBond";
            public static string PenaltyPercent = "PenaltyPercent";
            public static string VehicleDoc = "vehicle.doc";
            public static string HandLog = "HandLog";
            public static string MonthsAllowsFutureInSupplement = "MonthsAllowsFutureInSupplement";
            public static string McsBulkFormatFilePath = "McsBulkFormatFilePath";
            public static string ConversionDate = "ConversionDate";
            public static string TransactionTimeout = "TransactionTimeout";

            //FOR TSA Test
            public static string RoutingUrl = "RoutingUrl";
            public static string RestrictionAdminMailId = "RestrictionAdminMailId";
            public static string AddConstruction = "AddConstruction";
            public static string EditRestriction = "EditRestriction";
            public static string ConstructionBatch = "ConstructionBatch";
            public static string BuildNetworkDataset = "BuildNetworkDataset";
            public static string RestrictionReportInquiry = "RestrictionReportInquiry";
            public static string CabcardPrinters = "CabcardPrinters";
            public static string DisableWebUser = "DisableWebUser";
            public static string InquiryMaxRecords = "InquiryMaxRecords";
            public static string MargeFileSize = "MargeFileSize";
            public static string EditForTesting = "EditForTesting";

            // 32J port
            public static string PDFNetResourcePath = "PDFNetResourcePath";
            /// <summary>
            /// InvDoc holds "invDoc" with a lowercase first letter, while InvDocFHVUT and the other
            /// InvDoc… values start in uppercase. "InvDocFHVUT".StartsWith("invDoc",
            /// StringComparison.Ordinal) is therefore false.
            /// </summary>
            public static string InvDoc = "invDoc";
            public static string InvDocFHVUT = "InvDocFHVUT";
            public static string InvDocMcs150 = "InvDocMcs150";
            public static string InvDocTitleDoc = "InvDocTitleDoc";
            public static string InvDocPlateReturn = "InvDocPlateReturn";
            public static string InvDocMoreDoc = "InvDocMoreDoc";
            public static string ApplicationCertificatePath = "ApplicationCertificatePath";
            public static string PermitAttachmentPdfPath = "PermitAttachmentPdfPath";
            public static string RestrictionReportXmlPath = "RestrictionReportXmlPath";
            public static string RestrictionReportPdfPath = "RestrictionReportPdfPath";
            public static string AnnualPermitXmlPath = "AnnualPermitXmlPath";
            public static string SingleTripPermitPdfPath = "SingleTripPermitPdfPath";
            public static string AnnualPermitPdfPath = "AnnualPermitPdfPath";
            public static string TransactionrevenueReportPath = "TransactionrevenueReportPath";
            public static string RoutingDirectionAndRestrictionReportPdfPath = "RoutingDirectionAndRestrictionReportPdfPath";
            /// <summary>
            /// DB_CONFIG_FILE_NAME through IF_KEY_RENEWAL_MONTH repeat the outer database,
            /// fee-calculator and WS_KEY_ texts one for one, but as static fields. Editing one copy
            /// leaves its twin at the other level unchanged.
            /// </summary>
            public static string DB_CONFIG_FILE_NAME = "database.properties";
            public static string CONN_FROM_DATASOURCE_KEY = "db.conn.from.datasource";
            public static string DRIVER_KEY = "driverName";
            public static string URL_KEY = "url";
            public static string USER_KEY = "user";
            public static string PASSWORD_KEY = "password";
            public static string SCHEMA_KEY = "schema";
            public static string MAX_YEAR_KEY = "year.max";
            public static string MIN_YEAR_KEY = "year.min";
            public static string FEE_CALCULATOR_PROVIDER_URL_KEY = "java.fee.calculator.ejb.naming.provider.url";
            public static string FEE_CALCULATOR_PROVIDER_CONTEXT_KEY = "java.fee.calculator.ejb.naming.factory.initial";
            public static string FEE_CALCULATOR_JNDI_NAME_KEY = "mcs.fee.calculator.ejb.jndi.name";
            public static string RPC_AUTHENTICATION_FILE = "rpcAuth.properties";
            public static string CVIEW_KEY = "cview.check.on";
            public static string WS_CONFIG_FILE_NAME = "webservice.properties";
            public static string WS_KEY_SECURITY_URL = "security.web.service.url";
            public static string WS_KEY_SECURITY_URI = "security.soap.action.uri";
            public static string WS_KEY_SECURITY_PREFIX = "security.soap.auth.prefix";
            public static string WS_KEY_USDOTVIN_URL = "usdotvin.web.service.url";
            public static string WS_KEY_USDOTVIN_URI = "usdotvin.soap.action.uri";
            public static string WS_KEY_USDOTVIN_PREFIX = "usdotvin.soap.auth.prefix";
            public static string WS_KEY_BATCH_USDOTVIN_URL = "batch.usdotvin.web.service.url";
            public static string WS_KEY_BATCH_USDOTVIN_URI = "batch.usdotvin.soap.action.uri";
            public static string WS_KEY_BATCH_USDOTVIN_PREFIX = "batch.usdotvin.soap.auth.prefix";
            public static string WS_KEY_LOADIRP_URL = "loadirpdata.soap.action.url";
            public static string WS_KEY_LOADIRP_URi = "loadirpdata.soap.action.uri";
            public static string WS_KEY_LOADIRP_PREFIX = "loadirpdata.soap.auth.prefix";
            public static string IF_KEY_RENEWAL_MONTH = "ifta.renewal.month";
            /// <summary>
            /// CELTIC_HEADER2 and CELTIC_HEADER3 hold "CelticHeader2" and "CelticHeader3", and
            /// VCEHeader2_FR adds "_FR" to VCEHeader2. The numbers and suffixes are plain
            /// characters of each text.
            /// </summary>
            public static string CELTIC_HEADER2 = "CelticHeader2";
            public static string CELTIC_HEADER3 = "CelticHeader3";
            public static string VCEHeader2 = "VCEHeader2";
            public static string VCEHeader2_FR = "VCEHeader2_FR";
            /// <summary>
            /// KS_ISSUEBY holds "IssuedBy", and ISSUEDBY_DESIG holds "IssuedByDesig". The
            /// …Svc1/…Svc2 fields below extend these texts with numbered endings as separate
            /// literals.
            /// </summary>
            public static string KS_ISSUEBY = "IssuedBy";
            public static string SIGNATURE = "SIGNATURE";
            public static string ISSUEDBY_DESIG = "IssuedByDesig";
            public static string IssuedBySvc1 = "IssuedBySvc1";
            public static string IssuedBySvc2 = "IssuedBySvc2";
            public static string IssuedByDesigSvc = "IssuedByDesigSvc";
            public static string SignatureSvc1 = "SignatureSvc1";
            public static string SignatureSvc2 = "SignatureSvc2";
            /// <summary>
            /// OO.DIRECTOR_OF_MOTOR, OO.POBOX_KEY and OO.DES_IA_KEY hold "CelticAddLine1" to
            /// "CelticAddLine3", unlike the outer fields of the same names, which hold "ScAddLine1"
            /// to "ScAddLine3".
            /// </summary>
            public static string DIRECTOR_OF_MOTOR = "CelticAddLine1";
            public static string POBOX_KEY = "CelticAddLine2";
            public static string DES_IA_KEY = "CelticAddLine3";
            public static string TEL_NO = "TelNo";
            public static string TEL_NO2 = "TelNo2";
            public static string TEL_NO1 = "TelNo1";
            public static string FAX_NO = "Fax";
            public static string FAX_NO1 = "Fax1";
            public static string FAX_NO2 = "Fax2";
            public static string TIME_OUT = "SessionService.Timeout";
            /// <summary>
            /// The four mlg.period values are dotted lowercase texts. They are declared in the
            /// order start day, start month, end month, end day, which has no effect on their
            /// values.
            /// </summary>
            public static string Mlg_Period_Start_Day = "mlg.period.start.day";
            public static string Mlg_Period_Start_Month = "mlg.period.start.month";
            public static string Mlg_Period_End_Month = "mlg.period.end.month";
            public static string Mlg_Period_End_Day = "mlg.period.end.day";
            /// <summary>
            /// The declaration of AuditReprotline1 is split across two lines. C# ignores the line
            /// break, so it is an ordinary static string like AuditReprotline2 to AuditReprotline4.
            /// </summary>
            public static string
                AuditReprotline1 = "AuditReprotline1";
            public static string AuditReprotline2 = "AuditReprotline2";
            public static string AuditReprotline3 = "AuditReprotline3";
            public static string AuditReprotline4 = "AuditReprotline4";
            public static string ReportHeaderEn = "ReportHeaderEn";
            public static string ReportHeaderFr = "ReportHeaderFr";
            public static string OutPutFiles = "outPutFiles";
            public static string AuditInfo = "AuditInfo";
            public static string MergeFilePath = "mergeFilePath";
            public static string Renewal_Mileage = "renewal_mileage";
            public static string CurrentDirectory = "currentDirectory";
            /// <summary>
            /// OO.CabcardXmlPath matches the outer value "IACabCardXmlFilePath", but OO.TaXmlPath
            /// holds "IATaXmlFilePath", not the outer "SCTaXmlFilePath". CabcardPdfPath and
            /// TaPdfPath add "IACabCardPdf" and "IATaPdf".
            /// </summary>
            public static string CabcardXmlPath = "IACabCardXmlFilePath";
            public static string TaXmlPath = "IATaXmlFilePath";
            public static string CabcardPdfPath = "IACabCardPdf";
            public static string TaPdfPath = "IATaPdf";
            public static string IACabcardBarcodePath = "IACabcardBarcodePath";
            public static string RenewalMileageXmlPath = "RenewalMileageXmlPath";
            public static string RenewalMileagePdfPath = "RenewalMileagePdfPath";
            public static string PaymentReceiptPdfPath = "PaymentReceiptPdfPath";
            public static string RefundXmlPath = "RefundxmlReportFilePath";
            public static string RefundPdfPath = "RefundpdfReportFilePath";
            public static string DenialXmlPath = "DenailxmlReportFilePath";
            public static string DenailPdfPath = "DenailpdfReportFilePath";
            public static string ApprovedXmlPath = "ApprovedxmlReportFilePath";
            public static string ApprovedPdfPath = "ApprovedpdfReportFilePath";
            public static string ErrorcorrectionXmlPath = "ErrorcorrectionxmlReportFilePath";
            public static string ErrorcorrectionPdfPath = "ErrorcorrectionpdfReportFilePath";
            public static string AuditXmlPath = "AuditReportxmlFilePath";
            public static string AuditPdfPath = "AuditReportpdfFilePath";
            /// <summary>
            /// SecondHalfNoticeXmlPath and SecondHalfNoticePdfPath hold
            /// "SecondHalfNoticxmleFilePath" and "SecondHalfNoticpdfeFilePath". These are the exact
            /// texts compared, so a lookup spelled like the identifiers compares unequal.
            /// </summary>
            public static string SecondHalfNoticeXmlPath = "SecondHalfNoticxmleFilePath";
            public static string SecondHalfNoticePdfPath = "SecondHalfNoticpdfeFilePath";
            public static string VehiclesDeletedXmlPath = "VehiclesDeletedXmlFilePath";
            public static string VehiclesDeletedPdfPath = "VehiclesDeletedPdfFilePath";
            public static string VehiclesBilledXmlPath = "VehiclesBilledXmlFilePath";
            public static string VehiclesBilledPdfPath = "VehiclesBilledPdfFilePath";
            public static string UntitledVehicleXmlPath = "UntitledVehicleXmlPath";
            public static string UntitledVehiclePdfPath = "UntitledVehiclePdfPath";
            /// <summary>
            /// RenewalMergedPath, RenewalReportMergedFilePath and the outer RenewalMergedFilePath
            /// are three distinct texts, even though the first and last differ only by "File".
            /// </summary>
            public static string RenewalMergedPath = "RenewalMergedPath";
            public static string RenewalMcs150XmlPath = "RenewalMcs150XmlPath";
            public static string RenewalMcs150PdfPath = "RenewalMcs150PdfPath";
            public static string RenewalVehicleXmlPath = "RenewalVehicleXmlPath";
            public static string RenewalVehiclePdfPath = "RenewalVehiclePdfPath";
            public static string RenewalReportMergedFilePath = "RenewalReportMergedFilePath";
            public static string TransmittalsPath = "TransmittalsPath";
            public static string RenewalBatchProcessPath = "RenewalBatchProcessPath";
            public static string MCS150BatchProcessPath = "MCS150BatchProcessPath";
            public static string DailyDetailPrePaymentReportXml = "DailyDetailPrePaymentReportXml";
            public static string DailyDetailPrePaymentReportPdf = "DailyDetailPrePaymentReportPdf";
            public static string DailyDetailRefundReportXml = "DailyDetailRefundReportXml";
            public static string DailyDetailRefundReportPdf = "DailyDetailRefundReportPdf";
            public static string ErrorCorrectionValidateXmlFile = "ErrorCorrectionValidateXmlFile";
            public static string VehicleSaftyCheckTextFile = "VehicleSaftyCheckTextFile";
            public static string DocumentTrackingReportXmlPath = "DocumentTrackingReportXmlPath";
            /// <summary>
            /// OO.DOCU_TRACKING holds "documentTracking", matching the outer field.
            /// DocumentTrackingPdfPath and DocumentTrackingReportXmlPath have their own PascalCase
            /// texts.
            /// </summary>
            public static string DOCU_TRACKING = "documentTracking";
            public static string DocumentTrackingPdfPath = "DocumentTrackingPdfPath";
            public static string SuspensionXmlPath = "SuspensionxmlReportFilePath";
            public static string SuspensionPdfPath = "SuspensionpdfReportFilePath";
            public static string DeliquencyXmlPath = "DeliquencyxmlReportFilePath";
            public static string DeliquencyPdfPath = "DeliquencypdfReportFilePath";
            public static string InventoryApplicationType = "InventoryApplicationType";
            public static string XslFilePath = "XslFilePath";
            public static string DeleteRefundReportXmlPath = "DeleteRefundReportXmlPath";
            public static string DeleteRefundReportPdfPath = "DeleteRefundReportPdfPath";
            public static string RefundDenialLetterForDeletedVehicles = "RefundDenialLetterForDeletedVehicles";
            public static string ShippingReportPdfPath = "ShippingReportPdfPath";
            public static string RenewalNoticePdfPath = "RenewalNoticePdfPath";
            public static string ReportSubHeader = "ReportSubHeader";
            public static string ReportSubHeader_FR = "ReportSubHeader_FR";
            public static string ExpiredPermitReportPath = "ExpiredPermitReportPath";
            public static string StaleDatedPermitReportPath = "StaleDatedPermitReportPath";
            public static string HoldQueueBatchReportPath = "HoldQueueBatchReportPath";
            public static string RenewalNoticeBatchProcess = "RenewalNoticeBatchProcess";
            public static string BridgeAnalysisCheckingOffset = "BridgeAnalysisCheckingOffset";
            public static string OOBatchOffceId = "OOBatchOffceId";
            public static string OOBatchWorkstationId = "OOBatchWorkstationId";
            /// <summary>
            /// CoverSheetReportPath holds only "CoverSheet", a much shorter text than its
            /// identifier.
            /// </summary>
            public static string CoverSheetReportPath = "CoverSheet";
            public static string RenewalNoticeBatchProcessSFTP = "RenewalNoticeBatchProcessSFTP";
             /// <summary>
             /// CViewValidationReport holds "CViewValidationReportPath". The extra leading space on
             /// this declaration has no effect in C#.
             /// </summary>
             public static string CViewValidationReport = "CViewValidationReportPath";
            /// <summary>
            /// OO.TelNo and OO.TEL_NO both hold "TelNo". OO.FaxNo holds "FaxNo", but OO.FAX_NO
            /// holds "Fax", so those two fax names select different texts.
            /// </summary>
            public static string VCETelNo = "VCETelNo";
            public static string TelNo = "TelNo";
            public static string FaxNo = "FaxNo";
            public static string Email = "Email";
            public static string ProofOfProrateLetterXmlPath = "ProofOfProrateLetterXmlPath";
            public static string ProofOfProrateLetterPdfPath = "ProofOfProrateLetterPdfPath";
            public static string InventoryTransactionBlockSize = "InventoryTransactionBlockSize";
            public static string WebProUserImagePath = "WebProUserImagePath";
            public static string CurrentTAXmlPath = "CurrentTAxmlReportFilePath";
            public static string CurrentTAPdfPath = "CurrentTApdfReportFilePath";
            public static string AccountsPerCountyXmlFilePath = "AccountsPerCountyXmlFilePath";
            public static string AccountsPerCountyPdfFilePath = "AccountsPerCountyPdfFilePath";
            /// <summary>
            /// OO.BlockSize holds "BlockSize", unlike the outer BlockSize, which holds
            /// "BLOCK_SIZE". InventoryTransactionBlockSize above is a third, separate text.
            /// </summary>
            public static string BlockSize = "BlockSize";
            public static string MaxClient = "MaxClient";
            /// <summary>
            /// This field holds the camel-case "leftMargin", whose text shares only its last word
            /// with the identifier.
            /// </summary>
            public static string AdobeLeftMargin = "leftMargin";

            /// <summary>
            /// Server, Instance, Database and RoutingVersion hold the uppercase texts "SERVER",
            /// "INSTANCE", "DATABASE" and "VERSION", while User and Password hold lowercase "user"
            /// and "password". RoutingVersion's "VERSION" and the outer Version's "Version" differ
            /// only in case.
            /// </summary>
            public static string Server = "SERVER";
            public static string Instance = "INSTANCE";
            public static string Database = "DATABASE";
            public static string User = "user";
            public static string Password = "password";
            public static string RoutingVersion = "VERSION";
            public static string LetterTemplatePath = "LetterTemplatePath";
            public static string EmailTemplate = "EmailTemplate";
            public static string CorrEmailTemplatePublishPath = "CorrEmailTemplatePublishPath";
            public static string Application = "Application";
            /// <summary>
            /// AnnualWeightVCE, SingleTripWeightVCE and ProjectWeightVCE share the "WeightVCE"
            /// ending, while SeasonalTotalWeightRequested and ReducedLoadRestrictionAxleWeight
            /// follow no shared pattern.
            /// </summary>
            public static string AnnualWeightVCE = "AnnualWeightVCE";
            public static string SingleTripWeightVCE = "SingleTripWeightVCE";
            public static string ProjectWeightVCE = "ProjectWeightVCE";
            public static string SeasonalTotalWeightRequested = "SeasonalTotalWeightRequested";
            public static string ReducedLoadRestrictionAxleWeight = "ReducedLoadRestrictionAxleWeight";
            public static string IsDisplay32JSection = "IsDisplay32JSection";
            //MANITOBA HOME IFTA VALUES START
            public static string MHWidth = "MHWidth";
            public static string MHHeight = "MHHeight";
            public static string MHLength = "MHLength";
            /// <summary>
            /// OOSuperRole and PermitSuperRole, declared further down, are separate texts, and
            /// neither equals the outer SuperRoles.
            /// </summary>
            public static string OOSuperRole = "OOSuperRole";
            //Manitoba Home IFTA values END
            public static string HTA_LENGTH_SINGLE_OPERATE = "HTA_LENGTH_SINGLE_OPERATE";
            public static string HTA_WEIGHT = "HTA_WEIGHT";

            //PERMIT VCE/EXC VALUES
            public static string OVERALL_WIDTH_SINGLE_LANE = "OVERALL_WIDTH_SINGLE_LANE";
            public static string OVERALL_WIDTH_MULTI_LANE = "OVERALL_WIDTH_MULTI_LANE";
            public static string OVERALL_HEIGHT = "OVERALL_HEIGHT";
            public static string OVERALL_LENGTH = "OVERALL_LENGTH";
            public static string OVERALL_WEIGHT = "OVERALL_WEIGHT";
            public static string OVERALL_WEIGHT_MOBILE_CRANE = "OVERALL_WEIGHT_MOBILE_CRANE";
            public static string MobileCraneVCEApplication = "MobileCraneVCEApplication";
            public static string RoadBuildingMachineVCEApplication = "RoadBuildingMachineVCEApplication";
            public static string SelfPropelledVCEApplication = "SelfPropelledVCEApplication";
            //Special Vehicles(Certificate template)
            public static string GenericSVC = "GenericSVC";
            public static string HamiltonSteelSVC = "HamiltonSteelSVC";
            public static string NoltaSVC = "NoltaSVC";
            public static string BusMountedBikeRacksSVC = "BusMountedBikeRacksSVC";
            public static string LongCombinationVehicleSVC = "LongCombinationVehicleSVC";
            public static string CarCarrierSVC = "CarCarrierSVC";
            public static string PublicVehicleSVC = "PublicVehicleSVC";
            public static string TpcsSVC = "TpcsSVC";
            public static string DoubleDeckerBusSVC = "DoubleDeckerBusSVC";
            public static string ExtendedPermitingDumpSemiTrailersSVC = "ExtendedPermitingDumpSemiTrailersSVC";
            //Trianing Certificates
            public static string TowTruckCertificates = "TowTruckCertificates";
            public static string SingleTripBatchCertificates = "SingleTripBatchCertificates"; 
            public static string DisplayOrderMenuPermit = "DisplayOrderMenuPermit";
            /// <summary>
            /// The ExtendedSvc…YrOfManf fields come in Min/Max pairs for EndDump and OpenTop. Each
            /// value equals its name, and no bound is stored here.
            /// </summary>
            public static string ExtendedSvcEndDumpMinYrOfManf = "ExtendedSvcEndDumpMinYrOfManf";
            public static string ExtendedSvcEndDumpMaxYrOfManf = "ExtendedSvcEndDumpMaxYrOfManf";
            public static string ExtendedSvcOpenTopMinYrOfManf = "ExtendedSvcOpenTopMinYrOfManf";
            public static string ExtendedSvcOpenTopMaxYrOfManf = "ExtendedSvcOpenTopMaxYrOfManf";
            public static string NoOfIdentialPermitReportMerge = "NoOfIdentialPermitReportMerge";
            public static string PermitSuperRole = "PermitSuperRole";
            public static string RestrictionNotificationDays = "RestrictionNotificationDays";
            public static string InfoWindowColumns = "InfoWindowColumns";

            public static class RENEWAL_MILEAGE
            {
                /// <summary>
                /// OO.RENEWAL_MILEAGE repeats the outer RENEWAL_MILEAGE member for member, except
                /// that it has CelticAddress in place of ScAddress. Inside OO the simple name
                /// RENEWAL_MILEAGE binds to this class, so OO code needing ScAddress must write
                /// ConfigPropertiesKeys.RENEWAL_MILEAGE.ScAddress.
                /// </summary>
                public static string Heading1 = "Heading1";
                public static string Heading2 = "Heading2";
                public static string Heading3 = "Heading3";
                /// <summary>
                /// CelticAddress holds "CelticAddress". Its outer counterpart holds "ScAddress", so
                /// the address label is the one text that differs between the two RENEWAL_MILEAGE
                /// classes.
                /// </summary>
                public static string CelticAddress = "CelticAddress";
                public static string MailingAddress = "MailingAddress";
                public static string LicenseYear = "LicenseYear";
                public static string AccountNo = "AccountNo";
                public static string FleetNo = "FleetNo";
                public static string RegistrantsUsdotNo = "RegistrantsUsdotNo";
                public static string Tin = "Tin";
                public static string RegistrantPhone = "RegistrantPhone";
                public static string ContactName = "ContactName";
                public static string ContactPhone = "ContactPhone";
                public static string FaxNo = "FaxNo";
                public static string DoingBusinessAs = "DoingBusinessAs";
                public static string Heading4 = "Heading4";
                public static string Heading5 = "Heading5";
                public static string Heading6 = "Heading6";
                public static string Heading7 = "Heading7";
                public static string Heading8 = "Heading8";
                public static string CommodityClass = "CommodityClass";
                public static string PellavelIntraState = "PellavelIntraState";
                public static string IrpIftaMilesSame = "IrpIftaMilesSame";
                public static string EmailAddress = "EmailAddress";
                public static string Estimated = "Estimated";
                public static string Actual = "Actual";
                public static string TotalFleetMileage = "TotalFleetMileage";
                public static string Heading9 = "Heading9";
                public static string Heading10 = "Heading10";
                public static string By = "By";
                public static string Title = "Title";
                public static string Date = "Date";
                /// <summary>
                /// NoOfPage ends OO.RENEWAL_MILEAGE with the text "NoOfPage". Like the outer copy,
                /// it is a static field that any code may reassign, and a change made through one
                /// RENEWAL_MILEAGE class does not reach the other.
                /// </summary>
                public static string NoOfPage = "NoOfPage";
            }
        }
    }
}
