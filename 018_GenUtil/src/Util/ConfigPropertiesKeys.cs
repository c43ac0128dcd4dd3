/*
 * Defines a flat catalog of public static string fields and does no work of its own: nothing here
 * reads, parses or checks a setting. A few fields hold file names, such as "Config.xml",
 * "ErrorMessages.xml" or "database.properties". The rest hold identifier strings that the class's
 * own comments call keys, either dotted like "output.path" or plain like "MailServer". Several
 * fields share one value, so reading different fields can give the same string. None of the fields
 * is const or readonly, so an assignment anywhere in the process changes what every later reader
 * of that field gets.
 */
using System;

namespace GenUtil.Util
{
    /// <summary>
    /// Not declared static, so it can be instantiated and derived from. Every member other than the
    /// constructor is a static field, so instances and subclasses add no state and reach the same
    /// shared values.
    /// </summary>
    public class ConfigPropertiesKeys
    {
			
        #region Constructors

        /// <summary>
        /// The empty constructor does nothing, because there are no instance fields. The static
        /// fields get their literal values before any of them is first read, whether or not this
        /// constructor is ever called.
        /// </summary>
        public ConfigPropertiesKeys()
        {
        }

        #endregion Constructors

        /// <summary>
        /// ConfigFileName, EntConFigfileName, PermitConFigfileName and CONFIG_FILE_NAME all start
        /// as "Config.xml", so four fields name one file. Editing one literal leaves the other
        /// three on the old name.
        /// </summary>
        public static string ConfigFileName = "Config.xml";
        /// <summary>
        /// Config holds "config", the same value as CONFIG further down. C# names are
        /// case-sensitive, so these are two separate members that happen to hold equal strings.
        /// </summary>
        public static string Config = "config";
        /// <summary>
        /// As a separate field it can be reassigned without changing ConfigFileName, although both
        /// start from the same literal.
        /// </summary>
        public static string EntConFigfileName = "Config.xml";
        /// <summary>
        /// It shares its starting value with the other "Config.xml" fields, but an assignment to
        /// this field alone affects only code that reads PermitConFigfileName.
        /// </summary>
        public static string PermitConFigfileName = "Config.xml";

        #region Static fields

        /// <summary>
        /// File name for Application. configuration to be read from this file
        /// </summary>
        public static string CONFIG_FILE_NAME = "Config.xml";
        /// <summary>
        /// File name for Web Process Edit Objects
        /// </summary>
        public static string WEB_PROC_CONFIG_FILE_NAME = "WebProcEditObj.xml";
        /// <summary>
        /// File name for ErrorMessages
        /// </summary>
        public static string ERROR_MESSAGES_FILE_NAME = "ErrorMessages.xml";

        /// <summary>
        /// It differs from ERROR_MESSAGES_FILE_NAME only by "_fr" before the ".xml" extension.
        /// Renaming one of these files does not rename the other.
        /// </summary>
        public static string ERROR_MESSAGES_FILE_NAME_FR = "ErrorMessages_fr.xml";
        /// <summary>
        /// File containing text used in the e-Mail sent to the user when
        /// User clicks on the forgot Password link
        /// </summary>
        public static string MAIL_TXT_FILE_NAME = "ForgotPasswordMailBody.txt";
        /// <summary>
        /// In the dotted keys from here on, the value, not the field name, is the text that any
        /// string comparison sees. Renaming the field leaves the key unchanged, while editing the
        /// literal changes which entry it matches.
        /// </summary>
        public static string OUTPUT_PATH_KEY = "output.path";
        /// <summary>
        /// The city and county keys differ only in their middle segment: "base.city.perc" here and
        /// "base.cnty.perc" on the next line.
        /// </summary>
        public static string BASE_CITY_PERCENTAGE_KEY = "base.city.perc";
        public static string BASE_COUNTY_PERCENTAGE_KEY = "base.cnty.perc";
        public static string BASE_JURIS_CODE_KEY = "base.juris.code";
        public static string BASE_JURIS_NAME_KEY = "base.juris.name";
        public static string PAGE_REFRESH_DURATION_KEY = "page.refresh.duration";
        public static string PRINT_IMPLEMENTATION_KEY = "print.implementation";
        /// <summary>
        /// The value "dualRenewal.flag" mixes camel case into the dotted form. With the default
        /// ordinal string equality, an entry written "dualrenewal.flag" would not compare equal to
        /// it.
        /// </summary>
        public static string DUEL_RENEWAL_KEY = "dualRenewal.flag";
        /// <summary>
        /// Code refers to this field as INVENTORY_RENGE, while the text it carries is
        /// "inventory.range". A text search for one spelling will not find the other.
        /// </summary>
        public static string INVENTORY_RENGE = "inventory.range";
        public static string OVERRIDABLE_ROLE = "overridable.role";
        public static string INVOICE_FROM_ID = "invoice.fromId";
        /// <summary>
        /// CONFIG has the same value as Config above. Reassigning either field leaves the other at
        /// "config".
        /// </summary>
        public static string CONFIG = "config";
        /// <summary>
        /// From here on, many fields hold a value equal to their own name. That match exists only
        /// because the literals were written that way: renaming a field does not change its value.
        /// </summary>
        public static string DaysDiffForDelinqRepGenTEAR = "DaysDiffForDelinqRepGenTEAR";
        public static string DaysDiffForSupsRepGenSHP = "DaysDiffForSupsRepGenSHP";
        public static string DaysDiffForDelinqAUD = "DaysDiffForDelinqAUD";
        public static string DaysDiffForSuspAUD = "DaysDiffForSuspAUD";
        public static string DaysDiffForSupsRepGenTEAR = "DaysDiffForSupsRepGenTEAR";
        public static string SkipUserIdForDelinquency = "SkipUserIdForDelinquency";
        public static string VehicleFuelType = "vehicle.fuel.type";
        /// <summary>
        /// SecurityUrl ("security.url") is a different string from WS_KEY_SECURITY_URL
        /// ("security.web.service.url"), so the two name separate entries even though both mention
        /// security and a URL.
        /// </summary>
        public static string SecurityUrl = "security.url";
        public static string VinCheckUrl = "vin.check.url";
        public static string VinTitleCheck = "vin.title.check";
        /// <summary>
        /// VinCheckUserId and VinCheckPassword hold only the names of entries. The user id and
        /// password themselves are not stored in this class.
        /// </summary>
        public static string VinCheckUserId = "VinCheckUserId";
        public static string VinCheckPassword = "VinCheckPassword";
        /// <summary>
        /// The field name includes PAYMENT but the value "DaysDiffForSHPReceiptDt" does not. Any
        /// entry must use the value's spelling, not the field's.
        /// </summary>
        public static string DAYS_DIFF_FOR_SHP_PAYMENT_RECEIPT_DT = "DaysDiffForSHPReceiptDt";
        /// <summary>
        /// Likewise, the value "DaysDiffForPastSHPReceiptDt" is shorter than its field name. It
        /// differs from the value above only by "Past".
        /// </summary>
        public static string DAYS_DIFF_FOR_PAST_SHP_RECEIPT_DT = "DaysDiffForPastSHPReceiptDt";

        //File - KeyValues
        public static string Record_ID = "Record_ID";
        /// <summary>
        /// This value equals its field name, including the upper case and underscores. Together
        /// with Record_ID it sits under the file key-values comment.
        /// </summary>
        public static string JOB_CTRL_FILE_NAME = "JOB_CTRL_FILE_NAME";


