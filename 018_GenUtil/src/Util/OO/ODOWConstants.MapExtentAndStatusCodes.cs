/*
 * Supplies the fixed codes and display texts used across the permit system. It has a lookup from a
 * jurisdiction name to its map bounding box, code-to-label tables exposed as properties, code
 * arrays, and many nested classes of string constants. Each table property other than
 * Status.StatusList builds a new collection on every get, so callers may change what they receive
 * without affecting anyone else. StatusList instead hands out one dictionary built once in a
 * static constructor. Some tables take their keys from fields of nested classes, such as
 * NbrOfFixCondOnReport from PermitCategory, so those fields must stay distinct from one another.
 * GetMonthName turns a month number into a culture-formatted month name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace GenUtil.Util.OO
{
    public partial class ODOWConstants
    {

        /// <summary>
        /// Returns the map bounding box as a four-element list in the order longMin, latMin,
        /// longMax, latMax. For example, ZALLEREL gives [-96.638, 40.265, -89.971, 43.582]. It returns
        /// null, not an empty list, for any state that is not matched, so callers must check for
        /// null.
        /// </summary>
        public static List<double> getMapExtent(string state)
        {
            // Stays null unless one of the branches below matches, which is how an unknown state
            // produces null instead of an empty list.
            List<double> extent = null;
            // These -1 defaults never reach the result: each is overwritten inside a matching
            // branch before the list is filled, and ignored when nothing matches.
            double longMin = -1;
            double latMin = -1;
            double longMax = -1;
            double latMax = -1;

            //ZALLEREL
            if (StringUtil.upperCase(state) == "ZALLEREL")
            {
                // The test compares the result of StringUtil.upperCase with upper-case literals,
                // so whether a mixed-case input matches depends on that helper rather than on the
                // casing the caller passes.
                extent = new List<double>();
                longMin = -96.638;
                latMin = 40.265;
                longMax = -89.971;
                latMax = 43.582;
                // Values go in the fixed order longMin, latMin, longMax, latMax, which callers
                // index into: positions 0 and 2 are longitudes, and 1 and 3 are latitudes.
                extent.Add(longMin);
                extent.Add(latMin);
                extent.Add(longMax);
                extent.Add(latMax);
            }

            //DALVARO
            else if (StringUtil.upperCase(state) == "DALVARO" && StringUtil.upperCase(state) == ODOWSettings.BaseJuris)
            {
                // Reaching here needs two conditions: the state must be DALVARO, and it must also
                // equal ODOWSettings.BaseJuris. With state DALVARO but BaseJuris ZALLEREL, this
                // branch is skipped, PELLAVEL does not match either, and the method returns null.
                extent = new List<double>();
                longMin = -102.37;
                latMin = 36.745;
                longMax = -94.357;
                latMax = 40.228;
                extent.Add(longMin);
                extent.Add(latMin);
                extent.Add(longMax);
                extent.Add(latMax);
            }

            //PELLAVEL
            else if (StringUtil.upperCase(state) == "PELLAVEL" || StringUtil.upperCase(state) == "WY")
            {
                // WY is accepted as a second name for this box, so both PELLAVEL and WY give
                // [-110.4099, 40.6209, -104.6993, 45.3798].
                extent = new List<double>();
                // The maxima are assigned before the minima here, but the Add calls below use the
                // shared order, so the list layout matches the other branches.
                longMax = -104.6993;
                longMin = -110.4099;
                latMax = 45.3798;
                latMin = 40.6209;
                extent.Add(longMin);
                extent.Add(latMin);
                extent.Add(longMax);
                extent.Add(latMax);
            }

            // Returns either null or a new four-element list on every call, so a caller can modify
            // its list without affecting later calls.
            return extent;
        }

        /// <summary>
        /// NameValueCollection compares keys case-insensitively by default, so "ftp" finds the FTP
        /// entry. Its indexer returns null for a missing key. The Dictionary tables below instead
        /// compare keys case-sensitively and throw KeyNotFoundException for a missing key. A new
        /// collection is built on every get.
        /// </summary>
        public static NameValueCollection TripPermitTypes
        {
            get
            {
                return new NameValueCollection
                {
                    {"FTP", "FTP-IFTA TRIP PERMIT"},
                    {"ITP", "ITP-IRP TRIP PERMIT"},
                    {"HIP", "HIP-HUNTER PERMIT"},
                    {"PVP", "PVP-PILOT VEHICLE PERMIT"}
                };
            }
        }
        /// <summary>
        /// Each six-letter code maps to a full sentence label ending in a period. Read it with
        /// TryGetValue when the code comes from stored data, since an unknown code makes the
        /// indexer throw.
        /// </summary>
        public static Dictionary<string, string> DepositTrackTransDetails
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"ESCDEP", "Escrow Deposit."},
                    {"ESCTRN", "Escrow Transfer."},
                    {"ESCPAY", "Payment using Escrow Fund."},
                    {"OVPMNT", "Overpayment."},
                    {"ETETRN", "Escrow To Escrow Transfer."},
                    {"ETRTRN", "Escrow To Refund Transfer."}
                };
            }
        }

        /// <summary>
        /// Each label repeats its code before a hyphen, so P gives "P-SUSPENDED PAYMENT" and can be
        /// shown as is. R (REVOKED) is listed here but has no field in EntClientStatusCodes.
        /// </summary>
        public static Dictionary<string, string> EntClientStatus
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"A", "A-ACTIVE"},
                    {"C", "C-CLOSED"},
                    {"I", "I-INACTIVE"},
                    {"R", "R-REVOKED"},
                    {"P", "P-SUSPENDED PAYMENT"},
                    {"S", "S-SUSPENDED OTHERS"}
                };
            }
        }

        /// <summary>
        /// Only S and D are listed. The same letters mean something else in
        /// ReportType.getReportName, where D is labelled Daily Details, while here D is Daily
        /// Ledger, so pick the table that matches the code's source.
        /// </summary>
        public static Dictionary<string, string> LedgerReportTypes
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"S", "Summary Daily Receipt Report"},
                    {"D", "Daily Ledger"}
                };
            }
        }

        /// <summary>
        /// Three single-letter review states; each get returns a fresh dictionary, so adding to it
        /// changes only that copy.
        /// </summary>
        public static Dictionary<string, string> LetterTemplatestatus
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"A", "APPROVED"},
                    {"R", "REJECTED"},
                    {"P", "PENDING"}
                };
            }
        }
        /// <summary>
        /// Keys are upper-case while the texts are mixed-case, so a lookup must use "EMAIL", not
        /// "Email", because Dictionary keys here compare case-sensitively.
        /// </summary>
        public static Dictionary<string, string> LetterNotificationTypes
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"EMAIL", "Email"},
                    {"PRINT", "Print"},
                    {"FAX", "Fax"}
                };
            }
        }


        /// <summary>
        /// Two one-letter codes for the ways an application can be filled in; a new dictionary is
        /// returned per get.
        /// </summary>
        public static Dictionary<string, string> ApplicationApproaches
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"S", "Standard"},
                    {"W", "Wizard"}
                };
            }
        }

        /// <summary>
        /// One-letter fee category codes; D is Dynamic here, while in Spl_Field_Status D means
        /// Deleted, so the meaning of a letter depends on the table.
        /// </summary>
        public static Dictionary<string, string> Fee_Category
        {
            get
            {
                return new Dictionary<string, string>{
                    {"F","Fixed"},
                    {"D","Dynamic"},
                    {"A","Admin"}
                 };
            }
        }

        /// <summary>
        /// Two permit states, A and C, built fresh on each get.
        /// </summary>
        public static Dictionary<string, string> Permit_Status
        {
            get
            {
                return new Dictionary<string, string>{
                    {"A","Active"},
                    {"C","Closed"}
                 };
            }
        }

        /// <summary>
        /// A and D codes for a special field's state; an unlisted code throws on indexer lookup.
        /// </summary>
        public static Dictionary<string, string> Spl_Field_Status
        {
            get
            {
                return new Dictionary<string, string>{
                     {"A","Active"},
                    {"D","Deleted"}
                 };
            }
        }

        /// <summary>
        /// One-letter codes for the input control a special field uses: text box, check box or
        /// dropdown list.
        /// </summary>
        public static Dictionary<string, string> Spl_Field_Text
        {
            get
            {
                return new Dictionary<string, string>{
                    { "T","Text"},
                    {"C","Check box"},
                    {"D","Dropdown List"}
                };
            }
        }

        /// <summary>
        /// The first entry has both an empty key and empty text, so a lookup with an empty code
        /// finds that entry instead of throwing.
        /// </summary>
        public static Dictionary<string, string> VehicleEquipmentType
        {
            get
            {
                return new Dictionary<string, string>{
                    {"","" },
                    {"SA","Steer Axle" },
                    {"DA","Drive Axle" },
                    {"JD","Jeep Dolly" },
                    {"BD","Booster Dolly" },
                    {"FL","Floot" },
                    {"ET","Ext. Trailer" }
                };
            }
        }

        /// <summary>
        /// Maps one-letter codes to two-letter country codes: U gives US and C gives CA.
        /// </summary>
        public static Dictionary<string, string> Countries
        {
            get
            {
                return new Dictionary<string, string>{
                    {"U","US"},
                    {"C","CA"}
                };
            }
        }

        /// <summary>
        /// Keys are read from PermitCategory's static fields at each get, so the table follows
        /// their current values. If two of those fields held the same string, the initializer's Add
        /// would throw ArgumentException. TRIP and PILOT have no entry, so look them up with
        /// TryGetValue; VCE maps to 0 and SVC to 6.
        /// </summary>
        public static Dictionary<string, int> NbrOfFixCondOnReport
        {
            get
            {
                return new Dictionary<string, int>()
                {
                    {PermitCategory.ANNUAL, 4},
                    {PermitCategory.SINGLE, 4},
                    {PermitCategory.PROJECT, 4},
                    {PermitCategory.VCE, 0},
                    {PermitCategory.SVC, 6},
                    {PermitCategory.CERTIFICATE, 4},
                };
            }
        }

        /// <summary>
        /// readonly fixes only the array reference; the elements can still be replaced, and such a
        /// change would be seen by every reader of the field.
        /// </summary>
        public static readonly string[] ANNUAL_OTHER_LOAD_CAT = new string[] { "OTR" };
        public static readonly string[] ANNUAL_OTHER_LOAD_SUB_CAT = new string[] { "OTRC", "OTRD", "OTR" };
        public static readonly string[] ANNUAL_MOBILE_LOAD_SUB_CAT = new string[] { "MCBD", "MCS" };
        public static readonly string[] ANNUAL_OTHER_LOAD_EQUIPMENTS = new string[] { "OTR" };
        public static readonly string[] OTHER_EQUIPMENTS = new string[] { "OTR" };
        public static readonly string[] SINGLE_OTHER_LOAD_TYPE = new string[] { "OTR" };
        public static readonly string[] PROJECT_OTHER_LOAD_TYPE = new string[] { "OTR" };
        public static readonly string[] ANNUAL_OTHER_LOAD_TYPE = new string[] { "OTR" };
        public static readonly string[] OTHER_Document = new string[] { "OTHR" };
        public static readonly string[] OTHER_GEN_SVC_PERMIT_NAME = new string[] { "OTH" };
        public static readonly string[] PROJECT_OTHER_LOAD_EQUIPMENTS = new string[] { "OTR" };
        /// <summary>
        /// Holds AN03 to AN12, SN02, SN03, SV37 and SV38. Contains and Array.IndexOf compare
        /// strings ordinally, so a code matches only with the same case and no extra spaces.
        /// </summary>
        public static readonly string[] EXCEMPTION_CODE_NOT_ALLOW_PERMITS = new string[] { "AN03", "AN04", "AN05", "AN06", "AN07", "AN08", "AN09", "AN10", "AN11", "AN12", "SN02", "SN03", "SV37", "SV38" };
        /// <summary>
        /// Holds AN03 to AN12 except AN07, which the list above includes.
        /// </summary>
        public static readonly string[] ANNUAL_TYPES_DISABLE_FARM_PLATE = new string[] { "AN03", "AN04", "AN05", "AN06", "AN08", "AN09", "AN10", "AN11", "AN12" };
        /// <summary>
        /// Holds every annual code from AN01 to AN12, the only list here with AN01 and AN02.
        /// </summary>
        public static readonly string[] ANNUAL_TYPES_DISABLE_COPY_FROM = new string[] { "AN01", "AN02", "AN03", "AN04", "AN05", "AN06", "AN07", "AN08", "AN09", "AN10", "AN11", "AN12" };
        /// <summary>
        /// Holds AN03 to AN12 except AN10.
        /// </summary>
        public static readonly string[] SKIP_LOAD_DIMENSION_PAGE = new string[] { "AN03", "AN04", "AN05", "AN06", "AN07", "AN08", "AN09", "AN11", "AN12" };
        public static readonly string[] ANNUAL_NON_MOBILE_LOAD_SUB_CAT = new string[] { "CNP", "DRG", "LOD", "OTH" };
        /// <summary>
        /// The same codes as EXCEMPTION_CODE_NOT_ALLOW_PERMITS without SV37 and SV38.
        /// </summary>
        public static readonly string[] PERMIT_TYPES_DISABLE_LOAD_CAT = { "AN03", "AN04", "AN05", "AN06", "AN07", "AN08", "AN09", "AN10", "AN11", "AN12", "SN02", "SN03" };
        public static readonly string[] EXPIRATION_REMINDER_NOT_ALLOW_PERMITS = { "SV12", "SV19", "SV28" };
        public static readonly string[] SELF_ISSUING_SINGLE_TRIP_PERMITS = { "SN02", "SN03" };
        /// <summary>
        /// Unlike the arrays around it, this holds one code followed by a trailing comma, as a
        /// single string rather than an array.
        /// </summary>
        public static readonly string DISABLE_407ETR_SINGLE_TRIP_PERMITS = "SN02,";
        /// <summary>
        /// Entries are full upper-case subcategory descriptions rather than short codes, so a match
        /// needs the exact wording.
        /// </summary>
        public static readonly string[] DISPALY_ATTACHMENT_FOR_SINGLR_TRIP_SUBCATEGORY = { "PRE-MANUFACTURED BUILDING ON A SEMI TRAILER", "TOWED PRE-MANUFACTURED BUILDING", "PRE-MANUFACTURED BUILDING ON A NON-SEMI TRAILER" };
        public static readonly string routeValid = "N";
        public static readonly int No_Of_Month_Back = -13;
        /// <summary>
        /// Custom .NET numeric format: it always shows at least one integer digit and exactly two
        /// decimals, with no group separator. For example, 5 gives 5.00, 1234.5 gives 1234.50 and
        /// 0.456 rounds to 0.46. The field is not readonly, so assigning it changes formatting for
        /// every later reader.
        /// </summary>
        public static string FEES_DISPLAY_FORMAT = "######0.00";

        /// <summary>
        /// These are const, so their values are compiled into each calling assembly, and changing
        /// one needs callers rebuilt. Most other nested classes use static string fields, which are
        /// read at run time.
        /// </summary>
        public class ReportType
        {
            public const String PERMIT_ISSUANCE_SUMMARY = "PIS";
            public const String PERMIT_APPLICATION_WORKFLOW_QUEUE_DETAILS = "PWD";
            public const String PERMIT_PRODUCTION_DETAIL = "PPD";
            public const String PERMIT_PRODUCTION_SUMMARY = "PPS";
            public const string PERMIT_PRODUCTION_REVENUE_SUMMARY = "PRS";
            public const string PERMIT_QUEUE = "PQ";
            public const String DAILY_LEDGER = "A";
            public const String DAILY_DETAILS = "D";
            public const String SUMMARY_DAILY_RECEIPT = "S";
            public const String WEB_SUMMARY = "W";

            /// <summary>
            /// Keys come from the const codes above, so the names cannot drift from them. It is a
            /// property despite its get prefix, so it is read without parentheses and returns a new
            /// dictionary each time.
            /// </summary>
            public static Dictionary<string, string> getReportName
            {
                get
                {
                    return new Dictionary<string, string>
                    {
                        {PERMIT_PRODUCTION_DETAIL, "Permit Production Detail"},
                        {PERMIT_PRODUCTION_SUMMARY, "Permit Production Summary"},
                        {PERMIT_PRODUCTION_REVENUE_SUMMARY, "Permit Production Revenue Summary"},
                        {PERMIT_ISSUANCE_SUMMARY, "Permit Issuance Summary"},
                        {PERMIT_APPLICATION_WORKFLOW_QUEUE_DETAILS, "Permit Application Workflow Queue Details"},
                        {DAILY_LEDGER, "Daily Ledger"},
                        {DAILY_DETAILS, "Daily Details"},
                        {SUMMARY_DAILY_RECEIPT, "Summary Daily Receipt"},
                        {WEB_SUMMARY, "Web Summary"}
                    };
                }
            }
        }

        private static Dictionary<string, string> userGroups = new Dictionary<string, string>();

        private static Dictionary<string, string> qtypes = new Dictionary<string, string>();
        private static Dictionary<string, string> _queuePriorities = new Dictionary<string, string>();
        private static Dictionary<string, string> comparisonoperators = new Dictionary<string, string>();

        /// <summary>
        /// The same three codes as VceWeightType, declared const here and as assignable static
        /// fields there.
        /// </summary>
        public class AxleWeightTypes
        {
            public const string Normal = "N";
            public const string Reduced = "R";
            public const string Exceptional = "E";
        }

        /// <summary>
        /// Fields are public static and not readonly, so assigning one changes that group name for
        /// all code that reads it afterwards.
        /// </summary>
        public static class UserGroup
        {
            public static string Clerk = "Clerk";
            public static string Supervisor = "Supv";
            public static string BridgeAndStructure = "Bridge";
            public static string KTCSupervisor = "KTCSUPV";
            public static string BridgeEvaluationSupervisor = "BRIDGEEVALSUPV";
            public static string BridgeEvaluationRouter = "BRIDGEEVALROUTER";
            public static string DistrictCoordinator = "DISTCOORD";
            public static string PermitAgent = "PERMITAGENT";
            public static string Admin = "ADMIN";
            public static string OOFINANCIALISSUER = "OOFINANCIALISSUER";
            public static string WeightLoadEngineer = "WEIGHT AND LOAD ENGINEER";
            public static string Issuer = "ISSUER";
            public static string ProvincialCoOrdinator = "PROVINCIAL CO-ORDINATOR";
            public static string ETR = "407 ETR";
            public static string Central = "CENTRAL REGION";
            public static string NorthEastern = "NORTH-EASTERN REGION";
            public static string NorthWestern = "NORTH-WESTERN REGION";
            public static string East = "EASTERN REGION";
            public static string West = "WEST REGION";
        }

        /// <summary>
        /// Priority names stored as their display words, compared as plain strings.
        /// </summary>
        public static class QueuePriority
        {
            public static string High = "High";
            public static string Medium = "Medium";
            public static string Low = "Low";
        }

        /// <summary>
        /// Customer types are stored as full display names including spaces and capitals, so
        /// comparisons must use the exact text.
        /// </summary>
        public class CustomerType
        {
            public const string MOTOR_CARRIER = "Motor Carrier";
            public const string PILOT_SERVICE = "Pilot Service";
            public const string SERVICE_PROVIDER = "Service Provider";
        }

        public class EscrowTransType
        {
            /// <summary>
            /// One-letter codes for the two directions of an escrow transaction.
            /// </summary>
            public static string CREDIT = "C";
            public static string DEBIT = "D";
        }

        public class AnnouncementStatus
        {
            public static string ACTIVE = "A";
            public static string DELETED = "D";
        }

        public class McsCommonPayStatus
        {
            /// <summary>
            /// Four one-letter payment states; S means SUCCESS here, though S has other meanings in
            /// other classes of this file.
            /// </summary>
            public static string INITIALIZED = "I";
            public static string FAIL = "F";
            public static string SUCCESS = "S";
            public static string DELETE = "D";
        }

        /// <summary>
        /// Holds both the status codes and a code-to-name table built once from them.
        /// </summary>
        public class Status
        {
            public static string ACTIVATE = "A";
            public static string DEACTIVATE = "D";
            public static string INACTIVATE = "I";
            public static string COMPLETE = "C";
            public static string PENDING = "P";


            /// <summary>
            /// Filled once by the static constructor and never replaced; StatusList returns this
            /// same instance.
            /// </summary>
            private static readonly Dictionary<string, string> StatusDictionary;

            /// <summary>
            /// Runs once, before Status is first used, and reads the code fields at that moment. If
            /// ACTIVATE or another field is assigned later, the table stays keyed by the old value.
            /// Add throws on a duplicate key, so if two codes were equal the type would fail with
            /// TypeInitializationException.
            /// </summary>
            static Status()
            {
                StatusDictionary =
                new Dictionary<string, string>();
                StatusDictionary.Add(ACTIVATE, "ACTIVATE");
                StatusDictionary.Add(DEACTIVATE, "DEACTIVATE");
                StatusDictionary.Add(INACTIVATE, "INACTIVATE");
                StatusDictionary.Add(COMPLETE, "COMPLETE");
                StatusDictionary.Add(PENDING, "PENDING");
            }
            /// <summary>
            /// Returns the shared dictionary itself, not a copy, so an entry one caller adds or
            /// removes is seen by every other caller.
            /// </summary>
            public static Dictionary<string, string> StatusList
            {
                get
                {
                    return StatusDictionary;
                }
            }

        }

        /// <summary>
        /// The cast converts a double literal to decimal, which rounds to 15 significant digits and
        /// so yields exactly 36.05.
        /// </summary>
        public static readonly decimal SingleTripGeneralLoadsEnhancedLengthLimitForEscrotWarning = (decimal)36.05;
        public static readonly decimal SingleTripGeneralLoadsEnhancedRearOverhangMinLimit = (decimal)4.66;

        public static class InventoryReport
        {
            /// <summary>
            /// The value ends with an underscore, so further text appended to it stays separated
            /// from the prefix.
            /// </summary>
            public static string IF_INVENTORY_REPORT = "IF_INVENTORY_REPORT_";
        }

        /// <summary>
        /// RELEASED, APPLIED and POSTED use four-letter codes that differ from their names; only
        /// OPEN is spelled in full.
        /// </summary>
        public class IfBondStatusCode
        {
            public static string OPEN = "OPEN";
            public static string RELEASED = "RLSD";
            public static string APPLIED = "APLD";
            public static string POSTED = "POST";

            /// <summary>
            /// Builds a new list on each call from the current field values, always in the order
            /// OPEN, RELEASED, APPLIED, POSTED.
            /// </summary>
            public static List<string> getIfBondStatusCodes()
            {
                return new List<string>() { OPEN, RELEASED, APPLIED, POSTED};
            }
        }

        /// <summary>
        /// The first five are const, but BACK_TO_INVENTORY is a static field. A switch can
        /// therefore use the first five as case labels but not BACK_TO_INVENTORY.
        /// </summary>
        public static class InventoryStatus
        {
            public const string AVAILABLE = "AVL";
            public const string READY = "RDY";
            public const string ALLOCATED = "ALO";
            public const string DELETED = "DEL";
            public const string LOST = "LOS";
            public static string BACK_TO_INVENTORY = "BAC";
        }

        /// <summary>
        /// Letters do not always follow the names: IFTA is F and IFTATaxReturn is Q.
        /// </summary>
        public class AppTypeCode
        {
            public static string ESCROW = "E";
            public static string IFTA = "F";
            public static string IRP = "I";
            public static string IFTATaxReturn = "Q";
            public static string ODOW = "O";
            public static string PERMIT_ESCROW = "P";
        }

        /// <summary>
        /// Each suffix includes the leading dot, so "report" + PDF gives "report.pdf".
        /// Path.GetExtension also returns the dot, so its result compares directly with these
        /// values.
        /// </summary>
        public class CredentialFileSuffix
        {
            public static string PDF = ".pdf";
            public static string RPT = ".rpt";
            public static string TEXT = ".txt";
            public static string DOC = ".doc";
            public static string DOCX = ".docx";
            public static string XML = ".xml";
            public static string JPG = ".jpg";
            public static string XLS = ".xls";
            public static string CSV = ".csv";
        }
        /// <summary>
        /// Values are short labels with abbreviations and punctuation, such as "Fin. Stat.", so
        /// comparisons must use the exact text.
        /// </summary>
        public class DocumentTypes
        {
            public const string LPDInsurance = "LPD Ins.";
            public const string FinancialStatement = "Fin. Stat.";
            public const string Tariff = "Tariff";
            public const string SafetySelfCertification = "Safety-Self Cert";
            public const string MotorCarrierIdentification = "Motor Carrier ID";
        }

        /// <summary>
        /// ENT_IF_CLIENT is F and ENT_IR_CLIENT is I, the same letters AppTypeCode uses for IFTA
        /// and IRP.
        /// </summary>
        public class ClientAppTypeCode
        {
            public static string REPORTING_SERV_CLIENT = "R";
            public static string ENT_IF_CLIENT = "F";
            public static string ENT_IR_CLIENT = "I";
            public static string PILOT_VEHICLE_SERVICE = "P";
            public static string MOTOR_CARRIER_SERVICE = "M";
        }

        public class OverrideCViewValidationCheckFlag
        {
            /// <summary>
            /// The stored value is the same text as the class name.
            /// </summary>
            public static String OverrideCViewCheckFlag = "OverrideCViewValidationCheckFlag";
        }

        /// <summary>
        /// The same codes as the keys of EntClientStatus, except that R has no field here.
        /// </summary>
        public static class EntClientStatusCodes
        {
            public static string ACTIVE = "A";
            public static string CLOSED = "C";
            public static string INACTIVE = "I";
            public static string SUSPENDEDPAYMENT = "P";
            public static string SUSPENDEDOTHERS = "S";
        }

        /// <summary>
        /// Pairs English texts, marked by an E suffix or none, with French texts marked by an F
        /// suffix. PER_SPEC_PROJECT and ExemptValE have no French partner. COPY and ORIGINAL
        /// already hold both languages in one string.
        /// </summary>
        public static class AnnualPermitValue
        {
            public static string ORIGIN_VALUE_E = "Points in Elreria";
            public static string DESINATION_VALUE_E = "Points in Elreria";
            public static string ORIGIN_VALUE_F = "Points en Elreria";
            public static string DESINATION_VALUE_F = "Points en Elreria";
            public static string VAI_KINGS_HIGHWAY_VALUE_E = "All King's Highway";
            public static string VAI_KINGS_HIGHWAY_VALUE_F = "Tous roi autoroute";
            public static string PER_HTA = "per HTA";
            public static string PER_HTA_F = "par ETS";
            public static string PER_STD_ANNUAL = "per Standard Annual";
            public static string PER_STD_ANNUAL_F = "par type annuel";
            public static string PER_ENH_ONLY_ANNUAL = "per Standard Annual or Appendix 1";
            public static string PER_ENH_ONLY_ANNUAL_F = "par les poids annuels normalisés Ou Annexe 1";
            public static string PER_SPEC_ANNUAL = "per Special Annual";
            public static string PER_SPEC_ANNUAL_F = "par extraordinaire annuelle";
            /// <summary>
            /// The lane labels contain the HTML entity &amp;nbsp;, which shows as a space only
            /// where the text is rendered as HTML. The trailing colon and space let a value follow
            /// directly, as in TWO_LANE + "4".
            /// </summary>
            public static string TWO_LANE = "Two&nbsp;Lane: ";
            public static string TWO_LANE_F = "Deux&nbsp;voies: ";
            public static string MULTI_LANE = "Multi&nbsp;Lane: ";
            public static string MULTI_LANE_F = "Voix&nbsp;multiples: ";
            public static string COPY = "COPY / COPIE";
            public static string ORIGINAL = "ORIGINAL / ORIGINAL";
            public static string CvorE = "CVOR No.";
            public static string CvorF = "N° lUVU";
            public static string NscNoE = "NSC Number";
            public static string NscNoF = "Nombre NSC";
            public static string PER_STD_PROJECT = "per Standard Project";
            public static string PER_STD_PROJECT_F = "par Project Standard";
            public static string PER_SPEC_PROJECT = "per Special Project";

            public static string ExemptValE = "Exempt";
        }

        /// <summary>
        /// One-letter codes for the two vehicle kinds, power unit and trailer.
        /// </summary>
        public static class VehicleType
        {
            public static string PowerUnit = "P";
            public static string Trailor = "T";
        }

        /// <summary>
        /// Display names of permit kinds that differ in places from PermitCategory: SINGLE TRIP and
        /// VCE REQUEST here against SINGLE and VCE there.
        /// </summary>
        public class PermitTypes
        {
            public static string ANNUAL = "ANNUAL";
            public static string SINGLE_TRIP = "SINGLE TRIP";
            public static string VCE = "VCE REQUEST";
            public static string PROJECT = "PROJECT";
            public static string SVC = "SVC";
            public static string CERTIFICATE = "CERTIFICATE";
            public static string PERMIT = "PERMIT";
        }
        public class PermitCodes
        {
            /// <summary>
            /// AN01 and AN02 appear in ANNUAL_TYPES_DISABLE_COPY_FROM but in none of the other
            /// annual code lists above.
            /// </summary>
            public static string ANNUAL = "AN01";
            public static string ENHANCED = "AN02";
            /// <summary>
            /// Same value as SingleTripSubtypes.SINGLE_TRIP; both are SN01.
            /// </summary>
            public static string SINGLE_TRIP = "SN01";
            public static string PROJECT = "PR01";
            public static string ENHANCED_PROJECT = "PR02";
        }

        /// <summary>
        /// SV37 and SV38 are the two SVC codes included in EXCEMPTION_CODE_NOT_ALLOW_PERMITS.
        /// </summary>
        public class SVCPermitTypes
        {
            public static string HIGH_PRODUCTIVITY_SAFE_9_AXLE = "SV37";
            public static string HEAVY_HAUL_TOW_TRUCK = "SV38";
        }
        /// <summary>
        /// SN02 and SN03 form SELF_ISSUING_SINGLE_TRIP_PERMITS, while only SN02 appears in
        /// DISABLE_407ETR_SINGLE_TRIP_PERMITS.
        /// </summary>
        public class SingleTripSubtypes
        {
            public static string SINGLE_TRIP = "SN01";
            public static string SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS = "SN02";
            public static string SINGLE_TRIP_GENERAL_LOADS_ENHANCED = "SN03";
        }

        /// <summary>
        /// Fields are not in numeric order; FARM is AN07, the code that
        /// ANNUAL_TYPES_DISABLE_FARM_PLATE leaves out.
        /// </summary>
        public class AnnualSubtypes
        {
            public static string FARM = "AN07";
            public static string ENHANCED_GENERAL_LOADS = "AN11";
            public static string ENHANCED_ANNUAL_PREFABRICATED_BUILDINGS = "AN12";
            public static string ANNUAL_GENERAL_LOADS = "AN03";
        }

        public class VceHeader
        {
            public static string VCE_VEHICLE_COMPONENTS_AND_DIMENSION = "Vehicle Components and Dimensions";
            public static string VCE_REQUEST = "VCE Request";
            public static string VCE_CONDITIONS = "Conditions";
            public static string VCE_Billing = "Billing";
        }

        public class VceWeightType
        {
            public static string Normal = "N";
            public static string Reduced = "R";
            public static string Exceptional = "E";
        }

        /// <summary>
        /// These fields supply the keys of NbrOfFixCondOnReport each time it is read, so no two of
        /// them may hold the same string.
        /// </summary>
        public class PermitCategory
        {
            public static string ANNUAL = "ANNUAL";
            public static string SINGLE = "SINGLE";
            public static string PROJECT = "PROJECT";
            public static string SVC = "SVC";
            public static string CERTIFICATE = "CERTIFICATE";
            public static String TRIP = "TRIP";
            public static String PILOT = "PILOT";
            public static String VCE = "VCE";
        }

        /// <summary>
        /// French texts under the same field names as PermitCategory; TRIP and PILOT keep the
        /// English wording.
        /// </summary>
        public class PermitCategoryFr
        {
            public static string ANNUAL = "PERMIS ANNUEL";
            public static string SINGLE = "PERMIS DE DÉPLACEMENT UNIQUE";
            public static string PROJECT = "PERMIS DE PROJET";
            public static string SVC = "CSV";
            public static string CERTIFICATE = "CERTIFICAT";
            public static String TRIP = "TRIP";
            public static String PILOT = "PILOT";
            public static String VCE = "ECV";
        }

        public class LaneType
        {
            public static string SINGLE_LANE = "S";
            public static string MULTI_LANE = "M";
        }

        /// <summary>
        /// MAILING1 to MAILING3 extend MAILING with a digit, so a StartsWith("M") test matches all
        /// four mailing codes but not PHYSICAL.
        /// </summary>
        public class AddressType
        {
            public static string PHYSICAL = "P";
            public static string MAILING = "M";
            public static string MAILING1 = "M1";
            public static string MAILING2 = "M2";
            public static string MAILING3 = "M3";
            public static string ISSUED_AT = "I";
            public static string REQUESTED_BY = "R";
        }

        /// <summary>
        /// Each MAX name has a MIN partner except the four axle-weight names. DIMENSION, TYPE,
        /// LOAD_TYPE, INTERSTATE_ALLOWED and PERMIT_CODE are single names with no range.
        /// </summary>
        public class DimensionNodeNames
        {
            public static string DIMENSION = "Dimension";
            public static string TYPE = "Type";
            public static string MAX_HEIGHT = "MaxHeight";
            public static string MIN_HEIGHT = "MinHeight";
            public static string MAX_LENGTH = "MaxLength";
            public static string MIN_LENGTH = "MinLength";
            public static string MAX_WIDTH = "MaxWidth";
            public static string MIN_WIDTH = "MinWidth";
            public static string MAX_GROSS_WEIGHT = "MaxGrossWeight";
            public static string MIN_GROSS_WEIGHT = "MinGrossWeight";
            public static string LOAD_TYPE = "LoadType";
            public static string INTERSTATE_ALLOWED = "InterstateAllowed";
            public static string PERMIT_CODE = "PermitCode";
            public static string MAX_SINGLE_AXLE_WEIGHT = "MaxSingleAxleWeight";
            public static string MAX_TANDEM_AXLE_WEIGHT = "MaxTandemAxleWeight";
            public static string MAX_TRIPLE_AXLE_WEIGHT = "MaxTripleAxleWeight";
            public static string MAX_QUAD_AXLE_WEIGHT = "MaxQuadAxleWeight";
        }

        /// <summary>
        /// Mixes group names, USERGROUP1 to USERGROUP3, with structural names. RULE is the only
        /// lower-case value, so exact-case matching depends on keeping it as it is.
        /// </summary>
        public class permitApprovalNodeNames
        {
            public static string PERMITAPPROVAL = "PermitApproval";
            public static string USERGROUP1 = "IAPS";
            public static string USERGROUP2 = "CLERK";
            public static string USERGROUP3 = "MCS SUPERVISOR";
            public static string VALUE = "Value";
            public static string FIELDS = "Fields";
            public static string YES = "Yes";
            public static string NO = "No";
            public static string ID = "Id";
            public static string NOTIFICATION = "Notification";
            public static string RULE = "rule";
            public static string PermitApprovalWorkFlow = "WorkFlowEditMatrix";
            public static string Defaultassignment = "DefaultAssignments";
            public static string Workgroups = "WorkGroups";
            public static string Assignment = "Assignment";
            public static string Queuetype = "QueueType";
            public static string GroupName = "GroupName";
            public static string Role = "Role";
            public static string Group = "WorkGroup";
            public static string Approve = "CanApprove";
            public static string Reject = "CanReject";
            public static string Modify = "CanModify";
            public static string OverrideRestriction = "CanOverrideRestriction";
            public static string AssignTo = "AssignToGroups";
        }

        public class PermitApprovalUserRoles
        {
            public static string BRIDGE_EVALUATION_SUPERVISOR = "BRIDGE EVALUATION SUPERVISOR";
            public static string BRIDGE_EVALUATION_ROUTER = "BRIDGE EVALUATION ROUTER";
            public static string KTC_SUPERVISOR = "KTC SUPERVISOR";
            public static string DISTRICT_COORDINATOR = "DISTRICT COORDINATOR";
            public static string PERMIT_AGENT = "PERMIT AGENT";
        }

        /// <summary>
        /// Group names in upper case; CLERK and IAPS also appear as values in
        /// permitApprovalNodeNames.
        /// </summary>
        public class PermitApprovalUserGroups
        {
            public static string SUPERVISOR = "SUPERVISOR";
            public static string CLERK = "CLERK";
            public static string BRIDGE = "BRIDGE";
            public static string IAPS = "IAPS";
            public static string PAVEMENT = "PAVEMENT";
        }

        public class PermitSpecificationNodeNames
        {
            public static string PERMITSPECIFICATION = "PermitSpecification";
            public static string PERMITDESCRIPTION = "PermitDescription";
            public static string MCSROUTING = "MCSRouting";
            public static string TRIPROUTEVALIDITY = "TripRouteValidity";
            public static string SPEED = "Speed";
            public static string ROADWAYWIDTH = "RoadwayWidth";
            public static string DISTANCE = "Distance";
            public static string INTERSTATEDISTANCE = "InterstateDistance";
        }

        /// <summary>
        /// Gives MIN and MAX names for each measured feature plus names for escort, light and
        /// comment values. Casing is mixed, as in MinFrontOverHang with a capital H, so it must be
        /// copied exactly.
        /// </summary>
        public class WarningsAndEscortsNodeNames
        {
            public static string WARNINGSANDESCORTS = "WarningsAndEscorts";
            public static string MINLENGTH = "MinLength";
            public static string MAXLENGTH = "MaxLength";
            public static string MINHEIGHT = "MinHeight";
            public static string MAXHEIGHT = "MaxHeight";
            public static string MINWIDTH = "MinWidth";
            public static string MAXWIDTH = "MaxWidth";
            public static string MINWEIGHT = "MinWeight";
            public static string MAXWEIGHT = "MaxWeight";
            public static string MINFRONTPROJECTION = "MinFrontProjection";
            public static string MAXFRONTPROJECTION = "MaxFrontProjection";
            public static string MINREARPROJECTION = "MinRearProjection";
            public static string MAXREARPROJECTION = "MaxRearProjection";
            public static string MINFRONTOVERHANG = "MinFrontOverHang";
            public static string MAXFRONTOVERHANG = "MaxFrontOverHang";
            public static string MINREAROVERHANG = "MinRearOverHang";
            public static string MAXREAROVERHANG = "MaxRearOverHang";
            public static string MINFRONTDECKUSED = "MinFrontDeckUsed";
            public static string MAXFRONTDECKUSED = "MaxFrontDeckUsed";
            public static string MINREARDECKUSED = "MinRearDeckUsed";
            public static string MAXREARDECKUSED = "MaxRearDeckUsed";
            public static string MINFRONTDECKUNUSED = "MinFrontDeckUnUsed";
            public static string MAXFRONTDECKUNUSED = "MaxFrontDeckUnUsed";
            public static string MINREARDECKUNUSED = "MinRearDeckUnUsed";
            public static string MAXREARDECKUNUSED = "MaxRearDeckUnUsed";
            public static string ESCORTS2LANE = "Escorts2Lane";
            public static string ESCORTS4LANE = "Escorts4Lane";
            public static string LANE2WIDTHCONDITION = "Lane2WidthCondition";
            public static string FLAGSSIGNS = "FlagsSigns";
            public static string LIGHTS = "Lights";
            public static string AMBERORSTROBEFORFRONT = "AmberorStrobeForFront";
            public static string AMBERORSTROBEFORREAR = "AmberorStrobeForRear";
            public static string COMMENTS = "Comments";
        }

        /// <summary>
        /// Codes are full words, unlike ODBondStatusCode, whose codes are abbreviated.
        /// </summary>
        public class ODBondVehStatusCode
        {
            public static string ACTIVE = "ACTIVE";
            public static string DELETE = "DELETE";
            public static string SUSPEND = "SUSPEND";

            /// <summary>
            /// Builds a new list on each call, in the order ACTIVE, DELETE, SUSPEND.
            /// </summary>
            public static List<string> getODBondVehStatusCode()
            {
                return new List<string>() { ACTIVE, DELETE, SUSPEND };
            }
        }

        /// <summary>
        /// Holds the same four values as IfBondStatusCode in separate fields, so assigning one
        /// class's field does not change the other.
        /// </summary>
        public class ODBondStatusCode
        {
            public static string OPEN = "OPEN";
            public static string RELEASED = "RLSD";
            public static string APPLIED = "APLD";
            public static string POSTED = "POST";

            /// <summary>
            /// Builds a new list on each call, in the order OPEN, RELEASED, APPLIED, POSTED.
            /// </summary>
            public static List<string> getODBondStatusCodes()
            {
                return new List<string>() { OPEN, RELEASED, APPLIED, POSTED };
            }
        }

        public class CensusValidationFlag
        {
            public static String CensusFlag = "CensusFlag";
        }

        public class OverrideValidationFlag
        {
            public static String OverrideFlag = "OverrideFlag";
        }

        /// <summary>
        /// Some values contain spaces, as in "ENTRY POINT", so they must be matched as whole
        /// strings.
        /// </summary>
        public class LocationType
        {
            public static string ORIGIN = "ORIGIN";
            public static string DESTINATION = "DESTINATION";
            public static string ENTRY = "ENTRY POINT";
            public static string EXIT = "EXIT POINT";
            public static string VIA = "VIA LOCATION";
        }

        /// <summary>
        /// C, P and S also carry unrelated meanings in other classes here, so a letter's meaning
        /// depends on which set it came from.
        /// </summary>
        public static class BusinessType
        {
            public static string CORPORATION = "C";
            public static string PARTNERSHIP = "P";
            public static string LIMITED_LIABILITY_CORPORATION = "L";
            public static string SOLE_PROPRIETERSHIP = "S";

            /// <summary>
            /// Builds a new list on each call, in declaration order.
            /// </summary>
            public static List<string> getODBussinessTypes()
            {
                return new List<string>() { CORPORATION, PARTNERSHIP, LIMITED_LIABILITY_CORPORATION, SOLE_PROPRIETERSHIP };
            }
        }

        /// <summary>
        /// Three-letter workflow codes such as PEN for Pending and DEN for Denied.
        /// </summary>
        public class WebprocessingStatus
        {
            public static string Pending = "PEN";
            public static string InProcess = "INP";
            public static string Approved = "APR";
            public static string Closed = "CLS";
            public static string Denied = "DEN";
        }
        public class WebprocessingPriority
        {
            public static string HIGH = "H";
            public static string LOW = "L";
            public static string IMMEDIATE = "I";
        }

        /// <summary>
        /// Built at type initialization from a numeric code point by Convert.ToChar; the field is
        /// not readonly, so an assignment changes it for every later reader.
        /// </summary>
        public static char CmndStrSep = Convert.ToChar(0x0080);

        public static char Seperator = Convert.ToChar(0x00B0);

        /// <summary>
        /// Builds a date in the requested month only to format it. Year 2010 and day 1 just make a
        /// valid DateTime, since every month has a first day. "MMMM" gives the full month name in
        /// the current culture, so 3 gives March under en-US.
        /// </summary>
        public static string GetMonthName(int month)
        {
            // Both range tests are evaluated because & does not short-circuit, which gives the
            // same result here. A month of 0, 13 or any negative number skips the DateTime
            // constructor, so it never throws and the method returns an empty string.
            if (month > 0 & month <= 12)
            {
                DateTime date = new DateTime(2010, month, 1);
                return date.ToString("MMMM");
            }
            return string.Empty;
        }
    }
}
