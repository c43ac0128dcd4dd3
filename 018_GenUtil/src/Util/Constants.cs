/*
 * Gathers the shared codes, display texts and file suffixes used across the application, grouped
 * into nested static classes by area. Most members are compile-time constants. BASEJURIS and
 * IsDemo read configuration on every access instead of caching it. The root-path and
 * inquiry-pop-up helpers pass straight through to ODOWConstants. BulkPermitStatus turns a
 * one-letter supplement status into its display text.
 */
using System;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    /// <summary>
    /// Values shared by every legacy part. A static class with nested classes: callers write
    /// Constants.YES, Constants.LanguagePreferences.ENGLISH, or import it with
    /// "using static GenUtil.Util.Constants;" (it is not a namespace).
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// These hold the same values as YesNoOptions.YES and NO.
        /// </summary>
        public const string YES = "Y";
        public const string NO = "N";
        public const int ZERO = 0;
        public const int ONE = 1;

        /// <summary>Key of the menu list kept in the session's CelticMap.</summary>
        public const string MAP_MENU = "MENU";

        /// <summary>Values of the permit property "other load configuration".</summary>
        public const string LOADPANEL_OPT0_NONE = "OPT-0";
        public const string LOADPANEL_OPT1 = "OPT-1";
        public const string LOADPANEL_OPT2 = "OPT-2";
        public const string LOADPANEL_OPT3 = "OPT-3";

        /// <summary>
        /// Fixed header text used on reports.
        /// </summary>
        public const string ReportMainHeaderName = "Oversize/Overweight Permits";

        /// <summary>The base jurisdiction from the settings (BaseJuris).</summary>
        public static string BASEJURIS
        {
            // Read from the settings on every access; nothing is cached here.
            get { return UtilSettings.BaseJuris; }
        }

        /// <summary>
        /// True when the site runs as the demo jurisdiction: IsDemo = Y (or true) in the
        /// "mcs/commonKeys" settings, beside BaseJuris.
        /// </summary>
        public static bool IsDemo
        {
            get
            {
                // The section is read on each call and cast to a NameValueCollection. A missing
                // section yields null, which the next line handles.
                System.Collections.Specialized.NameValueCollection settings =
                    (System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("mcs/commonKeys");
                // A missing section or a missing IsDemo key both give null.
                string value = settings == null ? null : settings["IsDemo"];
                // Null becomes "" and surrounding spaces are trimmed before the value is compared
                // with "Y" and "TRUE". For example, " y " becomes "y" and counts as demo, while
                // "1" or a missing key does not.
                return StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(value), YES, "TRUE");
            }
        }

        /// <summary>
        /// The result comes entirely from ODOWConstants.
        /// </summary>
        public static string GiveRootAppPath()
        {
            return ODOWConstants.GiveRootAppPath();
        }

        public static string GiveInquiryPopUpString(string url)
        {
            return ODOWConstants.GiveInquiryPopUpString(url);
        }

        public static string GiveInquiryPopUpString(string url, bool thousandTimeout)
        {
            // The timeout flag is passed through unchanged to ODOWConstants.
            return ODOWConstants.GiveInquiryPopUpString(url, thousandTimeout);
        }

        public static class LanguagePreferences
        {
            /// <summary>
            /// One-letter language codes, as opposed to the full culture names in
            /// CulturePreferences.
            /// </summary>
            public const string ENGLISH = "E";
            public const string FRENCH = "F";
        }

        public static class CulturePreferences
        {
            /// <summary>
            /// Standard .NET culture names for Canadian English and French.
            /// </summary>
            public const string ENGLISH = "en-CA";
            public const string FRENCH = "fr-CA";
        }

        public static class YesNoOptions
        {
            public const string YES = "Y";
            public const string NO = "N";
        }

        /// <summary>File name endings of generated credentials and reports.</summary>
        public static class CredentialFileSuffix
        {
            /// <summary>
            /// Each suffix includes the leading dot, so it can be appended directly to a base file
            /// name.
            /// </summary>
            public const string PDF = ".pdf";
            public const string PNG = ".png";
            public const string JPEG = ".jpeg";
            public const string JPG = ".jpg";
            public const string TEXT = ".txt";
            public const string XLS = ".xls";
            public const string GIF = ".gif";
            public const string CSV = ".csv";
            public const string BMP = ".bmp";
        }

        public static class CredentialDocumentTypes
        {
            public const string SHIPPING = "SHIPPING";
        }

        public static class DocumentTypes
        {
            /// <summary>
            /// Short codes that identify the kind of an uploaded or stored document.
            /// </summary>
            public const string NationalSafetyCertificate = "NSC";
            public const string OOAccountApplicationform = "OOACCTAPP";
            public const string Permitapplicationform = "PRMTAPP";
        }

        /// <summary>PARENT_RIN_IND of a carrier registered by CVOR.</summary>
        public static class RinCvorInd
        {
            public const string CVOR = "C";
        }

        /// <summary>TRANS_TYPE_IND of refund transactions.</summary>
        public static class RefundTransType
        {
            /// <summary>
            /// Two-letter codes telling which source a refund draws from.
            /// </summary>
            public const string StoredCreditToRefund = "SC";
            public const string PrePaidToRefund = "PP";
        }

        /// <summary>REFUND_STATUS_IND.</summary>
        public static class RefundStatus
        {
            public const string PENDING = "PEN";
            public const string APPROVED = "APP";
        }

        public static class changeAmtStatus
        {
            public const string ACCOUNT_CREDIT = "Y";
        }

        public static class paymentStatusInd
        {
            /// <summary>
            /// The member name is spelled as it stands; renaming it would break every caller that
            /// refers to it.
            /// </summary>
            public const string AVIALABLE = "A";
            public const string Consumed = "C";
        }

        public static class EscrowReasonCodes
        {
            public const string PAYMENT_CANCEL = "PMTCNCL";
        }

        public static class CartStatusTemp
        {
            /// <summary>
            /// Each value equals its member name, so the text can be logged or compared as is.
            /// </summary>
            public const string NO_OPEN_CART_FOUND = "NO_OPEN_CART_FOUND";
            public const string OPEN_CART_WITH_SAME_CAN_FOUND = "OPEN_CART_WITH_SAME_CAN_FOUND";
            public const string OPEN_CART_WITH_DIFF_CAN_FOUND = "OPEN_CART_WITH_DIFF_CAN_FOUND";
        }

        public static class RMSRequestTypes
        {
            public const string SUPPLEMENT = "SUPPLEMENT";
        }

        /// <summary>Code table names of the web processing queue.</summary>
        public static class WebProcessing
        {
            /// <summary>
            /// These are code table names, not code values.
            /// </summary>
            public const string PRIORITY = "QPRIOR";
            public const string STATUS = "OOAPPSTS";
        }

        public static class WebSocket
        {
            public static class WebSocketRequestType
            {
                public const string Credential = "Credential";
                public const string PRMTCredential = "PRMTCredential";
            }
        }

        public static class WebSummaryLedgerReportNames
        {
            /// <summary>
            /// Paired with WebSummaryLedgerReportCodes through identical member names: for example,
            /// PENDING_POST_WEBSUMMARY is "Pending Post Web Summary" here and "PP" there.
            /// </summary>
            public const string PENDING_POST_WEBSUMMARY = "Pending Post Web Summary";
            public const string SUCCESSFULLY_PAID_WEBSUMMARY = "Successfully Paid Web Summary";
            public const string UNPAID_WEBSUMMARY = "Unpaid Web Summary";
        }

        public static class WebSummaryLedgerReportCodes
        {
            public const string PENDING_POST_WEBSUMMARY = "PP";
            public const string SUCCESSFULLY_PAID_WEBSUMMARY = "SP";
            public const string UNPAID_WEBSUMMARY = "UP";
        }

        public static class ZipCodeMinLength
        {
            /// <summary>
            /// The minimum digit count for a US zip code.
            /// </summary>
            public const int minUSZip = 5;
        }

        /// <summary>Screens and user controls that carry special fields (MCS_PERMIT_SPECIAL_FIELD).</summary>
        public enum ScreenID
        {
            /// <summary>
            /// The numbers are set explicitly, so reordering the members does not change their
            /// values.
            /// </summary>
            Payment_Confirmation = 1,
            UC_DOMTRUCKPURCHPERMIT = 2
        }

        /// <summary>How a registrant look-up reports what it finds.</summary>
        public enum MessageType
        {
            /// <summary>
            /// The values are implicit, numbered 0 to 5 in order, so inserting a member shifts the
            /// numbers of every member after it.
            /// </summary>
            Error,
            EROORMESSAGE,
            INFOMESSAGE,
            OVERRIDE,
            IGNOREMESSAGE,
            WS
        }

        /// <summary>Display text of a bulk permit's supplement status.</summary>
        public static class BulkPermitStatus
        {
            public static string GetDisplayValue(string statusCode)
            {
                // Trimming and upper-casing make the match forgiving. For example, " o" gives
                // "Open", and null becomes "" and falls to the default.
                switch (StringUtil.trimToEmpty(statusCode).ToUpper())
                {
                    case "O": return "Open";
                    case "I": return "Invoiced";
                    case "P": return "Paid";
                    case "C": return "Closed";
                    case "B": return "Monthly Billing";
                    case "L": return "Linked";
                    // An unknown code comes back exactly as passed in, untrimmed, and null stays
                    // null.
                    default: return statusCode;
                }
            }
        }

        public static class OOConstants
        {
        }
    }
}