        /// <summary>
        /// Key for Escrow Application types used to fund transfer
        /// </summary> 
        public static string EscrowAppTypesFundTransfer = "EscrowAppTypesFundTransfer";

        /// <summary>
        /// Secret question fo forgotpasswordpage
        /// </summary> 
        public static string SecretQuestions = "SecretQuestions";

        /// <summary>
        /// IFTA Max year Value for Fuel purchase Electronic Data File Rule-1
        /// </summary> 
        public static string MaxYear = "MaxYear";

        /// <summary>
        /// IFTA Min year Value for Fuel purchase Electronic Data File  Rule-1
        /// </summary> 
        public static string MinYear = "MinYear";

        #region CentralIrp
        /// <summary>
        /// IRP fee type for update existing db version
        /// </summary>     
        public static string IrpUpdateFeeType = "IrpUpdateFeeType";

        /// <summary>
        /// IRP message body to send user for unable to process
        /// </summary>     
        public static string IrpMessageBody = "IrpMessageBody";
        /// <summary>
        /// Upload document (file path) for IRP 
        /// </summary>
        public static string VehicleDoc = "vehicle.doc";

        /// <summary>
        /// To check only Handlog avail or not
        /// </summary>
        public static string HandLog = "HandLog";

        #endregion CentralIrp

        /// <summary>
        /// This is a separate key from PrismCensusBaselineBulkFormatFilePath further down. Both end
        /// in BulkFormatFilePath but name different entries.
        /// </summary>
        public static string McsBulkFormatFilePath = "McsBulkFormatFilePath";

        /// <summary>
        ///To give the version number for software
        /// </summary>
        public static string Version = "Version";

        /// <summary>
        /// The value "ConversionDate" is plain text. This class does not fix a date format; that
        /// depends on whatever reads the entry.
        /// </summary>
        public static string ConversionDate = "ConversionDate";

        /// <summary>
        ///Transaction time out value in seconds 
        /// </summary>
        public static string TransactionTimeout = "TransactionTimeout";

        /// <summary>
        ///Plate Half payment allowed
        /// </summary>
        public static string HalfPayment = "halfpayment";

        /// <summary>
        /// For Plate Application Report variables starts
        /// </summary>
        public static string PlatePdfPath = "PlateReportPdfPath";
        /// <summary>
        /// PlatePdfPath holds "PlateReportPdfPath" while this field holds "PlateReportPath". The
        /// two values differ only by "Pdf", so they are easy to mix up when editing configuration
        /// entries.
        /// </summary>
        public static string PlateReportPath = "PlateReportPath";
        public static string OrigApplicationReportPath = "OrigApplicationReportPath";
        public static string YearlyVehicleReportPath = "YearlyVehicleReportPath";
        public static string BatchMisMatchReportPath = "BatchMisMatchReportPath";
        public static string GVWFeeReportPath = "GVWFeeReportPath";
        public static string TitleStatusMisMatchReportPath = "TitleStatusMisMatchReportPath";
        /// <summary>
        /// The casing differs between the field (EquipmentByUSDOT) and its value
        /// ("EquipmentByUsDot"). Configuration entries must follow the value's casing.
        /// </summary>
        public static string EquipmentByUSDOT = "EquipmentByUsDot";
        /// <summary>
        /// For Plate Application Report variables ENDs
        /// </summary>

        /// <summary>
        /// For Plate Application renewal Report variables starts
        /// </summary>
        public static string ReinstatementReportPath = "ReinstatementReportPath";
        /// For Plate Application renewal Report variables ENDs


        /// <summary>
        /// For Permit Report variables starts
        /// </summary>
        public static string SCFeesReport = "SCFeesReport";
        public static string ShippingDocument = "ShippingDocument";
        /// <summary>
        /// AddressLabelPath is spelled with "Label". The later AddressLableXmlFilePath and
        /// AddressLablePdfFilePath values use "Lable", so all three are distinct keys.
        /// </summary>
        public static string AddressLabelPath = "AddressLabelPath";
        /// <summary>
        /// For Permit Report variables ENDs
        /// </summary>

        /// <summary>
        /// For Plate Application Report variables starts
        /// </summary>
        public static string TEARReportPath = "TEARReportPath";
        /// <summary>
        /// TransmittalNoticePath is a different key from TransmittalsPath and
        /// TransmittalBatFilePath further down.
        /// </summary>
        public static string TransmittalNoticePath = "TransmittalNoticePath";
        /// <summary>
        /// For Plate Application Report variables ENDs
        /// </summary>

        /// <summary>
        /// For IRP variables starts
        /// </summary>
        public static string IRPActivityReportPath = "IRPActivityReportPath";
        public static string IRPAuditDownloadPath = "IRPAuditDownloadPath";
        /// <summary>
        /// The three IRP keys here share the "IRP" prefix. Only their middle text (Activity,
        /// AuditDownload, AuditMileage) tells them apart.
        /// </summary>
        public static string IRPAuditMileageReportPath = "IRPAuditMileageReportPath";
        /// <summary>
        /// For IRP variables ENDs
        /// </summary>

        /// <summary>
        /// For Audit Selection variables starts
        /// </summary>
        public static string AuditSelectionResultFilePath = "AuditSelectionResultFilePath";
        /// <summary>
        /// Each field ending in SFTP pairs with one of the same name without the suffix, here
        /// AuditSelectionResultFilePath. The two hold distinct keys, so the two entries can have
        /// different values.
        /// </summary>
        public static string AuditSelectionResultFilePathSFTP = "AuditSelectionResultFilePathSFTP";
        public static string AuditGenerateDetailFile = "AuditGenerateDetailFile";
        public static string AuditGenerateDetailFileSFTP = "AuditGenerateDetailFileSFTP";
        /// <summary>
        /// prepaidIRP and storedCreditIRP start with a lower-case letter in both field and value.
        /// They are separate from PrePaidPrePopulate and StoredCreditPrePopulate further down.
        /// </summary>
        public static string prepaidIRP = "prepaidIRP";
        public static string storedCreditIRP = "storedCreditIRP";
        /// <summary>
        /// For IRP Audit Selection ENDs
        /// </summary>

        /// <summary>
        /// For Ad-Hoc Report Starts
        /// </summary>
        public static string AdHocRows = "AdHocRows";
        /// <summary>
        /// AdHocRows, AdHocMaxRows and AdHocTotalRecords are three distinct keys. This class
        /// defines no relation between them, such as which one limits another.
        /// </summary>
        public static string AdHocMaxRows = "AdHocMaxRows";
        public static string AdHocTotalRecords = "AdHocTotalRecords";
        /// <summary>
        /// For Ad-Hoc Report ENDs
        /// </summary>

        /// <summary>
        /// For Plate CabcardPrinters starts
        /// </summary>
        public static string CabcardPrinters = "CabcardPrinters";
		/// <summary>
        /// For Plate CabcardPrinters ENDs
        /// </summary>

		/// <summary>
        /// For OpenOffice Batch Conversion Starts
        /// </summary>
        public static string OOConvertUserId = "OOConvertUserId";
        /// <summary>
        /// For OpenOffice Batch Conversion ENDs
        /// </summary>


