/*
 * Supplies application settings as typed values, nearly all read on demand from configManager by
 * section and key, so no setting value is held on this object between calls. Most output locations
 * are the outPutFiles currentDirectory value joined by plain concatenation to a per-report
 * relative value. A few template paths start from utilSettings.TemplateParentFolder, and some
 * values come back raw. Lists, dictionaries, numbers, flags and dates are parsed from their
 * strings on each read, so a bad value fails where it is used. Error-message text is loaded from
 * XML files named by appSettings and kept in cacheManager per language, with jurisdiction entries
 * laid over the English base.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public class IrpSettings : IIrpSettings
    {
        /// <summary>
        /// Source of nearly every value in this class. Each getter calls getProperty with a section
        /// name such as "outPutFiles", "config", "FaxInfo", "MCS150" or "PrismCensusBaseline" plus
        /// a key, and uses or parses the result at once without storing it.
        /// </summary>
        private readonly IConfigManager configManager;
        /// <summary>
        /// Read only for TemplateParentFolder, the base of PdfCorrespondencepath,
        /// LetterTemplatePath and ReportTemplateFiles; the constructor also places it in
        /// Constants.UtilSettings.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Holds the parsed error-message dictionaries between calls under "Message" (English base
        /// with jurisdiction overlay) and "Message_fr" (French); CacheErrormessage is the only
        /// member that reads or writes it.
        /// </summary>
        private readonly ICacheManager cacheManager;
        /// <summary>
        /// Supplies the three error-message file locations: the English base file, the jurisdiction
        /// overlay file and the French file. setDictionary reads only the English base, while
        /// CacheErrormessage picks among all three by language.
        /// </summary>
        private readonly IAppSettings appSettings;

        /// <summary>
        /// Stores the four dependencies, then writes two static members of Constants. Code that
        /// reads Constants.IrpSettings or Constants.UtilSettings gets the objects from the most
        /// recently constructed instance, and a second construction replaces what the first
        /// published.
        /// </summary>
        public IrpSettings(IConfigManager configManager, IUtilSettings utilSettings, ICacheManager cacheManager, IAppSettings appSettings)
        {
            this.configManager = configManager;
            this.utilSettings = utilSettings;
            this.cacheManager = cacheManager;
            this.appSettings = appSettings;
            Constants.UtilSettings = utilSettings;
            Constants.IrpSettings = this;
        }

        /// <summary>
        /// Root folder put in front of most outPutFiles paths in this class. The join is plain
        /// string concatenation with no separator added, so either the configured root must end
        /// with a separator or each relative value must start with one. A root of "out\" and
        /// "rep\a.xml" give "out\rep\a.xml", while a root of "out" gives "outrep\a.xml". Every read
        /// calls getProperty again, which is why removeCurrentDirectory reads it once into a local.
        /// </summary>
        public string CurrentDirectory
        {
            get
            {
                return configManager.getProperty("outPutFiles", "currentDirectory");
            }
        }

        /// <summary>
        /// Always the full form; callers that need the path relative to CurrentDirectory use
        /// getMergeFilePath(false) instead.
        /// </summary>
        public string MergeFilePath
        {
            get
            {
                return getMergeFilePath(true);
            }
        }


        /// <summary>
        /// Reads the mergeFilePath key from outPutFiles and prefixes CurrentDirectory only when
        /// withCurrentDirectory is true. With a root of "out\" and a configured "merge\m.pdf", true
        /// gives "out\merge\m.pdf" and false gives "merge\m.pdf". The false result is the same text
        /// removeCurrentDirectory recovers from the full form.
        /// </summary>
        public string getMergeFilePath(bool withCurrentDirectory)
        {
            string mergeFilePath = "";
            mergeFilePath = configManager.getProperty("outPutFiles", "mergeFilePath");
            if (withCurrentDirectory)
            {
                mergeFilePath = CurrentDirectory + mergeFilePath;
            }
            return mergeFilePath;
        }

        public string getBatchCredentialMergeFilePath(bool withCurrentDirectory)
        {
            string mergeFilePath = "";
            mergeFilePath = configManager.getProperty("outPutFiles", "mergeFilePath");
            if (withCurrentDirectory)
            {
                mergeFilePath = CurrentDirectory + mergeFilePath;
            }
            return mergeFilePath;
        }

        /// <summary>
        /// Reverses the root join the path getters perform. When mergeFilePath starts with the
        /// current CurrentDirectory text, that prefix is cut off; otherwise the input comes back
        /// unchanged. The match uses string equality, which is ordinal and case-sensitive, so
        /// "OUT\m.pdf" is not trimmed against a root of "out\". Example: root "out\" and
        /// "out\merge\m.pdf" give "merge\m.pdf"; "other\m.pdf" is returned as given.
        /// </summary>
        public string removeCurrentDirectory(string mergeFilePath)
        {
            string currDir = CurrentDirectory;
            var length = currDir.Length;
            // The length test runs first because Substring(0, length) throws
            // ArgumentOutOfRangeException when the input is shorter than the root; an input equal
            // to the root is trimmed to an empty string.
            if (mergeFilePath.Length >= length && currDir == mergeFilePath.Substring(0, length))
            {
                mergeFilePath = mergeFilePath.Substring(length);
            }
            return mergeFilePath;
        }

        /// <summary>
        /// Each path getter in this run joins CurrentDirectory to one outPutFiles key. The key
        /// often differs from the property name, as here with DocumentTrackingReportXmlPath, so
        /// renaming a property must leave the key text alone.
        /// </summary>
        public string DocumentTrackingXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DocumentTrackingReportXmlPath");
            }
        }

        /// <summary>
        /// Reads the IACabCardXmlFilePath key and roots it like its neighbours.
        /// </summary>
        public string CabCardXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "IACabCardXmlFilePath");
            }
        }

        /// <summary>
        /// Reads the SCTaXmlFilePath key.
        /// </summary>
        public string TaXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SCTaXmlFilePath");
            }
        }

        public string FS6TPdfFiles
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "FS6TPdfFiles");
            }
        }
        public string WarningSuspension
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "WarningSuspension");
            }
        }
        /// <summary>
        /// Reads the SCECTaPdf key, another key whose text differs from its property name.
        /// </summary>
        public string EcTaPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SCECTaPdf");
            }
        }

        public string PlateReportPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PlateReportPdfPath");
            }
        }

        public string PlateReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PlateReportPath");
            }
        }

        /// <summary>
        /// The VehSafety email subject, body and address come from the config section and are
        /// returned exactly as stored, with no root prefix and no parsing.
        /// </summary>
        public string VehSafetyEmailSubject
        {
            get
            {
                return configManager.getProperty("config", "VehSafetyEmailSubject");
            }
        }

        public string VehSafetyEmailBody
        {
            get
            {
                return configManager.getProperty("config", "VehSafetyEmailBody");
            }
        }

        public string VehSafetyEmailAddress
        {
            get
            {
                return configManager.getProperty("config", "VehSafetyEmailAddress");
            }
        }

        public string AuditSelectionResultFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditSelectionResultFilePath");
            }
        }

        public string AuditGenerateDetailFile
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditGenerateDetailFile");
            }
        }

        public string TransmittalNoticePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "TransmittalNoticePath");
            }
        }
        /// <summary>
        /// Batch log locations are rooted under CurrentDirectory in the same way as the report
        /// files.
        /// </summary>
        public string InventoryBatchLogFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "InventoryBatchLogFilePath");
            }
        }


        public string StaleDatedsupplementsLogFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "StaleDatedsupplementsLogFilePath");
            }
        }
        /// <summary>
        /// Reads the SalesTaxBatchProcessFilePath key.
        /// </summary>
        public string SalestaxBatchProcessFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SalesTaxBatchProcessFilePath");
            }
        }
        public string SalesTaxDistributionFilePath
        {
            get
            {
                // The key comes from ConfigPropertiesKeys rather than a literal, so the actual key
                // text is defined in that class. The same holds for every later getter that passes
                // a ConfigPropertiesKeys member.
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.SalesTaxDistributionFilePath);
            }
        }
        public string MovrsBatchPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "MovrsBatchPath");
            }
        }
        public string QuebecBatchProcessPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "QuebecBatchProcessPath");
            }
        }
        public string PrePassBatchProcessPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PrePassBatchProcessPath");
            }
        }
        public string TEARRePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.TEARRePath);
            }
        }
        public string CountyAppraiserReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CountyAppraiserReportPath");
            }
        }
        public string DailyAccountingReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.DailyAccountingReport);
            }
        }
        /// <summary>
        /// Parses the config CU02ErrorMessage value into a new dictionary on every read, as
        /// '#'-separated entries of code~text. Example: "10~Not found#20~Closed" gives {10: "Not
        /// found", 20: "Closed"}. Each entry needs an integer code followed by '~'. A missing '~'
        /// throws IndexOutOfRangeException. An empty or non-numeric code, including an empty
        /// setting or a trailing '#', throws FormatException. A repeated code throws
        /// ArgumentException from Add, and text after a second '~' is dropped.
        /// </summary>
        public Dictionary<int, string> CU02ErrorMessage
        {
            get
            {
                Dictionary<int, string> dictionary = new Dictionary<int, string>();
                string errorMessage = configManager.getProperty("config", "CU02ErrorMessage");

                string[] strings = errorMessage.Split('#');
                foreach (string s in strings)
                {
                    dictionary.Add(Convert.ToInt32(s.Split('~')[0]), s.Split('~')[1]);
                }
                return dictionary;
            }
        }

        public string OrigApplicationReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "OrigApplicationReportPath");
            }
        }

        public string TitleStatusMisMatchReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "TitleStatusMisMatchReportPath");
            }
        }

        public string ReinstatementReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "ReinstatementReportPath");
            }
        }

        /// <summary>
        /// Reads the EquipmentByUsDot key, whose casing differs from the property name.
        /// </summary>
        public string EquipmentByUSDOT
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "EquipmentByUsDot");
            }
        }

        public string SCFeesReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SCFeesReport");
            }
        }

        public string RenewalMileageXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalMileageXmlPath");
            }
        }
        public string RenewalAcceptableProof
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalAcceptableProof");
            }
        }
        /// <summary>
        /// InvoiceXmlPath and most report paths after it read keys ending in xmlReportFilePath or
        /// pdfReportFilePath, each joined to CurrentDirectory the same way.
        /// </summary>
        public string InvoiceXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "InvoicexmlReportFilePath");
            }
        }
        public string TitleReportPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "TitleReportFilePath");
            }
        }
        public string RefundXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RefundxmlReportFilePath");
            }
        }

        public string RefundPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RefundpdfReportFilePath");
            }
        }
        public string DenailXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DenailxmlReportFilePath");
            }
        }

        public string DenialPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DenailpdfReportFilePath");
            }
        }

        public string ApprovedXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "ApprovedxmlReportFilePath");
            }
        }

        public string ApprovedPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "ApprovedpdfReportFilePath");
            }
        }

        public string ErrorcorrectionInvoiceXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "ErrorcorrectionxmlReportFilePath");
            }
        }

        public string AuditReportXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditReportxmlFilePath");
            }
        }

        /// <summary>
        /// Returned raw from the output.path key with no CurrentDirectory prefix, unlike most paths
        /// around it.
        /// </summary>
        public string outPutPath
        {
            get
            {
                return configManager.getProperty("outPutFiles", "output.path");
            }
        }

        public string SecondHalfNoticePdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SecondHalfNoticePdfPath");
            }
        }

        public string VehiclesDeletedXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclesDeletedXmlFilePath");
            }
        }

        public string VehiclesDeletedPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclesDeletedPdfFilePath");
            }
        }

        public string VehiclesBilledXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclesBilledXmlFilePath");
            }
        }

        public string VehiclesBilledPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclesBilledPdfFilePath");
            }
        }

        public string UntitledVehicleXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "UntitledVehicleXmlPath");
            }
        }

        public string UntitledVehiclePdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "UntitledVehiclePdfPath");
            }
        }

        public string RenewalBatchArchivePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalBatchArchivePath");
            }
        }

        /// <summary>
        /// Returned raw from its own BatchCredentialMergeFilePath key, without the CurrentDirectory
        /// prefix that MergeFilePath adds.
        /// </summary>
        public string BatchCredentialMergeFilePath
        {
            get
            {
                return (configManager.getProperty("outPutFiles", "BatchCredentialMergeFilePath"));
            }
        }

        public string RenewalMcs150XmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalMcs150XmlPath");
            }
        }

        public string RenewalBatchProcessPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalBatchProcessPath");
            }
        }


        public string MCS150BatchProcessPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "MCS150BatchProcessPath");
            }
        }


        public string AuditProcess
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditProcess");
            }
        }

        public string AuditUploadFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditUploadFilePath");
            }
        }

        /// <summary>
        /// Returned raw with no CurrentDirectory prefix; any base folder must be supplied by the
        /// caller.
        /// </summary>
        public string ClearingHouseUploadFilePath
        {
            get
            {
                return configManager.getProperty("outPutFiles", "ClearingHouseUploadFilePath");
            }
        }

        /// <summary>
        /// Reads the Error40000ReportFilePath key.
        /// </summary>
        public string Exception40000ReportFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "Error40000ReportFilePath");
            }
        }

        public string AuditSelection
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditSelection");
            }
        }

        public string DailyDetailReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailReportPdf");
            }
        }

        public string CSRDailyDetailReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CSRDailyDetailReportPdf");
            }
        }

        public string DailyDetailReportXml
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailReportXml");
            }
        }

        public string SummaryDailyDetailReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SummaryDailyDetailReportPdf");
            }
        }

        public string SummaryDailyDetailReportXml
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SummaryDailyDetailReportXml");
            }
        }

        public string DailyDetailPrePaymentReportXml
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailPrePaymentReportXml");
            }
        }

        public string DailyDetailRefundReportXml
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailRefundReportXml");
            }
        }

        public string DailyDetailRefundReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailRefundReportPdf");
            }
        }

        public string LedgerMergedReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "LedgerMergedReportPdf");
            }
        }

        public string DailyDetailPrePaymentReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DailyDetailPrePaymentReportPdf");
            }
        }

        /// <summary>
        /// Read from the config section rather than outPutFiles, and returned without a root.
        /// </summary>
        public string ErrorCorrectionValidateXmlFile
        {
            get
            {
                return configManager.getProperty("config", "ErrorCorrectionValidateXmlFile");
            }
        }

        /// <summary>
        /// Reads the dualRenewal.flag key and returns its text unparsed, so callers compare the
        /// flag string themselves.
        /// </summary>
        public string DUEL_RENEWAL_KEY
        {
            get
            {
                return configManager.getProperty("config", "dualRenewal.flag");
            }
        }

        /// <summary>
        /// Overwrites entries of the caller's dictionary with message text from the errormessages
        /// section of the English message file. Only keys the dictionary already holds are changed,
        /// as setDictionary shows.
        /// </summary>
        public void setErrorMessage(Dictionary<string, string> dictionary, SessionContext Context)
        {
            setDictionary(dictionary, "errormessages");
        }


        /// <summary>
        /// Returns the config value whose key is the flag argument. The method name does not pick
        /// the key, so this method and the other string-returning methods that take a flag
        /// parameter behave alike and differ only in the key their callers pass.
        /// </summary>
        public string SupplementFlag(string flag)
        {
            return configManager.getProperty("config", flag);            
        }

        public string CensusValidationFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string BatchOffceId(string flag)
        {
            return configManager.getProperty("config", flag);
             
        }

        public string EstMlgUserId(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string BatchWorkstationId(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string CViewUserName(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        /// <summary>
        /// Returns a stored credential as plain config text under the key the caller names; nothing
        /// here transforms it.
        /// </summary>
        public string CViewUserPwd(string flag)
        {
            return configManager.getProperty("config", flag);
        } 

        public string RG03ValidationCheckFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }       

        /// <summary>
        /// Each Login* getter from here on looks up one caller-named config key. None depends on
        /// another, so they may be called in any order.
        /// </summary>
        public string LoginBypassFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string LoginUserId(string flag)
        {
            return configManager.getProperty("config", flag);
        }
        
        public string LoginOfficeId(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string LoginWorkstationId(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string LoginAuthCookie(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string LoginRoleId(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string TitleMatchErrorFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string IN12ValidateFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string RG01ServiceFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string RG08ServiceFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string FR30ServiceFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string RG20ServiceFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string RG03CheckFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        /// <summary>
        /// Returns key material as plain config text under the caller-named key; no decoding or
        /// conversion happens here.
        /// </summary>
        public string CryptographyKey  (string flag)
        {
            return configManager.getProperty("config", flag);
        }       

        /// <summary>
        /// Mail settings are returned as strings. MailPort is not converted to a number here, so a
        /// caller that needs an int parses it and meets any bad value there.
        /// </summary>
        public string MailServer
        {
            get
            {
                return configManager.getProperty("config", "MailServer");
            }
        }

        public string MailPort
        {
            get
            {
                return configManager.getProperty("config", "MailPort");
            }
        }
        public string MailUserId
        {
            get
            {
                return configManager.getProperty("config", "MailUserId");
            }
        }
        public string MailPassword
        {
            get
            {
                return configManager.getProperty("config", "MailPassword");
            }
        }
        public string MailAddressFromDisplayName
        {
            get
            {
                return configManager.getProperty("config", "MailAddressFromDisplayName");
            }
        }

        /// <summary>
        /// True only when the stored value is exactly "Y". The == comparison is ordinal and
        /// case-sensitive, so "y" or " Y" give false. EditForTesting differs because it uses
        /// StringUtil.equalsIgnoreCase.
        /// </summary>
        public bool IsImplicitSSLMail
        {
            get
            {
                return configManager.getProperty("config", "IsImplicitSSLMail") == "Y"? true: false;
            }
        }
        public string FaxDomain
        {
            get
            {
                return configManager.getProperty("config", "FaxDomain");
            }
        }
        /// <summary>
        /// Like the other flag-style methods, reads whichever config key the caller passes.
        /// </summary>
        public string CustomerMailAddressDisplayName(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string ForgotPasswordMailSubject(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string OverrideCViewPrismValidationCheckFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string OverrideValidationFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        /// <summary>
        /// Rooted path read from the RefundDenialLetterForDeletedVehicles key.
        /// </summary>
        public string RefundDenialLetterForDeletedVehicles
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RefundDenialLetterForDeletedVehicles");
            }
        }

        public string SuspensionXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SuspensionxmlReportFilePath");
            }
        }
        public string DeliquencyXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DeliquencyxmlReportFilePath");
            }
        }


        /// <summary>
        /// The XSL location is rooted under CurrentDirectory like the report outputs.
        /// </summary>
        public string XslFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "XslFilePath");
            }
        }

        /// <summary>
        /// Builds a new dictionary on every read from vehicle.fuel.type, a comma-separated list of
        /// code and text joined by '-'. Example: "A-first,B-second" gives {A: "first", B:
        /// "second"}. Only the text between the first and second hyphen is kept, so "C-x-y" stores
        /// "x". An entry with no hyphen throws IndexOutOfRangeException, and this includes the
        /// single empty entry that an empty setting or a trailing comma produces. A repeated code
        /// throws ArgumentException, and spaces after commas stay in the codes.
        /// </summary>
        public Dictionary<string, string> VehicleFuel
        {
            get
            {
                string[] vehicleFuels = configManager.getProperty("config", "vehicle.fuel.type").Split(',');

                Dictionary<string, string> vehicleFuelDict = new Dictionary<string, string>();

                foreach (string vehicleFuelFlag in vehicleFuels)
                {
                    string[] details = vehicleFuelFlag.Split('-');
                    vehicleFuelDict.Add(details[0], details[1]);
                }
                return vehicleFuelDict;
            }
        }

        /// <summary>
        /// URLs for the security and VIN check services are returned as stored, with no root and no
        /// validation.
        /// </summary>
        public string SecurityUrl
        {
            get
            {
                return configManager.getProperty("config", "security.url");
            }
        }

        public string VinCheckUrl
        {
            get
            {
                return configManager.getProperty("config", "vin.check.url");
            }
        }

        public string ApplicationTypeList
        {
            get
            {
                return configManager.getProperty("config", "ApplicationTypeList");
            }
        }

        public string TitleVinCheck
        {
            get
            {
                return configManager.getProperty("config", "vin.title.check");
                 
            }
        }
        public string VinCheckUserId
        {
            get
            {
                return configManager.getProperty("config", "VinCheckUserId");
            }
        }

        public string VinCheckPassword
        {
            get
            {
                return configManager.getProperty("config", "VinCheckPassword");
            }
        }

        public string EscrowAppTypesFundTransfer
        {
            get
            {
                return configManager.getProperty("config", "EscrowAppTypesFundTransfer");
            }
        }

        public string SecretQuestions
        {
            get
            {
                return configManager.getProperty("config", "SecretQuestions");
            }
        }

        /// <summary>
        /// Returned raw from the Record_ID key.
        /// </summary>
        public string Record_ID
        {
            get
            {
                return configManager.getProperty("config", "Record_ID");
            }
        }
        public string JOB_CTRL_FILE_NAME
        {
            get
            {
                return configManager.getProperty("config", "JOB_CTRL_FILE_NAME");
            }
        }
        /// <summary>
        /// MinYear and MaxYear stay strings here; any numeric comparison is left to callers.
        /// </summary>
        public string MaxYear
        {
            get
            {
                return configManager.getProperty("config", "MaxYear");
            }
        }
        public string MinYear
        {
            get
            {
                return configManager.getProperty("config", "MinYear");
            }
        }
        public string FleetEftDateFuture
        {
            get
            {
                return configManager.getProperty("config", "FleetEftDateFuture");
            }
        }

        public string DeliveryDateFuture
        {
            get
            {
                return configManager.getProperty("config", "DeliveryDateFuture");
            }
        }
        public string IrpUpdateFeeType
        {
            get
            {
                return configManager.getProperty("config", "IrpUpdateFeeType");
            }
        }

        /// <summary>
        /// Parsed exactly like VehicleFuel, from the vehicle.doc key, with the same hyphen,
        /// empty-entry and duplicate rules.
        /// </summary>
        public Dictionary<string, string> VehicleDoc
        {
            get
            {
                string[] vehicleDocs = configManager.getProperty("config", "vehicle.doc").Split(',');

                Dictionary<string, string> vehicleDocDict = new Dictionary<string, string>();

                foreach (string vehicleDocFlag in vehicleDocs)
                {
                    string[] details = vehicleDocFlag.Split('-');
                    vehicleDocDict.Add(details[0], details[1]);
                }
                return vehicleDocDict;

            }
        }

        public string HandLog
        {
            get
            {
                return configManager.getProperty("config", "HandLog");
            }
        }

        /// <summary>
        /// The AdHoc row limits are returned as strings, so any numeric parsing, and any failure of
        /// it, happens in the caller.
        /// </summary>
        public string AdHocRows
        {
            get
            {
                return configManager.getProperty("config", "AdHocRows");
            }
        }
        public string AdHocMaxRows
        {
            get
            {
                return configManager.getProperty("config", "AdHocMaxRows");
            }
        }
        public string AdHocTotalRecords
        {
            get
            {
                return configManager.getProperty("config", "AdHocTotalRecords");
            }
        }
        /// <summary>
        /// Splits the CabcardPrinters value on commas into a new list on each read. Entries are not
        /// trimmed and empty pieces are kept: "P1, P2," gives "P1", " P2" and "". An empty setting
        /// gives a list holding one empty string rather than an empty list.
        /// </summary>
        public List<string> CabcardPrinters
        {
            get
            {
                List<string> printers = new List<string>();
                printers.AddRange(configManager.getProperty("config", "CabcardPrinters").Split(','));
                return printers;
            }
        }
        /// <summary>
        /// Same comma split as CabcardPrinters, from the DepositeInfoPrinter key.
        /// </summary>
        public List<string> DepositeInfoPrinter
        {
            get
            {
                List<string> printers = new List<string>();
                printers.AddRange(configManager.getProperty("config", "DepositeInfoPrinter").Split(','));
                return printers;

            }
        }

        /// <summary>
        /// Loads an error-message XML file into a new key-to-text dictionary for one scope element.
        /// The file is parsed on every call; CacheErrormessage stores the result so later reads
        /// skip the load. When the scope element is absent the result is an empty dictionary rather
        /// than null, and load or XPath errors reach the caller.
        /// </summary>
        public Dictionary<string, string> getdictionaryforCache(string scope, string filename)
        {
            Dictionary<string, string> dictionary = null;
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(filename);
                // Searches from the node after the document's first child, which is the root
                // element when the file begins with an XML declaration. The file layout must
                // therefore put a declaration, or another node, before the root element for the
                // scope search to start at the root.
                XmlNodeList xnl = xdoc.FirstChild.NextSibling.SelectNodes(scope);
                dictionary = new Dictionary<string, string>();
                if (xnl.Count > 0)
                {
                    // Only the first node matching scope is read, and its add children supply the
                    // entries.
                    XmlNodeList xnl1 = xnl[0].SelectNodes("add");

                    for (int ctr = 0; ctr < xnl1.Count; ctr++)
                    {
                        // Attributes are taken by position, not by name: the first is the key and
                        // the second the text, whatever they are called. An add element with fewer
                        // than two attributes throws.
                        string key = xnl1[ctr].Attributes[0].InnerText;
                        string value = xnl1[ctr].Attributes[1].InnerText;
                        string messageType = null;
                        if (xnl1[ctr].Attributes.Count > 2)
                        {

                            // A third attribute counts only when its upper-cased name is
                            // MESSAGETYPE, so messageType or MessageType both work. Its text goes
                            // in brackets before the message: key "E1", text "Bad date" and type
                            // "Warning" give "[Warning] Bad date".
                            if (xnl1[ctr].Attributes[2].Name.ToUpper() == "MESSAGETYPE")
                            {
                                messageType = xnl1[ctr].Attributes[2].InnerText;
                                value = "[" + messageType + "] " + value;
                            }
                        }

                        // When a key repeats, the first add element wins and later ones are
                        // skipped instead of throwing.
                        if (!dictionary.ContainsKey(key))
                            dictionary.Add(key, value);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dictionary;
        }

        /// <summary>
        /// IRP Error Messages: the code's text from CacheErrormessage, as 018's IrpSettings reads it; the code where no file holds it.
        /// </summary>
        public string ErrorMessages(string Irpcode)
        {
            // The text returned may carry the "[type] " prefix added by getdictionaryforCache and
            // any jurisdiction replacement. The lookup uses the dictionary's default ordinal
            // comparer, so "ab01" does not match "AB01".
            return CacheErrormessage(null).TryGetValue(Irpcode, out string message) ? message : Irpcode;
        }

        /// <summary>
        /// Returns the error-message dictionary for a language, loading and caching it on first
        /// use. A UserLanguagePref that StringUtil.equalsIgnoreCase matches to "F" selects French
        /// under cache key "Message_fr"; any other value selects English under "Message".
        /// </summary>
        public Dictionary<string, string> CacheErrormessage(string UserLanguagePref)
        {


            // LanguagePref starts as the English constant and switches to "F" only for a French
            // request, so the branch below sees either "F" or that constant.
            string LanguagePref = Constants.LanguagePreferences.ENGLISH;
            if (StringUtil.equalsIgnoreCase(UserLanguagePref, "F"))
            {
                LanguagePref = "F";
            }
            
            if (StringUtil.equalsIgnoreCase(LanguagePref, "F"))
            {
                // Only null triggers a load, so a present entry counts as cached even when it is
                // an empty dictionary. On a hit, GetData is called twice: once to test and once to
                // return.
                if (cacheManager.GetData<Dictionary<string, string>>("Message_fr") != null)
                {
                    return cacheManager.GetData<Dictionary<string, string>>("Message_fr");
                }
                else
                {
                    // French text comes from the French file alone, with no jurisdiction overlay,
                    // and is cached at once.
                    Dictionary<string, string> dictionary = getdictionaryforCache("errormessages", appSettings.ErrorMessagesFrenchFilePath);
                    cacheManager.SetData<Dictionary<string, string>>("Message_fr", dictionary);
                    return dictionary;
                }
            }
            else
            {
                if (cacheManager.GetData<Dictionary<string, string>>("Message") != null)
                {
                    return cacheManager.GetData<Dictionary<string, string>>("Message");
                }
                else
                {
                    string filePath = appSettings.ErrorMessagesFilePath;
                    string jurisdictionFilePath = appSettings.ErrorMessagesFilePathForJur;
                    // Both the base file and the jurisdiction file are read before anything is
                    // cached.
                    Dictionary<string, string> dictionary = getdictionaryforCache("errormessages", filePath);
                    Dictionary<string, string> dictionaryForJur = getdictionaryforCache("errormessages", jurisdictionFilePath);
                    // Jurisdiction entries replace base text key by key: base {E1: "A", E2: "B"}
                    // and jurisdiction {E2: "C"} give {E1: "A", E2: "C"}. A jurisdiction key
                    // missing from the base throws before SetData, so nothing is cached. Each
                    // later English request then reloads both files and throws again until every
                    // jurisdiction key exists in the base.
                    foreach (KeyValuePair<string, string> item in dictionaryForJur)
                    {
                        if (dictionary.ContainsKey(item.Key))
                        {
                            dictionary[item.Key] = item.Value;
                        }
                        else
                        {
                            throw new Exception("Jur Message language file not found for Base Error message");

                        }
                    }
                    cacheManager.SetData<Dictionary<string, string>>("Message", dictionary);
                    return dictionary;
                }
            }
        }


        /// <summary>
        /// The configured value is a format template whose {0} is replaced with today's local date
        /// as eight digits: month, day, then four-digit year. The result is rooted under
        /// CurrentDirectory. A template without {0} gets no date, and one with other stray braces
        /// throws FormatException. The date comes from DateTime.Now at each read, so reads on
        /// either side of midnight give different paths.
        /// </summary>
        public string AccountsPerCountyPdfFilePath
        {
            get
            {
                string currentDirectory = CurrentDirectory;
                string accountPerCountyPdfPath = configManager.getProperty("outPutFiles", "AccountsPerCountyPdfFilePath");
                return currentDirectory + String.Format(accountPerCountyPdfPath, DateTime.Now.Date.ToString("MMddyyyy"));
            }
        }

        public string CurrentTAXmlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CurrentTAxmlReportFilePath");
            }
        }

        /// <summary>
        /// Built the same way as AccountsPerCountyPdfFilePath, from the CurrentTApdfReportFilePath
        /// template. CurrentTAXmlPath above is a plain rooted path with no date.
        /// </summary>
        public string CurrentTAPdfPath
        {
            get
            {
                string currentDirectory = CurrentDirectory;
                string currentTAPdfPath = configManager.getProperty("outPutFiles", "CurrentTApdfReportFilePath");
                return currentDirectory + String.Format(currentTAPdfPath, DateTime.Now.Date.ToString("MMddyyyy"));
            }
        }

        /// <summary>
        /// Blank or whitespace-only config gives 0, because the text is trimmed for the emptiness
        /// test. Otherwise the untrimmed text is converted; Convert.ToInt32 accepts surrounding
        /// spaces, and non-numeric text throws FormatException. Example: " 500 " gives 500, ""
        /// gives 0, and "5MB" throws.
        /// </summary>
        public int MargeFileSize
        {
            get
            {
                int margeFileSize = 0;
                string strFileSize = configManager.getProperty("config", "MargeFileSize");
                if (strFileSize.Trim() != "")
                {
                    margeFileSize = Convert.ToInt32(strFileSize);
                }
                return margeFileSize;
            }
        }
        /// <summary>
        /// True when StringUtil.equalsIgnoreCase matches the value against "Y", otherwise false.
        /// IsImplicitSSLMail and ShowErrorCode differ because they compare with ==.
        /// </summary>
        public bool EditForTesting
        {
            get
            {
                string editForTesting = configManager.getProperty("config", "EditForTesting");
                if (StringUtil.equalsIgnoreCase(editForTesting, "Y"))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same blank-means-zero rule as MargeFileSize, applied to the TransactionTimeout key;
        /// callers receive 0 when the setting is left empty.
        /// </summary>
        public int TransactionTimeout
        {
            get
            {
                int timeOut = 0;
                string strTimeOut = configManager.getProperty("config", "TransactionTimeout");
                if (strTimeOut.Trim() != "")
                {
                    timeOut = Convert.ToInt32(strTimeOut);
                }
                return timeOut;
            }
        }
        /// <summary>
        /// Returned raw from config, with no root prefix.
        /// </summary>
        public string RG03ErrorsFilePath
        {
            get
            {
                return configManager.getProperty("config", "RG03ErrorsFilePath");
            }
        }

        public string PrePayReportXml
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PrePayReportXmlPath");
            }
        }
        public string PrePayReportPdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PrePayReportPdfPath");
            }
        }

        public string RenewalMergedFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalMergedFilePath");
            }
        }
        public string AddressLableXmlFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AddressLableXmlFilePath");
            }
        }
        public string AddressLablePdfFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AddressLablePdfFilePath");
            }
        }

        /// <summary>
        /// The logo location is returned raw from config rather than rooted under CurrentDirectory.
        /// </summary>
        public string ScLogoPath
        {
            get
            {
                return configManager.getProperty("config", "ScLogoPath");
            }
        }

        /// <summary>
        /// Converted with Convert.ToInt32 and no blank check. A null from getProperty gives 0, an
        /// empty or non-numeric string throws FormatException, and a value past the int range
        /// throws OverflowException. The int getters below that call Convert.ToInt32 directly
        /// follow the same rule.
        /// </summary>
        public int RenewalDayRange
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "RenewalDayRange"));
            }
        }

        public int DaysDiffForSuppEffDate
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DaysDiffForSuppEffDate"));
            }
        }
        public int MinimumRefundAmount
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "MinimumRefundAmount"));
            }
        }

        /// <summary>
        /// Splits on commas without trimming, so "u1, u2" gives "u1" and " u2". An empty setting
        /// gives an array holding one empty string.
        /// </summary>
        public string[] ConvertUserId
        {
            get
            {
                string converUserIds = configManager.getProperty("config", "ConvertUserId");
                return converUserIds.Split(',');
            }
        }

        public int ReinstatementMonth
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "ReinstatementMonth"));
            }
        }
        public int MaxNoOfPwrOfAttorney
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "MaxNoOfPwrOfAttorney"));
            }
        }

        public string AuditSummaryReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditSummaryReportPath");
            }
        }

        public string EnableCU02WebService
        {
            get
            {
                return configManager.getProperty("config", "EnableCU02WebService");
            }
        }

        public string IRPCoversheetFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "IRPCoversheetFilePath");
            }
        }

        public string SecondHalfPaymentReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.SecondHalfPaymentReportPath);
            }
        }

        public string SecondHalfPaymentNoticeSummaryReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.SecondHalfPaymentNoticeSummaryReportPath);
            }
        }

        /// <summary>
        /// The FAX settings come from the FaxInfo section; header, content and number values are
        /// returned raw.
        /// </summary>
        public string FAXHeaderFilePath
        {
            get
            {
                return configManager.getProperty("FaxInfo", "FAXHeaderLocation");
            }
        }
        public string FAXContentFilePath
        {
            get
            {
                return configManager.getProperty("FaxInfo", "FAXContentLocation");
            }
        }

        public string FAXLocalNumberString
        {
            get
            {
                return configManager.getProperty("FaxInfo", "FAXLocalNumberString");
            }
        }

        /// <summary>
        /// Unlike the other FaxInfo values, this is a date template rooted under CurrentDirectory.
        /// It is built the same way as AccountsPerCountyPdfFilePath, from the FAXCoverPageFilePath
        /// key.
        /// </summary>
        public string FAXCoverPageFilePath
        {
            get
            {
                string currentDirectory = CurrentDirectory;
                string currentTAPdfPath = configManager.getProperty("FaxInfo", "FAXCoverPageFilePath");
                return currentDirectory + String.Format(currentTAPdfPath, DateTime.Now.Date.ToString("MMddyyyy"));
            }
        }

        /// <summary>
        /// Exact, case-sensitive match with "Y". setDictionary reads this once per call to decide
        /// whether each message text is prefixed with its key.
        /// </summary>
        public bool ShowErrorCode
        {
            get
            {
                return configManager.getProperty("config", "ShowErrorCode") == "Y" ? true : false;
            }
        }

        /// <summary>
        /// FTP credentials are returned as plain config text.
        /// </summary>
        public string FtpPassword
        {
            get
            {
                return configManager.getProperty("config", "FtpPassword");
            }
        }

        public string FtpUserId
        {
            get
            {
                return configManager.getProperty("config", "FtpUserId");
            }
        }

        /// <summary>
        /// The timeout settings are returned as strings; conversion and units are left to the
        /// caller.
        /// </summary>
        public string InternalTimeOut
        {
            get
            {
                return configManager.getProperty("config", "InternalTimeOut");
            }
        }

        public string InternalTimeOutWarn
        {
            get
            {
                return configManager.getProperty("config", "InternalTimeOutWarn");
            }
        }

        public string ExternalTimeOut
        {
            get
            {
                return configManager.getProperty("config", "ExternalTimeOut");
            }
        }

        public string ExternalTimeOutWarn
        {
            get
            {
                return configManager.getProperty("config", "ExternalTimeOutWarn");
            }
        }

        public string RA35ServiceFlag
        {
            get
            {
                return configManager.getProperty("config", "RA35ServiceFlag");
            }
        }

        /// <summary>
        /// Reads the same MargeFileSize key as MargeFileSize but converts it directly. A blank
        /// value therefore throws FormatException here, while MargeFileSize returns 0 for it.
        /// </summary>
        public int SecondHalfNoticeMergeFileSize
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "MargeFileSize"));
            }
        }


        public int DaysDiffForDelinqRepGenTEAR
        {
            get
            {
                return 0;
            }
        }

        public int DaysDiffForDelinqAUD
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DaysDiffForDelinqAUD"));
            }
        }

        public int DaysDiffForSuspAUD
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DaysDiffForSuspAUD"));
            }
        }

        public int DaysDiffForSupsRepGenSHP
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DaysDiffForSupsRepGenSHP"));
            }
        }

        public int DaysDiffForSupsRepGenTEAR
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DaysDiffForSupsRepGenTEAR"));
            }
        }

        public string SkipUserIdForDelinquency
        {
            get
            {
                return configManager.getProperty("config", "SkipUserIdForDelinquency");
            }
        }

        public string AuditZeroSupplementOnly
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The MCS150 values come from their own config section and are returned raw, with no
        /// CurrentDirectory prefix.
        /// </summary>
        public string MCS150DBUserId
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150DBUserId");
            }
        }

        public string MCS150DBPassword
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150DBPassword");
            }
        }

        public string MCS150ControlFilePath  
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150ControlFilePath");
            }
        }


        public string MCS150ControlFileName  
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150ControlFileName");
            }
        }

        public string MCS150LogFile
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150LogFile");
            }
        }


        public string MCS150BatchFilePath
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150BatchFilePath");
            }
        }


        public string MCS150BatchFileName
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150BatchFileName");
            }
        }

        public string MCS150ServiceName
        {
            get
            {
                return  configManager.getProperty("MCS150", "MCS150ServiceName");
            }
        }

        public string MCS150BadFile
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150BadFile");
            }
        }

        public string MCS150DiscardFile
        {
            get
            {
                return configManager.getProperty("MCS150", "MCS150DiscardFile");
            }
        }

        public string PrismCensusBaselineBulkFormatFilePath  
        {
            get
            {
                return configManager.getProperty("MCS150", "PrismCensusBaselineBulkFormatFilePath");
            }
        }

        /// <summary>
        /// The PrismCensusBaseline values read the PrismCensusBaseline section and are returned raw
        /// and unrooted.
        /// </summary>
        public string PrismCensusBaselineControlFilePath  
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineControlFilePath");
            }
        }

        public string PrismCensusBaselineControlFileName
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineControlFileName");
            }
        }

        public string PrismCensusBaselineLogFile
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineLogFile");
            }
        }

        public string PrismCensusBaselineBatchFilePath  
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineBatchFilePath");
            }
        }

        public string PrismCensusBaselineBatchFileName
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineBatchFileName");
            }
        }

        public string PrismCensusBaselineBadFile  
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineBadFile");
            }
        }

        public string PrismCensusBaselienDiscardFile
        {
            get
            {
                return configManager.getProperty("PrismCensusBaseline", "PrismCensusBaselineDiscardFile");
            }
        }

        /// <summary>
        /// Rooted under CurrentDirectory, as are the RENEWALUP control and data file paths that
        /// follow.
        /// </summary>
        public string BatchRenewalTextFile
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "BatchRenewalTextFile");
            }
        }

        public string RENEWALUPCTLOUT
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RENEWALUPCTLOUT");
            }
        }
        public string RENEWALUPCTLOUTSFTP
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RENEWALUPCTLOUTSFTP");
            }
        }
        public string RENEWALUPOUT
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RENEWALUPOUT");
            }
        }
        public string RENEWALUPCTLIN
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RENEWALUPCTLIN");
            }
        }
        public string RENEWALUPIN
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "RENEWALUPIN");
            }
        }

        public string InventoryBatchFile
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "InventoryBatchFile");
            }
        }

        public string DeletedRecordReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DeletedRecordReport");
            }
        }

        public string BilledRecordReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "BilledRecordReport");
            }
        }

        public string AuditSchedulingReportPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AuditSchedulingReportPath");
            }
        }

        public int AuditSchedulingMinimumYear
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "AuditSchedulingMinimumYear"));
            }
        }
        /// <summary>
        /// Parsed with Convert.ToDecimal, which follows the current culture's number format, so
        /// "2.5" and "2,5" read differently depending on the machine's culture. Blank text throws
        /// FormatException.
        /// </summary>
        public decimal AuditSchedulingPercentageOfAccounts   
        {
            get
            {
                return Convert.ToDecimal(configManager.getProperty("config", "AuditSchedulingPercentageOfAccounts"));
            }
        }
        public string ExtUserOfficeId
        {
            get
            {
                return configManager.getProperty("config", "ExtUserOfficeId");
            }
        }
        public string ExtUserWorkStationId
        {
            get
            {
                return configManager.getProperty("config", "ExtUserWorkStationId");
            }
        }


        public string VehiclesReprintPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclesReprintPdfFilePath");
            }
        }

        /// <summary>
        /// Blank or whitespace gives 0, as with MargeFileSize; otherwise the text must be a valid
        /// int or the read throws.
        /// </summary>
        public int InvalidCustomerNumber
        {
            get
            {
                string strInvalidCustomerNumber = "";
                strInvalidCustomerNumber = configManager.getProperty("config", "InvalidCustomerNumber");
                return strInvalidCustomerNumber.Trim() == "" ? 0 : Convert.ToInt32(strInvalidCustomerNumber);
            }
        }

        public int InactiveAccountDays
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "InactiveAccountDays"));
            }
        }

        public string CoversheetBarcodePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CoversheetBarcodePath");
            }
        }

        public string CSETUrl
        {
            get
            {
                return configManager.getProperty("config", "CSETUrl");
            }
        }

        public string IftaFlag
        {
            get
            {
                return configManager.getProperty("config", "IftaFlag");
            }
        }

        /// <summary>
        /// Another caller-keyed lookup, like SupplementFlag.
        /// </summary>
        public string CvorCheckFlag(string flag)
        {
            return configManager.getProperty("config", flag);
        }

        public string GenerateCoversheet
        {
            get
            {
                return configManager.getProperty("config", "GenerateCoversheet");

            }
        }

        public string VehiclePermitPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VehiclePermitPdfPath");
            }
        }

        public string MV1PdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "MV1PdfPath");
            }
        }

        public string MV2PdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "MV2PdfPath");
            }
        }

        public string VELLENOUserId
        {
            get
            {
                return configManager.getProperty("config", "VELLENOUserId");

            }
        }

        public string PCLookUp
        {
            get
            {
                return configManager.getProperty("config", "PCLookUp");

            }
        }

        public string FaxToFax
        {
            get
            {
                return configManager.getProperty("config", "FaxToFax");

            }
        }
        public string OnlyValidGratisCustomerId
        {
            get
            {
                return configManager.getProperty("config", "OnlyValidGratisCustomerId");

            }
        }

        public string WebSupEffDtEnable
        {
            get
            {
                return configManager.getProperty("config", "WebSupEffDtEnable");

            }
        }

        public string EmailForFax
        {
            get
            {
                return configManager.getProperty("config", "EmailForFax");

            }
        }

        public string EmailSubjectForFax
        {
            get
            {
                return configManager.getProperty("config", "EmailSubjectForFax");

            }
        }
        public string EmailBodyForFax
        {
            get
            {
                return configManager.getProperty("config", "EmailBodyForFax");

            }
        }

        public string FaxSenderEmailId
        {
            get
            {
                return configManager.getProperty("config", "FaxSenderEmailId");

            }
        }

        public string FaxSenderPassword
        {
            get
            {
                return configManager.getProperty("config", "FaxSenderPassword");

            }
        }
        public string FaxSenderDisplayName
        {
            get
            {
                return configManager.getProperty("config", "FaxSenderDisplayName");

            }
        }
        public string SkipDocumentRequirment
        {
            get
            {
                return configManager.getProperty("config", "SkipDocumentRequirment");

            }
        }

        public string A361ExcelFiles
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "A361ExcelFiles");
            }
        }

        /// <summary>
        /// The fee-distribution main folder is rooted. The Excel, PDF and CSV values after it are
        /// returned raw, so those three are full paths only if configured that way.
        /// </summary>
        public string CMVFeeDistMainFolder
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CMVFeeDistMainFolder");
            }
        }

        public string CMVFeeDistExcelFiles
        {
            get
            {
                return configManager.getProperty("outPutFiles", "CMVFeeDistExcelFiles");
            }
        }

        public string CMVFeeDistPDFFiles
        {
            get
            {
                return configManager.getProperty("outPutFiles", "CMVFeeDistPDFFiles");
            }
        }

        /// <summary>
        /// Rooted, unlike the CMVFeeDist Excel, PDF and CSV values around it.
        /// </summary>
        public string CountyFeeDistPDFFiles
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CountyFeeDistPDFFiles");
                
            }
        }

        public string CMVFeeDistCSVFiles
        {
            get
            {
                return configManager.getProperty("outPutFiles", "CMVFeeDistCSVFiles");
            }
        }

        public string MV185ExcelFiles
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "MV185ExcelFiles");
            }
        }
        
        public string CountyUseTaxReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "CountyUseTaxReport");
            }
        }
        public string DHBTFReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DHBTFReport");
            }
        }

        public string TestingFlag
        {
            get
            {
                return configManager.getProperty("config", "TestingFlag");
            }
        }

        public string AdHocTempFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "AdHocTempFilePath");
            }
        }

        public int DayForNextMonthEffDate
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", "DayForNextMonthEffDate"));
            }
        }

        public string PaymentDetailWithDenialpdf
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PaymentDetailWithDenial");
            }
        }
        public string BankDepositControlPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "BankDepositControlPath");
            }
        }
        /// <summary>
        /// Read from outPutFiles and rooted under CurrentDirectory like a file path.
        /// </summary>
        public string ServiceProviderReminderKey
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "ServiceProviderReminderKey");
            }
        }
        /// <summary>
        /// Role lists and role names come back as raw strings; any splitting is done by callers.
        /// </summary>
        public string SuperRoles
        {
            get
            {
                return configManager.getProperty("config", "SuperRoles");
            }
        }

        public String RoleLBP
        {
            get
            {
                return configManager.getProperty("config", "RoleLBP");
            }
        }

        public string ExternalLocation
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.ExternalLocation);
            }
        }

        public string LedgerDailyPermit
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "LedgerDailyPermit");
            }
        }

        /// <summary>
        /// Environment names and messages are returned raw from config.
        /// </summary>
        public string EnvironmentVariable
        {
            get
            {
                return configManager.getProperty("config", "EnvironmentVariable");
            }
        }

        public string DeploymentEnvironmentVariable
        {
            get
            {
                return configManager.getProperty("config", "DeploymentEnvironmentVariable");
            }
        }

        public string EnvironmentVariableForUserCredentials
        {
            get
            {
                return configManager.getProperty("config", "EnvironmentVariableForUserCredentials");
            }
        }

        public string DeploymentEnvironmentMessage
        {
            get
            {
                return configManager.getProperty("config", "DeploymentEnvironmentMessage");
            }
        }

        public string EmailDomainForDeploymentEnv
        {
            get
            {
                return configManager.getProperty("config", "EmailDomainForDeploymentEnv");
            }
        }

        public string SSCNbr
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.SSCNbr);
            }
        }
        public string SSCNbrRegex
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.SSCNbrRegex);
            }
        }

        public string EmissionNbrRegex
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.EmissionNbrRegex);
            }
        }
        public string PMINbrRegex
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.PMINbrRegex);
            }
        }

        /// <summary>
        /// Returned as plain config text under a ConfigPropertiesKeys key.
        /// </summary>
        public string PasswordEncryptionPhase
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.PasswordEncryptionPhase);
            }
        }

        public string CancelRefund
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.CancelRefund);
            }
        }



        public string ViewLetterPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.ViewLetterPdfPath);
            }
        }

        public string ValidateAccountInfoFromLCS
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.ValidateAccountInfoFromLCS);
            }
        }

        public string PaymentReceiptOOPdfPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "PaymentReceiptOOPdfPath");
            }
        }

        /// <summary>
        /// These read-file locations come back raw, without the CurrentDirectory prefix used by
        /// most outPutFiles paths.
        /// </summary>
        public string AuditSelectionReadFiles
        {
            get
            {
                return configManager.getProperty("outPutFiles", ConfigPropertiesKeys.AuditSelectionReadFiles);
            }
        }

        public string PrePassReadFiles
        {
            get
            {
                return configManager.getProperty("outPutFiles", "PrePassReadFiles");
            }
        }

        public string AuditProcessReadFile
        {
            get
            {
                return configManager.getProperty("outPutFiles", ConfigPropertiesKeys.AuditProcessReadFile);
            }
        }

        /// <summary>
        /// Template locations start from utilSettings.TemplateParentFolder instead of
        /// CurrentDirectory. They are joined by plain concatenation, so the same separator rule
        /// applies.
        /// </summary>
        public string PdfCorrespondencepath
        {
            get
            {
                return utilSettings.TemplateParentFolder + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.PdfCorrespondencepath);
            }
        }
        public string LetterTemplatePath
        {
            get
            {
                return utilSettings.TemplateParentFolder + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.LetterTemplatePath);
            }
        }

        public string ReportTemplateFiles
        {
            get
            {
                return utilSettings.TemplateParentFolder + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.ReportTemplateFiles);
            }
        }
        /// <summary>
        /// Reads the BLOCK_SIZE key and returns it as a string.
        /// </summary>
        public string DenialBlockSize
        {
            get
            {
                return configManager.getProperty("config", "BLOCK_SIZE");
            }
        }

        public string IRBUser  
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.IRBUser);
            }
        }

        public string IRBPassword  
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.IRBPassword);
            }
        }

        public string DefaultVehCl
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DefaultVehCl);
            }
        }

        public string DefaultVehPNum
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DefaultVehPNum);
            }
        }

        public string DefaultCabCardNbr
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DefaultCabCardNbr);
            }
        }

        public string FacilNum
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.FacilNum);
            }
        }

        public string DefaultOutOfStateCounty
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DefaultOutOfStateCounty);
            }
        }

        public string DefaultOutOfCountryZip
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DefaultOutOfCountryZip);
            }
        }

        public string TearCorrespondeceFile
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "TearCorrespondeceFile");
            }
        }

        /// <summary>
        /// Reads the SuspensionBatchLogPath key.
        /// </summary>
        public string TearSuspensionBatchLogPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SuspensionBatchLogPath");
            }
        }

        public string SavedReportFolder
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "SavedReportFolder");
            }
        }

        public string BackUpFolderPath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "BackUpFolderPath");
            }
        }

        /// <summary>
        /// Age limits are returned as strings, unlike the day counts below, which are converted to
        /// int.
        /// </summary>
        public string MinimumAgeYearsForIRP 
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.MinimumAgeYearsForIRP);
            }
        }

        public string MaximumAgeYearsForIRP 
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.MaximumAgeYearsForIRP);
            }
        }

        public string BaseJurFeeGLCode
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.BaseJurFeeGLCode);
            }
        }

        public string ForeginJurFeeGLCode
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.ForeginJurFeeGLCode);
            }
        }

        /// <summary>
        /// This and the day counts after it use Convert.ToInt32 directly, so they follow the
        /// RenewalDayRange rule: blank text throws rather than giving 0.
        /// </summary>
        public int SuppEffeOverrDays
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.SuppEffeOverrDays));
            }
        }

        public int addVehicleDayRange
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.addVehicleDayRange));
            }
        }
        public int SuppEffeAllowDaysPast
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.SuppEffeAllowDaysPast));
            }
        }

        public int DifferenceOfDays
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.DifferenceOfDays));
            }
        }

        public string VINAChecking
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "VINAChecking");
            }
        }
        public string VolpeEmailSubject
        {
            get
            {
                return configManager.getProperty("config", "VolpeEmailSubject");
            }
        }

        public string VolpeEmailBody
        {
            get
            {
                return configManager.getProperty("config", "VolpeEmailBody");
            }
        }

        public string VolpeEmailAddress
        {
            get
            {
                return configManager.getProperty("config", "VolpeEmailAddress");
            }
        }

        public string DenialSuspensionReport
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", "DenialSuspensionReport");
            }
        }

        public string CheckForXss
        {
            get
            {
                return configManager.getProperty("config", "CheckForXss");
            }
        }

        public string CreateUserOnAccountCreation
        {
            get
            {
                return configManager.getProperty("config", "CreateUserOnAccountCreation");
            }
        }

        public string CMVFeeDistMatrixManualCounty
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.CMVFeeDistMatrixManualCounty);
            }
        }

        public int NoOfRowsToDisplayInTransactionInq
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.NoOfRowsToDisplayInTransactionInq));
            }
        }

        public int YearsForVehicleSafetyReport
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.YearsForVehicleSafetyReport));
            }
        }
        public int LatePaymentPenaltyDays
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.LatePaymentPenaltyDays));
            }
        }
        public int AAVTLatePaymentPenaltyDays
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.AAVTLatePaymentPenaltyDays));
            }
        }

        public string IsDisplayDocumentScanLink
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.IsDisplayDocumentScanLink);
            }
        }

        public string FltExpMonLogic
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.FltExpMonLogic);
            }
        }

        public string FltExpMinMaxMonth
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.FltExpMinMaxMonth);
            }
        }

        public string FltExpMinMaxMonthAfterReinstatementRenewal
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.FltExpMinMaxMonthAfterReinstatementRenewal);
            }
        }

        public string WaterMarkTxt
        {
            get
            {
                return configManager.getProperty("config", "WaterMarkTxt");
            }
        }
        public string RegPerc
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.RegPerc);
            }
        }
        public string AdminEmailIds
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.AdminEmailIds);
            }
        }

        public string FRPYearMonth
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.FRPYearMonth);
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when StringUtil.isDateInFormat rejects the config text;
        /// otherwise StringUtil.ConvertToDateTime supplies the date. A caller can spot an unset or
        /// rejected value by comparing with MinValue.
        /// </summary>
        public DateTime SpecialFeeEffDate
        {
            get
            {
                DateTime specialFeeEffDate = DateTime.MinValue;
                string effDate = configManager.getProperty("config", ConfigPropertiesKeys.SpecialFeeEffDate);

                if (StringUtil.isDateInFormat(effDate))
                {
                    specialFeeEffDate = StringUtil.ConvertToDateTime(effDate);
                }
                return specialFeeEffDate;
            }
        }

        public string OnlyNonClearingHouseJurisdiction
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.OnlyNonClearingHouseJurisdiction);
            }
        }

        public string IndPercentage
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.IndPercentage);
            }
        }

        
         public string SendEmailNotificationForRenewalNotice
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.SendEmailNotificationForRenewalNotice);
            }
        }
        
         public string IsDirectCviewDatabaseAccess
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.IsDirectCviewDatabaseAccess);
            }
        }

        public string PayReceiptTransType
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.PayReceiptTransType);
            }
        }



         
         /// <summary>
         /// Same blank-means-zero rule as MargeFileSize.
         /// </summary>
         public int AuditedtWithinYear
         {
             get
             {
                 int auditedtWithinYear = 0;
                 string strYear = configManager.getProperty("config", ConfigPropertiesKeys.AuditedtWithinYear);
                 if (strYear.Trim() != "")
                 {
                     auditedtWithinYear = Convert.ToInt32(strYear);
                 }
                 return auditedtWithinYear;
             }
         }


        public string SupportEmailID
        {
            get
            {
                return configManager.getProperty("config", "SupportEmailID");
            }
        }
        public string ScreenCapturePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.ScreenCapturePath);
            }
        }

        public string CustomerToExtUserCnt
        {
            get
            {
                return configManager.getProperty("config", "CustomerToExtUserCnt");
            }
        }

        /// <summary>
        /// Converted with StringUtil.ConvertToDecimal, not Convert.ToDecimal. Its handling of blank
        /// or bad text therefore follows that helper rather than the culture rule noted for
        /// AuditSchedulingPercentageOfAccounts.
        /// </summary>
        public decimal MinimumAmountForConsumption
        {
            get
            {
                return StringUtil.ConvertToDecimal(configManager.getProperty("config", ConfigPropertiesKeys.MinimumAmountForConsumption));
            }
        }

        public string HandLogTempFilePath
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.HandLogTempFilePath);
            }
        }

        public string RenewalNoticeFilePathToAppend
        {
            get
            {
                return CurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.RenewalNoticeFilePathToAppend);
            }
        }
        /// <summary>
        /// Builds a new ConfigManager on each read and returns its halfpayment dictionary, so this
        /// value does not pass through the configManager given to the constructor.
        /// </summary>
        public Dictionary<string, string> HalfPayment
        {
            get
            {
                var configMgr = new ConfigManager();
                const string app = "halfpayment";
                return configMgr.getDictionary(app);
            }
        }
        public int LicenseRenewalDayRange
        {
            get
            {
                return Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.LicenseRenewalDayRange));
            }
        }
        
        public string TransmittalBatFilePath
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.TransmittalBatFilePath);
            }
        }

        /// <summary>
        /// Fills in the caller's dictionary from the scope element of the English message file,
        /// using the same XML layout as getdictionaryforCache but different rules. Only keys
        /// already present are updated; file entries with no matching key are ignored, and for a
        /// repeated key the last entry's text wins. Any third attribute, whatever its name, becomes
        /// a "[type] " prefix. When ShowErrorCode is on, the key and ": " go in front: key "E1",
        /// text "Bad" and type "Error" give "E1: [Error] Bad".
        /// </summary>
        public void setDictionary(Dictionary<string, string> dictionary, string scope)
        {
            XmlDocument xdoc = new XmlDocument();
            // Always reads the English base file; the jurisdiction overlay and French file used by
            // CacheErrormessage are not read here.
            xdoc.Load(appSettings.ErrorMessagesFilePath);
            XmlNodeList xnl = xdoc.FirstChild.NextSibling.SelectNodes(scope);
            // Read once before the loop, so a single call applies one setting to every entry.
            bool showErrorCode = ShowErrorCode;
            if (xnl.Count > 0)
            {
                XmlNodeList xnl1 = xnl[0].SelectNodes("add");
                for (int ctr = 0; ctr < xnl1.Count; ctr++)
                {
                    string key = xnl1[ctr].Attributes[0].InnerText;
                    string value = xnl1[ctr].Attributes[1].InnerText;
                    string messageType = null;
                    if (xnl1[ctr].Attributes.Count > 2)
                    {
                        messageType = xnl1[ctr].Attributes[2].InnerText;
                        value = "[" + messageType + "] " + value;
                    }
                    if (dictionary.ContainsKey(key))
                    {
                        dictionary[key] = ((showErrorCode) ? key + ": " : "") + value;
                    }

                }
            }
        }



        /// <summary>
        /// Read through a ConfigPropertiesKeys constant and returned raw.
        /// </summary>
        public string DeploymentUrl
        {
            get
            {
                return configManager.getProperty("config", ConfigPropertiesKeys.DeploymentUrl); ;
            }
        }
    }
}
