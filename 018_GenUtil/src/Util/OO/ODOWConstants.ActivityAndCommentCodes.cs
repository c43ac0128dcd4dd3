/*
 * Groups fixed string and integer values under nested static classes of ODOWConstants, so callers
 * refer to a named member instead of repeating a literal. Each member is a const, so the compiler
 * copies its value into every assembly that uses it, and a changed value reaches a referencing
 * project only after that project is rebuilt. The groups hold no state and need no call order. Any
 * comparison against stored or incoming data depends on the exact text, including spaces, hyphens,
 * underscores and letter case.
 */
namespace GenUtil.Util.OO
{
    public partial class ODOWConstants
    {
        /// <summary>
        /// Several names here read differently from their values, so check the value when matching
        /// data: SUPP_PAYMENT_CANCEL holds "PAYMENT CANCEL-SUPP", TAX_PAYMENT_CANCEL holds "PAYMENT
        /// CANCEL-TAX" and HOLD_TRANSACTION holds just "HOLD".
        /// </summary>
        public static class ActivityCodes
        {
            public const string NEW_CLIENT = "NEW CLIENT";
            public const string UPDATE_CLIENT = "UPDATE CLIENT";
            public const string NEW_ACCOUNT = "NEW ACCOUNT";
            public const string UPDATE_ACCOUNT = "UPDATE ACCOUNT";
            public const string PAYMENT = "PAYMENT";
            public const string CANCEL_BILLING = "CANCEL BILLING";
            public const string CANCEL_PAYMENT = "CANCEL PAYMENT";
            public const string SIGN_OFF = "SIGN OFF";
            public const string NEW_FLEET = "NEW FLEET";
            public const string NEW_SUPPLEMENT = "NEW SUPPLEMENT";
            public const string NEW_TAX_RETURN = "NEW TAX RETURN";
            public const string TAX_RETURN_AMENDMENT = "TAX RETURN AMENDMENT";
            public const string SUPP_PAYMENT_CANCEL = "PAYMENT CANCEL-SUPP";
            public const string TAX_PAYMENT_CANCEL = "PAYMENT CANCEL-TAX";
            public const string CviewPrismOverride = "CVIEW/PRISM OVERRIDE";
            public const string AmmendOverride = "AMMEND OVERRIDE";
            public const string DimentionOverride = "DIMENTION/WEIGHT OVERRIDE";
            public const string PERMIT_DEFINITION = "PERMIT DEFINITION";
            /// <summary>
            /// Unlike its neighbours this value joins its words with an underscore, so "COMMON
            /// PAYMENT" with a space does not equal it.
            /// </summary>
            public const string COMMON_PAYMENT = "COMMON_PAYMENT";
            public const string PERMIT_DETAILS = "PERMIT DETAILS";
            public const string LOAD_DIMENSION = "LOAD DIMENSION";
            public const string BILLING = "BILLING";
            public const string CONDITIONS = "CONDITIONS";
            public const string SVC_DETAILS = "SVC DETAILS";
            public const string ROUTING = "ROUTING";
            public const string NEW_PERMIT = "NEW PERMIT";
            public const string AMENDMENT = "AMENDMENT";
            public const string REPLACEMENT = "REPLACEMENT";
            public const string HOLD_TRANSACTION = "HOLD";
            public const string CANCELLATION_TRANSACTION = "CANCELLATION";
            public const string CANCEL_APPLICATION = "CANCEL APPL";
            public const string INVOICE = "INVOICE";
            public const string CART_SELECT = "CART SELECT";

        }

        public static class ActivityLogReport
        {
            public const string ACTIVITY_LOG_SUMMARY_REPORT = "ACTIVITY_LOG_SUMMARY_REPORT";
            public const string ACTIVITY_LOG_DETAIL_REPORT = "ACTIVITY_LOG_DETAIL_REPORT";
            public const string ACTIVITY_LOG_PAY_CANCEL_DETAIL_REPORT = "ACTIVITY_LOG_PAY_CANCEL_DETAIL_REPORT";
            /// <summary>
            /// The value shares little wording with the member name, so code matching a report
            /// identifier must compare against EXTERNAL_USERS_TAXRETURN_FILINGCOUNT_SUMMARY, not
            /// against the name.
            /// </summary>
            public const string IF_TAX_RETURN_DATEWISE_REPORT = "EXTERNAL_USERS_TAXRETURN_FILINGCOUNT_SUMMARY";
        }
        public static class AnnualMonths
        {
            /// <summary>
            /// As a const int, 11 is substituted wherever AnnualMonths.month is used, so it can
            /// also serve in compile-time contexts such as switch case labels or attribute
            /// arguments.
            /// </summary>
            public const int month = 11;
        }
        public static class AnnualODOWDays
        {
            /// <summary>
            /// Nothing in this class derives 364; it is fixed at compile time like the other
            /// constants.
            /// </summary>
            public const int Day = 364;
        }
        /// <summary>
        /// Only the exact single letters "S" or "W" match these members.
        /// </summary>
        public static class AppApproach
        {
            public const string Starndard = "S";
            public const string Wizard = "W";
        }
        /// <summary>
        /// The member names are short codes while the values are descriptive phrases ending in
        /// APPROVAL, and a match on queue type uses those full phrases.
        /// </summary>
        public static class ApprovalQTypes
        {
            public const string OSSL = "SUPERLOAD APPROVAL";
            public const string OSLS = "LARGE STRUCTURE APPROVAL";
            public const string REJECTEDROUTE = "REJECTED ROUTE APPROVAL";
            public const string ROUTEREQUEST = "ROUTE REQUEST APPROVAL";
            public const string MANUALREVIEW = "MANUAL REVIEW APPROVAL";
        }
        public static class AxleEquipmentType
        {
            public const string STEER_AXLE = "STA";
            public const string DRIVE_AXLES = "DRA";
            public const string STEER_DRIVE_AXLES = "SDA";
        }
        public static class BatchProcessLogFolderName
        {
            public const string CorrespondenceLetters = "CorrespondenceLetters";
        }
        /// <summary>
        /// Two-letter codes where Wrecker is the only member whose name differs from its value,
        /// which is "WR".
        /// </summary>
        public static class Bodystyle
        {
            public const string TK = "TK";
            public const string TR = "TR";
            public const string Wrecker = "WR";
            public const string ST = "ST";
            public const string JP = "JP";
            public const string BT = "BT";
            public const string SM = "SM";
            public const string SU = "SU";
            public const string VA = "VA";
            public const string PC = "PC";
            public const string PT = "PT";
        }