        /// <summary>
        /// To logoff users after specified time of inactivity starts
        /// </summary>
        public static string DisableWebUser = "DisableWebUser";
        /// <summary>
        /// To logoff users after specified time of inactivity ends
        /// </summary>


        /// <summary>
        /// For Inquiry Max Records
        /// </summary>
        public static string InquiryMaxRecords = "InquiryMaxRecords";
        
		
		/// <summary>
        /// For Marged File Size
        /// </summary>
        public static string MargeFileSize = "MargeFileSize";


		#region CheckLog_enviroment

        /// <summary>
        /// For Plate edit object for format.js
        /// </summary>
        public static string EditForTesting = "EditForTesting";

        /// <summary>
        ///ShowErrorCode
        /// </summary>
        public static string ShowErrorCode = "ShowErrorCode";

        /// <summary>
        /// These five values match their field names character for character, underscores included,
        /// and sit with EditForTesting and ShowErrorCode in the CheckLog_enviroment region.
        /// </summary>
        public static string Silver_Light = "Silver_Light";
        public static string Adobe_Reader = "Adobe_Reader";
        public static string Java_Runtime_Enviornment = "Java_Runtime_Enviornment";
        public static string Internet_Explorer = "Internet_Explorer";
        public static string Mozilla_FireFox = "Mozilla_FireFox";

        #endregion

        /// <summary>
        /// This field holds a file name, not a key. Splitting the literal across two lines has no
        /// effect on its value.
        /// </summary>
        public static string DB_CONFIG_FILE_NAME =
            "database.properties";
        /// <summary>
        /// The "db." prefix appears only on this key. The connection keys that follow use bare
        /// names.
        /// </summary>
        public static string CONN_FROM_DATASOURCE_KEY =
            "db.conn.from.datasource";
        /// <summary>
        /// "driverName", "url", "user", "password" and "schema" are short, generic entry names.
        /// Nothing in the text ties them to a database, so they are told apart from other entries
        /// with the same name only by the source they are read from.
        /// </summary>
        public static string DRIVER_KEY = "driverName";
        public static string URL_KEY = "url";
        public static string USER_KEY = "user";
        public static string PASSWORD_KEY = "password";
        public static string SCHEMA_KEY = "schema";
        /// <summary>
        /// Each e-check key is its base key with ".echeck" appended: "opc.url" becomes
        /// "opc.url.echeck", and "opc.product.id" becomes "opc.product.id.echeck".
        /// </summary>
        public static string OPC_URL_KEY = "opc.url";
        /// <summary>
        /// The field name says URL_ID but its value is "opc.product.id". Follow the value when
        /// writing entries.
        /// </summary>
        public static string OPC_URL_ID_KEY = "opc.product.id";
        public static string OPC_URL_ECHECK_KEY = "opc.url.echeck";
        public static string OPC_URL_ECHECK_ID_KEY = "opc.product.id.echeck";
        /// <summary>
        /// "year.max" and "year.min" are distinct from the MaxYear and MinYear keys above. Two
        /// pairs of year bounds exist under different names.
        /// </summary>
        public static string MAX_YEAR_KEY = "year.max";
        public static string MIN_YEAR_KEY = "year.min";
        /// <summary>
        /// Each fee calculator value is the whole multi-segment string, including its "java." or
        /// "mcs." prefix. Splitting the literal over two lines does not change it.
        /// </summary>
        public static string FEE_CALCULATOR_PROVIDER_URL_KEY =
            "java.fee.calculator.ejb.naming.provider.url";
        public static string FEE_CALCULATOR_PROVIDER_CONTEXT_KEY =
            "java.fee.calculator.ejb.naming.factory.initial";
        public static string FEE_CALCULATOR_JNDI_NAME_KEY =
            "mcs.fee.calculator.ejb.jndi.name";
        /// <summary>
        /// Like DB_CONFIG_FILE_NAME, this field and WS_CONFIG_FILE_NAME hold file names with a
        /// ".properties" extension, not entry keys.
        /// </summary>
        public static string RPC_AUTHENTICATION_FILE = "rpcAuth.properties";
        public static string CVIEW_KEY = "cview.check.on";
        public static string WS_CONFIG_FILE_NAME = "webservice.properties";
        /// <summary>
        /// Each web service has a url, uri and prefix key. The security and USDOT VIN triples use
        /// "web.service.url" for the URL, while the load-IRP triple further down uses
        /// "soap.action.url".
        /// </summary>
        public static string WS_KEY_SECURITY_URL =
            "security.web.service.url";
        public static string WS_KEY_SECURITY_URI =
            "security.soap.action.uri";
        public static string WS_KEY_SECURITY_PREFIX =
            "security.soap.auth.prefix";
        public static string WS_KEY_USDOTVIN_URL =
            "usdotvin.web.service.url";
        public static string WS_KEY_USDOTVIN_URI =
            "usdotvin.soap.action.uri";
        public static string WS_KEY_USDOTVIN_PREFIX =
            "usdotvin.soap.auth.prefix";
        /// <summary>
        /// The batch triple is the plain USDOT VIN triple with "batch." in front of each value.
        /// </summary>
        public static string WS_KEY_BATCH_USDOTVIN_URL =
            "batch.usdotvin.web.service.url";
        public static string WS_KEY_BATCH_USDOTVIN_URI =
            "batch.usdotvin.soap.action.uri";
        public static string WS_KEY_BATCH_USDOTVIN_PREFIX =
            "batch.usdotvin.soap.auth.prefix";
        /// <summary>
        /// Its URL value ends "soap.action.url", unlike the other triples, and its partner field is
        /// named WS_KEY_LOADIRP_URi with a lower-case i.
        /// </summary>
        public static string WS_KEY_LOADIRP_URL =
            "loadirpdata.soap.action.url";
        public static string WS_KEY_LOADIRP_URi =
            "loadirpdata.soap.action.uri";
        public static string WS_KEY_LOADIRP_PREFIX =
            "loadirpdata.soap.auth.prefix";
        public static string IF_KEY_RENEWAL_MONTH =
            "ifta.renewal.month";
        /// <summary>
        /// The field names and values do not line up: DIRECTOR_OF_MOTOR, POBOX_KEY and DES_IA_KEY
        /// hold "ScAddLine1", "ScAddLine2" and "ScAddLine3", in that order.
        /// </summary>
        public static string DIRECTOR_OF_MOTOR = "ScAddLine1";
        public static string POBOX_KEY = "ScAddLine2";
        public static string DES_IA_KEY = "ScAddLine3";
        /// <summary>
        /// The suffix of each field matches its value ("TelNo", "TelNo2", "TelNo1"). Only their
        /// order in the source is unusual; the fax fields follow the same pattern in order.
        /// </summary>
        public static string TEL_NO = "TelNo";
        public static string TEL_NO2 = "TelNo2";
        public static string TEL_NO1 = "TelNo1";
        public static string FAX_NO = "Fax";
        public static string FAX_NO1 = "Fax1";
        public static string FAX_NO2 = "Fax2";
        /// <summary>
        /// TIME_OUT holds "SessionService.Timeout", a different string from TimeOut,
        /// RequestTimeOut, TransactionTimeout and the internal and external timeout keys. Each
        /// names its own entry.
        /// </summary>
        public static string TIME_OUT = "SessionService.Timeout";
        public static string OutPutFiles = "outPutFiles";
        public static string AuditInfo = "AuditInfo";
        public static string MergeFilePath = "mergeFilePath";

