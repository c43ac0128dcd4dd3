/*
 * Holds the program's fixed codes as compile-time constants, grouped into nested static classes of
 * ODOWConstants, one class per kind of code: fee categories and types, permit codes and statuses,
 * function and module identifiers, batch-job codes, permit-definition property IDs and a few day
 * or month counts. No member runs any logic; every member is a public const string or int. A
 * caller in another assembly gets each const value copied into its own compiled code, so that
 * caller must be rebuilt when a value here changes. Many strings recur under different classes or
 * names (ITP, HPT, ODF, RWC, Web Submit), so a bare value says nothing about which constant
 * produced it. The values mix upper, lower and title case and include spaces, tildes, hyphens and
 * slashes, so they must be kept exactly as written.
 */
using System;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// ODOW - ONLINE
    /// </summary>
    public partial class ODOWConstants
    {
        #region Class FeeCategory

		/// <summary>
		/// Two one-letter codes. F also appears as FeeOperation.Fixed and T as
		/// LOAD_DESCRIPTION.TOW, so a stored F or T takes its meaning only from the field or class
		/// it is read against.
		/// </summary>
		public static class FeeCategory
		{

			public const string FEE = "F";
			public const string TAXES = "T";
		}

        #endregion Class FeeCategory

        #region Class FeeOperation

        /// <summary>
        /// Three distinct one-letter codes, so a switch can use Fixed, Dynamic and Admin together
        /// as case labels. Admin's A is also used by several status classes below.
        /// </summary>
        public static class FeeOperation
        {
            public const string Fixed = "F";
            public const string Dynamic = "D";
            public const string Admin = "A";
        }

        #endregion Class FeeOperation

        #region Class FeeType

        /// <summary>
        /// OverDimensionFee holds ODF, the same value as FeeTypePD.OVER_DIMENSION, so either
        /// constant matches a stored ODF.
        /// </summary>
        public static class FeeType
        {
            public const string OverDimensionFee = "ODF";
            public const string OverWeightFee = "OWF";
            public const string FaxFee = "FAX";
        }

        #endregion Class FeeType

        #region Class FeeTypePD

		/// <summary>
		/// Fifteen three-letter upper-case codes, all distinct, so each value maps back to a single
		/// name in this class. The fleet variants differ from their plain forms by one letter (RNF
		/// and RLF, RPF and RFP), so they are easy to swap by mistake when typed as literals.
		/// HOLD's HPT matches ODOWFunctions.HOLD_PERMIT.
		/// </summary>
		public static class FeeTypePD
		{
            public const string ADMIN_FEE_EMAIL = "AFE";
			public const string ADMIN_FEE_FAX = "AFF";
			public const string AMENDMENT = "AMF";
			public const string HOLD = "HPT";
			public const string NEW_PERMIT = "NPF";
            public const string NEW_FLEET_PERMIT = "NFP";
			public const string OVER_DIMENSION = "ODF";
			public const string REFUND = "RFF";
			public const string RENEWAL = "RNF";
            public const string FLEET_RENEWAL = "RLF";
			public const string REPLACEMENT = "RPF";
            public const string FLEET_REPLACEMENT = "RFP";
			public const string NEW_REQUEST = "VCF";
			public const string ADJUSTMENT = "ADJ";
            public const string TAX_FEE = "TXF";
		}

		#endregion Class FeeTypePD

		#region Class FuelTrip

		/// <summary>
		/// An int rather than a string. The member name is lower case, so references must spell it
		/// days.
		/// </summary>
		public static class FuelTrip
		{
			public const int days = 2;
		}

		#endregion Class FuelTrip

		#region Class FundTranferType

		/// <summary>
		/// The value repeats the member name exactly, capital letters included.
		/// </summary>
		public static class FundTranferType
		{
			public const string EscrowDeposit = "EscrowDeposit";
		}

		#endregion Class FundTranferType

		#region Class GenSvcPermitName

		/// <summary>
		/// Eight names, each mapped to a distinct three-letter upper-case code, with OTHER held as
		/// OTH. Comparisons against this class see only these short codes, never the member names.
		/// </summary>
		public static class GenSvcPermitName
		{
			public const string AMPHIBUS_TOUR_BUS = "ATB";
			public const string DOFASCO = "DFC";
			public const string EQUINOX = "ENX";
			public const string FIRE_CRASH_TRUCK = "FCT";
			public const string GM_AUTOMOTIVE_PRODUCT = "GAP";
			public const string MANITOULIN = "MNT";
			public const string OTHER = "OTH";
			public const string ROCK_TRUCK_CROSSING = "RTC";
		}

		#endregion Class GenSvcPermitName

        #region Class IrpFunctions

        /// <summary>
        /// Function identifiers with no shared format. Some are lower snake case, some upper, some
        /// mixed, and two contain a space. The value often differs from the member name:
        /// DELETEDLIST holds DELETEDNOTESLIST and VEHICLE_CENSUS_SEARCH holds VEHICLE_SEARCH. When
        /// tracing where a stored function string came from, search for the value rather than the
        /// name.
        /// </summary>
        public static class IrpFunctions
        {
            public const string UPDATE_FLEET = "update_fleet";
            public const string UPDATE_ACCOUNT = "update_account";
            /// <summary>
            /// These two values have capitals inside them (New, Up), so a case-sensitive comparison
            /// only matches this exact casing.
            /// </summary>
            public const string SEARCH_NEW_ACCOUNT = "search_New_acc";
            public const string SEARCH_UP_ACCOUNT = "search_Up_acc";
            public const string WORK_IN_PROGRESS = "WORK_IN_PROGRESS";
            public const string SEARCH_NEW_CLIENT = "search_client";
            public const string SECOND_PAYMENT = "second_payment";
            public const string RENEWAL_VEHICLE_ACTIVITY = "RENEWAL_VEHICLE_ACTIVITY";
            public const string ADD_WITH_FLEET_TRANSFER = "ADD_WITH_FLEET_TRANSFER";

            public const string AMEND_WEIGHT_GROUP = "AMEND_WEIGHT_GROUP";
            /// <summary>
            /// Several inquiry values are shortened forms such as WGT_INQIRY and VEH_INQIRY. Any
            /// match against them is on the whole literal, so they must stay exactly as written.
            /// </summary>
            public const string WGTGROUP_INQIRY = "WGT_INQIRY";
            public const string WGTINQIRY_SUPP = "WGT_INQIRY_SUPP";
            public const string TRANSMITTAL_PROCESS = "TRANSMITTAL_PROCESS";
            public const string SUSPENSION_PROCESS = "SUSPENSION_PROCESS";

            public const string FLEET_INQIRY = "FLEET_INQIRY";
            public const string SUPPLEMENT_INQIRY = "SUPP_INQIRY";
            public const string VEHICLE_INQIRY = "VEH_INQIRY";
            public const string USDOT_INQUIRY = "USDOT_INQUIRY";
            public const string VEHICLE_TRAN_INQIRY = "VEH_TRAN_INQIRY";
            public const string ACCOUNT_INQIRY = "ACCOUNT_INQIRY";
            public const string FACTORY_PRICE_INQUIRY = "FACTORY_PRICE_INQUIRY";
            public const string CLIENT_INQUIRY = "CLIENT_INQUIRY";
            public const string TEAR_INQUIRY = "TEAR_INQUIRY";
            public const string DOCUMENT_TRACKING = "DOCUMENT_TRACKING";
            /// <summary>
            /// These are the same strings as ODOWFunctions.ODOW_FUNC_WEBPROCESSING_SUBMIT and
            /// ODOW_FUNC_WEBPROCESSING_PENDING. A Web Submit or Web Pending value on its own does
            /// not show which of the two classes it belongs to.
            /// </summary>
            public const string IRP_FUNC_WEBPROCESSING_SUBMIT = "Web Submit";
            public const string IRP_FUNC_WEBPROCESSING_PENDING = "Web Pending";
            public const string SENDNOTES = "SENDNOTES";
            public const string RECEIVENOTESLIST = "RECEIVENOTESLIST";
            public const string SENDNOTESLIST = "SENDNOTESLIST";
            public const string DELETEDLIST = "DELETEDNOTESLIST";

            public const string CAB_CARD_FAIL_INQUIRY = "CAB_CARD_FAIL_INQUIRY";

            public const string SUPP_POST_PAYMENT = "SUPP_POST_PAYMENT"; // Post Payment component for supplement
            public const string STRAIGHT_RENEWAL = "STRAIGHT_RENEWAL"; // Component for Straight Renewals
            public const string REPRINT_RENEWAL_NOTICE = "REPRINT_RENEWAL_NOTICE";  // Component for Reprint Renewal Notice
            public const string RENEWAL_BATCHPROCESS = "RENEWAL_BATCHPROCESS";  // Component for  Batch Process
            public const string REPRINT_INVOICE = "REPRINT_INVOICE";
            public const string REPRINT_CABCARD = "REPRINT_CABCARD";
            public const string REPRINT_TA = "REPRINT_TA";
            public const string REPRINT_REFUND_LETTER = "REPRINT_REFUND_LETTER";
            public const string REPRINT_DELIQUENCY = "REPRINT_DELIQUENCY";

            public const string MILEAGE_INQIRY = "MLG_INQIRY";
            public const string LEDGER_REPORT = "LEDGER_REPORT";
            /// <summary>
            /// Mixed case, unlike most of its neighbours. ODOWFunctions.CANCEL_PAYMENT has the same
            /// member name but holds PaymentSearch, so the two constants cannot stand in for each
            /// other.
            /// </summary>
            public const string CANCEL_PAYMENT = "CancelPayment";
            public const string PAYMENT_INLOOP = "Paymentinloop";
            public const string CARRIER_SEARCH = "CARRIER_SEARCH";
            public const string CENSUS_SEARCH = "CENSUS_SEARCH";
            public const string VEHICLE_CENSUS_SEARCH = "VEHICLE_SEARCH";
            public const string STAGRATE_INQIRY = "STAGRATE_INQIRY";
            /// <summary>
            /// These are title-case single words. SUSPENSION_PROCESS above holds the upper-case
            /// SUSPENSION_PROCESS, which is a separate value.
            /// </summary>
            public const string SUSPENSION = "Suspension";
            public const string DELINQUENCY = "Delinquency";
            public const string VIN_CORRECTION_PAGE = "VIN_CORRECTION_PAGE";
            public const string PROOF_OF_PRORATE = "PROOF_OF_PRORATE_LETTER";
            public const string SUPP_EFF_DT_UPD = "SUPP_EFF_DT_SEARCH";
            public const string VEHICLE_MAINTENANCE = "VEH_MAINTENANCE";
            public const string ACCOUNTS_PER_COUNTY = "ACCOUNTS_PER_COUNTY";

            /// <summary>
            /// The value uses the short form JURFEE_INQIRY, not the member name.
            /// </summary>
            public const string JURISDICTION_FEES_INQUIRY = "JURFEE_INQIRY";
        }

        #endregion Class IrpFunctions

        #region Class LOAD_DESCRIPTION

        /// <summary>
        /// One-letter codes. T here also stands for FeeCategory.TAXES, PermitStatus.TERMINATED and
        /// ModulesName.ShowTypes.ToTimeOutPage, so the letter means something only together with
        /// its class.
        /// </summary>
        public static class LOAD_DESCRIPTION
        {
            public const string OPERATE = "O";
            public const string CARRY = "C";
            public const string TOW = "T";
        }

        #endregion Class LOAD_DESCRIPTION

        #region Class LedgerTypes

        /// <summary>
        /// All maps to W, not A. These letters do not follow the member names, so use the constants
        /// rather than guessing a code from a name.
        /// </summary>
        public static class LedgerTypes
        {
            public const string SummaryDailyReceiptReport = "S";
            public const string DailyLedger = "D";
            public const string All = "W";
        }

        #endregion Class LedgerTypes

        #region Class LetterTemplateStatus

        /// <summary>
        /// Three distinct letters. The same letters act as statuses in PermitStatus, where P is
        /// PENDING and A is both APPROVAL and AMENDED, so a value must be compared against the
        /// class that owns the field.
        /// </summary>
        public static class LetterTemplateStatus
        {
            public const string APPROVED = "A";
            public const string REJECTED = "R";
            public const string PENDING = "P";
        }

        #endregion Class LetterTemplateStatus

        #region Class LoadCategoryAnnual

        /// <summary>
        /// The value is the full upper-case phrase, including the space between its words.
        /// </summary>
        public static class LoadCategoryAnnual
        {
            public const string TOW_TRUCKS = "TOW TRUCKS";
        }

        #endregion Class LoadCategoryAnnual

		#region Class LoadPanelType

		/// <summary>
		/// NONE is spelled out, while each option uses OPT, a hyphen and a digit. The hyphen is
		/// part of the value.
		/// </summary>
		public static class LoadPanelType
		{
			public const string NONE = "NONE";

			public const string OPTION_1 = "OPT-1";

			public const string OPTION_2 = "OPT-2";

			public const string OPTION_3 = "OPT-3";
		}

		#endregion Class LoadPanelType

        #region Class LoadTypesAnnual
        /// <summary>
        /// Full upper-case phrases with spaces, and one with a hyphen. MOBILE_CRANE holds the
        /// plural MOBILE CRANES, so the value does not mirror the member name.
        /// </summary>
        public static class LoadTypesAnnual
        {
            public const string MOBILE_CRANE = "MOBILE CRANES";
            public const string MOBILE_HOME = "MOBILE HOME";
            public const string ROAD_BUILDING_MACHINES = "ROAD BUILDING MACHINES";
            public const string SELF_PROPELLED_VEHICLE = "SELF-PROPELLED VEHICLE";
            public const string EMPTY_BOOM_TRUCK = "EMPTY BOOM TRUCK";
            public const string OTHER = "OTHER";
        }

        #endregion Class LoadTypesAnnual

        #region Class ModulesName

        /// <summary>
        /// Module identifiers whose case is part of the value: account, vehicle and permit are
        /// lower case, while Billing, Routing and TripPermit are capitalised. BILLING's value
        /// Billing matches ODOWFunctions.BILLING.
        /// </summary>
        public static class ModulesName
        {
            public const string ENTCLIENT = "entclient";
            public const string ACCOUNT = "account";
            public const string VEHICLE = "vehicle";
            public const string PERMIT = "permit";
            public const string PAYMENT = "payment";
            public const string BILLING = "Billing";
            public const string ROUTING = "Routing";
            public const string LOADANDDIMENSION = "LoadandDimension";
            public const string MAIN_MENU = "MainMenu";
            public const string ODOWEnterprise = "ODOWEnterprise";
            public const string VALIDATE_CER = "VALIDATE_CER";
            public const string ACKNOWLEDGE = "acknowledge";
            public const string BRIDGE = "bridge";
            public const string TRIP_PERMIT = "TripPermit";
            public const string PAYMENT_COLLECTION = "PaymentCollectino";
            public const string REPLACE_PERMIT = "ReplacePermit"; 
            public const string WIZARD_MAIN_MENU = "WizardMainMenu";
			public const string PAYMENT_INQUIRY = "PAYMENT_INQUIRY";
            public const string MVBILLING = "MobileBilling";
            public const string MVPERMIT = "MobilePermit";
            public const string PERMIT_CONDITIONS = "PermitConditions";
            /// <summary>
            /// This SVC holds SVC, while ODOWFunctions.SVC holds SV01, so the two are not
            /// interchangeable.
            /// </summary>
            public const string SVC = "SVC";

            public const string PERMIT_DEF_GENERAL = "PermitDefGeneral";
            public const string PERMIT_DEF_FEE_LOGIC = "PermitDefFeeLogic";
            public const string PERMIT_DEF_CONDITION = "PermitDefCondition";

            /// <summary>
            /// WEB_PROC_PENDING holds PENDING_OO, not plain PENDING, and WEB_PROC_SUBMIT holds
            /// SUBMIT without the Web prefix used by the IRP and ODOW function classes.
            /// </summary>
            public const string WEB_PROC_SUBMIT = "SUBMIT";
            public const string WEB_PROC_PENDING = "PENDING_OO";
            public const string PERMIT_QUEUE = "PermitQueue";
            public const string ENQUIRIES = "Enquiries";
            public const string VERIFICATION = "Verification";
            public const string TIMEOUT = "TIMEOUT";

            #region Class ShowTypes

            /// <summary>
            /// Short codes, two of which are shared. IrpAccountSearchToClientSearch and
            /// ClientDetailsToIrpAccountDetails are both CS, and PermitInitPayToPayCollection and
            /// PayCollectionToIrpPostPay are both PC. Code that receives CS or PC cannot tell the
            /// two names of a pair apart, so the direction has to come from where the code is read.
            /// A switch on these constants cannot list both names of a pair as case labels.
            /// </summary>
            public static class ShowTypes
            {
                public const string IrpAccountSearchToClientSearch = "CS";
                public const string ClientDetailsToIrpAccountDetails = "CS";

				public const string PermitInitPayToPayCollection = "PC";
                public const string PayCollectionToIrpPostPay = "PC";

                public const string ToLoginPage = "L";
                public const string ToTimeOutPage = "T";

                public const string PayCollectionToIrpInitPay = "PI"; // indicate come from Post payment
                public const string ToIrpMainPage = "M";
                /// <summary>
                /// These error codes put an E in front of the existing codes: PC becomes EPC and PI
                /// becomes EPI.
                /// </summary>
                public const string PayCollectionToErrcorPostPay = "EPC";
                public const string PayCollectionToErrcorInitPay = "EPI";

                public const string ToSelectClientId = "SCI";

                /// <summary>
                /// PostPayment is PP, which is distinct from PayCollectionToIrpPostPay's PC.
                /// </summary>
                public const string PostPayment = "PP";
                public const string MonthlyPaymentBilling = "MB";
                public const string Wizard = "W";
                /// <summary>
                /// COA is the only three-letter code here besides SCI, EPC and EPI.
                /// </summary>
                public const string ClientDetailsToOdowAccountDetails = "COA";
            }

            #endregion Class ShowTypes
        }

        #endregion Class ModulesName

        #region Class MultiTripDays

        /// <summary>
        /// An int constant exposed as Day. Its value is copied into each caller at compile time.
        /// </summary>
        public static class MultiTripDays
        {
            public const int Day = 59;
        }

        #endregion Class MultiTripDays

        #region Class ODOWBatchProcessCode

        /// <summary>
        /// The base codes are three letters, and RWC, URE and ERN also have variants with an
        /// underscore suffix such as RWC_EMAIL or ERN_PRINT. An equality test matches exactly one
        /// code, while a test on the first three characters matches a base code together with all
        /// its variants. RENEWAL_NOTICE's RWC equals ODOWFunctions.RENEWAL_PERMIT.
        /// </summary>
        public static class ODOWBatchProcessCode
        {
            public const string EXPIRY_PERMIT = "EXP";
            public const string STALE_DATED_PERMIT_APPLICATIONS = "SDP";
            public const string RENEWAL_NOTICE = "RWC";
            public const string RENEWAL_NOTICE4GENERAL = "RWC_GENERAL";
            public const string RENEWAL_NOTICE4EMAIL = "RWC_EMAIL";
            public const string RENEWAL_NOTICE4PRINT = "RWC_PRINT";
            public const string RESTRICTION_NOTIFICATION = "RST";
            public const string HOLD_QUEUE_BATCH = "HQB";
            public const string UPCOMING_RESTRICTION_EXPIRATION = "URE";
            /// <summary>
            /// URE has GENERAL and EMAIL variants but no PRINT variant, whereas RWC and ERN have
            /// all three.
            /// </summary>
            public const string UPCOMING_RESTRICTION_EXPIRATION4GEN = "URE_GENERAL";
            public const string UPCOMING_RESTRICTION_EXPIRATION4EMAIL = "URE_EMAIL";
            public const string PRIncrementalData = "PRI";
            public const string ORNIncrementalData = "ORI";
            public const string PRBaselineData = "PRB";
            public const string ORNBaselineData = "ORB";
            public const string EXPIRATION_REMINDER_NOTICE = "ERN";
            public const string EXPIRATION_REMINDER_NOTICE_4EMAIL = "ERN_EMAIL";
            public const string EXPIRATION_REMINDER_NOTICE_4PRINT = "ERN_PRINT";
            public const string EXPIRATION_REMINDER_NOTICE_GENERAL = "ERN_GENERAL";
        }

        #endregion Class ODOWBatchProcessCode

        #region Class ODOWFunctions

        /// <summary>
        /// Function identifiers in many forms: mixed-case words, upper snake case, short permit
        /// codes, and a few with a leading tilde, a space or a slash. Some values occur twice:
        /// IRP_TRIP_PERMIT and MOBILE_IRP_TRIP_PERMIT both hold ITP, and DELETE_ENVELOPE and
        /// ENVELOPE_DELETE both hold DeleteEnvelope. A switch that lists both names of such a pair
        /// as case labels will not compile, and a stored value cannot say which name produced it.
        /// </summary>
        public static class ODOWFunctions
        {
            public const string NEW_ENT_CLIENT = "new_ent_client";
            public const string SELECT_CLIENT = "SELECT_CLIENT";
            public const string NEW_ACCOUNT = "APR";
            public const string UPDATE_ACCOUNT = "UpdateAccSearch";
            public const string UPDATE_PERMIT = "UPDATE_PERMIT";
            /// <summary>
            /// This value and the three enquiry values below begin with a tilde that is part of the
            /// string. Dropping the tilde changes what the value matches.
            /// </summary>
            public const string ACCOUNT_ENQUIRY = "~AccInquirySearch";

            public const string APPLICATION_ENQUIRY = "~APPLICATIONENQUIRY";
            public const string PERMIT_ENQUIRY = "~PERMITENQUIRY";
            public const string TRANSACTION_ENQUIRY = "~TRANSACTIONENQUIRY";

            public const string ADD_VEHICLE = "NewVehSearch";
            public const string UPDATE_VEHICLE = "UpdateVehSearch";
            public const string PERMIT_VEHICLE_INQUIRY = "VehInquirySearch";
            public const string UPDATE_BRIDGE = "UpdateBrdgSearch";

            /// <summary>
            /// NEW_PERMIT here holds NewPermit, while FeeTypePD.NEW_PERMIT holds NPF. The same
            /// member name carries different values in different classes.
            /// </summary>
            public const string NEW_PERMIT = "NewPermit";
            /// <summary>
            /// Most short permit codes in this class have the same values as PermitCode (OAOD,
            /// OSST, ITP and others). REGULAR_OVERSIZED_AND_OVERWEIGHT (OSRO) and
            /// ANNUAL_SELF_PROPELLED (AN10) have no PermitCode counterpart.
            /// VEHICLE_CONFIGURATION_EVALUATION differs between the two classes: VehicleConfigEval
            /// here, VCEP there.
            /// </summary>
            public const string ANNUAL_OVERDIMENSION = "OAOD";
            public const string ANNUAL_OVERWEIGHT = "OAOW";
            public const string ANNUAL_OVERDIMENSION_OVERWEIGHT = "OAOO";
            public const string MULTI_TRIP = "OAMT";
            public const string SINGLE_TRIP = "OSST";
            public const string SINGLE_TRIP_SUPERLOAD = "OSSL";
            public const string RAWMILK_ANNUAL = "OSRM";
            public const string BRIDGE_EXEMPT_MOBILE_EQUIPMENT = "OSBE";
            /// <summary>
            /// RWC is also ODOWBatchProcessCode.RENEWAL_NOTICE.
            /// </summary>
            public const string RENEWAL_PERMIT = "RWC";
			public const string BOND_INQUIRY = "BondInquirySearch";
			public const string SUPPLEMENT_INQUIRY = "SupplementInquiry";

            /// <summary>
            /// The bulk values add a BULK_ prefix to the single codes: CPR becomes BULK_CPR, and
            /// HOLD_PERMIT's HPT becomes BULK_HPT.
            /// </summary>
            public const string AMEND_PERMIT = "CPR";
            public const string BULK_AMEND_PERMIT = "BULK_CPR";
            public const string BULK_HOLD_PERMIT = "BULK_HPT";
            public const string REINSTATMENT = "ReinstatePermit";
            public const string CANCEL_PAYMENT = "PaymentSearch";
            public const string MONTHLY_PAYMENT = "MonthlyPaymentSearch";
            public const string MONTHLY_BATCH = "BatchProcess";
            public const string WIP_SEARCH = "WIPPermitSearch";
            public const string VIEW_REPORTS = "ViewReport";
            public const string REPRINT_PERMIT = "ReprintPermitSearch";
            public const string REPRINT_SHIPPING = "ReprintShippingDocSearch";
            public const string REPRINT_RENEWAL = "ReprintRenewalNoticeSearch";
            public const string REPRINT_BRIDGE_ANALYSIS = "ReprintBridgeAnalysisSearch";
            public const string RENEWAL_BATCHPROCESS = "RenewalBatchProcess";
            public const string REPRINT_STATEMENT = "StatementReport";

            public const string ADD_CONSTRUCTION = "NewConstruction";
            public const string EDIT_CONSTRUCTION = "EditConstruction";
            public const string ROUTING_REPORT = "RoutingReport";
			public const string RoutingChart = "RoutingChart";
            public const string UPDATE_RESTRICTION = "UpdateRestriction";
            public const string SAVE_ENVELOPE = "SaveEnvelope";
            public const string DELETE_ENVELOPE = "DeleteEnvelope";
            public const string RESTRICTION_REPORT = "RestrictionReport";
            public const string PERMIT_SUMMARY_REPORT = "PermitSummaryReport";
            public const string UPDATE_CONSTRUCTION = "UpdateConstrction";
            public const string CONSTRUCTION_INQUIRY = "ConstructionInquirySearch";

            public const string ADD_BOND = "InsertNewBond";
            public const string UPDATE_BOND = "UpdateBond";
            public const string ADD_INSURANCE = "InsuranceSearch";
			public const string UPDATE_INSURANCE = "UpdateInsuranceSearch";
			public const string INSURANCE_INQUIRY = "InsuranceInquirySearch";
			public const string MONTHLY_BILLING_INQUIRY = "MonthlyBillingInquiry";
            public const string DOCUMENT_TRACKING = "DocumentTracking";
            public const string PERMIT_REQUEST_QUEUE = "PermitRequestQueue";
            public const string ROUTING_AUTOMATED = "ROUTING_AUTOMATED";

            public const string FORWARD_TO_ROUTING_AUTOMATED = "FORWARD_TO_ROUTING_AUTOMATED";
            public const string PERMIT_APPROVAL = "permitApproval";
            /// <summary>
            /// The value contains a space, as do the Web Submit pair and OO_POST_PAYMENT further
            /// down.
            /// </summary>
            public const string DIMENSION_CONFIGURATION = "Dimension Configuration";
            public const string RESTRICTION_NOTIFICATION = "RestrictionNotification";
            public const string REBUILD_DATASET = "RebuildDataset";
            /// <summary>
            /// Holds the same DeleteEnvelope string as DELETE_ENVELOPE above, so either name
            /// matches that value.
            /// </summary>
            public const string ENVELOPE_DELETE = "DeleteEnvelope";
            public const string ENVELOPE_INQUIRY = "ENVELOPEINQUIRY";

            public const string ROUTINGALGOCONFIG = "ROUTINGALGOCONFIG";
            public const string LEDGER_REPORTS = "LedgerReports";
            public const string ADHOCREPORT = "AdHocReport";
            public const string CREATE_TEMPLATE = "CreateTemplate";
            public const string VIEW_LETTER = "ViewLetter";
            public const string LETTER_NOTIFICATION = "NotificationDetails";
            public const string FREE_ENTRY_LETTER = "FreeEntryLetter";
            /// <summary>
            /// These three-letter trip codes equal PermitCode's IRP_TRIP_PERMIT, IFTA_TRIP_PERMIT,
            /// HUNTER_TRIP_PERMIT and PILOT_VEHICLE_PERMIT.
            /// </summary>
            public const string IRP_TRIP_PERMIT = "ITP";
            public const string IFTA_TRIP_PERMIT = "FTP";
            public const string HUNTER_TRIP_PERMIT = "HIP";
            public const string PILOT_VEHICLE_PERMIT = "PVP";
            public const string PERMIT_WIZARD = "WZRD";
            public const string ROUTING_DIMENSION = "RoutingDimension";
            public const string WORKFLOW_DIMENSION = "WorkflowDimension";
            public const string BILLING = "Billing";
            public const string FEES_MAINTENANCE = "FeesMaintenance";
            public const string CODE_TABLE_MAINTENANCE = "CodeTableMaintenance";
            public const string EDIT_TEMPLATE = "EditTemplate";

            public const string CREATE_ANNOUNCEMENT = "CreateAnnouncement";
            public const string EDIT_ANNOUNCEMENT = "EditAnnouncement";
            public const string DELETE_ANNOUNCEMENT = "DeleteAnnouncement";

            public const string ANNUAL_TRIP_OVERSIZE = "ATOD";
            public const string ANNUAL_TRIP_OVERWEIGHT = "ATOW";
            public const string ANNUAL_TRIP_OVERSIZE_OVERWEIGHT = "ATOO";
            public const string REGISTRANT_TRIP = "REGT";
            public const string FUEL_TRIP = "FUEL";
            public const string REGULAR_OVERSIZED_AND_OVERWEIGHT = "OSRO";
            public const string LARGE_STRUCTURE = "OSLS";
            public const string HAYBALE_INTERSTATE = "OAHI";
            public const string HAYBALE_INTRASTATE = "OSHI";
            public const string ANNUAL_COTTON = "OACT";
            public const string SINGLE_COTTON = "OSCT";
			public const string PERMIT_DEFINITION = "PermitDefinition";

            public const string NEW_TRIP_PERMIT = "NewTripPermit";

			// Replace, Hold and Cancel Permit function code
			public const string REPLACE_PERMIT = "RPT";
            /// <summary>
            /// HOLD_PERMIT's HPT equals FeeTypePD.HOLD, and CANCEL_PERMIT's CPT is separate from
            /// PERMIT_CANCEL's CANCELLATION_OO below.
            /// </summary>
            public const string HOLD_PERMIT = "HPT";
            public const string CANCEL_PERMIT = "CPT";
			public const string PERMIT_MAINTENANCE = "PERMITMAINTENANCE";


			/// <summary>
			/// These are the same strings as IrpFunctions.IRP_FUNC_WEBPROCESSING_SUBMIT and
			/// IRP_FUNC_WEBPROCESSING_PENDING.
			/// </summary>
			public const string ODOW_FUNC_WEBPROCESSING_SUBMIT = "Web Submit";
            public const string ODOW_FUNC_WEBPROCESSING_PENDING = "Web Pending";

			public const string VEHICLE_CONFIGURATION_EVALUATION = "VehicleConfigEval";
			/// <summary>
			/// Holds ITP, the same value as IRP_TRIP_PERMIT, so a stored ITP matches both names.
			/// </summary>
			public const string MOBILE_IRP_TRIP_PERMIT = "ITP";

            public const string Enterprise = "ENTERPRISE";
            public const string ForwardToEnt = "ForwardToEnt";
			public const string SIGN_OFF = "LogOff";
            public const string CartPayment = "CartPayment";
            public const string PostPayment = "PostPayment";
            public const string ForwardToEntCartPayment = "ForwardToEntCartPayment";
            public const string ForwardToEntPostPayment = "ForwardToEntPostPayment";
            /// <summary>
            /// SV01 here, unlike ModulesName.SVC, which holds SVC.
            /// </summary>
            public const string SVC = "SV01";
            public const string PERMIT_RENEWAL = "PERMIT_RENEWAL";
            /// <summary>
            /// CANCELLATION_OO is a separate value from CANCEL_PERMIT's CPT, so both have to be
            /// considered when matching a cancellation.
            /// </summary>
            public const string PERMIT_CANCEL = "CANCELLATION_OO";
            public const string AMENDMENT = "AMENDMENT";
            public const string UPLOAD_CERTIFICATES = "UPLOAD_CERTIFICATES";
            public const string VALIDATE_CERTIFICATES = "VALIDATE_CERTIFICATES";
            /// <summary>
            /// The single-certificate values are abbreviated (UPLOAD_SN_CER, VALIDATE_SN_CER) and
            /// differ from the plain UPLOAD_CERTIFICATES and VALIDATE_CERTIFICATES values.
            /// </summary>
            public const string UPLOAD_SINGLE_CERTIFICATES = "UPLOAD_SN_CER";
            public const string VALIDATE_SINGLE_CERTIFICATES = "VALIDATE_SN_CER";
            public const string BLANK_FUNCTION = "BLANK";

            public const string RESTRICTION_MANAGEMENT = "RESTRICTION_MANAGEMENT";
            public const string FORWARD_TO_RESTRICTION = "FORWARD_TO_RESTRICTION";
            public const string RESTRICTION_ENQUIRY = "RESTRICTION_ENQUIRY";
            public const string FORWARD_RESTRICTION_ENQUIRY = "FORWARD_RESTRICTION_ENQUIRY";
            public const string TempRestrictionReport = "TempRestrictionReport";
            public const string FORWARD_TO_TEMPRESTREPORT = "FORWARD_TO_TEMPRESTREPORT";

            public const string SINGLE_TRIP_PERMIT_CONF = "SINGLE_TRIP_PERMIT_CONF";
            public const string PROJECT_PERMIT_CONF = "PROJECT_PERMIT_CONF";
            public const string CONVENTIONAL_VCE_CONF = "CONVENTIONAL_VCE_CONF";
            public const string MOBILE_CRANE_VCE_CONF = "MOBILE_CRANE_VCE_CONF";
            public const string ROAD_BUILDING_MACHINE_VCE_CONF = "ROAD_BUILDING_MACHINE_VCE_CONF";

            /// <summary>
            /// The value contains a slash and spaces and is all upper case.
            /// </summary>
            public const string OO_POST_PAYMENT = "O/O POST PAYMENT";
            public const string ANNUAL_SELF_PROPELLED = "AN10";
            /// <summary>
            /// A number stored as a string, so numeric use needs parsing. Parsed with the invariant
            /// culture it gives 7.5, but a culture whose decimal separator is a comma would read it
            /// differently or fail.
            /// </summary>
            public const string REAROVERHANG_FOR_TOWED_DEVICES = "7.5";
        }

		#endregion Class ODOWFunctions

		#region Class OfficeType

		/// <summary>
		/// Two one-letter codes. W here is also LedgerTypes.All and ShowTypes.Wizard, so the letter
		/// alone is not enough to tell them apart.
		/// </summary>
		public static class OfficeType
		{
			public const string Office = "O";
			public const string Web_User_Office = "W";
		}

		#endregion Class OfficeType

		#region Class PermitAccountStatus

		public static class PermitAccountStatus
		{
			public const string ACTIVE = "A";
			public const string CLOSED = "C";
			public const string LOCK = "L";
			public const string SUSPENDEDPAYMENT = "P";
			public const string SUSPENDEDOTHER = "S";
            public const string INACTIVE = "I";
		}

		#endregion Class PermitAccountStatus

		#region Class PermitCode

		/// <summary>
		/// Twenty-three distinct permit codes. Most have four characters, but ITP, FTP, HIP and PVP
		/// have three, so any assumption of a fixed four-character length fails for those four.
		/// </summary>
		public static class PermitCode
		{
			public const string MULTI_TRIP = "OAMT";
			public const string ANNUAL_OVERDIMENSION = "OAOD";
			public const string ANNUAL_OVERDIMENSION_AND_OVERWEIGHT = "OAOO";
			public const string ANNUAL_OVERWEIGHT = "OAOW";
			public const string BRIDGE_EXEMPT_PERMIT_FOR_SPECIAL_MOBILE_EQUIPMENT = "OSBE";
			public const string RAW_MILK_TRANSPORTERS_ANNUAL = "OSRM";
			public const string SINGLE_TRIP = "OSST";
			public const string SINGLE_TRIP_SUPERLOAD = "OSSL";
			public const string LARGE_STRUCTURE = "OSLS";
			public const string FUEL_TRIP = "FUEL";
			public const string REGISTRANT_TRIP = "REGT";
			public const string IRP_TRIP_PERMIT = "ITP";
			public const string IFTA_TRIP_PERMIT = "FTP";
			public const string HUNTER_TRIP_PERMIT = "HIP";
			public const string ANNUAL_TRIP_OVER_SIZE = "ATOD";
			public const string ANNUAL_TRIP_OVER_SIZE_OVER_WEIGHT = "ATOO";
			public const string ANNUAL_TRIP_OVER_WEIGHT = "ATOW";
			public const string PILOT_VEHICLE_PERMIT = "PVP";
			public const string HAYBALE_INTERSTATE = "OAHI";
			public const string HAYBALE_INTRASTATE = "OSHI";
			public const string ANNUAL_COTTON = "OACT";
			public const string SINGLE_COTTON = "OSCT";
			public const string VEHICLE_CONFIGURATION_EVALUATION = "VCEP";
		}

		#endregion Class PermitCode

	#region Class PermitDefPropertyID

		/// <summary>
		/// Integer property IDs grouped by hundreds: 101–154, 201–205, 301–307, 401–413, 501–512
		/// and 601. Declaration order is not numeric. For example, 145 to 149 are declared between
		/// 102 and 103.
		/// </summary>
		public static class PermitDefPropertyID
		{
			public const int PERMIT_CATEGORY = 101;
			public const int PERMIT_DURATION = 102;
			public const int PERMIT_DURATION_LOGIC = 145;
			public const int PERMIT_DURATION_LOGIC_PARAMS = 146;
			public const int ALLOW_ENHANCED_WEIGHT = 147;
			public const int ALLOW_SINGLE_LOADS = 148;
			public const int ALLOW_NO_OF_LOADS = 149;
			public const int PERMIT_TEMPLATE = 103;
			public const int PRINTING_ON_SECURE_PAPER = 104;
            public const int ALLOW_RENEWAL = 105;
			public const int ALLOW_AMENDMENT = 106;
			public const int NO_OF_AMENDMENTS = 107;
			public const int ALLOW_REPLACE = 108;
			public const int NO_OF_REPLACE = 109;
            public const int ALLOW_CANCELLATION = 110;
			public const int ALLOW_HOLD = 111;
			public const int HOLD_DURATION = 112;
			public const int NO_OF_HOLDS = 113;
			public const int ALLOW_IDENTICAL_PERMITS = 114;
            public const int ALLOW_VEH_EV_CONF_NO = 115;
			public const int RUN_BRIDGE_FORMULA = 116;
			public const int LOAD_AND_DIMENSION = 117;
			public const int ROUTING = 118;
			public const int SELF_ISSUANCE = 119;
			public const int AUTO_ISSUANCE = 120;
			public const int FORWARD_TO_HEAD_OFFICE = 121;
			public const int FORWARD_TO_THUNDER_BAY = 122;
			public const int AUTO_ISSUANCE_RENEWAL = 123;
			public const int ALLOW_FLEET_PERMIT = 124;
			public const int APPLICATION_FORM = 125;
			public const int NO_OF_CERTIFICATE = 126;
            public const int DOCUMENTLIST = 127;
			public const int BILLING = 128;
			public const int APP_FORM_FILE = 129;
			public const int NO_OF_IDENTICAL_PERMIT = 130;
			public const int PAYMENT = 131;
			public const int SUPPORTED_LOAD_TYPES = 132;
			public const int EQUIPMENT_TYPE = 133;
			public const int STALE_DATED_APPLICATIONS = 134;
			public const int SVC = 135;
			public const int PRINTING_ON_SECURE_PAPER_FOR_AMENDMENT = 136;
			public const int TOW_LOAD_TYPES = 137;
			public const int CARRY_LOAD_TYPES = 138;
			public const int OPERATE_LOAD_TYPES = 139;
			public const int AUTO_ISSUANCE_REPLACEMENT = 140;
			public const int ATTACHMENT_UPLOAD = 141;
			public const int AUTH_MVNT_E = 142;
			public const int AUTH_MVNT_F = 143;
			public const int NO_OF_ELEMENTS_ALLOWED_FOR_AUTO_ISSUE = 144;
			/// <summary>
			/// IDs 150 to 154 continue the 1xx group after 149, which was declared further up.
			/// </summary>
			public const int ALLOW_PERCENTAGE_RULE = 150;
			public const int PERCENTAGE_VALUE = 151;
			public const int MIN_NO_OF_PERMITS = 152;
			public const int LOAD_PANEL_TYPE = 153;
            public const int ALLOW_SPECIAL_WEIGHTS = 154;
            /// <summary>
            /// The 3xx group runs from 301 to 307 with no gaps.
            /// </summary>
            public const int PERMIT_SCREEN = 301;
			public const int LOAD_AND_DIMENSION_SCREEN = 302;
			public const int ROUTING_SCREEN = 303;
			public const int BILLING_SCREEN = 304;
			public const int PAYMENT_SCREEN = 305;
			public const int SVC_SCREEN = 306;
			public const int AXLE_SCREEN = 307;
			/// <summary>
			/// The 4xx group runs from 401 to 412 here. ASSIGNED_ROLE at the end of the class
			/// completes it with 413.
			/// </summary>
			public const int PERMIT_DETAILS = 401;
			public const int ACCOUNT_DETAILS = 402;
			public const int ADDRESS_DETAILS = 403;
			public const int PERMIT_VEHICLE_DETAILS = 404;
			public const int LOAD_DETAILS = 405;
			public const int DIMENSION_DETAILS = 406;
			public const int AXLE_DESCRIPTION_DETAILS = 407;
			public const int TRANSACTION_DETAILS = 408;
			public const int FEES_DETAILS = 409;
			public const int DOCUMENT_REQUIRE_DETAILS = 410;
			public const int COMMENTS_DETAILS = 411;
			public const int SVC_DETAILS = 412;
			/// <summary>
			/// From here through NO_OF_TIMES_PUTON_HOLD, each number repeats an earlier ID: 104 is
			/// PRINTING_ON_SECURE_PAPER, 105 to 110 are ALLOW_RENEWAL through ALLOW_CANCELLATION,
			/// and 113 is NO_OF_HOLDS. A switch listing both names of such a pair as case labels
			/// will not compile, and an ID read back cannot show which name was meant.
			/// </summary>
			public const int DEFAULT_LOAD_TYPE = 104;
			public const int CUSTOMER_TYPE = 105;
			public const int ADDRESS_TYPE = 106;
			public const int TRIP_REQUIRED = 107;
			public const int SELF_ISSUED = 108;
			public const int REGISTRANT_ONLY = 109;
			public const int INSURANCE_REQUIRED = 110;
			public const int NO_OF_TIMES_PUTON_HOLD = 113;
			/// <summary>
			/// The 2xx group, 201 to 205, with no gaps.
			/// </summary>
			public const int POWER_UNIT = 201;
			public const int TRAILER = 202;
			public const int ADDITIONAL_POWER_UNIT = 203;
			public const int ADDITIONAL_TRAILER = 204;
			public const int PILOT_VEHICLE = 205;
			/// <summary>
			/// Each MAX ID is four less than its MIN counterpart: MAX_HEIGHT 501 pairs with
			/// MIN_HEIGHT 505, and MAX_GROSS_WEIGHT 504 pairs with MIN_GROSS_WEIGHT 508. The axle
			/// IDs 509 to 512 follow.
			/// </summary>
			public const int MAX_HEIGHT = 501;
			public const int MAX_WIDTH = 502;
			public const int MAX_LENGTH = 503;
			public const int MAX_GROSS_WEIGHT = 504;
			public const int MIN_HEIGHT = 505;
			public const int MIN_WIDTH = 506;
			public const int MIN_LENGTH = 507;
			public const int MIN_GROSS_WEIGHT = 508;
			public const int SINGLE_AXLE_WEIGHT = 509;
			public const int TANDEM_AXLE_WEIGHT = 510;
			public const int TRIPLE_AXLE_WEIGHT = 511;
			public const int QUAD_AXLE_WEIGHT = 512;
			/// <summary>
			/// The only ID in the 6xx group.
			/// </summary>
			public const int SPECIAL_CONDITION = 601;
			public const int ASSIGNED_ROLE = 413;
		}

		#endregion Class PermitDefPropertyID

		#region Class PermitStatus

		/// <summary>
		/// APPROVAL and AMENDED share the value A, so a stored A matches both names and a switch
		/// cannot list both as case labels. REQUEST_TO_DEACTIVATE is the only two-letter code, and
		/// it starts with DEACTIVATED's D, so a test on the first character alone matches both.
		/// </summary>
		public static class PermitStatus
		{
			public const string REVISED = "R";
			public const string HOLD = "H";
			public const string ISSUED = "I";
			public const string OPEN = "O";
			public const string PENDING = "P";
			public const string APPROVAL = "A";
			public const string CANCEL = "C";
			public const string AMENDED = "A";
			public const string DEACTIVATED = "D";
			public const string EXPIRED = "E";
			public const string TERMINATED = "T";
			public const string REQUEST_TO_DEACTIVATE = "DR";
		}

		#endregion Class PermitStatus

		#region Class PermitSupplemetStatus

		/// <summary>
		/// Five distinct letters. O, I, P and C reuse letters that mean other things in
		/// PermitStatus, so compare only against this class.
		/// </summary>
		public static class PermitSupplemetStatus
		{
			public const string OPEN = "O";
			public const string INVOICED = "I";
			public const string PAID = "P";
			public const string CLOSED = "C";
			public const string MONTHLY_BILLING = "B";
		}

		#endregion Class PermitSupplemetStatus

		#region Class PrePayStatusCode

		/// <summary>
		/// O and A are distinct here, but both letters also appear in PermitStatus and
		/// PermitAccountStatus.
		/// </summary>
		public static class PrePayStatusCode
		{
			public const string OPEN = "O";
			public const string AVAILABLE = "A";
		}

		#endregion Class PrePayStatusCode

		#region Class RestrictionType

		/// <summary>
		/// The values differ in case (WEIGHT, Horizontal, VERTICAL), so a case-sensitive comparison
		/// must use these exact strings.
		/// </summary>
		public static class RestrictionType
		{
			public const string WeightRestriction = "WEIGHT";
			public const string HorizontalRestriction = "Horizontal";
			public const string VerticalRestriction = "VERTICAL";
		}

		#endregion Class RestrictionType

		#region Class RowMilkTranspoters

		/// <summary>
		/// An int constant exposed as Month. Like the other int constants here, it is copied into
		/// each caller at compile time.
		/// </summary>
		public static class RowMilkTranspoters
		{
			public const int Month = 11;
		}

		#endregion Class RowMilkTranspoters

		#region Class SingleTripDays

		/// <summary>
		/// An int constant exposed as Day, separate from MultiTripDays.Day.
		/// </summary>
		public static class SingleTripDays
		{
			public const int Day = 6;
		}

		#endregion Class SingleTripDays

		#region Class SpecialFieldStatus

		/// <summary>
		/// Same letters as Special_Fee_Status below, with the member named Deleted here and Delete
		/// there.
		/// </summary>
		public static class SpecialFieldStatus
		{
			public const string Active = "A";
			public const string Deleted = "D";
		}

		#endregion Class SpecialFieldStatus

		#region Class SpecialFieldsNames

		/// <summary>
		/// Field-name strings whose case varies: MONTH OF MANUFACTURE is upper case while Year of
		/// Manufacture is title case. A case-sensitive match must use each value exactly.
		/// </summary>
		public static class SpecialFieldsNames
		{
			public const string MONTH_OF_MANUFACTURE = "MONTH OF MANUFACTURE";
			public const string YEAR_OF_MANUFACTURE = "Year of Manufacture";
			public const string VIN = "VIN";
			public const string TRAILER_TYPE = "Trailer Type";
			public const string END_DUMP_SEMI_TRAILER = "END DUMP SEMI TRAILER";
			public const string OPEN_TOP_HOPPER_DUMP_SEMI_TRAILER = "OPEN TOP HOPPER DUMP SEMI TRAILER";
			public const string VCE = "VCE";
		}

		#endregion Class SpecialFieldsNames

		#region Class Special_Fee_Status

		/// <summary>
		/// Same letters as SpecialFieldStatus, A and D, under slightly different member names.
		/// </summary>
		public static class Special_Fee_Status
		{
			public const string Active = "A";
			public const string Delete = "D";
		}

		#endregion Class Special_Fee_Status

		#region Class SrvcLocation

		/// <summary>
		/// A string of digits rather than an int, so comparisons are textual and 61 does not equal
		/// the int 61.
		/// </summary>
		public static class SrvcLocation
		{
			public const string St_Catharines = "61";
		}

		#endregion Class SrvcLocation

		#region Class TableCode

		/// <summary>
		/// Codes of three letters except PerAxelWeight, which holds the six-letter PAXLWG.
		/// </summary>
		public static class TableCode
		{
			public const string Length = "PLN";
			public const string Width = "PWD";
			public const string Height = "PHT";
			public const string Weight = "PWG";
			public const string PerAxelWeight = "PAXLWG";
		}

		#endregion Class TableCode

		#region Class TemplateCategory

		/// <summary>
		/// A single two-letter code, SO.
		/// </summary>
		public static class TemplateCategory
		{
			public const string SaveOnly = "SO";
		}

		#endregion Class TemplateCategory

		#region Class TemplateType

		/// <summary>
		/// Two one-letter codes, C and E. C is also PermitStatus.CANCEL and E is
		/// PermitStatus.EXPIRED, so match this value only against template fields.
		/// </summary>
		public static class TemplateType
		{
			public const string CrystalReport = "C";
			public const string EmailTemplateTxt = "E";
		}

		#endregion Class TemplateType
	}
}
