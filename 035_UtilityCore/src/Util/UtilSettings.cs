/*
 * Exposes the application's settings as typed properties over IConfigManager, and builds localized
 * application messages from XML files held in ICacheManager. Most properties re-read their key on
 * every access; BaseJuris, BaseJurisRouting, ConfigSignature, IsDemo, UserPreferences and StartUrl
 * keep values in instance fields. Message lookups run from ApplicationMessages, ErrorMessages and
 * GetMultiLanguageErrorMessages to CacheApplicationMessage. On a cache miss,
 * CacheApplicationMessage scans the message folders, parses files with getdictionaryforCacheAppMsg
 * and overlays jurisdiction files with mergeApplicationMessage. URL properties join StartUrl,
 * built from the current request and ReplaceToProxyURl, with configured application path segments.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace Utility.Core.Util
{
	public partial class UtilSettings : IUtilSettings
	{
		private readonly IConfiguration configuration;
		/// <summary>
		/// Source of nearly every value here. getProperty is called with a section then a key; this
		/// class reads the "config" and "outPutFiles" sections through getProperty, the "invoice"
		/// section through getIftaProperty, and a few "config" keys through getODOWProperty.
		/// </summary>
		private readonly IConfigManager configManager;
		/// <summary>
		/// Holds the parsed message dictionaries under the keys built in CacheApplicationMessage
		/// and CacheLcsErrormessage. The XML files are parsed only when the key is absent, so edits
		/// to a message file are not seen while its entry stays cached.
		/// </summary>
		private readonly ICacheManager cacheManager;
		/// <summary>
		/// Supplies the file paths of the message XML files. CacheApplicationMessage uses only the
		/// directory part of ErrorMessagesFilePath and ErrorMessagesFilePathForJur and scans every
		/// file in those folders.
		/// </summary>
		private readonly IAppSettings appSettings;
		/// <summary>
		/// Gives access to the current request for StartUrl and AppUrl, and to the web session
		/// whose language preference decides which message set is used. HttpContext is null outside
		/// a request, and every user of this field checks for that first.
		/// </summary>
		private readonly IHttpContextAccessor httpContextAccessor;

		/// <summary>
		/// Used only by mergeApplicationMessage, which logs at fatal level just before it throws,
		/// so a broken message overlay shows in the log as well as in the exception.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(UtilSettings));

		/// <summary>
		/// Lazy cache for BaseJuris. A blank value means "not loaded yet", so a blank configured
		/// value is read again on every access.
		/// </summary>
		protected String baseJuris = "";
		/// <summary>
		/// Lazy cache for BaseJurisRouting, with the same blank-means-unloaded rule as baseJuris.
		/// </summary>
		protected String baseJurisRouting = string.Empty;
		/// <summary>
		/// Lazy cache for ConfigSignature, filled from the second "##" part of the BaseJuris key.
		/// </summary>
		protected String configSignature = "";
		/// <summary>
		/// Nullable so that null can mean "not read yet". After the first read of IsDemo it holds
		/// true or false for the life of the instance, and later configuration changes are not
		/// seen.
		/// </summary>
		protected Boolean? isDemo = null;
		/// <summary>
		/// Filled by the UserPreferences getter on the first call that finds it empty. The getter
		/// returns this same dictionary instance, so callers that change it change what later
		/// callers get.
		/// </summary>
		private readonly Dictionary<String, String> userPreferences = new Dictionary<string, string>();
		/// <summary>
		/// Written by StartUrl on every call made inside a request. Calls made without an
		/// HttpContext return the value left by the last request-bound call, or the local-host
		/// default if no such call has happened.
		/// </summary>
		protected string startUrl = "";

		/// <summary>
		/// Stores the injected services. Dashboard is set from the injected
		/// IUtilSettings_Dashboard, while OO and FTAX are left for other code to assign through
		/// their setters.
		/// </summary>
		public UtilSettings(IConfiguration configuration, IConfigManager configManager, ICacheManager cacheManager, IAppSettings appSettings, IHttpContextAccessor httpContextAccessor,
			IUtilSettings_Dashboard utilSettings_Dashboard)
		{
			this.configuration = configuration;
			this.configManager = configManager;
			this.cacheManager = cacheManager;
			this.appSettings = appSettings;
			this.httpContextAccessor = httpContextAccessor;
			this.Dashboard = utilSettings_Dashboard;
		}

		/// <summary>
		/// These three return the raw strings from the "config" section under ConfigPropertiesKeys
		/// names, read again on each access. No parsing or "Y" test is applied, so callers decide
		/// what counts as enabled.
		/// </summary>
		public String IsMCEServiceCallAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsMCEServiceCallAvailable);
		public String MCEIntegrationServiceSecretKey => configManager.getProperty("config", ConfigPropertiesKeys.MCEIntegrationServiceSecretKey);
		public String MCEAuthServiceSecretKey => configManager.getProperty("config", ConfigPropertiesKeys.MCEAuthServiceSecretKey);


		public SessionContext SessionContext
		{
			get
			{
				SessionContext SessionContext = new SessionContext();
				return SessionContext;
			}
			set { }
		}

		/// <summary>
		/// Raw "config" strings read on each access. MaxYear, MinYear and the vehicle-model year
		/// keys stay strings here, so a caller that compares years must convert them itself.
		/// </summary>
		public String IftaFlag => configManager.getProperty("config", "IftaFlag");
		public String IsSystemtotal => configManager.getProperty("config", "IsSystemtotal");
		/// <summary>
		/// Comes from the "outPutFiles" section, not "config". Applogpath further down reads the
		/// same section and key and returns the same text.
		/// </summary>
		public String AppLogFilePath => configManager.getProperty("outPutFiles", ConfigPropertiesKeys.Applogfilepath);
		public String IsSessionUsingDB => configManager.getProperty("config", "IsSessionUsingDB");
		public String IsSessionSharing => configManager.getProperty("config", "IsSessionSharing");
		public String SharedApplicationName => configManager.getProperty("config", "SharedApplicationName");
		public string MaxYear => configManager.getProperty("config", "MaxYear");
		public string MinYear => configManager.getProperty("config", "MinYear");

		public string VehModelMaxYear => configManager.getProperty("config", ConfigPropertiesKeys.VehModelMaxYear);
		public string VehModelMinYear => configManager.getProperty("config", ConfigPropertiesKeys.VehModelMinYear);

		public string VehModelMaxYearForTrailer => configManager.getProperty("config", ConfigPropertiesKeys.VehModelMaxYearForTrailer);
		public string VehModelMinYearForTrailer => configManager.getProperty("config", ConfigPropertiesKeys.VehModelMinYearForTrailer);

		/// <summary>
		/// Raw strings read on each access. Bond amounts and the grace-period and CVIEW day keys
		/// are not parsed here, so a missing key shows up only where the caller converts the value.
		/// </summary>
		public string EntCustMaxCan => configManager.getProperty("config", "EntCustMaxCan");
		public string SwitchDatabase => configManager.getProperty("config", "SwitchDatabase");
		public string DOJLogFile => configManager.getProperty("config", ConfigPropertiesKeys.DOJLogFile);
		public string IftaBondAmount => configManager.getProperty("config", "IftaBondAmount");
		public string IRPBondAmount => configManager.getProperty("config", "IRPBondAmount");
		public string CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY => configManager.getProperty("config", "CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY");
		public string FUTURE_EFF_GRACE_PERIOD => configManager.getProperty("config", "FUTURE_EFF_GRACE_PERIOD");

		public string FuelTaxBondAmount => configManager.getProperty("config", "FuelTaxBondAmount");
		/// <summary>
		/// Takes the text before the first "##" in the BaseJuris key and caches it. Example:
		/// "AB##xyz" splits into ["AB", "xyz"], so BaseJuris is "AB". A value with no "##" is used
		/// whole. A blank value splits into an empty array (RemoveEmptyEntries), so indexing [0]
		/// throws IndexOutOfRangeException.
		/// </summary>
		public string BaseJuris
		{
			get
			{
				if (StringUtil.isBlank(this.baseJuris))
				{
					this.baseJuris = configManager.getProperty("config", "BaseJuris").Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries)[0];
				}
				return this.baseJuris;
			}
		}
		/// <summary>
		/// Read once and cached in baseJurisRouting. Because the cache test is isBlank, an empty
		/// configured value gives no caching and is read again on each call.
		/// </summary>
		public string BaseJurisRouting
		{
			get
			{
				if (StringUtil.isBlank(this.baseJurisRouting))
				{
					this.baseJurisRouting = configManager.getProperty("config", "BaseJurisRouting");
				}
				return this.baseJurisRouting;
			}
		}
		/// <summary>
		/// Reads the same BaseJuris key and keeps the part after "##". Example: "AB##xyz" gives
		/// "xyz". The value needs two non-empty parts: "AB##" or "AB" alone leaves one element, and
		/// indexing [1] throws IndexOutOfRangeException.
		/// </summary>
		public string ConfigSignature
		{
			get
			{
				if (StringUtil.isBlank(this.configSignature))
				{
					configSignature = configManager.getProperty("config", "BaseJuris").Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries)[1];
				}
				return this.configSignature;
			}
		}

		/// <summary>
		/// Only the exact text "Y" gives true; "y", "Yes" or a blank give false. The result is
		/// fixed at first read. The message-loading code below tests Constants.IsDemo, not this
		/// property.
		/// </summary>
		public bool IsDemo
		{
			get
			{
				if (this.isDemo == null)
				{
					this.isDemo = configManager.getProperty("config", "IsDemo") == "Y";
				}
				return this.isDemo.Value;
			}
		}

		/// <summary>
		/// Invoice-section values that are not paths are returned as stored; path values join a
		/// prefix key with a relative key.
		/// </summary>
		public String Director => configManager.getIftaProperty("invoice", "Director");
		/// <summary>
		/// Plain string concatenation with no separator, so the IfFilePathPrefix value has to end
		/// with a separator or the relative part has to start with one. Example: prefix "root\" and
		/// relative "refund\" give "root\refund\"; prefix "root" would give "rootrefund\".
		/// </summary>
		public String BatchProcessClearingHouseTaxRefundTxtFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BatchProcessClearingHouseTaxRefundTxtFilePath");

		/// <summary>
		/// Each property on this line follows the same pattern: the invoice-section
		/// IfFilePathPrefix joined with a relative key, except the plain values VoiceNo, FaxNo,
		/// Authorizor, LicenseHeader and ShippingReportDocPrinter. RenewalNoticeMergedPdfFilePath
		/// uses IfLargeFilePathPrefix in place of IfFilePathPrefix.
		/// </summary>
		public String ClearingHouseSummaryXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ClearingHouseSummaryXmlFilePath"); public String TransmittalTrackBillingReport => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalTrackBillingReportFilePath"); public String TransmittalTrackLeadgerReport => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalTrackLeadgerReport"); public String TaxableMilesReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxableMilesReportXmlFilePath"); public String TaxableMilesReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxableMilesReportPdfFilePath"); public String NotRenewedFleetXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NotRenewedFleetXmlFilePath"); public String VoiceNo => configManager.getIftaProperty("invoice", "VoiceNo"); public String DecalsClearingHouseTxtFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "DecalsClearingHouseTxtFilePath"); public String FaxNo => configManager.getIftaProperty("invoice", "FaxNo"); public String Authorizor => configManager.getIftaProperty("invoice", "Authorizor"); public String LicenseHeader => configManager.getIftaProperty("invoice", "LicenseHeader"); public String MCSTempFiles => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "MCSTempFiles"); public String LicenseXmlPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "LicenseXmlPath"); public String ShippingReportXmlPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ShippingReportXmlPath"); public String ShippingReportDocPrinter => configManager.getIftaProperty("invoice", "ShippingReportDocPrinter"); public String TempPermitXmlPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TempPermitXmlPath"); public String TaxReturnReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnReportXmlFilePath"); public String RenewalNoticeXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "RenewalNoticeXmlFilePath"); public String RenewalNoticeMergedPdfFilePath => configManager.getIftaProperty("invoice", "IfLargeFilePathPrefix") + configManager.getIftaProperty("invoice", "RenewalNoticeMergedPdfFilePath"); public String AccountCreditLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "AccountCreditLedgerReportXmlFilePath"); public String DailySummaryLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "DailySummaryLedgerReportXmlFilePath"); public String DailyDetailLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "DailyDetailLedgerReportXmlFilePath"); public String IftaForeignJurDailyDetailLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IftaForeignJurDailyDetailLedgerReportXmlFilePath"); public String DiscrepancyLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "DiscrepancyLedgerReportXmlFilePath"); public String IftaSummaryLedgerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IftaSummaryLedgerReportXmlFilePath"); public String ForeignJurTrackReportByRcvdDateXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ForeignJurTrackReportByRcvdDateXmlFilePath"); public String ForeignJurTrackReportByTrnsmtalDateXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ForeignJurTrackReportByTrnsmtalDateXmlFilePath"); public String ExpiryDateBondReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ExpiryDateBondReportXmlFilePath"); public String SuspendedCarriersWithBondsReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "SuspendedCarriersWithBondsReportXmlFilePath"); public String AccountCreditLedgerReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "AccountCreditLedgerReportPdfFilePath"); public String DiscrepancyLedgerReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "DiscrepancyLedgerReportPdfFilePath"); public String ForeignJurTrackReportByTrnsmtalDatePdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ForeignJurTrackReportByTrnsmtalDatePdfFilePath"); public String ForeignJurTrackReportByRcvdDatePdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ForeignJurTrackReportByRcvdDatePdfFilePath"); public String ExpiryDateBondReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ExpiryDateBondReportPdfFilePath"); public String SuspendedCarriersWithBondsReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "SuspendedCarriersWithBondsReportPdfFilePath");

		/// <summary>
		/// Raw "config" strings under ConfigPropertiesKeys names. The refund limits, counts and
		/// months are returned unparsed and read afresh on each access.
		/// </summary>
		public String RefundAmtLowerLimit => configManager.getProperty("config", ConfigPropertiesKeys.RefundAmtLowerLimit);
		public string RefundAmtUpperLimit => configManager.getProperty("config", ConfigPropertiesKeys.RefundAmtUpperLimit);
		public String TempDecals => configManager.getProperty("config", ConfigPropertiesKeys.TempDecals);
		public String OneIFTAFleetOnly => configManager.getProperty("config", ConfigPropertiesKeys.OneIFTAFleetOnly);
		public String OnlyNonClearingHouseJurisdictionForIFTA => configManager.getProperty("config", ConfigPropertiesKeys.OnlyNonClearingHouseJurisdictionForIFTA);
		public String MaxAmendAllowToWebUser => configManager.getProperty("config", ConfigPropertiesKeys.MaxAmendAllowToWebUser);
		public String MaxLimitForExportData => configManager.getProperty("config", ConfigPropertiesKeys.MaxLimitForExportData);
		public String IfFleetEffDateBackYear => configManager.getProperty("config", ConfigPropertiesKeys.IfFleetEffDateBackYear);
		public String RenewalMonth => configManager.getProperty("config", ConfigPropertiesKeys.RenewalMonth);
		/// <summary>
		/// Comes from the invoice section through getIftaProperty, unlike its neighbours that read
		/// "config".
		/// </summary>
		public String ShippingReportDocPrinterSwitch => configManager.getIftaProperty("invoice", "ShippingReportDocPrinterSwitch");
		public String IfConvertedRemittedDate => configManager.getProperty("config", ConfigPropertiesKeys.IfConvertedRemittedDate);
		/// <summary>
		/// Offline tax return and audit upload folders are built the same way as the other invoice
		/// paths: prefix plus relative key with no separator added.
		/// </summary>
		public String IfOfflineTaxReturnFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IfOfflineTaxReturnFilePath");
		public String IfAuditUploadFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IfAuditUploadFilePath");
		public String IsChangeOverPaymentAllow => configManager.getProperty("config", ConfigPropertiesKeys.IsChangeOverPaymentAllow);
		public String TransmittalOriginalXmlReportFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalOriginalxmlReportFilePath");
		/// <summary>
		/// The signing, key-store and SAML settings are passed through as stored in configuration.
		/// No decryption or decoding is applied in this class.
		/// </summary>
		public String ResponseSignerAlias => configManager.getProperty("config", ConfigPropertiesKeys.ResponseSignerAlias);
		public String ResponseKeyStoreAndKeyPassword => configManager.getProperty("config", ConfigPropertiesKeys.ResponseKeyStoreAndKeyPassword);
		public String ResponseKeyStoreFilePath => configManager.getProperty("config", ConfigPropertiesKeys.ResponseKeyStoreFilePath);
		public String AssertionSignerAlias => configManager.getProperty("config", ConfigPropertiesKeys.AssertionSignerAlias);
		public String AssertionKeyStoreAndKeyPassword => configManager.getProperty("config", ConfigPropertiesKeys.AssertionKeyStoreAndKeyPassword);
		public String AssertionKeyStoreFilePath => configManager.getProperty("config", ConfigPropertiesKeys.AssertionKeyStoreFilePath);
		public String SAMLKeyStoreType => configManager.getProperty("config", ConfigPropertiesKeys.SAMLKeyStoreType);
		public String BlowFishEasyPasskeyForDecryption => configManager.getProperty("config", ConfigPropertiesKeys.BlowFishEasyPasskeyForDecryption);
		public String BlowFishEasyPasskeyForEncryption => configManager.getProperty("config", ConfigPropertiesKeys.BlowFishEasyPasskeyForEncryption);
		public String SamlAssertionUserID => configManager.getProperty("config", ConfigPropertiesKeys.SamlAssertionUserID);
		public String SamlAssertionPassword => configManager.getProperty("config", ConfigPropertiesKeys.SamlAssertionPassword);
		public String SAMLErrorRedirectionLink => configManager.getProperty("config", ConfigPropertiesKeys.SAMLErrorRedirectionLink);
		public String OscarTargetLink => configManager.getProperty("config", ConfigPropertiesKeys.OscarTargetLink);
		public String OscarLoginLink4SP => configManager.getProperty("config", ConfigPropertiesKeys.OscarLoginLink4SP);
		#region Session

		public void ClearSession()
		{
		}
		#endregion
		/// <summary>
		/// Invoice-section paths joined from IfFilePathPrefix and a relative key, the same scheme
		/// as the report paths above.
		/// </summary>
		public String FHWAPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "FHWAPdfFilePath");
		public String FHWAXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "FHWAXmlFilePath");
		/// <summary>
		/// Both quarterly properties read the same relative key,
		/// QuarterlyTaxReturnReportXmlFilePath. This one puts IfLargeFilePathPrefix in front and
		/// the next one IfFilePathPrefix, so they name the same relative location under different
		/// roots.
		/// </summary>
		public String QuarterlyTaxReturnReportXmlFilePath => configManager.getIftaProperty("invoice", "IfLargeFilePathPrefix") + configManager.getIftaProperty("invoice", "QuarterlyTaxReturnReportXmlFilePath");
		public String QuarterlyTaxReturnXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "QuarterlyTaxReturnReportXmlFilePath");
		public String SuspensionNonPayerReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "SuspensionNonPayerReportXmlFilePath");

		public String SuspensionNonPayerLetterXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "SuspensionNonPayerLetterXmlFilePath");

		/// <summary>
		/// decimal.Parse and double.Parse use the current culture. They throw FormatException for
		/// blank or non-numeric text and ArgumentNullException for null, so a missing key fails at
		/// the point of use, not at startup.
		/// </summary>
		public decimal NonFilerWarningLetterNoofDays => decimal.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonFilerWarningLetterNoofDays));
		public double NonFilerRevocationProcessNoofDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonFilerRevocationProcessNoofDays));
		public double NonPayerRevocationProcessDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonPayerRevocationProcessDays));
		public String RenewalDays => configManager.getProperty("config", "RenewalDays");

		/// <summary>
		/// SmallAmount parses as decimal, keeping the exact value for money comparisons.
		/// CallIFTAService is true only for the exact text "Y".
		/// </summary>
		public decimal SmallAmount => decimal.Parse(configManager.getProperty("config", ConfigPropertiesKeys.SmallAmount));
		public bool CallIFTAService => configManager.getProperty("config", ConfigPropertiesKeys.CallIFTAService) == "Y";
		public double AUDIT_SUSPENSION_FIRST_LETTER_DAYS => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.AuditSuspensionFirstLetterDays));
		public double AuditRevocationProcessDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.AuditRevocationProcessDays));
		/// <summary>
		/// int.Parse accepts only integer text. A value such as "10.5" or a blank throws
		/// FormatException on every access.
		/// </summary>
		public int RequestHearingDays => int.Parse(configManager.getProperty("config", "RequestHearingDays"));
		public String TaxReturnInvoiceXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnInvoiceXmlFilePath");
		public String TaxReturnAuditXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnAuditXmlFilePath");
		public String TaxReturnInvoicePdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnInvoicePdfFilePath");
		public String TaxReturnInvoiceLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnInvoiceLogFilePath");
		public String NonFilerNoticeXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NonFilerNoticeXMLFilePath");
		public String NonFilerSuspensionXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NonFilerSuspensionXMLFilePath");
		public String NonPayerNoticeXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NonPayerNoticeXMLFilePath");
		public String NonPayerSuspensionXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NonPayerSuspensionXMLFilePath");
		public String ERMSFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ERMSFilePath");
		public String ReprintNonFilerXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonFilerXMLFilePath");
		public String ReprintNonFilerPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonFilerPDFFilePath");
		public String ReprintNonFilerLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonFilerLogFilePath");
		public String ReprintNonPayerXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonPayerXMLFilePath");
		public String ReprintNonPayerPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonPayerPDFFilePath");
		public String ReprintNonPayerLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ReprintNonPayerLogFilePath");
		/// <summary>
		/// Plain invoice values with no prefix; the log path under it uses IfLargeFilePathPrefix
		/// like the merged renewal PDF path.
		/// </summary>
		public String MaxInventory => configManager.getIftaProperty("invoice", "MaxInventory");
		public String RenewalNoticeLogFilePath => configManager.getIftaProperty("invoice", "IfLargeFilePathPrefix") + configManager.getIftaProperty("invoice", "RenewalNoticeLogFilePath");
		public String AllowPaymentCancellation => configManager.getIftaProperty("invoice", "AllowPaymentCancellation");
		public string ConvertedDataUserId => configManager.getProperty("config", ConfigPropertiesKeys.ConvertedDataUserId);
		public String IAInvoiceReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IAInvoiceReportXmlFilePath");
		public String IAInvoiceReportPdfs => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IAInvoiceReportPdf");
		public String TaxReturnRefundRegisterReportXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnRefundRegisterReportXMLFilePath");
		public String ActivityLogSummaryReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ActivityLogSummaryReportPdfFilePath");
		public String ActivityLogSummaryReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ActivityLogSummaryReportXmlFilePath");
		public String ActivityLogDetailReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ActivityLogDetailReportPdfFilePath");
		public String ActivityLogDetailReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ActivityLogDetailReportXmlFilePath");
		public String TaxReturnAuditInvoiceXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnAuditInvoiceXmlFilePath");
		public String TransmittalTrackHighWayReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalTrackHighWayReportPdfFilePath");
		public String TransmittalTrackHighWayReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalTrackHighWayReportXmlFilePath");
		public String IfBatchAssignCanFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IfBatchAssignCanFilePath");
		public String InventoryReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "InventoryReportXmlFilePath");
		public String InventoryReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "InventoryReportPdfFilePath");
		/// <summary>
		/// The bare prefix itself, for callers that build their own paths under the same root as
		/// the properties above.
		/// </summary>
		public String IfFilePathPrefix => configManager.getIftaProperty("invoice", "IfFilePathPrefix");
		public String AuditReportUploadedPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "AuditReportUploadedPdfFilePath");
		public String AuditUploadLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "AuditUploadLogFilePath");
		public String EscrowCurrentBalanceReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowCurrentBalanceReportXmlFilePath");
		public String EscrowCurrentBalanceReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowCurrentBalanceReportPdfFilePath");
		public String EscrowDetailReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowDetailReportXmlFilePath");
		public String EscrowDetailReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowDetailReportPdfFilePath");
		public String EscrowCurrentBalanceSummaryReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowCurrentBalanceSummaryReportXmlFilePath");
		public String EscrowCurrentBalanceSummaryReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowCurrentBalanceSummaryReportPdfFilePath");
		public String ZeroMileageCarriersReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZeroMileageCarriersReportXmlFilePath");
		public String ZeroMileageCarriersReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZeroMileageCarriersReportPdfFilePath");
		public String ZeroMileageCarriersLetterXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZeroMileageCarriersLetterXmlFilePath");
		public String ZeroMileageCarriersLetterPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZeroMileageCarriersLetterPdfFilePath");
		public String InventoryLotSize => configManager.getProperty("config", ConfigPropertiesKeys.InventoryLotSize);
		public String webUserOfficeID => configManager.getIftaProperty("invoice", "webUserOfficeID");
		public String RMSBlock => configManager.getProperty("config", ConfigPropertiesKeys.RMSBlock);
		/// <summary>
		/// Read through getODOWProperty rather than getProperty, so it may come from a different
		/// store than its "config" neighbours even though the section name is the same.
		/// </summary>
		public String WEBPAYMerchantId => configManager.getODOWProperty("config", ConfigPropertiesKeys.WEBPAYMerchantId);
		/// <summary>
		/// webUserID comes from the invoice section, while webUserIDIRP and webUserIDOO come from
		/// "config" under ConfigPropertiesKeys names. The three are separate settings.
		/// </summary>
		public String webUserID => configManager.getIftaProperty("invoice", "webUserID");
		public String webUserIDIRP => configManager.getProperty("config", ConfigPropertiesKeys.WebUserIdIRP);
		public String webUserIDOO => configManager.getProperty("config", ConfigPropertiesKeys.WebUserIdOO);
		public String NonPayerSuspensionLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "NonPayerSuspensionLogFilePath");
		public String TransmittalDefaultFromDate => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TransmittalDefaultFromDate");
		public String WebPendingBeforeSuspensionProcessLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "WebPendingBeforeSuspensionProcessLogFilePath");
		public String TranmittalWEBPeportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TranmittalWEBPeportXmlFilePath");
		public String BondDetailReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BondDetailReportXmlFilePath");
		public String BondDetailReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BondDetailReportPdfFilePath");
		public String ExtUserTaxReturnCountReportXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ExtUserTaxReturnCountReportXmlFilePath");
		public String ExtUserTaxReturnCountReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ExtUserTaxReturnCountReportPdfFilePath");
		public String EscrowRefundRegisterReportXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowRefundRegisterReportXMLFilePath");
		public String EscrowRefundRegisterReportPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "EscrowRefundRegisterReportPDFFilePath");
		public String BondRefundRegisterReportXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BondRefundRegisterReportXMLFilePath");
		public String BondRefundRegisterReportPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BondRefundRegisterReportPDFFilePath");
		public String IftaTabImagePath => configManager.getIftaProperty("invoice", "IftaTabImagePath");
		public String ZipUtilityLogXmlPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZipUtilityLogXmlPath");
		public String ReturnYear => configManager.getIftaProperty("invoice", "ReturnYear");
		public String ReturnQtr => configManager.getIftaProperty("invoice", "ReturnQtr");
		public String ZipCodeUtilityFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "ZipCodeUtilityFilePath");
		public String MaxClient => configManager.getIftaProperty("invoice", "MaxClient");
		/// <summary>
		/// Mileage percentages and MPG bounds are returned as strings; callers parse them before
		/// comparing.
		/// </summary>
		public String HighMileagePercentage => configManager.getProperty("config", ConfigPropertiesKeys.HighMileagePercentage);
		public String MedMileagePercentage => configManager.getProperty("config", ConfigPropertiesKeys.MedMileagePercentage);
		public String LowMileagePercentage => configManager.getProperty("config", ConfigPropertiesKeys.LowMileagePercentage);
		public String HighMPG => configManager.getProperty("config", ConfigPropertiesKeys.HighMPG);
		public String LowMPG => configManager.getProperty("config", ConfigPropertiesKeys.LowMPG);
		public String RefundRegisterIRPFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "RefundRegisterIRPFilePath");
		public String RefundRegisterIRPReportXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "RefundRegisterIRPReportXMLFilePath");
		public String RefundRegisterIRPReportPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "RefundRegisterIRPReportPDFFilePath");
		/// <summary>
		/// Another getODOWProperty value; the French variant TelNoHelp_Fr further down is read the
		/// same way.
		/// </summary>
		public string TelNoHelp => configManager.getODOWProperty("config", ConfigPropertiesKeys.TelNoHelp);
		public String IFTAIRPAccountMergeFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IFTAIRPAccountMergeFilePath");
		public String TaxReturnFiledCntXmlFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnFiledCntXmlFilePath");
		public String TaxReturnFiledCntPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TaxReturnFiledCntPdfFilePath");
		public String IFTASupplementRefundRegisterReportXMLFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IFTASupplementRefundRegisterReportXMLFilePath");
		public String IFTASupplementRefundRegisterReportPDFFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "IFTASupplementRefundRegisterReportPDFFilePath");
		public String ClientStatus => configManager.getIftaProperty("invoice", "ClientStatus");
		public String UnitStatusFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "UnitStatusReport");
		/// <summary>
		/// EntCurrentDirectory, then the "outPutFiles" relative path, then today's date as
		/// "MM-dd-yyyy" and a backslash. Each calendar day therefore gets its own folder, and a
		/// long run that crosses midnight gets a different path from later calls.
		/// </summary>
		public String CarrierStatusCheckReportFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.CarrierStatusCheckReportFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public String BillingNoticeBeforeDueDateLogFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BillingNoticeBeforeDueDateLogFilePath");
		public String BatchProcessBillingNoticeBeforeDueDatePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.BatchProcessBillingNoticeBeforeDueDatePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		/// <summary>
		/// Same dated-folder scheme, but rooted at the invoice-section IfFilePathPrefix instead of
		/// EntCurrentDirectory.
		/// </summary>
		public String BatchProcessAuditSuspensionPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "BatchProcessAuditSuspensionPath") + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		/// <summary>
		/// Rooted at EntCurrentDirectory like the dated paths, but with no date folder, so every
		/// run shares one location.
		/// </summary>
		public String IFTAWebSummaryReportPdfFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.IFTAWebSummaryReportPdfFilePath);
		public String TripPermitCountReportPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TripPermitCountReportPath");
		public String TripPermitPath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "TripPermitPath");
		/// <summary>
		/// The audit-letter suspension paths each end in a per-day "MM-dd-yyyy\" folder under
		/// EntCurrentDirectory.
		/// </summary>
		public string AuditLetterSuspensionLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.AuditLetterSuspensionLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public string AuditLetterSuspensionStatusPDFFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.AuditLetterSuspensionStatusPDFFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public string AuditLetterSuspensionStatusLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.AuditLetterSuspensionStatusLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public String CSRDailyReceiptPrepaymentReportPdfFilePath => configManager.getIftaProperty("invoice", "IfFilePathPrefix") + configManager.getIftaProperty("invoice", "CSRDailyReceiptPrepaymentReportPdfFilePath");

		public String ForeignJurSummaryReport => configManager.getProperty("config", ConfigPropertiesKeys.ForeignJurSummaryReport);

		/// <summary>
		/// The property name and the key differ: ONHstNumber reads the "HstNumber" key.
		/// </summary>
		public String ONHstNumber => configManager.getProperty("config", "HstNumber");
		/// <summary>
		/// Non-payer notice and letter output folders: EntCurrentDirectory + relative path +
		/// today's "MM-dd-yyyy" + backslash.
		/// </summary>
		public String NonPayerCollectionNoticePDFFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerCollectionNoticePDFFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";

		public String NonPayerCollectionNoticeLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerCollectionNoticeLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		/// <summary>
		/// The day counts that sit between these paths are parsed with double.Parse, so they accept
		/// fractions and throw on blank text.
		/// </summary>
		public double NonPayerCollectionNoticeDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonPayerCollectionNoticeDays));
		public string NonPayerSuspensionLetterPDFFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerSuspensionLetterPDFFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public string NonPayerSuspensionLetterLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerSuspensionLetterLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public double NonPayerSuspensionLetterDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonPayerSuspensionLetterDays));
		public string NonPayerSuspensionStatusPDFFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerSuspensionStatusPDFFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public string NonPayerSuspensionStatusLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerSuspensionStatusLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public double NonPayerSuspStatusDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonPayerSuspStatusDays));
		public string NonPayerRevocationStatusPDFFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerRevocationStatusPDFFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public string NonPayerRevocationStatusLogFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", ConfigPropertiesKeys.NonPayerRevocationStatusLogFilePath) + DateTime.Now.Date.ToString("MM-dd-yyyy") + "\\";
		public double NonPayerRevoStatusDays => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.NonPayerRevoStatusDays));
		/// <summary>
		/// Returns the merged application messages keyed by language code ("en", "fr" and so on),
		/// each holding the AppMsg list for that language. The dictionary is built once per cache
		/// entry and served from cacheManager afterwards.
		/// </summary>
		public Dictionary<String, List<AppMsg>> CacheApplicationMessage
		{
			get
			{
				// The same key is used for both read and write, so any code that removes this key
				// from the cache forces a full rebuild on the next access.
				var cacheKey = Constants.CacheKey.CachePattern.AppMessagePattern + Constants.CacheKey.AppMessageSuffix;
				// A cache hit returns the stored dictionary straight away, without scanning or
				// reading any file.
				if (cacheManager.GetData<Dictionary<String, List<AppMsg>>>(cacheKey) != null)
				{
					return cacheManager.GetData<Dictionary<string, List<AppMsg>>>(cacheKey);
				}
				else
				{
					string tempBaseJuris;
					// The jurisdiction token that decides which files count as jurisdiction
					// overlays: "Demo" when Constants.IsDemo is set, otherwise BaseJuris.
					if (Constants.IsDemo)
					{
						tempBaseJuris = "Demo";
					}
					else
					{
						tempBaseJuris = BaseJuris;
					}

					// Only the folder of this path matters; every file in that folder is tested by
					// the filter below.
					string errormessagesFilePath = appSettings.ErrorMessagesFilePath;
					// Keeps base files: full paths containing "ERRORMESSAGES" (case-insensitive)
					// and ".xml" (case-sensitive), but not the mainframe or address-service
					// message files and not any file containing "_" plus the token. Example with
					// token "AB": "ErrorMessages.xml" and "ErrorMessages_fr.xml" are kept,
					// "ErrorMessages_AB.xml" is left for the overlay list. The tests run on the
					// whole path, so directory names also count.
					string[] errormessagesFile = Directory.GetFiles(Path.GetDirectoryName(errormessagesFilePath)).Where(a => a.ToUpper().Contains("ERRORMESSAGES") && a.Contains(".xml") && !a.ToUpper().Contains("MAINFRAMEERRORMESSAGES") && !a.ToUpper().Contains("AddressServiceErrorMessages".ToUpper()) && !a.ToUpper().Contains("_" + tempBaseJuris.ToUpper())).ToArray();

					string errormessagesFileForJurFilePath = appSettings.ErrorMessagesFilePathForJur;
					// Overlay files are the message XML files in the jurisdiction folder whose
					// path contains "_" plus the token. Example with token "AB":
					// "ErrorMessages_AB.xml" and "ErrorMessages_AB_fr.xml".
					String[] errormessagesFileForJur = Directory.GetFiles(Path.GetDirectoryName(errormessagesFileForJurFilePath)).Where(a => a.ToUpper().Contains("ERRORMESSAGES") && a.Contains(".xml") && a.ToUpper().Contains("_" + tempBaseJuris.ToUpper())).ToArray();

					// Both lists are parsed with isIncludeCanFile false. The overlay dictionary
					// therefore takes the BaseJuris or plain Demo files, and
					// getdictionaryforCacheAppMsg drops any other file.
					Dictionary<String, List<AppMsg>> errorMessageDictionary = getdictionaryforCacheAppMsg("errormessages", errormessagesFile, false);
					Dictionary<String, List<AppMsg>> errorMessageDictionaryForJur = getdictionaryforCacheAppMsg("errormessages", errormessagesFileForJur, false);
					// Stays empty unless the Canadian branch fills it, so the second merge below
					// is skipped outside that case.
					Dictionary<String, List<AppMsg>> errorMessageDictionaryForJurCAN = new Dictionary<string, List<AppMsg>>();
					if (Constants.IsCanadianJurisdiction)
					{
						// Parses the same overlay list again with isIncludeCanFile true. In demo
						// mode this picks the DemoCAN files instead of the Demo ones; outside demo
						// mode the same BaseJuris files qualify a second time.
						errorMessageDictionaryForJurCAN = getdictionaryforCacheAppMsg("errormessages", errormessagesFileForJur, isIncludeCanFile: true);
					}

					// Order matters: jurisdiction messages replace base ones first, then the
					// Canadian set replaces those again, so for a code present in both overlays
					// the Canadian text wins.
					mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJur);
					if (Constants.IsCanadianJurisdiction)
					{
						mergeApplicationMessage(errorMessageDictionary, errorMessageDictionaryForJurCAN);
					}

					List<String> allFilesForCache = new List<string>(errormessagesFile);
					allFilesForCache.AddRange(errormessagesFileForJur);

					// The store happens only after both merges succeed. If a merge throws, nothing
					// is cached and the next access repeats the whole scan.
					cacheManager.SetData(cacheKey, errorMessageDictionary);

					return errorMessageDictionary;
				}
			}
		}

		/// <summary>
		/// Overlays jurisdiction messages onto the base dictionary in place. Every overlay language
		/// must already exist in the base, and every overlay code must already exist in that
		/// language's base list; otherwise it logs and throws, which aborts the whole load.
		/// Example: base "en" = [E1:"a", E2:"b"], overlay "en" = [E2:"c"] gives [E1:"a", E2:"c"],
		/// with E2 keeping its position.
		/// </summary>
		private void mergeApplicationMessage(Dictionary<String, List<AppMsg>> errorMessageDictionary, Dictionary<String, List<AppMsg>> errorMessageDictionaryForJur)
		{
			foreach (var entry in errorMessageDictionaryForJur)
			{
				if (errorMessageDictionary.ContainsKey(entry.Key))
				{
					foreach (AppMsg msg in entry.Value)
					{
						Boolean isJurMsgCodeMatched = false;
						// Linear search that stops at the first base entry with the same MsgCode.
						// If the base list holds the same code twice, only the first copy is
						// replaced.
						for (int i = 0; i < errorMessageDictionary[entry.Key].Count; i++)
						{
							if (errorMessageDictionary[entry.Key][i].MsgCode == msg.MsgCode)
							{
								errorMessageDictionary[entry.Key][i] = msg;
								isJurMsgCodeMatched = true;
								break;
							}
						}
						if (!isJurMsgCodeMatched)
						{
							// An overlay may only change existing codes. A new code in a
							// jurisdiction file is treated as a broken configuration rather than
							// added.
							logger.fatal("Exception in Constants.UtilSettings.CacheApplicationMessage. Jur Message Code not found in Base Error Message File. Key: " + msg.MsgCode);
							throw new Exception("Jur Message Code not found in Base Error Message File. Key: " + msg.MsgCode);
						}
					}
				}
				else
				{
					// Reached when an overlay file gives a language, such as "fr", for which no
					// base file was loaded.
					logger.fatal("Jur Message language file not found for Base Error message");
					throw new Exception("Jur Message language file not found for Base Error message");
				}
			}

		}

		/// <summary>
		/// Parses each given XML file into a list of AppMsg and returns them keyed by a language
		/// code taken from the file name. A file is read only if its name passes the jurisdiction
		/// test below. The scope argument names the element under the root whose "add" children
		/// hold the messages.
		/// </summary>
		public Dictionary<String, List<AppMsg>> getdictionaryforCacheAppMsg(string scope, string[] filenames, bool isIncludeCanFile)
		{
			Dictionary<String, List<AppMsg>> dict = new Dictionary<string, List<AppMsg>>();
			try
			{
				foreach (var file in filenames)
				{
					string langPrefr = null;
					String fileName = Path.GetFileName(file);
					// Takes the text between the first "_" and the first ".". Example:
					// "ErrorMessages_AB_fr.xml" gives "AB_fr". For a name with no "_", IndexOf
					// returns -1 and the expression reduces to Substring(0, indexOfDot), the part
					// before the extension.
					String fileJur = fileName.Substring(fileName.IndexOf("_") + 1, fileName.IndexOf(".") - fileName.IndexOf("_") - 1);
					// A file is used when its juris part equals BaseJuris (optionally followed by
					// "_fr"), when it has no "_", or when it is "fr". In demo mode it is also used
					// when it is Demo/Demo_fr, or DemoCAN/DemoCAN_fr when isIncludeCanFile is set.
					// Every other file is skipped.
					if (StringUtil.equalsIgnoreCase(fileJur, BaseJuris) || StringUtil.equalsIgnoreCase(fileJur, BaseJuris + "_fr") || (!fileName.Contains("_") || StringUtil.equalsIgnoreCase(fileJur, "fr")) || (Constants.IsDemo && ((!isIncludeCanFile && StringUtil.equalsIgnoreCaseOr(fileJur, new string[] { "Demo", "Demo_fr" })) || (isIncludeCanFile && StringUtil.equalsIgnoreCaseOr(fileJur, new string[] { "DemoCAN", "DemoCAN_fr" })))))
					{
						// Works out the language code. When the name carries the jurisdiction, the
						// language is "en" unless a second "_" follows it. Otherwise the two
						// characters after the "_" are the language. A name with no "_" is
						// English.
						if (fileName.Contains("_"))
						{
							// Compares the two characters after "_" with BaseJuris, so this test
							// assumes a two-letter BaseJuris, or the four-letter "Demo" in demo
							// mode. Substring throws ArgumentOutOfRangeException if fewer
							// characters than that follow the "_".
							if (fileName.Substring(fileName.IndexOf("_") + 1, 2) == BaseJuris || (Constants.IsDemo && fileName.Substring(fileName.IndexOf("_") + 1, 4) == "Demo"))
							{
								if (!fileName.Substring(fileName.IndexOf("_") + 1).Contains("_"))
								{
									langPrefr = "en";
								}
								else
								{
									// Example: "ErrorMessages_AB_fr.xml" gives str1 "AB_fr.xml",
									// and the two characters after its "_" give "fr".
									string str1 = fileName.Substring(fileName.IndexOf("_") + 1);
									langPrefr = str1.Substring(str1.IndexOf("_") + 1, 2);
								}
							}
							else
							{
								// Names such as "ErrorMessages_fr.xml" land here, and the two
								// characters after the "_" ("fr") become the key.
								langPrefr = fileName.Substring(fileName.IndexOf("_") + 1, 2);
							}
						}
						else
						{
							langPrefr = "en";
						}

						List<AppMsg> messages = new List<AppMsg>();
						XmlDocument doc = new XmlDocument();
						// Load parses the whole file and throws on missing files or malformed XML.
						// The catch below passes that exception on, so one bad file stops the
						// whole dictionary build.
						doc.Load(file);
						// Expects the XML declaration as the first node and the root element right
						// after it. The scope elements are looked up as children of that root.
						XmlNodeList elemList = doc.FirstChild.NextSibling.SelectNodes(scope);
						Boolean isShowErrorCode = false;
						// Read once per file. When "Y", each message gets its code appended, so
						// every caller of these messages sees the code as part of the text.
						if (configManager.getProperty("config", "ShowErrorCode") == "Y")
							isShowErrorCode = true;
						if (elemList.Count > 0)
						{
							// Only the first scope element is used. Attributes are read by
							// position: [0] is the code, [1] the text, and an optional [2] the
							// message type, whatever their names.
							XmlNodeList keyValue = elemList[0].SelectNodes("add");
							for (int i = 0; i < keyValue.Count; i++)
							{
								string keyString = keyValue[i].Attributes[0].InnerText;
								string valString = keyValue[i].Attributes[1].InnerText;
								string msgType = "";
								// The type is folded into the text as a "[type] " prefix and also
								// stored separately in AppMsg.MsgType. ErrorMessages later strips
								// the prefix by cutting at the first ']'.
								if (keyValue[i].Attributes.Count > 2)
								{
									msgType = keyValue[i].Attributes[2].InnerText;
									valString = "[" + msgType + "] " + valString;
								}
								else
								{
									msgType = "";
								}
								if (isShowErrorCode)
								{
									// Worked example: code "E100", text "Not found", type "E" and
									// ShowErrorCode "Y" give "[E] Not found (E100)".
									valString = valString + " (" + keyString + ")";
								}
								AppMsg msg = new AppMsg(keyString, valString, msgType);
								messages.Add(msg);
							}
						}
						// Files that produce no messages add nothing. Two accepted files with the
						// same language key make Dictionary.Add throw ArgumentException.
						if (!(messages.Count == 0))
						{
							dict.Add(langPrefr, messages);
						}
					}
				}
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return dict;
		}

		#region Application Error
		/// <summary>
		/// Builds an AppError for entCode. If a localized message exists, its text is formatted
		/// with args and the returned error carries overrideCode; if not, an AppError holding only
		/// entCode comes back.
		/// </summary>
		public AppError ApplicationMessages(String overrideCode, String entCode, String[] args)
		{
			AppError appError = null;
			String msgType;
			String overrideMessage = getApplicationMessageString(entCode, out msgType);
			SessionContext sessionContext = this.SessionContext;
			if (StringUtil.isNotBlank(overrideMessage))
			{
				bool isOveridePossible = false;
				bool isInfoFlag = false;
				// Message type "O" marks the error as overridable and "I" marks it as
				// informational. Any other type sets neither flag, and getMessageType decides
				// whether it counts as an error.
				if (StringUtil.equalsIgnoreCase(msgType, "O"))
				{
					isOveridePossible = true;
				}
				else if (StringUtil.equalsIgnoreCase(msgType, "I"))
				{
					isInfoFlag = true;
				}
				// string.Format fills {0}, {1}, … from args. A message that refers to more
				// placeholders than args supplies throws FormatException. Example: "Fleet {0}
				// expired" with args ["12"] gives "Fleet 12 expired".
				appError = new AppError(overrideCode, string.Format(overrideMessage, args), getMessageType(msgType), isOveridePossible, isInfoFlag, sessionContext.IsInternal);
			}
			else
			{
				// Returning early skips the formatting step, so callers get a bare code they can
				// show or look up elsewhere.
				return new AppError(entCode);
			}
			return appError;
		}

		/// <summary>
		/// Finds the message text and type for entCode in the cached dictionary, choosing the
		/// language from the web session if there is one, otherwise from SessionContext. Returns
		/// null when the code is not found. French users fall back to the English list when their
		/// list lacks the code.
		/// </summary>
		public string getApplicationMessageString(String entCode, out String msgType)
		{
			msgType = "";
			String overrideMessage = null;
			Dictionary<String, List<AppMsg>> errormessagesDict = CacheApplicationMessage;

			bool isEnglishMsgPresent = false;
			bool isFrenchMsg = false;

			//Check Web session is not null
			List<AppMsg> appMsgList = new List<AppMsg>();
			// GetSessionContext is called twice here; both calls read the same session, and the
			// branch runs only when a session context exists.
			if (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Session.GetSessionContext() != null)
			{
				WebSessionContext webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();

				var langPref = string.Empty;
				// Session preference "F" (any case) selects "fr"; every other value selects "en".
				langPref = StringUtil.equalsIgnoreCase(webSessionContext.UserLanguagePref, "F") ? "fr" : "en";
				// When the preference or the culture equals the chosen code (ignoring case), the
				// list is used only if that language is loaded, else the list stays empty.
				// Otherwise the following line indexes the dictionary directly, which throws
				// KeyNotFoundException if that language was not loaded. Example: preference "F"
				// with culture "fr" matches "fr"; preference "F" with culture "en-US" takes the
				// direct-index path.
				if (StringUtil.equalsIgnoreCaseOr(langPref, new string[] { webSessionContext.UserLanguagePref, webSessionContext.UserCulture }))
				{
					if (errormessagesDict.ContainsKey(langPref))
					{
						appMsgList = errormessagesDict[langPref];
						isEnglishMsgPresent = true;
					}
				}
				else
				{
					//Fallback in english
					appMsgList = errormessagesDict[langPref];
					isEnglishMsgPresent = true;
				}
				// Marks French users so that a code missing from their list is searched again in
				// the English list below.
				if (webSessionContext.UserLanguagePref == "F")
				{
					isFrenchMsg = true;
				}
			}
			else
			{
				// Without a web session the language comes from SessionContext.UserLanguagePref. A
				// missing language leaves the list empty, and the method then returns null instead
				// of throwing.
				SessionContext sessionContext = SessionContext;
				var langPref = string.Empty;
				langPref = sessionContext.UserLanguagePref == "F" ? "fr" : "en";
				if (errormessagesDict.ContainsKey(langPref))
				{
					appMsgList = errormessagesDict[langPref];
					isEnglishMsgPresent = true;
				}
			}
			// The first entry whose code matches entCode, ignoring case, wins; later duplicates
			// are never reached.
			foreach (AppMsg msg in appMsgList)
			{
				if (StringUtil.equalsIgnoreCase(entCode, msg.MsgCode))
				{
					overrideMessage = msg.Message;
					msgType = msg.MsgType;
					break;
				}
			}

			// English fallback for French sessions only. Indexing "en" directly throws
			// KeyNotFoundException if no English file was loaded.
			if ((overrideMessage == null) && (isFrenchMsg))
			{
				appMsgList = errormessagesDict["en"];
				foreach (AppMsg msg in appMsgList)
				{
					if (StringUtil.equalsIgnoreCase(entCode, msg.MsgCode))
					{
						overrideMessage = msg.Message;
						msgType = msg.MsgType;
						break;
					}
				}
			}
			// Null, not an empty string, signals "not found"; ApplicationMessages tests with
			// isNotBlank, while ErrorMessages uses the result directly.
			return overrideMessage;
		}

		/// <summary>
		/// Turns a message type into the "is error" flag given to AppError. "I" and "W" give false,
		/// "E", "" and "O" give true, and "H" gives false for internal users and true for others.
		/// Any other type falls through and gives false.
		/// </summary>
		private bool getMessageType(String msgTypeFromXml)
		{
			bool isError = false;
			if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new String[] { "I", "W" }))
			{
				isError = false;
			}
			else if (StringUtil.equalsIgnoreCase(msgTypeFromXml, "H"))
			{
				// "H" depends on the user: internal staff get a non-blocking message, external
				// users get an error.
				if (SessionContext.IsInternal)
				{
					isError = false;
				}
				else
				{
					isError = true;
				}
			}
			else if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new String[] { "E", "" }))
			{
				isError = true;
			}
			else if (StringUtil.equalsIgnoreCase(msgTypeFromXml, "O"))
			{
				isError = true;
			}
			return isError;
		}

		/// <summary>
		/// Convenience overload with an empty override code; it formats with args like the full
		/// version.
		/// </summary>
		public AppError ApplicationMessages(String entCode, String[] args)
		{
			return ApplicationMessages("", entCode, args);
		}

		/// <summary>
		/// Passes an empty args array, so a message that contains placeholders makes string.Format
		/// throw FormatException.
		/// </summary>
		public AppError ApplicationMessages(String entCode)
		{
			return ApplicationMessages("", entCode, new String[] { });
		}

		/// <summary>
		/// The one-argument form asks for the code to be kept, so the text keeps its "[type]"
		/// prefix and any appended code.
		/// </summary>
		public String ErrorMessages(String Irpcode)
		{
			return ErrorMessages(Irpcode, true);
		}

		public String ErrorMessages(String Irpcode, bool showErrorCode)
		{
			return ErrorMessages(Irpcode, showErrorCode, false);
		}

		/// <summary>
		/// Returns the message text for Irpcode in one of three shapes, chosen by the ShowErrorCode
		/// setting, showErrorCode and isOnlyMessage. A code that is not found gives a null message,
		/// and the string calls below then throw NullReferenceException.
		/// </summary>
		public String ErrorMessages(String Irpcode, bool showErrorCode, bool isOnlyMessage = false)
		{
			String msgType;
			String message = getApplicationMessageString(Irpcode, out msgType);

			// Either the setting or the argument is enough to keep the full text, unlike
			// MTInterfacesErrorMessages and LcsErrorMessages, which need both.
			if (ShowErrorCode || showErrorCode)
			{
				if (isOnlyMessage)
				{
					// Cuts everything up to and including the first ']' and trims. Example: "[E]
					// Not found (E100)" gives "Not found (E100)". A text with no ']' is returned
					// whole, since IndexOf returns -1 and the cut starts at 0.
					return StringUtil.trimToEmpty(message.Substring(message.IndexOf(']') + 1));
				}
				else
				{
					return message;
				}
			}
			else
			{
				// Keeps only the part between the first and second ':'. Example: "[E] Fleet:
				// closed" gives "closed". A text with no ':' has only one part, so [1] throws
				// IndexOutOfRangeException.
				return message.Split(':')[1].Trim();
			}
		}
		#endregion

		/// <summary>
		/// Parses the comma-separated "text##code" pairs of the UserPreferences key into a
		/// text-to-code dictionary. Example: "English##E, French##F" gives {"English": "E",
		/// "French": "F"} after trimming.
		/// </summary>
		public Dictionary<String, String> UserPreferences
		{
			get
			{
				// Parsing runs only while the dictionary is empty; a blank setting leaves it
				// empty, so the key is read again on each call.
				if (userPreferences.Count == 0)
				{
					String values = configManager.getProperty("config", ConfigPropertiesKeys.UserPreferences);
					if (StringUtil.isNotBlank(values))
					{
						foreach (String commaseperatedValues in values.Split(new String[] { "," }, StringSplitOptions.None))
						{
							// Each pair must contain "##", or [1] throws IndexOutOfRangeException.
							// Two pairs with the same text make Add throw ArgumentException, which
							// leaves the dictionary half filled and later calls return that
							// partial dictionary.
							String text = commaseperatedValues.Split(new String[] { "##" }, StringSplitOptions.None)[0];
							String code = commaseperatedValues.Split(new String[] { "##" }, StringSplitOptions.None)[1];
							userPreferences.Add(StringUtil.trimToEmpty(text), StringUtil.trimToEmpty(code));
						}
					}
				}
				return userPreferences;
			}
		}
		public string SecretQuestions => configManager.getProperty("config", "SecretQuestions");
		public string BankName => configManager.getProperty("config", "BankName");

		public string prepaidIRP => configManager.getProperty("config", "prepaidIRP");
		public string storedCreditIRP => configManager.getProperty("config", "storedCreditIRP");

		public String IRPPath => StartUrl + _IRPPath + "/General/ProcessRequest/Default";		
		public String IFTAPath => StartUrl + _IFTAPath + "/General/ProcessRequest/Default";
		public String AuditTrackingPath => StartUrl + _AuditTrackingPath + "/General/ProcessRequest/Default";
		public String LicensePath => StartUrl + _LicensePath + "/General/ProcessRequest/Default";
		public String FuelTaxPath => StartUrl + _FuelTaxPath + "/General/ProcessRequest/Default";
		/// <summary>
		/// The underscored properties are the bare path segments from "config"; StartUrl, AppUrl
		/// and the URL properties below all depend on them.
		/// </summary>
		public String _IRPPath => configManager.getProperty("config", "IRPPath");
		public String _AuditTrackingPath => configManager.getProperty("config", "AuditTrackingPath");
		public String _LicensePath => configManager.getProperty("config", "LicensePath");
		public String InternalURL => configManager.getProperty("config", "InternalUrl");
		public String InternalUrlForPing => configManager.getProperty("config", "InternalUrlForPing");
		public String _IFTAPath => configManager.getProperty("config", "IFTAPath");
		public String _FuelTaxPath => configManager.getProperty("config", "FuelTaxPath");

		/// <summary>
		/// Unlike the other applications, the permit path ends in a page name rather than the
		/// ProcessRequest route.
		/// </summary>
		public String PermitPath => StartUrl + _PermitPath + "/ODOWEnterprise.aspx";
		public String _PermitPath => configManager.getProperty("config", ConfigPropertiesKeys.PermitPath);
		public String RoutingPath => StartUrl + _RoutingPath + "/General/ProcessRequest/Default";
		public String _RoutingPath => configManager.getProperty("config", ConfigPropertiesKeys.RoutingPath);
		public String _ReportPath => configManager.getProperty("config", "ReportPath");

		#region URL Settings
		/// <summary>
		/// Builds the site root from the current request's scheme and host, rewrites it through
		/// ReplaceToProxyURl, trims it at the first known application segment, and makes sure it
		/// ends with "/" unless EntPath begins with ":". The result is also stored in the startUrl
		/// field for calls made without a request.
		/// </summary>
		public String StartUrl
		{
			get
			{
				string startUrl = null;
				if (httpContextAccessor.HttpContext != null)
				{
					// ReplaceToProxyURl has the form "a;b,replacement": every ';'-separated text
					// before the comma is replaced by the text after it. With no comma, no
					// replacement happens.
					string[] urlAndReplaceUrl = ReplaceToProxyURl.Split(',');
					string[] destinations = urlAndReplaceUrl[0].Split(';');

					startUrl = httpContextAccessor.HttpContext.Request.Scheme + "://" + httpContextAccessor.HttpContext.Request.Host.Value;
					if (urlAndReplaceUrl.Length > 1)
					{
						foreach (string s in destinations)
						{
							startUrl = startUrl.Replace(s, urlAndReplaceUrl[1]);
						}
					}
					if (startUrl.IndexOf("/" + _EntPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_EntPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _IRPPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_IRPPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _IFTAPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_IFTAPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _FuelTaxPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_FuelTaxPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _PermitPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_PermitPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _RoutingPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_RoutingPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _AuditTrackingPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_AuditTrackingPath, StringComparison.CurrentCultureIgnoreCase));
					}
					else if (startUrl.IndexOf("/" + _LicensePath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.startUrl = startUrl.Substring(0, startUrl.IndexOf(_LicensePath, StringComparison.CurrentCultureIgnoreCase));
					}
					else
					{
						this.startUrl = startUrl;
					}
					// When EntPath starts with ":" the root is left without a trailing slash, so a
					// port-style segment such as ":8443" joins directly to the host.
					if (!_EntPath.StartsWith(":") && !this.startUrl.EndsWith("/"))
					{
						this.startUrl += "/";
					}
					return this.startUrl;
				}
				else
				{
					// No request: the value from the last request-bound call is used, or the
					// local-host default if none happened yet.
					if (StringUtil.isEmpty(this.startUrl))
					{
						this.startUrl = "http://localhost";
					}
					// The local-host default stays without a slash; any other stored value gets
					// one.
					if (!this.startUrl.EndsWith("/") && !this.startUrl.EndsWith("localhost"))
					{
						this.startUrl += "/";
					}
					return this.startUrl;
				}
			}
		}

		/// <summary>
		/// EntPath and LoginPath differ only in the last route part, Default or Login.
		/// </summary>
		public String EntPath => StartUrl + _EntPath + "/General/ProcessRequest/Default";
		public String LoginPath => StartUrl + _EntPath + "/General/ProcessRequest/Login";
		public String _EntPath => configManager.getProperty("config", "EntPath");
		public String ValidPurchaseDate => configManager.getProperty("config", "ValidPurchaseDate");
		/// <summary>
		/// The application URLs are StartUrl plus the bare segment, with no route and no trailing
		/// slash; AppUrl adds the slash itself.
		/// </summary>
		public String ApplicationUrl => StartUrl + _EntPath;
		public String IRPApplicationUrl => StartUrl + _IRPPath;
		public String ReportApplicationUrl => StartUrl + _ReportPath;
		public String IftaApplicationUrl => StartUrl + _IFTAPath;
		public String FuelTaxApplicationUrl => StartUrl + _FuelTaxPath;
		public String PermitApplicationUrl => StartUrl + _PermitPath;
		public String AuditTrakingApplicationUrl => StartUrl + _AuditTrackingPath;
		public String LicenseApplicationUrl => StartUrl + _LicensePath;
		public String RoutingApplicationUrl => StartUrl + _RoutingPath;
		public String CVIEWInternalUrl => configManager.getProperty("config", "CVIEWInternalUrl");
		public String InternalUrlForRestApi => configManager.getProperty("config", "InternalUrlForRestApi");
		/// <summary>
		/// Internal URLs are based on InternalUrlForRestApi instead of the request, so they also
		/// work outside a request. No separator is added, so that setting needs its own trailing
		/// slash.
		/// </summary>
		public String EntApplicationInternalUrl => InternalUrlForRestApi + _EntPath;
		public String IRPApplicationInternalUrl => InternalUrlForRestApi + _IRPPath;
		public String ReportApplicationInternalUrl => InternalUrlForRestApi + _ReportPath;
		public String IftaApplicationInternalUrl => InternalUrlForRestApi + _IFTAPath;
		public String FuelTaxApplicationInternalUrl => InternalUrlForRestApi + _FuelTaxPath;
		public String AuditTrakingApplicationInternalUrl => InternalUrlForRestApi + _AuditTrackingPath;
		public String LicenseApplicationInternalUrl => InternalUrlForRestApi + _LicensePath;
		public String PermitApplicationInternalUrl => InternalUrlForRestApi + _PermitPath;
		public String RoutingApplicationInternalUrl => InternalUrlForRestApi + _RoutingPath;
		#endregion
		public String TOTAL_BUSINESS_DAYS => configManager.getProperty("config", "TOTAL_BUSINESS_DAYS");
		public String INTERNAL_USER_INTERVAL => configManager.getProperty("config", "INTERNAL_USER_INTERVAL");
		public String EXTERNAL_USER_INTERVAL => configManager.getProperty("config", "EXTERNAL_USER_INTERVAL");
		public String EXTERNAL_USER_INTERVAL_WARNING => configManager.getProperty("config", "EXTERNAL_USER_INTERVAL_WARNING");
		/// <summary>
		/// Numeric keys in this group go through StringUtil.ConvertToInt; the string ones are
		/// returned as stored.
		/// </summary>
		public int PASSWORD_REUSABILITY => StringUtil.ConvertToInt(configManager.getProperty("config", "PASSWORD_REUSABILITY"));
		public String BLOCK_SIZE => configManager.getProperty("config", "BLOCK_SIZE");
		public String DASHBOARD_BLOCK_SIZE => configManager.getProperty("config", "DASHBOARD_BLOCK_SIZE");
		public String IftaQuarterForCrdRmv => configManager.getProperty("config", "IftaQuarterForCrdRmv");
		public int IFTATaxReturnNoOfReturnYear => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.IFTATaxReturnNoOfReturnYear));
		public string GracePeriodMonth => configManager.getProperty("config", ConfigPropertiesKeys.GracePeriodMonth);

		public int CLIENT_SIDE_MAX_RECORDS => StringUtil.ConvertToInt(configManager.getProperty("config", "CLIENT_SIDE_MAX_RECORDS"));
		public String ServiceProviderReminderKey => configManager.getProperty("config", "ServiceProviderReminderKey");
		public String ADD_MAX_INV_ITEMS => configManager.getProperty("config", "ADD_MAX_INV_ITEMS");
		public String AdminCancelFlag => configManager.getProperty("config", "AdminCancelFlag");
		public String NO_OF_HISTORY_CHECK => configManager.getProperty("config", "NO_OF_HISTORY_CHECK");
		public String ACTIVE_DIRECTORY_CHECK
		{
			get { return configManager.getProperty("config", "ACTIVE_DIRECTORY_CHECK"); }
		}
		public String TimeOut => configManager.getProperty("config", "TimeOut");
		public String TimeOutForGenerateReport => configManager.getProperty("config", "TimeOutForGenerateReport");
		public String TimeOutWarn => configManager.getProperty("config", "TimeOutWarn");
		public String HoldVariance => configManager.getProperty("config", "holdVariance");
		public String LoginAttemptFail => configManager.getProperty("config", ConfigPropertiesKeys.LoginAttemptFail);

		/// <summary>
		/// Splits on ',' only, with no trimming, so "A, B" gives "A" and " B" and a caller
		/// comparing exact values will not match " B". A blank setting gives an empty list.
		/// </summary>
		public List<String> UserTypesNotAllowedFromLoginPage
		{
			get
			{
				List<String> UserTypesNotAllowedFromLoginPageLt = new List<string>();
				string UserTypesNotAllowedFromLoginPage = configManager.getProperty("config", ConfigPropertiesKeys.UserTypesNotAllowedFromLoginPage);
				if (StringUtil.isNotBlank(UserTypesNotAllowedFromLoginPage))
				{
					UserTypesNotAllowedFromLoginPageLt = UserTypesNotAllowedFromLoginPage.Split(',').ToList();
				}
				return UserTypesNotAllowedFromLoginPageLt;
			}
		}

		public SessionContext ChildSessionContext
		{
			get
			{
				SessionContext ChildSessionContext = new SessionContext();
				return ChildSessionContext;
			}
			set { }
		}

		public string LoginAttemptCount => configManager.getProperty("config", ConfigPropertiesKeys.LoginAttemptCount);
		public string CashDrawerHoldAllRecon => configManager.getProperty("config", ConfigPropertiesKeys.CashDrawerHoldAllRecon);
		public string escrow_types_allowed_for_all_application_payment => configManager.getProperty("config", ConfigPropertiesKeys.escrow_types_allowed_for_all_application_payment);
		public string BankAddress => configManager.getProperty("config", ConfigPropertiesKeys.BankAddress);

		/// <summary>
		/// A blank value gives 0. Any other text must be an integer, or Convert.ToInt32 throws
		/// FormatException.
		/// </summary>
		public int TransactionTimeout
		{
			get
			{
				int time = 0;
				String timeOut = configManager.getProperty("config", "TransactionTimeout");
				if (timeOut.Trim() != "")
				{
					time = Convert.ToInt32(timeOut);
				}
				return time;
			}
		}

		public string LcsTransactionUrl => configManager.getProperty("config", "LcsTransactionUrl");

		public String DMSUrl
		{
			get
			{
				String _DmsUrl = "";
				_DmsUrl = configManager.getProperty("config", "DMSUrl");
				return _DmsUrl;
			}
		}

		public String VIDInspUrl => configManager.getProperty("config", "VIDInspUrl");
		public string VID_ENTITY_ID => configManager.getProperty("config", "VID_ENTITY_ID");
		public string VID_API_KEY_ID => configManager.getProperty("config", "VID_API_KEY_ID");
		public string VID_API_KEY => configManager.getProperty("config", "VID_API_KEY");

		public string IntraStateURL => configManager.getProperty("config", "IntraStateURL");

		public String BridgeAnalysisUrl => configManager.getProperty("config", "BridgeAnalysisUrl");

		public String AuditTrackingUrl => configManager.getProperty("config", "AuditTrackingUrl");
		public String LicenseUrl => configManager.getProperty("config", "LicenseUrl");
		public String MobileDriverURL => configManager.getProperty("config", "MobileDriverURL");
		public String MobileDriverUserId => configManager.getProperty("config", "MobileDriverUserId");
		public String MobileDriverPassword => configManager.getProperty("config", "MobileDriverPassword");

		public string PrintServiceUrl
		{
			get
			{
				String PrintServiceUrl = "";
				PrintServiceUrl = configManager.getProperty("config", "PrintServiceUrl");
				return PrintServiceUrl;
			}
		}
		public string CVIEWUrl
		{
			get
			{
				String CVIEWUrl = "";
				CVIEWUrl = configManager.getProperty("config", "CVIEWUrl");
				return CVIEWUrl;
			}
		}
		public string ElnenorFirstUrl
		{
			get
			{
				String ElnenorFirstUrl = "";
				ElnenorFirstUrl = configManager.getProperty("config", "ElnenorFirstUrl");
				return ElnenorFirstUrl;
			}
		}
		public string CMVSEntViewUrl
		{
			get
			{
				String CMVSEntViewUrl = "";
				CMVSEntViewUrl = configManager.getProperty("config", "CMVSEntViewUrl");
				return CMVSEntViewUrl;
			}
		}
		/// <summary>
		/// Picks the base URL of the application that served the current request, with a trailing
		/// slash, by matching configured segments in the request's display URL. Returns "" when
		/// there is no request and the full display URL when nothing matches.
		/// </summary>
		public string AppUrl
		{
			get
			{
				String AppUrl = "";
				if (httpContextAccessor.HttpContext != null)
				{
					string[] urlAndReplaceUrl = ReplaceToProxyURl.Split(',');
					string[] destinations = urlAndReplaceUrl[0].Split(';');
					// GetDisplayUrl returns the whole request URL including path and query, so a
					// segment found in the query string also counts as a match.
					String requestUrl = UriHelper.GetDisplayUrl(httpContextAccessor.HttpContext.Request);
					// The first match in the order Ent, IRP, AuditTracking, IFTA, FuelTax, Permit,
					// License decides the result. An empty segment matches any URL, because
					// IndexOf of an empty string returns 0.
					if (requestUrl.IndexOf(_EntPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = ApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_IRPPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = IRPApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_AuditTrackingPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = AuditTrakingApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_IFTAPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = IftaApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_FuelTaxPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = FuelTaxApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_PermitPath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = PermitApplicationUrl + "/";
					}
					else if (requestUrl.IndexOf(_LicensePath, StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						AppUrl = LicenseApplicationUrl + "/";
					}
					else
					{
						AppUrl = requestUrl;
					}
				}
				return AppUrl;
			}
		}

		public string EntUrl => configManager.getProperty("config", "EntUrl");
		public string MenuItemsInSingleRow => configManager.getProperty("config", "MenuItemsInSingleRow");
		public string MoreLinkAfterMenuItem => configManager.getProperty("config", "MoreLinkAfterMenuItem");
		public string MenuFinderF => configManager.getProperty("config", "MenuFinderF");
		public int RenewalNoticeMergeFilePageThreshold => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.RenewalNoticeMergeFilePageThreshold));

		public String CallE26 => configManager.getProperty("config", "CallE26");
		public string OOAvailable => configManager.getProperty("config", "OOAvailable");

		#region CredeintialService
		/// <summary>
		/// Credential activity runs under the IRP application URL. The service path relies on
		/// AppUrl ending in "/", which holds for every matched application but not for the raw-URL
		/// fallback.
		/// </summary>
		public string CredentialsActivityPath => IRPApplicationUrl;
		public string CredeintialAssignmentActivityServicePath => AppUrl + "WCF/CredeintialAssignmentActivityService.svc";
		#endregion
		/// <summary>
		/// Root folder for the "outPutFiles" paths; CurrentDirectory reads the same key.
		/// </summary>
		public string EntCurrentDirectory => configManager.getProperty("outPutFiles", "currentDirectory");

		/// <summary>
		/// Integer view of the BLOCK_SIZE key that BLOCK_SIZE returns as a string. Blank gives 0;
		/// other text must be an integer.
		/// </summary>
		public Int32 BlockSize
		{
			get
			{
				Int32 blockSize = 0;
				String size = configManager.getProperty("config", "BLOCK_SIZE");
				if (size.Trim() != "")
				{
					blockSize = Convert.ToInt32(size);
				}
				return blockSize;
			}
		}

		public string WaterMarkTxt => configManager.getProperty("config", "WaterMarkTxt");

		/// <summary>
		/// Integer view of the same key that ADD_MAX_INV_ITEMS returns as text, with the same
		/// blank-gives-0 rule.
		/// </summary>
		public int AddMaxInvItems
		{
			get
			{
				int itemsToAdd = 0;
				String size = configManager.getProperty("config", "ADD_MAX_INV_ITEMS");
				if (size.Trim() != "")
				{
					itemsToAdd = Convert.ToInt32(size);
				}
				return (itemsToAdd);
			}
		}
		public string InventoryLocForADM => configManager.getProperty("config", "InventoryLocForADM");

		/// <summary>
		/// Blank gives 0; any other text must be an integer, or Convert.ToInt32 throws
		/// FormatException.
		/// </summary>
		public int NoOfCabCardRange
		{
			get
			{
				int CabCardRange = 0;
				String Range = configManager.getProperty("config", "NoOfCabCardRange");
				if (Range.Trim() != "")
				{
					CabCardRange = Convert.ToInt32(Range);
				}
				return (CabCardRange);
			}
		}

		public int NoOfTimeLoopAllowed
		{
			get
			{
				int TimeLoopAllowed = 0;
				String Range = configManager.getProperty("config", "NoOfTimeLoopAllowed");
				if (Range.Trim() != "")
				{
					TimeLoopAllowed = Convert.ToInt32(Range);
				}
				return (TimeLoopAllowed);
			}
		}

		public string CartExpDays => configManager.getProperty("config", "CartExpDays");
		public String NsfCheckEntry => configManager.getProperty("config", ConfigPropertiesKeys.NsfCheckEntry);
		public string RestrictRoles => configManager.getProperty("config", "RestrictRoles");
		public string RoleLBP => configManager.getProperty("config", "RoleLBP");
		public string ROUser => configManager.getProperty("config", "ROUser");
		public string RestrictOffice => configManager.getProperty("config", "RestrictOffice");
		public string SuperRoles => configManager.getProperty("config", "SuperRoles");
		public string SalesTaxAllowRoles => configManager.getProperty("config", "SalesTaxAllowRoles");
		public string AllowOfficeForSkipDocumentRequirement => configManager.getProperty("config", "AllowOfficeForSkipDocumentRequirement");
		public string AdminRoles => configManager.getProperty("config", "AdminRoles");
		public string Roles => configManager.getProperty("config", "Roles");
		public string MultipleDepositAllow => configManager.getProperty("config", "MultipleDepositAllow");
		/// <summary>
		/// These batch and temporary folders are EntCurrentDirectory joined with a relative
		/// "outPutFiles" value, with no date folder and no separator added.
		/// </summary>
		public string ApprovedAllRefundsBatchFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", "ApprovedAllRefundsBatchFilePath");
		public string PeopleSoftBatchFilePath => EntCurrentDirectory + configManager.getProperty("outPutFiles", "PeopleSoftBatchFilePath");
		public string TemporaryFiles => EntCurrentDirectory + configManager.getProperty("outPutFiles", "TemporaryFiles");
		public string max_over_payment_amount => configManager.getProperty("config", ConfigPropertiesKeys.max_over_payment_amount);
		public string max_allowed_payment_type => configManager.getProperty("config", ConfigPropertiesKeys.max_allowed_payment_type);
		public string over_payment_check => configManager.getProperty("config", ConfigPropertiesKeys.over_payment_check);
		public string allow_payment_after_bus_day_exp => configManager.getProperty("config", ConfigPropertiesKeys.allow_payment_after_bus_day_exp);
		public string EndTime_Payment_ErrorMesageType_Warrring => configManager.getProperty("config", ConfigPropertiesKeys.EndTime_Payment_ErrorMesageType_Warrring);
		public string IsVELLENOAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsVELLENOAvailable);
		public string SkipLCSForCredentials => configManager.getProperty("config", ConfigPropertiesKeys.SkipLCSForCredentials);
		public string IsTLSConfiguration => configManager.getProperty("config", ConfigPropertiesKeys.IsTLSConfiguration);
		public string BusMaxSeats => configManager.getProperty("config", ConfigPropertiesKeys.BusMaxSeats);
		public string IsOOAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsOOAvailable);
		public string RestrictVeh => configManager.getProperty("config", ConfigPropertiesKeys.RestrictVeh);
		public string ContactSupervisor => configManager.getProperty("config", ConfigPropertiesKeys.ContactSupervisor);
		public string RestrictedUser => configManager.getProperty("config", ConfigPropertiesKeys.RestrictedUser);
		public string AppUrlPathForEmailNotification => configManager.getProperty("config", ConfigPropertiesKeys.AppUrlPathForEmailNotification);
		public string RestrictedUserforEnterprise => configManager.getProperty("config", ConfigPropertiesKeys.RestrictedUserforEnterprise);
		public string RestrictedUserforPermit => configManager.getProperty("config", ConfigPropertiesKeys.RestrictedUserforPermit);
		public string PaymentCancelAllowForDistribution => configManager.getProperty("config", ConfigPropertiesKeys.PaymentCancelAllowForDistribution);
		public string Cash_drawer_show_System_total => configManager.getProperty("config", ConfigPropertiesKeys.Cash_drawer_show_System_total);
		public string VehicleWiseRefund => configManager.getProperty("config", "VehicleWiseRefund");
		public string DocumentCollectionCollectedFlag => configManager.getProperty("config", "DocumentCollectionCollectedFlag");
		public string maxPaymentByCarditCard => configManager.getProperty("config", ConfigPropertiesKeys.maxPaymentByCarditCard);
		public string minAmtForRefundInDeleteVehicel => configManager.getProperty("config", ConfigPropertiesKeys.minAmtForRefundInDeleteVehicel);
		/// <summary>
		/// Convert.ToInt32 on a string returns 0 for null but throws FormatException for empty or
		/// non-numeric text.
		/// </summary>
		public int minAmountForRefundInAudit => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.minAmountForRefundInAudit));
		public string TempPasswrdExp => configManager.getProperty("config", ConfigPropertiesKeys.TempPasswrdExp);
		public string PrePaidPrePopulate => configManager.getProperty("config", ConfigPropertiesKeys.PrePaidPrePopulate);
		public string StoredCreditPrePopulate => configManager.getProperty("config", ConfigPropertiesKeys.StoredCreditPrePopulate);
		public string Adobe_Reader => configManager.getProperty("config", "Adobe_Reader");
		public string Silver_Light => configManager.getProperty("config", "Silver_Light");
		public string Java_Runtime_Enviornment => configManager.getProperty("config", "Java_Runtime_Enviornment");
		public string Internet_Explorer => configManager.getProperty("config", "Internet_Explorer");
		public string Mozilla_FireFox => configManager.getProperty("config", "Mozilla_FireFox");
		public string TemplateParentFolder => configManager.getProperty("outPutFiles", ConfigPropertiesKeys.TemplateParentFolder);
		/// <summary>
		/// The template folders append fixed subfolder names ending in "/", so TemplateParentFolder
		/// must end with a separator for the paths to be valid.
		/// </summary>
		public string ReportTemplate => TemplateParentFolder + "ReportTemplate/";
		public string EmailTemplate => TemplateParentFolder + "EmailTemplate/";
		public string LetterTemplatePath => TemplateParentFolder + "CorrespondenceTemplate/";
		public string CorrReportPublishPath => configManager.getProperty("outPutFiles", ConfigPropertiesKeys.CorrReportPublishPath);
		public string Allow_DeleteComment => configManager.getProperty("config", ConfigPropertiesKeys.Allow_DeleteComment);

		/// <summary>
		/// Same Convert.ToInt32 rule: a missing key gives 0 and malformed text throws.
		/// </summary>
		public Int32 RequestTimeOut => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.RequestTimeOut));
		public string CViewPrismUserID => configManager.getProperty("config", ConfigPropertiesKeys.CViewPrismUserID);
		public string CViewPrismPassword
		{
			get
			{
				String CViewPrismPassword = configManager.getProperty("config", ConfigPropertiesKeys.CViewPrismPassword);
				if (StringUtil.isEmpty(CViewPrismPassword))
				{
					return "";  // No need to decrypt as its Plain Text in Config
				}
				else
				{
					return "";  // No need to decrypt as its Plain Text in Config
				}
			}
		}
		public string CViewPrismURL => configManager.getProperty("config", ConfigPropertiesKeys.CViewPrismUrl);
		public string IsAPServiceAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsAPServiceAvailable);
		public string IsDOJServiceAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsDOJServiceAvailable);


		public string APServiceUserName => configManager.getProperty("config", ConfigPropertiesKeys.APServiceUserName);
		public string APServicePassword => configManager.getProperty("config", ConfigPropertiesKeys.APServicePassword);
		public string IsCVIEWPrismAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsCVIEWPrismAvailable);
		/// <summary>
		/// Converted through StringUtil.ConvertToDecimal rather than decimal.Parse.
		/// </summary>
		public decimal CountyDistributionFactor => StringUtil.ConvertToDecimal(configManager.getProperty("config", "CountyDistributionFactor"));

		public bool IsBrowserAllow => configManager.getProperty("config", ConfigPropertiesKeys.IsBrowserAllow) == "Y";
		public string IsCVIEWCallSingleTime => configManager.getProperty("config", ConfigPropertiesKeys.IsCVIEWCallSingleTime);
		public string IsUCRValidation => configManager.getProperty("config", ConfigPropertiesKeys.IsUCRValidation);
		public string AddressValidationType => configManager.getProperty("config", ConfigPropertiesKeys.AddressValidationType); //getting from property file
		public string RestrictSuspensionLetterTypes => configManager.getProperty("config", ConfigPropertiesKeys.RestrictSuspensionLetterTypes);
		public string IsGRATISServicesAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsGRATISServicesAvailable);
		public string IsCredntialSendThroughEmail => configManager.getProperty("config", ConfigPropertiesKeys.IsCredntialSendThroughEmail);
		public string VINDVehicleTypes => configManager.getProperty("config", ConfigPropertiesKeys.VINDVehicleTypes);
		public string PreRequisitesDBAndInterfaceInfo => configManager.getProperty("config", ConfigPropertiesKeys.PreRequisitesDBAndInterfaceInfo);
		public string VINDVehTypesInd => configManager.getProperty("config", ConfigPropertiesKeys.VINDVehTypesInd);
		public string VINDBodyStyleInd => configManager.getProperty("config", ConfigPropertiesKeys.VINDBodyStyleInd);
		public string MaxNoOfVehAndMaxBal => configManager.getProperty("config", ConfigPropertiesKeys.MaxNoOfVehAndMaxBal);
		public string PrerequisitesF => configManager.getProperty("config", ConfigPropertiesKeys.PrerequisitesF);
		public string GratisBatchQueueFilePath => configManager.getProperty("config", ConfigPropertiesKeys.GratisBatchQueueFilePath);
		public string VendorId => configManager.getProperty("config", ConfigPropertiesKeys.VendorId);
		public string ITIUserName => configManager.getProperty("config", ConfigPropertiesKeys.ITIUserName);
		public string ITIPassword => configManager.getProperty("config", ConfigPropertiesKeys.ITIPassword);

		public string IsOverrideonGratisSuspendedVeh => configManager.getProperty("config", ConfigPropertiesKeys.IsOverrideonGratisSuspendedVeh);
		public string IsAddressLookUpAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsAddressLookUpAvailable);
		public string IsDMVMFAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsDMVMFAvailable);
		public int HVUTWeightCheck => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.HVUTWeightCheck));
		public String TitleMOVRSAvailable => configManager.getProperty("config", ConfigPropertiesKeys.TitleMOVRSAvailable);
		public String SalesTaxAvailable => configManager.getProperty("config", ConfigPropertiesKeys.SalesTaxAvailable);
		public String PaymentPlanNoficationDays => configManager.getProperty("config", ConfigPropertiesKeys.PaymentPlanNoficationDays);
		public String AllowedSuppForQuarterPayment => configManager.getProperty("config", ConfigPropertiesKeys.AllowedSuppForQuarterPayment);
		public String AllowSalesTaxCalSup => configManager.getProperty("config", ConfigPropertiesKeys.AllowSalesTaxCalSup);
		public decimal RenewalAmountForQuarterPayment => StringUtil.ConvertToDecimal(configManager.getProperty("config", ConfigPropertiesKeys.RenewalAmountForQuarterPayment));

		/// <summary>
		/// The setting holds "day,month", and the date falls in the current year. Example: "15,6"
		/// gives the 15th of June of this year. An impossible day or month makes the DateTime
		/// constructor throw ArgumentOutOfRangeException, and a value without a comma throws
		/// IndexOutOfRangeException.
		/// </summary>
		public DateTime SecondQuarterDateMonth
		{
			get
			{
				string tempSecondQuarterDateMonth = configManager.getProperty("config", ConfigPropertiesKeys.SecondQuarterDateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempSecondQuarterDateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempSecondQuarterDateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime ThirdQuarterDateMonth
		{
			get
			{
				string tempThirdQuarterDateMonth = configManager.getProperty("config", ConfigPropertiesKeys.ThirdQuarterDateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempThirdQuarterDateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempThirdQuarterDateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime FourthQuarterDateMonth
		{
			get
			{
				string tempFourthQuarterDateMonth = configManager.getProperty("config", ConfigPropertiesKeys.FourthQuarterDateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempFourthQuarterDateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempFourthQuarterDateMonth.Split(',')[0].Trim()));
			}
		}

		/// <summary>
		/// Same "day,month" format as the quarter dates above. It is rebuilt on each access, so the
		/// year follows the system clock.
		/// </summary>
		public DateTime SecondQuarterProcess3DateMonth
		{
			get
			{
				string tempSecondQuarterProcess3DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.SecondQuarterProcess3DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempSecondQuarterProcess3DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempSecondQuarterProcess3DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime ThirdQuarterProcess3DateMonth
		{
			get
			{
				string tempThirdQuarterProcess3DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.ThirdQuarterProcess3DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempThirdQuarterProcess3DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempThirdQuarterProcess3DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime FourthOctoQuarterProcess3DateMonth
		{
			get
			{
				string tempFourthOctoQuarterProcess3DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.FourthOctoQuarterProcess3DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempFourthOctoQuarterProcess3DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempFourthOctoQuarterProcess3DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime SecondQuarterProcess4DateMonth
		{
			get
			{
				string tempSecondQuarterProcess4DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.SecondQuarterProcess4DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempSecondQuarterProcess4DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempSecondQuarterProcess4DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime ThirdQuarterProcess4DateMonth
		{
			get
			{
				string tempThirdQuarterProcess4DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.ThirdQuarterProcess4DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempThirdQuarterProcess4DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempThirdQuarterProcess4DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime FourthQuarterProcess4DateMonth
		{
			get
			{
				string tempFourthQuarterProcess4DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.FourthQuarterProcess4DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempFourthQuarterProcess4DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempFourthQuarterProcess4DateMonth.Split(',')[0].Trim()));
			}
		}

		/// <summary>
		/// RWC process dates use the same "day,month" format in the current year.
		/// </summary>
		public DateTime RWCProcess1DateMonth
		{
			get
			{
				string tempRWCProcess1DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.RWCProcess1DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempRWCProcess1DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempRWCProcess1DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime RWCProcess2DateMonth
		{
			get
			{
				string tempRWCProcess2DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.RWCProcess2DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempRWCProcess2DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempRWCProcess2DateMonth.Split(',')[0].Trim()));
			}
		}

		public DateTime RWCProcess3DateMonth
		{
			get
			{
				string tempRWCProcess3DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.RWCProcess3DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempRWCProcess3DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempRWCProcess3DateMonth.Split(',')[0].Trim()));
			}
		}

		/// <summary>
		/// Same "day,month" format as the quarter dates above.
		/// </summary>
		public DateTime QuarterProcess1DateMonth
		{
			get
			{
				string tempQuarterProcess1DateMonth = configManager.getProperty("config", ConfigPropertiesKeys.QuarterProcess1DateMonth);
				return new DateTime(DateTime.Now.Year, Convert.ToInt32(tempQuarterProcess1DateMonth.Split(',')[1].Trim()), Convert.ToInt32(tempQuarterProcess1DateMonth.Split(',')[0].Trim()));
			}
		}

		/// <summary>
		/// Day counts parsed through StringUtil.ConvertToInt.
		/// </summary>
		public int QuarterlyPenaltyDueDays => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.QuarterlyPenaltyDueDays));
		public int SalesTaxDistributionDueDay => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.SalesTaxDistributionDueDay));

		public string IsNADAAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsNADAAvailable);

		public string IsNewDalvaroTitleRequired => configManager.getProperty("config", ConfigPropertiesKeys.IsNewDalvaroTitleRequired);
		public string UseCMCSInventory => configManager.getProperty("config", "UseCMCSInventory");
		public string LogoPlateAssignmentAccount => configManager.getProperty("config", "LogoPlateAssignmentAccount");
		public string AllowDuplicateUSDOT => configManager.getProperty("config", ConfigPropertiesKeys.AllowDuplicateUSDOT);
		public String TearDays => configManager.getProperty("config", ConfigPropertiesKeys.TearDays);
		public string BackUpDaysBefore => configManager.getProperty("config", "BATCH_REPORT_BACK_UP_DAYS_BEFORE");
		public string IsOscarAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsOscarAvailable);

		public string OscarCreditCardUserID => configManager.getProperty("config", ConfigPropertiesKeys.OscarCreditCardUserID);
		public string OscarCreditCardPassword => configManager.getProperty("config", ConfigPropertiesKeys.OscarCreditCardPassword);

		public string KIOSKUserLocation => configManager.getProperty("config", ConfigPropertiesKeys.KIOSKUserLocation);
		public string KIOSKUserId => configManager.getProperty("config", ConfigPropertiesKeys.KIOSKUserId);
		public string WebUserLocation => configManager.getProperty("config", ConfigPropertiesKeys.WebUserLocation);
		public string LocationsAndWebUsers => configManager.getProperty("config", ConfigPropertiesKeys.LocationsAndWebUsers);
		public string WebUserId => configManager.getProperty("config", ConfigPropertiesKeys.WebUserId);
		public string DOJUserId => configManager.getProperty("config", ConfigPropertiesKeys.DOJUserId);
		public string DOJUserLocation => configManager.getProperty("config", ConfigPropertiesKeys.DOJUserLocation);
		public string DOJSendResponse => configManager.getProperty("config", ConfigPropertiesKeys.DOJSendResponse);
		public string DOJSendMaxRecord => configManager.getProperty("config", ConfigPropertiesKeys.DOJSendMaxRecord);
		public string DOJServiceLink => configManager.getProperty("config", ConfigPropertiesKeys.DOJServiceLink);

		public string CollectIRPMaxRecord => configManager.getProperty("config", ConfigPropertiesKeys.CollectIRPMaxRecord);
		public string BatchOfficeLocation => configManager.getProperty("config", ConfigPropertiesKeys.BatchOfficeLocation);
		public string BatchOfficeUserId => configManager.getProperty("config", ConfigPropertiesKeys.BatchOfficeUserId);
		public string SuretyBondMinimumAmount => configManager.getProperty("config", "SuretyBondMinimumAmount");
		public string SkipReconcileDepositForWebUser => configManager.getProperty("config", ConfigPropertiesKeys.SkipReconcileDepositForWebUser);

		public string AUDIT_STRATIFICATION_PERCENT => configManager.getProperty("config", "AuditStratificationPercentage");
		public string NoofSampleVehicle => configManager.getProperty("config", "NoofSampleVehicle");
		public string AuditSamplingPercentage => configManager.getProperty("config", "AuditSamplingPercentage");

		public string IsOscarHUTAvailable => configManager.getProperty("config", ConfigPropertiesKeys.IsOscarHUTAvailable);
		public string OscarHutValidateUserID => configManager.getProperty("config", ConfigPropertiesKeys.OscarHutValidateUserID);
		public string OscarHutValidatePassword => configManager.getProperty("config", ConfigPropertiesKeys.OscarHutValidatePassword);

		public string CMVReportHeader => configManager.getProperty("config", ConfigPropertiesKeys.CMVReportHeader);
		public string CCPaymentReportHeader => configManager.getProperty("config", ConfigPropertiesKeys.CCPaymentReportHeader);

		public string ActiveDirectoryUserId => configManager.getProperty("config", "ActiveDirectoryUserId");
		public string ActiveDirectoryPassword => configManager.getProperty("config", "ActiveDirectoryPassword");
		public string AppPingTimeInMilliSeconds => configManager.getProperty("config", "AppPingTimeInMilliSeconds");
		public string AuditSelection_Mileage => configManager.getProperty("config", ConfigPropertiesKeys.AuditSelection_Mileage);
		public string TitlePath => configManager.getProperty("config", ConfigPropertiesKeys.TitlePath);
		public string VehCntUpperLimit4BatchBillingWarning => configManager.getProperty("config", ConfigPropertiesKeys.VehCntUpperLimit4BatchBillingWarning);
		public string IsPurgeAllow => configManager.getProperty("config", ConfigPropertiesKeys.IsPurgeAllow);
		public string MonthRangeSafetyForPurgeData => configManager.getProperty("config", ConfigPropertiesKeys.MonthRangeSafetyForPurgeData);
		public string MonthRangeSafetyForPurgeLogTable => configManager.getProperty("config", ConfigPropertiesKeys.MonthRangeSafetyForPurgeLogTable);
		public string MonthRangeSafetyForPurgeReports => configManager.getProperty("config", ConfigPropertiesKeys.MonthRangeSafetyForPurgeReports);
		public string GVW54999 => configManager.getProperty("config", ConfigPropertiesKeys.GVW54999);
		public string YearRangePurgeLog => configManager.getProperty("config", ConfigPropertiesKeys.YearRangeForPurgeLog);
		public int BucketSizeForTearNCarbcardPrint => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.BucketSizeForTearNCarbcardPrint));
		public string ADMStartBussDayTime => configManager.getProperty("config", ConfigPropertiesKeys.ADMStartBussDayTime);
		public string DefaultStartBusinessDayTime => configManager.getProperty("config", ConfigPropertiesKeys.DefaultStartBusinessDayTime);
		public string AllowedSuppCancel4LargeVehicles => configManager.getProperty("config", ConfigPropertiesKeys.AllowedSuppCancel4LargeVehicles);
		public string VehicleCount4CancelLargeVehicles => configManager.getProperty("config", ConfigPropertiesKeys.VehicleCount4CancelLargeVehicles);
		public string CViewValidationCheckFlag => configManager.getProperty("config", ConfigPropertiesKeys.CViewCheckFlag);
		public string PrismValidationCheckFlag => configManager.getProperty("config", ConfigPropertiesKeys.PrismCheckFlag);
		public string OptionalCViewValidationCheckFlag => configManager.getProperty("config", ConfigPropertiesKeys.OptionalCViewCheckFlag);
		/// <summary>
		/// Only the exact text "Y" enables codes. getdictionaryforCacheAppMsg reads the same key on
		/// its own when it builds message text.
		/// </summary>
		public bool ShowErrorCode => configManager.getProperty("config", "ShowErrorCode") == "Y";

		/// <summary>
		/// Reads the "add" children of the first scope element under the root into a code-to-text
		/// dictionary. When a code repeats, the first entry wins. The text gets a "[type] " prefix
		/// only when the third attribute is named MESSAGETYPE (any case). If no scope element
		/// exists, an empty dictionary is returned.
		/// </summary>
		public Dictionary<String, String> getdictionaryforCache(string scope, string filename)
		{
			Dictionary<String, String> dict = null;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(filename);
				// Same layout rule as the application message files: the declaration first, then
				// the root element holding the scope elements.
				XmlNodeList elemList = doc.FirstChild.NextSibling.SelectNodes(scope);
				dict = new Dictionary<string, string>();
				if (elemList.Count > 0)
				{
					XmlNodeList keyValue = elemList[0].SelectNodes("add");
					for (int i = 0; i < keyValue.Count; i++)
					{
						string keyString = keyValue[i].Attributes[0].InnerText;
						string valString = keyValue[i].Attributes[1].InnerText;
						if (keyValue[i].Attributes.Count > 2 && keyValue[i].Attributes[2].Name.ToUpper() == "MESSAGETYPE")
						{
							string msgType = keyValue[i].Attributes[2].InnerText;
							valString = "[" + msgType + "] " + valString;
						}
						// Duplicate codes are skipped rather than thrown, unlike the language keys
						// in getdictionaryforCacheAppMsg.
						if (!dict.ContainsKey(keyString))
						{
							dict.Add(keyString, valString);
						}
					}
				}
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return dict;
		}

		/// <summary>
		/// Looks up Irpcode in the interface message dictionary. An unknown code or blank text
		/// falls back to the "ERRNOTFOUND" entry, which must exist or indexing throws
		/// KeyNotFoundException. The result is "code: text" only when the ShowErrorCode setting and
		/// the argument are both set.
		/// </summary>
		public String MTInterfacesErrorMessages(String Irpcode, bool showErrorCode)
		{
			Dictionary<String, String> interfaceMessages = CacheInterfacesMainFrameErrormessage;
			String message = "";
			SessionContext sessionContext = SessionContext;
			if (interfaceMessages.ContainsKey(Irpcode))
			{
				message = interfaceMessages[Irpcode];
			}
			if (StringUtil.isNotBlank(message))
			{
				if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
				{
					sessionContext.UserLanguagePref = Constants.LanguagePreferences.ENGLISH;
					Dictionary<String, String> englishMessages = CacheLcsErrormessage;
					if (englishMessages.ContainsKey(Irpcode))
					{
						message = englishMessages[Irpcode];
					}
					sessionContext.UserLanguagePref = Constants.LanguagePreferences.FRENCH;
				}
			}
			else
			{
				message = interfaceMessages["ERRNOTFOUND"];
			}
			if (ShowErrorCode && showErrorCode)
			{
				return Irpcode + ": " + message;
			}
			else
			{
				return message;
			}
		}

		/// <summary>
		/// Looks up Irpcode in the LCS message dictionary for the session's language. For French
		/// web sessions, a missing or blank text is searched again in the English dictionary. When
		/// the ShowErrorCode setting and the argument are both set, " (code)" is appended.
		/// </summary>
		public String LcsErrorMessages(String Irpcode, bool showErrorCode)
		{
			Dictionary<String, String> lcsMessages = CacheLcsErrormessage;
			String message = "";
			WebSessionContext webSessionContext = null;
			if (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Session.GetSessionContext() != null)
			{
				webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
			}
			if (lcsMessages.ContainsKey(Irpcode))
			{
				message = lcsMessages[Irpcode];
			}
			if (StringUtil.isBlank(message))
			{
				if (webSessionContext != null)
				{
					// CacheLcsErrormessage picks its language from this same session object.
					// Switching the preference to English, reading the dictionary and switching
					// back is what fetches the English set; the restore must follow or the user
					// would stay on English.
					if (webSessionContext.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
					{
						webSessionContext.UserLanguagePref = Constants.LanguagePreferences.ENGLISH;
						Dictionary<String, String> englishMessages = CacheLcsErrormessage;
						if (englishMessages.ContainsKey(Irpcode))
						{
							message = englishMessages[Irpcode];
						}
						webSessionContext.UserLanguagePref = Constants.LanguagePreferences.FRENCH;
					}
				}
			}
			// Example: text "Card declined" with code "L12" gives "Card declined (L12)". A code
			// found in neither dictionary gives "" or " (L12)".
			if (ShowErrorCode && showErrorCode)
			{
				return message + " (" + Irpcode + ")";
			}
			else
			{
				return message;
			}
		}

		/// <summary>
		/// Returns the LCS message dictionary for the session's language, French only when the web
		/// session preference is "F". Each language is parsed from its own file on a cache miss and
		/// stored under its own key.
		/// </summary>
		public Dictionary<String, String> CacheLcsErrormessage
		{
			get
			{
				String langPref = Constants.LanguagePreferences.ENGLISH;
				if (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Session.GetSessionContext() != null)
				{
					WebSessionContext webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
					if (webSessionContext != null && StringUtil.equalsIgnoreCase(webSessionContext.UserLanguagePref, "F"))
					{
						langPref = "F";
					}
				}
				if (StringUtil.equalsIgnoreCase(langPref, "F"))
				{
					// The French key is the English key plus "_fr", so the two sets never
					// overwrite each other in the cache.
					var cacheKey = Constants.CacheKey.CachePattern.AppMessagePattern + Constants.CacheKey.LCSMessageSuffix + "_fr";
					if (cacheManager.GetData<Dictionary<String, String>>(cacheKey) != null)
					{
						return cacheManager.GetData<Dictionary<String, String>>(cacheKey);
					}
					else
					{
						Dictionary<String, String> lcsErrormessagesFrenchDictionary = getdictionaryforCache("lcserrormessages", appSettings.LcsErrorMessagesFrenchFilePath);
						cacheManager.SetData(cacheKey, lcsErrormessagesFrenchDictionary);
						return lcsErrormessagesFrenchDictionary;
					}
				}
				else
				{
					var cacheKey = Constants.CacheKey.CachePattern.AppMessagePattern + Constants.CacheKey.LCSMessageSuffix;
					if (cacheManager.GetData<Dictionary<String, String>>(cacheKey) != null)
					{
						return cacheManager.GetData<Dictionary<String, String>>(cacheKey);
					}
					else
					{
						Dictionary<String, String> lcsErrormessagesDictionary = getdictionaryforCache("lcserrormessages", appSettings.LcsErrorMessagesFilePath);
						cacheManager.SetData(cacheKey, lcsErrormessagesDictionary);
						return lcsErrormessagesDictionary;
					}
				}
			}
		}

		/// <summary>
		/// Returns the interface message dictionary for the SessionContext language. A cached entry
		/// is used when present; on a miss the file is parsed and returned but not stored, so each
		/// miss reads the file again.
		/// </summary>
		public Dictionary<String, String> CacheInterfacesMainFrameErrormessage
		{
			get
			{
				String langPref = Constants.LanguagePreferences.ENGLISH;
				SessionContext sessionContext = SessionContext;
				if (sessionContext != null && StringUtil.equalsIgnoreCase(sessionContext.UserLanguagePref, "F"))
				{
					langPref = "F";
				}
				if (StringUtil.equalsIgnoreCase(langPref, "F"))
				{
					if (cacheManager.GetData<Dictionary<String, String>>("MTInterface_fr") != null)
					{
						return cacheManager.GetData<Dictionary<String, String>>("MTInterface_fr");
					}
					else
					{
						return getdictionaryforCache("errormessages", appSettings.LcsErrorMessagesFrenchFilePath);
					}
				}
				else
				{
					if (cacheManager.GetData<Dictionary<String, String>>("MTInterface") != null)
					{
						return cacheManager.GetData<Dictionary<String, String>>("MTInterface");
					}
					else
					{
						return getdictionaryforCache("errormessages", appSettings.MainFrameErrorMessagesFilePath);
					}
				}
			}
		}

		public string Schema => configManager.getProperty("config", ConfigPropertiesKeys.Schema);
		public string GISDBSchema => configManager.getProperty("config", ConfigPropertiesKeys.GISDBSchema);
		public string SCHEMA_IFT => configManager.getProperty("config", ConfigPropertiesKeys.SCHEMA_IFT);
		public string SCHEMA_FTX => configManager.getProperty("config", ConfigPropertiesKeys.SCHEMA_FTX);
		public string SCHEMA_OO => configManager.getProperty("config", ConfigPropertiesKeys.SCHEMA_OO);
		public string SCHEMA_LIC => configManager.getProperty("config", ConfigPropertiesKeys.SCHEMA_LIC);
		public string CD_DB => configManager.getProperty("config", ConfigPropertiesKeys.CD_DB);
		public string TRANS_DB => configManager.getProperty("config", ConfigPropertiesKeys.TRANS_DB);
		public string Session_State => configManager.getProperty("config", ConfigPropertiesKeys.Session_State);

		public string AllowCanPmtWhenGratisFailed => configManager.getProperty("config", ConfigPropertiesKeys.AllowCanPmtWhenGratisFailed);
		public string HQOfficeLocation => configManager.getProperty("config", ConfigPropertiesKeys.HQOfficeLocation);
		public string BatchOffceId => configManager.getProperty("config", ConfigPropertiesKeys.BatchOffceId);



		public string XmlBadFileFolder => configManager.getProperty("config", ConfigPropertiesKeys.XmlBadFileFolder);
		public string XmlFileFolderName => configManager.getProperty("config", ConfigPropertiesKeys.XmlFileFolderName);

		public string SAFERCVIEWDailyXmlFileFolderName => configManager.getProperty("config", ConfigPropertiesKeys.SAFERCVIEWDailyXmlFileFolderName);
		public string SAFERCVIEWBaseLineXmlFileFolderName => configManager.getProperty("config", ConfigPropertiesKeys.SAFERCVIEWBaseLineXmlFileFolderName);
		public string FTPCVIEWDailyXmlFilePath => configManager.getProperty("config", ConfigPropertiesKeys.FTPCVIEWDailyXmlFilePath);
		public string FTPCVIEWBaselineXmlFilePath => configManager.getProperty("config", ConfigPropertiesKeys.FTPCVIEWBaselineXmlFilePath);

		public string SAFERCVIEWDailyXmlFileFolderNameIntrastate => configManager.getProperty("config", ConfigPropertiesKeys.SAFERCVIEWDailyXmlFileFolderNameIntrastate);
		public string SAFERCVIEWBaseLineXmlFileFolderNameIntrastate => configManager.getProperty("config", ConfigPropertiesKeys.SAFERCVIEWBaseLineXmlFileFolderNameIntrastate);
		public string IsCopySAFERCVIEWDailyBaseLineXmlFile => configManager.getProperty("config", ConfigPropertiesKeys.IsCopySAFERCVIEWDailyBaseLineXmlFile);
		public string DestinyFilePathForSFTP => configManager.getProperty("config", ConfigPropertiesKeys.DestinyFilePathForSFTP);
		public string LogTxtFileName => configManager.getProperty("config", ConfigPropertiesKeys.LogTxtFileName);
		public string LogXmlFileName => configManager.getProperty("config", ConfigPropertiesKeys.LogXmlFileName);
		public string trT0019FileName => configManager.getProperty("config", ConfigPropertiesKeys.trT0019FileName);
		public string trT0020FileName => configManager.getProperty("config", ConfigPropertiesKeys.trT0020FileName);
		public string trT0021FileName => configManager.getProperty("config", ConfigPropertiesKeys.trT0021FileName);
		public string trT0022FileName => configManager.getProperty("config", ConfigPropertiesKeys.trT0022FileName);
		public string trT0028FileName => configManager.getProperty("config", ConfigPropertiesKeys.trT0028FileName);
		public string logFileName => configManager.getProperty("config", ConfigPropertiesKeys.logFileName);
		public string badlogFileName => configManager.getProperty("config", ConfigPropertiesKeys.badlogFileName);
		public string LogFilesFolderName => configManager.getProperty("config", ConfigPropertiesKeys.LogFilesFolderName);
		public string ZipFilesFolderName => configManager.getProperty("config", ConfigPropertiesKeys.ZipFilesFolderName);
		public string commonPrefix => configManager.getProperty("config", ConfigPropertiesKeys.commonPrefix);
		public string XmlFileSize => configManager.getProperty("config", ConfigPropertiesKeys.XmlFileSize);

		public string ZipFiles => configManager.getProperty("config", ConfigPropertiesKeys.ZipFiles);
		public string SAFERSCHEMA => configManager.getProperty("config", ConfigPropertiesKeys.SAFERSCHEMA);
		public int BackOutAllowedUpTo => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.BackOutAllowedUpTo));
		public int NoOfDaysROBussDay => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.NoOfDaysROBussDay));
		public int DayOfWeekToStartBus => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.DayOfWeekToStartBus));

		public string SendLockingEmailNotification => configManager.getProperty("config", ConfigPropertiesKeys.SendLockingEmailNotification);
		public string PrintLocation => configManager.getProperty("config", ConfigPropertiesKeys.PrintLocation);

		public int SUSPROC1 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.SUSPROC1));
		public int SUSPROC2 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.SUSPROC2));
		public int AUDPROC1 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.AUDPROC1));
		public int AUDPROC2 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.AUDPROC2));
		public int _2290PRO1 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys._2290PRO1));
		public int _2290PRO2 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys._2290PRO2));
		public int INSTPRO1 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.INSTPRO1));
		public int INSTPRO2 => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.INSTPRO2));

		public string BatchLastUpdUserId => configManager.getProperty("config", ConfigPropertiesKeys.BatchLastUpdUserId);
		public string AuditRoles => configManager.getProperty("config", ConfigPropertiesKeys.AuditRoles);
		public string AuditApprovalRoles => configManager.getProperty("config", ConfigPropertiesKeys.AuditApprovalRoles);
		public string AuditQcrRoles => configManager.getProperty("config", ConfigPropertiesKeys.AuditQcrRoles);
		public string AuditQcrSupervisorRole => configManager.getProperty("config", ConfigPropertiesKeys.AuditQcrSupervisorRole);
		public string HearingOfficerRole => configManager.getProperty("config", ConfigPropertiesKeys.HearingOfficerRole);
		public string GeneralCounselorRole => configManager.getProperty("config", ConfigPropertiesKeys.GeneralCounselorRole);
		public string EmailToPrismTechSupport => configManager.getProperty("config", ConfigPropertiesKeys.EmailToPrismTechSupport);
		public string MainFrameUserId => configManager.getProperty("config", ConfigPropertiesKeys.MainFrameUserId);
		public string BatchMailingRootPath => configManager.getProperty("config", ConfigPropertiesKeys.BatchMailingRootPath);
		public Int32 BathMailingViewReportsCount => StringUtil.ConvertToInt(configManager.getProperty("config", "BathMailingViewReportsCount"));

		/// <summary>
		/// Splits the setting on ',', drops empty entries, then trims and upper-cases each entry.
		/// Example: " fee, Tax,," gives ["FEE", "TAX"]. A blank or whitespace setting gives an
		/// empty list.
		/// </summary>
		public List<String> ManualAdjustmentAllowedFor
		{
			get
			{
				List<string> ManualAdjustmentAllowedFor = new List<string>();
				string manualAdjustment = configManager.getProperty("config", ConfigPropertiesKeys.ManualAdjustmentAllowedFor);
				if (StringUtil.trimToNull(manualAdjustment) != null)
				{
					String[] manualAdjustmentLt = manualAdjustment.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					if (manualAdjustmentLt != null)
					{
						foreach (var s in manualAdjustmentLt)
						{
							ManualAdjustmentAllowedFor.Add(s.Trim().ToUpper());
						}
					}
				}
				return ManualAdjustmentAllowedFor;
			}
		}




		/// <summary>
		/// Same key as EntCurrentDirectory; DynamicImageGenerationPath below builds on this one.
		/// </summary>
		public string CurrentDirectory => configManager.getProperty("outPutFiles", "currentDirectory");

		/// <summary>
		/// PermitUrl and RoutingUrl read the same keys as _PermitPath and _RoutingPath but add no
		/// route, giving the bare application URL.
		/// </summary>
		public string PermitUrl => StartUrl + _PermitUrl;
		public string _PermitUrl => configManager.getProperty("config", ConfigPropertiesKeys.PermitPath);
		public string RoutingUrl => StartUrl + _RoutingUrl;
		public string _RoutingUrl => configManager.getProperty("config", ConfigPropertiesKeys.RoutingPath);

		public string TotalThresholdsAmount => configManager.getProperty("config", "TotalThresholdsAmount");
		public string RolesToForceForCloseCashDrawer => configManager.getProperty("config", "RolesToForceForCloseCashDrawer");
		public string EntLedgerUserIdDisableRole => configManager.getProperty("config", "EntLedgerUserIdDisableRole");
		public string CashThresholdsAmount => configManager.getProperty("config", "CashThresholdsAmount");
		public string IsCHFileFllowStandardization => configManager.getProperty("config", ConfigPropertiesKeys.IsCHFileFollowStandardization);
		public string CollectionRoles => configManager.getProperty("config", ConfigPropertiesKeys.CollectionRoles);

		public string EVREVANAccountingDateLogic => configManager.getProperty("config", ConfigPropertiesKeys.EVREVANAccountingDateLogic);
		public string StartMonthForFiscal => configManager.getProperty("config", ConfigPropertiesKeys.StartMonthForFiscal);
		public string EVREVANUserId => configManager.getProperty("config", ConfigPropertiesKeys.EVREVANUserId);
		public string EVREVANPassword => configManager.getProperty("config", ConfigPropertiesKeys.EVREVANPassword);

		public string SkipHoliday => configManager.getProperty("config", ConfigPropertiesKeys.SkipHoliday);
		public string JurCodeForBarCode => configManager.getProperty("config", ConfigPropertiesKeys.JurCodeForBarCode);

		public string ALLOW_TRAILERS_IN_CVIEW_SAFER => configManager.getProperty("config", ConfigPropertiesKeys.ALLOW_TRAILERS_IN_CVIEW_SAFER);

		/// <summary>
		/// CurrentDirectory joined with the relative image folder, with no separator added.
		/// </summary>
		public string DynamicImageGenerationPath => CurrentDirectory + configManager.getProperty("outPutFiles", "DynamicImageGenerationPath");

		public string IsParentChildFinanceIntegrate => configManager.getProperty("config", "IsParentChildFinanceIntegrate");
		public string FinanceRolesToChangeNSF => configManager.getProperty("config", ConfigPropertiesKeys.FinanceRolesToChangeNSF);

		#region URL Settings Method
		/// <summary>
		/// Entranet
		/// </summary>
		public string EntPingUrl => configuration["set the url"];
		/// <summary>
		/// IRP
		/// </summary>
		public string IRPPingUrl => configuration["set the url"];

		/// <summary>
		/// IFTA
		/// </summary>
		public string IFTAPingUrl => configuration["set the url"];

		/// <summary>
		/// FuelTax
		/// </summary>
		public string FuelTaxPingUrl => configuration["set the url"];

		/// <summary>
		/// Permit
		/// </summary>
		public string PermitPingUrl => configuration["set the url"];

		/// <summary>
		/// Routing
		/// </summary>
		public string RoutingPingUrl => configuration["set the url"];
		#endregion

		/// <summary>
		/// True only for the exact text "Y".
		/// </summary>
		public bool IsVinDecoderProxyRequire => (configManager.getProperty("config", ConfigPropertiesKeys.IsVinDecoderProxyRequire) == "Y");
		public string VinDecoderServiceUserName => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderServiceUserName);
		public string VinDecoderServicePassword => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderServicePassword);
		public string VinDecoderServiceAdditionalData => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderServiceAdditionalData);
		public string VinDecoderServiceRestUrl => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderServiceRestUrl);
		public string VinDecoderSessionServiceRestUrl => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderSessionServiceRestUrl);
		public int WaitTimeForCartAdd => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.WaitTimeForCartAdd));
		public string NameSearchPattern => configManager.getProperty("config", ConfigPropertiesKeys.NameSearchPattern);
		/// <summary>
		/// DateTime.MinValue stands for "not configured"; otherwise the text goes through
		/// StringUtil.ConvertToDateTime.
		/// </summary>
		public DateTime ConversionDate
		{
			get
			{
				DateTime ConversionDate = DateTime.MinValue;
				String conversionDate = configManager.getProperty("config", "ConversionDate");
				if (!StringUtil.isEmpty(conversionDate))
				{
					ConversionDate = StringUtil.ConvertToDateTime(conversionDate);
				}
				return ConversionDate;
			}
		}
		public string ReduceMPGBy => configManager.getProperty("config", ConfigPropertiesKeys.ReduceMPGBy);

		public string AuthenticationForInternalUser => configManager.getProperty("config", ConfigPropertiesKeys.AuthenticationForInternalUser);
		public string AuthenticationForExternalUser => configManager.getProperty("config", ConfigPropertiesKeys.AuthenticationForExternalUser);
		public string RefundBatchLeterTypes => configManager.getProperty("config", ConfigPropertiesKeys.RefundBatchLeterTypes);

		public string CviewClientType => configManager.getProperty("config", ConfigPropertiesKeys.CviewClientType);
		public string PrintServiceClientType => configManager.getProperty("config", ConfigPropertiesKeys.PrintServiceClientType);
		public string VinDecoderClientType => configManager.getProperty("config", ConfigPropertiesKeys.VinDecoderClientType);
		public string PrintServiceUserId => configManager.getProperty("config", ConfigPropertiesKeys.PrintServiceUserId);
		public string PrintServicePassword => configManager.getProperty("config", ConfigPropertiesKeys.PrintServicePassword);
		public string PrintServiceStartYear => configManager.getProperty("config", ConfigPropertiesKeys.PrintServiceStartYear);
		public string SelfRegMaxNumOfQues => configManager.getProperty("config", "SelfRegMaxNumOfQues");
		 
		public string WebPayClientTypeForExternalUsers => configManager.getProperty("config", ConfigPropertiesKeys.WebPayClientTypeForExternalUsers);
		public string WebPayClientTypeForInternalUsers => configManager.getProperty("config", ConfigPropertiesKeys.WebPayClientTypeForInternalUsers);

		public string CCIPAYUserId => configManager.getProperty("config", ConfigPropertiesKeys.CCIPAYUserId);
		public string CCIURL => configManager.getProperty("config", ConfigPropertiesKeys.CCIURL);
		public string CCIMERCHANTID => configManager.getProperty("config", ConfigPropertiesKeys.CCIMERCHANTID);
		public string CCIMERCHANTKEY => configManager.getProperty("config", ConfigPropertiesKeys.CCIMERCHANTKEY);
		public string CCISERVICECODE => configManager.getProperty("config", ConfigPropertiesKeys.CCISERVICECODE);

		public string LNPSBUCode => configManager.getProperty("config", ConfigPropertiesKeys.LNPSBUCode);
		public string LNPSProductName => configManager.getProperty("config", ConfigPropertiesKeys.LNPSProductName);
		public string LNPSPostBack => configManager.getProperty("config", ConfigPropertiesKeys.LNPSPostBack);
		public string LNPSTargetLink => configManager.getProperty("config", ConfigPropertiesKeys.LNPSTargetLink);

		public string WebPaymentServiceUserId => configManager.getProperty("config", ConfigPropertiesKeys.WebPaymentServiceUserId);
		public string WebPaymentServicePassword => configManager.getProperty("config", ConfigPropertiesKeys.WebPaymentServicePassword);

		public string TCMERCHANTID => configManager.getProperty("config", ConfigPropertiesKeys.TCMERCHANTID);
		public string TCMERCHANTKEY => configManager.getProperty("config", ConfigPropertiesKeys.TCMERCHANTKEY);
		public string TCSERVICECODE => configManager.getProperty("config", ConfigPropertiesKeys.TCSERVICECODE);

		public string FISTargetLink => configManager.getProperty("config", ConfigPropertiesKeys.FISTargetLink);
		public string FISReturnURL => configManager.getProperty("config", ConfigPropertiesKeys.FISReturnURL);
		public string FISCancelURL => configManager.getProperty("config", ConfigPropertiesKeys.FISCancelURL);
		public string FISPostBack => configManager.getProperty("config", ConfigPropertiesKeys.FISPostBack);

		/// <summary>
		/// A blank setting returns "" without calling the decryption. Otherwise the stored text is
		/// passed to Constants.AppUtil.getPasswordDecrypted and the decrypted text is returned.
		/// </summary>
		public string MerchantPassword
		{
			get
			{
				String Password = "";
				String merchantpassword = configManager.getProperty("config", ConfigPropertiesKeys.MerchantPassword);
				if (!StringUtil.isEmpty(merchantpassword))
				{
					Password = Constants.AppUtil.getPasswordDecrypted(merchantpassword, new DateTime(2001, 1, 1), "");
				}
				return Password;
			}
		}
		public string ServiceProviderRole => configManager.getProperty("config", ConfigPropertiesKeys.ServiceProviderRole);
		public string TelNoHelp_Fr => configManager.getODOWProperty("config", ConfigPropertiesKeys.TelNoHelp_Fr);

		/// <summary>
		/// Injected through the constructor and settable afterwards.
		/// </summary>
		public IUtilSettings_Dashboard Dashboard { get; set; }
		public bool MobileIntegration => configManager.getProperty("config", ConfigPropertiesKeys.MobileIntegration) == "Y";
		public bool GeneralAlertsFlag => configManager.getProperty("config", ConfigPropertiesKeys.GeneralAlertsFlag) == "Y";
		public string MobileDriverServiceUrl => configManager.getProperty("config", ConfigPropertiesKeys.MobileDriverServiceUrl);
		public Int32 MaxPassAlertCount => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.MaxPassAlertCount));
		public string RegistrationVerificationLink => configManager.getProperty("config", ConfigPropertiesKeys.RegistrationVerificationLink);
		public bool IsUICMasterLogging => configManager.getProperty("config", ConfigPropertiesKeys.IsUICMasterLogging) == "Y";
		public Int32 ValidTokenTimeDuration => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.ValidTokenTimeDuration));
		public Int32 VerficationCodeExpirationTime => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.VerficationCodeExpirationTime));
		/// <summary>
		/// The setting holds "first-second", split on '-' into two shorts in that order. Example:
		/// "1990-2030" gives [1990, 2030]. A value without '-' throws IndexOutOfRangeException, and
		/// a negative number would split wrongly.
		/// </summary>
		public List<short> YearRange
		{
			get
			{
				String yearRange = configManager.getProperty("config", ConfigPropertiesKeys.YearRange);
				List<short> rangeList = new List<short>();
				rangeList.Add(StringUtil.ConvertToShort(yearRange.Split('-')[0]));
				rangeList.Add(StringUtil.ConvertToShort(yearRange.Split('-')[1]));
				return rangeList;
			}
		}
		public String Mobile_Office_ID => configManager.getProperty("config", ConfigPropertiesKeys.Mobile_Office_ID);
		/// <summary>
		/// Read on each call of StartUrl and AppUrl; its "a;b,replacement" format is described at
		/// StartUrl.
		/// </summary>
		public string ReplaceToProxyURl => configManager.getProperty("config", ConfigPropertiesKeys.ReplaceToProxyURl);
		public string MDUserName => configManager.getProperty("config", ConfigPropertiesKeys.MDUserName);
		public string MDPassword => configManager.getProperty("config", ConfigPropertiesKeys.MDPassword);
		public string AppVersion => configManager.getProperty("config", ConfigPropertiesKeys.AppVersion);
		public string MBL_DRVR_VRSN => configManager.getProperty("config", ConfigPropertiesKeys.MBL_DRVR_VRSN);
		public string MOBILE_APP_ID => configManager.getProperty("config", ConfigPropertiesKeys.MOBILE_APP_ID);

		public string IsMPaymentService => configManager.getProperty("config", ConfigPropertiesKeys.IsMPaymentService);
		public string TANoOfDays => configManager.getProperty("config", ConfigPropertiesKeys.TANoOfDays);
		public string StaleDate => configManager.getProperty("config", "StaleDate");

		public string PermitCreditDays => configManager.getProperty("config", ConfigPropertiesKeys.PermitCreditDays);
		public string CommodityClass => configManager.getProperty("config", ConfigPropertiesKeys.CommodityClass);
		public string IntrastateCommodityClass => configManager.getProperty("config", ConfigPropertiesKeys.IntrastateCommodityClass);
		public string MaxGrossWeights => configManager.getProperty("config", ConfigPropertiesKeys.MaxGrossWeights);
		public string MaxGrossWeightsCA => configManager.getProperty("config", ConfigPropertiesKeys.MaxGrossWeightsCA);
		public string AllowExternalUserInvoicedTransactions => configManager.getProperty("config", ConfigPropertiesKeys.AllowExternalUserInvoicedTransactions);
		public int Renewallatepaneltydays => StringUtil.ConvertToInt(configManager.getProperty("config", "Renewallatepaneltydays"));
		public decimal AdjustMailingFeeLimit => StringUtil.ConvertToDecimal(configManager.getProperty("config", ConfigPropertiesKeys.AdjustMailingFeeLimit));


		////##################################
		///
		///For SFTP
		///
		////#################################
		public string PeopleSoftBatchFileSFTPPath => EntCurrentDirectory + configManager.getProperty("outPutFiles", "PeopleSoftBatchFileSFTPPath");
		/// <summary>
		/// The SFTP source folders sit under EntCurrentDirectory, like the other "outPutFiles"
		/// paths, with no date folder.
		/// </summary>
		public string BatchProcessDemographicBaselineProcessSFTPPath => EntCurrentDirectory + configManager.getProperty("outPutFiles", "BatchProcessDemographicBaselineProcessSFTPPath");
		public string BatchProcessDemographicDailyProcessSFTPPath => EntCurrentDirectory + configManager.getProperty("outPutFiles", "BatchProcessDemographicDailyProcessSFTPPath");
		public string AllowCardPaymentManually => configManager.getProperty("config", ConfigPropertiesKeys.AllowCardPaymentManually);
		public string UseSendFileAPI => configManager.getProperty("config", ConfigPropertiesKeys.UseSendFileAPI);
		public string AllowSingleSessionForUser => configManager.getProperty("config", ConfigPropertiesKeys.AllowSingleSessionForUser);
		/// <summary>
		/// Upload limits come through StringUtil.ConvertToInt; the values are used as stored, with
		/// no unit conversion here.
		/// </summary>
		public int MaxDocumentFileSizeUploadLimit => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.MaxDocumentFileSizeUploadLimit));
		public int MaxDocumentFileUploadLimit => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.MaxDocumentFileUploadLimit));
		public string SkipdocumentValidation => configManager.getProperty("config", ConfigPropertiesKeys.SkipdocumentValidation);

		public string IFTAReinstatementDays => configManager.getProperty("config", ConfigPropertiesKeys.IFTAReinstatementDays);
		public int OverageOfIFTADecals => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.OverageOfIFTADecals));
		public int LeasedVehicleWithApportionedPlatesPercentage => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.LeasedVehicleWithApportionedPlatesPercentage));
		public int NonIRPPlatedVehiclesPercentage => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.NonIRPPlatedVehiclesPercentage));
		public int LeasedVehiclelWithoutApportionedPlatesPercentage => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.LeasedVehiclelWithoutApportionedPlatesPercentage));
		public string IFTAUrlForSidebar => configManager.getProperty("config", ConfigPropertiesKeys.IFTAUrlForSidebar);
		public string IRPUrlForSidebar => configManager.getProperty("config", ConfigPropertiesKeys.IRPUrlForSidebar);
		public string TempTagsUrlForSidebar => configManager.getProperty("config", ConfigPropertiesKeys.TempTagsUrlForSidebar);
		public string USDOTUrlForSidebar => configManager.getProperty("config", ConfigPropertiesKeys.USDOTUrlForSidebar);
		public string GracePeriodMonthIFTA => configManager.getProperty("config", ConfigPropertiesKeys.GracePeriodMonthIFTA);
		public string IsUpdateDocumentByWebService => configManager.getProperty("config", ConfigPropertiesKeys.IsUpdateDocumentByWebService);
		public string SafetyUrlForSidebar => configManager.getProperty("config", ConfigPropertiesKeys.SafetyUrlForSidebar);
		public string Applogpath => configManager.getProperty("outPutFiles", ConfigPropertiesKeys.Applogfilepath);
		/// <summary>
		/// Only the exact text "Y" gives true for these flags.
		/// </summary>
		public bool XMLValidation => configManager.getProperty("config", ConfigPropertiesKeys.XmlValidation) == "Y";
		public bool SummaryCashDrawerByDate => configManager.getProperty("config", ConfigPropertiesKeys.SummaryCashDrawerByDate) == "Y";
		public string Miscellaneousfee => configManager.getProperty("config", ConfigPropertiesKeys.Miscellaneousfee);
		public string TurnOnTLS => configManager.getProperty("config", ConfigPropertiesKeys.TurnOnTLS);
		public int WaitTimeForSecondTimePaymnt => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.WaitTimeForSecondTimePaymnt));
		public string AuditLetterContentDays => configManager.getProperty("config", ConfigPropertiesKeys.AuditLetterContentDays);
		public string SendFileUri => configManager.getProperty("config", ConfigPropertiesKeys.SendFileUri);
		public string SendFileAPIUserID => configManager.getProperty("config", ConfigPropertiesKeys.SendFileAPIUserID);
		public string SendFileAPIPassword => configManager.getProperty("config", ConfigPropertiesKeys.SendFileAPIPassword);
		public string MainFrameFilesFolderName => configManager.getProperty("config", ConfigPropertiesKeys.MainFrameFilesFolderName);
		public string BRRSharedFilePath => configManager.getProperty("config", ConfigPropertiesKeys.BRRSharedFilePath);
		public string BRRReqBRRRequestBridgeListuestedBridge => configManager.getProperty("config", ConfigPropertiesKeys.BRRRequestBridgeList);
		public string BRRWEBAPI => configManager.getProperty("config", ConfigPropertiesKeys.BRRWEBAPI);
		public string BRRRETURNURL => configManager.getProperty("config", ConfigPropertiesKeys.BRRRETURNURL);
		public string CycleId => configManager.getProperty("config", ConfigPropertiesKeys.CycleId);
		public string Priority => configManager.getProperty("config", ConfigPropertiesKeys.Priority);
		public string StructuralAnalysisType => configManager.getProperty("config", ConfigPropertiesKeys.StructuralAnalysisType);
		public string ControllingRatingLevel => configManager.getProperty("config", ConfigPropertiesKeys.ControllingRatingLevel);
		public string AxleSpacingUnit => configManager.getProperty("config", ConfigPropertiesKeys.AxleSpacingUnit);
		public string WeightUnit => configManager.getProperty("config", ConfigPropertiesKeys.WeightUnit);
		public string RouteId => configManager.getProperty("config", ConfigPropertiesKeys.RouteId);
		public string TravelDirection => configManager.getProperty("config", ConfigPropertiesKeys.TravelDirection);
		public string WheelContactWidth => configManager.getProperty("config", ConfigPropertiesKeys.WheelContactWidth);
		public string WheelContactWidthUnit => configManager.getProperty("config", ConfigPropertiesKeys.WheelContactWidthUnit);
		public string ExtenralUser => configManager.getProperty("config", ConfigPropertiesKeys.ExternalUser);
		public string NotificationForPermanentVehicleVerification => configManager.getProperty("config", ConfigPropertiesKeys.NotificationForPermanentVehicleVerification);
		public int PermanentVehicleNotificaitonLetterReturned => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.PermanentVehicleNotificaitonLetterReturned));
		public int PermanentVehicleNotificaitonLetterPeriord => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.PermanentVehicleNotificaitonLetterPeriord));

		/// <summary>
		/// Taken straight from "outPutFiles", with no EntCurrentDirectory prefix, unlike the SFTP
		/// paths above.
		/// </summary>
		public string FinancialInterfaceFilePathForSFTP => configManager.getProperty("outPutFiles", ConfigPropertiesKeys.FinancialInterfaceFilePathForSFTP);

		public string CVIEWWCCallCredential => configManager.getProperty("config", ConfigPropertiesKeys.CVIEWWCCallCredential);
		public int SupplementLockingDuration => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.SupplementLockingDuration));
		public int BaseLineSuspendedVehicleYear => StringUtil.ConvertToInt(configManager.getProperty("config", ConfigPropertiesKeys.BaseLineSuspendedVehicleYear));

		public string RolesToChangePermitLocation => configManager.getProperty("config", "RolesToChangePermitLocation");
		public string HazWastePermitVendorLocation => configManager.getProperty("config", "HazWastePermitVendorLocation");

		/// <summary>
		/// Convert.ToInt32 returns 0 for a missing key and throws for malformed text.
		/// </summary>
		public int SupplementLockingDurationForPostpayment => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.SupplementLockingDurationForPostpayment));
		public int PermitRenewalMonthRange => Convert.ToInt32(configManager.getProperty("config", "PermitRenewalMonthRange"));
		public bool AllCashDrawerClosedBeforDeposite => configManager.getProperty("config", "AllCashDrawerClosedBeforDeposite") == "Y";
		public int IntrastateAuditMileage => Convert.ToInt32(configManager.getProperty("config", "IntrastateAuditMileage"));

		public string UploadCHIsREHasORValidate => configManager.getProperty("config", ConfigPropertiesKeys.UploadCHIsREHasORValidate);
		public string recaptchaPublicKey => configManager.getProperty("config", ConfigPropertiesKeys.recaptchaPublicKey);
		public string recaptchaPrivateKey => configManager.getProperty("config", ConfigPropertiesKeys.recaptchaPrivateKey);
		public string recaptchaURL => configManager.getProperty("config", ConfigPropertiesKeys.recaptchaURL);
		public string VerificationSourceValueForT0028VI3 => configManager.getProperty("config", ConfigPropertiesKeys.VerificationSourceValueForT0028VI3);

		public string SAFERPermitCVIEWDailyXmlFileFolderName => configManager.getProperty("config", ConfigPropertiesKeys.SAFERPermitCVIEWDailyXmlFileFolderName);

		public string IsCopySAFERPermitCVIEWDailyBaseLineXmlFile => configManager.getProperty("config", ConfigPropertiesKeys.IsCopySAFERPermitCVIEWDailyBaseLineXmlFile);
		public string SAFERPermitCVIEWBaselineXmlFileFolderName => configManager.getProperty("config", ConfigPropertiesKeys.SAFERPermitCVIEWBaselineXmlFileFolderName);

		public string IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile => configManager.getProperty("config", ConfigPropertiesKeys.IsCopySAFERPermitCVIEWBaselineBaseLineXmlFile);
		public string EmailBlastSleepMinute => configManager.getProperty("config", ConfigPropertiesKeys.EmailBlastSleepMinute);
		public string EmailBlastCountForSleep => configManager.getProperty("config", ConfigPropertiesKeys.EmailBlastCountForSleep);

		public string CallInterfacePaymentInquiry => configManager.getProperty("config", ConfigPropertiesKeys.CallInterfacePaymentInquiry);

		public string OutPutPath => configManager.getProperty("outPutFiles", "output.path");
		public string Version => configManager.getProperty("config", "Version");
		public string WebPayAmountRange
		{
			get
			{
				return configManager.getProperty("config", ConfigPropertiesKeys.WebPayAmountRange);

			}
		}
		public string WebPayAmountRangeUsd
		{
			get
			{
				return configManager.getProperty("config", ConfigPropertiesKeys.WebPayAmountRangeUsd);

			}
		}
		public string McsBulkFormatFilePath => configManager.getProperty("config", "McsBulkFormatFilePath");
		public int LicenseRevocationDayRange => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.LicenseRevocationDayRange));
		public int LicenseCitationDayRange => Convert.ToInt32(configManager.getProperty("config", ConfigPropertiesKeys.LicenseCitationDayRange));
		public string ProductionLiveDate => configManager.getProperty("config", "ProductionLiveDate");
		public String IRPAppCodeForMPG => configManager.getProperty("config", "IRPAppCodeForMPG");
		public String OOAppCodeForMPG => configManager.getProperty("config", "OOAppCodeForMPG");

		/// <summary>
		/// Collects Irpcode's message in every language listed in
		/// Constants.LanguagePreferencesDictionary that the message cache holds, tagging each with
		/// that entry's value. Each text is then shaped by the same rules as ErrorMessages. The
		/// cache is read through Constants.UtilSettings, not through this instance's
		/// CacheApplicationMessage.
		/// </summary>
		public List<MAlertMessageDto> GetMultiLanguageErrorMessages(String Irpcode, bool showErrorCode, bool isOnlyMessage = false)
		{
			List<MAlertMessageDto> mAlertMessageDtos = new List<MAlertMessageDto>();
			Dictionary<String, List<AppMsg>> errormessagesDict = Constants.UtilSettings.CacheApplicationMessage;
			// Languages missing from the cache are skipped, and in each language only the first
			// matching code is taken, so the result has at most one entry per language.
			foreach (var item in Constants.LanguagePreferencesDictionary.Where(x => errormessagesDict.Keys.ToList().Contains(x.Key)))
			{
				foreach (var errorMsg in errormessagesDict[item.Key])
				{
					if (StringUtil.equalsIgnoreCase(Irpcode, errorMsg.MsgCode))
					{
						MAlertMessageDto mAlertMessageDto = new MAlertMessageDto();
						mAlertMessageDto.LANGUAGE_PREFERENCE = item.Value;
						mAlertMessageDto.MESSAGE = Convert.ToString(errorMsg.Message);
						mAlertMessageDtos.Add(mAlertMessageDto);
						break;
					}
				}
			}
			// Either flag keeps the text, as in ErrorMessages; isOnlyMessage then cuts everything
			// up to the first ']'.
			if (ShowErrorCode || showErrorCode)
			{
				if (isOnlyMessage)
				{
					var lstMAlertMessageDtos = new List<MAlertMessageDto>();
					foreach (var item in mAlertMessageDtos)
					{
						MAlertMessageDto mAlertMessageDto = new MAlertMessageDto();
						mAlertMessageDto.LANGUAGE_PREFERENCE = item.LANGUAGE_PREFERENCE;
						// Example: "[W] Check fleet (W7)" gives "Check fleet (W7)".
						mAlertMessageDto.MESSAGE = StringUtil.trimToEmpty(item.MESSAGE.Substring(item.MESSAGE.IndexOf(']') + 1));
						lstMAlertMessageDtos.Add(mAlertMessageDto);
					}
					return lstMAlertMessageDtos;
				}
				else
				{
					return mAlertMessageDtos;
				}
			}
			else
			{
				var lstMAlertMessageDtos = new List<MAlertMessageDto>();
				foreach (var item in mAlertMessageDtos)
				{
					MAlertMessageDto mAlertMessageDto = new MAlertMessageDto();
					mAlertMessageDto.LANGUAGE_PREFERENCE = item.LANGUAGE_PREFERENCE;
					// Keeps the part between the first and second ':'. A text with no ':' throws
					// IndexOutOfRangeException for the whole call, not just for that language.
					mAlertMessageDto.MESSAGE = item.MESSAGE.Split(':')[1].Trim().ToString();
					lstMAlertMessageDtos.Add(mAlertMessageDto);
				}
				return lstMAlertMessageDtos;
			}
		}

		/// <summary>
		/// Not assigned in the constructor; they stay null until other code sets them.
		/// </summary>
		public IUtilSettings_OO OO { get; set; }
		public IUtilSettings_FTAX FTAX { get; set; }

		public Int32 AuditReconsiderationProcessDays => StringUtil.ConvertToInt(configManager.getProperty("config", "AuditReconsiderationProcessDays"));
		public string AuditReconsiderationProcessDaysWords => configManager.getProperty("config", "AuditReconsiderationProcessDaysWords");
		public string CMVSEntServiceUrl => configManager.getProperty("config", "CMVSEntServiceUrl");
		public string CSETInternalUrl => configManager.getProperty("config", ConfigPropertiesKeys.CSETInternalUrl);
		public string CSETExternalUrl => configManager.getProperty("config", ConfigPropertiesKeys.CSETExternalUrl);

		public string AllowToCloseRenewal => configManager.getProperty("config", ConfigPropertiesKeys.AllowToCloseRenewal);
		public string OverrideUsers => configManager.getProperty("config", ConfigPropertiesKeys.OverrideUsers);
		public string StatusMatrixPath => configManager.getProperty("config", "StatusMatrixPath");
		public string MailKey => configManager.getProperty("config", "MailKey");
		public string OOBatchOffceId => configManager.getProperty("config", ConfigPropertiesKeys.OOBatchOffceId);
		public string OOBatchWorkstationId => configManager.getProperty("config", ConfigPropertiesKeys.OOBatchWorkstationId);
		public string ReinstatementDayRange => configManager.getProperty("config", ConfigPropertiesKeys.ReinstatementDayRange);
		public string FaxToFaxForOO => configManager.getProperty("config", "FaxToFaxForOO");
		public string EmailForFaxForOO => configManager.getProperty("config", "EmailForFaxForOO");
		public string FaxDomainForOO => configManager.getProperty("config", "FaxDomainForOO");
		public string FaxSenderEmailIdForOO => configManager.getProperty("config", "FaxSenderEmailIdForOO");
		public string FaxSenderPasswordForOO => configManager.getProperty("config", "FaxSenderPasswordForOO");
		public string FaxSenderDisplayNameForOO => configManager.getProperty("config", "FaxSenderDisplayNameForOO");
		public string InquiryMaxRecords => configManager.getProperty("config", "InquiryMaxRecords");
		public string PdfOwnerPassword => configManager.getProperty("config", ConfigPropertiesKeys.PdfOwnerPassword);
		public string Audit_Legacy_Check => configManager.getProperty("config", ConfigPropertiesKeys.Audit_Legacy_Check);
		public string MetricUnit => configManager.getProperty("config", ConfigPropertiesKeys.MetricUnit);
		public string OOSuperRole => configManager.getProperty("config", ConfigPropertiesKeys.OO.OOSuperRole);
		public string WebUserRole => configManager.getProperty("config", ConfigPropertiesKeys.WebUserRole);
		public string SrvcProviderAccAdm => configManager.getProperty("config", ConfigPropertiesKeys.SrvcProviderAccAdm);
		public string CheckForXss => configManager.getProperty("config", "CheckForXss");

		public string NoOfLoopAllowedForReportExport => configManager.getProperty("config", ConfigPropertiesKeys.NoOfLoopAllowedForReportExport);
		public string IsDisplayViewPage => configManager.getProperty("config", ConfigPropertiesKeys.IsDisplayViewPage);
		public string CartAddDelay => configManager.getProperty("config", ConfigPropertiesKeys.CartAddDelay);
		/// <summary>
		/// Appends "/healthinfo" to the configured service URL, so that URL must not end with a
		/// slash to avoid "//".
		/// </summary>
		public string CMVSEntServiceHealthInfoApi => CMVSEntServiceUrl + "/healthinfo";
		public string TestingFlag => configManager.getProperty("config", "TestingFlag");
		public string RemoveEFTPayType => configManager.getProperty("config", "RemoveEFTPayType");
		public string WeightLimitForExemptedFleet => configManager.getProperty("config", "WeightLimitForExemptedFleet");
		public string VOIDPayment => configManager.getProperty("config", ConfigPropertiesKeys.VOIDPayment);
		public string RMSNoOfDays => configManager.getProperty("config", "RMSNoOfDays");
		public string NoOfVehicleLimitForBatchCredential => configManager.getProperty("config", ConfigPropertiesKeys.NoOfVehicleLimitForBatchCredential);
		public string MaxLimitForSendPdfInMail => configManager.getProperty("config", ConfigPropertiesKeys.MaxLimitForSendPdfInMail);
		public string SSCNbr => configManager.getProperty("config", ConfigPropertiesKeys.SSCNbr);
		public string ReportHeaderEn => configManager.getProperty("config", ConfigPropertiesKeys.OO.ReportHeaderEn);
		public string ReportHeaderFr => configManager.getProperty("config", ConfigPropertiesKeys.OO.ReportHeaderFr);
		public string MaxYearForSmallDate => configManager.getProperty("config", ConfigPropertiesKeys.OO.MaxYearForSmallDate);
		public string HTA_LENGTH_SINGLE_OPERATE => configManager.getProperty("config", ConfigPropertiesKeys.OO.HTA_LENGTH_SINGLE_OPERATE);
		public string HTA_WEIGHT => configManager.getProperty("config", ConfigPropertiesKeys.OO.HTA_WEIGHT);
		public string OVERALL_WIDTH_SINGLE_LANE => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_WIDTH_SINGLE_LANE);
		public string OVERALL_WIDTH_MULTI_LANE => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_WIDTH_MULTI_LANE);
		public string OVERALL_HEIGHT => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_HEIGHT);
		public string OVERALL_LENGTH => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_LENGTH);
		public string OVERALL_WEIGHT => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_WEIGHT);
		public string OVERALL_WEIGHT_MOBILE_CRANE => configManager.getProperty("config", ConfigPropertiesKeys.OO.OVERALL_WEIGHT_MOBILE_CRANE);
		public string ThunderBayLocation => configManager.getProperty("config", "ThunderBayLocation");

		public string MobileCraneVCEApplication => configManager.getProperty("config", ConfigPropertiesKeys.OO.MobileCraneVCEApplication);
		public string RoadBuildingMachineVCEApplication => configManager.getProperty("config", ConfigPropertiesKeys.OO.RoadBuildingMachineVCEApplication);
		public string SelfPropelledVCEApplication => configManager.getProperty("config", ConfigPropertiesKeys.OO.SelfPropelledVCEApplication);

		public string GenericSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.GenericSVC);
		public string HamiltonSteelSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.HamiltonSteelSVC);
		public string NoltaSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.NoltaSVC);
		public string BusMountedBikeRacksSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.BusMountedBikeRacksSVC);
		public string LongCombinationVehicleSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.LongCombinationVehicleSVC);
		public string CarCarrierSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.CarCarrierSVC);
		public string PublicVehicleSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.PublicVehicleSVC);
		public string TpcsSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.TpcsSVC);
		public string DoubleDeckerBusSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.DoubleDeckerBusSVC);
		public string ExtendedPermitingDumpSemiTrailersSVC => configManager.getProperty("config", ConfigPropertiesKeys.OO.ExtendedPermitingDumpSemiTrailersSVC);

		public string TowTruckCertificates => configManager.getProperty("config", ConfigPropertiesKeys.OO.TowTruckCertificates);
		public string SingleTripBatchCertificates => configManager.getProperty("config", ConfigPropertiesKeys.OO.SingleTripBatchCertificates);
		public string DisplayOrderMenuPermit => configManager.getProperty("config", ConfigPropertiesKeys.OO.DisplayOrderMenuPermit);
		public string AnnualWeightVCE => configManager.getProperty("config", ConfigPropertiesKeys.OO.AnnualWeightVCE);
		public string SingleTripWeightVCE => configManager.getProperty("config", ConfigPropertiesKeys.OO.SingleTripWeightVCE);
		public string ProjectWeightVCE => configManager.getProperty("config", ConfigPropertiesKeys.OO.ProjectWeightVCE);
		public string ExtendedSvcEndDumpMinYrOfManf => configManager.getProperty("config", ConfigPropertiesKeys.OO.ExtendedSvcEndDumpMinYrOfManf);
		public string ExtendedSvcEndDumpMaxYrOfManf => configManager.getProperty("config", ConfigPropertiesKeys.OO.ExtendedSvcEndDumpMaxYrOfManf);
		public string ExtendedSvcOpenTopMinYrOfManf => configManager.getProperty("config", ConfigPropertiesKeys.OO.ExtendedSvcOpenTopMinYrOfManf);
		public string ExtendedSvcOpenTopMaxYrOfManf => configManager.getProperty("config", ConfigPropertiesKeys.OO.ExtendedSvcOpenTopMaxYrOfManf);
		public string NoOfIdentialPermitReportMerge => configManager.getProperty("config", ConfigPropertiesKeys.OO.NoOfIdentialPermitReportMerge);
		public string SupportEmailID => configManager.getProperty("config", "SupportEmailID");
		public string DeploymentEnvironmentVariable => configManager.getProperty("config", "DeploymentEnvironmentVariable");
		public string IsEODAllowedInTransmittalRefundRecap => configManager.getProperty("config", "IsEODAllowedInTransmittalRefundRecap");
		/// <summary>
		/// Only the exact text "Y" turns it on.
		/// </summary>
		public bool SecureCookies => configManager.getProperty("config", "SecureCookies") == "Y";
		public string EntExternalApplicationUrl
		{
			get
			{
				String ExternalApplicationURL = configManager.getProperty("config", "ExternalApplicationUrl");
				String ApplicationUrl = configManager.getProperty("config", "ApplicationUrl");
				string EntExternalApplicationUrl_ = string.Empty;
				if (!string.IsNullOrEmpty(ApplicationUrl) && ApplicationUrl.Substring(0, 1).Equals(":"))
				{
					EntExternalApplicationUrl_ = ExternalApplicationURL + ApplicationUrl;
				}
				else
				{
					EntExternalApplicationUrl_ = ExternalApplicationURL + "/" + ApplicationUrl;
				}
				return EntExternalApplicationUrl_;
			}
		}
		/// <summary>
		/// Clearing-house output flags are true only for the exact text "Y"; the IDR and T file
		/// settings stay as raw strings.
		/// </summary>
		public bool ClearingHouseTextFile => configManager.getProperty("config", ConfigPropertiesKeys.ClearingHouseTextFile) == "Y";
		public bool ClearingHouseZipFile => configManager.getProperty("config", ConfigPropertiesKeys.ClearingHouseZipFile) == "Y";
		public string GenerateIDRFiles => configManager.getProperty("config", ConfigPropertiesKeys.GenerateIDRFiles);
		public string GenerateTFiles => configManager.getProperty("config", ConfigPropertiesKeys.GenerateTFiles);
		public string ALLOW_FUTURE_EFF_ON_SAME_DAY => configManager.getProperty("config", ConfigPropertiesKeys.ALLOW_FUTURE_EFF_ON_SAME_DAY);
		public string EmailIdsForSkippedRecords => configManager.getProperty("config", "EmailIdsForSkippedRecords");

		/// <summary>
		/// The AZ and PS settings are returned exactly as stored in "config", read again on each
		/// access.
		/// </summary>
		public string AZClientId => configManager.getProperty("config", ConfigPropertiesKeys.AZClientId);
		public string AZClientSecret => configManager.getProperty("config", ConfigPropertiesKeys.AZClientSecret);
		public string AZTenantId => configManager.getProperty("config", ConfigPropertiesKeys.AZTenantId);
		public string AZInstance => configManager.getProperty("config", ConfigPropertiesKeys.AZInstance);
		public string AZCallbackPath => configManager.getProperty("config", ConfigPropertiesKeys.AZCallbackPath);

		public string PSClientId => configManager.getProperty("config", ConfigPropertiesKeys.PSClientId);
		public string PSClientSecret => configManager.getProperty("config", ConfigPropertiesKeys.PSClientSecret);
		public string PSAuthorizationServerId => configManager.getProperty("config", ConfigPropertiesKeys.PSAuthorizationServerId);
		public string PSCallbackPath => configManager.getProperty("config", ConfigPropertiesKeys.PSCallbackPath);
		public string PSSignedOutCallbackPath => configManager.getProperty("config", ConfigPropertiesKeys.PSSignedOutCallbackPath);
		public string PSRemoteSignOutPath => configManager.getProperty("config", ConfigPropertiesKeys.PSRemoteSignOutPath);
		public string PSSignOutRedirectUriPath => configManager.getProperty("config", ConfigPropertiesKeys.PSSignOutRedirectUriPath);
		public string PasswordExpDt => configManager.getProperty("config", ConfigPropertiesKeys.PasswordExpDt);
		/// <summary>
		/// double.Parse with the current culture; blank or non-numeric text throws FormatException
		/// on each access.
		/// </summary>
		public double RegistrationCodeTimeout => double.Parse(configManager.getProperty("config", ConfigPropertiesKeys.RegistrationCodeTimeout));

		/// <summary>
		/// True only for the exact text "Y"; the client-id settings below are plain strings.
		/// </summary>
		public bool IdentityServerEnabled => configManager.getProperty("config", ConfigPropertiesKeys.IdentityServerEnabled) == "Y";
		public bool CpsPaymentEnabled => configManager.getProperty("config", ConfigPropertiesKeys.CpsPaymentEnabled) == "Y";
		public string CpsPaymentServiceUrl => configManager.getProperty("config", ConfigPropertiesKeys.CpsPaymentServiceUrl);
		public string CpsIrpCadClientId => configManager.getProperty("config", ConfigPropertiesKeys.CpsIrpCadClientId);
		public string CpsIrpUsdClientId => configManager.getProperty("config", ConfigPropertiesKeys.CpsIrpUsdClientId);
		public string CpsOoCadClientId => configManager.getProperty("config", ConfigPropertiesKeys.CpsOoCadClientId);
	}
}
