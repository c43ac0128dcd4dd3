/*
 * Declares code groups as static classes nested in the partial Constants class, so callers reach
 * them as Constants.Group.NAME. Most values equal their own names. CART_PAYMENT and SUPPTYPE copy
 * constants declared elsewhere, so they follow those values at compile time.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups that 035 (Utility.Core: PageControllerForLicense, PVCommentsViewComponent) reads
    /// and 022 lacked. Values are the codes themselves, as for the other groups of unknown value;
    /// application types are the ones BasePageController writes into the session.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// CARTPAYMENT and CART_PAYMENT are separate members: the first holds its own name, the
        /// second whatever ENTFunctions.CART_PAYMENT holds.
        /// </summary>
        public static class LicenseMenuConstants
        {
            public const string BACKTOWEBPENDING = "BACKTOWEBPENDING";
            public const string CARTPAYMENT = "CARTPAYMENT";
            public const string CARTPAYMENT_ICON = "CARTPAYMENT_ICON";
            /// <summary>
            /// A const may only be set from another constant, so ENTFunctions.CART_PAYMENT must
            /// stay a const for this line to compile.
            /// </summary>
            public const string CART_PAYMENT = ENTFunctions.CART_PAYMENT;
            public const string CHANGE_LOCATION = "CHANGE_LOCATION";
            public const string CUST_DASHBOARD = "CUST_DASHBOARD";
            public const string FORWARDTOENT = "FORWARDTOENT";
            public const string FORWARDTOENTCARTPAYMENT = "FORWARDTOENTCARTPAYMENT";
            public const string FORWARDTOENTCLIENTSEARCHINSERT = "FORWARDTOENTCLIENTSEARCHINSERT";
            public const string INVENTORY = "INVENTORY";
            public const string PERMIT_ISSUE_LOCATION = "PERMIT_ISSUE_LOCATION";
            public const string SETTINGS = "SETTINGS";
            public const string UPDATE_PROFILE = "UPDATE_PROFILE";
            public const string WEBPENDING = "WEBPENDING";
        }
        public static class IrpFunctionIndicator
        {
            public const string AAC = "AAC";
            public const string AFL = "AFL";
            public const string AJU = "AJU";
            public const string AVE = "AVE";
            public const string CMB = "CMB";
            public const string CVF = "CVF";
            public const string CVN = "CVN";
            public const string EOD = "EOD";
            public const string VCV = "VCV";
        }
        public static class OpaConstants
        {
            public const string AMD = "AMD";
            public const string CAN = "CAN";
            public const string NEW = "NEW";
            public const string REN = "REN";
            public const string REP = "REP";
            public const string TRF = "TRF";
        }
        public static class ApplicationTypes
        {
            public const string ENT = "ENT";
            public const string IRP = "IRP";
            public const string LIC = "LIC";
        }
        public static partial class ApplicationConstants
        {
            /// <summary>
            /// ApplicationConstants is partial, so a second YES in any other part of it would fail
            /// to compile.
            /// </summary>
            public const string YES = "Y";
        }
        public static class ApplicationTabIds
        {
            public const string AUDIT_TRACKING = "AUDIT_TRACKING";
        }
        public static class CodeTableCache
        {
            /// <summary>
            /// The value is taken from CdTableNames.SUPPLEMENT_TYPE when compiled, so that member
            /// must also be a const.
            /// </summary>
            public const string SUPPTYPE = CdTableNames.SUPPLEMENT_TYPE;
        }
        public static class YorN
        {
            /// <summary>
            /// This holds the same "Y" as ApplicationConstants.YES, but as a separate constant;
            /// changing one leaves the other unchanged.
            /// </summary>
            public const string YES = "Y";
        }
        public static class GenCodes
        {
            public static class CommentHist
            {
                /// <summary>
                /// Callers reach this value through two levels of nesting, as
                /// Constants.GenCodes.CommentHist.COMMENT_NBR.
                /// </summary>
                public const string COMMENT_NBR = "COMMENT_NBR";
            }
        }
    }
}