        /// <summary>
        /// The lower-case, underscored value "renewal_mileage" differs from RenewalMileageXmlPath
        /// and RenewalMileagePdfPath below.
        /// </summary>
        public static string Renewal_Mileage = "renewal_mileage";

        public static string CurrentDirectory = "currentDirectory";
        /// <summary>
        /// The prefixes in field names and values do not line up here: CabcardXmlPath holds
        /// "IACabCardXmlFilePath", CabcardPdfPath holds "SCCabCardPdf", and IACabcardBarcodePath
        /// holds "SCCabcardBarcodePath".
        /// </summary>
        public static string CabcardXmlPath = "IACabCardXmlFilePath";
        /// <summary>
        /// TaXmlPath, TaPdfPath and EcTaPdfPath carry "SC" only in their values: "SCTaXmlFilePath",
        /// "SCTaPdf" and "SCECTaPdf".
        /// </summary>
        public static string TaXmlPath = "SCTaXmlFilePath";
        public static string CabcardPdfPath = "SCCabCardPdf";
        public static string DepositInfoPdfPath = "DepositInfoPdfPath";
        public static string SummaryIntExtUserpdf = "SummaryIntExtUserpdf";
        /// <summary>
        /// The value names a printer, not a path, even though it sits among PDF path keys.
        /// </summary>
        public static string DepositeInfoPrinter = "DepositeInfoPrinter";
        public static string TaPdfPath = "SCTaPdf";
        public static string EcTaPdfPath = "SCECTaPdf";
        public static string IACabcardBarcodePath = "SCCabcardBarcodePath";
        public static string RenewalMileageXmlPath =
            "RenewalMileageXmlPath";
        public static string RenewalMileagePdfPath =
            "RenewalMileagePdfPath";
        public static string RenewalNoticeCoverPdfPath =
            "RenewalNoticeCoverPdfPath";
        public static string RenewalNoticeFirstPdfPath =
            "RenewalNoticeFirstPdfPath";
        /// <summary>
        /// For the report pairs from here on, the values write "xml" and "pdf" in lower case inside
        /// the key. For example, InvoiceXmlPath is "InvoicexmlReportFilePath", not
        /// "InvoiceXmlReportFilePath".
        /// </summary>
        public static string InvoiceXmlPath =
            "InvoicexmlReportFilePath";
        public static string InvoicePdfPath =
            "InvoicepdfReportFilePath";
        public static string RefundXmlPath =
            "RefundxmlReportFilePath";
        public static string RefundPdfPath =
            "RefundpdfReportFilePath";
        /// <summary>
        /// Both DenialXmlPath and DenailPdfPath hold values that begin with "Denail". The data
        /// stays consistent between the two even though the field names are spelled differently.
        /// </summary>
        public static string DenialXmlPath =
            "DenailxmlReportFilePath";
        public static string DenailPdfPath =
            "DenailpdfReportFilePath";
        public static string ApprovedXmlPath =
            "ApprovedxmlReportFilePath";
        public static string ApprovedPdfPath =
            "ApprovedpdfReportFilePath";
        public static string ErrorcorrectionXmlPath =
            "ErrorcorrectionxmlReportFilePath";
        public static string ErrorcorrectionPdfPath =
            "ErrorcorrectionpdfReportFilePath";
        /// <summary>
        /// The audit pair puts "Report" before "xml" and "pdf" ("AuditReportxmlFilePath"),
        /// reversing the order used by the invoice and refund keys above.
        /// </summary>
        public static string AuditXmlPath =
            "AuditReportxmlFilePath";
        public static string AuditPdfPath =
            "AuditReportpdfFilePath";
        public static string SecondHalfNoticePdfPath = "SecondHalfNoticePdfPath";

        /// <summary>
        /// The values add "FilePath" where the field names end in "Path", for example
        /// "VehiclesDeletedXmlFilePath".
        /// </summary>
        public static string VehiclesDeletedXmlPath =
            "VehiclesDeletedXmlFilePath";
        public static string NonRenewReportPath =
            "NonRenewReportPath";
        public static string UnitStatusReport =
            "UnitStatusReport";
        public static string VehiclesDeletedPdfPath =
            "VehiclesDeletedPdfFilePath";
        public static string VehiclesBilledXmlPath =
            "VehiclesBilledXmlFilePath";
        public static string VehiclesBilledPdfPath =
            "VehiclesBilledPdfFilePath";
        public static string UntitledVehicleXmlPath =
            "UntitledVehicleXmlPath";
        public static string UntitledVehiclePdfPath =
            "UntitledVehiclePdfPath";

        /// <summary>
        /// RenewalMergedPath, RenewalReportMergedFilePath and RenewalMergedFilePath are three
        /// distinct keys with similar names.
        /// </summary>
        public static string RenewalMergedPath =
            "RenewalMergedPath";
        /// <summary>
        /// The batch file path has an SFTP partner on the next line and an archive key after that.
        /// All three are independent entries.
        /// </summary>
        public static string RenewalBatchFilePath =
            "RenewalBatchFilePath";
        public static string RenewalBatchFilePathSFTP =
            "RenewalBatchFilePathSFTP";
        public static string RenewalBatchArchivePath = "RenewalBatchArchivePath";
        public static string RenewalMcs150XmlPath =
            "RenewalMcs150XmlPath";
        public static string RenewalMcs150PdfPath =
            "RenewalMcs150PdfPath";
        public static string RenewalVehicleXmlPath =
            "RenewalVehicleXmlPath";
        public static string RenewalVehiclePdfPath =
            "RenewalVehiclePdfPath";
        public static string RenewalReportMergedFilePath = "RenewalReportMergedFilePath";
        public static string TransmittalsPath = "TransmittalsPath";
        public static string RenewalBatchProcessPath = "RenewalBatchProcessPath";
        /// <summary>
        /// The value "MCS150BatchProcessPath" is a different key from MCS150BatchFilePath in the
        /// MCS150 region.
        /// </summary>
        public static string MCS150BatchProcessPath = "MCS150BatchProcessPath";

        public static string DailyDetailReportXml =
            "DailyDetailReportXml";
        public static string DailyDetailReportPdf =
            "DailyDetailReportPdf";
        /// <summary>
        /// CSRDailyDetailReportPdf has no Xml partner in this class, unlike the other daily detail
        /// keys around it.
        /// </summary>
        public static string CSRDailyDetailReportPdf =
            "CSRDailyDetailReportPdf";
        public static string SummaryDailyDetailReportXml =
            "SummaryDailyDetailReportXml";
        public static string SummaryDailyDetailReportPdf =
            "SummaryDailyDetailReportPdf";
        public static string DailyDetailPrePaymentReportXml =
            "DailyDetailPrePaymentReportXml";
        public static string DailyDetailPrePaymentReportPdf =
            "DailyDetailPrePaymentReportPdf";
        public static string DailyDetailRefundReportXml =
            "DailyDetailRefundReportXml";
        public static string DailyDetailRefundReportPdf =
            "DailyDetailRefundReportPdf";

        public static string ErrorCorrectionValidateXmlFile =
            "ErrorCorrectionValidateXmlFile";

        public static string VehicleSaftyCheckTextFile =
            "VehicleSaftyCheckTextFile";

