/*
 * Exposes the settings used by the OO code as read-only properties. Each property looks its value
 * up through the injected ConfigManager on every read, so nothing is cached and a changed
 * configuration shows on the next access. Most values come back as raw strings. Others become ints
 * through StringUtil.ConvertToInt, become flags by comparing with "Y", or become role lists by
 * splitting on commas. File paths are built by plain concatenation onto CurrentDirectory or
 * TemplateParentFolder from the second injected settings object, and ExternalApplicationUrl joins
 * two lookups into one address.
 */
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Utility.Core.Util
{
    public class UtilSettings_OO : IUtilSettings_OO
    {
        /// <summary>
        /// Source of every configured value here. Lookups go through getProperty, getODOWProperty
        /// or getENTProperty, and each call takes a section name followed by a key.
        /// </summary>
        private readonly ConfigManager configManager;
        /// <summary>
        /// Used only for CurrentDirectory and TemplateParentFolder, the roots that the path
        /// properties are appended to.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Neither argument is checked for null, so a missing one shows up as a
        /// NullReferenceException on the first property read that uses it.
        /// </summary>
        public UtilSettings_OO(ConfigManager configManager, IUtilSettings utilSettings)
        {
            this.configManager = configManager;
            this.utilSettings = utilSettings;
        }
        public string OOAddressValidaterF { get { return configManager.getProperty("config", ConfigPropertiesKeys.OOAddressValidaterF); } }
        /// <summary>
        /// The text goes through StringUtil.ConvertToInt, as do all the int-typed settings below,
        /// so how missing or non-numeric text is handled is decided by that helper.
        /// </summary>
        public int MaxServiceProvider { get { return StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.MaxServiceProvider)); } }
        public int MaxContactCount { get { return StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.MaxContactCount)); } }

        public string RenewalNoticeBatchProcess
        {
            // No separator is inserted between CurrentDirectory and the configured part, so one of
            // them must supply it. The same applies to every CurrentDirectory-based path in this
            // class.
            get { return utilSettings.CurrentDirectory + configManager.getProperty("outPutFiles", "RenewalNoticeBatchProcess"); }
        }

        public string RestrictionNotificationReportPath
        {
            get { return utilSettings.CurrentDirectory + configManager.getProperty("outPutFiles", "RestrictionNotificationReportPath"); }
        }

        public string UpcomingRestrictionExpirationReportPath
        {
            get { return utilSettings.CurrentDirectory + configManager.getProperty("outPutFiles", "UpcomingRestrictionExpirationReportPath"); }
        }

        /// <summary>
        /// This is a case-sensitive == comparison, so only an exact "Y" turns the flag on. Values
        /// such as "y" or " Y" read as false, and so does a null lookup.
        /// </summary>
        public bool IsHandlogForBridgeAnalysisAvailable { get { return configManager.getProperty("config", "IsHandlogForBridgeAnalysisAvailable") == "Y"; } }

        /// <summary>
        /// A new list is built on every read, so a caller that changes the list affects no other
        /// caller.
        /// </summary>
        public List<string> BridgeAnalysisRoles
        {
            get
            {
                var roles = new List<string>();
                var roleNames = configManager.getProperty("config", "BridgeAnalysisRoles");
                // A value that isNotBlank rejects leaves the list empty, so callers get an empty
                // list rather than null.
                if (roleNames.isNotBlank())
                {
                    // RemoveEmptyEntries drops only the empty pieces between adjacent commas,
                    // before any trimming. For example, "A, B,,C" splits into "A", " B" and "C".
                    roles = roleNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Each piece is then passed through StringUtil.trim. A piece made only of
                    // spaces survives the split, and whether it ends up as an empty entry depends
                    // on that helper.
                    roles = roles.Select(x => StringUtil.trim(x)).ToList();
                }
                return roles;
            }
        }

        /// <summary>
        /// Built the same way as BridgeAnalysisRoles, from the BridgeAnalysisSuperRoles key, and
        /// likewise returns a fresh, possibly empty list.
        /// </summary>
        public List<string> BridgeAnalysisSuperRoles
        {
            get
            {
                var roles = new List<string>();
                var roleNames = configManager.getProperty("config", "BridgeAnalysisSuperRoles");
                if (roleNames.isNotBlank())
                {
                    roles = roleNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    roles = roles.Select(x => StringUtil.trim(x)).ToList();
                }
                return roles;
            }
        }

        /// <summary>
        /// The key read is "StaleDateForOO" with a capital F, and it is the key text, not the
        /// property name, that the configuration must match.
        /// </summary>
        public string StaleDateforOO { get { return configManager.getProperty("config", "StaleDateForOO"); } }

        public string ExpirePermitDays
        {
            get
            {
                return configManager.getProperty("config", "ExpirePermitDays");
            }
        }

        public string NotificationForAnnualPermitMonths
        {
            get
            {
                return configManager.getProperty("config", "NotificationForAnnualPermitMonths");
            }
        }

        public string InsExpirationDays
        {
            get
            {
                return configManager.getProperty("config", "InsExpirationDays");
            }
        }

        /// <summary>
        /// Unlike the other output paths, this one is returned exactly as configured, with no
        /// CurrentDirectory prefix.
        /// </summary>
        public string OutPutFiles { get { return configManager.getProperty("outPutFiles", "output.path"); } }
        /// <summary>
        /// The HTA and single-vehicle dimension settings are returned as unparsed strings, so any
        /// numeric conversion is up to the caller.
        /// </summary>
        public string HTA_WIDTH { get { return configManager.getProperty("config", "HTA_WIDTH"); } }
        public string HTA_HEIGHT { get { return configManager.getProperty("config", "HTA_HEIGHT"); } }
        public string HTA_LENGTH { get { return configManager.getProperty("config", "HTA_LENGTH"); } }
        public string HTA_TRAILER_LENGTH { get { return configManager.getProperty("config", "HTA_TRAILER_LENGTH"); } }
        public string SINGLE_VEHICLE_LENGTH { get { return configManager.getProperty("config", "SINGLE_VEHICLE_LENGTH"); } }
        public string NotRequiredAppStatuses { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "NotRequiredAppStatuses"); } }
        /// <summary>
        /// Returned as text rather than turned into a bool like the flag properties, so callers
        /// must compare the value themselves. IsValidateHandWrittenAccountNo and
        /// IsDisplay32JSection work the same way.
        /// </summary>
        public string IsAllowToSendMailToClientForOO { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.IsAllowToSendMailToClientForOO); } }
        /// <summary>
        /// InternalRoutingMode reads the key "DefaultRoutingMode", so the property name and the
        /// configuration key differ.
        /// </summary>
        public string InternalRoutingMode { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "DefaultRoutingMode"); } }
        public string ExternalRoutingMode { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "ExternalRoutingMode"); } }

        public string HeadOfficeLocation { get { return configManager.getProperty("config", "HeadOfficeLocation"); } }
        /// <summary>
        /// Header3, Add1, Add2, Add3 and VCETelNo all come from the ODOWINVOICESETTING section
        /// through getProperty. Their keys come from ConfigPropertiesKeys.OO.
        /// </summary>
        public string Header3 { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWINVOICESETTING, ConfigPropertiesKeys.OO.CELTIC_HEADER3); } }
        public string Add1 { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWINVOICESETTING, ConfigPropertiesKeys.OO.DIRECTOR_OF_MOTOR); } }
        public string Add2 { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWINVOICESETTING, ConfigPropertiesKeys.OO.POBOX_KEY); } }
        public string Add3 { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWINVOICESETTING, ConfigPropertiesKeys.OO.DES_IA_KEY); } }
        public string VCETelNo { get { return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWINVOICESETTING, ConfigPropertiesKeys.OO.VCETelNo); } }
        public string ReportSubHeader { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.ReportSubHeader); } }
        public string ReportSubHeader_FR { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.ReportSubHeader_FR); } }
        /// <summary>
        /// Like the other CurrentDirectory paths, but the relative part is read with
        /// getODOWProperty from the OutPutFiles section named in ConfigPropertiesKeys.OO.
        /// </summary>
        public string RenewalNoticePdfPath { get { return utilSettings.CurrentDirectory + configManager.getODOWProperty(ConfigPropertiesKeys.OO.OutPutFiles, ConfigPropertiesKeys.OO.RenewalNoticePdfPath); } }
        /// <summary>
        /// The three address lines are read with getODOWProperty from the literal "invoicesetting"
        /// section, not from ODOWINVOICESETTING.
        /// </summary>
        public string CelticAddLine1 { get { return configManager.getODOWProperty("invoicesetting", "CelticAddLine1"); } }
        public string CelticAddLine2 { get { return configManager.getODOWProperty("invoicesetting", "CelticAddLine2"); } }
        public string CelticAddLine3 { get { return configManager.getODOWProperty("invoicesetting", "CelticAddLine3"); } }
        /// <summary>
        /// Reads no configuration key and simply appends a fixed folder name ending in a forward
        /// slash to TemplateParentFolder.
        /// </summary>
        public string AttachmentFiles { get { return utilSettings.TemplateParentFolder + "AttachmentFiles/"; } }
        public string OOConvertUserId { get { return configManager.getProperty("config", "OOConvertUserId"); } }

        public string ReportSubMostHeader
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "ReportSubMostHeader");
            }
        }
        public string ExternalApplicationUrl
        {
            get
            {
                // Both parts come from getENTProperty, the only use of that accessor in this
                // class.
                string externalServerUrl = configManager.getENTProperty("config", "ExternalApplicationUrl");
                string applicationUrl = configManager.getENTProperty("config", "ApplicationUrl");
                string clientAppUrl = string.Empty;
                // The IsNullOrEmpty check comes first because Substring(0, 1) would throw on an
                // empty string. A value starting with a colon, such as a port, is attached
                // straight to the server: "srv" plus ":8080/app" gives "srv:8080/app".
                if (!string.IsNullOrEmpty(applicationUrl) && applicationUrl.Substring(0, 1).Equals(":"))
                {
                    clientAppUrl = externalServerUrl + applicationUrl;
                }
                else
                {
                    // Any other value, including a null or empty one, is joined with a slash:
                    // "srv" plus "app" gives "srv/app", and an empty ApplicationUrl gives "srv/".
                    // A null ExternalApplicationUrl concatenates as empty text.
                    clientAppUrl = externalServerUrl + "/" + applicationUrl;
                }
                return clientAppUrl;
            }
        }
        public string OOBatchWorkstationId
        {
            get
            {
                // The key comes from Constants.BatchWorkstationIdStr, while the office id beside
                // it takes its key from ConfigPropertiesKeys.
                return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, Constants.BatchWorkstationIdStr.BatchWorkstationId);
            }
        }
        public string OOBatchOffceId
        {
            get
            {
                return configManager.getProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.BatchOffceId);
            }
        }
        public string ExcludeServiceLocations
        {
            get
            {
                return configManager.getProperty("config", "ExcludeServiceLocations");
            }
        }


        public string TelNoHelp
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.CONFIG, ConfigPropertiesKeys.OO.TelNoHelp);
            }
        }
        /// <summary>
        /// Prefixed with CurrentDirectory, with the relative part read by getProperty from the OO
        /// OutPutFiles section.
        /// </summary>
        public string MergeFilePath { get { return utilSettings.CurrentDirectory + configManager.getProperty(ConfigPropertiesKeys.OO.OutPutFiles, ConfigPropertiesKeys.OO.MergeFilePath); } }
        public string RestrictionAdminMailId
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.CONFIG, ConfigPropertiesKeys.OO.RestrictionAdminMailId);
            }
        }
        public string PermitSuperRole { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.PermitSuperRole); } }
        public string IsValidateHandWrittenAccountNo { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "IsValidateHandWrittenAccountNo"); } }
        public string ServiceProviderRole { get { return configManager.getODOWProperty("config", ConfigPropertiesKeys.ServiceProviderRole); } }
        public string EnforcementUserRoles { get { return configManager.getProperty("config", ConfigPropertiesKeys.EnforcementUserRoles); } }
        public string EnforcementUserLoadCodes { get { return configManager.getProperty("config", ConfigPropertiesKeys.EnforcementUserLoadCodes); } }
        public string MailUserIdForOO { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.MailUserIdForOO); } }
        public string MailPasswordForOO { get { return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.MailPasswordForOO); } }
        /// <summary>
        /// Read from the plain "config" section through getODOWProperty, then converted by
        /// StringUtil.ConvertToInt.
        /// </summary>
        public int BridgeAnalysisCheckingOffset
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty("config", ConfigPropertiesKeys.OO.BridgeAnalysisCheckingOffset));
            }
        }
        /// <summary>
        /// Another CurrentDirectory-based path, so the same separator rule applies.
        /// </summary>
        public string CViewValidationReport { get { return utilSettings.CurrentDirectory + configManager.getODOWProperty(ConfigPropertiesKeys.OO.OutPutFiles, ConfigPropertiesKeys.OO.CViewValidationReport); } }
        /// <summary>
        /// Ends in a backslash so that a file name can be appended directly, as getXMLValidationXml
        /// does.
        /// </summary>
        public string XMLFilesFolderForOO { get { return utilSettings.TemplateParentFolder + "XMLFilesForOO\\"; } }

        public XElement? getCacheXMLFile
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Picks the CAN or US validation file according to Constants.IsCanadianJurisdiction and
        /// loads it from disk on every call. XElement.Load throws if the file is missing or is not
        /// well-formed XML.
        /// </summary>
        private XElement getXMLValidationXml()
        {
            var XMLValidationXmlPath = XMLFilesFolderForOO + (Constants.IsCanadianJurisdiction ? "XMLValidation-CAN.xml" : "XMLValidation-US.xml").ToString();
            XElement xmlValidationXml = XElement.Load(XMLValidationXmlPath);
            return xmlValidationXml;
        }
        public string CCMailIdForOO
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, ConfigPropertiesKeys.OO.CCMailIdForOO);
            }
        }
        public string IsDisplay32JSection { get { return configManager.getProperty("config", ConfigPropertiesKeys.OO.IsDisplay32JSection); } }
        public string MHWidth { get { return configManager.getProperty("config", ConfigPropertiesKeys.OO.MHWidth); } }
        public string MHHeight { get { return configManager.getProperty("config", ConfigPropertiesKeys.OO.MHHeight); } 
        }
        public string MHLength { get { return configManager.getProperty("config", ConfigPropertiesKeys.OO.MHLength); } }
        public bool IsEsriApiAvailable
        {
            get 
            {
                // Uses StringUtil.equalsIgnoreCase rather than ==, unlike
                // IsHandlogForBridgeAnalysisAvailable, so which spellings of "Y" count is decided
                // by that helper. A missing key is passed to the helper unchanged.
                bool isAvailable = (StringUtil.equalsIgnoreCase(configManager.getProperty("config", "IsEsriApiAvailable"), "Y"));
                return isAvailable;
            }
        }
        public string GoogleApiKey
        {
            get
            {
                return configManager.getProperty("config", "GoogleApiKey");
            }
        }
        /// <summary>
        /// The GIS and map API settings below are returned as configured. Joining them into request
        /// addresses is left to callers.
        /// </summary>
        public string GisServer
        {
            get
            {
                return configManager.getProperty("config", "GisServer");
            }
        }
        public string GisServerEnvironment
        {
            get
            {               
                return configManager.getProperty("config", "GisServerEnvironment");
            }
        }

        public string GisServiceServer
        {
            get
            {
                return configManager.getProperty("config", "GisServiceServer");
            }
        }
        public string EsriApi
        {
            get
            {
                return configManager.getProperty("config", "EsriApi");
            }
        }
        public string EsriApiLibrary
        {
            get
            {
                return configManager.getProperty("config", "EsriApiLibrary");
            }
        }
        public string RouteOptionsRole
        {
            get
            {
                return configManager.getProperty("config", "RouteOptionsRole");
            }
        }
        public string RestrictionNotificationDays
        {
            get
            {
                // Returned as a string even though it is named as a count of days, so callers
                // parse it themselves.
                return configManager.getProperty("config", ConfigPropertiesKeys.OO.RestrictionNotificationDays); ;
            }
        }
        public string InfoWindowColumns { get { return configManager.getProperty("config", ConfigPropertiesKeys.OO.InfoWindowColumns); } }

        /// <summary>
        /// The GP server URLs, SDE file paths, 511 settings and restriction-history names below all
        /// come from ODOWCONFIG through getODOWProperty and are returned unchanged.
        /// </summary>
        public string RestrictionNotificationGPServerURL
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "RestrictionNotificationGPServerURL");
            }
        }

        public string RouteUsagesGPServerURL
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "RouteUsagesGPServerURL");
            }
        }

        public string RouteUsagesSDEFilePath
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "RouteUsagesSDEFilePath");
            }
        }


        public string RouteUsagesReadOnlySDEFilePath
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "RouteUsagesReadOnlySDEFilePath");
            }
        }

        public string Restriction511UpdateGPServerURL
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "Restriction511UpdateGPServerURL");
            }
        }

        public string Restriction511FilePath
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "Restriction511FilePath");
            }
        }


        public string PointRestrictionHistory
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "PointRestrictionHistory");
            }
        }

        public string PolyRestrictionHistory
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "PolyRestrictionHistory");
            }
        }

        public string LineRestrictionHistory
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "LineRestrictionHistory");
            }
        }
        /// <summary>
        /// Converted by StringUtil.ConvertToInt, like the other int settings read from ODOWCONFIG.
        /// </summary>
        public int NoToCalculateGroup
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "NoToCalculateGroup"));
            }
        }
        /// <summary>
        /// A case-insensitive "Y" flag like IsEsriApiAvailable, but read through getODOWProperty
        /// from ODOWCONFIG instead of getProperty from "config".
        /// </summary>
        public bool IsFindAlternateRoute
        {
            get
            {
                return StringUtil.equalsIgnoreCase(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "IsFindAlternateRoute"), "Y");
            }
        }
        public int QueueReviewDays { get { return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "QueueReviewDays")); } }
        public int AllowedDaysToInvoice { get { return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "AllowedDaysToInvoice")); } }
        /// <summary>
        /// The keys are upper case with underscores, such as SKIP_ROUTE_WIDTH, while the properties
        /// are mixed case. The configuration must contain the key strings exactly as written here.
        /// </summary>
        public int SkipRouteWidth
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "SKIP_ROUTE_WIDTH"));
            }
        }
        public int SkipRouteHeight
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "SKIP_ROUTE_HEIGHT"));
            }
        }
        public int SkipRouteWeight
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "SKIP_ROUTE_WEIGHT"));
            }
        }

        public string RestrictionNotificationReturnUrl
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "RestrictionNotificationReturnUrl");
            }
        }
        /// <summary>
        /// Reads the key "KINGPIN_OVERLENGTH", whose spelling differs from the property name.
        /// Callers use the property name as it stands, and the configuration uses the key.
        /// </summary>
        public int kingpingOverlength
        {
            get
            {
                return StringUtil.ConvertToInt(configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "KINGPIN_OVERLENGTH"));
            }
        }

        /// <summary>
        /// Returned as raw text with no flag or number conversion, as is StoredCreditOO below.
        /// </summary>
        public string PrepaidOO
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "PrepaidOO");
            }
        }

        public string StoredCreditOO
        {
            get
            {
                return configManager.getODOWProperty(ConfigPropertiesKeys.OO.ODOWCONFIG, "StoredCreditOO");
            }
        }
    }
}