        public static class CommentIdxType
        {
            /// <summary>
            /// The value contains a period followed by a space, and both must be reproduced exactly
            /// for a match.
            /// </summary>
            public const string INVENTORY_TYPE = "INV. TYPE";
            public const string PLATE_TYPE = "PLATE TYPE";
            public const string CUSTOMER = "CUSTOMER";
            public const string ESCROW = "ESCROW";
        }
        /// <summary>
        /// Values range from short codes such as "ACT" to whole words like "PERMITMAINTENANCE", and
        /// only WEB_PROCESS and QUEUE_SEARCH contain underscores, so the spelling is best taken
        /// from these members rather than retyped.
        /// </summary>
        public static class CommentType
        {
            public const string CLIENT = "CUST";
            public const string PERMIT_ACCOUNT = "ACT";
            public const string PERMIT_DETAIL = "PERMIT";
            public const string BILLING = "BILLING";
            public const string WORKFLOW = "WRKFL";
            public const string WORKFLOW_APPROVAL = "WRKFLAPROVAL";
            public const string LOAD_DIMENSION = "LOADDIM";
            public const string REPLACE_PERMIT = "RPT";
            public const string HOLD_PERMIT = "HPT";
            public const string CANCEL_PERMIT = "CPT";
            public const string PERMIT_MAINTENANCE = "PERMITMAINTENANCE";
            public const string WEB_PROCESS = "WEB_PROCESS";
            public const string SVC = "SVC";
            public const string QUEUE_SEARCH = "QUEUE_SEARCH";

        }
        public static class Correspondence
        {
            /// <summary>
            /// Gives the table name as plain text; code that builds a query with it receives the
            /// name unchanged.
            /// </summary>
            public const string TableName = "CORRESPONDENCE_FIELDS";
        }
        /// <summary>
        /// The four statuses map to the distinct letters O, N, C and S, so one character is enough
        /// to tell them apart.
        /// </summary>
        public static class DocStatus
        {
            public const string OUTSTANDING = "O";
            public const string NOT_REQUIRED = "N";
            public const string COLLECTED = "C";
            public const string SYSTEM_COLLECTED = "S";
        }
        /// <summary>
        /// Some values end in .xslt while PermitAttachment and the last six members carry no
        /// extension, so code using these must not assume whether an extension is present.
        /// </summary>
        public static class EmailTemplateTxt
        {
            public const string PermitAttachment = "PermitAttachment";
            public const string InvoiceAttachment = "InvoiceAttachment.xslt";
            public const string BridgeAnalysisAttachment = "BridgeAnalysisAttachment.xslt";
            public const string WorkflowInternalAttachment = "WorkflowInternalUser.xslt";
            public const string WorkflowInternalExternalAttachment = "WorkflowInternalExternalUser.xslt";
            /// <summary>
            /// The value drops the Workflow prefix that the neighbouring values carry, so the
            /// resulting name is ExtUsrApproved.xslt.
            /// </summary>
            public const string WorkflowExtUsrApproved = "ExtUsrApproved.xslt";
            public const string WorkflowExtUsrDenied = "WorkflowExtUsrDenied.xslt";
            public const string WorkflowExtUsrFeedback = "WorkflowExtUsrFeedback.xslt";
            public const string WorkflowIntUsrAssgndU = "WorkflowIntUsrAssgndU.xslt";
            public const string WorkflowIntUsrNewInQ = "WorkflowIntUsrNewInQ.xslt";
            public const string WorkflowIntUsrStatusChng = "WorkflowIntUsrStatusChng.xslt";
            public const string UpcRestrictionExp = "UpcRestrictionExp.xslt";
            public const string WEBP_ROCESS_DENIAL = "WEBPROC";
            public const string RESTRICTION_NOTIFICATION = "RESTRICTION";
            public const string HOLD_QUEUE_BATCH = "HOLDQUEUE";
            public const string PERMIT_VCE_TEMPLATE = "PERMITVCETEMPLATE";
            public const string RENEWAL = "RENEWAL";
            public const string EXPIRATION_REMINDER_NOTICE = "EXP_REMINDER_NOTICE";
        }
    }
}