        public static string DocumentTrackingReportXmlPath =
            "DocumentTrackingReportXmlPath";

        /// <summary>
        /// The camel-case value "documentTracking" differs in casing from the DocumentTracking keys
        /// on either side of it.
        /// </summary>
        public static string DOCU_TRACKING = "documentTracking";

        public static string DocumentTrackingPdfPath =
            "DocumentTrackingPdfPath";

        public static string CoversheetBarcodePath =
            "CoversheetBarcodePath";

        /// <summary>
        /// Suspension and delinquency follow the xml and pdf lower-case pattern. The delinquency
        /// values are spelled "Deliquency", which differs from DelinquencyReportPath further down.
        /// </summary>
        public static string SuspensionXmlPath =
            "SuspensionxmlReportFilePath";
        public static string SuspensionPdfPath =
            "SuspensionpdfReportFilePath";
        public static string DeliquencyXmlPath =
            "DeliquencyxmlReportFilePath";
        public static string DeliquencyPdfPath =
            "DeliquencypdfReportFilePath";

        public static string ApplicationTypeList =
            "ApplicationTypeList";

        public static string XslFilePath = "XslFilePath";

        public static string DeleteRefundReportXmlPath =
            "DeleteRefundReportXmlPath";
        public static string DeleteRefundReportPdfPath =
            "DeleteRefundReportPdfPath";
        public static string LedgerMergedReportPdf =
            "LedgerMergedReportPdf";
        public static string RefundDenialLetterForDeletedVehicles =
            "RefundDenialLetterForDeletedVehicles";

        public static string BatchRenewalTextFile =
            "BatchRenewalTextFile";

        /// <summary>
        /// Each OUT key has an SFTP partner. Of the IN keys, only RENEWALUPIN has a partner,
        /// RENEWALUPINSTFP, whose suffix is spelled "STFP", so a text search for "SFTP" does not
        /// find it.
        /// </summary>
        public static string RENEWALUPCTLOUT = "RENEWALUPCTLOUT";
        public static string RENEWALUPCTLOUTSFTP = "RENEWALUPCTLOUTSFTP";
        public static string RENEWALUPOUT = "RENEWALUPOUT";
        public static string RENEWALUPOUTSFTP = "RENEWALUPOUTSFTP";
        public static string RENEWALUPCTLIN = "RENEWALUPCTLIN";
        public static string RENEWALUPIN = "RENEWALUPIN";
        public static string RENEWALUPINSTFP = "RENEWALUPINSTFP";

        public static string BilledRecordReport =
            "BilledRecordReport";
        public static string DeletedRecordReport =
            "DeletedRecordReport";

        public static string DelinquencyReportPath =
            "DelinquencyReportPath";

        public static string SuspensionLetterReportPath =
            "SuspensionLetterReportPath";

        public static string EstimatedDistanceLogFilePath =
            "EstimatedDistanceLogFilePath";

        public static string StaleDatedsupplementsLogFilePath =
            "StaleDatedsupplementsLogFilePath";

        public static string VehiclePermitPdfPath =
            "VehiclePermitPdfPath";

        public static string MV1PdfPath =
            "MV1PdfPath";

        public static string MV2PdfPath =
            "MV2PdfPath";

        public static string VELLENOUserId =
            "VELLENOUserId";

        public static string PCLookUp =
            "PCLookUp";

        /// <summary>
        /// The mail keys name the server, port, user id, password and display-name entries. No
        /// host, port number or credential is stored here.
        /// </summary>
        public static string MailServer =
            "MailServer";

        public static string MailKey =
            "MailKey";

        public static string MailPort =
            "MailPort";

        public static string MailUserId =
            "MailUserId";

        public static string MailPassword =
            "MailPassword";

        public static string MailAddressFromDisplayName =
            "MailAddressFromDisplayName";

        /// <summary>
        /// The fax keys and the later FaxInfo and FAX keys are all separate entries. Nothing here
        /// links a sender email to its password beyond their similar names.
        /// </summary>
        public static string FaxDomain =
            "FaxDomain";

        public static string FaxToFax =
            "FaxToFax";

        public static string EmailForFax =
            "EmailForFax";

        public static string FaxSenderEmailId=
            "FaxSenderEmailId";

        public static string FaxSenderPassword =
            "FaxSenderPassword";

        public static string FaxSenderDisplayName =
            "FaxSenderDisplayName";

        public static string SkipDocumentRequirment =
            "SkipDocumentRequirment";

        public static string AdministrationFeesRevenue =
            "AdministrationFeesRevenue";

        public static string OffcStatPerformanceReport =
            "OffcStatPerformanceReport";

        public static string chequeNotification =
            "chequeNotification";

        public static string PaymentWithoutDenial =
            "PaymentWithoutDenial";

        public static string TestingFlag =
            "TestingFlag";

        public static string AdHocTempFilePath =
            "AdHocTempFilePath";

        public static string DayForNextMonthEffDate =
            "DayForNextMonthEffDate";
        public static string TemporaryBreakDownReportpdfFilePath =
            "TemporaryBreakDownReportpdfFilePath";
        public static string UnladenWeightReportpdfFilePath =
            "UnladenWeightReportpdfFilePath";

        public static string ChequeDetailsPdfFilePath =
            "ChequeDetailsPdfFilePath";

        public static string PaymentCancelpdfFilePath =
           "PaymentCancelpdfFilePath";

        /// <summary>
        /// The value "PrepaidAccountPdf" has no "Path" suffix, unlike the field name.
        /// </summary>
        public static string PrepaidAccountPdfPath =
            "PrepaidAccountPdf";
        
        //output pdf locations

        public static string LegderSummaryReport =
            "LegderSummaryReport";
        /// <summary>
        /// Both LegderSummaryReport and LegderDailyReport spell "Legder" in field and value alike.
        /// LedgerDailyPermit and the other ledger keys use "Ledger".
        /// </summary>
        public static string LegderDailyReport =
            "LegderDailyReport";

        public static string DepositeFinancialReportPath =
            "DepositeFinancialReportPath";

        public static string SuperRoles =
            "SuperRoles";

        public static string LedgerDailyPermit =
            "LedgerDailyPermit";
        public static string DailyAllLedger =
            "DailyAllLedger";
        /// <summary>
        /// EnvironmentVariable, DeploymentEnvironmentVariable and
        /// EnvironmentVariableForUserCredentials are three distinct keys.
        /// </summary>
        public static string EnvironmentVariable =
            "EnvironmentVariable";

        /// <summary>
        /// The value ends in "Path" but the field name does not.
        /// </summary>
        public static string BankDepositControl =
            "BankDepositControlPath";

        public static string PaymentDetailWithDenial =
        "PaymentDetailWithDenial";

        public static string PaymentReceiptIRPOOPdfPath = "PaymentReceiptIRPOOPdfPath";

        public static string PayReceiptTransType =
            "PayReceiptTransType";

        public static string IRPRefundNoticeReportPath =
            "IRPRefundNoticeReportPath";

        public static string IRPRefundSmmOSSeReportPath =
            "IRPRefundSmmOSSeReportPath";

        public static string OORefundNoticeReportPath =
            "OORefundNoticeReportPath";

        public static string PaymentReceiptOOPdfPath =
            "PaymentReceiptOOPdfPath";

