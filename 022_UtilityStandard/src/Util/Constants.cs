using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Unity;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Application-wide constants and the static way to the settings for code that has no
    /// injection: Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil and
    /// Constants.AppSettings. The container builds Constants once (UnityConfig registers it as a
    /// singleton): resolving it publishes the four services. IrpSettings also publishes itself and
    /// UtilSettings when it is built.
    /// Init() derives the jurisdiction-dependent values (date formats, Canadian jurisdiction,
    /// demo mode, which applications are present) from UtilSettings; it runs at start after the
    /// jurisdiction lists are loaded into StringUtil.
    /// The code groups (ErrorMessages, DocumentStatus, ...) are in Constants.Codes.cs.
    /// </summary>
    public partial class Constants
    {
        public Constants()
        {
        }

        [InjectionConstructor]
        public Constants(IUtilSettings utilSettings, IIrpSettings irpSettings, IAppUtil appUtil, IAppSettings appSettings)
        {
            UtilSettings = utilSettings;
            IrpSettings = irpSettings;
            AppUtil = appUtil;
            AppSettings = appSettings;
        }

        #region Settings and services

        public static IUtilSettings UtilSettings { get; set; }

        public static IIrpSettings IrpSettings { get; set; }

        public static IAppUtil AppUtil { get; set; }

        public static IAppSettings AppSettings { get; set; }

        public static AppError ApplicationMessages(string entCode)
        {
            return UtilSettings.ApplicationMessages(entCode);
        }

        public static AppError ApplicationMessages(string entCode, string[] args)
        {
            return UtilSettings.ApplicationMessages(entCode, args);
        }

        public static string LcsErrorMessages(string code, bool showErrorCode)
        {
            return UtilSettings.LcsErrorMessages(code, showErrorCode);
        }

        private static string setting(Func<IUtilSettings, string> read)
        {
            return UtilSettings == null ? null : read(UtilSettings);
        }

        public static string WebUserLocation { get { return setting(a => a.WebUserLocation); } }
        public static string WebUserId { get { return setting(a => a.WebUserId); } }
        public static string webUserIDIRP { get { return setting(a => a.webUserIDIRP); } }
        public static string webUserIDOO { get { return setting(a => a.webUserIDOO); } }
        public static string WebPayClientTypeForExternalUsers { get { return setting(a => a.WebPayClientTypeForExternalUsers); } }
        public static string WebPayClientTypeForInternalUsers { get { return setting(a => a.WebPayClientTypeForInternalUsers); } }
        public static string LNPSProductName { get { return setting(a => a.LNPSProductName); } }
        public static string LNPSBUCode { get { return setting(a => a.LNPSBUCode); } }
        public static string LNPSPostBack { get { return setting(a => a.LNPSPostBack); } }
        public static string LNPSTargetLink { get { return setting(a => a.LNPSTargetLink); } }
        public static string CCIPAYUserId { get { return setting(a => a.CCIPAYUserId); } }
        public static string Mobile_Office_ID { get { return setting(a => a.Mobile_Office_ID); } }
        public static string EmailIdsForSkippedRecords { get { return setting(a => a.EmailIdsForSkippedRecords); } }
        public static string BatchLastUpdUserId { get { return setting(a => a.BatchLastUpdUserId); } }
        public static string AppUrlPathForEmailNotification { get { return setting(a => a.AppUrlPathForEmailNotification); } }
        public static string EndTime_Payment_ErrorMesageType_Warrring { get { return setting(a => a.EndTime_Payment_ErrorMesageType_Warrring); } }
        public static bool CpsPaymentEnabled { get { return UtilSettings != null && UtilSettings.CpsPaymentEnabled; } }

        /// <summary>The head-office locations of the setting HQOfficeLocation (comma-separated).</summary>
        public static string[] HQOfficeLocation
        {
            get
            {
                string value = setting(a => a.HQOfficeLocation);
                return StringUtil.isBlank(value) ? new string[0] : value.Split(',').Select(a => a.Trim()).ToArray();
            }
        }

        #endregion

        #region Jurisdiction-dependent values (set by Init)

        /// <summary>Date format of the application: dd/MM/yyyy in a Canadian jurisdiction, MM/dd/yyyy elsewhere.</summary>
        public static string DateFormat { get; set; } = "MM/dd/yyyy";

        public static string FullDateFormat { get; set; } = "MM/dd/yyyy hh:mm:ss tt";

        /// <summary>The same formats as the MVC views and scripts write them.</summary>
        public static string MvcFormatDate { get { return DateFormat; } }

        public static string MvcFormatDateTime { get { return FullDateFormat; } }

        public static bool IsCanadianJurisdiction { get; set; }

        public static bool IsDemo { get { return UtilSettings != null && UtilSettings.IsDemo; } }

        public static bool IsIRPAppPresent { get; set; } = true;
        public static bool IsIFTAAppPresent { get; set; }
        public static bool IsFuelTaxAppPresent { get; set; }
        public static bool IsPermitAppPresent { get; set; }
        public static bool IsLicenseAppPresent { get; set; }
        public static bool IsAuditAppPresent { get; set; }
        public static bool IsCMVSAppPresent { get; set; }
        public static bool IsIntrastateAppPresent { get; set; }
        public static bool IsEnterprisePermitPresent { get; set; }

        /// <summary>
        /// Derives the jurisdiction-dependent values from UtilSettings: the base jurisdiction
        /// decides the date format (Canadian or US), and an application counts as present when its
        /// URL is configured (permits when OO is available).
        /// </summary>
        public static void Init()
        {
            if (UtilSettings == null)
            {
                return;
            }
            string baseJuris = UtilSettings.BaseJuris;
            IsCanadianJurisdiction = StringUtil.IsCanadianJur(baseJuris);
            DateFormat = IsCanadianJurisdiction ? "dd/MM/yyyy" : "MM/dd/yyyy";
            FullDateFormat = DateFormat + " hh:mm:ss tt";
            IsIRPAppPresent = true;
            // The IRP account number is the customer's CAN: the account search tests the entered CAN against the account
            // numbers (IsAccountNumberExist), and the steps after a new account (the fleet) find the customer through the
            // session's account number, which the new account's documents leave at the CAN.
            IsAccountNoSameAsCAN = true;
            // An application is present when its path is configured (the ...ApplicationUrl start with the request's
            // address, so they are never blank).
            IsIFTAAppPresent = StringUtil.isNotBlank(UtilSettings._IFTAPath);
            IsLicenseAppPresent = StringUtil.isNotBlank(UtilSettings._LicensePath);
            IsAuditAppPresent = StringUtil.isNotBlank(UtilSettings._AuditTrackingPath);
            IsPermitAppPresent = StringUtil.equalsIgnoreCaseOr(UtilSettings.IsOOAvailable, "Y", "TRUE");
            IsEnterprisePermitPresent = IsPermitAppPresent;
            // The temporary authority (TA: the billing page's check box and day count, the TA reprints) is offered where its
            // day limits are configured (TANoOfDays, which the billing's and the reprint's checks split); nothing else set it.
            IsTear = StringUtil.isNotBlank(UtilSettings.TANoOfDays);
            // The physical jurisdiction a customer's address may have (the customer details' check, the physical
            // jurisdiction lists): the agency's own.
            if (!AllowedPhyscialJur.Contains(baseJuris))
            {
                AllowedPhyscialJur.Add(baseJuris);
            }
        }

        public static DateTime TimeNow()
        {
            return DateTime.Now;
        }

        #endregion

        #region Separators and plain values

        /// <summary>Separator of the parts of a command string (character 0x80).</summary>
        public static readonly char CmndStrSep = Convert.ToChar(0x0080);
        public const string STR_DOUBLE_HASH = "##";
        public const string Underscore = "_";
        public const string STRING_SPACE = " ";
        public const string STRING_EMPTY = "";
        public const string EMPTY_STRING = "";
        public const string EmptyString = "";
        public const string YES = "Y";
        public const string NO = "N";
        public const string YES_IND = "Y";
        public const string NO_IND = "N";
        public const string FlagY = "Y";
        public const string CHAR_Y = "Y";
        public const string CHECKBOX_VALUE_Y = "Y";
        public const decimal NUMERIC_ZERO = 0m;
        public const decimal ZERO_DECIMAL_VALUE = 0.00m;
        public const string FEES_DISPLAY_FORMAT = "######0.00";

        /// <summary>Default algorithm of ZenleVik's encryption (3DES).</summary>
        public const ZenleVik.EncryptionType DefaultEncryptionType = ZenleVik.EncryptionType.TripleDes;

        /// <summary>Body styles of trailers (semi-trailers and trailers).</summary>
        public static readonly List<string> TrailerFleetBodyTypes = new List<string> { "1S", "3S", "5S", "ST", "TR" };

        /// <summary>Body styles of power units (buses, passenger cars, trucks, truck tractors).</summary>
        public static readonly List<string> PowerUnitFleetBodyTypes = new List<string> { "BS", "PC", "TB", "TK", "TT" };

        /// <summary>
        /// The body styles a vehicle of each intrastate fleet type (FLTTYPEI) may have, by which the vehicle page narrows its
        /// list: the trailer fleets (and the logo fleet, as CMVTrailerFleetTypes and the fee calculator's trailer fee group it)
        /// take trailers, the others power units. Here, after the two lists it is built from (they must be set first).
        /// </summary>
        public static readonly Dictionary<string, string[]> IntrastateFleetBodyStyles = new Dictionary<string, string[]>
        {
            { CMVFleetTypes.Full_Fee_Fleet, PowerUnitFleetBodyTypes.ToArray() }, { CMVFleetTypes.Full_Fee_Power, PowerUnitFleetBodyTypes.ToArray() },
            { CMVFleetTypes.Foreign_Power_Fleet, PowerUnitFleetBodyTypes.ToArray() }, { CMVTrailerFleetTypes.Annual_Trailer_Fleet, TrailerFleetBodyTypes.ToArray() },
            { CMVTrailerFleetTypes.Permanent_Trailer_Fleet, TrailerFleetBodyTypes.ToArray() }, { CMVTrailerFleetTypes.Rental_Trailer_Fleet, TrailerFleetBodyTypes.ToArray() },
            { CMVTrailerFleetTypes.Logo_Fleet_Type, TrailerFleetBodyTypes.ToArray() },
        };

        /// <summary>"P" for power unit, "T" for trailer, by body style.</summary>
        public static string getVehicleType(string bodyStyle)
        {
            return TrailerFleetBodyTypes.Contains(StringUtil.trimToEmpty(bodyStyle).ToUpper()) ? VehicleType.Trailor : VehicleType.PowerUnit;
        }

        /// <summary>Message type of an outside-interface (LCS) request and of the messages it returns.</summary>
        public enum MessageType
        {
            Online,
            SEARCH,
            IGNOREMESSAGE,
            REQUEST,
            RIN,
            WS,
            Error,
            EROORMESSAGE,
            ERROR_OVERRIDABLE,
            INFOMESSAGE,
            Confirmation,
            OVERRIDE,
            Override,
            normal,
            warning,
            warningOverrideFlow,
            findCvor,
            Any,
            Form,
            ERROR,
            ERROR_NO_OVERRIDE,
            QUERY,
            Request,
            CVOR_REINSTATE_VERIFY,
            UPDATE
        }

        #endregion

        #region Pop-up windows and links

        /// <summary>A script block that opens url in a pop-up window named windowName (its tag as the JSON callers strip it).</summary>
        public static string GiveJavascriptStringForPopup(string url, string windowName)
        {
            return "<script language='javascript' type='text/javascript'>" + GiveJavascriptStringForPopupWithoutScriptTag(url, windowName) + "</script>";
        }

        /// <summary>As above; the url is relative to directory.</summary>
        public static string GiveJavascriptStringForPopup(string url, string directory, string windowName)
        {
            return GiveJavascriptStringForPopup(joinUrl(directory, url), windowName);
        }

        /// <summary>As above, for the page of a user's session.</summary>
        public static string GiveJavascriptStringForPopup(string url, string directory, string windowName, object context)
        {
            return GiveJavascriptStringForPopup(url, directory, windowName);
        }

        public static string GiveJavascriptStringForPopupWithoutScriptTag(string url, string windowName)
        {
            return "window.open('" + (url ?? string.Empty).Replace("'", "\\'") + "','" + windowName + "','toolbar=no,location=no,status=no,menubar=no,scrollbars=yes,resizable=yes');";
        }

        /// <summary>The script without tags, for a JSON reply: opens appUrl + page in a pop-up window.</summary>
        public static string GiveJavascriptStringForPopupWithoutTag(string page, string appUrl, string windowName)
        {
            return GiveJavascriptStringForPopupWithoutScriptTag(joinUrl(appUrl, page), windowName);
        }

        public static string GiveJavascriptStringForPopupWithoutTag(string page, string appUrl, string windowName, object context)
        {
            return GiveJavascriptStringForPopupWithoutTag(page, appUrl, windowName);
        }

        private static string joinUrl(string baseUrl, string path)
        {
            if (StringUtil.isBlank(baseUrl))
            {
                return path;
            }
            if (StringUtil.isBlank(path))
            {
                return baseUrl;
            }
            return baseUrl.TrimEnd('/') + "/" + path.TrimStart('/');
        }

        /// <summary>Root address of the application (UtilSettings.StartUrl without a closing '/').</summary>
        public static string GiveRootAppPath()
        {
            return StringUtil.trimToEmpty(setting(a => a.StartUrl)).TrimEnd('/');
        }

        /// <summary>Text with every http(s) address turned into a link that opens in a new window.</summary>
        public static string ConvertUrlsToLinks(string text)
        {
            if (text == null)
            {
                return null;
            }
            return Regex.Replace(text, @"(https?://[^\s<]+)", "<a href=\"$1\" target=\"_blank\">$1</a>", RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