        public static string TrnasactionReportPath =
            "TrnasactionReportPath";

        public static string OffcStatPerformanceCSVReport =
            "OffcStatPerformanceCSVReport";

        public static string OverrideUsers =
          "OverrideUsers";

        /// <summary>
        /// The milliseconds unit appears only in the key's name. This class stores no number for
        /// it.
        /// </summary>
        public static string AppPingTimeInMilliSeconds =
          "AppPingTimeInMilliSeconds";

        public static string FeeEstimatorUrl =
          "FeeEstimatorUrl";


        public static string PrePayReportXmlPath =
            "PrePayReportXmlPath";
        public static string PrePayReportPdfPath =
            "PrePayReportPdfPath";

        public static string WebProUserImagePath = "WebProUserImagePath";
        public static string CurrentTAXmlPath = "CurrentTAxmlReportFilePath";
        public static string CurrentTAPdfPath = "CurrentTApdfReportFilePath";

        public static string AccountsPerCountyPdfFilePath =
            "AccountsPerCountyPdfFilePath";


        /// <summary>
        /// Audit Carrier Report
        /// </summary>
        public static string AuditSelection = "AuditSelection";
        public static string AuditProcess = "AuditProcess";
        public static string AuditCarrierReportPath = "AuditCarrierReportPath";
        public static string AuditSchedulingReportPath = "AuditSchedulingReportPath";
        /// <summary>
        /// AuditSchedulingMinimumYear and AuditSchedulingPercentageOfAccounts name numeric
        /// settings, but their values here are only key strings.
        /// </summary>
        public static string AuditSchedulingMinimumYear = "AuditSchedulingMinimumYear";
        public static string AuditSchedulingPercentageOfAccounts = "AuditSchedulingPercentageOfAccounts";


        public static string ExtUserOfficeId =
            "ExtUserOfficeId";

        public static string ExtUserWorkStationId =
            "ExtUserWorkStationId";

        /// <summary>
        /// File key for RMS Block Size.
        /// </summary>  

        public static string BlockSize = "BLOCK_SIZE";


        /// <summary>
        /// File key for Denial Block Size.
        /// </summary>  

        public static string DenialBlockSize = "BLOCK_SIZE";
        /// <summary>
        /// Just above this line, BlockSize and DenialBlockSize both hold "BLOCK_SIZE". Despite
        /// their separate doc comments, they name one entry unless one of them is reassigned.
        /// </summary>
        public static string StatusMatrixPath = "StatusMatrixPath";
        public static string RG03ErrorsFilePath = "RG03ErrorsFilePath";

        /// <summary>
        /// This key is distinct from WEB_PROC_CONFIG_FILE_NAME, which holds the file name
        /// "WebProcEditObj.xml" directly.
        /// </summary>
        public static string WebProcEditObjFilePath =
            "WebProcEditObjFilePath";


        public static string RenewalMergedFilePath =
            "RenewalMergedFilePath";


        /// <summary>
        /// The "Lable" spelling makes this key, and the PDF key below it, different strings from
        /// AddressLabelPath.
        /// </summary>
        public static string AddressLableXmlFilePath =
            "AddressLableXmlFilePath";

        public static string AddressLablePdfFilePath =
            "AddressLablePdfFilePath";

        public static string ScLogoPath =
            "ScLogoPath";

        public static string RenewalDayRange =
            "RenewalDayRange";


        public static string BusMaxSeats =
            "BusMaxSeats";


        /// <summary>
        /// ConvertUserId is a separate entry from OOConvertUserId in the OpenOffice region.
        /// </summary>
        public static string ConvertUserId =
            "ConvertUserId";

        public static string ReinstatementDayRange =
            "ReinstatementDayRange";

        public static string MaxNoOfPwrOfAttorney =
            "MaxNoOfPwrOfAttorney";

        public static string EnableCU02WebService =
            "EnableCU02WebService";

        public static string CU02ErrorMessage =
            "CU02ErrorMessage";
        public static string IRPCoversheetFilePath =
            "IRPCoversheetFilePath";

        public static string FaxInfo =
            "FaxInfo";

        public static string FAXHeaderLocation =
            "FAXHeaderLocation";

        public static string FAXContentLocation =
            "FAXContentLocation";

        public static string FromMailIdForFax =
            "FromMailIdForFax";

        public static string FAXLocalNumberString =
             "FAXLocalNumberString";

        public static string FAXCoverPageFilePath =
            "FAXCoverPageFilePath";

        /// <summary>
        /// The value matches the field name exactly. It has no connection to the CU02 keys above
        /// beyond sitting next to them.
        /// </summary>
        public static string RA35ServiceFlag =
            "RA35ServiceFlag";

        #region MCS150

        /// <summary>
        /// The MCS150 and PrismCensusBaseline regions share seven suffixes: ControlFilePath,
        /// ControlFileName, LogFile, BatchFilePath, BatchFileName, BadFile and DiscardFile. A new
        /// suffix added to one group has no counterpart in the other unless it is added there as
        /// well.
        /// </summary>
        public static string MCS150 =
            "MCS150";

        /// <summary>
        /// MCS150DBUserId and MCS150DBPassword hold entry names only, not the database credentials.
        /// </summary>
        public static string MCS150DBUserId =
            "MCS150DBUserId";

        public static string MCS150DBPassword =
            "MCS150DBPassword";

        public static string MCS150ServiceName =
            "MCS150ServiceName";

        public static string MCS150ControlFilePath =
            "MCS150ControlFilePath";

        public static string MCS150ControlFileName =
            "MCS150ControlFileName";

        public static string MCS150LogFile =
            "MCS150LogFile";
        
        public static string MCS150BatchFilePath =
            "MCS150BatchFilePath";

        public static string MCS150BatchFileName =
            "MCS150BatchFileName";

        public static string MCS150BadFile =
            "MCS150BadFile";

        public static string MCS150DiscardFile =
            "MCS150DiscardFile";

        
        #endregion

        #region Batch Files

        public static string DeletedCartInfoBatchFilePath =
            "DeletedCartInfoBatchFilePath";
        public static string ApprovedAllRefundsBatchFilePath =
            "ApprovedAllRefundsBatchFilePath";
        public static string SalesTaxBatchProcessFilePath =
            "SalesTaxBatchProcessFilePath";
        /// <summary>
        /// Values in this region match their field names. SalesTaxBatchProcessFilePathSFTP is the
        /// only one with an SFTP partner.
        /// </summary>
        public static string SalesTaxBatchProcessFilePathSFTP =
            "SalesTaxBatchProcessFilePathSFTP"; 
        public static string RMSBatchProcessFilePath =
            "RMSBatchProcessFilePath";
        public static string AuditGenerateDetailBatchProcessFilePath =
            "AuditGenerateDetailBatchProcessFilePath"; 
        public static string AuditProcessBatchProcessFilePath =
            "AuditProcessBatchProcessFilePath"; 

        #endregion

        #region PrismCensus

        public static string PrismCensusBaselineBulkFormatFilePath =
           "PrismCensusBaselineBulkFormatFilePath";
        public static string PrismCensusBaseline =
            "PrismCensusBaseline";
        /// <summary>
        /// BatFiles and TransmittalBatFilePath sit inside the PrismCensus region but carry no
        /// PrismCensus prefix in their values.
        /// </summary>
        public static string BatFiles =
            "BatFiles";
        public static string TransmittalBatFilePath =
            "TransmittalBatFilePath";

        public static string PrismCensusBaselineControlFilePath =
            "PrismCensusBaselineControlFilePath";

        public static string PrismCensusBaselineControlFileName =
            "PrismCensusBaselineControlFileName";

        public static string PrismCensusBaselineLogFile =
            "PrismCensusBaselineLogFile";

        public static string PrismCensusBaselineBatchFilePath =
            "PrismCensusBaselineBatchFilePath";

        public static string PrismCensusBaselineBatchFileName =
            "PrismCensusBaselineBatchFileName";

        public static string PrismCensusBaselineBadFile =
            "PrismCensusBaselineBadFile";

        public static string PrismCensusBaselineDiscardFile =
            "PrismCensusBaselineDiscardFile";

        #endregion

        #region Ftp credential
        /// <summary>
        /// FtpUserId and FtpPassword hold entry names. No credential text appears in this class.
        /// </summary>
        public static string FtpUserId =
           "FtpUserId";
        public static string FtpPassword =
            "FtpPassword";
        #endregion Ftp credential

        /// <summary>
        /// File key for User Activity XMl Path.
        /// </summary>  

        public static string UserActivityPath = "UserActivityPath";

        /// <summary>
        /// File key for Internal User Time Out.
        /// </summary> 
        public static string InternalTimeOut = "InternalTimeOut";

        /// <summary>
        /// File key for Internal User Time Out warning.
        /// </summary> 
        public static string InternalTimeOutWarn = "InternalTimeOutWarn";

        /// <summary>
        /// File key for External User Time Out.
        /// </summary> 
        public static string ExternalTimeOut = "ExternalTimeOut";

        /// <summary>
        /// File key for External User Time Out Warning.
        /// </summary> 
        public static string ExternalTimeOutWarn = "ExternalTimeOutWarn";
        /// <summary>
        /// File key for Audits only with zero supplements.
        /// </summary> 
        public static string AuditZeroSupplementOnly = "AuditZeroSupplementOnly";

        /// <summary>
        /// Invalid SC Id corresponding message.
        /// </summary> 
        public static string InvalidCustomerNumber = "InvalidCustomerNumber";
        /// <summary>
        /// For Vehicle Wise Key
        /// </summary>
        public static string VehicleWiseRefund  = "VehicleWiseRefund";


        /// <summary>
        /// For Document Collection Collected Key
        /// </summary>
        public static string DocumentCollectionCollectedFlag  = "DocumentCollectionCollectedFlag";

        /// <summary>
        /// For irpPath
        /// </summary>
        public static string IRPPath  = "IRPPath";

        /// <summary>
        /// For entPath
        /// </summary>
        public static string EntPath  = "EntPath";


        /// <summary>
        /// For ApplicationUrl
        /// </summary>
        public static string ApplicationUrl = "ApplicationUrl";

        /// <summary>
        /// For ExternalApplicationUrl
        /// </summary>
        public static string ExternalApplicationUrl = "ExternalApplicationUrl";

        /// <summary>
        /// For InternalUrl for rest api
        /// </summary>
        public static string InternalUrlForRestApi = "InternalUrlForRestApi";
        

        /// <summary>
        /// For TimeOut
        /// </summary>
        public static string TimeOut= "TimeOut";

        /// <summary>
        /// For TimeOutWarning
        /// </summary>
        public static string TimeOutWarn = "TimeOutWarn";

        /// <summary>
        /// For futureDate
        /// </summary>
        public static string futureDate = "futureDate";

        public static string  TOTAL_BUSINESS_DAYS = "TOTAL_BUSINESS_DAYS";
        public static string  INTERNAL_USER_INTERVAL = "INTERNAL_USER_INTERVAL";
        /// <summary>
        /// This is the third field holding "BLOCK_SIZE", after BlockSize and DenialBlockSize. All
        /// three give the same string, so their separate roles refer to one entry.
        /// </summary>
        public static string  BLOCK_SIZE = "BLOCK_SIZE";
        public static string  EXTERNAL_USER_INTERVAL = "EXTERNAL_USER_INTERVAL";
        public static string  NO_OF_HISTORY_CHECK = "NO_OF_HISTORY_CHECK";
        public static string  ACTIVE_DIRECTORY_CHECK = "ACTIVE_DIRECTORY_CHECK";
        
          /// <summary>
        /// For AdminCancelFlag
        /// </summary>
        public static string AdminCancelFlag = "AdminCancelFlag";

        /// <summary>
        /// variance for hold payment
        /// </summary>
        public static string HoldVariance = "holdVariance";

        /// <summary>
        /// For Cart Expiry
        /// </summary>
        public static string CartExpDays = "CartExpDays"; 

        /// <summary>
        /// For Transaction Enquiry Pdf Path
        /// </summary>
        public static string TransacationEnquiryPdfPath = "TransacationEnquiryPdfPath";

        /// <summary>
        /// For DmsUrl
        /// </summary>
        public static string DMSUrl = "DMSUrl";

        /// <summary>
        /// For CSET Internal Url
        /// </summary>
        public static string CSETInternalUrl = "CSETInternalUrl";

        public static string CSETExternalUrl = "CSETExternalUrl";

        public static string IrpUrl = "IrpUrl";

        public static string EntUrl = "EntUrl";
        public static string IftaFlag = "IftaFlag";
        public static string HstNumber = "HstNumber";

        /// <summary>
        /// For Coversheet
        /// </summary>
        public static string GenerateCoversheet = "GenerateCoversheet";


        /// <summary>
        /// For Lcs Transaction Service
        /// </summary>
        public static string LcsTransactionUrl = "LcsTransactionUrl";
        public static string StaleDate = "StaleDate";
        public static string ValidPurchaseDate = "ValidPurchaseDate";
        public static string CallE26 = "CallE26";

        /// <summary>
        /// OOAvailable holds "OOAvailable", a different string from IsOOAvailable further down.
        /// </summary>
        public static string OOAvailable= "OOAvailable";

        /// <summary>
        /// For Int Url
        /// </summary>
        public static string InternalUrl = "InternalUrl";
 
        public static string AppCodeForMPG = "AppCodeForMPG";
        public static string AuditOutputArchive = "AuditOutputArchive";
        /// <summary>
        /// For check XSS 
        /// </summary>
        public static string CheckForXss = "CheckForXss";

        /// <summary>
        /// For IRP Fuel Reporting Period
        /// </summary>
        public static string FRPYearMonth = "FRPYearMonth";

        public static string NoOfVehicleLimitForBatchCredential = "NoOfVehicleLimitForBatchCredential";
        public static string RemoveEFTPayType = "RemoveEFTPayType";

        /// <summary>
        /// For Plate Second half Report variable starts
        /// </summary>
        public static string SecondHalfPaymentReportPath = "SecondHalfPaymentReportPath";

        /// For Plate Application renewal Report variables ENDs
        public static string SecondHalfPaymentNoticeSummaryReportPath = "SecondHalfPaymentNoticeSummaryReportPath";

        public static string UserPreferences = "UserPreferences";

        public static string DefaultPrinters = "DefaultPrinters";
        /// <summary>
        /// The extra spaces around the equals sign and before the semicolon do not affect the value
        /// "LoginAttemptFail".
        /// </summary>
        public static string LoginAttemptFail              =    "LoginAttemptFail" ;                   
        public static string LoginAttemptCount             =    "LoginAttemptCount" ;                 
        /// <summary>
        /// The snake-case values here match their field names exactly, underscores and lower case
        /// included.
        /// </summary>
        public static string escrow_types_allowed_for_all_application_payment = "escrow_types_allowed_for_all_application_payment";
        public static string CashDrawerHoldAllRecon = "CashDrawerHoldAllRecon";
        public static string max_over_payment_amount = "max_over_payment_amount";
        public static string maxPaymentByCarditCard = "maxPaymentByCarditCard"; 
        public static string minAmtForRefundInDeleteVehicel = "minAmtForRefundInDeleteVehicel"; 
        
        public static string PrePaidPrePopulate = "PrePaidPrePopulate"; 
        public static string StoredCreditPrePopulate = "StoredCreditPrePopulate";

        public static string TempPasswrdExp = "TempPasswrdExp";
        public static string over_payment_check = "over_payment_check";
        public static string allow_payment_after_bus_day_exp = "allow_payment_after_bus_day_exp";
        public static string EXTERNAL_USER_ID = "EXTERNAL_USER_ID";

        public static string IsVELLENOAvailable = "IsVELLENOAvailable";
        public static string IsOOAvailable = "IsOOAvailable";
        public static string IsTLSConfiguration = "IsTLSConfiguration";

        public static string Audit_Legacy_Check = "Audit_Legacy_Check";
        public static string EndTime_Payment_ErrorMesageType_Warrring = "EndTime_Payment_ErrorMesageType_Warrring";

        public static string RestrictVeh = "RestrictVeh";
        /// <summary>
        /// RestrictedUser and RestrictedUserforPermit both hold "RestrictedUser", so they name the
        /// same entry unless one is reassigned.
        /// </summary>
        public static string RestrictedUser = "RestrictedUser";
        public static string AllowToCloseRenewal = "AllowToCloseRenewal";

        /// <summary>
        /// The permit-specific name has no effect on the value. It reads the same "RestrictedUser"
        /// entry as the field three lines up.
        /// </summary>
        public static string RestrictedUserforPermit = "RestrictedUser";
        public static string PERMITPath = "PERMITPath";

        public static string Cash_drawer_show_System_total = "Cash_drawer_show_System_total";

        public static string SSCNbr = "SSCNbr";
        public static string SSCNbrRegex = "SSCNbrRegex";
        public static string EmissionNbrRegex = "EmissionNbrRegex";

        /// <summary>
        /// Only the key name is held here. No encryption value or phrase is stored in this class.
        /// </summary>
        public static string PasswordEncryptionPhase = "PasswordEncryptionPhase";
        public static string ValidateAccountInfoFromLCS = "ValidateAccountInfoFromLCS";

        public static string LetterTemplatePath = "LetterTemplatePath";
        public static string EmailTemplate = "EmailTemplate";
        public static string CorrReportPublishPath = "CorrReportPublishPath";
        public static string CorrBatchProcessReportPath = "CorrBatchProcessReportPath";
        public static string ViewLetterPdfPath = "ViewLetterPdfPath";
        public static string CorrEmailTemplatePublishPath = "CorrEmailTemplatePublishPath";
        public static string AuditSelectionReadFiles = "AuditSelectionReadFiles";
        public static string AuditProcessReadFile = "AuditProcessReadFile";
        public static string ReportTemplate = "ReportTemplate";
        public static string TemplateParentFolder = "TemplateParentFolder";
        
        public static string ErrorMessagesFilePath = "ErrorMessagesFilePath";
        public static string PdfCorrespondencepath = "PdfCorrespondencepath";
        /// <summary>
        /// RMSNoOfDays and CancelRefund are written without spaces around the equals sign. This
        /// changes nothing in the values.
        /// </summary>
        public static string RMSNoOfDays="RMSNoOfDays";
        public static string CancelRefund="CancelRefund";
        public static string RequestTimeOut = "RequestTimeOut";
        public static string SkipReconcileDepositForWebUser = "SkipReconcileDepositForWebUser";
        public static string WebUserId = "WebUserId";
        public static string WebUserLocation = "WebUserLocation";
        public static string LedgerWebSummary = "LedgerWebSummary";
        public static string LedgerWebSummaryForOO = "LedgerWebSummaryForOO";
        public static string WebUserRole = "WebUserRole";
        public static string ServiceProviderRole = "ServiceProviderRole"; 
        public static string NoOfLoopAllowedForReportExport = "NoOfLoopAllowedForReportExport";
        public static string WeightLimitForExemptedFleet = "WeightLimitForExemptedFleet";
        public static string SpecialFeeEffDate = "SpecialFeeEffDate";
        /// <summary>
        /// Service provider and carrier admin keys each come in three forms: plain, "OO"-prefixed
        /// and "Irp"-prefixed, for six distinct keys.
        /// </summary>
        public static string SrvcProviderAccAdm = "SrvcProviderAccAdm";
        public static string OOSrvcProviderAccAdm = "OOSrvcProviderAccAdm";
        public static string IrpSrvcProviderAccAdm = "IrpSrvcProviderAccAdm";
        public static string CarrAccAdm = "CarrAccAdm";
        public static string OOCarrAccAdm = "OOCarrAccAdm";
        public static string IrpCarrAccAdm = "IrpCarrAccAdm";
        public static string RMSBlock = "RMSBlock";
        public static string WEBPAYMerchantId = "WEBPAYMerchantId";
        /// <summary>
        /// The request and result archive keys are separate from AuditOutputArchive.
        /// </summary>
        public static string AuditMOFRequestArchive = "AuditMOFRequestArchive";
        public static string AuditMOFResultArchive = "AuditMOFResultArchive";
        public static string IsCHFileFollowStandardization = "IsCHFileFollowStandardization";
        public static string VOIDPayment = "VOIDPayment";
        public static string HandLogTempFilePath = "HandLogTempFilePath";
        public static string MaxLimitForSendPdfInMail = "MaxLimitForSendPdfInMail";
        public static string SupportEmailID = "SupportEmailID";
        public static string DeploymentEnvironmentVariable = "DeploymentEnvironmentVariable";
        public static string EnvironmentVariableForUserCredentials = "EnvironmentVariableForUserCredentials";
        public static string EmailDomainForDeploymentEnv = "EmailDomainForDeploymentEnv";
        public static string CartAddDelay = "CartAddDelay";
        public static string IsSessionUsingDB = "IsSessionUsingDB";
        /// <summary>
        /// AllowedIdenticalPermits and LimitIdenticalPermitsForMonths are independent keys. This
        /// class does not tie a count to a period.
        /// </summary>
        public static string AllowedIdenticalPermits = "AllowedIdenticalPermits";
        public static string LimitIdenticalPermitsForMonths = "LimitIdenticalPermitsForMonths";
        public static string MaxLimitForExportData = "MaxLimitForExportData";
        public static string PSAuthorizationServerId = "PSAuthorizationServerId";
        /// <summary>
        /// This is the last field before the region closes. The #endregion here ends the "Static
        /// fields" region opened near the top of the class.
        /// </summary>
        public static string PSSignOutRedirectUriPath = "PSSignOutRedirectUriPath";


        #endregion
    }
}
