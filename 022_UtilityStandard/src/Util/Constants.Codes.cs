/*
 * Holds the program's fixed codes, labels and switches as members of the partial class Constants,
 * grouped into nested static classes by area. The const strings and numbers are compiled into
 * every calling assembly, so changing one means rebuilding its callers. The static readonly
 * dictionaries and lists map stored codes to display texts. They are single shared instances whose
 * contents stay mutable, and the static bool properties are process-wide settings that any code
 * may set. Nothing here runs logic. The one order rule is C#'s: static field initializers in one
 * declaration run top to bottom, which matters where one field reads another (appTypeFullName).
 * Members run in ordinal order of their names, with upper-case names before lower-case ones, and a
 * new member keeps its place by that rule.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// The code groups and plain values of Constants, one member for each name the application
    /// uses. A code whose stored value is not known from the code is its own name
    /// (Constants.ErrorMessages.GEN1355 is "GEN1355", the key of the message files); flags that
    /// depend on the jurisdiction start off (false) and are set at start where a jurisdiction needs them.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// The top-level two-letter codes (AB, CT, DC, ID, MO, WV, WY, and BC further down) hold
        /// the same texts as members of JURISDICTION, Jurisdictions, BaseJuris and
        /// JurisdictionCode. Const strings compare by value, so a code written through one group
        /// equals a test written with another.
        /// </summary>
        public const string AB = "AB";
        /// <summary>
        /// Pairs with INACTIVE_CD ("I") and SUSPEND_CD ("S") further down. The same letters stand
        /// for active, inactive and suspended in EntClientStatusCodes and FleetStatusCodes, so a
        /// value checked against one of these also matches those classes.
        /// </summary>
        public const string ACTIVE_CD = "A";
        /// <summary>
        /// AFTER and BEFORE are single letters like ACTIVE_CD, and AFTER even shares ACTIVE_CD's
        /// "A". A one-letter code only has a meaning together with the column or field it is
        /// compared with.
        /// </summary>
        public const string AFTER = "A";
        /// <summary>
        /// Holds its own name, so it works as a key or label text and is not one of the stored
        /// application codes such as those of ApplicationTypeFullName.
        /// </summary>
        public const string APPLICATION_TYPE = "APPLICATION_TYPE";
        /// <summary>
        /// Equal to ErrorCorrectionModule.AUD, IrpFunctionAction.AUD and the AUD key of
        /// SupplementType ("AUDIT"). As initialised, AllowDistanceFileUpload.Contains(AUDIT) is
        /// true, and so is Contains(ERROR_CORRECTION), whose value is "EOD".
        /// </summary>
        public const string AUDIT = "AUD";
        // The audit samples' applications and sampling types, by the codes the audit selection stores and tests
        // (IRP/IFTA; S stratification, R random, N nth record: AuditSchedulingProcessCommandService); the pages show the value.
        public static readonly Dictionary<string, string> AUD_APPL_TYPE = new Dictionary<string, string> { { "IRP", "IRP" }, { "IFTA", "IFTA" } };
        public static readonly Dictionary<string, string> AUD_SAMPLING_TYPE = new Dictionary<string, string> { { "S", "STRATIFICATION" }, { "R", "RANDOM" }, { "N", "NTH RECORD" } };
        /// <summary>
        /// Holds its own name, not a status code. The one-letter account status codes are in
        /// AccountStatus and EntClientStatusCodes.
        /// </summary>
        public const string AccStatusDescription = "AccStatusDescription";
        /// <summary>
        /// The letters C, I, P and S match EntClientStatusCodes' CLOSED, INACTIVE, SUSPENDEDPAYMENT
        /// and SUSPENDEDOTHERS. That class adds ACTIVE ("A"), which has no counterpart here.
        /// </summary>
        public static class AccountStatus
        {
            public const string AccountClosed = "C";
            public const string AccountInActive = "I";
            public const string AccountSuspendedNonPayment = "P";
            /// <summary>
            /// Unlike its neighbours it holds its own name rather than a one-letter code, so it
            /// never equals any value of EntClientStatusCodes or a one-character status column.
            /// </summary>
            public const string AccountSuspendedOOS = "AccountSuspendedOOS";
            public const string AccountSuspendedOther = "S";
        }
        /// <summary>
        /// These are full words, whereas the top-level INSERT, UPDATE and DELETE of Constants are
        /// "I", "U" and "D". Action.INSERT == Constants.INSERT is false. Inside Constants an
        /// unqualified INSERT means the one-letter const, so the word form needs the Action prefix.
        /// </summary>
        public static class Action
        {
            public const string DELETE = "DELETE";
            public const string INSERT = "INSERT";
            public const string UPDATE = "UPDATE";
        }
        /// <summary>
        /// Holds one-letter codes. AddressTypeParty and VehicleAddressType spell their types as
        /// words (MAIL, PHYSICAL), so a code from here never equals a value from those classes.
        /// </summary>
        public static class AddressTypeCode
        {
            // The address type codes as stored and compared ("P", "M", "S"), as IFTAConstants.AddressTypeCode holds them.
            public const string MAILING_ADDRESS = "M";
            public const string PHYSICAL_ADDRESS = "P";
            public const string SHIPPING_ADDRESS = "S";
        }
        /// <summary>
        /// Word forms of address types. VehicleAddressType.PHYSICAL holds the same text, so either
        /// constant matches a stored PHYSICAL.
        /// </summary>
        public static class AddressTypeParty
        {
            public const string MAIL = "MAIL";
            public const string PHYSICAL = "PHYSICAL";
        }
        /// <summary>The functions whose distance page loads a distance file (the correction's and the audit's, ErrorCorrMileageDetail's upload): a judgement, the reader's own comment names audit and error correction.</summary>
        public static readonly string[] AllowDistanceFileUpload = { "AUD", "EOD" };
        /// <summary>
        /// An auto-property with a public setter. Its one value is shared by every thread and
        /// request of the process, so setting it at any time changes the behaviour for all callers.
        /// </summary>
        public static bool AllowEscrowPayTypes { get; set; }
        /// <summary>
        /// Starts as an empty array. An array's length is fixed and takes no Add, so giving it
        /// codes means replacing the array, and the readonly field allows that only in its
        /// initializer or a static constructor of Constants. As initialised, a Contains test (LINQ)
        /// answers false for every code.
        /// </summary>
        public static readonly string[] AllowIRPPrePaymentSupplements = new string[0];
        /// <summary>
        /// Also starts as a zero-length array. Like AllowIRPPrePaymentSupplements, its entries can
        /// only be given where the field is initialised, because an array cannot grow.
        /// </summary>
        public static readonly string[] AllowJurToGenerateDeleteVehLetter = new string[0];
        /// <summary>
        /// XFF is the SupplementType code named "FLEET TO FLEET TRANSFER". This switch is named for
        /// that transfer.
        /// </summary>
        public static bool AllowMultipleFromFleetsInXFF { get; set; }
        /// <summary>
        /// A process-wide switch like the others. Its value is read wherever it is used, so a
        /// change made after start applies from the next read on.
        /// </summary>
        public static bool AllowServiceProviderToUseOwnOrAccountEscrow { get; set; }
        /// <summary>
        /// readonly fixes only the field's reference. Add, Remove or Clear through this list
        /// changes it for every caller in the process, and a lookup with Contains compares
        /// case-sensitively ("on" does not match "ON").
        /// </summary>
        public static readonly List<string> AllowedPhyscialJur = new List<string>();
        /// <summary>
        /// Each value is the exact text of a member name, so nameof(Constants.AnnouncementFor)
        /// gives the same string as Announcement.AnnouncementFor. Renaming either dictionary
        /// without this constant breaks the match.
        /// </summary>
        public static class Announcement
        {
            public const string AnnouncementFor = "AnnouncementFor";
            public const string AnnouncementForF = "AnnouncementForF";
        }
        /// <summary>
        /// Holds its own name. As a const it is copied into each caller at compile time.
        /// </summary>
        public const string Anonymous = "Anonymous";
        /// <summary>
        /// Same text as the IRP key of ApplicationTypeFullName, so
        /// ApplicationTypeFullName[AppTypes.IRP] gives "International Registration Plan".
        /// </summary>
        public static class AppTypes
        {
            public const string IRP = "IRP";
        }
        /// <summary>
        /// Seven codes with their full names. Every EscrowPaymentType code (CNG, ENT, IFTA, IRP,
        /// LIC, LPG, OO) is a key here, so ApplicationTypeFullName[EscrowPaymentType.LPG] gives
        /// "Liquefied Petroleum Gas". Any other code makes the indexer throw KeyNotFoundException.
        /// A duplicate key in this initializer would throw while Constants is first used and fail
        /// the whole type. appTypeFullName at the end refers to this same instance.
        /// </summary>
        public static readonly Dictionary<string, string> ApplicationTypeFullName = new Dictionary<string, string>
        {
            { "ENT", "Enterprise" }, { "IRP", "International Registration Plan" }, { "IFTA", "International Fuel Tax Agreement" },
            { "OO", "Oversize/Overweight" }, { "LIC", "License" }, { "LPG", "Liquefied Petroleum Gas" }, { "CNG", "Compressed Natural Gas" }
        };
        /// <summary>
        /// One process-wide value. Its meaning comes from where it is read, not from this
        /// declaration.
        /// </summary>
        public static bool AssignNewPlateduringRenewal { get; set; }
        /// <summary>
        /// Mixed-case values that equal their names. ENTFunctions.AUDIT_SELECTION is upper-case,
        /// and string == is ordinal and case-sensitive, so "Audit_Selection" and "AUDIT_SELECTION"
        /// are different codes.
        /// </summary>
        public static class AuditBatchProcessCode
        {
            public const string Audit_Generate_Detail = "Audit_Generate_Detail";
            public const string Audit_Selection = "Audit_Selection";
            public const string Audit_process = "Audit_process";
        }
        public static partial class AuditTracking
        {
            /// <summary>Answer options of the audit questionnaires' yes/no questions, keyed Y and N.</summary>
            public static readonly Dictionary<string, string> YesNoList = new Dictionary<string, string> { { "Y", Utility.Standard.Resources.AppResources.lblYes }, { "N", Utility.Standard.Resources.AppResources.lblNo } };
        }
        /// <summary>
        /// Starts empty. Its indexer throws KeyNotFoundException for a key that was never added,
        /// and TryGetValue returns false. readonly guards the reference only, so entries can be
        /// added at run time by any caller.
        /// </summary>
        public static readonly Dictionary<string, string> AuditVehicleTxnType = new Dictionary<string, string>();
        /// <summary>
        /// Holds its own name in upper case. Mileage.BaseJuris is "BaseJuris", a different string
        /// under ordinal comparison.
        /// </summary>
        public const string BASEJURIS = "BASEJURIS";
        /// <summary>
        /// Both values are their own names. They are not the one-character statuses of
        /// BatchCredentialStatus.
        /// </summary>
        public static class BATCHPROCESSRECORDSTATUS
        {
            public const string ICCRECORDSTATUSPROCESSED = "ICCRECORDSTATUSPROCESSED";
            public const string ICCRECORDSTATUSSKIPPED = "ICCRECORDSTATUSSKIPPED";
        }
        /// <summary>MCS_BATCH.BATCH_ACTION_IND of a batch billing and a batch credential: the codes the batch run and the batch pages compare (BB, BC).</summary>
        public const string BATCH_BILLING_ACTION = "BB";
        public const string BATCH_CREDENTIAL_ACTION = "BC";
        /// <summary>
        /// Same text as BATCH_CREDENTIAL_ACTION, JURISDICTION.BC and JurisdictionCode.BC. A stored
        /// "BC" matches all of them, and only the column it comes from tells which meaning applies.
        /// </summary>
        public const string BC = "BC";
        public const string BEFORE = "B";
        /// <summary>
        /// Holds its own name. It is not the value of an environment variable.
        /// </summary>
        public const string BO_ENVIRONMENT_VARIABLE = "BO_ENVIRONMENT_VARIABLE";
        public static class BaseConstants
        {
            // The base jurisdiction's country, as the CVIEW/IDR files carry it (IRP_BASE_COUNTRY).
            public const string BaseCountry = "US";
        }
        /// <summary>
        /// ON and ONT hold the same "ON", as does BaseJurisCodes.ELRERIA_CODE. Both ON and ONT
        /// cannot appear as case labels of one switch: equal constant labels fail to compile
        /// (CS0152).
        /// </summary>
        public static class BaseJuris
        {
            public const string CT = "CT";
            public const string DC = "DC";
            public const string ID = "ID";
            public const string ON = "ON";
            public const string ONT = "ON";
        }
        /// <summary>
        /// Each value also appears in BaseJuris or Jurisdictions: "ON", "ID" and "MO". A base
        /// jurisdiction tested with these matches tests written with those classes.
        /// </summary>
        public static class BaseJurisCodes
        {
            public const string ELRERIA_CODE = "ON";
            public const string IXTAVAN_CODE = "ID";
            public const string MISSOURI_CODE = "MO";
        }
        /// <summary>
        /// In DateFormat1, MM is the month and dd the day of the month. Lower-case mm would give
        /// minutes and upper-case DD is not a day specifier, so editing the case changes the
        /// output.
        /// </summary>
        public static class BasicFormats
        {
            // A date as the CVIEW/IDR files and the SQL date literals take it.
            public const string DateFormat1 = "yyyy-MM-dd";
        }
        /// <summary>
        /// Starts empty. The indexer throws for a code not added, so a status shown through it
        /// needs TryGetValue or a prior fill.
        /// </summary>
        public static readonly Dictionary<string, string> BatchBillCredStatus = new Dictionary<string, string>();
        /// <summary>
        /// These are char constants, not strings. 'C' == "C" does not compile, so a string status
        /// must be compared as status[0] == COMPLETE or against COMPLETE.ToString().
        /// </summary>
        public static class BatchCredentialStatus
        {
            // BatchDto.STATUS is one character, which the credential assignment sets and compares.
            public const char COMPLETE = 'C';
            public const char FAILED = 'F';
            public const char PENDING = 'P';
            /// <summary>
            /// PROCESSING is R, while P belongs to PENDING. Each status has its own letter, so a
            /// switch on the char can list all four.
            /// </summary>
            public const char PROCESSING = 'R';
        }
        /// <summary>
        /// Holds its own name. BatchWorkstationIdStr follows the same pattern for the workstation.
        /// </summary>
        public static class BatchOffceIdStr
        {
            public const string BatchOffceId = "BatchOffceId";
        }
        public static readonly Dictionary<string, string> BatchProcessCodeNameDictonary = new Dictionary<string, string>();
        public static class BatchWorkstationIdStr
        {
            public const string BatchWorkstationId = "BatchWorkstationId";
        }
        /// <summary>
        /// Holds its own name, not a number, so int.Parse(BlockSize) throws FormatException.
        /// </summary>
        public const string BlockSize = "BlockSize";
        /// <summary>
        /// Starts empty, like BodystyleFullName and CHBodyStyle below. Lookups by body style code
        /// fail until entries are added.
        /// </summary>
        public static readonly Dictionary<string, string> BodyStyle = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> BodystyleFullName = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> BootstrapAlertCSSForMessages = new Dictionary<string, string> { { "E", "alert-danger" }, { "O", "alert-danger" }, { "H", "alert-danger" }, { "W", "alert-warning" }, { "I", "alert-info" } };
        public static class BulkPermitStatus
        {
            public const string GetDisplayValue = "GetDisplayValue";
        }
        /// <summary>
        /// Holds its own name, like the neighbouring CAB_CARD_SALE and
        /// CASH_DRAWER_TRANS_VOS_BY_DATE.
        /// </summary>
        public const string BusDayStatusInd = "BusDayStatusInd";
        public const string CAB_CARD_SALE = "CAB_CARD_SALE";
        public const string CASH_DRAWER_TRANS_VOS_BY_DATE = "CASH_DRAWER_TRANS_VOS_BY_DATE";
        /// <summary>
        /// A third empty body-style map, apart from BodyStyle. Filling one does not fill the
        /// others.
        /// </summary>
        public static readonly Dictionary<string, string> CHBodyStyle = new Dictionary<string, string>();
        public const string CLIENT_IRPCODE_CST = "CLIENT_IRPCODE_CST";
        public const string CMCS_ALLOW = "CMCS_ALLOW";
        /// <summary>
        /// Mixes three-letter fleet codes (ATF, FPF, FFF, FFP, LFT, PTF, RTF, CMV) with word values
        /// that equal their names (CONVERTER_GEAR, INTRASTATE, PUBLIC_UTILITY, TRAILER_FLEET,
        /// UTILITY_TRAILER). The four trailer codes are repeated with equal values in
        /// CMVTrailerFleetTypes.
        /// </summary>
        public static class CMVFleetTypes
        {
            public const string Annual_Trailer_Fleet = "ATF";
            public const string COMMERCIAL_VEHICLE = "CMV";
            public const string CONVERTER_GEAR = "CONVERTER_GEAR";
            public const string Foreign_Power_Fleet = "FPF";
            public const string Full_Fee_Fleet = "FFF";
            public const string Full_Fee_Power = "FFP";
            public const string INTRASTATE = "INTRASTATE";
            public const string Logo_Fleet_Type = "LFT";
            public const string PUBLIC_UTILITY = "PUBLIC_UTILITY";
            public const string Permanent_Trailer_Fleet = "PTF";
            public const string Rental_Trailer_Fleet = "RTF";
            public const string TRAILER_FLEET = "TRAILER_FLEET";
            public const string UTILITY_TRAILER = "UTILITY_TRAILER";
        }
        /// <summary>
        /// Has the same four member names as CMV_FLEET_TYPES, but different values. There they are
        /// "C", "C", "I" and "OO", and only OO is equal in both classes.
        /// </summary>
        public static class CMVFleetTypesDesc
        {
            public const string CMV = "CMV";
            public const string INTRASTATE = "INTRASTATE";
            public const string IRP = "IRP";
            public const string OO = "OO";
        }
        /// <summary>
        /// The trailer subset of CMVFleetTypes with identical values. A code that matches one of
        /// these four also matches its CMVFleetTypes twin.
        /// </summary>
        public static class CMVTrailerFleetTypes
        {
            public const string Annual_Trailer_Fleet = "ATF";
            public const string Logo_Fleet_Type = "LFT";
            public const string Permanent_Trailer_Fleet = "PTF";
            public const string Rental_Trailer_Fleet = "RTF";
        }
        /// <summary>
        /// CMV and INTRASTATE both hold "C". A stored "C" equals both, and the two cannot be case
        /// labels of one switch. RESTRICTED's "R" and OO's two letters are the other codes.
        /// </summary>
        public static class CMV_FLEET_TYPES
        {
            public const string CMV = "C";
            public const string INTRASTATE = "C";
            // The fleet's CMV_FL_TYPE code (AppType.IRP): the DAOs' SQL selects IRP fleets by 'I' and shows them as 'IRP'.
            public const string IRP = "I";
            public const string OO = "OO";
            public const string RESTRICTED = "R";
        }
        public const string CONFIGURATION = "CONFIGURATION";
        /// <summary>
        /// NUM_10 holds its own name, not "10", so int.Parse(NUM_10) throws FormatException.
        /// </summary>
        public static class CONSTNUM
        {
            public const string NUM_10 = "NUM_10";
        }
        /// <summary>
        /// All values equal their names. They are labels for credit kinds and match no numeric or
        /// one-letter column.
        /// </summary>
        public static class CREDIT
        {
            public const string CNTY_CREDIT = "CNTY_CREDIT";
            public const string CNTY_STATE_CREDIT = "CNTY_STATE_CREDIT";
            public const string GVW_CREDIT = "GVW_CREDIT";
            public const string INT_CREDIT = "INT_CREDIT";
            public const string VEH_CNTY_CREDIT = "VEH_CNTY_CREDIT";
            public const string VEH_CNTY_STATE_CREDIT = "VEH_CNTY_STATE_CREDIT";
        }
        /// <summary>
        /// Holds word values equal to their names, one for each activity counted for a user.
        /// </summary>
        public static class CRSUserActivityCode
        {
            public const string HazMatPermits = "HazMatPermits";
            public const string HazWastePermits = "HazWastePermits";
            public const string IRPFleets = "IRPFleets";
            public const string IntrastateFleets = "IntrastateFleets";
            public const string OffLoadTravelPermits = "OffLoadTravelPermits";
            public const string SuspendedVehicles = "SuspendedVehicles";
            public const string TripPermits = "TripPermits";
        }
        public const string CT = "CT";
        /// <summary>
        /// Holds its own name in upper case. CviewOperationCodes holds the numeric operation codes
        /// for the same runs.
        /// </summary>
        public const string CVIEW = "CVIEW";
        public static class CViewXMLTags
        {
            public const string XMLTags = "XMLTags";
        }
        /// <summary>
        /// Suffix values equal their names. Joined to a prefix they give keys such as "X" +
        /// IrpSuffix = "XIrpSuffix", and CachePattern nests a second group of names of the same
        /// kind.
        /// </summary>
        public static class CacheKey
        {
            public const string AppMessageSuffix = "AppMessageSuffix";
            public const string AuditSuffix = "AuditSuffix";
            /// <summary>
            /// Nested in CacheKey, so it is reached as CacheKey.CachePattern.MenuPattern and so on.
            /// Its values also equal their names.
            /// </summary>
            public static class CachePattern
            {
                public const string AppMessagePattern = "AppMessagePattern";
                public const string CodeTablePattern = "CodeTablePattern";
                public const string ConfigFilePattern = "ConfigFilePattern";
                public const string MenuPattern = "MenuPattern";
                public const string SessionPattern = "SessionPattern";
            }
            public const string ConfigSuffix = "ConfigSuffix";
            public const string EntSuffix = "EntSuffix";
            public const string FooterRightSuffix = "FooterRightSuffix";
            public const string FuelTaxSuffix = "FuelTaxSuffix";
            public const string HeaderRightSuffix = "HeaderRightSuffix";
            public const string IftaSuffix = "IftaSuffix";
            public const string IrpSuffix = "IrpSuffix";
            public const string LCSMessageSuffix = "LCSMessageSuffix";
            public const string LicenseSuffix = "LicenseSuffix";
            public const string PermitSuffix = "PermitSuffix";
            public const string SideBarSuffix = "SideBarSuffix";
            public const string WebprocessingSuffix = "WebprocessingSuffix";
        }
        /// <summary>
        /// One value for the whole process, like the other switches in this class.
        /// </summary>
        public static bool CaptureAddressOnVehiclePage { get; set; }
        /// <summary>MV_CART.CART_STAT_IND codes, as the cart queries compare them ('O', 'S', 'P', 'D').</summary>
        public static class CartStatus
        {
            public const string DELETED = "D";
            public const string OPEN = "O";
            public const string PAID = "P";
            public const string SAVED = "S";
        }
        /// <summary>
        /// Three outcome names of an open-cart check, each its own name. They are not the
        /// one-letter CART_STAT_IND codes of CartStatus.
        /// </summary>
        public static class CartStatusTemp
        {
            public const string NO_OPEN_CART_FOUND = "NO_OPEN_CART_FOUND";
            public const string OPEN_CART_WITH_DIFF_CAN_FOUND = "OPEN_CART_WITH_DIFF_CAN_FOUND";
            public const string OPEN_CART_WITH_SAME_CAN_FOUND = "OPEN_CART_WITH_SAME_CAN_FOUND";
        }
        /// <summary>
        /// Starts empty, as do CheckDetails and ChequeCheckDetails. Each is one shared instance
        /// whose contents any caller can change.
        /// </summary>
        public static readonly Dictionary<string, string> CashDrStatus = new Dictionary<string, string>();
        public static readonly List<string> CheckDetails = new List<string>();
        public static readonly List<string> ChequeCheckDetails = new List<string>();
        public static class ClientSupportDeleteStatus
        {
            public const string NotDeleted = "NotDeleted";
        }
        /// <summary>
        /// A non-generic Hashtable: keys and values are typed object, so a value read from it needs
        /// a cast such as (string)getFullForm[key] or an as test.
        /// </summary>
        public static class ClientSupportPopupBlockerEnabledF
        {
            public static readonly System.Collections.Hashtable getFullForm = new System.Collections.Hashtable();    // a value it does not hold answers null
        }
        /// <summary>
        /// Customer holds its own word while ServiceProvider is the one-letter "S". A one-character
        /// stored client type can equal ServiceProvider but never Customer.
        /// </summary>
        public static class ClientType
        {
            public const string Customer = "Customer";
            public const string ServiceProvider = "S";
        }
        /// <summary>
        /// Holds its own name, like CommonConstants.CmndStrSep. Neither is a punctuation character,
        /// so splitting on either splits on the whole word.
        /// </summary>
        public const string CmndStrSep2 = "CmndStrSep2";
        /// <summary>
        /// Names of code tables. DELTYPE is the table of the electronic delivery codes that
        /// ConstantsExtensions.GetStringValue returns, and TTLFUNCTION repeats
        /// TransCodeDescription.TTLFUNCTION with the same text.
        /// </summary>
        public static class CodeTable
        {
            public const string BONDRSN = "BONDRSN";
            public const string BONDSTAT = "BONDSTAT";
            public const string BONDTYPE = "BONDTYPE";
            public const string DELTYPE = "DELTYPE";
            public const string LICENSETYPE = "LICENSETYPE";
            public const string TTLFUNCTION = "TTLFUNCTION";
        }
        public static class CodeTableColumns
        {
            public const string FLTTYPE = "FLTTYPE";
        }
        /// <summary>
        /// Holds a single table name. CodeTable and CodeTableColumns keep others, so one table's
        /// name can sit in different classes.
        /// </summary>
        public static class CodeTableName
        {
            public const string VEHSTAT = "VEHSTAT";
        }
        /// <summary>
        /// BONDSTATUS is reached as CodeTableVal.BONDSTATUS.DEL. It holds three-letter status
        /// values of the BONDSTAT code table named in CodeTable.
        /// </summary>
        public static class CodeTableVal
        {
            public static class BONDSTATUS
            {
                public const string DEL = "DEL";
                public const string PST = "PST";
            }
        }
        /// <summary>
        /// Codes nests two classes, CdTable and ConfigFlag, each with one member.
        /// </summary>
        public static class Codes
        {
            public static class CdTable
            {
                public const string ACSLVL = "ACSLVL";
            }
            public static class ConfigFlag
            {
                /// <summary>
                /// "Y", the same text as IrpFlags.Y, CommonConstants.CONST_Y, YesNoFlag.CHAR_Y and
                /// IndicatorType.YES. Any of them tests a stored Y.
                /// </summary>
                public const string Yflag = "Y";
            }
        }
        /// <summary>Which of a vehicle's two colours to read (AppUtil.getColor's vehicleColorNo).</summary>
        public static class Colours
        {
            public const string Color1 = "1";
            public const string Color2 = "2";
        }
        public static partial class CommonConstants
        {
            /// <summary>
            /// "Y" like Codes.ConfigFlag.Yflag. INDICATOR_Y two lines down is not "Y".
            /// </summary>
            public const string CONST_Y = "Y";
            public const string CmndStrSep = "CmndStrSep";
            public const string HASH_CHAR = "HASH_CHAR";
            /// <summary>
            /// Holds its own name, not "Y", so it does not equal CONST_Y or any Y flag column.
            /// </summary>
            public const string INDICATOR_Y = "INDICATOR_Y";
            /// <summary>
            /// Holds its own name, not the semicolon character, as HASH_CHAR does not hold a hash
            /// sign. Code that needs the character itself cannot take it from these.
            /// </summary>
            public const string SEMI_COLON_CHAR = "SEMI_COLON_CHAR";
            /// <summary>
            /// Nested twice, so it is reached as CommonConstants.TranOrRenewCommon.OTHER. OTHER
            /// also equals RefundReasonCd.OTHER.
            /// </summary>
            public static class TranOrRenewCommon
            {
                public const string OTHER = "OTHER";
            }
            /// <summary>
            /// "YES", equal to YesNoOptions.YES but not to the one-letter Y flags. A column holding
            /// Y does not match it.
            /// </summary>
            public static class YNIndicator
            {
                public const string YES = "YES";
            }
        }
        /// <summary>
        /// Values equal their names. IRP_YEARMonth keeps its mixed case, and ordinal comparison
        /// needs that exact spelling.
        /// </summary>
        public static class ConstantVariables
        {
            public const string IRPMessages = "IRPMessages";
            public const string IRP_YEARMonth = "IRP_YEARMonth";
            public const string MessageType = "MessageType";
        }
        /// <summary>
        /// CANADA is a word. BaseConstants.BaseCountry, by contrast, holds a two-letter country
        /// code, so the two never compare equal.
        /// </summary>
        public static class CountryCode
        {
            public const string CANADA = "CANADA";
        }
        /// <summary>
        /// Names of county distribution factors. With CountyDistFeeType and
        /// CountyDistUserInputedFeeType below, each value equals its name.
        /// </summary>
        public static class CountyDistFactorType
        {
            public const string IrpRemittanceAmt = "IrpRemittanceAmt";
            public const string MobileMachineryDistAmt = "MobileMachineryDistAmt";
        }
        public static class CountyDistFeeType
        {
            public const string AdminFee = "AdminFee";
            public const string ForeignFees = "ForeignFees";
            public const string StateFee = "StateFee";
            public const string WyBased472 = "WyBased472";
        }
        /// <summary>
        /// Names of the county distribution amounts entered by a user, apart from the computed fee
        /// types of CountyDistFeeType.
        /// </summary>
        public static class CountyDistUserInputedFeeType
        {
            public const string ClearingHouseAmt = "ClearingHouseAmt";
            public const string MobileMachineryAmt = "MobileMachineryAmt";
            public const string RemittanceAmt = "RemittanceAmt";
        }
        /// <summary>
        /// A separate switch from isAllowToGenerateT0028V3File declared with the admin screen
        /// values. Setting one does not set the other.
        /// </summary>
        public static bool CreateT0028FileForCviewIntrastate { get; set; }
        /// <summary>
        /// Active is the one-letter "A", while Intermediate, NotEligibleToPrint and Printed hold
        /// their own names. A one-character status column can only equal Active.
        /// </summary>
        public static class CredentialDocumentStatus
        {
            public const string Active = "A";
            public const string Intermediate = "Intermediate";
            public const string NotEligibleToPrint = "NotEligibleToPrint";
            public const string Printed = "Printed";
        }
        /// <summary>
        /// CABCARD is "CAB", whereas the other types hold their own names.
        /// CredentialDocumentTypes.MV1 and MV2 equal MVType.MV1 and MV2.
        /// </summary>
        public static class CredentialDocumentTypes
        {
            public const string CABCARD = "CAB";
            public const string FS6T = "FS6T";
            public const string MV1 = "MV1";
            public const string MV2 = "MV2";
            public const string SHIPPING = "SHIPPING";
            public const string STICKER = "STICKER";
            public const string VEHICLE_PERMIT = "VEHICLE_PERMIT";
        }
        /// <summary>
        /// Extensions with a leading dot, in lower case. Path.GetExtension keeps the dot and the
        /// name's case: Path.GetExtension("card.PDF") is ".PDF", which is not equal to PDF under
        /// ==, so such tests need StringComparison.OrdinalIgnoreCase. JPEG and JPG are two distinct
        /// values.
        /// </summary>
        public static class CredentialFileSuffix
        {
            public const string BMP = ".bmp";
            public const string CSV = ".csv";
            public const string GIF = ".gif";
            public const string JPEG = ".jpeg";
            public const string JPG = ".jpg";
            public const string PDF = ".pdf";
            public const string PNG = ".png";
            public const string TEXT = ".txt";
            public const string XLS = ".xls";
            public const string XML = ".xml";
        }
        /// <summary>
        /// Culture names accepted by new CultureInfo(...). Their TwoLetterISOLanguageName ("en",
        /// "fr") is a key of LanguagePreferencesDictionary. For example, fr-CA gives "fr", which
        /// maps to "F", the value of LanguagePreferences.FRENCH.
        /// </summary>
        public static class CulturePreferences
        {
            public const string ENGLISH = "en-CA";
            public const string FRENCH = "fr-CA";
        }
        /// <summary>
        /// Each value equals its name. They are error identifiers for CVIEW results rather than
        /// codes returned by CVIEW.
        /// </summary>
        public static class CviewErrorCodes
        {
            public const string CVIEW_RECORD_NOT_FOUND = "CVIEW_RECORD_NOT_FOUND";
            public const string ENTITY_TYPE_NOT_ALLOWED_USDOT = "ENTITY_TYPE_NOT_ALLOWED_USDOT";
            public const string ERROR_FROM_CVIEW = "ERROR_FROM_CVIEW";
            public const string INTRASTATE_NOT_ALLOWED_USDOT = "INTRASTATE_NOT_ALLOWED_USDOT";
            public const string USDOT_NOT_ACTIVE_CVIEW = "USDOT_NOT_ACTIVE_CVIEW";
            public const string USDOT_NOT_SAFE_CVIEW = "USDOT_NOT_SAFE_CVIEW";
            public const string USDOT_NOT_SAFE_OTHER = "USDOT_NOT_SAFE_OTHER";
            public const string WARNING_ON_VEHICLE_PAGE = "WARNING_ON_VEHICLE_PAGE";
        }
        public static class CviewOperationCodes
        {
            // The operation codes the CVIEW daily/baseline services switch on (016 CviewDailyCommandService,
            // CviewBaselineCommandService; the batch page's lists CVWSFRCD/CVWSFRCDBS hold them).
            public const string ALL = "12";
            /// <summary>
            /// These codes are strings, so a number read elsewhere must be turned back into text
            /// before comparing. For example, 7.ToString() equals IDR1_XML, while the int 7 cannot
            /// be compared with it at all.
            /// </summary>
            public const string ALL_IDRXMLs = "10";
            public const string ALL_XMLs = "11";
            public const string BaseLineALL = "13";
            public const string IDR1_XML = "7";
            public const string InitializeData = "1";
            public const string T0019_XML = "2";
            public const string T0020_XML = "3";
            public const string T0021_XML = "4";
            public const string T0022_XML = "5";
        }
        public const string DC = "DC";
        /// <summary>
        /// "D", the same letter as CartStatus.DELETED and FleetVehicleStatus.DELETED. Action.DELETE
        /// is the word "DELETE".
        /// </summary>
        public const string DELETE = "D";
        public const string DMSUserName = "DMSUserName";
        public static class Database
        {
            public const string DbColumns = "DbColumns";
        }
        /// <summary>
        /// Method names held as their own text. They are exact-case strings, so any lookup by name
        /// needs the same spelling.
        /// </summary>
        public static class DdnsIntegrationMethods
        {
            public const string GetPlateAttachEnquiryInfo = "GetPlateAttachEnquiryInfo";
            public const string GetVehicleRegInfo = "GetVehicleRegInfo";
            public const string PlateRenewalInquiryInfo = "PlateRenewalInquiryInfo";
        }
        /// <summary>
        /// One process-wide value, as with the switches above.
        /// </summary>
        public static bool DisplayDeleteVehicleCredit { get; set; }
        public const string DistanceEndsValueForActual = "DistanceEndsValueForActual";
        /// <summary>
        /// DocCategory.VEH is "VEH", while DocumentCategories.VEHICLE is "VEHICLE". The two
        /// categories never compare equal, even though both name vehicles.
        /// </summary>
        public static class DocCategory
        {
            public const string VEH = "VEH";
        }
        public static class DocumentCategories
        {
            public const string VEHICLE = "VEHICLE";
        }
        /// <summary>
        /// Values equal their names: a document is held at the fleet level or at the vehicle level.
        /// </summary>
        public static class DocumentLevel
        {
            public const string FleetLevel = "FleetLevel";
            public const string VehicleLevel = "VehicleLevel";
        }
        /// <summary>
        /// Every value equals its name. SP1 to SP5 and Srlv6 are kept as they stand, in their exact
        /// case.
        /// </summary>
        public static class DocumentNames
        {
            public const string BillofSale = "BillofSale";
            public const string BusinessRegistration = "BusinessRegistration";
            public const string CountyRegistration = "CountyRegistration";
            public const string LSAFD = "LSAFD";
            public const string LeaseContract = "LeaseContract";
            public const string LetterOfAuthentication = "LetterOfAuthentication";
            public const string OriginalOwnerShip = "OriginalOwnerShip";
            public const string OriginalPlatePortionOwnership = "OriginalPlatePortionOwnership";
            public const string Other = "Other";
            public const string PlaceOfBusinessQues = "PlaceOfBusinessQues";
            public const string PoliceReport = "PoliceReport";
            public const string SP1 = "SP1";
            public const string SP2 = "SP2";
            public const string SP3 = "SP3";
            public const string SP4 = "SP4";
            public const string SP5 = "SP5";
            public const string SignaturePage = "SignaturePage";
            public const string Srlv6 = "Srlv6";
            public const string SupportingDocumentation = "SupportingDocumentation";
            public const string SwornAffidavit = "SwornAffidavit";
            public const string VehiclePortionofPermit = "VehiclePortionofPermit";
        }
        /// <summary>
        /// "VEH", equal to DocCategory.VEH, to VehOrPlateSearchType.VEH and to the top-level VEH.
        /// </summary>
        public static class DocumentScanEntryScreen
        {
            public const string VEH = "VEH";
        }
        /// <summary>
        /// SATISFIED is "C", not "S". "S" is SYSTEMCOLLECTED, so a stored S means a collected
        /// document and a test for satisfied documents must use C.
        /// </summary>
        public static class DocumentStatus
        {
            public const string NOTREQUIRED = "N";
            public const string OUTSTANDING = "O";
            public const string SATISFIED = "C";
            public const string SYSTEMCOLLECTED = "S";
        }
        /// <summary>
        /// Short type codes (PLRTN, POS, POT, TRL), each equal to its name. DocumentTypes below
        /// holds form names instead.
        /// </summary>
        public static class DocumentType
        {
            public const string PLRTN = "PLRTN";
            public const string POS = "POS";
            public const string POT = "POT";
            public const string TRL = "TRL";
        }
        public static class DocumentTypes
        {
            public const string Form1 = "Form1";
            public const string Form2 = "Form2";
            public const string Form3 = "Form3";
            public const string Form4 = "Form4";
            public const string NationalSafetyCertificate = "NationalSafetyCertificate";
            public const string OOAccountApplicationform = "OOAccountApplicationform";
            public const string Permitapplicationform = "Permitapplicationform";
        }
        /// <summary>
        /// Names for data tables. ReportTableName holds a parallel set ending in Table, and its
        /// values are not the same strings.
        /// </summary>
        public static class DtName
        {
            public const string AccountInfo = "AccountInfo";
            public const string FeesInfoProd = "FeesInfoProd";
            public const string FleetInfo = "FleetInfo";
            public const string ReportInfo = "ReportInfo";
            public const string TearSuspension = "TearSuspension";
        }
        /// <summary>
        /// The permit menu's top tabs (O/O, level 1) under which the permit types of the user's role (definitions holding
        /// property 155) are offered: the menu finder lists those types under them, and a role's menu trees keep them though
        /// no item of their own is left under them. The shipped permit menu's one top tab (CD_TAB 6580).
        /// </summary>
        public static readonly List<string> DynamicMenus = new List<string> { "PERMITS" };
        /// <summary>
        /// Values equal their names. RESETPASSWORD and RESET_PASSWORD differ only by the underscore
        /// and are different codes. CREATE_USER, UPDATE_PROFILE and UPDATE_USER are repeated with
        /// equal values in Function and UpdateProfileAction.
        /// </summary>
        public static class ENTFunctions
        {
            public const string ACCOUNTINQUIRY = "ACCOUNTINQUIRY";
            public const string ADD_ROLE = "ADD_ROLE";
            public const string ADD_VEHICLE = "ADD_VEHICLE";
            public const string ADD_WITH_TRANSFER_VEHICLE = "ADD_WITH_TRANSFER_VEHICLE";
            public const string ADJUST_DISCARD_DEPOSIT = "ADJUST_DISCARD_DEPOSIT";
            public const string ADMINISTRATION_FEE_REVENUE = "ADMINISTRATION_FEE_REVENUE";
            public const string ADMIN_FEE = "ADMIN_FEE";
            public const string AD_HOC = "AD_HOC";
            public const string AMEND_VEHICLE_WITHOUT_FEE = "AMEND_VEHICLE_WITHOUT_FEE";
            public const string AMEND_VEHICLE_WITH_FEE = "AMEND_VEHICLE_WITH_FEE";
            public const string ANNOUNCEMENT = "ANNOUNCEMENT";
            public const string ANNUAL_REPORT = "ANNUAL_REPORT";
            public const string APPLICATION_LOG = "APPLICATION_LOG";
            public const string AUDIT_GEN_DETAIL_FILE = "AUDIT_GEN_DETAIL_FILE";
            public const string AUDIT_PROCESS = "AUDIT_PROCESS";
            public const string AUDIT_SELECTION = "AUDIT_SELECTION";
            public const string BANK_DEPOSIT_CONTROL = "BANK_DEPOSIT_CONTROL";
            public const string BATCH_CREDENTIAL = "BATCH_CREDENTIAL";
            public const string BATCH_PROCESS = "BATCH_PROCESS";
            public const string CANCEL_CREDITCARD_PAYMENT = "CANCEL_CREDITCARD_PAYMENT";
            public const string CANCEL_PAYMENT = "CANCEL_PAYMENT";
            public const string CANCEL_PERMIT_PAYMENT = "CANCEL_PERMIT_PAYMENT";
            public const string CANCEL_REINSTATEMENT = "CANCEL_REINSTATEMENT";
            public const string CART_PAYMENT = "CART_PAYMENT";
            public const string CASH_DRAWER_HOLD = "CASH_DRAWER_HOLD";
            public const string CASH_DRAWER_INITIALIZE = "CASH_DRAWER_INITIALIZE";
            public const string CASH_DRAWER_MAINTAIN = "CASH_DRAWER_MAINTAIN";
            public const string CASH_DR_DEPOSIT = "CASH_DR_DEPOSIT";
            public const string CASH_DR_INQUIRY = "CASH_DR_INQUIRY";
            public const string CASH_DR_TRANS_INQUIRY = "CASH_DR_TRANS_INQUIRY";
            public const string CERTIFIED_CHEQUE_REPORT = "CERTIFIED_CHEQUE_REPORT";
            public const string CHANGE_CARRIER_TYPE = "CHANGE_CARRIER_TYPE";
            public const string CHANGE_DBA_NAME = "CHANGE_DBA_NAME";
            public const string CHANGE_PASSWORD = "CHANGE_PASSWORD";
            public const string CLIENTINQUIRY = "CLIENTINQUIRY";
            public const string CLOSED_PAYMENT_BATCH = "CLOSED_PAYMENT_BATCH";
            public const string COMBINED = "COMBINED";
            public const string COMMENT_INQUIRY = "COMMENT_INQUIRY";
            public const string CREATE_TEMPLATE = "CREATE_TEMPLATE";
            public const string CREATE_USER = "CREATE_USER";
            public const string CUSTOMER_MERGE = "CUSTOMER_MERGE";
            public const string CUST_DASHBOARD = "CUST_DASHBOARD";
            public const string DATA_DEFECT_MANAGEMENT = "DATA_DEFECT_MANAGEMENT";
            public const string DEFAULT = "DEFAULT";
            public const string DELETE_VEHICLE = "DELETE_VEHICLE";
            public const string DEPOSIT_FINANCIAL_SUMMARY = "DEPOSIT_FINANCIAL_SUMMARY";
            public const string DISTANCE_INQUIRY = "DISTANCE_INQUIRY";
            public const string DOCUMENT_UPDATE = "DOCUMENT_UPDATE";
            public const string DO_DISTANCE = "DO_DISTANCE";
            public const string DO_VEHICLE = "DO_VEHICLE";
            public const string EDIT_ROLE = "EDIT_ROLE";
            public const string EMAILCREATETEMP = "EMAILCREATETEMP";
            public const string EMAILEDITTEMP = "EMAILEDITTEMP";
            public const string ENT_BATCH_INQUIRY = "ENT_BATCH_INQUIRY";
            public const string ENT_BATCH_PROCESS = "ENT_BATCH_PROCESS";
            public const string ERROR_CORRECTION_INQUIRY = "ERROR_CORRECTION_INQUIRY";
            public const string ESCROW_DEPOSIT = "ESCROW_DEPOSIT";
            public const string ESCROW_INQUIRY = "ESCROW_INQUIRY";
            public const string ESCROW_REPORTS = "ESCROW_REPORTS";
            public const string ESCROW_TO_REFUND = "ESCROW_TO_REFUND";
            public const string EXCEPTION_VIEWER = "EXCEPTION_VIEWER";
            public const string FACTORY_PRICE_INQUIRY = "FACTORY_PRICE_INQUIRY";
            public const string FEES_SCHEDULE_INQUIRY = "FEES_SCHEDULE_INQUIRY";
            public const string FEE_CODE_DISTRIBUTION = "FEE_CODE_DISTRIBUTION";
            public const string FLEETINQUIRY = "FLEETINQUIRY";
            public const string FORGET_PASSWORD = "FORGET_PASSWORD";
            public const string FREE_ENTRY_LETTER = "FREE_ENTRY_LETTER";
            public const string IRPUNLADENWGTPERMIT = "IRPUNLADENWGTPERMIT";
            public const string JURISDICTION_FEE_INQUIRY = "JURISDICTION_FEE_INQUIRY";
            public const string JURIS_INQUIRY = "JURIS_INQUIRY";
            public const string LEDGER_REPORT = "LEDGER_REPORT";
            public const string LETTER_NOTIFICATION = "LETTER_NOTIFICATION";
            public const string MANUAL_LABEL = "MANUAL_LABEL";
            public const string MV1MV2 = "MV1MV2";
            public const string NEW_ACCOUNT = "NEW_ACCOUNT";
            public const string NEW_CLIENT = "NEW_CLIENT";
            public const string NEW_FLEET = "NEW_FLEET";
            public const string OFFICE_STATISTICS = "OFFICE_STATISTICS";
            public const string OPEN_BUSINESS_DAY = "OPEN_BUSINESS_DAY";
            public const string PAYMENT_RECEIPT = "PAYMENT_RECEIPT";
            public const string PENDING = "PENDING";
            public const string PERMIT_ENQUIRY = "PERMIT_ENQUIRY";
            public const string POSTPAYMENT = "POSTPAYMENT";
            public const string RECONCILE_SEARCH = "RECONCILE_SEARCH";
            public const string REFUND_APPROVAL = "REFUND_APPROVAL";
            public const string REFUND_INQUIRY = "REFUND_INQUIRY";
            public const string REINSTATEMENT = "REINSTATEMENT";
            public const string RENEWAL = "RENEWAL";
            public const string REPLACE_CAB_CARD = "REPLACE_CAB_CARD";
            public const string REPLACE_PLATE = "REPLACE_PLATE";
            public const string REPLACE_STICKER = "REPLACE_STICKER";
            public const string REPORTEDITTEMP = "REPORTEDITTEMP";
            public const string REPRINT_CAB_CARD = "REPRINT_CAB_CARD";
            public const string REPRINT_INVOICE = "REPRINT_INVOICE";
            public const string REPRINT_RENEWAL_NOTICE = "REPRINT_RENEWAL_NOTICE";
            public const string REPRINT_VEHICLE_PERMIT = "REPRINT_VEHICLE_PERMIT";
            /// <summary>
            /// A separate code from RESET_PASSWORD a line below. Code checking one does not match
            /// the other.
            /// </summary>
            public const string RESETPASSWORD = "RESETPASSWORD";
            public const string RESET_PASSWORD = "RESET_PASSWORD";
            public const string RWC = "RWC";
            public const string SCREENSHOTS = "SCREENSHOTS";
            public const string SEARCH_TRANSACTION = "SEARCH_TRANSACTION";
            public const string SECRET_QUE_ANS = "SECRET_QUE_ANS";
            public const string SENDRECIPIANT = "SENDRECIPIANT";
            public const string SHIPPING_DOCUMENT = "SHIPPING_DOCUMENT";
            public const string SUPPLEMENTDOCUMENT = "SUPPLEMENTDOCUMENT";
            public const string SUPPLEMENT_INQUIRY = "SUPPLEMENT_INQUIRY";
            public const string TEMPORARYBREAKDOWN = "TEMPORARYBREAKDOWN";
            public const string UNDO_VEHICLE = "UNDO_VEHICLE";
            public const string UPDATE_ACCOUNT = "UPDATE_ACCOUNT";
            public const string UPDATE_ANNOUNCEMENT = "UPDATE_ANNOUNCEMENT";
            public const string UPDATE_BUSINESS_DAY = "UPDATE_BUSINESS_DAY";
            public const string UPDATE_CUSTOMER = "UPDATE_CUSTOMER";
            public const string UPDATE_FLEET = "UPDATE_FLEET";
            public const string UPDATE_JURISDICTION = "UPDATE_JURISDICTION";
            public const string UPDATE_PROFILE = "UPDATE_PROFILE";
            public const string UPDATE_SUPP_EFF_DATE = "UPDATE_SUPP_EFF_DATE";
            public const string UPDATE_USER = "UPDATE_USER";
            public const string UPDATE_WEIGHT_GROUP = "UPDATE_WEIGHT_GROUP";
            public const string USER_ACTIVITY = "USER_ACTIVITY";
            public const string USER_DASHBOARD = "USER_DASHBOARD";
            public const string USER_REPORT = "USER_REPORT";
            public const string VEHICLE_INQUIRY = "VEHICLE_INQUIRY";
            public const string VEHICLE_MAINTAIN = "VEHICLE_MAINTAIN";
            public const string VEHICLE_TRANSACTION_INQUIRY = "VEHICLE_TRANSACTION_INQUIRY";
            public const string VERIFYWORKSTATION = "VERIFYWORKSTATION";
            public const string VERSION_INFO = "VERSION_INFO";
            public const string VIEW_LETTER = "VIEW_LETTER";
            public const string VIEW_TRANSMITTAL_REPORT = "VIEW_TRANSMITTAL_REPORT";
            public const string VIN_CORRECTION = "VIN_CORRECTION";
            public const string WEBPROCESSING_DASHBOARD = "WEBPROCESSING_DASHBOARD";
            public const string WEB_SUBMIT = "WEB_SUBMIT";
            public const string WEIGHT_GROUP_INQUIRY = "WEIGHT_GROUP_INQUIRY";
            public const string WGT_GROUP_SUPP_BASE_INQUIRY = "WGT_GROUP_SUPP_BASE_INQUIRY";
            public const string WIP_PERMIT = "WIP_PERMIT";
        }
        /// <summary>The web summary's report types (code table ENTWEBSUM) and the title each report is headed with.</summary>
        public static readonly Dictionary<string, string> ENTWebSummaryReportDict = new Dictionary<string, string> { { "S", "WEB SUMMARY - SUSPENSE" }, { "U", "WEB SUMMARY - UNPAID" }, { "P", "WEB SUMMARY - PAID" } };
        /// <summary>
        /// "EOD", equal to ErrorCorrection.EOD, ErrorCorrectionModule.EOD, IrpFunctionAction.EOD,
        /// IrpSupplementTypes.EOD and SuppTypes.EOD. It is also the key of SupplementType whose
        /// text is "ERROR CORRECTION".
        /// </summary>
        public const string ERROR_CORRECTION = "EOD";
        /// <summary>
        /// Template names equal to their own text. OO.EmailTemplateTxt and Routing.EmailTemplateTxt
        /// are separate classes. Inside OO, an unqualified EmailTemplateTxt resolves to OO's nested
        /// class first, so these members need Constants.EmailTemplateTxt there.
        /// </summary>
        public static class EmailTemplateTxt
        {
            public const string CREDENTIALTEMPLATE = "CREDENTIALTEMPLATE";
            public const string CUSTMRG = "CUSTMRG";
            public const string CorrespondenceNotification = "CorrespondenceNotification";
            public const string Customer = "Customer";
            public const string FUELLICENSE = "FUELLICENSE";
            public const string INSTALLMENT_PLAN_PAYMENT_NOTICE = "INSTALLMENT_PLAN_PAYMENT_NOTICE";
            public const string IRPAUDITAPPRVAL = "IRPAUDITAPPRVAL";
            public const string LetterTempNotification = "LetterTempNotification";
            public const string PERMANENTVEHICLENOTIFICATION = "PERMANENTVEHICLENOTIFICATION";
            public const string QUATERLYTAXRETURNNOTICEFTAX = "QUATERLYTAXRETURNNOTICEFTAX";
            public const string RenewalTemplate = "RenewalTemplate";
            public const string SELF_REG_ACCOUNT = "SELF_REG_ACCOUNT";
            public const string SELF_REG_APPROVE = "SELF_REG_APPROVE";
            public const string SELF_REG_REJECTED = "SELF_REG_REJECTED";
            public const string SELF_REG_SP_ACCESS = "SELF_REG_SP_ACCESS";
            public const string SSORegistrationCode = "SSORegistrationCode";
            public const string Template = "Template";
            public const string TemplateVersion = "TemplateVersion";
            public const string User = "User";
        }
        /// <summary>
        /// Unlike the readonly fields, this is a settable property with an initializer. It starts
        /// as an empty List&lt;int&gt; rather than null, a setter can swap in a whole new list, and
        /// Contains(group) is false for each weight group until entries are added.
        /// </summary>
        public static System.Collections.Generic.List<int> EnableSecondPlateWgtGrps { get; set; } = new System.Collections.Generic.List<int>();
        public static partial class EntBatchProcessCode
        {
            /// <summary>
            /// Batch codes equal to their names. IRPBatchProcessCode and AuditBatchProcessCode keep
            /// the IRP and audit batches apart from these.
            /// </summary>
            public const string ALERT_NOTIFICATION = "ALERT_NOTIFICATION";
            public const string AP_BATCH = "AP_BATCH";
            public const string BATCHPROCESS_STATUS_NOTIFICATION = "BATCHPROCESS_STATUS_NOTIFICATION";
            public const string CART_CLEANUP_PREVIOUS_DT = "CART_CLEANUP_PREVIOUS_DT";
            public const string CREATE_EXTERNAL_USER = "CREATE_EXTERNAL_USER";
            public const string EMAIL_BLAST = "EMAIL_BLAST";
            public const string IFTA_CRDT_RMV = "IFTA_CRDT_RMV";
            public const string INTERNET_CARD_PAYMENT_COMPLETION = "INTERNET_CARD_PAYMENT_COMPLETION";
            public const string INTERNET_CASH_DRAWER = "INTERNET_CASH_DRAWER";
            public const string INVENTORY_BATCH_PROCESS = "INVENTORY_BATCH_PROCESS";
            public const string MINIMUM_ESCROW_NOTIFICATION = "MINIMUM_ESCROW_NOTIFICATION";
            public const string NOTIFICATION = "NOTIFICATION";
            public const string OPEN_BUSINESS_PERIOD = "OPEN_BUSINESS_PERIOD";
            public const string PAYMENT_RECEIPT_FINANCIAL_INTERFACE = "PAYMENT_RECEIPT_FINANCIAL_INTERFACE";
            public const string PEOPLESOFT_BATCH = "PEOPLESOFT_BATCH";
            public const string PERMIT_CVIEW_BASELINE = "PERMIT_CVIEW_BASELINE";
            public const string PERMIT_CVIEW_DAILY = "PERMIT_CVIEW_DAILY";
            public const string PERMIT_RENEWAL_NOTICE = "PERMIT_RENEWAL_NOTICE";
            public const string REFUND_BATCH_PROCESS = "REFUND_BATCH_PROCESS";
            public const string REFUND_OSS_BATCH_PROCESS = "REFUND_OSS_BATCH_PROCESS";
            public const string RESUBMIT_PAID_TRANSACTION = "RESUBMIT_PAID_TRANSACTION";
            public const string SERVICE_PROVIDER = "SERVICE_PROVIDER";
            public const string UPLOAD_CARRIER_AND_VEHICLE_FILE = "UPLOAD_CARRIER_AND_VEHICLE_FILE";
            public const string UPLOAD_CENSUS_FILE = "UPLOAD_CENSUS_FILE";
        }
        /// <summary>
        /// Adds ACTIVE ("A") to the C, I, P and S letters it shares with AccountStatus.
        /// </summary>
        public static class EntClientStatusCodes
        {
            public const string ACTIVE = "A";
            public const string CLOSED = "C";
            public const string INACTIVE = "I";
            public const string SUSPENDEDOTHERS = "S";
            public const string SUSPENDEDPAYMENT = "P";
        }
        public static partial class Entity
        {
            /// <summary>
            /// Values equal their names. Sign_ON keeps its mixed case.
            /// </summary>
            public const string ACCOUNT_CREATE = "ACCOUNT_CREATE";
            public const string BATCH = "BATCH";
            public const string BILLING = "BILLING";
            public const string CLIENT_CREATE = "CLIENT_CREATE";
            public const string CREDENTIAL_ASSIGNMENT = "CREDENTIAL_ASSIGNMENT";
            public const string FLEET = "FLEET";
            public const string PAYMENT = "PAYMENT";
            public const string Sign_ON = "Sign_ON";
            public const string VEHICLE = "VEHICLE";
            public const string VINCORR = "VINCORR";
        }
        public static class Enumerators
        {
            public const string AddressType = "AddressType";
        }
        /// <summary>
        /// EOD and EOU, the same codes as GeneralFunctions.EOU, SearchFunction.EOU, SuppTypes and
        /// the SupplementType keys "ERROR CORRECTION" and "UNDO VEHICLE".
        /// </summary>
        public static class ErrorCorrection
        {
            public const string EOD = "EOD";
            public const string EOU = "EOU";
        }
        public static partial class ErrorCorrectionModule
        {
            /// <summary>
            /// AUD, EOD, EOU and VCV are supplement codes and keys of SupplementType. Distance,
            /// Fleet, Mileage, Vehicle and Weight are plain words. The DisplayPage constants
            /// (MileageAdjustDisplayPage and the rest) are declared apart from these, but all
            /// belong to one ErrorCorrectionModule class.
            /// </summary>
            public const string AUD = "AUD";
            public const string Distance = "Distance";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
            public const string Fleet = "Fleet";
            public const string Mileage = "Mileage";
            public const string VCV = "VCV";
            public const string Vehicle = "Vehicle";
            public const string Weight = "Weight";
        }
        public static partial class ErrorMessages
        {
            public const string ADMREP01 = "ADMREP01";
            public const string ADMREP02 = "ADMREP02";
            public const string ADMREP04 = "ADMREP04";
            public const string ADMREP05 = "ADMREP05";
            public const string ADMREP07 = "ADMREP07";
            public const string ADMREP11 = "ADMREP11";
            public const string ADMREP14 = "ADMREP14";
            public const string ADMREP15 = "ADMREP15";
            /// <summary>
            /// Unlike the message keys around it, this is one letter. It is the same "X" that
            /// ConstantsExtensions.GetStringValue returns for ERDlivTypes.EXCEL, and it is no key
            /// of the message files.
            /// </summary>
            public const string ELECTRONIC_DELIVERY_XLS = "X";
            public const string ENTBATCH10 = "ENTBATCH10";
            public const string ENTBATCH14 = "ENTBATCH14";
            public const string ENTBATCH15 = "ENTBATCH15";
            public const string ENTBATCH4 = "ENTBATCH4";
            public const string ENTCASH71 = "ENTCASH71";
            public const string ENTCLT101 = "ENTCLT101";
            public const string ENTCLT105 = "ENTCLT105";
            public const string ENTCLT219 = "ENTCLT219";
            public const string ENTCLT74 = "ENTCLT74";
            public const string ENTCLT84 = "ENTCLT84";
            public const string ENTCLT94 = "ENTCLT94";
            public const string ENTINV01 = "ENTINV01";
            public const string ENTINV03 = "ENTINV03";
            public const string ENTINV04 = "ENTINV04";
            public const string ENTINV05 = "ENTINV05";
            public const string ENTINV06 = "ENTINV06";
            public const string ENTINV07 = "ENTINV07";
            public const string ENTINV09 = "ENTINV09";
            public const string ENTINV10 = "ENTINV10";
            public const string ENTINV12 = "ENTINV12";
            public const string ENTINV15 = "ENTINV15";
            public const string ENTINV16 = "ENTINV16";
            public const string ENTINV17 = "ENTINV17";
            public const string ENTINV18 = "ENTINV18";
            public const string ENTINV20 = "ENTINV20";
            public const string ENTINV22 = "ENTINV22";
            public const string ENTINV23 = "ENTINV23";
            public const string ENTINV25 = "ENTINV25";
            public const string ENTINV26 = "ENTINV26";
            public const string ENTINV27 = "ENTINV27";
            public const string ENTINV29 = "ENTINV29";
            public const string ENTINV30 = "ENTINV30";
            public const string ENTINV32 = "ENTINV32";
            public const string ENTINV33 = "ENTINV33";
            public const string ENTINV34 = "ENTINV34";
            public const string ENTINV40 = "ENTINV40";
            public const string ENTINV41 = "ENTINV41";
            public const string ENTINV43 = "ENTINV43";
            public const string ENTINV44 = "ENTINV44";
            public const string ENTINV45 = "ENTINV45";
            public const string ENTINV50 = "ENTINV50";
            public const string ENTINV51 = "ENTINV51";
            public const string ENTINV52 = "ENTINV52";
            public const string ENTINV53 = "ENTINV53";
            public const string ENTPAY182 = "ENTPAY182";
            public const string ENTPAY184 = "ENTPAY184";
            public const string ENTPAY186 = "ENTPAY186";
            public const string ENTPAY187 = "ENTPAY187";
            public const string ENTPAY188 = "ENTPAY188";
            public const string ENTPAY189 = "ENTPAY189";
            public const string ENTPAY190 = "ENTPAY190";
            public const string ENTPAY191 = "ENTPAY191";
            public const string ENTPAY192 = "ENTPAY192";
            public const string ENTPAY194 = "ENTPAY194";
            public const string ENTPAY195 = "ENTPAY195";
            public const string ENTPAY196 = "ENTPAY196";
            public const string ENTPAY197 = "ENTPAY197";
            public const string ENTPAY198 = "ENTPAY198";
            public const string ENTPAY199 = "ENTPAY199";
            public const string ENTPAY200 = "ENTPAY200";
            public const string ENTPAY201 = "ENTPAY201";
            public const string ENTPAY202 = "ENTPAY202";
            public const string ENTPAY203 = "ENTPAY203";
            public const string ENTPAY205 = "ENTPAY205";
            public const string ENTPAY206 = "ENTPAY206";
            public const string ENTPAY207 = "ENTPAY207";
            public const string ENTPAY26 = "ENTPAY26";
            public const string ENTPAY94 = "ENTPAY94";
            public const string ENTPAY95 = "ENTPAY95";
            public const string ENTPAY96 = "ENTPAY96";
            public const string ENTPAY97 = "ENTPAY97";
            public const string ENTPERMIT28 = "ENTPERMIT28";
            public const string ENTRFND06 = "ENTRFND06";
            public const string ENTUSER17 = "ENTUSER17";
            public const string ENTUSER23 = "ENTUSER23";
            public const string EXTSRVC001 = "EXTSRVC001";
            public const string EXTSRVC002 = "EXTSRVC002";
            public const string EXTSRVC003 = "EXTSRVC003";
            public const string EXTSRVC004 = "EXTSRVC004";
            public const string EXTSRVC005 = "EXTSRVC005";
            public const string EXTSRVC007 = "EXTSRVC007";
            public const string FM_592 = "FM_592";
            public const string GEN01 = "GEN01";
            public const string GEN10 = "GEN10";
            public const string GEN1000 = "GEN1000";
            public const string GEN1001 = "GEN1001";
            public const string GEN1002 = "GEN1002";
            public const string GEN1003 = "GEN1003";
            public const string GEN1004 = "GEN1004";
            public const string GEN1006 = "GEN1006";
            public const string GEN1007 = "GEN1007";
            public const string GEN1008 = "GEN1008";
            public const string GEN1009 = "GEN1009";
            public const string GEN1010 = "GEN1010";
            public const string GEN1012 = "GEN1012";
            public const string GEN1013 = "GEN1013";
            public const string GEN1020 = "GEN1020";
            public const string GEN1044 = "GEN1044";
            public const string GEN1045 = "GEN1045";
            public const string GEN1046 = "GEN1046";
            public const string GEN1047 = "GEN1047";
            public const string GEN1048 = "GEN1048";
            public const string GEN1049 = "GEN1049";
            public const string GEN1050 = "GEN1050";
            public const string GEN1051 = "GEN1051";
            public const string GEN1062 = "GEN1062";
            public const string GEN1063 = "GEN1063";
            public const string GEN1064 = "GEN1064";
            public const string GEN1065 = "GEN1065";
            public const string GEN1066 = "GEN1066";
            public const string GEN1069 = "GEN1069";
            public const string GEN1071 = "GEN1071";
            public const string GEN1072 = "GEN1072";
            public const string GEN1073 = "GEN1073";
            public const string GEN1074 = "GEN1074";
            public const string GEN1075 = "GEN1075";
            public const string GEN1076 = "GEN1076";
            public const string GEN1077 = "GEN1077";
            public const string GEN1080 = "GEN1080";
            public const string GEN1081 = "GEN1081";
            public const string GEN1083 = "GEN1083";
            public const string GEN1087 = "GEN1087";
            public const string GEN1089 = "GEN1089";
            public const string GEN1090 = "GEN1090";
            public const string GEN1098 = "GEN1098";
            public const string GEN1100 = "GEN1100";
            public const string GEN1101 = "GEN1101";
            public const string GEN1102 = "GEN1102";
            public const string GEN1104 = "GEN1104";
            public const string GEN1112 = "GEN1112";
            public const string GEN1114 = "GEN1114";
            public const string GEN1116 = "GEN1116";
            public const string GEN1117 = "GEN1117";
            public const string GEN1118 = "GEN1118";
            public const string GEN1119 = "GEN1119";
            public const string GEN1120 = "GEN1120";
            public const string GEN1124 = "GEN1124";
            public const string GEN1125 = "GEN1125";
            public const string GEN1129 = "GEN1129";
            public const string GEN1133 = "GEN1133";
            public const string GEN1134 = "GEN1134";
            public const string GEN1136 = "GEN1136";
            public const string GEN1139 = "GEN1139";
            public const string GEN1140 = "GEN1140";
            public const string GEN1142 = "GEN1142";
            public const string GEN1143 = "GEN1143";
            public const string GEN1147 = "GEN1147";
            public const string GEN1148 = "GEN1148";
            public const string GEN1149 = "GEN1149";
            public const string GEN1151 = "GEN1151";
            public const string GEN1177 = "GEN1177";
            public const string GEN1178 = "GEN1178";
            public const string GEN1179 = "GEN1179";
            public const string GEN1181 = "GEN1181";
            public const string GEN1184 = "GEN1184";
            public const string GEN1195 = "GEN1195";
            public const string GEN1198 = "GEN1198";
            public const string GEN1199 = "GEN1199";
            public const string GEN1201 = "GEN1201";
            public const string GEN1204 = "GEN1204";
            public const string GEN1205 = "GEN1205";
            public const string GEN1206 = "GEN1206";
            public const string GEN1220 = "GEN1220";
            public const string GEN1222 = "GEN1222";
            public const string GEN1225 = "GEN1225";
            public const string GEN1226 = "GEN1226";
            public const string GEN1228 = "GEN1228";
            public const string GEN1231 = "GEN1231";
            public const string GEN1232 = "GEN1232";
            public const string GEN1233 = "GEN1233";
            public const string GEN1238 = "GEN1238";
            public const string GEN1239 = "GEN1239";
            public const string GEN1243 = "GEN1243";
            public const string GEN1244 = "GEN1244";
            public const string GEN1260 = "GEN1260";
            public const string GEN1261 = "GEN1261";
            public const string GEN1262 = "GEN1262";
            public const string GEN1264 = "GEN1264";
            public const string GEN1268 = "GEN1268";
            public const string GEN1269 = "GEN1269";
            public const string GEN1283 = "GEN1283";
            public const string GEN1285 = "GEN1285";
            public const string GEN1287 = "GEN1287";
            public const string GEN1289 = "GEN1289";
            public const string GEN1291 = "GEN1291";
            public const string GEN1296 = "GEN1296";
            public const string GEN1298 = "GEN1298";
            public const string GEN1300 = "GEN1300";
            public const string GEN1306 = "GEN1306";
            public const string GEN1307 = "GEN1307";
            public const string GEN1309 = "GEN1309";
            public const string GEN1311 = "GEN1311";
            public const string GEN1314 = "GEN1314";
            public const string GEN1318 = "GEN1318";
            public const string GEN1319 = "GEN1319";
            public const string GEN1322 = "GEN1322";
            public const string GEN1325 = "GEN1325";
            public const string GEN1327 = "GEN1327";
            public const string GEN1329 = "GEN1329";
            public const string GEN1330 = "GEN1330";
            public const string GEN1333 = "GEN1333";
            public const string GEN1335 = "GEN1335";
            public const string GEN1343 = "GEN1343";
            public const string GEN1344 = "GEN1344";
            public const string GEN1345 = "GEN1345";
            public const string GEN1346 = "GEN1346";
            public const string GEN1349 = "GEN1349";
            public const string GEN1350 = "GEN1350";
            public const string GEN1352 = "GEN1352";
            public const string GEN1354 = "GEN1354";
            public const string GEN1355 = "GEN1355";
            public const string GEN1356 = "GEN1356";
            public const string GEN1357 = "GEN1357";
            public const string GEN1358 = "GEN1358";
            public const string GEN1359 = "GEN1359";
            public const string GEN1360 = "GEN1360";
            public const string GEN1364 = "GEN1364";
            public const string GEN1365 = "GEN1365";
            public const string GEN1366 = "GEN1366";
            public const string GEN1367 = "GEN1367";
            public const string GEN1368 = "GEN1368";
            public const string GEN1371 = "GEN1371";
            public const string GEN1372 = "GEN1372";
            public const string GEN1374 = "GEN1374";
            public const string GEN1378 = "GEN1378";
            public const string GEN1381 = "GEN1381";
            public const string GEN1384 = "GEN1384";
            public const string GEN1388 = "GEN1388";
            public const string GEN1389 = "GEN1389";
            public const string GEN1390 = "GEN1390";
            public const string GEN1392 = "GEN1392";
            public const string GEN1393 = "GEN1393";
            public const string GEN1395 = "GEN1395";
            public const string GEN1398 = "GEN1398";
            public const string GEN1399 = "GEN1399";
            public const string GEN1400 = "GEN1400";
            public const string GEN1403 = "GEN1403";
            public const string GEN1404 = "GEN1404";
            public const string GEN1405 = "GEN1405";
            public const string GEN1408 = "GEN1408";
            public const string GEN1409 = "GEN1409";
            public const string GEN1410 = "GEN1410";
            public const string GEN1412 = "GEN1412";
            public const string GEN1414 = "GEN1414";
            public const string GEN1415 = "GEN1415";
            public const string GEN1416 = "GEN1416";
            public const string GEN1417 = "GEN1417";
            public const string GEN1418 = "GEN1418";
            public const string GEN1420 = "GEN1420";
            public const string GEN1421 = "GEN1421";
            public const string GEN1422 = "GEN1422";
            public const string GEN1424 = "GEN1424";
            public const string GEN1427 = "GEN1427";
            public const string GEN1429 = "GEN1429";
            public const string GEN1431 = "GEN1431";
            public const string GEN1432 = "GEN1432";
            public const string GEN1434 = "GEN1434";
            public const string GEN1435 = "GEN1435";
            public const string GEN1436 = "GEN1436";
            public const string GEN1439 = "GEN1439";
            public const string GEN1440 = "GEN1440";
            public const string GEN1441 = "GEN1441";
            public const string GEN1443 = "GEN1443";
            public const string GEN1444 = "GEN1444";
            public const string GEN1445 = "GEN1445";
            public const string GEN1446 = "GEN1446";
            public const string GEN1447 = "GEN1447";
            public const string GEN1448 = "GEN1448";
            public const string GEN1449 = "GEN1449";
            public const string GEN1450 = "GEN1450";
            public const string GEN1452 = "GEN1452";
            public const string GEN1454 = "GEN1454";
            public const string GEN1455 = "GEN1455";
            public const string GEN1463 = "GEN1463";
            public const string GEN1465 = "GEN1465";
            public const string GEN1467 = "GEN1467";
            public const string GEN1470 = "GEN1470";
            public const string GEN1471 = "GEN1471";
            public const string GEN1472 = "GEN1472";
            public const string GEN1474 = "GEN1474";
            public const string GEN27 = "GEN27";
            public const string GEN33 = "GEN33";
            public const string GEN4031 = "GEN4031";
            public const string GEN4112 = "GEN4112";
            public const string GEN4283 = "GEN4283";
            public const string GEN5003 = "GEN5003";
            public const string GEN5004 = "GEN5004";
            public const string GEN5005 = "GEN5005";
            public const string GEN5006 = "GEN5006";
            public const string GEN5007 = "GEN5007";
            public const string GEN5008 = "GEN5008";
            public const string GEN5012 = "GEN5012";
            public const string GEN5014 = "GEN5014";
            public const string GEN5015 = "GEN5015";
            public const string GEN6001 = "GEN6001";
            public const string GEN6002 = "GEN6002";
            public const string GEN6006 = "GEN6006";
            public const string GEN6009 = "GEN6009";
            public const string GEN6013 = "GEN6013";
            public const string GEN6014 = "GEN6014";
            public const string GEN6016 = "GEN6016";
            public const string GEN6017 = "GEN6017";
            public const string GEN6018 = "GEN6018";
            public const string GEN6022 = "GEN6022";
            public const string GEN6025 = "GEN6025";
            public const string GEN6028 = "GEN6028";
            public const string GEN6029 = "GEN6029";
            public const string GEN6030 = "GEN6030";
            public const string GEN6031 = "GEN6031";
            public const string GEN6032 = "GEN6032";
            public const string GEN6040 = "GEN6040";
            public const string GENWEBP00 = "GENWEBP00";
            public const string GENWEBP13 = "GENWEBP13";
            public const string GENWEBP19 = "GENWEBP19";
            public const string GENWEBP20 = "GENWEBP20";
            public const string GENWEBP22 = "GENWEBP22";
            public const string GENWEBP23 = "GENWEBP23";
            public const string GENWEBP25 = "GENWEBP25";
            public const string GENWEBP26 = "GENWEBP26";
            public const string IRPACC00 = "IRPACC00";
            public const string IRPACC03 = "IRPACC03";
            public const string IRPACC05 = "IRPACC05";
            public const string IRPACC06 = "IRPACC06";
            public const string IRPACC08 = "IRPACC08";
            public const string IRPACC15 = "IRPACC15";
            public const string IRPACC17 = "IRPACC17";
            public const string IRPACC19 = "IRPACC19";
            public const string IRPACC22 = "IRPACC22";
            public const string IRPACC24 = "IRPACC24";
            public const string IRPACC25 = "IRPACC25";
            public const string IRPACC27 = "IRPACC27";
            public const string IRPACC28 = "IRPACC28";
            public const string IRPACC29 = "IRPACC29";
            public const string IRPACC30 = "IRPACC30";
            public const string IRPACC31 = "IRPACC31";
            public const string IRPACC34 = "IRPACC34";
            public const string IRPACC36 = "IRPACC36";
            public const string IRPACC37 = "IRPACC37";
            public const string IRPACC53 = "IRPACC53";
            public const string IRPACC54 = "IRPACC54";
            public const string IRPACC55 = "IRPACC55";
            public const string IRPACC56 = "IRPACC56";
            public const string IRPACC58 = "IRPACC58";
            public const string IRPACC59 = "IRPACC59";
            public const string IRPACC60 = "IRPACC60";
            public const string IRPACC61 = "IRPACC61";
            public const string IRPACC62 = "IRPACC62";
            public const string IRPACC64 = "IRPACC64";
            public const string IRPALT001 = "IRPALT001";
            public const string IRPALT002 = "IRPALT002";
            public const string IRPALT005 = "IRPALT005";
            public const string IRPALT006 = "IRPALT006";
            public const string IRPALT007 = "IRPALT007";
            public const string IRPALT008 = "IRPALT008";
            public const string IRPALT009 = "IRPALT009";
            public const string IRPALT010 = "IRPALT010";
            public const string IRPAUD11 = "IRPAUD11";
            public const string IRPAUD12 = "IRPAUD12";
            public const string IRPAUD15 = "IRPAUD15";
            public const string IRPAUD16 = "IRPAUD16";
            public const string IRPAUD21 = "IRPAUD21";
            public const string IRPAUD22 = "IRPAUD22";
            public const string IRPAUD23 = "IRPAUD23";
            public const string IRPAUD24 = "IRPAUD24";
            public const string IRPAUD25 = "IRPAUD25";
            public const string IRPAUD26 = "IRPAUD26";
            public const string IRPAUD27 = "IRPAUD27";
            public const string IRPAUD28 = "IRPAUD28";
            public const string IRPAUD29 = "IRPAUD29";
            public const string IRPAUD32 = "IRPAUD32";
            public const string IRPAUD34 = "IRPAUD34";
            public const string IRPAUD35 = "IRPAUD35";
            public const string IRPAUD37 = "IRPAUD37";
            public const string IRPAUD39 = "IRPAUD39";
            public const string IRPAUD40 = "IRPAUD40";
            public const string IRPAUD41 = "IRPAUD41";
            public const string IRPAUD42 = "IRPAUD42";
            public const string IRPAUD43 = "IRPAUD43";
            public const string IRPAUD44 = "IRPAUD44";
            public const string IRPAUD45 = "IRPAUD45";
            public const string IRPAUD46 = "IRPAUD46";
            public const string IRPAUDSEL00 = "IRPAUDSEL00";
            public const string IRPAUDSEL01 = "IRPAUDSEL01";
            public const string IRPAUDSEL02 = "IRPAUDSEL02";
            public const string IRPAUDSEL04 = "IRPAUDSEL04";
            public const string IRPAUDSEL05 = "IRPAUDSEL05";
            public const string IRPAUDSEL06 = "IRPAUDSEL06";
            public const string IRPAUDSEL07 = "IRPAUDSEL07";
            public const string IRPAUDSEL09 = "IRPAUDSEL09";
            public const string IRPAUDSEL10 = "IRPAUDSEL10";
            public const string IRPAUDSEL12 = "IRPAUDSEL12";
            public const string IRPAUDSEL13 = "IRPAUDSEL13";
            public const string IRPAUDSEL15 = "IRPAUDSEL15";
            public const string IRPAUDSEL16 = "IRPAUDSEL16";
            public const string IRPAUDSEL17 = "IRPAUDSEL17";
            public const string IRPAUDSEL18 = "IRPAUDSEL18";
            public const string IRPAUDSEL21 = "IRPAUDSEL21";
            public const string IRPAUDSEL22 = "IRPAUDSEL22";
            public const string IRPAUDSEL23 = "IRPAUDSEL23";
            public const string IRPAUDSEL24 = "IRPAUDSEL24";
            public const string IRPAUDSEL25 = "IRPAUDSEL25";
            public const string IRPBATCH06 = "IRPBATCH06";
            public const string IRPBATCH18 = "IRPBATCH18";
            public const string IRPBATCH19 = "IRPBATCH19";
            public const string IRPBATCH20 = "IRPBATCH20";
            public const string IRPBATCH21 = "IRPBATCH21";
            public const string IRPBATCH22 = "IRPBATCH22";
            public const string IRPBATCH23 = "IRPBATCH23";
            public const string IRPBATCH24 = "IRPBATCH24";
            public const string IRPBATCH25 = "IRPBATCH25";
            public const string IRPBATCH26 = "IRPBATCH26";
            public const string IRPBATCH27 = "IRPBATCH27";
            public const string IRPBATCH28 = "IRPBATCH28";
            public const string IRPBATCH29 = "IRPBATCH29";
            public const string IRPBATCH30 = "IRPBATCH30";
            public const string IRPBATCH31 = "IRPBATCH31";
            public const string IRPBATCH34 = "IRPBATCH34";
            public const string IRPBILL00 = "IRPBILL00";
            public const string IRPBILL01 = "IRPBILL01";
            public const string IRPBILL02 = "IRPBILL02";
            public const string IRPBILL03 = "IRPBILL03";
            public const string IRPBILL04 = "IRPBILL04";
            public const string IRPBILL05 = "IRPBILL05";
            public const string IRPBILL08 = "IRPBILL08";
            public const string IRPBILL09 = "IRPBILL09";
            public const string IRPBILL10 = "IRPBILL10";
            public const string IRPBILL11 = "IRPBILL11";
            public const string IRPBILL12 = "IRPBILL12";
            public const string IRPBILL14 = "IRPBILL14";
            public const string IRPBILL15 = "IRPBILL15";
            public const string IRPBILL16 = "IRPBILL16";
            public const string IRPBILL23 = "IRPBILL23";
            public const string IRPBILL30 = "IRPBILL30";
            public const string IRPBILL31 = "IRPBILL31";
            public const string IRPBILL33 = "IRPBILL33";
            public const string IRPBILL34 = "IRPBILL34";
            public const string IRPBILL35 = "IRPBILL35";
            public const string IRPBILL36 = "IRPBILL36";
            public const string IRPBILL38 = "IRPBILL38";
            public const string IRPBILL39 = "IRPBILL39";
            public const string IRPBILL40 = "IRPBILL40";
            public const string IRPBILL41 = "IRPBILL41";
            public const string IRPBILL44 = "IRPBILL44";
            public const string IRPBILL45 = "IRPBILL45";
            public const string IRPBILL46 = "IRPBILL46";
            public const string IRPBILL47 = "IRPBILL47";
            public const string IRPBILL48 = "IRPBILL48";
            public const string IRPBILL49 = "IRPBILL49";
            public const string IRPBILL50 = "IRPBILL50";
            public const string IRPBILL51 = "IRPBILL51";
            public const string IRPBILL54 = "IRPBILL54";
            public const string IRPBILL55 = "IRPBILL55";
            public const string IRPBILL56 = "IRPBILL56";
            public const string IRPBILL58 = "IRPBILL58";
            public const string IRPBILL61 = "IRPBILL61";
            public const string IRPBILL62 = "IRPBILL62";
            public const string IRPBILL63 = "IRPBILL63";
            public const string IRPBILL64 = "IRPBILL64";
            public const string IRPBILL65 = "IRPBILL65";
            public const string IRPBILL66 = "IRPBILL66";
            public const string IRPBILL68 = "IRPBILL68";
            public const string IRPBILL69 = "IRPBILL69";
            public const string IRPBILL70 = "IRPBILL70";
            public const string IRPBILL72 = "IRPBILL72";
            public const string IRPBILL74 = "IRPBILL74";
            public const string IRPBILL75 = "IRPBILL75";
            public const string IRPBILL76 = "IRPBILL76";
            public const string IRPBILL79 = "IRPBILL79";
            public const string IRPBILL81 = "IRPBILL81";
            public const string IRPBILL83 = "IRPBILL83";
            public const string IRPBILL84 = "IRPBILL84";
            public const string IRPBILL85 = "IRPBILL85";
            public const string IRPBILL86 = "IRPBILL86";
            public const string IRPBILL87 = "IRPBILL87";
            public const string IRPBILL88 = "IRPBILL88";
            public const string IRPBILL89 = "IRPBILL89";
            public const string IRPBILL90 = "IRPBILL90";
            public const string IRPBILL92 = "IRPBILL92";
            public const string IRPBILL93 = "IRPBILL93";
            public const string IRPBILL95 = "IRPBILL95";
            public const string IRPBILL96 = "IRPBILL96";
            public const string IRPCRED0 = "IRPCRED0";
            public const string IRPCRED1 = "IRPCRED1";
            public const string IRPCRED11 = "IRPCRED11";
            public const string IRPCRED12 = "IRPCRED12";
            public const string IRPCRED13 = "IRPCRED13";
            public const string IRPCRED14 = "IRPCRED14";
            public const string IRPCRED15 = "IRPCRED15";
            public const string IRPCRED16 = "IRPCRED16";
            public const string IRPCRED17 = "IRPCRED17";
            public const string IRPCRED19 = "IRPCRED19";
            public const string IRPCRED20 = "IRPCRED20";
            public const string IRPCRED21 = "IRPCRED21";
            public const string IRPCRED23 = "IRPCRED23";
            public const string IRPCRED27 = "IRPCRED27";
            public const string IRPCRED28 = "IRPCRED28";
            public const string IRPCRED34 = "IRPCRED34";
            public const string IRPCRED35 = "IRPCRED35";
            public const string IRPCRED36 = "IRPCRED36";
            public const string IRPCRED37 = "IRPCRED37";
            public const string IRPCRED38 = "IRPCRED38";
            public const string IRPCRED39 = "IRPCRED39";
            public const string IRPCRED40 = "IRPCRED40";
            public const string IRPCRED41 = "IRPCRED41";
            public const string IRPCRED42 = "IRPCRED42";
            public const string IRPCRED43 = "IRPCRED43";
            public const string IRPCRED7 = "IRPCRED7";
            public const string IRPCVOR01 = "IRPCVOR01";
            public const string IRPCVOR02 = "IRPCVOR02";
            public const string IRPDOCT01 = "IRPDOCT01";
            public const string IRPDOCT03 = "IRPDOCT03";
            public const string IRPDOCT04 = "IRPDOCT04";
            public const string IRPDOCT05 = "IRPDOCT05";
            public const string IRPDOCT06 = "IRPDOCT06";
            public const string IRPDOCT07 = "IRPDOCT07";
            public const string IRPDOCT08 = "IRPDOCT08";
            public const string IRPDOCT09 = "IRPDOCT09";
            public const string IRPDOCT10 = "IRPDOCT10";
            public const string IRPDOCT11 = "IRPDOCT11";
            public const string IRPDOCT12 = "IRPDOCT12";
            public const string IRPDOCT13 = "IRPDOCT13";
            public const string IRPDOCT14 = "IRPDOCT14";
            public const string IRPDOCT15 = "IRPDOCT15";
            public const string IRPDOCT16 = "IRPDOCT16";
            public const string IRPDOCT17 = "IRPDOCT17";
            public const string IRPDOCT18 = "IRPDOCT18";
            public const string IRPDOCT19 = "IRPDOCT19";
            public const string IRPDOCT20 = "IRPDOCT20";
            public const string IRPDOCT21 = "IRPDOCT21";
            public const string IRPDOCT22 = "IRPDOCT22";
            public const string IRPDOCT23 = "IRPDOCT23";
            public const string IRPDOCT24 = "IRPDOCT24";
            public const string IRPDOCT27 = "IRPDOCT27";
            public const string IRPDOCT28 = "IRPDOCT28";
            public const string IRPERRCORR00 = "IRPERRCORR00";
            public const string IRPERRCORR01 = "IRPERRCORR01";
            public const string IRPERRCORR02 = "IRPERRCORR02";
            public const string IRPERRCORR04 = "IRPERRCORR04";
            public const string IRPERRCORR05 = "IRPERRCORR05";
            public const string IRPERRCORR12 = "IRPERRCORR12";
            public const string IRPERRCORR33 = "IRPERRCORR33";
            public const string IRPERRCORR34 = "IRPERRCORR34";
            public const string IRPERRCORR35 = "IRPERRCORR35";
            public const string IRPERRCORR36 = "IRPERRCORR36";
            public const string IRPERRCORR37 = "IRPERRCORR37";
            public const string IRPERRCORR38 = "IRPERRCORR38";
            public const string IRPERRCORR39 = "IRPERRCORR39";
            public const string IRPERRCORR40 = "IRPERRCORR40";
            public const string IRPERRCORR43 = "IRPERRCORR43";
            public const string IRPERRCORR44 = "IRPERRCORR44";
            public const string IRPERRCORR45 = "IRPERRCORR45";
            public const string IRPERRCORR46 = "IRPERRCORR46";
            public const string IRPERRCORR47 = "IRPERRCORR47";
            public const string IRPERRCORR48 = "IRPERRCORR48";
            public const string IRPERRCORR50 = "IRPERRCORR50";
            public const string IRPERRCORR52 = "IRPERRCORR52";
            public const string IRPERRCORR54 = "IRPERRCORR54";
            public const string IRPERRCORR55 = "IRPERRCORR55";
            public const string IRPERRCORR57 = "IRPERRCORR57";
            public const string IRPERRCORR60 = "IRPERRCORR60";
            public const string IRPERRCORR61 = "IRPERRCORR61";
            public const string IRPERRCORR62 = "IRPERRCORR62";
            public const string IRPERRCORR65 = "IRPERRCORR65";
            public const string IRPERRCORR67 = "IRPERRCORR67";
            public const string IRPERRCORR68 = "IRPERRCORR68";
            public const string IRPERRCORR70 = "IRPERRCORR70";
            public const string IRPERRCORR71 = "IRPERRCORR71";
            public const string IRPERRCORR72 = "IRPERRCORR72";
            public const string IRPERRCORR73 = "IRPERRCORR73";
            public const string IRPERRCORR74 = "IRPERRCORR74";
            public const string IRPERRCORR75 = "IRPERRCORR75";
            public const string IRPERRCORR76 = "IRPERRCORR76";
            public const string IRPERRCORR77 = "IRPERRCORR77";
            public const string IRPERRCORR78 = "IRPERRCORR78";
            public const string IRPERRCORR79 = "IRPERRCORR79";
            public const string IRPERRCORR80 = "IRPERRCORR80";
            public const string IRPERRCORR81 = "IRPERRCORR81";
            public const string IRPERRCORR82 = "IRPERRCORR82";
            public const string IRPERRCORR87 = "IRPERRCORR87";
            public const string IRPERRCORR92 = "IRPERRCORR92";
            public const string IRPERRCORR94 = "IRPERRCORR94";
            public const string IRPERRCORR96 = "IRPERRCORR96";
            public const string IRPFLT02 = "IRPFLT02";
            public const string IRPFLT06 = "IRPFLT06";
            public const string IRPFLT07 = "IRPFLT07";
            public const string IRPFLT08 = "IRPFLT08";
            public const string IRPFLT09 = "IRPFLT09";
            /// <summary>
            /// The keys run in ordinal order, so IRPFLT100 comes before IRPFLT16 (the character 0
            /// sorts before 6). A new key keeps its place by comparing character by character.
            /// </summary>
            public const string IRPFLT100 = "IRPFLT100";
            public const string IRPFLT107 = "IRPFLT107";
            public const string IRPFLT108 = "IRPFLT108";
            public const string IRPFLT109 = "IRPFLT109";
            public const string IRPFLT110 = "IRPFLT110";
            public const string IRPFLT111 = "IRPFLT111";
            public const string IRPFLT112 = "IRPFLT112";
            public const string IRPFLT113 = "IRPFLT113";
            public const string IRPFLT114 = "IRPFLT114";
            public const string IRPFLT115 = "IRPFLT115";
            public const string IRPFLT116 = "IRPFLT116";
            public const string IRPFLT117 = "IRPFLT117";
            public const string IRPFLT119 = "IRPFLT119";
            public const string IRPFLT121 = "IRPFLT121";
            public const string IRPFLT122 = "IRPFLT122";
            public const string IRPFLT125 = "IRPFLT125";
            public const string IRPFLT129 = "IRPFLT129";
            public const string IRPFLT135 = "IRPFLT135";
            public const string IRPFLT136 = "IRPFLT136";
            public const string IRPFLT138 = "IRPFLT138";
            public const string IRPFLT139 = "IRPFLT139";
            public const string IRPFLT143 = "IRPFLT143";
            public const string IRPFLT144 = "IRPFLT144";
            public const string IRPFLT145 = "IRPFLT145";
            public const string IRPFLT146 = "IRPFLT146";
            public const string IRPFLT150 = "IRPFLT150";
            public const string IRPFLT158 = "IRPFLT158";
            public const string IRPFLT159 = "IRPFLT159";
            public const string IRPFLT16 = "IRPFLT16";
            public const string IRPFLT164 = "IRPFLT164";
            public const string IRPFLT165 = "IRPFLT165";
            public const string IRPFLT167 = "IRPFLT167";
            public const string IRPFLT171 = "IRPFLT171";
            public const string IRPFLT18 = "IRPFLT18";
            public const string IRPFLT19 = "IRPFLT19";
            public const string IRPFLT22 = "IRPFLT22";
            public const string IRPFLT23 = "IRPFLT23";
            public const string IRPFLT25 = "IRPFLT25";
            public const string IRPFLT32 = "IRPFLT32";
            public const string IRPFLT39 = "IRPFLT39";
            public const string IRPFLT41 = "IRPFLT41";
            public const string IRPFLT43 = "IRPFLT43";
            public const string IRPFLT53 = "IRPFLT53";
            public const string IRPFLT56 = "IRPFLT56";
            public const string IRPFLT62 = "IRPFLT62";
            public const string IRPFLT63 = "IRPFLT63";
            public const string IRPFLT64 = "IRPFLT64";
            public const string IRPFLT66 = "IRPFLT66";
            public const string IRPFLT69 = "IRPFLT69";
            public const string IRPFLT70 = "IRPFLT70";
            public const string IRPFLT71 = "IRPFLT71";
            public const string IRPFLT73 = "IRPFLT73";
            public const string IRPFLT78 = "IRPFLT78";
            public const string IRPFLT80 = "IRPFLT80";
            public const string IRPFLT81 = "IRPFLT81";
            public const string IRPFLT82 = "IRPFLT82";
            public const string IRPFLT84 = "IRPFLT84";
            public const string IRPFLT85 = "IRPFLT85";
            public const string IRPFLT89 = "IRPFLT89";
            public const string IRPFLT90 = "IRPFLT90";
            public const string IRPFLT91 = "IRPFLT91";
            public const string IRPFLT93 = "IRPFLT93";
            public const string IRPFLT94 = "IRPFLT94";
            public const string IRPGEN001 = "IRPGEN001";
            public const string IRPGEN002 = "IRPGEN002";
            public const string IRPGEN003 = "IRPGEN003";
            public const string IRPGEN231 = "IRPGEN231";
            public const string IRPGEN232 = "IRPGEN232";
            public const string IRPGEN244 = "IRPGEN244";
            public const string IRPGEN258 = "IRPGEN258";
            public const string IRPGEN262 = "IRPGEN262";
            public const string IRPGEN284 = "IRPGEN284";
            public const string IRPGEN297 = "IRPGEN297";
            public const string IRPGEN304 = "IRPGEN304";
            public const string IRPGEN315 = "IRPGEN315";
            public const string IRPGEN316 = "IRPGEN316";
            public const string IRPGEN317 = "IRPGEN317";
            public const string IRPGEN324 = "IRPGEN324";
            public const string IRPGEN326 = "IRPGEN326";
            public const string IRPGEN331 = "IRPGEN331";
            public const string IRPGEN334 = "IRPGEN334";
            public const string IRPGEN340 = "IRPGEN340";
            public const string IRPGEN342 = "IRPGEN342";
            public const string IRPGEN80 = "IRPGEN80";
            public const string IRPMBL001 = "IRPMBL001";
            public const string IRPMBL008 = "IRPMBL008";
            public const string IRPMBL009 = "IRPMBL009";
            public const string IRPMBL010 = "IRPMBL010";
            public const string IRPMBL011 = "IRPMBL011";
            public const string IRPMBL012 = "IRPMBL012";
            public const string IRPMBL013 = "IRPMBL013";
            public const string IRPMBL015 = "IRPMBL015";
            public const string IRPMBL016 = "IRPMBL016";
            public const string IRPMBL019 = "IRPMBL019";
            public const string IRPMBL020 = "IRPMBL020";
            public const string IRPMBL021 = "IRPMBL021";
            public const string IRPMLG00 = "IRPMLG00";
            public const string IRPMLG01 = "IRPMLG01";
            public const string IRPMLG02 = "IRPMLG02";
            public const string IRPMLG03 = "IRPMLG03";
            public const string IRPMLG04 = "IRPMLG04";
            public const string IRPMLG05 = "IRPMLG05";
            public const string IRPMLG07 = "IRPMLG07";
            public const string IRPMLG09 = "IRPMLG09";
            public const string IRPMLG10 = "IRPMLG10";
            public const string IRPMLG11 = "IRPMLG11";
            public const string IRPMLG12 = "IRPMLG12";
            public const string IRPMLG14 = "IRPMLG14";
            public const string IRPMLG15 = "IRPMLG15";
            public const string IRPMLG16 = "IRPMLG16";
            public const string IRPMLG18 = "IRPMLG18";
            public const string IRPMLG20 = "IRPMLG20";
            public const string IRPMLG24 = "IRPMLG24";
            public const string IRPMLG25 = "IRPMLG25";
            public const string IRPMLG27 = "IRPMLG27";
            public const string IRPMLG29 = "IRPMLG29";
            public const string IRPMLG30 = "IRPMLG30";
            public const string IRPMLG31 = "IRPMLG31";
            public const string IRPMLG32 = "IRPMLG32";
            public const string IRPMLG34 = "IRPMLG34";
            public const string IRPMLG35 = "IRPMLG35";
            public const string IRPMLG37 = "IRPMLG37";
            public const string IRPMLG38 = "IRPMLG38";
            public const string IRPMLG39 = "IRPMLG39";
            public const string IRPMLG40 = "IRPMLG40";
            public const string IRPMLG41 = "IRPMLG41";
            public const string IRPMLG42 = "IRPMLG42";
            public const string IRPMLG43 = "IRPMLG43";
            public const string IRPMLG44 = "IRPMLG44";
            public const string IRPMLG47 = "IRPMLG47";
            public const string IRPMLG49 = "IRPMLG49";
            public const string IRPMLG53 = "IRPMLG53";
            public const string IRPMLG55 = "IRPMLG55";
            public const string IRPMLG56 = "IRPMLG56";
            public const string IRPMLG57 = "IRPMLG57";
            public const string IRPMLG58 = "IRPMLG58";
            public const string IRPMLG61 = "IRPMLG61";
            public const string IRPMLG62 = "IRPMLG62";
            public const string IRPMLG63 = "IRPMLG63";
            public const string IRPMLG64 = "IRPMLG64";
            public const string IRPMLG65 = "IRPMLG65";
            public const string IRPMLG66 = "IRPMLG66";
            public const string IRPMLG68 = "IRPMLG68";
            public const string IRPMLG69 = "IRPMLG69";
            public const string IRPMLG70 = "IRPMLG70";
            public const string IRPMLG71 = "IRPMLG71";
            public const string IRPMLG73 = "IRPMLG73";
            public const string IRPMLG74 = "IRPMLG74";
            public const string IRPMLG75 = "IRPMLG75";
            public const string IRPMLG77 = "IRPMLG77";
            public const string IRPMLG78 = "IRPMLG78";
            public const string IRPMLG79 = "IRPMLG79";
            public const string IRPMLG80 = "IRPMLG80";
            public const string IRPPAY00 = "IRPPAY00";
            public const string IRPPAY01 = "IRPPAY01";
            public const string IRPPAY07 = "IRPPAY07";
            public const string IRPPAY08 = "IRPPAY08";
            public const string IRPPAY09 = "IRPPAY09";
            public const string IRPPAY10 = "IRPPAY10";
            public const string IRPPAY12 = "IRPPAY12";
            public const string IRPPAY20 = "IRPPAY20";
            public const string IRPPAY23 = "IRPPAY23";
            public const string IRPPAY25 = "IRPPAY25";
            public const string IRPPAY39 = "IRPPAY39";
            public const string IRPPAY40 = "IRPPAY40";
            public const string IRPPAY43 = "IRPPAY43";
            public const string IRPPAY44 = "IRPPAY44";
            public const string IRPPAY46 = "IRPPAY46";
            public const string IRPPAY47 = "IRPPAY47";
            public const string IRPPAY50 = "IRPPAY50";
            public const string IRPPAY53 = "IRPPAY53";
            public const string IRPPAY54 = "IRPPAY54";
            public const string IRPPAY55 = "IRPPAY55";
            public const string IRPPAY56 = "IRPPAY56";
            public const string IRPPAY57 = "IRPPAY57";
            public const string IRPPAY58 = "IRPPAY58";
            public const string IRPPAY59 = "IRPPAY59";
            public const string IRPPAY60 = "IRPPAY60";
            public const string IRPPAY61 = "IRPPAY61";
            public const string IRPPAY62 = "IRPPAY62";
            public const string IRPPAY64 = "IRPPAY64";
            public const string IRPPAY67 = "IRPPAY67";
            public const string IRPPAY68 = "IRPPAY68";
            public const string IRPPAY69 = "IRPPAY69";
            public const string IRPPAY70 = "IRPPAY70";
            public const string IRPPAY71 = "IRPPAY71";
            public const string IRPPAY73 = "IRPPAY73";
            public const string IRPPAY74 = "IRPPAY74";
            public const string IRPPAY75 = "IRPPAY75";
            public const string IRPPAY76 = "IRPPAY76";
            public const string IRPPAY77 = "IRPPAY77";
            public const string IRPPAY79 = "IRPPAY79";
            public const string IRPPAY80 = "IRPPAY80";
            public const string IRPPAY81 = "IRPPAY81";
            public const string IRPPAY82 = "IRPPAY82";
            public const string IRPPAY83 = "IRPPAY83";
            public const string IRPREP19 = "IRPREP19";
            public const string IRPREP28 = "IRPREP28";
            public const string IRPREP38 = "IRPREP38";
            public const string IRPREP39 = "IRPREP39";
            public const string IRPREP40 = "IRPREP40";
            public const string IRPREP42 = "IRPREP42";
            public const string IRPREP43 = "IRPREP43";
            public const string IRPREP44 = "IRPREP44";
            public const string IRPREP46 = "IRPREP46";
            public const string IRPREP47 = "IRPREP47";
            public const string IRPREP54 = "IRPREP54";
            public const string IRPSUPP05 = "IRPSUPP05";
            public const string IRPSUPP06 = "IRPSUPP06";
            public const string IRPSUPP07 = "IRPSUPP07";
            public const string IRPSUPP08 = "IRPSUPP08";
            public const string IRPSUPP09 = "IRPSUPP09";
            public const string IRPSUPP10 = "IRPSUPP10";
            public const string IRPSUPP11 = "IRPSUPP11";
            public const string IRPSUPP13 = "IRPSUPP13";
            public const string IRPSUPP14 = "IRPSUPP14";
            public const string IRPSUPP15 = "IRPSUPP15";
            public const string IRPSUPP17 = "IRPSUPP17";
            public const string IRPSUPP18 = "IRPSUPP18";
            public const string IRPSUPP19 = "IRPSUPP19";
            public const string IRPSUPP20 = "IRPSUPP20";
            public const string IRPSUPP21 = "IRPSUPP21";
            public const string IRPSUPP22 = "IRPSUPP22";
            public const string IRPSUPP23 = "IRPSUPP23";
            public const string IRPSUPP25 = "IRPSUPP25";
            public const string IRPSUPP27 = "IRPSUPP27";
            public const string IRPSUPP28 = "IRPSUPP28";
            public const string IRPSUPP30 = "IRPSUPP30";
            public const string IRPSUPP33 = "IRPSUPP33";
            public const string IRPSUPP35 = "IRPSUPP35";
            public const string IRPSUPP37 = "IRPSUPP37";
            public const string IRPSUPP38 = "IRPSUPP38";
            public const string IRPSUPP39 = "IRPSUPP39";
            public const string IRPSUPP43 = "IRPSUPP43";
            public const string IRPSUPP44 = "IRPSUPP44";
            public const string IRPSUPP45 = "IRPSUPP45";
            public const string IRPSUPP47 = "IRPSUPP47";
            public const string IRPSUPP50 = "IRPSUPP50";
            public const string IRPSUPP51 = "IRPSUPP51";
            public const string IRPSUPP53 = "IRPSUPP53";
            public const string IRPSUPP55 = "IRPSUPP55";
            public const string IRPSUPP57 = "IRPSUPP57";
            public const string IRPSUPP58 = "IRPSUPP58";
            public const string IRPSUPP59 = "IRPSUPP59";
            public const string IRPSUPP60 = "IRPSUPP60";
            public const string IRPSUPP61 = "IRPSUPP61";
            public const string IRPSUPP62 = "IRPSUPP62";
            public const string IRPSUPP63 = "IRPSUPP63";
            public const string IRPSUPP64 = "IRPSUPP64";
            public const string IRPSUPP65 = "IRPSUPP65";
            public const string IRPSUPP66 = "IRPSUPP66";
            public const string IRPSUPP67 = "IRPSUPP67";
            public const string IRPSUPP68 = "IRPSUPP68";
            public const string IRPSUPP69 = "IRPSUPP69";
            public const string IRPSUPP71 = "IRPSUPP71";
            public const string IRPSUPP72 = "IRPSUPP72";
            public const string IRPSUPP73 = "IRPSUPP73";
            public const string IRPSUPP75 = "IRPSUPP75";
            public const string IRPSUPP76 = "IRPSUPP76";
            public const string IRPSUPP77 = "IRPSUPP77";
            public const string IRPSUPP78 = "IRPSUPP78";
            public const string IRPSUPP79 = "IRPSUPP79";
            public const string IRPVEH000 = "IRPVEH000";
            public const string IRPVEH001 = "IRPVEH001";
            public const string IRPVEH002 = "IRPVEH002";
            public const string IRPVEH003 = "IRPVEH003";
            public const string IRPVEH004 = "IRPVEH004";
            public const string IRPVEH005 = "IRPVEH005";
            public const string IRPVEH006 = "IRPVEH006";
            public const string IRPVEH007 = "IRPVEH007";
            public const string IRPVEH008 = "IRPVEH008";
            public const string IRPVEH009 = "IRPVEH009";
            public const string IRPVEH012 = "IRPVEH012";
            public const string IRPVEH013 = "IRPVEH013";
            public const string IRPVEH014 = "IRPVEH014";
            public const string IRPVEH015 = "IRPVEH015";
            public const string IRPVEH016 = "IRPVEH016";
            public const string IRPVEH017 = "IRPVEH017";
            public const string IRPVEH019 = "IRPVEH019";
            public const string IRPVEH033 = "IRPVEH033";
            public const string IRPVEH041 = "IRPVEH041";
            public const string IRPVEH043 = "IRPVEH043";
            public const string IRPVEH046 = "IRPVEH046";
            public const string IRPVEH048 = "IRPVEH048";
            public const string IRPVEH049 = "IRPVEH049";
            public const string IRPVEH050 = "IRPVEH050";
            public const string IRPVEH051 = "IRPVEH051";
            public const string IRPVEH052 = "IRPVEH052";
            public const string IRPVEH053 = "IRPVEH053";
            public const string IRPVEH055 = "IRPVEH055";
            public const string IRPVEH057 = "IRPVEH057";
            public const string IRPVEH058 = "IRPVEH058";
            public const string IRPVEH059 = "IRPVEH059";
            public const string IRPVEH060 = "IRPVEH060";
            public const string IRPVEH061 = "IRPVEH061";
            public const string IRPVEH062 = "IRPVEH062";
            public const string IRPVEH063 = "IRPVEH063";
            public const string IRPVEH065 = "IRPVEH065";
            public const string IRPVEH067 = "IRPVEH067";
            public const string IRPVEH069 = "IRPVEH069";
            public const string IRPVEH070 = "IRPVEH070";
            public const string IRPVEH072 = "IRPVEH072";
            public const string IRPVEH073 = "IRPVEH073";
            public const string IRPVEH084 = "IRPVEH084";
            public const string IRPVEH085 = "IRPVEH085";
            public const string IRPVEH087 = "IRPVEH087";
            public const string IRPVEH088 = "IRPVEH088";
            public const string IRPVEH089 = "IRPVEH089";
            public const string IRPVEH090 = "IRPVEH090";
            public const string IRPVEH091 = "IRPVEH091";
            public const string IRPVEH092 = "IRPVEH092";
            public const string IRPVEH093 = "IRPVEH093";
            public const string IRPVEH100 = "IRPVEH100";
            public const string IRPVEH101 = "IRPVEH101";
            public const string IRPVEH108 = "IRPVEH108";
            public const string IRPVEH110 = "IRPVEH110";
            public const string IRPVEH111 = "IRPVEH111";
            public const string IRPVEH117 = "IRPVEH117";
            public const string IRPVEH118 = "IRPVEH118";
            public const string IRPVEH133 = "IRPVEH133";
            public const string IRPVEH135 = "IRPVEH135";
            public const string IRPVEH139 = "IRPVEH139";
            public const string IRPVEH140 = "IRPVEH140";
            public const string IRPVEH141 = "IRPVEH141";
            public const string IRPVEH142 = "IRPVEH142";
            public const string IRPVEH145 = "IRPVEH145";
            public const string IRPVEH146 = "IRPVEH146";
            public const string IRPVEH147 = "IRPVEH147";
            public const string IRPVEH148 = "IRPVEH148";
            public const string IRPVEH149 = "IRPVEH149";
            public const string IRPVEH150 = "IRPVEH150";
            public const string IRPVEH151 = "IRPVEH151";
            public const string IRPVEH152 = "IRPVEH152";
            public const string IRPVEH154 = "IRPVEH154";
            public const string IRPVEH155 = "IRPVEH155";
            public const string IRPVEH156 = "IRPVEH156";
            public const string IRPVEH158 = "IRPVEH158";
            public const string IRPVEH159 = "IRPVEH159";
            public const string IRPVEH160 = "IRPVEH160";
            public const string IRPVEH166 = "IRPVEH166";
            public const string IRPVEH170 = "IRPVEH170";
            public const string IRPVEH171 = "IRPVEH171";
            public const string IRPVEH172 = "IRPVEH172";
            public const string IRPVEH173 = "IRPVEH173";
            public const string IRPVEH176 = "IRPVEH176";
            public const string IRPVEH177 = "IRPVEH177";
            public const string IRPVEH180 = "IRPVEH180";
            public const string IRPVEH181 = "IRPVEH181";
            public const string IRPVEH182 = "IRPVEH182";
            public const string IRPVEH187 = "IRPVEH187";
            public const string IRPVEH188 = "IRPVEH188";
            public const string IRPVEH193 = "IRPVEH193";
            public const string IRPVEH195 = "IRPVEH195";
            public const string IRPVEH197 = "IRPVEH197";
            public const string IRPVEH199 = "IRPVEH199";
            public const string IRPVEH200 = "IRPVEH200";
            public const string IRPVEH201 = "IRPVEH201";
            public const string IRPVEH202 = "IRPVEH202";
            public const string IRPVEH204 = "IRPVEH204";
            public const string IRPVEH205 = "IRPVEH205";
            public const string IRPVEH206 = "IRPVEH206";
            public const string IRPVEH207 = "IRPVEH207";
            public const string IRPVEH208 = "IRPVEH208";
            public const string IRPVEH212 = "IRPVEH212";
            public const string IRPVEH213 = "IRPVEH213";
            public const string IRPVEH217 = "IRPVEH217";
            public const string IRPVEH218 = "IRPVEH218";
            public const string IRPVEH219 = "IRPVEH219";
            public const string IRPVEH220 = "IRPVEH220";
            public const string IRPVEH221 = "IRPVEH221";
            public const string IRPVEH223 = "IRPVEH223";
            public const string IRPVEH224 = "IRPVEH224";
            public const string IRPVEH225 = "IRPVEH225";
            public const string IRPVEH226 = "IRPVEH226";
            public const string IRPVEH227 = "IRPVEH227";
            public const string IRPVEH229 = "IRPVEH229";
            public const string IRPVEH230 = "IRPVEH230";
            public const string IRPVEH231 = "IRPVEH231";
            public const string IRPVEH232 = "IRPVEH232";
            public const string IRPVEH233 = "IRPVEH233";
            public const string IRPVEH234 = "IRPVEH234";
            public const string IRPVEH235 = "IRPVEH235";
            public const string IRPVEH236 = "IRPVEH236";
            public const string IRPVEH237 = "IRPVEH237";
            public const string IRPVEH238 = "IRPVEH238";
            public const string IRPVEH239 = "IRPVEH239";
            public const string IRPVEH241 = "IRPVEH241";
            public const string IRPVEH242 = "IRPVEH242";
            public const string IRPVEH244 = "IRPVEH244";
            public const string IRPVEH245 = "IRPVEH245";
            public const string IRPVEH246 = "IRPVEH246";
            public const string IRPVEH247 = "IRPVEH247";
            public const string IRPVEH248 = "IRPVEH248";
            public const string IRPVEH249 = "IRPVEH249";
            public const string IRPVEH250 = "IRPVEH250";
            public const string IRPVEH251 = "IRPVEH251";
            public const string IRPVEH252 = "IRPVEH252";
            public const string IRPVEH253 = "IRPVEH253";
            public const string IRPVEH254 = "IRPVEH254";
            public const string IRPVEH265 = "IRPVEH265";
            public const string IRPVEH266 = "IRPVEH266";
            public const string IRPVEH268 = "IRPVEH268";
            public const string IRPVEH269 = "IRPVEH269";
            public const string IRPVEH270 = "IRPVEH270";
            public const string IRPVEH272 = "IRPVEH272";
            public const string IRPVEH273 = "IRPVEH273";
            public const string IRPVEH274 = "IRPVEH274";
            public const string IRPVEH275 = "IRPVEH275";
            public const string IRPVEH276 = "IRPVEH276";
            public const string IRPVEH277 = "IRPVEH277";
            public const string IRPVEH278 = "IRPVEH278";
            public const string IRPVEH279 = "IRPVEH279";
            public const string IRPVEH280 = "IRPVEH280";
            public const string IRPVEH281 = "IRPVEH281";
            public const string IRPVEH284 = "IRPVEH284";
            public const string IRPVEH285 = "IRPVEH285";
            public const string IRPVEH286 = "IRPVEH286";
            public const string IRPVEH287 = "IRPVEH287";
            public const string IRPVEH288 = "IRPVEH288";
            public const string IRPVEH289 = "IRPVEH289";
            public const string IRPVEH290 = "IRPVEH290";
            public const string IRPVEH292 = "IRPVEH292";
            public const string IRPVEH293 = "IRPVEH293";
            public const string IRPVEH294 = "IRPVEH294";
            public const string IRPVEH295 = "IRPVEH295";
            public const string IRPVEH300 = "IRPVEH300";
            public const string IRPVEH302 = "IRPVEH302";
            public const string IRPVEH310 = "IRPVEH310";
            public const string IRPVEH314 = "IRPVEH314";
            public const string IRPVEH323 = "IRPVEH323";
            public const string IRPVEH344 = "IRPVEH344";
            public const string IRPVEH345 = "IRPVEH345";
            public const string IRPVEH346 = "IRPVEH346";
            public const string IRPVEH350 = "IRPVEH350";
            public const string IRPVEH351 = "IRPVEH351";
            public const string IRPVEH352 = "IRPVEH352";
            public const string IRPVEH353 = "IRPVEH353";
            public const string IRPVEH355 = "IRPVEH355";
            public const string IRPVEH356 = "IRPVEH356";
            public const string IRPVEH357 = "IRPVEH357";
            public const string IRPVEH358 = "IRPVEH358";
            public const string IRPVEH362 = "IRPVEH362";
            public const string IRPVEH364 = "IRPVEH364";
            public const string IRPVEH367 = "IRPVEH367";
            public const string IRPVEH368 = "IRPVEH368";
            public const string IRPVEH370 = "IRPVEH370";
            public const string IRPVEH371 = "IRPVEH371";
            public const string IRPVEH372 = "IRPVEH372";
            public const string IRPVEH377 = "IRPVEH377";
            public const string IRPVEH381 = "IRPVEH381";
            public const string IRPVEH382 = "IRPVEH382";
            public const string IRPVEH383 = "IRPVEH383";
            public const string IRPVEH384 = "IRPVEH384";
            public const string IRPVEH385 = "IRPVEH385";
            public const string IRPVEH391 = "IRPVEH391";
            public const string IRPVEH392 = "IRPVEH392";
            public const string IRPVEH393 = "IRPVEH393";
            public const string IRPVEH394 = "IRPVEH394";
            public const string IRPVEH395 = "IRPVEH395";
            public const string IRPVEH397 = "IRPVEH397";
            public const string IRPVEH398 = "IRPVEH398";
            public const string IRPVEH399 = "IRPVEH399";
            public const string IRPVEH401 = "IRPVEH401";
            public const string IRPVEH402 = "IRPVEH402";
            public const string IRPVEH405 = "IRPVEH405";
            public const string IRPVEH407 = "IRPVEH407";
            public const string IRPVEH408 = "IRPVEH408";
            public const string IRPVEH409 = "IRPVEH409";
            public const string IRPVEH410 = "IRPVEH410";
            public const string IRPVEH411 = "IRPVEH411";
            public const string IRPVEH413 = "IRPVEH413";
            public const string IRPVEH414 = "IRPVEH414";
            public const string IRPVEH415 = "IRPVEH415";
            public const string IRPVEH416 = "IRPVEH416";
            public const string IRPVEH417 = "IRPVEH417";
            public const string IRPVEH418 = "IRPVEH418";
            public const string IRPVEH419 = "IRPVEH419";
            public const string IRPVEH421 = "IRPVEH421";
            public const string IRPVEH422 = "IRPVEH422";
            public const string IRPVEH423 = "IRPVEH423";
            public const string IRPVEH424 = "IRPVEH424";
            public const string IRPVEH425 = "IRPVEH425";
            public const string IRPVEH428 = "IRPVEH428";
            public const string IRPVEH429 = "IRPVEH429";
            public const string IRPVEH431 = "IRPVEH431";
            public const string IRPVEH432 = "IRPVEH432";
            public const string IRPVEH434 = "IRPVEH434";
            public const string IRPVEH439 = "IRPVEH439";
            public const string IRPVEH440 = "IRPVEH440";
            public const string IRPVEH441 = "IRPVEH441";
            public const string IRPVEH442 = "IRPVEH442";
            public const string IRPVEH444 = "IRPVEH444";
            public const string IRPVEH445 = "IRPVEH445";
            public const string IRPVEH446 = "IRPVEH446";
            public const string IRPVEH448 = "IRPVEH448";
            public const string IRPVEH449 = "IRPVEH449";
            public const string IRPVEH450 = "IRPVEH450";
            public const string IRPVEH451 = "IRPVEH451";
            public const string IRPVEH452 = "IRPVEH452";
            public const string IRPVEH453 = "IRPVEH453";
            public const string IRPVEH454 = "IRPVEH454";
            public const string IRPVEH455 = "IRPVEH455";
            public const string IRPVEH458 = "IRPVEH458";
            public const string IRPVEH459 = "IRPVEH459";
            public const string IRPVEH461 = "IRPVEH461";
            public const string IRPVEH463 = "IRPVEH463";
            public const string IRPVEH464 = "IRPVEH464";
            public const string IRPVEH466 = "IRPVEH466";
            public const string IRPVEH467 = "IRPVEH467";
            public const string IRPVEH468 = "IRPVEH468";
            public const string IRPVEH470 = "IRPVEH470";
            public const string IRPVEH471 = "IRPVEH471";
            public const string IRPVEH472 = "IRPVEH472";
            public const string IRPVEH473 = "IRPVEH473";
            public const string IRPVEH474 = "IRPVEH474";
            public const string IRPVEH475 = "IRPVEH475";
            public const string IRPVEH476 = "IRPVEH476";
            public const string IRPVEH483 = "IRPVEH483";
            public const string IRPVEH485 = "IRPVEH485";
            public const string IRPVEH486 = "IRPVEH486";
            public const string IRPVEH487 = "IRPVEH487";
            public const string IRPVEH488 = "IRPVEH488";
            public const string IRPVEH489 = "IRPVEH489";
            public const string IRPVEH490 = "IRPVEH490";
            public const string IRPWEBP16 = "IRPWEBP16";
            public const string IRPWEBP32 = "IRPWEBP32";
            public const string IRPWEBP33 = "IRPWEBP33";
            public const string IRPWEBP34 = "IRPWEBP34";
            public const string IRPWEBP35 = "IRPWEBP35";
            public const string IRPWEBP36 = "IRPWEBP36";
            public const string IRPWEBP37 = "IRPWEBP37";
            public const string IRPWEBP38 = "IRPWEBP38";
            public const string IRPWEBP39 = "IRPWEBP39";
            public const string IRPWEBP40 = "IRPWEBP40";
            public const string IRPWEBP41 = "IRPWEBP41";
            public const string IRPWEBP42 = "IRPWEBP42";
            public const string IRPWEBP44 = "IRPWEBP44";
            public const string IRPWEBP46 = "IRPWEBP46";
            public const string IRPWEBP48 = "IRPWEBP48";
            public const string IRPWEBP49 = "IRPWEBP49";
            public const string IRPWEBP54 = "IRPWEBP54";
            public const string IRPWEBP55 = "IRPWEBP55";
            public const string IRPWEBP56 = "IRPWEBP56";
            public const string IRPWEBP57 = "IRPWEBP57";
            public const string IRPWEBP58 = "IRPWEBP58";
            public const string IRPWEBP60 = "IRPWEBP60";
            public const string IRPWEBP61 = "IRPWEBP61";
            public const string IRPWEBP63 = "IRPWEBP63";
            public const string IRPWEBP64 = "IRPWEBP64";
            public const string IRPWEBP65 = "IRPWEBP65";
            public const string IRPWEBP66 = "IRPWEBP66";
            public const string IRPWEBP67 = "IRPWEBP67";
            public const string IRPWEBP68 = "IRPWEBP68";
            public const string IRPWEBP69 = "IRPWEBP69";
            public const string IRPWEBP70 = "IRPWEBP70";
            public const string IRPWEBP71 = "IRPWEBP71";
            public const string IRPWEBP72 = "IRPWEBP72";
            public const string IRPWEBP73 = "IRPWEBP73";
            public const string IRPWEBP74 = "IRPWEBP74";
            public const string IRPWGTGRP01 = "IRPWGTGRP01";
            public const string IRPWGTGRP02 = "IRPWGTGRP02";
            public const string IRPWGTGRP03 = "IRPWGTGRP03";
            public const string IRPWGTGRP04 = "IRPWGTGRP04";
            public const string IRPWGTGRP07 = "IRPWGTGRP07";
            public const string IRPWGTGRP08 = "IRPWGTGRP08";
            public const string IRPWGTGRP09 = "IRPWGTGRP09";
            public const string IRPWGTGRP10 = "IRPWGTGRP10";
            public const string IRPWGTGRP14 = "IRPWGTGRP14";
            public const string IRPWGTGRP16 = "IRPWGTGRP16";
            public const string IRPWGTGRP17 = "IRPWGTGRP17";
            public const string IRPWGTGRP18 = "IRPWGTGRP18";
            public const string IRPWGTGRP19 = "IRPWGTGRP19";
            public const string IRPWGTGRP23 = "IRPWGTGRP23";
            public const string IRPWGTGRP24 = "IRPWGTGRP24";
            public const string IRPWGTGRP25 = "IRPWGTGRP25";
            public const string IRPWGTGRP26 = "IRPWGTGRP26";
            public const string IRPWGTGRP27 = "IRPWGTGRP27";
            public const string IRPWGTGRP28 = "IRPWGTGRP28";
            public const string IRPWGTGRP29 = "IRPWGTGRP29";
            public const string IRPWGTGRP30 = "IRPWGTGRP30";
            public const string IRPWGTGRP31 = "IRPWGTGRP31";
            public const string IRPWGTGRP32 = "IRPWGTGRP32";
            public const string IRPWGTGRP33 = "IRPWGTGRP33";
            public const string IRPWGTGRP34 = "IRPWGTGRP34";
            public const string IRPWGTGRP35 = "IRPWGTGRP35";
            public const string IRPWGTGRP36 = "IRPWGTGRP36";
            public const string IRPWGTGRP37 = "IRPWGTGRP37";
            public const string IRPWGTGRP39 = "IRPWGTGRP39";
            public const string LOGINMSG09 = "LOGINMSG09";
            public const string MCEGEN01 = "MCEGEN01";
            public const string MCEGEN02 = "MCEGEN02";
            public const string MCEGEN03 = "MCEGEN03";
            public const string MCEGEN04 = "MCEGEN04";
            public const string MCEGEN05 = "MCEGEN05";
            public const string MCEGEN06 = "MCEGEN06";
            public const string MCEGEN08 = "MCEGEN08";
            public const string PERMITALT005 = "PERMITALT005";
            public const string PERMITALT006 = "PERMITALT006";
            public const string PERMITALT007 = "PERMITALT007";
            public const string PERMITALT008 = "PERMITALT008";
            public const string PERMITALT009 = "PERMITALT009";
            public const string PERMITALT010 = "PERMITALT010";
            public const string PERMITALT011 = "PERMITALT011";
            public const string PERMITALT012 = "PERMITALT012";
            public const string PERMITALT013 = "PERMITALT013";
            public const string PERMITALT014 = "PERMITALT014";
            public const string PERMITALT015 = "PERMITALT015";
            public const string PRISM52 = "PRISM52";
            public const string PRISM53 = "PRISM53";
            public const string PRISM54 = "PRISM54";
            public const string PRISM55 = "PRISM55";
            public const string PRISM56 = "PRISM56";
            public const string PRISM57 = "PRISM57";
            public const string PRISM58 = "PRISM58";
            public const string PRISM59 = "PRISM59";
            public const string PRISM60 = "PRISM60";
            public const string PRISM61 = "PRISM61";
            public const string PRISM62 = "PRISM62";
            public const string PRISM63 = "PRISM63";
            public const string PRISM64 = "PRISM64";
            public const string PRISM65 = "PRISM65";
            public const string PRISM66 = "PRISM66";
            public const string PRISM67 = "PRISM67";
            public const string PRISM68 = "PRISM68";
        }
        /// <summary>
        /// Decimal consts, like EscrowBalanceForFirstVehicle below. Their value is compiled into
        /// every caller, so callers must be rebuilt before a new amount takes effect.
        /// </summary>
        public const decimal EscrowBalanceForAdditionalVehicle = 0m;
        public const decimal EscrowBalanceForFirstVehicle = 0m;
        /// <summary>
        /// Starts empty. Entries added at run time are shared by all users of Constants.
        /// </summary>
        public static readonly Dictionary<string, string> EscrowDepositDic = new Dictionary<string, string>();
        /// <summary>
        /// Six-letter escrow descriptions. EscrowPayTypes holds six of them after a two-letter
        /// prefix: "UI" + ESCIRP gives "UIESCIRP", which is in that list. UI is joined with all six
        /// ESC codes and CI with every one but ESCCNG. PREIRP, BNDCNG and BNDLPG appear in no entry
        /// of it.
        /// </summary>
        public static class EscrowDescription
        {
            public const string BNDCNG = "BNDCNG";
            public const string BNDLPG = "BNDLPG";
            public const string ESCCNG = "ESCCNG";
            public const string ESCENT = "ESCENT";
            public const string ESCIFT = "ESCIFT";
            public const string ESCIRP = "ESCIRP";
            public const string ESCLPG = "ESCLPG";
            public const string ESCPMT = "ESCPMT";
            public const string PREIRP = "PREIRP";
        }
        /// <summary>
        /// The pre-paid, stored credit and escrow pay types an account's credit is held under (ESCROW TO REFUND's and the escrow
        /// reports' type lists): the codes the refund (IRP CIIPR/CIISC/UIIPR/UIISC, O/O CIOPR/CIOSC) and the payment page's
        /// escrow filter (UIESC.., CIESC..) name, and CNG's escrow of CD_PAY_TYPE.
        /// </summary>
        public static readonly List<string> EscrowPayTypes = new List<string> { "UIIPR", "CIIPR", "UIISC", "CIISC", "CIOPR", "CIOSC",
            "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCLPG", "UIESCCNG", "UIESCPMT", "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCLPG", "CIESCPMT" };
        /// <summary>
        /// Every code here is a key of ApplicationTypeFullName, which gives each one its full name.
        /// </summary>
        public static class EscrowPaymentType
        {
            public const string CNG = "CNG";
            public const string ENT = "ENT";
            /// <summary>
            /// An empty dictionary declared among the consts. It is reached as
            /// EscrowPaymentType.FullForms, apart from ApplicationTypeFullName, and holds nothing
            /// until entries are added.
            /// </summary>
            public static readonly Dictionary<string, string> FullForms = new Dictionary<string, string>();
            public const string IFTA = "IFTA";
            public const string IRP = "IRP";
            public const string LIC = "LIC";
            public const string LPG = "LPG";
            public const string OO = "OO";
        }
        /// <summary>
        /// Each of the eleven reason codes in this class is also a key of EscrowReasonCodesDesc.
        /// For example, EscrowReasonCodesDesc[IFTCRDRMV] gives "IFTA Credit Removed".
        /// </summary>
        public static class EscrowReasonCodes
        {
            public const string AUDIT = "AUDIT";
            public const string CARD_CANCEL = "CARD_CANCEL";
            public const string CARD_CANCEL_REVERSE = "CARD_CANCEL_REVERSE";
            public const string ESCROW = "ESCROW";
            /// <summary>
            /// The keys are literals, not the consts below, so renaming a const's value without its
            /// key here breaks its lookup. A duplicate key would fail the whole Constants type on
            /// first use.
            /// </summary>
            public static readonly Dictionary<string, string> EscrowReasonCodesDesc = new Dictionary<string, string>
            {
                { "AUDIT", "Audit" }, { "CARD_CANCEL", "Card Cancel" }, { "CARD_CANCEL_REVERSE", "Card Cancel Reverse" }, { "ESCROW", "Escrow" },
                { "IFTCRDRMV", "IFTA Credit Removed" }, { "NEGATIVE_PAYMENT", "Negative Payment" }, { "PAYMENT_CANCEL", "Payment Cancel" },
                { "PAYMENT_COLLECTION", "Payment Collection" }, { "PAYMENT_COLLECTION_CONSUME", "Payment Collection Consumed" },
                { "PAYMENT_DEPOSIT", "Payment Deposit" }, { "REFUND", "Refund" }
            };
            public const string IFTCRDRMV = "IFTCRDRMV";
            public const string NEGATIVE_PAYMENT = "NEGATIVE_PAYMENT";
            public const string PAYMENT_CANCEL = "PAYMENT_CANCEL";
            public const string PAYMENT_COLLECTION = "PAYMENT_COLLECTION";
            public const string PAYMENT_COLLECTION_CONSUME = "PAYMENT_COLLECTION_CONSUME";
            public const string PAYMENT_DEPOSIT = "PAYMENT_DEPOSIT";
            public const string REFUND = "REFUND";
        }
        /// <summary>
        /// Both EscrowWithApp and EscrowWithdescription wrap one empty dictionary each. Their
        /// entries, once added, are shared process-wide.
        /// </summary>
        public static class EscrowWithApp
        {
            public static readonly Dictionary<string, string> EscrowWithApplication = new Dictionary<string, string>();
        }
        public static class EscrowWithdescription
        {
            public static readonly Dictionary<string, string> EscrowWithdesc = new Dictionary<string, string>();
        }
        /// <summary>
        /// Event names equal to their text, kept in their exact spelling,
        /// WEB_PAYMNET_SERVICE_UPDATE included.
        /// </summary>
        public static class EventLog
        {
            public const string ACCOUNT_INQUIRY = "ACCOUNT_INQUIRY";
            public const string ACTIVE_DIRECTORY_USER_CREATE = "ACTIVE_DIRECTORY_USER_CREATE";
            public const string ATTACHED_PLATE = "ATTACHED_PLATE";
            public const string BKOUT_WITH_FIN_VRS = "BKOUT_WITH_FIN_VRS";
            public const string CANCEL_APPLICATION = "CANCEL_APPLICATION";
            public const string CANCEL_NEW_RENEW_FLEET = "CANCEL_NEW_RENEW_FLEET";
            public const string CUSTOMER_INQUIRY = "CUSTOMER_INQUIRY";
            public const string DISTANCE_INQUIRY = "DISTANCE_INQUIRY";
            public const string ERROR_CORRECTION_INQUIRY = "ERROR_CORRECTION_INQUIRY";
            public const string FEE_SCHEDULER_INQUIRY = "FEE_SCHEDULER_INQUIRY";
            public const string FLEET_INQUIRY = "FLEET_INQUIRY";
            public const string JURISDICTION_FEE_INQUIRY = "JURISDICTION_FEE_INQUIRY";
            public const string NOTIFICATION_CANCEL = "NOTIFICATION_CANCEL";
            public const string OVERRIDE_REASON = "OVERRIDE_REASON";
            public const string REMOVE_PLATE = "REMOVE_PLATE";
            public const string REPRINT_CAB_CARD = "REPRINT_CAB_CARD";
            public const string REPRINT_DELETE_VEHICLE_LETTER = "REPRINT_DELETE_VEHICLE_LETTER";
            public const string REPRINT_DEPOSIT_STATEMENT = "REPRINT_DEPOSIT_STATEMENT";
            public const string REPRINT_INVOICE = "REPRINT_INVOICE";
            public const string REPRINT_PAYMENT_RECEIPT = "REPRINT_PAYMENT_RECEIPT";
            public const string REPRINT_RENEWAL = "REPRINT_RENEWAL";
            public const string REPRINT_SHIPPING_DOCUMENT = "REPRINT_SHIPPING_DOCUMENT";
            public const string REPRINT_TVC = "REPRINT_TVC";
            public const string REPRINT_VEHICLE_PERMIT = "REPRINT_VEHICLE_PERMIT";
            public const string SUPPLEMENT_INQUIRY = "SUPPLEMENT_INQUIRY";
            public const string UPDATE_JUR_WEIGHT_GROUP = "UPDATE_JUR_WEIGHT_GROUP";
            public const string UPDATE_WEIGHT_GROUP = "UPDATE_WEIGHT_GROUP";
            public const string USDOT_VEHCLE_INQUIRY = "USDOT_VEHCLE_INQUIRY";
            public const string VEHICLE_CABCARD_FAIL_INQUIRY = "VEHICLE_CABCARD_FAIL_INQUIRY";
            public const string VEHICLE_INQUIRY = "VEHICLE_INQUIRY";
            public const string VEHICLE_TRANSACTION_INQUIRY = "VEHICLE_TRANSACTION_INQUIRY";
            public const string VEH_SEARCH_BY_PLATE = "VEH_SEARCH_BY_PLATE";
            public const string WEB_PAYMNET_SERVICE_UPDATE = "WEB_PAYMNET_SERVICE_UPDATE";
        }
        public const string FUNCTION_ID_VAR = "FUNCTION_ID_VAR";
        public const string FUNCTION_NAME_VAR = "FUNCTION_NAME_VAR";
        /// <summary>
        /// Fax subject names equal to their text. TA is two letters like the rest of the short
        /// codes.
        /// </summary>
        public static class FaxSubject
        {
            public const string CabCard = "CabCard";
            public const string DeleteVehicleLetter = "DeleteVehicleLetter";
            public const string InvoiceReport = "InvoiceReport";
            public const string TA = "TA";
        }
        public static readonly Dictionary<string, string> FeeCompIndValue = new Dictionary<string, string>();
        /// <summary>File name extensions, appended to a name or compared with Path.GetExtension ("X_1.xml").</summary>
        public static class FileFormats
        {
            public const string PDF = ".pdf";
            public const string RPT = ".rpt";
            public const string TXT = ".txt";
            /// <summary>
            /// UD has no dot and is upper-case, unlike the other formats. Path.GetExtension always
            /// returns a leading dot, so it never yields this value, and appending it gives "XUD",
            /// not "X.UD".
            /// </summary>
            public const string UD = "UD";
            public const string XML = ".xml";
            public const string ZIP = ".zip";
        }
        public static class FleetNameType
        {
            public const string DB = "DB";
            public const string LG = "LG";
        }
        public static class FleetStatusCodes
        {
            public const string ACTIVE = "A";
            public const string CLOSED = "C";
            public const string INACTIVE = "I";
            public const string REVOKED = "R";
            public const string SUSPENDED = "S";
        }
        public static readonly Dictionary<string, string> FleetStatusList = new Dictionary<string, string>();
        /// <summary>
        /// For_Hire, Private and For_Hire_rental are the keys of AuditTracking.FleetTypesDic, so
        /// FleetTypesDic[FleetTypes.Private] gives R.lblPrivate. ALL and Trailer are not keys
        /// there, and that lookup throws for them.
        /// </summary>
        public static class FleetTypes
        {
            public const string ALL = "ALL";
            public const string For_Hire = "FOR";
            public const string For_Hire_rental = "FHR";
            public const string Private = "PVT";
            public const string Trailer = "TRL";
        }
        /// <summary>
        /// A and D, the same letters as ACTIVE_CD and DELETE. VehicleStatus spells the same states
        /// as words.
        /// </summary>
        public static class FleetVehicleStatus
        {
            public const string ACTIVE = "A";
            public const string DELETED = "D";
        }
        public static class Function
        {
            public const string CREATE_USER = "CREATE_USER";
            public const string UPDATE_PROFILE = "UPDATE_PROFILE";
            public const string UPDATE_USER = "UPDATE_USER";
        }
        /// <summary>
        /// Words for the replace and renew functions. IRPFunctionType holds the three-letter codes
        /// (RCC, RST, RTG) that SupplementType knows.
        /// </summary>
        public static class FunctionTypes
        {
            public const string RENEWSTICKER = "RENEWSTICKER";
            public const string REPLACECABCARD = "REPLACECABCARD";
            public const string REPLACETAG = "REPLACETAG";
        }
        public static partial class GeneralFunctions
        {
            public const string EOU = "EOU";
        }
        /// <summary>
        /// Two switches that differ in name only in what they generate. Each holds one process-wide
        /// value.
        /// </summary>
        public static bool GenerateAuditInvoiceCoverLetter { get; set; }
        public static bool GenerateCabCardForEverySupplement { get; set; }
        /// <summary>
        /// Fifty-one entries: the fifty US states and DC, each with its FIPS state number as an
        /// int. The numbers are not zero-padded text: GetJurFipsCodeDic["AL"] is 1, and
        /// .ToString("D2") gives "01". Canadian codes such as "ON" and lower-case keys make the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, int> GetJurFipsCodeDic = new Dictionary<string, int> { { "AL", 1 }, { "AK", 2 }, { "AZ", 4 }, { "AR", 5 }, { "CA", 6 }, { "CO", 8 }, { "CT", 9 }, { "DE", 10 }, { "DC", 11 }, { "FL", 12 }, { "GA", 13 }, { "HI", 15 }, { "ID", 16 }, { "IL", 17 }, { "IN", 18 }, { "IA", 19 }, { "KS", 20 }, { "KY", 21 }, { "LA", 22 }, { "ME", 23 }, { "MD", 24 }, { "MA", 25 }, { "MI", 26 }, { "MN", 27 }, { "MS", 28 }, { "MO", 29 }, { "MT", 30 }, { "NE", 31 }, { "NV", 32 }, { "NH", 33 }, { "NJ", 34 }, { "NM", 35 }, { "NY", 36 }, { "NC", 37 }, { "ND", 38 }, { "OH", 39 }, { "OK", 40 }, { "OR", 41 }, { "PA", 42 }, { "RI", 44 }, { "SC", 45 }, { "SD", 46 }, { "TN", 47 }, { "TX", 48 }, { "UT", 49 }, { "VT", 50 }, { "VA", 51 }, { "WA", 53 }, { "WV", 54 }, { "WI", 55 }, { "WY", 56 } };
        public static class GlobalIRPAccountTypeValues
        {
            public const string IRPAccount = "IRPAccount";
        }
        /// <summary>
        /// BOTH and UPLOAD_DATA_FROM_GRATIS are the two operations this class names, each equal to
        /// its own text.
        /// </summary>
        public static class GratisBatchUpdateOperations
        {
            public const string BOTH = "BOTH";
            public const string UPLOAD_DATA_FROM_GRATIS = "UPLOAD_DATA_FROM_GRATIS";
        }
        public static class GratisNotifictionStatus
        {
            public const string Notify = "Notify";
        }
        public const string HeadQuartersLocation = "HeadQuartersLocation";
        public const string ID = "ID";
        public const string INACTIVE_CD = "I";
        public const string INSERT = "I";
        /// <summary>
        /// "P", equal to InvoiceStatus.PAID, so either constant tests a posted or paid invoice.
        /// </summary>
        public const string INVOICE_STATUS_POSTED = "P";
        public static partial class IRPBatchProcessCode
        {
            /// <summary>
            /// Batch codes equal to their names. Sales_Tax keeps its mixed case, so ordinal
            /// comparison needs that spelling.
            /// </summary>
            public const string CARRIER_STATUS_CHECK_REPORT = "CARRIER_STATUS_CHECK_REPORT";
            public const string CLOSE_NON_RENEWED_FLEETS = "CLOSE_NON_RENEWED_FLEETS";
            public const string DELINQUENCY = "DELINQUENCY";
            public const string ESTIMATED_DISTANCE = "ESTIMATED_DISTANCE";
            public const string FTP_DOWNLOAD = "FTP_DOWNLOAD";
            public const string INSERT_EST_MLG = "INSERT_EST_MLG";
            public const string MAINFRAME_UPDATE = "MAINFRAME_UPDATE";
            public const string REFUND_REGISTER = "REFUND_REGISTER";
            public const string REMITTAL_BATCH_PROCESS = "REMITTAL_BATCH_PROCESS";
            public const string RENEWAL_NOTICE_BATCH = "RENEWAL_NOTICE_BATCH";
            public const string RENEWAL_NOTICE_BATCH_INTRASTATE = "RENEWAL_NOTICE_BATCH_INTRASTATE";
            public const string RENEWAL_NOTICE_BATCH_IRP = "RENEWAL_NOTICE_BATCH_IRP";
            public const string RMS_BATCH_PROCESS = "RMS_BATCH_PROCESS";
            public const string SECOND_HALF_NOTICE = "SECOND_HALF_NOTICE";
            public const string STALE_DATED_SUPPLEMENTS = "STALE_DATED_SUPPLEMENTS";
            public const string SUSPENSION = "SUSPENSION";
            public const string Sales_Tax = "Sales_Tax";
            public const string TITLE_STATUS_CHECK_REPORT = "TITLE_STATUS_CHECK_REPORT";
            public const string TRANSMITTAL = "TRANSMITTAL";
            public const string VEHICLE_SAFETY_CHECK = "VEHICLE_SAFETY_CHECK";
        }
        /// <summary>
        /// Each code is a key of SupplementType: RCC gives "REPLACE CAB CARD", RST gives "REPLACE
        /// STICKER" and RTG gives "REPLACE PLATE".
        /// </summary>
        public static class IRPFunctionType
        {
            public const string RCC = "RCC";
            public const string RST = "RST";
            public const string RTG = "RTG";
        }
        public static class IRPTransectionFlow
        {
            // The module names the tab bar and ProgramPredictor send (getActionResult matches them upper-cased).
            public const string Account = "ACCOUNT";
            public const string Billing = "BILLING";
            public const string CredentialAssignment = "CREDENTIAL_ASSIGNMENT";
            public const string Delete_Vehicle = "DELETE_VEHICLE";
            public const string ERROR_BILLING = "ERROR_BILLING";
            public const string ERROR_MILEAGE = "ERROR_MILEAGE";
            public const string ERROR_PAYMENT = "ERROR_PAYMENT";
            public const string ERROR_VEHICLE = "ERROR_VEHICLE";
            public const string ERROR_VEHICLE_CMV = "ERROR_VEHICLE_CMV";
            public const string FEE_ADJUSTMENT = "FEE_ADJUSTMENT";
            /// <summary>
            /// The value differs from the member name: it is "FROM_FLEET_VEHICLE_SELECTION", equal
            /// to ModuleName.FROM_FLEET_VEHICLE_SELECTION.
            /// </summary>
            public const string FLEETL_VEHICLE_SELECTION = "FROM_FLEET_VEHICLE_SELECTION";
            public const string FLEET_VEHICLE = "FLEET_VEHICLE";
            public const string Fleet = "FLEET";
            /// <summary>
            /// Holds a space ("MAIN MENU"). It is already upper-case, so ToUpper leaves it
            /// unchanged.
            /// </summary>
            public const string MainMenu = "MAIN MENU";
            public const string Mileage = "MILEAGE";
            public const string Payment = "PAYMENT";
            public const string REPLACETAGVEHICLE = "REPLACETAGVEHICLE";
            public const string VEHICLE_RENEWAL = "VEHICLE_RENEWAL";
            public const string VIN_COR_VEH_SELECTION = "VIN_COR_VEH_SELECTION";
            public const string Vehicle = "VEHICLE";
            public const string Weight_Group_Details = "WEIGHT_GROUP_DETAILS";
            public const string Weight_Group_Selection = "WEIGHT_GROUP_SELECTION";
        }
        /// <summary>
        /// Holds its own name, in the same style as MODULE_CODE_IRP.
        /// </summary>
        public const string IRP_AUDIT_ENTRY = "IRP_AUDIT_ENTRY";
        public const string IRP_FUNCTION_AJU = "AJU";   // the function code the weight group selection compares IrpFunction with
        /// <summary>
        /// "RWC", equal to RenewalSuppTypes.RWC, SuppTypes.RWC, IrpSupplementTypes.RWC and
        /// ENTFunctions.RWC. It is also the SupplementType key "RENEWAL".
        /// </summary>
        public const string IRP_FUNCTION_RWC = "RWC";
        public static class IRP_JURIS
        {
            public const string ID = "ID";
            public const string MO = "MO";
        }
        public static bool IS_CUSTOMER_COUNTY_REQUIRED { get; set; }
        /// <summary>
        /// Names of the service type indicators for AVE and AXF, each held as its own text.
        /// </summary>
        public static class ImpoundMaintenance
        {
            public const string SrvcTypeIndAVE = "SrvcTypeIndAVE";
            public const string SrvcTypeIndAXF = "SrvcTypeIndAXF";
        }
        /// <summary>
        /// "I" again, like INACTIVE_CD and INSERT.
        /// </summary>
        public const string Inactive = "I";
        /// <summary>
        /// Y and N match the one-letter flags elsewhere in this class. AUTO ("A") and EXISTING
        /// ("E") are the extra states of an indicator.
        /// </summary>
        public static class IndicatorType
        {
            public const string AUTO = "A";
            public const string EXISTING = "E";
            public const string NO = "N";
            public const string YES = "Y";
        }
        /// <summary>
        /// An int const of zero. Like every const it is copied into callers at compile time.
        /// </summary>
        public const int InstallPlanPaymentNoticeDayRange = 0;
        /// <summary>
        /// The leading space lets it be appended straight after a word: getQuarterName["2"] +
        /// Installment gives "SECOND Installment". PaymentType.Installment is "Installment" without
        /// the space, so the two are not equal.
        /// </summary>
        public const string Installment = " Installment";
        /// <summary>The installment plan (of 1 to 4, paid lowest first) still invoiced while any installment is open: the last.</summary>
        public const int InstallmentplanNoforLockingbatchprocess = 4;
        /// <summary>
        /// Two nested switches, read as InterfacesAvailable.IsCIVLSVinDecoderAvailable and so on.
        /// Like the top-level switches, each holds one value for the whole process.
        /// </summary>
        public static class InterfacesAvailable
        {
            public static bool IsCIVLSVinDecoderAvailable { get; set; }
            public static bool IsVIDInspectionInterfaceAvailable { get; set; }
        }
        public static class InternetCashDrawerExecutionModes
        {
            // The codes of code table INETCD (Database/85_admin.sql): the batch reads each picked code as a number and
            // compares it with these, so they are numbers (as its service's summary numbers the steps, 1 to 6).
            public const string ALL = "6";
            public const string DEPOSIT = "3";
            public const string HOLD = "1";
            public const string INITIALIZE = "5";
            public const string MANAGE_BUSINESSDAY = "4";
            public const string RECONCILE = "2";
        }
        /// <summary>
        /// IST and BAK hold the texts "IN STOCK" and "BACK TO INVENTORY", and INSTOCK and
        /// BACK_TO_INVENTORY hold those codes. STO, DAM and VOI hold their own codes, and STOLEN,
        /// DAMAGED and VOID hold their own words. The name IST therefore gives a text, while the
        /// name STO gives a code.
        /// </summary>
        public static class InventoryStatus
        {
            public const string INSTOCK = "IST";
            public const string IST = "IN STOCK";
            public const string BACK_TO_INVENTORY = "BAK";
            public const string BAK = "BACK TO INVENTORY";
            public const string STO = "STO";
            public const string STOLEN = "STOLEN";
            public const string DAM = "DAM";
            public const string DAMAGED = "DAMAGED";
            public const string VOI = "VOI";
            public const string VOID = "VOID";
        }
        public static class InvoiceStatus
        {
            // The codes MCS_INVOICE.INVOICE_STATUS holds (the invoice SQL tests 'I' and 'P'; the fee screens write "I").
            public const string INVOICED = "I";
            public const string PAID = "P";
        }
        public static class Irp
        {
            public const string IrpMsgDesc = "IrpMsgDesc";
        }
        /// <summary>
        /// Holds "Y" like the other one-letter flags, here reached as IrpFlags.Y.
        /// </summary>
        public static class IrpFlags
        {
            public const string Y = "Y";
        }
        /// <summary>
        /// AUD, EOD and EOU, the same codes as ErrorCorrectionModule and the SupplementType keys.
        /// </summary>
        public static class IrpFunctionAction
        {
            public const string AUD = "AUD";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
        }
        /// <summary>
        /// Missouri holds the word, while BaseJurisCodes.MISSOURI_CODE holds "MO". A two-letter
        /// jurisdiction code never equals this value.
        /// </summary>
        public static class IrpJurisdictionCode
        {
            public const string Missouri = "Missouri";
        }
        public static class IrpRelatedAppConstants
        {
            public const string IrpRelatedAppConstants_IrpCommonStates = "IrpRelatedAppConstants_IrpCommonStates";
        }
        /// <summary>
        /// Most codes are keys of SupplementType, but AFT and AXT are not.
        /// SupplementType[IrpSupplementTypes.AXT] throws KeyNotFoundException, and TryGetValue
        /// returns false.
        /// </summary>
        public static class IrpSupplementTypes
        {
            public const string AAC = "AAC";
            public const string AFL = "AFL";
            public const string AFT = "AFT";
            public const string AVE = "AVE";
            public const string AXT = "AXT";
            public const string AXV = "AXV";
            public const string CFN = "CFN";
            public const string CVF = "CVF";
            public const string CVN = "CVN";
            public const string CWT = "CWT";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
            public const string RST = "RST";
            public const string RTG = "RTG";
            public const string RWC = "RWC";
            public const string VCV = "VCV";
        }
        /// <summary>
        /// From here on the Is... switches follow in ordinal order. Each auto-property has a public
        /// setter and one value for the whole process, so whatever sets it governs every request.
        /// </summary>
        public static bool Is60DaysValidation { get; set; }
        public static bool IsAccountNoSameAsCAN { get; set; }
        public static bool IsActualDistanceVerifiedFlagAllowed { get; set; }
        public static bool IsAllowChangeRenewalFeeEffectiveDate { get; set; }
        public static bool IsAllowDuplicate_USDOT_TIN { get; set; }
        public static bool IsAllowLegacyCustomerNo { get; set; }
        public static bool IsAllowNonIrpJuris { get; set; }
        public static bool IsAllowPersonalizedPlateOnRTG { get; set; }
        public static bool IsAllowRenewalPlateReturnLetterInSuspensionLetter { get; set; }
        public static bool IsAllowSepTransFile { get; set; }
        public static bool IsApplicationEscrow { get; set; }
        public static bool IsBaseJurfeesSplits { get; set; }
        public static bool IsCommonCustomerAllowed { get; set; }
        public static bool IsCommonUserAllowed { get; set; }
        public static bool IsDefaultOverPaymentWillGoInEscrow { get; set; }
        public static bool IsDisplayFleetVehPage { get; set; }
        public static bool IsDisplayMiscellaneousfee { get; set; }
        public static bool IsFeeCodeDistributionUsingThirdParty { get; set; }
        public static bool IsFloatAllowed { get; set; }
        public static bool IsGVWCreditcancellationByTranslog { get; set; }
        public static bool IsIFTADistanceExists { get; set; }
        public static bool IsInstallmentPlanAllowed { get; set; }
        /// <summary>
        /// Several later switches (SkipMilageAndWeightPageForIntrastate,
        /// ShowAllCviewErrorsAsWarningForIntrastate) are named for the intrastate case as well.
        /// Each is set apart from this one.
        /// </summary>
        public static bool IsIntrastateAllowed { get; set; }
        public static bool IsPermanantStickers { get; set; }
        public static bool IsPermanentTrailer { get; set; }
        public static bool IsPlateReturnDate { get; set; }
        public static bool IsRenewalWithNoVehicle { get; set; }
        public static bool IsSameMonthForAllFleets { get; set; }
        public static bool IsServiceProviderAsPayerCan { get; set; }
        public static bool IsSetVoidToPermit { get; set; }
        public static bool IsShowJurWithDifferentWgtsInWgtGroupSelection { get; set; }
        public static bool IsShowOtherOptionInMaxGrossWgt { get; set; }
        public static bool IsSkipDisclaimerPage { get; set; }
        public static bool IsSkipDocumentFromRenewalSearch { get; set; }
        public static bool IsSpecificPayCollection { get; set; }
        public static bool IsStickerAsInventoryAssignment { get; set; }
        public static bool IsStickerChargable { get; set; }
        public static bool IsStoreVehicleCreditOnDeleteVehicle { get; set; }
        public static bool IsTAChargable { get; set; }
        public static bool IsTAGenerateFromInvoice { get; set; }
        public static bool IsTear { get; set; }
        public static bool IsTearAllowedForExternal { get; set; }
        public static bool IsTraierFleetExists { get; set; }
        public static bool IsTripPermitAllowed { get; set; }
        public static bool IsVehicleWiseInventoryExpired { get; set; }
        public static partial class JURISDICTION
        {
            /// <summary>
            /// JURISDICTION is partial, so further members can join these seven. Its codes equal
            /// the top-level AB, BC, CT, DC, ID, WV and WY.
            /// </summary>
            public const string AB = "AB";
            public const string BC = "BC";
            public const string CT = "CT";
            public const string DC = "DC";
            public const string ID = "ID";
            public const string WV = "WV";
            public const string WY = "WY";
        }
        /// <summary>
        /// "CT" and "ID", the same as the top-level CT and ID constants.
        /// </summary>
        public const string JURISDICTION_BASE_CT = "CT";
        public const string JURISDICTION_BASE_ID = "ID";
        /// <summary>
        /// A, E, EX and N, each equal to its name. EX is the only two-letter one.
        /// </summary>
        public static class JurIndex
        {
            public const string A = "A";
            public const string E = "E";
            public const string EX = "EX";
            public const string N = "N";
        }
        /// <summary>
        /// Many names share one value. For example, ADisable_EDisable, AlwaysEnable, EnableChkBox,
        /// HIDE_ROW_INPUT_ENABLED, INSERTION_DISABLED and READ_ONLY_AUD_P are all "0". A stored
        /// value cannot tell which name was meant, and two names with the same value cannot be case
        /// labels of one switch (CS0152).
        /// </summary>
        public static class JurMileageTypeEnability
        {
            public const string ADisable_EDisable = "0";
            public const string AlwaysDisable = "5";
            public const string AlwaysEnable = "0";
            public const string BaseJur = "6";
            public const string ContigJur = "3";
            public const string D = "5";
            public const string Default = "4";
            public const string DefaultPJ = "5";
            public const string DisableEmptyMileageChecked = "7";
            public const string DisableEmptyMileageUnchecked = "3";
            public const string EnableAddBtn = "1";
            public const string EnableChkBox = "0";
            public const string EnableEditBtn = "2";
            public const string EnableEmptyMileageChecked = "2";
            public const string EnableEmptyMileageUnchecked = "1";
            public const string FRP_SecondaryJur = "7";
            public const string HIDE_ROW_INPUT_ENABLED = "0";
            public const string HIDE_ROW_INPUT_OFF = "3";
            public const string INPUT_ENABLED = "1";
            public const string INPUT_OFF = "5";
            // 019 SetVisibilityForNewAccountNewFleet's marks, as 016's method of that name sets them (HIDE_ROW_INPUT_ENABLED, kept by the save;
            // INPUT_OFF left): a new fleet's distance shown again keeps its rows when saved again.
            public const string INSERTION_DISABLED = "0";
            public const string NOT_ENABLED = "5";
            public const string READ_ONLY_AUD_NA = "4";
            public const string READ_ONLY_AUD_P = "0";
            public const string READ_ONLY_INCLUDING_TFC = "4";
            public const string READ_ONLY_NA = "3";
            public const string READ_ONLY_P = "1";
            public const string READ_ONLY_TC = "6";
            public const string READ_ONLY_TC_CHECKED = "7";
            public const string SHOW_INPUT_ENABLED_N_TYPE = "2";
            /// <summary>
            /// Y is two characters ("30"), while every other value here is a single digit. A test
            /// on the first character alone would read it as "3".
            /// </summary>
            public const string Y = "30";
        }
        public static partial class Jurisdiction
        {
            /// <summary>
            /// Reached as Jurisdiction.BaseJuridiction.TN and so on. TN appears among the base
            /// jurisdictions only here.
            /// </summary>
            public static class BaseJuridiction
            {
                public const string DC = "DC";
                public const string ID = "ID";
                public const string TN = "TN";
                public const string WY = "WY";
            }
            /// <summary>
            /// Holds its own name. BaseJurisCodes.IXTAVAN_CODE holds "ID", so the two never compare
            /// equal.
            /// </summary>
            public const string IXTAVAN = "IXTAVAN";
            /// <summary>
            /// The member name carries the code, and the value is "OH".
            /// </summary>
            public const string JurisdictionOH = "OH";
        }
        public static class JurisdictionCode
        {
            public const string AB = "AB";
            public const string BC = "BC";
            public const string ID = "ID";
        }
        /// <summary>
        /// CT, ID, MO, ON and WY. Each equals a code in BaseJuris, BaseJurisCodes or the top level.
        /// </summary>
        public static class Jurisdictions
        {
            public const string CT = "CT";
            public const string ID = "ID";
            public const string MO = "MO";
            public const string ON = "ON";
            public const string WY = "WY";
        }
        public const string LOADPANEL_OPT0_NONE = "LOADPANEL_OPT0_NONE";
        public const string LOADPANEL_OPT1 = "LOADPANEL_OPT1";
        public const string LOADPANEL_OPT2 = "LOADPANEL_OPT2";
        public const string LOADPANEL_OPT3 = "LOADPANEL_OPT3";
        /// <summary>
        /// E and F are the values of LanguagePreferencesDictionary, so a two-letter culture
        /// language maps onto one of these.
        /// </summary>
        public static class LanguagePreferences
        {
            public const string ENGLISH = "E";
            public const string FRENCH = "F";
        }
        /// <summary>
        /// Keys are two-letter language names, not full culture names.
        /// LanguagePreferencesDictionary["fr-CA"] throws KeyNotFoundException, whereas the
        /// TwoLetterISOLanguageName of fr-CA ("fr") finds "F".
        /// </summary>
        public static readonly Dictionary<string, string> LanguagePreferencesDictionary = new Dictionary<string, string> { { "en", "E" }, { "fr", "F" } };
        public static class LcsVehicleRegInfo
        {
            public const string TMP = "TMP";
        }
        // The letter template statuses as 018's ODOWConstants.LetterTemplatestatus names them (empty, the template review's grid
        // and its status change threw on every template).
        public static readonly Dictionary<string, string> LetterTemplatestatus = new Dictionary<string, string> { { "A", "APPROVED" }, { "R", "REJECTED" }, { "P", "PENDING" } };
        public static class LogLevel
        {
            public const string Apps = "Apps";
        }
        public static class Lookups
        {
            public const string DataServiceExceptions = "DataServiceExceptions";
        }
        public const string MAP_MENU = "MAP_MENU";
        /// <summary>
        /// A const can only be set from another const, so AdminFeesTypes.Reinstatement_Fee is a
        /// compile-time constant. Both names always carry the same text.
        /// </summary>
        public static class MISCELLANEOUSFEE
        {
            public const string Reinstatement_Fee = AdminFeesTypes.Reinstatement_Fee;
        }
        public const string MO = "MO";
        public const string MODULE_CODE_IRP = "MODULE_CODE_IRP";
        /// <summary>
        /// A switch despite its service-like name. It holds one process-wide value.
        /// </summary>
        public static bool MOVINDecoderInterfaceService { get; set; }
        /// <summary>
        /// "IAUD", which differs from AUDIT ("AUD") and from every code of SupplementType.
        /// </summary>
        public static class MT_Status_CHECK_CODE
        {
            public const string IRP_AUDIT_FUN_CODE = "IAUD";
        }
        /// <summary>
        /// MV1 and MV2, equal to CredentialDocumentTypes.MV1 and MV2.
        /// </summary>
        public static class MVType
        {
            public const string MV1 = "MV1";
            public const string MV2 = "MV2";
        }
        public const string MV_CUST_CR_ESCROW_AVAILABLE = "MV_CUST_CR_ESCROW_AVAILABLE";
        /// <summary>
        /// Mail_In and Walk_In keep their underscores and mixed case in the value.
        /// </summary>
        public static class MailingMethods
        {
            public const string Mail_In = "Mail_In";
            public const string Walk_In = "Walk_In";
        }
        public static class MaintenanceActions
        {
            public const string FleetFunction = "FleetFunction";
        }
        /// <summary>
        /// Holds its own name, not a length, like MinUserIdLength. int.Parse on either throws
        /// FormatException.
        /// </summary>
        public const string MaxUserIdLength = "MaxUserIdLength";
        /// <summary>
        /// Names of mileage values, each held as its own text. BaseJuris here differs in case from
        /// the top-level BASEJURIS.
        /// </summary>
        public static class Mileage
        {
            public const string BaseJuris = "BaseJuris";
            public const string BaseJurisType = "BaseJurisType";
            public const string MILEAGE_REPORTING_FROM_YEAR = "MILEAGE_REPORTING_FROM_YEAR";
            public const string MILEAGE_REPORTING_TO_YEAR = "MILEAGE_REPORTING_TO_YEAR";
            public const string MileageMonth = "MileageMonth";
            public const string MileageNumber = "MileageNumber";
            public const string MileageYear = "MileageYear";
        }
        public const string MinUserIdLength = "MinUserIdLength";
        /// <summary>
        /// A zero weight limit. Any weight of zero or more is at or above it.
        /// </summary>
        public const int MinimumWeightForInstallment = 0;
        /// <summary>
        /// Starts empty. As a List it can be filled at run time through Add.
        /// </summary>
        public static readonly List<string> MiscellaneousfeeType = new List<string>();
        /// <summary>
        /// Pass is 0, the same number as ReturnCode.NoError. Both are ints, unlike the string codes
        /// around them.
        /// </summary>
        public static class Mobile
        {
            public static class StatusCodes
            {
                public const int Pass = 0;
            }
        }
        /// <summary>
        /// Many values match IRPTransectionFlow's (ACCOUNT, BILLING, FLEET, FLEET_VEHICLE, MILEAGE,
        /// PAYMENT, VEHICLE, WEIGHT_GROUP_DETAILS, WEIGHT_GROUP_SELECTION), so a module name from
        /// either class compares equal.
        /// </summary>
        public static class ModuleName
        {
            public const string ACCOUNT = "ACCOUNT";
            public const string AMEND_WEIGHT_GROUP = "AMEND_WEIGHT_GROUP";
            public const string BILLING = "BILLING";
            public const string BUSINESS_NAME_CHANGE = "BUSINESS_NAME_CHANGE";
            public const string CHANGE_COMMDTY_AND_CARRIER_TYPE = "CHANGE_COMMDTY_AND_CARRIER_TYPE";
            public const string DELETE_VEHICLE = "DELETE_VEHICLE";
            public const string DUPLICATE_CAB_CARD = "DUPLICATE_CAB_CARD";
            public const string DUPLICATE_PLATE = "DUPLICATE_PLATE";
            public const string DUPLICATE_STICKER = "DUPLICATE_STICKER";
            public const string FLEET = "FLEET";
            public const string FLEET_VEHICLE = "FLEET_VEHICLE";
            public const string FROM_FLEET_VEHICLE_SELECTION = "FROM_FLEET_VEHICLE_SELECTION";
            public const string MILEAGE = "MILEAGE";
            public const string NAME_CHANGE = "NAME_CHANGE";
            public const string PAYMENT = "PAYMENT";
            public const string RENEWAL_VEHICLE_ACTIVITY = "RENEWAL_VEHICLE_ACTIVITY";
            public const string SECOND_PAYMENT = "SECOND_PAYMENT";
            public const string VEHICLE = "VEHICLE";
            public const string VEHICLE_REINSTATEMENT = "VEHICLE_REINSTATEMENT";
            public const string WEIGHT_GROUP_DETAILS = "WEIGHT_GROUP_DETAILS";
            public const string WEIGHT_GROUP_SELECTION = "WEIGHT_GROUP_SELECTION";
        }
        /// <summary>
        /// Three fuel type codes. Contains compares case-sensitively, so "n" is not found.
        /// </summary>
        public static readonly List<string> NJ82AllowFuelType = new List<string>() { "N", "R", "U" };
        /// <summary>
        /// The value "NetAmountDue" differs from the member name: it has no underscores and is in
        /// mixed case.
        /// </summary>
        public const string Net_Amount_Due = "NetAmountDue";
        public static readonly List<string> NonBaseJurAllwedForIRPFleetTypes = new List<string>();
        public const string NonOverridableFeesType = "NonOverridableFeesType";
        /// <summary>
        /// Starts as an empty array. Only its initializer or a static constructor of Constants can
        /// give it entries.
        /// </summary>
        public static readonly string[] NonPublicLocations = new string[0];
        /// <summary>
        /// Notification type names equal to their text, including the ones ending in _Demo.
        /// </summary>
        public static class NotificationType
        {
            public const string AT_ASSIGN_AUDITOR_NOTIFICATION = "AT_ASSIGN_AUDITOR_NOTIFICATION";
            public const string AT_RECONSIDERATION_CARRIER_NOTIFY_Demo = "AT_RECONSIDERATION_CARRIER_NOTIFY_Demo";
            public const string AT_SUPERVISOR_NOTIFICATION = "AT_SUPERVISOR_NOTIFICATION";
            public const string AT_SUPERVISOR_RECONSIDERATION_NOTIFY_Demo = "AT_SUPERVISOR_RECONSIDERATION_NOTIFY_Demo";
            public const string AuditProcess = "AuditProcess";
            public const string BATCH_NOTIFICATION = "BATCH_NOTIFICATION";
            public const string ExistingCustomerMerge = "ExistingCustomerMerge";
            public const string FTAXWEBPROCACR = "FTAXWEBPROCACR";
            public const string FTAXWEBPROCAPR = "FTAXWEBPROCAPR";
            public const string IFTAAUDITAPPROVAL = "IFTAAUDITAPPROVAL";
            public const string IFTALATETAXRETURN = "IFTALATETAXRETURN";
            public const string IFTAQTRTAXRTNNOTICE = "IFTAQTRTAXRTNNOTICE";
            public const string IFTARENEWALNOTICE = "IFTARENEWALNOTICE";
            public const string IFTAREVOKEDRENEWAL = "IFTAREVOKEDRENEWAL";
            public const string IFTAWEBPROCACR = "IFTAWEBPROCACR";
            public const string IFTAWEBPROCAPR = "IFTAWEBPROCAPR";
            public const string IRPBATCHCREDENTIAL = "IRPBATCHCREDENTIAL";
            public const string IRPVEHSAFTYNOTICE = "IRPVEHSAFTYNOTICE";
            public const string MobileInvitation = "MobileInvitation";
            public const string MobileSendVerificationCode = "MobileSendVerificationCode";
            public const string OPEN_BUSINESS_PERIOD = "OPEN_BUSINESS_PERIOD";
            public const string PrePaid = "PrePaid";
            public const string PrePaidForOO = "PrePaidForOO";
            public const string Renewal = "Renewal";
            public const string SKIPPEDRECORDSNOTIFICATION = "SKIPPEDRECORDSNOTIFICATION";
            public const string SRVC_PROVIDER_REMINDER = "SRVC_PROVIDER_REMINDER";
            public const string SUSPENSION_NOTIFICATION = "SUSPENSION_NOTIFICATION";
            public const string SUSPENSION_NOTIFICATION_WARNING = "SUSPENSION_NOTIFICATION_WARNING";
            public const string TGTFILEVINOVERRIDE = "TGTFILEVINOVERRIDE";
            public const string Transmittal = "Transmittal";
            public const string UpdateAccountNo = "UpdateAccountNo";
            public const string WEB_PAYMENT_FAILED = "WEB_PAYMENT_FAILED";
            public const string WEB_PROC_ACR = "WEB_PROC_ACR";
            public const string WEB_PROC_APR = "WEB_PROC_APR";
        }
        /// <summary>
        /// ONE_AS_STRING holds its own name, not "1", as NumericConstants.ZERO does not hold "0".
        /// Parsing either as a number throws FormatException.
        /// </summary>
        public static class Numeric
        {
            public const string ONE_AS_STRING = "ONE_AS_STRING";
        }
        public static class NumericConstants
        {
            public const string ZERO = "ZERO";
        }
        /// <summary>
        /// "N" despite the name, the same letter as VehicleConst.Non and IndicatorType.NO.
        /// </summary>
        public const string ONE_IFTA_FLEET_ONLY = "N";
        /// <summary>
        /// Inside OO, nested names such as EmailTemplateTxt, CredentialFileSuffix and Status
        /// resolve to OO's own classes before Constants' members of the same name. Reaching the
        /// outer ones from within OO needs the Constants prefix.
        /// </summary>
        public static class OO
        {
            public static class Account
            {
                public const string AccountInquirySearchVM = "AccountInquirySearchVM";
                public const string NewAccountSearchVM = "NewAccountSearchVM";
            }
            public static class Certificate
            {
                public const string CertificatesSearchVM = "CertificatesSearchVM";
            }
            /// <summary>
            /// PDF is ".pdf", equal to Constants.CredentialFileSuffix.PDF. Within OO,
            /// CredentialFileSuffix means this one-member class.
            /// </summary>
            public static class CredentialFileSuffix
            {
                public const string PDF = ".pdf";
            }
            public static class EmailTemplateTxt
            {
                public const string HOLD_QUEUE_BATCH = "HOLD_QUEUE_BATCH";
                public const string NOTIFICATION_FOR_ANNUAL_PERMIT = "NOTIFICATION_FOR_ANNUAL_PERMIT";
                public const string PERMIT_VCE_TEMPLATE = "PERMIT_VCE_TEMPLATE";
                public const string PRMTQUEUEAPPSUMMARY = "PRMTQUEUEAPPSUMMARY";
                public const string PermitAttachment = "PermitAttachment";
                public const string WRPERMITINFO = "WRPERMITINFO";
                public const string WorkflowExtUsrApproved = "WorkflowExtUsrApproved";
                public const string WorkflowExtUsrDenied = "WorkflowExtUsrDenied";
                public const string WorkflowExtUsrFeedback = "WorkflowExtUsrFeedback";
                public const string WorkflowIntUsrAssgndU = "WorkflowIntUsrAssgndU";
                public const string WorkflowIntUsrNewInQ = "WorkflowIntUsrNewInQ";
                public const string WorkflowIntUsrStatusChng = "WorkflowIntUsrStatusChng";
            }
            /// <summary>
            /// Starts empty. It is reached as OO.HandwrittenPermitTypes.
            /// </summary>
            public static readonly Dictionary<string, string> HandwrittenPermitTypes = new Dictionary<string, string>();
            public static class Inquiry
            {
                public const string ApplicationInquirySearchVM = "ApplicationInquirySearchVM";
                public const string TransactionInquirySearchVM = "TransactionInquirySearchVM";
            }
            public static class Permit
            {
                public const string PermitSearchVM = "PermitSearchVM";
            }
            public static class PermitCRFields
            {
                public const string PermitFee = "PermitFee";
            }
            public static class Reprint
            {
                public const string ReprintVM = "ReprintVM";
            }
            /// <summary>
            /// Inside OO, Status is this class, which hides the Constants.Status dictionary of user
            /// statuses for code written within OO.
            /// </summary>
            public static class Status
            {
                public const string ACTIVATE = "ACTIVATE";
            }
            /// <summary>
            /// "I", the same as InvoiceStatus.INVOICED.
            /// </summary>
            public static class SupplementStatusCode
            {
                public const string INVOICED = "I";
            }
            public static class Transaction
            {
                public const string TransactionSearchVM = "TransactionSearchVM";
            }
            public static class Vehicle
            {
                public const string VehicleSearchVM = "VehicleSearchVM";
            }
            public static class WIP
            {
                public const string ResumeApplicationVM = "ResumeApplicationVM";
            }
            public static class WebProcessing
            {
                public const string SubmitVM = "SubmitVM";
            }
        }
        public const string OO_SALE = "OO_SALE";
        /// <summary>
        /// Permit definition property ids (CD_PERMIT_DEF.PROP_ID). The user-role id is not in
        /// the 1xx list of ODOWConstants.PermitDefPropertyID; it takes the next number after it.
        /// </summary>
        public enum OOPermitDefPropsConstants
        {
            /// <summary>
            /// The enum's underlying type is int: (int)OOPermitDefPropsConstants.OPRMPRP_USER_ROLE
            /// is 155, and a stored 155 casts back to this member.
            /// </summary>
            OPRMPRP_USER_ROLE = 155
        }
        /// <summary>
        /// AllReport holds its own name. The other three modes are two-letter codes.
        /// </summary>
        public static class OfficeStatReportMode
        {
            public const string AllReport = "AllReport";
            // The report types OFFICE STATISTICS posts (AdminController's list: SC total, VC unit, UC individual).
            public const string SupplementCount = "SC";
            public const string UserSupplementCount = "UC";
            public const string VehicleCount = "VC";
        }
        public static bool OnlyAllowBaseJurForPhysicalJur { get; set; }
        public static class OpenBusinessPeriodModes
        {
            // The codes of code table OBPCD (Database/85_admin.sql): the batch reads each picked code as a number and
            // compares it with these, so they are numbers (the order is the order the batch runs them in; a guess).
            public const string ALL = "3";
            /// <summary>
            /// HOLD is "1" here, the same text as InternetCashDrawerExecutionModes.HOLD. Codes of
            /// the two tables compare equal, so a value must be checked against the class of the
            /// batch it belongs to.
            /// </summary>
            public const string HOLD = "1";
            public const string MANAGE_BUSINESSDAY = "2";
        }
        public static class OperationType
        {
            public const string HaulForHire = "H";
        }
        public static class OverrideCViewPrismValidationCheckFlag
        {
            public const string OverrideCViewPrismCheckFlag = "OverrideCViewPrismCheckFlag";
        }
        /// <summary>
        /// "WY", equal to the top-level WY and JURISDICTION.WY.
        /// </summary>
        public const string PELLAVEL_JURIS = "WY";
        public const string POP_UP_END = "POP_UP_END";
        public const string POP_UP_START = "POP_UP_START";
        /// <summary>
        /// "P", which also stands for paid and posted in other classes. Its meaning depends on the
        /// column it is read from.
        /// </summary>
        public const string PROXY = "P";
        public const string PasswordDecryptDate = "2001-01-01";
        public const string PayCollectionName = "PayCollectionName";
        /// <summary>
        /// Pay type names: BOND, ESCROW and ESCROW_NAME equal their names, while MISCELLSNEOUDFEE
        /// and PRE_PAY hold other texts.
        /// </summary>
        public static class PayTypedESC
        {
            public const string BOND = "BOND";
            public const string ESCROW = "ESCROW";
            public const string ESCROW_NAME = "ESCROW_NAME";
            public const string MISCELLSNEOUDFEE = "MISCELLANEOUS FEE";  // the miscellaneous fee invoice's text (MiscellaneousFeeController: "AC#:n;MISCELLANEOUS FEE")
            /// <summary>
            /// Holds a hyphen ("PRE-PAID"), while changeAmtStatus.PREPAID and
            /// RefundReasonCd.PREPAID are "PREPAID". The two forms are not equal.
            /// </summary>
            public const string PRE_PAY = "PRE-PAID";
        }
        public static readonly Dictionary<string, string> PaymentStatusFullName = new Dictionary<string, string>();
        /// <summary>
        /// "Installment" without the leading space that the top-level Installment constant has.
        /// </summary>
        public static class PaymentType
        {
            public const string Installment = "Installment";
        }
        /// <summary>
        /// "Q" is the only one-letter payment type named here.
        /// </summary>
        public static class PaymentTypeForIRP
        {
            public const string INSTALLMENT_PAYMENT_TYPE = "Q";
        }
        /// <summary>The permit CVIEW daily run's operation codes (PermitDailyCommandService: 1 loads, 2 writes the XML, 3 both), named in its log and batch row.</summary>
        public static readonly Dictionary<string, string> PermitwOperationCodeDic = new Dictionary<string, string> { { "1", "Initialize Data" }, { "2", "Generate XML" }, { "3", "All" } };
        /// <summary>An installment's plan number as text (McsPaymentPlanQueryService compares the plan rows' PLAN_NBR.ToString() with these).</summary>
        public static class PlanNos
        {
            /// <summary>
            /// Holds its own name, not a number, so int.Parse(AllQuarter) throws FormatException.
            /// getQuarterName maps it to "ALL".
            /// </summary>
            public const string AllQuarter = "AllQuarter";
            /// <summary>
            /// getQuarterName[PlanNos.Four] gives "FOURTH", and Three and Two give "THIRD" and
            /// "SECOND". Plan 1 has no member here, although getQuarterName has the key "1".
            /// </summary>
            public const string Four = "4";
            public const string Three = "3";
            public const string Two = "2";
        }
        /// <summary>
        /// BusSubType is nested, so its members read PlateSubType.BusSubType.BUS_11_18 and so on.
        /// Each value equals its name.
        /// </summary>
        public static class PlateSubType
        {
            public static class BusSubType
            {
                public const string BUS_10_Less = "BUS_10_Less";
                public const string BUS_11_18 = "BUS_11_18";
                public const string BUS_19_25 = "BUS_19_25";
                public const string BUS_26_29 = "BUS_26_29";
                public const string BUS_30_33 = "BUS_30_33";
                public const string BUS_34_37 = "BUS_34_37";
                public const string BUS_38_41 = "BUS_38_41";
                public const string BUS_42_Greater = "BUS_42_Greater";
            }
        }
        /// <summary>
        /// Plate type names equal to their text. POWERUNIT and POWERUNIT_PLATES are separate
        /// values.
        /// </summary>
        public static class PlateType
        {
            public const string ALLOCATED_TRAILER = "ALLOCATED_TRAILER";
            public const string ANNUAL_TRAILER_PLATES = "ANNUAL_TRAILER_PLATES";
            public const string BUS_PLATES = "BUS_PLATES";
            public const string DOUBLE_PLATES = "DOUBLE_PLATES";
            public const string FLEET_DOUBLE_PLATES = "FLEET_DOUBLE_PLATES";
            public const string FLEET_SINGLE_PLATES = "FLEET_SINGLE_PLATES";
            public const string IRP_PLATES = "IRP_PLATES";
            public const string LOGO_TRAILER_PLATES = "LOGO_TRAILER_PLATES";
            public const string PERMANENT_TRAILER_PLATES = "PERMANENT_TRAILER_PLATES";
            public const string POWERUNIT = "POWERUNIT";
            public const string POWERUNIT_PLATES = "POWERUNIT_PLATES";
            public const string RENTAL_TRAILER_PLATES = "RENTAL_TRAILER_PLATES";
            public const string SINGLE_PLATES = "SINGLE_PLATES";
            public const string TRAILER = "TRAILER";
            public const string TRAILER_PLATES = "TRAILER_PLATES";
        }
        /// <summary>
        /// A string "1", so int.Parse gives 1. RentalTrailerFleetPeriod further down holds an int 1
        /// instead.
        /// </summary>
        public const string PlateYearIntervalForBackingPlate = "1";
        public static bool PopulateIRPPrePaymentDefault { get; set; }
        /// <summary>
        /// An int, like ReturnCode's values. FAIL is 2, which differs from ReturnCode.Error (1).
        /// </summary>
        public static class ProblemStatus
        {
            public const int FAIL = 2;
        }
        public static class ProgArea
        {
            public const string INV = "INV";
            public const string PAY = "PAY";
        }
        public static class ProgramArea
        {
            public const string TITLE = "TITLE";
        }
        /// <summary>
        /// QueryMap and WelvidexMapName share ENTINVOICEDTOS, INVOICEVOS and MV_CART with equal
        /// values. MV_CUST_AVAILABLE_PRE_PAID and MV_CUST_PRE_PAID appear only here.
        /// </summary>
        public static class QueryMap
        {
            public const string ENTINVOICEDTOS = "ENTINVOICEDTOS";
            public const string INVOICEVOS = "INVOICEVOS";
            public const string MV_CART = "MV_CART";
            public const string MV_CUST_AVAILABLE_PRE_PAID = "MV_CUST_AVAILABLE_PRE_PAID";
            public const string MV_CUST_PRE_PAID = "MV_CUST_PRE_PAID";
        }
        public const string RECONCILE_CASH_DR_PAY_TYPE_VO = "RECONCILE_CASH_DR_PAY_TYPE_VO";
        public static class RMSAccountTransactionStatus
        {
            public const string NEW = "NEW";
        }
        public static class RMSBatchStatus
        {
            public const string PROCESSED = "PROCESSED";
            public const string START = "START";
        }
        public static class RMSRequestTypes
        {
            public const string AUDIT = "AUDIT";
            public const string DEPOSIT = "DEPOSIT";
            public const string REFUND = "REFUND";
            public const string STORED_CREDIT = "STORED_CREDIT";
            public const string SUPPLEMENT = "SUPPLEMENT";
        }
        /// <summary>
        /// "AFT", equal to IrpSupplementTypes.AFT.
        /// </summary>
        public static class RecordAction
        {
            public const string AFT = "AFT";
        }
        /// <summary>
        /// AUDIT and STORED_CREDIT hold the same texts as RMSRequestTypes.AUDIT and STORED_CREDIT.
        /// AUDIT also equals EscrowReasonCodes.AUDIT.
        /// </summary>
        public static class RefundReasonCd
        {
            public const string AUDIT = "AUDIT";
            public const string CANCEL_PAYMENT = "CANCEL_PAYMENT";
            public const string CANCEL_PERMIT = "CANCEL_PERMIT";
            public const string DELETE_VEHICLE = "DELETE_VEHICLE";
            public const string ERROR_CORRECTION = "ERROR_CORRECTION";
            public const string OTHER = "OTHER";
            public const string OVER_PAYMENT = "OVER_PAYMENT";
            public const string PREPAID = "PREPAID";
            public const string STORED_CREDIT = "STORED_CREDIT";
        }
        public static class RefundStatus
        {
            public const string PENDING = "PENDING";
        }
        public static readonly Dictionary<string, string> RefundStatusList = new Dictionary<string, string>();
        /// <summary>
        /// REFUND equals EscrowReasonCodes.REFUND and RMSRequestTypes.REFUND. The two other values
        /// are mixed-case names.
        /// </summary>
        public static class RefundTransType
        {
            public const string PrePaidToRefund = "PrePaidToRefund";
            public const string REFUND = "REFUND";
            public const string StoredCreditToRefund = "StoredCreditToRefund";
        }
        /// <summary>
        /// Starts empty, like RefundStatusList above and RefundTypeInd.RefundTypeIndDic below.
        /// </summary>
        public static readonly Dictionary<string, string> RefundTransTypeDic = new Dictionary<string, string>();
        public static class RefundTypeInd
        {
            public static readonly Dictionary<string, string> RefundTypeIndDic = new Dictionary<string, string>();
        }
        public const decimal RegistrationFeeForInstallement = 0m;
        /// <summary>
        /// "R", which differs from REI, the SupplementType key named "REINSTATEMENT".
        /// </summary>
        public const string Reinstatement = "R";
        public static class RemanufacturalStatusInd
        {
            public const string PENDING = "PENDING";
            public const string SENT = "SENT";
        }
        public static class RenewalBatchOperations
        {
            public const string REMINDER_LETTER = "REMINDER_LETTER";
            public const string UPLOAD_FILE = "UPLOAD_FILE";
        }
        public static class RenewalSuppTypes
        {
            public const string RWC = "RWC";
        }
        /// <summary>
        /// An int, compared as a number, unlike the string "1" of PlateYearIntervalForBackingPlate.
        /// </summary>
        public const int RentalTrailerFleetPeriod = 1;
        /// <summary>
        /// A class with one string. It is apart from the dictionary
        /// AppConstants.ReportByOptionsDict, and the two never clash because they sit in different
        /// scopes.
        /// </summary>
        public static class ReportByOptionsDict
        {
            public const string getSelectListItemsWithCode = "getSelectListItemsWithCode";
        }
        /// <summary>
        /// Each path begins and ends with "/". Path.Combine(root, ReportFolderPath.IRP.CabCardPdf)
        /// returns "/IRP/CabCardPdf/" alone, because a second argument that starts with a separator
        /// is rooted and Combine then drops the first. Joining to a root therefore needs
        /// TrimStart('/') or plain concatenation to a root without a trailing slash.
        /// </summary>
        public static class ReportFolderPath
        {
            /// <summary>
            /// Within ReportFolderPath, AuditTracking means this nested class, which hides
            /// Constants.AuditTracking and its answer lists for code written inside
            /// ReportFolderPath.
            /// </summary>
            public static class AuditTracking
            {
                public const string AuditExchangeReport = "/AuditTracking/AuditExchangeReport/";
            }
            public static class DMS
            {
                public const string DMSFileDownload = "/DMS/DMSFileDownload/";
            }
            public static class Enterprise
            {
                /// <summary>
                /// Every Enterprise path is "/Enterprise/" followed by the member's own name and a
                /// slash, so a new member follows the same shape.
                /// </summary>
                public const string ACHDetailsReport = "/Enterprise/ACHDetailsReport/";
                public const string APBatchFilePath = "/Enterprise/APBatchFilePath/";
                public const string AuditManulPermitReportPdfPath = "/Enterprise/AuditManulPermitReportPdfPath/";
                public const string AvailableEscrowPdf = "/Enterprise/AvailableEscrowPdf/";
                public const string BalanceBondReport = "/Enterprise/BalanceBondReport/";
                public const string BankDepositControlPath = "/Enterprise/BankDepositControlPath/";
                public const string CCPaymentReportFilePath = "/Enterprise/CCPaymentReportFilePath/";
                public const string CancelPaymentFeeCodeDistribution = "/Enterprise/CancelPaymentFeeCodeDistribution/";
                public const string CashDetailsReport = "/Enterprise/CashDetailsReport/";
                public const string ChequeDetailsPdfFilePath = "/Enterprise/ChequeDetailsPdfFilePath/";
                public const string CloseCashDrawerReport = "/Enterprise/CloseCashDrawerReport/";
                public const string ClosedPaymentBatch = "/Enterprise/ClosedPaymentBatch/";
                public const string CreateExternalUserBatchFilePath = "/Enterprise/CreateExternalUserBatchFilePath/";
                public const string CreditCardDetailsReport = "/Enterprise/CreditCardDetailsReport/";
                public const string CreditCardReport = "/Enterprise/CreditCardReport/";
                public const string DailyUsageReportPdfPath = "/Enterprise/DailyUsageReportPdfPath/";
                public const string DeletedCartInfoBatchFilePath = "/Enterprise/DeletedCartInfoBatchFilePath/";
                public const string DepositInfoPdfPath = "/Enterprise/DepositInfoPdfPath/";
                public const string DepositeFinancialReportPath = "/Enterprise/DepositeFinancialReportPath/";
                public const string DocumentTrackingPdfPath = "/Enterprise/DocumentTrackingPdfPath/";
                public const string ENTLedgerCombinedReport = "/Enterprise/ENTLedgerCombinedReport/";
                public const string ENTLedgerDetailReport = "/Enterprise/ENTLedgerDetailReport/";
                public const string ENTLedgerSummaryReport = "/Enterprise/ENTLedgerSummaryReport/";
                public const string ENTWebSummaryReport = "/Enterprise/ENTWebSummaryReport/";
                public const string ExpiringBondReport = "/Enterprise/ExpiringBondReport/";
                public const string FeeCodeDistributionBoth = "/Enterprise/FeeCodeDistributionBoth/";
                public const string FeeCodeDistributionDetail = "/Enterprise/FeeCodeDistributionDetail/";
                public const string FeeCodeDistributionSummary = "/Enterprise/FeeCodeDistributionSummary/";
                public const string HandwrittenPermitReport = "/Enterprise/HandwrittenPermitReport/";
                public const string IFTACrdRemoveFilePath = "/Enterprise/IFTACrdRemoveFilePath/";
                public const string IRPRefundNoticeReportPath = "/Enterprise/IRPRefundNoticeReportPath/";
                public const string IRPRefundSmmOSSeReportPath = "/Enterprise/IRPRefundSmmOSSeReportPath/";
                public const string IftaIrpInvoiceReportPath = "/Enterprise/IftaIrpInvoiceReportPath/";
                public const string InternetCardPaymentCompletion = "/Enterprise/InternetCardPaymentCompletion/";
                public const string InventoryCountReportPdfPath = "/Enterprise/InventoryCountReportPdfPath/";
                public const string IssuedInventoryReportPdfPath = "/Enterprise/IssuedInventoryReportPdfPath/";
                public const string MainframeUpdateReportPath = "/Enterprise/MainframeUpdateReportPath/";
                public const string MiscellaneousFeeInvoice = "/Enterprise/MiscellaneousFeeInvoice/";
                public const string MiscellaneousFeeReport = "/Enterprise/MiscellaneousFeeReport/";
                public const string PaymentCancelpdfFilePath = "/Enterprise/PaymentCancelpdfFilePath/";
                public const string PaymentReceiptFianancialBatchFilePath = "/Enterprise/PaymentReceiptFianancialBatchFilePath/";
                public const string PaymentReceiptIRPOOPdfPath = "/Enterprise/PaymentReceiptIRPOOPdfPath/";
                public const string PaymentWithoutDenial = "/Enterprise/PaymentWithoutDenial/";
                public const string PermitRenewalNoticeBatchProcessFiles = "/Enterprise/PermitRenewalNoticeBatchProcessFiles/";
                public const string PermitRenewalNoticePath = "/Enterprise/PermitRenewalNoticePath/";
                public const string PrePaidDepositReport = "/Enterprise/PrePaidDepositReport/";
                public const string PrepaidAccountPdf = "/Enterprise/PrepaidAccountPdf/";
                public const string ResubmitPaidTransactionReportPath = "/Enterprise/ResubmitPaidTransactionReportPath/";
                public const string RevokedCarriersWithBonds = "/Enterprise/RevokedCarriersWithBonds/";
                public const string ScreenCapturePath = "/Enterprise/ScreenCapturePath/";
                public const string SecurityRolesFunctionsReportPath = "/Enterprise/SecurityRolesFunctionsReportPath/";
                public const string SecurityUsersReportPath = "/Enterprise/SecurityUsersReportPath/";
                public const string SelfRegistrationFilePath = "/Enterprise/SelfRegistrationFilePath/";
                public const string ServiceProviderAccountReport = "/Enterprise/ServiceProviderAccountReport/";
                public const string ServiceProviderPath = "/Enterprise/ServiceProviderPath/";
                public const string SoarJournal = "/Enterprise/SoarJournal/";
                public const string SummaryIntExtUserpdf = "/Enterprise/SummaryIntExtUserpdf/";
                public const string SupplementKeyedInByUserReport = "/Enterprise/SupplementKeyedInByUserReport/";
                public const string TemporaryBreakDownReportpdfFilePath = "/Enterprise/TemporaryBreakDownReportpdfFilePath/";
                public const string TransacationEnquiryPdfPath = "/Enterprise/TransacationEnquiryPdfPath/";
                public const string TransactionInquiryVehicleByGLCodePath = "/Enterprise/TransactionInquiryVehicleByGLCodePath/";
                public const string UnladenWeightReportpdfFilePath = "/Enterprise/UnladenWeightReportpdfFilePath/";
                public const string UnusedEscrowPdf = "/Enterprise/UnusedEscrowPdf/";
                public const string UploadCarrierNVehicleFileArchivePath = "/Enterprise/UploadCarrierNVehicleFileArchivePath/";
                public const string UploadCarrierNVehiclePath = "/Enterprise/UploadCarrierNVehiclePath/";
                public const string UploadCensusFileArchivePath = "/Enterprise/UploadCensusFileArchivePath/";
                public const string UploadCensusFilePath = "/Enterprise/UploadCensusFilePath/";
            }
            public static class IFTA
            {
                public const string BatchProcessRefundPath = "/IFTA/BatchProcessRefundPath/";
                public const string IRPIFTARefundPath = "/IFTA/IRPIFTARefundPath/";
            }
            public static class IRP
            {
                /// <summary>
                /// The IRP paths repeat the member name as the last folder, as the Enterprise ones
                /// do. Misspellings such as CarrierReportExcelFiels are part of the path text.
                /// </summary>
                public const string AccountListReportPath = "/IRP/AccountListReportPath/";
                public const string AccountPaidReport = "/IRP/AccountPaidReport/";
                public const string AdministrationFeeRevenuePdfPath = "/IRP/AdministrationFeeRevenuePdfPath/";
                public const string AgingReportPath = "/IRP/AgingReportPath/";
                public const string AuditAssessmentReportFilepath = "/IRP/AuditAssessmentReportFilepath/";
                public const string AuditCarrierReportPath = "/IRP/AuditCarrierReportPath/";
                public const string AuditGenerateDetailFile = "/IRP/AuditGenerateDetailFile/";
                public const string AuditGenerateDetailFileSFTP = "/IRP/AuditGenerateDetailFileSFTP/";
                public const string AuditLetterIntent = "/IRP/AuditLetterIntent/";
                public const string AuditMOFRequestArchive = "/IRP/AuditMOFRequestArchive/";
                public const string AuditMOFResultArchive = "/IRP/AuditMOFResultArchive/";
                public const string AuditOutputArchive = "/IRP/AuditOutputArchive/";
                public const string AuditProcessBatchProcessFilePath = "/IRP/AuditProcessBatchProcessFilePath/";
                public const string AuditProcessReadFile = "/IRP/AuditProcessReadFile/";
                public const string AuditReportpdfFilePath = "/IRP/AuditReportpdfFilePath/";
                public const string AuditSelectionReadFiles = "/IRP/AuditSelectionReadFiles/";
                public const string AuditSelectionReportFilepath = "/IRP/AuditSelectionReportFilepath/";
                public const string AuditSelectionResultFilePath = "/IRP/AuditSelectionResultFilePath/";
                public const string AuditSelectionResultFilePathSFTP = "/IRP/AuditSelectionResultFilePathSFTP/";
                public const string CabCardPdf = "/IRP/CabCardPdf/";
                public const string CabcardBarcodePath = "/IRP/CabcardBarcodePath/";
                public const string CarrierReportExcelFiels = "/IRP/CarrierReportExcelFiels/";
                public const string ClearingHouseReportPath = "/IRP/ClearingHouseReportPath/";
                public const string CountyDistributionReportPath = "/IRP/CountyDistributionReportPath/";
                public const string DESTINYFilePath = "/IRP/DESTINYFilePath/";
                public const string DailyAllLedger = "/IRP/DailyAllLedger/";
                public const string DelVehReportPath = "/IRP/DelVehReportPath/";
                public const string DeliquencypdfReportFilePath = "/IRP/DeliquencypdfReportFilePath/";
                public const string DenialReportPath = "/IRP/DenialReportPath/";
                public const string EquipmentByUSDOTReportPath = "/IRP/EquipmentByUSDOTReportPath/";
                public const string ErrorcorrectionpdfReportFilePath = "/IRP/ErrorcorrectionpdfReportFilePath/";
                public const string EstimatedDistanceLogFilePath = "/IRP/EstimatedDistanceLogFilePath/";
                public const string ExportStagRateFeePath = "/IRP/ExportStagRateFeePath/";
                public const string GVWFeeReportPath = "/IRP/GVWFeeReportPath/";
                public const string GVWGraterThane54999ReportPath = "/IRP/GVWGraterThane54999ReportPath/";
                public const string IRPAuditMileageReportPath = "/IRP/IRPAuditMileageReportPath/";
                public const string IRPDistanceFilePath = "/IRP/IRPDistanceFilePath/";
                public const string IRPvsIFTADistanceReport = "/IRP/IRPvsIFTADistanceReport/";
                public const string IncompletePermanentVehicleNotificationBatchFilePath = "/IRP/IncompletePermanentVehicleNotificationBatchFilePath/";
                public const string InstallmentPlanNoticeVoucherFilePath = "/IRP/InstallmentPlanNoticeVoucherFilePath/";
                public const string InstallmentPlanPaymentNoticeBatchFilePath = "/IRP/InstallmentPlanPaymentNoticeBatchFilePath/";
                public const string InvoicepdfReportFilePath = "/IRP/InvoicepdfReportFilePath/";
                public const string JurisdictionFeeSummaryReportPath = "/IRP/JurisdictionFeeSummaryReportPath/";
                public const string LedgerDailyPermit = "/IRP/LedgerDailyPermit/";
                public const string LedgerWebSummary = "/IRP/LedgerWebSummary/";
                public const string LegderDailyReport = "/IRP/LegderDailyReport/";
                public const string LegderSummaryReport = "/IRP/LegderSummaryReport/";
                public const string MV1PdfPath = "/IRP/MV1PdfPath/";
                public const string MV2PdfPath = "/IRP/MV2PdfPath/";
                public const string NonRenewReportPath = "/IRP/NonRenewReportPath/";
                public const string OffcStatPerformanceCSVReport = "/IRP/OffcStatPerformanceCSVReport/";
                public const string OffcStatPerformanceReport = "/IRP/OffcStatPerformanceReport/";
                public const string OriginalsNotPaidReportPath = "/IRP/OriginalsNotPaidReportPath/";
                public const string POLKFilePath = "/IRP/POLKFilePath/";
                public const string PermanentVehicleNotificationBatchFilePath = "/IRP/PermanentVehicleNotificationBatchFilePath/";
                public const string PrismImplementationFile = "/IRP/PrismImplementationFile/";
                public const string PrismSuspensionFile = "/IRP/PrismSuspensionFile/";
                public const string RENEWALUPCTLOUT = "/IRP/RENEWALUPCTLOUT/";
                public const string RENEWALUPINSTFP = "/IRP/RENEWALUPINSTFP/";
                public const string RENEWALUPOUT = "/IRP/RENEWALUPOUT/";
                public const string RMSBatchProcessFilePath = "/IRP/RMSBatchProcessFilePath/";
                public const string RemanufacturedPlates = "/IRP/RemanufacturedPlates/";
                public const string RenewalBatchArchivePath = "/IRP/RenewalBatchArchivePath/";
                public const string RenewalBatchFilePath = "/IRP/RenewalBatchFilePath/";
                public const string RenewalBatchFilePathSFTP = "/IRP/RenewalBatchFilePathSFTP/";
                public const string RenewalIRPBatchFilePath = "/IRP/RenewalIRPBatchFilePath/";
                public const string RenewalIRPMergedPath = "/IRP/RenewalIRPMergedPath/";
                public const string RenewalIRPReminderBatchFilePath = "/IRP/RenewalIRPReminderBatchFilePath/";
                public const string RenewalIntrastateBatchFilePath = "/IRP/RenewalIntrastateBatchFilePath/";
                public const string RenewalIntrastateReminderBatchFilePath = "/IRP/RenewalIntrastateReminderBatchFilePath/";
                public const string RenewalIntrastateReportMergedFilePath = "/IRP/RenewalIntrastateReportMergedFilePath/";
                public const string RenewalMergedPath = "/IRP/RenewalMergedPath/";
                public const string SalesTaxBatchProcessFilePathSFTP = "/IRP/SalesTaxBatchProcessFilePathSFTP/";
                public const string SalestaxBatchProcessFilePath = "/IRP/SalestaxBatchProcessFilePath/";
                public const string ShippingDocument = "/IRP/ShippingDocument/";
                public const string StaleDatedsupplementsLogFilePath = "/IRP/StaleDatedsupplementsLogFilePath/";
                public const string SupplementNotPaidReportPath = "/IRP/SupplementNotPaidReportPath/";
                public const string SupplementPaidButNotCompletedPath = "/IRP/SupplementPaidButNotCompletedPath/";
                public const string SupplementTrackingReportPath = "/IRP/SupplementTrackingReportPath/";
                public const string SuspensionFile = "/IRP/SuspensionFile/";
                public const string SuspensionNotSentFile = "/IRP/SuspensionNotSentFile/";
                public const string SuspensionNotSentPdfFile = "/IRP/SuspensionNotSentPdfFile/";
                public const string SuspensionSentFile = "/IRP/SuspensionSentFile/";
                public const string SuspensionSentPdfFile = "/IRP/SuspensionSentPdfFile/";
                public const string SuspensionpdfReportFilePath = "/IRP/SuspensionpdfReportFilePath/";
                public const string TEARReportPath = "/IRP/TEARReportPath/";
                public const string TaPdf = "/IRP/TaPdf/";
                public const string TransmittalsPath = "/IRP/TransmittalsPath/";
                public const string UserActivityPath = "/IRP/UserActivityPath/";
                public const string VehiclePermitPdfPath = "/IRP/VehiclePermitPdfPath/";
                public const string VehicleSafetyCheckTextFile = "/IRP/VehicleSafetyCheckTextFile/";
                public const string VehicleSafetyReportPath = "/IRP/VehicleSafetyReportPath/";
                public const string VehicleSafetyVolpe = "/IRP/VehicleSafetyVolpe/";
                public const string VehicleStatusReport = "/IRP/VehicleStatusReport/";
                public const string WebProUserImagePath = "/IRP/WebProUserImagePath/";
                public const string WebUserDocumentUploadPath = "/IRP/WebUserDocumentUploadPath/";
                public const string YearlyVehicleReportPath = "/IRP/YearlyVehicleReportPath/";
                public const string chequeNotification = "/IRP/chequeNotification/";
            }
            public static class Permit
            {
                /// <summary>
                /// Permit holds one path and follows the same "/Folder/Name/" shape as the others.
                /// </summary>
                public const string OORefundNoticeReportPath = "/Permit/OORefundNoticeReportPath/";
            }
        }
        public const string ReportMainHeaderName = "ReportMainHeaderName";
        public static class ReportTableName
        {
            public const string AccountInfoTable = "AccountInfoTable";
            public const string FleetInfoTable = "FleetInfoTable";
            public const string InactiveAccountTable = "InactiveAccountTable";
            public const string ReportInfoTable = "ReportInfoTable";
        }
        /// <summary>
        /// NoError is 0 and Error is 1, as ints.
        /// </summary>
        public static class ReturnCode
        {
            public const int Error = 1;
            public const int NoError = 0;
        }
        public static class RinCvorInd
        {
            public const string CVOR = "CVOR";
        }
        public static class Rooll
        {
            public const string SRVC_PRVDR = "SRVC_PRVDR";
        }
        /// <summary>
        /// Routing nests its own EmailTemplateTxt, which holds restriction notification names not
        /// found in Constants.EmailTemplateTxt.
        /// </summary>
        public static class Routing
        {
            public static class EmailTemplateTxt
            {
                public const string MANUAL_RESTRICTION_NOTIFICATION = "MANUAL_RESTRICTION_NOTIFICATION";
                public const string MANUAL_RESTRICTION_NOTIFICATION_SMRY = "MANUAL_RESTRICTION_NOTIFICATION_SMRY";
            }
        }
        /// <summary>
        /// "S", the same letter as AccountStatus.AccountSuspendedOther and
        /// EntClientStatusCodes.SUSPENDEDOTHERS.
        /// </summary>
        public const string SUSPEND_CD = "S";
        /// <summary>
        /// T0028 is the same text as the file type named in CreateT0028FileForCviewIntrastate.
        /// </summary>
        public static class SaferVersion
        {
            public const string T0028 = "T0028";
        }
        public static class SalesTaxBatchRecStat
        {
            public const string OUTSTANDING = "OUTSTANDING";
        }
        public static class ScreenID
        {
            public const string Payment_Confirmation = "Payment_Confirmation";
            public const string UC_DOMTRUCKPURCHPERMIT = "UC_DOMTRUCKPURCHPERMIT";
        }
        public static class SearchFunction
        {
            public const string EOU = "EOU";
        }
        /// <summary>
        /// AXT is not a key of SupplementType, so looking it up there fails. ServiceTypeCode.DEV is
        /// a key and gives "DELETE VEHICLE".
        /// </summary>
        public static class ServiceCode
        {
            public const string AXT = "AXT";
        }
        public static class ServiceTypeCode
        {
            public const string AXT = "AXT";
            public const string DEV = "DEV";
        }
        /// <summary>
        /// ADD_VEHICLE is "AVE", the SupplementType key for "ADD VEHICLE". AUDIT is the word
        /// "AUDIT", not the code AUD.
        /// </summary>
        public static class ServiceTypes
        {
            public const string ADD_VEHICLE = "AVE";
            public const string AUDIT = "AUDIT";
            public const string EXPIRED_OUT_OF_STATE = "EXPIRED_OUT_OF_STATE";
            public const string EXPIRED_UNREGISTERED = "EXPIRED_UNREGISTERED";
        }
        /// <summary>
        /// INVOICED is a word here, unlike InvoiceStatus.INVOICED ("I").
        /// </summary>
        public static class SessionStatus
        {
            public const string INVOICED = "INVOICED";
        }
        public static class SessionTimeOut
        {
            public const string TotalMinutes = "TotalMinutes";
        }
        public static bool ShowAPVendorDetails { get; set; }
        /// <summary>
        /// Several switches concern the same intrastate flow
        /// (ShowAllCviewErrorsAsWarningForIntrastate, SkipMilageAndWeightPageForIntrastate), but
        /// each is set on its own.
        /// </summary>
        public static bool ShowAllCviewErrorsAsWarningForIntrastate { get; set; }
        public static bool ShowCustomerDocumentsOnAccount { get; set; }
        public static bool ShowThirdPartyGlCodeDistribution { get; set; }
        public static bool ShowWarningForUCR { get; set; }
        public static bool SkipMilageAndWeightPageForIntrastate { get; set; }
        /// <summary>A user's status (MV_USER.USER_STATUS_IND) and its text; the user pages list it, P only for mobile users.</summary>
        public static readonly Dictionary<string, string> Status = new Dictionary<string, string> { { "A", "Active" }, { "I", "Inactive" }, { "P", "Pending" } };
        /// <summary>
        /// Starts empty. Supplement status texts are not taken from SupplementType, which maps
        /// supplement type codes.
        /// </summary>
        public static readonly Dictionary<string, string> SuppStatus = new Dictionary<string, string>();
        /// <summary>
        /// Every code here (AAC, AFL, CFF, CFN, EOD, EOU, RWC) is a key of SupplementType, so each
        /// lookup succeeds. For example, CFF gives "CHANGE CARRIER TYPE".
        /// </summary>
        public static class SuppTypes
        {
            public const string AAC = "AAC";
            public const string AFL = "AFL";
            public const string CFF = "CFF";
            public const string CFN = "CFN";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
            public const string RWC = "RWC";
        }
        /// <summary>
        /// Only CHANGE_CARRIER_TYPE holds a supplement code ("CFF"). The other values are words
        /// that are not keys of SupplementType.
        /// </summary>
        public static class SupplementServiceTypes
        {
            public const string AMEND_VEHICLE = "AMEND_VEHICLE";
            public const string CHANGE_CARRIER_TYPE = "CFF";
            public const string COMBINED = "COMBINED";
            public const string DELETE_VEHICLE = "DELETE_VEHICLE";
            public const string FLEET_TRANSFER = "FLEET_TRANSFER";
            public const string WEIGHT_CHANGE = "WEIGHT_CHANGE";
        }
        /// <summary>The supplement types by code, each named as the IRP menu item that opens it (the page header finds its
        /// function by this name; the supplement tracking report names its rows so).</summary>
        public static readonly Dictionary<string, string> SupplementType = new Dictionary<string, string>
        {
            { "AAC", "NEW ACCOUNT" }, { "AFL", "NEW FLEET" }, { "RWC", "RENEWAL" }, { "AVE", "ADD VEHICLE" }, { "AXV", "ADD WITH TRANSFER VEHICLE" },
            { "CFN", "CHANGE DBA NAME" }, { "CMB", "COMBINED" }, { "CVF", "AMEND VEHICLE WITH FEE" }, { "CVN", "AMEND VEHICLE WITHOUT FEE" },
            { "DEV", "DELETE VEHICLE" }, { "VCV", "VIN CORRECTION" }, { "RCC", "REPLACE CAB CARD" }, { "RTG", "REPLACE PLATE" }, { "REI", "REINSTATEMENT" },
            { "AJU", "ADD JURISDICTION" }, { "XFF", "FLEET TO FLEET TRANSFER" }, { "CFF", "CHANGE CARRIER TYPE" }, { "CWT", "UPDATE WEIGHT GROUP" },
            { "EOD", "ERROR CORRECTION" }, { "EOU", "UNDO VEHICLE" }, { "AUD", "AUDIT" }, { "RST", "REPLACE STICKER" },
        };
        /// <summary>
        /// CMB, CWT and DEV are keys of SupplementType ("COMBINED", "UPDATE WEIGHT GROUP", "DELETE
        /// VEHICLE").
        /// </summary>
        public static class SupplementTypeInd
        {
            public const string CMB = "CMB";
            public const string CWT = "CWT";
            public const string DEV = "DEV";
        }
        public static class SuspensionLetterCodes
        {
            public const string PrismSuspensionLetter = "PrismSuspensionLetter";
            public const string RenewalPlateReturnLetter = "RenewalPlateReturnLetter";
        }
        public static class SuspensionLetterTypes
        {
            public const string DeliquencyFinalPayment = "DeliquencyFinalPayment";
            public const string DeliquencyTear = "DeliquencyTear";
            public const string SuspensionAudit = "SuspensionAudit";
            public const string SuspensionFinalPayment = "SuspensionFinalPayment";
            public const string SuspensionTear = "SuspensionTear";
        }
        public static class Symbols
        {
            public const string SPLIT_SYMBOL_TO = "SPLIT_SYMBOL_TO";
        }
        /// <summary>
        /// NON_BILLED holds the text "NON BILLED TA", while NOT_PAID and PAID are the one-letter
        /// codes N and P.
        /// </summary>
        public static class TearReportTypes
        {
            public const string NON_BILLED = "NON BILLED TA";
            public const string NOT_PAID = "N";
            public const string PAID = "P";
        }
        public const string Temporary = "T";
        /// <summary>
        /// TTLFUNCTION equals CodeTable.TTLFUNCTION. PMTTYPE appears only here.
        /// </summary>
        public static class TransCodeDescription
        {
            public const string PMTTYPE = "PMTTYPE";
            public const string TTLFUNCTION = "TTLFUNCTION";
        }
        public static class UI
        {
            public const string LCS = "LCS";
        }
        public static class UICOperations
        {
            public const string GetDenialInfo = "GetDenialInfo";
        }
        public static class UICProjectReference
        {
            public const string VELLENOService = "VELLENOService";
        }
        public const string UNIT_100 = "UNIT_100";
        /// <summary>
        /// "U". Action.UPDATE is the word "UPDATE".
        /// </summary>
        public const string UPDATE = "U";
        public static class UpdateProfileAction
        {
            public const string UPDATE_PROFILE = "UPDATE_PROFILE";
        }
        public static partial class Urls
        {
            public static partial class CrystalRepots
            {
                /// <summary>
                /// Each report name equals its value and carries no extension. Language variants
                /// are told apart by differing suffixes (_fr, _FR, Fr, French), so a report must be
                /// picked by its exact constant, not by adding a suffix.
                /// </summary>
                public const string AAVTException40000Report = "AAVTException40000Report";
                public const string ACHDetailsReport = "ACHDetailsReport";
                public const string AccountListReport = "AccountListReport";
                public const string AccountPaidReport = "AccountPaidReport";
                public const string AdministrationFeeRevenueReport = "AdministrationFeeRevenueReport";
                public const string AdministrativeOverriden = "AdministrativeOverriden";
                public const string AgingReport = "AgingReport";
                public const string AuditAssessment_Initial = "AuditAssessment_Initial";
                public const string AuditAssessment_Official = "AuditAssessment_Official";
                public const string AuditInvBilling = "AuditInvBilling";
                public const string AuditInvBillingMultiple = "AuditInvBillingMultiple";
                public const string AuditInvJur = "AuditInvJur";
                public const string AuditInvJurCMV = "AuditInvJurCMV";
                public const string AuditLetterIntent = "AuditLetterIntent";
                public const string AuditManulPermitReport = "AuditManulPermitReport";
                public const string AuditSelection_AcByWeight = "AuditSelection_AcByWeight";
                public const string AuditSelection_Detail = "AuditSelection_Detail";
                public const string AuditSelection_sampling = "AuditSelection_sampling";
                public const string AuditSelection_schedulingVeh = "AuditSelection_schedulingVeh";
                public const string AuditSelection_stratification = "AuditSelection_stratification";
                public const string AuditSelection_stratification_E = "AuditSelection_stratification_E";
                public const string AuditSelection_summary = "AuditSelection_summary";
                public const string AuditSelection_summary_year = "AuditSelection_summary_year";
                public const string AuditTracking_AuditExchangeReport = "AuditTracking_AuditExchangeReport";
                public const string AuditUniformTrnsmitttal = "AuditUniformTrnsmitttal";
                public const string AvailableEscrow = "AvailableEscrow";
                public const string AvdChart = "AvdChart";
                public const string BalanceBondReport = "BalanceBondReport";
                public const string BankDepositControl = "BankDepositControl";
                public const string BankDepositControlForAll = "BankDepositControlForAll";
                public const string BondExpiringReport = "BondExpiringReport";
                public const string BondRevokedCarriers = "BondRevokedCarriers";
                public const string CCPaymentReport = "CCPaymentReport";
                public const string CHDataUploadCustomerReport = "CHDataUploadCustomerReport";
                public const string CHDataUploadExceptionReport = "CHDataUploadExceptionReport";
                public const string CHDataUploadVerifyReport = "CHDataUploadVerifyReport";
                public const string CVISNActivity = "CVISNActivity";
                public const string CabCardIntraStatePrint = "CabCardIntraStatePrint";
                public const string CabCardPrint = "CabCardPrint";
                public const string CancelPaymentFeeCodeDistribution = "CancelPaymentFeeCodeDistribution";
                public const string CarrierReport = "CarrierReport";
                public const string CashDetailsReport = "CashDetailsReport";
                public const string CashDrawerHoldReport = "CashDrawerHoldReport";
                public const string ChequeDetailsReport = "ChequeDetailsReport";
                public const string ChequeNotification = "ChequeNotification";
                public const string ClearingHouseDetailReport = "ClearingHouseDetailReport";
                public const string ClearingHouseSummaryReport = "ClearingHouseSummaryReport";
                public const string ClosedPaymentBatch = "ClosedPaymentBatch";
                public const string CountyAppraiser = "CountyAppraiser";
                public const string CountyUseTaxReport = "CountyUseTaxReport";
                public const string CoverSheet = "CoverSheet";
                public const string CoverSheet_fr = "CoverSheet_fr";
                public const string CreditCard_Information = "CreditCard_Information";
                public const string CreditCardetailsReport = "CreditCardetailsReport";
                public const string CustomerDetail = "CustomerDetail";
                public const string DailyCountyDetail = "DailyCountyDetail";
                public const string DailyDetailLedgerReport = "DailyDetailLedgerReport";
                public const string DailyDetailLedgerReportCMV = "DailyDetailLedgerReportCMV";
                public const string DailyLedgerReport = "DailyLedgerReport";
                public const string DailyPermitReport = "DailyPermitReport";
                public const string DailySummaryReport = "DailySummaryReport";
                public const string DailyUserInventoryReport = "DailyUserInventoryReport";
                public const string DeleteVehLetterJur = "DeleteVehLetterJur";
                public const string DeleteVehicleLetter1 = "DeleteVehicleLetter1";
                public const string DeleteVehicleLetter2 = "DeleteVehicleLetter2";
                public const string DeleteVehicleLetter3 = "DeleteVehicleLetter3";
                public const string DeleteVehicleRefundForForeignJurisdiction = "DeleteVehicleRefundForForeignJurisdiction";
                public const string DepositInfoForUSD = "DepositInfoForUSD";
                public const string DepositeFinancial = "DepositeFinancial";
                public const string DetailUserReport = "DetailUserReport";
                public const string DocumentTrackingDetails = "DocumentTrackingDetails";
                public const string ENTDailyDetailLedgerReport = "ENTDailyDetailLedgerReport";
                public const string ENTSummaryLedgerReport = "ENTSummaryLedgerReport";
                public const string EcTransmittalRecap = "EcTransmittalRecap";
                public const string EntRenewalNoticeHAPReport = "EntRenewalNoticeHAPReport";
                public const string EntRenewalNoticeHMPReport = "EntRenewalNoticeHMPReport";
                public const string EntWebSummaryLedger = "EntWebSummaryLedger";
                public const string EntWebSummaryLedgerforUnpaid = "EntWebSummaryLedgerforUnpaid";
                public const string EquipmentByUSDOTReport = "EquipmentByUSDOTReport";
                public const string ErrorCorrectionInvoiceReport = "ErrorCorrectionInvoiceReport";
                public const string ErrorCorrectionInvoiceReport_FR = "ErrorCorrectionInvoiceReport_FR";
                public const string FeeCodeDistributionDetail = "FeeCodeDistributionDetail";
                public const string FeeCodeDistributionSummary = "FeeCodeDistributionSummary";
                public const string GVWFeesReport = "GVWFeesReport";
                public const string GVW_Grater_Thane54999 = "GVW_Grater_Thane54999";
                public const string GenerateAddressLabel = "GenerateAddressLabel";
                public const string HandwrittenPermitReport = "HandwrittenPermitReport";
                public const string HazMatPmt = "HazMatPmt";
                public const string HazWastePmt = "HazWastePmt";
                public const string IRPRefundDetailsReport = "IRPRefundDetailsReport";
                public const string IRPRefundDetailsReportSummary = "IRPRefundDetailsReportSummary";
                public const string IRPRefundDetailsReportSummaryOOS = "IRPRefundDetailsReportSummaryOOS";
                public const string IRPRefundNotice = "IRPRefundNotice";
                public const string IRPRefundNoticeFr = "IRPRefundNoticeFr";
                public const string IRPRefundSummeryReport = "IRPRefundSummeryReport";
                public const string IftaCrdtRemoveReport = "IftaCrdtRemoveReport";
                public const string IftaIrpInvoiceReport = "IftaIrpInvoiceReport";
                public const string InstallmentAgreement = "InstallmentAgreement";
                public const string IntrastateInvoiceDocReport = "IntrastateInvoiceDocReport";
                public const string InvoiceAdminjurFees = "InvoiceAdminjurFees";
                public const string InvoiceAdminjurFeesFrench = "InvoiceAdminjurFeesFrench";
                public const string InvoiceDocReport = "InvoiceDocReport";
                public const string InvoiceIrpJurFees = "InvoiceIrpJurFees";
                public const string InvoiceIrpJurFeesFrench = "InvoiceIrpJurFeesFrench";
                public const string InvoicePrint = "InvoicePrint";
                public const string InvoicePrintFrench = "InvoicePrintFrench";
                public const string InvoiceUnitJurFees = "InvoiceUnitJurFees";
                public const string InvoiceUnitJurFeesFrench = "InvoiceUnitJurFeesFrench";
                public const string InvoiceUnitJurFeesIntrastate = "InvoiceUnitJurFeesIntrastate";
                public const string InvoiceVehicleUnitJurFees = "InvoiceVehicleUnitJurFees";
                public const string InvoiceVehicleUnitJurFeesFrench = "InvoiceVehicleUnitJurFeesFrench";
                public const string IrpReportTransmittal = "IrpReportTransmittal";
                public const string IrpSummaryTransmittals = "IrpSummaryTransmittals";
                public const string IssuedInventoryReport = "IssuedInventoryReport";
                public const string JurisdictionDistFeeReport = "JurisdictionDistFeeReport";
                public const string LockingProcessSummary = "LockingProcessSummary";
                public const string MISCDailyDetailLedgerReport = "MISCDailyDetailLedgerReport";
                public const string MISCSummaryLedgerReport = "MISCSummaryLedgerReport";
                public const string MV1Report = "MV1Report";
                public const string MV2Report = "MV2Report";
                public const string MiscellaneousFeeInvoice = "MiscellaneousFeeInvoice";
                public const string MiscellaneousFeeReport = "MiscellaneousFeeReport";
                public const string NonBilledTearRep = "NonBilledTearRep";
                public const string NonRenewAccountReport = "NonRenewAccountReport";
                public const string NoticeOfFleetInActive = "NoticeOfFleetInActive";
                public const string NoticeOfInstallmentplanSuspension = "NoticeOfInstallmentplanSuspension";
                public const string NoticeOfInstallmentplanwarning = "NoticeOfInstallmentplanwarning";
                public const string NoticeOfLienCarrier = "NoticeOfLienCarrier";
                public const string NoticeOfLienCarrierRegisterOfDeeds = "NoticeOfLienCarrierRegisterOfDeeds";
                public const string NoticeOfLienRegOfDeeds = "NoticeOfLienRegOfDeeds";
                public const string NoticeOfQuartLien = "NoticeOfQuartLien";
                public const string NoticeOfSuspWarningForQurtSupp = "NoticeOfSuspWarningForQurtSupp";
                public const string NoticeOfSuspWarningWithListOfVeh = "NoticeOfSuspWarningWithListOfVeh";
                public const string NoticePendingDocSusLocking = "NoticePendingDocSusLocking";
                public const string NoticePendingDocSusWarng = "NoticePendingDocSusWarng";
                public const string NoticeSuspWarningWithOutQuarterly = "NoticeSuspWarningWithOutQuarterly";
                public const string NoticeSuspension = "NoticeSuspension";
                public const string OORefundNotice = "OORefundNotice";
                public const string OffLoadTravelPmt = "OffLoadTravelPmt";
                public const string OffcStatByUserNOffcSuppType = "OffcStatByUserNOffcSuppType";
                public const string OfficeStatusPerformanceReport = "OfficeStatusPerformanceReport";
                public const string OriginalsNotPaidTemplatePath = "OriginalsNotPaidTemplatePath";
                public const string PERMITDailyDetailLedgerReport = "PERMITDailyDetailLedgerReport";
                public const string PERMITSummaryLedgerReport = "PERMITSummaryLedgerReport";
                public const string PaymentCancellation = "PaymentCancellation";
                public const string PaymentCancellationCC = "PaymentCancellationCC";
                public const string PaymentDetailWithDenial = "PaymentDetailWithDenial";
                public const string PaymentReceiptIRPOO = "PaymentReceiptIRPOO";
                public const string PaymentReceiptOOReport = "PaymentReceiptOOReport";
                public const string PrePaidAccountForAllAccount = "PrePaidAccountForAllAccount";
                public const string PrePaidEscrow = "PrePaidEscrow";
                public const string PrepaidAccounts = "PrepaidAccounts";
                public const string PrismOOSFinalLetter = "PrismOOSFinalLetter";
                public const string PrismOOSFinalLetterTag = "PrismOOSFinalLetterTag";
                public const string PrismQuaterlyReport = "PrismQuaterlyReport";
                public const string PrismReinstatementLetter = "PrismReinstatementLetter";
                public const string PrismReinstatementLetterVehList = "PrismReinstatementLetterVehList";
                public const string PrismRenewalPlateReturnLetter = "PrismRenewalPlateReturnLetter";
                public const string Prism_Quarterly_Report = "Prism_Quarterly_Report";
                public const string RefundApprovedLetter = "RefundApprovedLetter";
                public const string RefundRejectLetter = "RefundRejectLetter";
                public const string RemainingInventoryReport = "RemainingInventoryReport";
                public const string SecurityRolesFunctionsReport = "SecurityRolesFunctionsReport";
                public const string SecurityUsersReport = "SecurityUsersReport";
                public const string ServiceProviderAccount = "ServiceProviderAccount";
                public const string ServiceProviderNotification = "ServiceProviderNotification";
                public const string ShippinPrint = "ShippinPrint";
                public const string SoarJournal = "SoarJournal";
                public const string StaleDatedSupplements = "StaleDatedSupplements";
                public const string StopTitleOrder = "StopTitleOrder";
                public const string SummaryIntExtUser = "SummaryIntExtUser";
                public const string SummaryLedgerReport = "SummaryLedgerReport";
                public const string SummaryLedgerReportCMV = "SummaryLedgerReportCMV";
                public const string SupplementKeyedReport = "SupplementKeyedReport";
                public const string SupplementKeyedReportPermit = "SupplementKeyedReportPermit";
                public const string SupplementTrackingReport = "SupplementTrackingReport";
                public const string SupplementsNotPaid = "SupplementsNotPaid";
                public const string SupplementsNotPaidPath = "SupplementsNotPaidPath";
                public const string SuspentionReport = "SuspentionReport";
                public const string TEARCMVPrint = "TEARCMVPrint";
                public const string TEARPrint = "TEARPrint";
                public const string TaxWarrantCarrier = "TaxWarrantCarrier";
                public const string TaxWarrantVehLetterOfCounty = "TaxWarrantVehLetterOfCounty";
                public const string TaxWarrantVehList = "TaxWarrantVehList";
                public const string TaxWarrantVehRegisterDeeds = "TaxWarrantVehRegisterDeeds";
                public const string TearReinstatement = "TearReinstatement";
                public const string TearRep = "TearRep";
                public const string TemporaryBreakdownPermit = "TemporaryBreakdownPermit";
                public const string TotalOfficeRecordCountReport = "TotalOfficeRecordCountReport";
                public const string TransacationEnquiry = "TransacationEnquiry";
                public const string TransmittalNotice = "TransmittalNotice";
                public const string TransmittalRecapJur = "TransmittalRecapJur";
                public const string TransmittalRecapReportByCustomer = "TransmittalRecapReportByCustomer";
                public const string UniformTransmittalNotice = "UniformTransmittalNotice";
                public const string UnitStatusReport = "UnitStatusReport";
                public const string UnladenWeightPmt = "UnladenWeightPmt";
                public const string UnusedEscrow = "UnusedEscrow";
                public const string VehSafeVehIdentifiedUnsafe = "VehSafeVehIdentifiedUnsafe";
                public const string VehicleOwnershipLetter = "VehicleOwnershipLetter";
                public const string VehiclePermitReport = "VehiclePermitReport";
                public const string VehicleSafetyForBackAsSafe = "VehicleSafetyForBackAsSafe";
                public const string VehicleVerificationNotification = "VehicleVerificationNotification";
                public const string VoucherReport = "VoucherReport";
                public const string WebSummaryLedger = "WebSummaryLedger";
                public const string YearEndVehicle = "YearEndVehicle";
                public const string jurisdictionfeeReport = "jurisdictionfeeReport";
            }
            /// <summary>
            /// These hold their own names, not paths. The folder paths are in ReportFolderPath.
            /// </summary>
            public const string FAQ_FILE_PATH = "FAQ_FILE_PATH";
            public const string FAQ_FRENCH_FILE_PATH = "FAQ_FRENCH_FILE_PATH";
            public const string HELP_FILE_ENTERPRISE = "HELP_FILE_ENTERPRISE";
            public const string HELP_FILE_EXTERNAL_ENTERPRISE = "HELP_FILE_EXTERNAL_ENTERPRISE";
            public const string HELP_FILE_EXTERNAL_FTAX = "HELP_FILE_EXTERNAL_FTAX";
            public const string HELP_FILE_EXTERNAL_IFTA = "HELP_FILE_EXTERNAL_IFTA";
            public const string HELP_FILE_EXTERNAL_IRP = "HELP_FILE_EXTERNAL_IRP";
            public const string HELP_FILE_EXTERNAL_PRMT = "HELP_FILE_EXTERNAL_PRMT";
            public const string HELP_FILE_FTAX = "HELP_FILE_FTAX";
            public const string HELP_FILE_IFTA = "HELP_FILE_IFTA";
            public const string HELP_FILE_IRP = "HELP_FILE_IRP";
            public const string HELP_FILE_PRMT = "HELP_FILE_PRMT";
            /// <summary>
            /// Names of responses and calls, each held as its own text.
            /// </summary>
            public static class MockMCECustomerFilePath
            {
                public const string CustomerInformationResponse = "CustomerInformationResponse";
                public const string IFTAStatusUpdatebacktoMCE = "IFTAStatusUpdatebacktoMCE";
                public const string IRPStatusUpdatebacktoMCE = "IRPStatusUpdatebacktoMCE";
                public const string InsuranceInformationResponse = "InsuranceInformationResponse";
                public const string OPAStatusUpdatebacktoMCE = "OPAStatusUpdatebacktoMCE";
                public const string QueryProgramInfoResponse = "QueryProgramInfoResponse";
                public const string VerifyEPaymentResponse = "VerifyEPaymentResponse";
                public const string doPostEPaymentProcess = "doPostEPaymentProcess";
                public const string doPostNSFUpdatetoMCE = "doPostNSFUpdatetoMCE";
                public const string doProcessCreditTransaction = "doProcessCreditTransaction";
            }
            public static class RenewalNoticeFileName
            {
                public const string RenewalUpCtlOutFile = "RenewalUpCtlOutFile";
                public const string RenewalUpOutFile = "RenewalUpOutFile";
            }
        }
        /// <summary>
        /// ALL equals FleetTypes.ALL. BatchProcess keeps its mixed case.
        /// </summary>
        public static class UserId
        {
            public const string ALL = "ALL";
            public const string BatchProcess = "BatchProcess";
        }
        /// <summary>A user's type (MV_USER.USER_TYPE) and its text: I internal (ControllerConstants.INTERNAL_USER), W a carrier's web
        /// user, E an external agent, D a mobile user (the mobile user pages keep only D and E).</summary>
        public static readonly Dictionary<string, string> UserType = new Dictionary<string, string> { { "I", "Internal" }, { "W", "Web" }, { "E", "External" }, { "D", "Mobile" } };
        public const string VEH = "VEH";
        /// <summary>
        /// "VEH", like the top-level VEH and DocCategory.VEH.
        /// </summary>
        public static class VehOrPlateSearchType
        {
            public const string VEH = "VEH";
        }
        public static class VehicleAddressType
        {
            public const string PHYSICAL = "PHYSICAL";
        }
        /// <summary>
        /// Non is "N", while Estimated and Estimated2 hold their own names.
        /// </summary>
        public static class VehicleConst
        {
            public const string Estimated = "Estimated";
            public const string Estimated2 = "Estimated2";
            public const string Non = "N";
        }
        public static class VehicleCustomerType
        {
            public const string BUSINESS = "BUSINESS";
        }
        public static partial class VehicleSafetyOperationCode
        {
            /// <summary>
            /// VehicleSafetyOperations maps codes to these values: "1" to GENREPORT, "2" to
            /// UPDATE_ACCOUNT_VEHICLE_STATUS and "3" to GENERATE_PRISM_LETTER.
            /// </summary>
            public const string GENERATE_PRISM_LETTER = "GENERATE_PRISM_LETTER";
            public const string GENREPORT = "GENREPORT";
            public const string UPDATE_ACCOUNT_VEHICLE_STATUS = "UPDATE_ACCOUNT_VEHICLE_STATUS";
        }
        /// <summary>The vehicle safety batch's operations by their code (VEHSFTYLIST, the batch page's list): what its run does.</summary>
        public static readonly Dictionary<string, string> VehicleSafetyOperations = new Dictionary<string, string> { { "1", VehicleSafetyOperationCode.GENREPORT }, { "2", VehicleSafetyOperationCode.UPDATE_ACCOUNT_VEHICLE_STATUS }, { "3", VehicleSafetyOperationCode.GENERATE_PRISM_LETTER }, { "4", VehicleSafetyOperationCode.All } };
        /// <summary>
        /// SUSPENDED is the short "SUS", while ACTIVE and DELETED are full words. None of them
        /// equals FleetVehicleStatus's one-letter A or D.
        /// </summary>
        public static class VehicleStatus
        {
            public const string ACTIVE = "ACTIVE";
            public const string DELETED = "DELETED";
            public const string SUSPENDED = "SUS";
            public const string cshtml = "cshtml";
        }
        /// <summary>
        /// Starts empty, as do WaiverReasons and the other maps filled at run time.
        /// </summary>
        public static readonly Dictionary<string, string> VehicleStatusList = new Dictionary<string, string>();
        public static class VehicleSuspension
        {
            public const string VehicleLevelSuspension = "VehicleLevelSuspension";
        }
        /// <summary>
        /// P and T. PowerUnit's P is the same letter as the paid, posted and proxy codes elsewhere.
        /// </summary>
        public static class VehicleType
        {
            public const string PowerUnit = "P";
            public const string Trailor = "T";
        }
        /// <summary>
        /// Only ASCII letters and digits pass, so a space, a hyphen or an accented letter fails.
        /// The * lets a value of any length match, none included, so length limits need their own
        /// check.
        /// </summary>
        public const string VehicleUnitNoRegEx = "^[A-Za-z0-9]*$";
        /// <summary>
        /// "WEB", a short value, unlike WEB_USER_ID_PREFIX and WEB_USER_PASSWORD_PREFIX, which hold
        /// their own names.
        /// </summary>
        public const string WEB_OFFICEID = "WEB";
        public const string WEB_USER_ID_PREFIX = "WEB_USER_ID_PREFIX";
        public const string WEB_USER_PASSWORD_PREFIX = "WEB_USER_PASSWORD_PREFIX";
        public const string WV = "WV";
        public const string WY = "WY";
        public static readonly Dictionary<string, string> WaiverReasons = new Dictionary<string, string>();
        public static class WebProcessing
        {
            public const string PRIORITY = "PRIORITY";
            public const string STATUS = "STATUS";
        }
        /// <summary>
        /// WebSocketRequestType is nested, as WebSocket.WebSocketRequestType.Purchase.
        /// WebSocketHTTPSURL holds its own name, not an address.
        /// </summary>
        public static class WebSocket
        {
            public const string WebSocketHTTPSURL = "WebSocketHTTPSURL";
            public static class WebSocketRequestType
            {
                public const string Cancel = "Cancel";
                public const string Credential = "Credential";
                public const string IrpCredential = "IrpCredential";
                public const string POSPAID = "POSPAID";
                public const string PRMTCredential = "PRMTCredential";
                public const string Purchase = "Purchase";
            }
        }
        /// <summary>
        /// Holds the same five values as WebSummaryLedgerReportNames, so a code from one class
        /// equals the name from the other.
        /// </summary>
        public static class WebSummaryLedgerReportCodes
        {
            public const string PAID_WEBSUMMARY = "PAID_WEBSUMMARY";
            public const string PENDING_POST_WEBSUMMARY = "PENDING_POST_WEBSUMMARY";
            public const string REMAINING_WEBSUMMARY = "REMAINING_WEBSUMMARY";
            public const string SUCCESSFULLY_PAID_WEBSUMMARY = "SUCCESSFULLY_PAID_WEBSUMMARY";
            public const string UNPAID_WEBSUMMARY = "UNPAID_WEBSUMMARY";
        }
        public static class WebSummaryLedgerReportNames
        {
            public const string PAID_WEBSUMMARY = "PAID_WEBSUMMARY";
            public const string PENDING_POST_WEBSUMMARY = "PENDING_POST_WEBSUMMARY";
            public const string REMAINING_WEBSUMMARY = "REMAINING_WEBSUMMARY";
            public const string SUCCESSFULLY_PAID_WEBSUMMARY = "SUCCESSFULLY_PAID_WEBSUMMARY";
            public const string UNPAID_WEBSUMMARY = "UNPAID_WEBSUMMARY";
        }
        public const string WeblocationOOForRMS = "WeblocationOOForRMS";
        /// <summary>
        /// Approved and Pending in mixed case. "PENDING" from RefundStatus or ENTFunctions does not
        /// equal Pending under ordinal comparison.
        /// </summary>
        public static class WebprocessingDocStatus
        {
            public const string Approved = "Approved";
            public const string Pending = "Pending";
        }
        /// <summary>The counting days by DayOfWeek (Sunday first), as 016's suspension batch's worked example has it: Monday to Friday.</summary>
        public const string WeekDaysForInstallmentPenalty = "NYYYYYN";
        /// <summary>
        /// Shares three values with QueryMap and adds MV_CUST_CR_ESCROW, which is a different
        /// string from the top-level MV_CUST_CR_ESCROW_AVAILABLE.
        /// </summary>
        public static class WelvidexMapName
        {
            public const string ENTINVOICEDTOS = "ENTINVOICEDTOS";
            public const string INVOICEVOS = "INVOICEVOS";
            public const string MV_CART = "MV_CART";
            public const string MV_CUST_CR_ESCROW = "MV_CUST_CR_ESCROW";
        }
        public static class WgtGrpType
        {
            public const string PowerUnit = "PowerUnit";
            public const string SemiTrailer = "SemiTrailer";
        }
        /// <summary>
        /// CHAR_Y is a string despite its name, not a char, so it compares with string values and
        /// not with BatchCredentialStatus-style chars.
        /// </summary>
        public static class YesNoFlag
        {
            public const string CHAR_Y = "Y";
        }
        /// <summary>
        /// YesNoFlags.NO and YesNoOptions.YES are the words "NO" and "YES", not the letters N and
        /// Y.
        /// </summary>
        public static class YesNoFlags
        {
            public const string NO = "NO";
        }
        public static class YesNoOptions
        {
            public const string YES = "YES";
        }
        /// <summary>
        /// A minimum length of five: "12345" passes a length check against it, and "1234" fails.
        /// </summary>
        public static class ZipCodeMinLength
        {
            public const int minUSZip = 5;
        }
        /// <summary>
        /// Like VehicleUnitNoRegEx, but it also allows the space character. Tabs and other
        /// whitespace still fail.
        /// </summary>
        public const string allowedCharacters = "^[A-Za-z0-9 ]*$";
        /// <summary>
        /// Both fields refer to one dictionary, so an Add through either shows in the other. It
        /// relies on ApplicationTypeFullName being initialised first, which holds here because
        /// static field initializers in one declaration run in textual order. Placed above that
        /// field, or in another declaration of the partial class, it could read null.
        /// </summary>
        public static readonly Dictionary<string, string> appTypeFullName = ApplicationTypeFullName;
        /// <summary>
        /// Button text names, each held as its own text. ConfirmCancelVehilce keeps its spelling in
        /// the value.
        /// </summary>
        public static class cancelButtonText
        {
            public const string CancelVehicle = "CancelVehicle";
            public const string ConfirmCancel = "ConfirmCancel";
            public const string ConfirmCancelVehilce = "ConfirmCancelVehilce";
        }
        /// <summary>
        /// PREPAID is "PREPAID", equal to RefundReasonCd.PREPAID but not to PayTypedESC.PRE_PAY
        /// ("PRE-PAID").
        /// </summary>
        public static class changeAmtStatus
        {
            public const string ACCOUNT_CREDIT = "ACCOUNT_CREDIT";
            public const string PREPAID = "PREPAID";
        }
        /// <summary>
        /// A weight unit switch with one process-wide value.
        /// </summary>
        public static bool checkWgtInKgs { get; set; }
        /// <summary>
        /// Keys are short, not int. fltMMDescription[3] compiles because the constant 3 converts,
        /// but an int variable needs a cast: fltMMDescription[(short)date.Month] gives "March" for
        /// month 3. The names are fixed English and do not follow the current culture.
        /// </summary>
        public static readonly Dictionary<short, string> fltMMDescription = new Dictionary<short, string> { { 1, "January" }, { 2, "February" }, { 3, "March" }, { 4, "April" }, { 5, "May" }, { 6, "June" }, { 7, "July" }, { 8, "August" }, { 9, "September" }, { 10, "October" }, { 11, "November" }, { 12, "December" } };
        /// <summary>
        /// Starts empty. fleet type texts live in AuditTracking.FleetTypesDic and CMVFleetTypes,
        /// not here.
        /// </summary>
        public static readonly Dictionary<string, string> getFleetType = new Dictionary<string, string>();
        /// <summary>An installment's name by its plan number; the installment payment page also looks up the all-quarters pick (PlanNos.AllQuarter), whose label it then replaces by the remaining quarters'.</summary>
        public static readonly Dictionary<string, string> getQuarterName = new Dictionary<string, string> { { "1", "FIRST" }, { "2", "SECOND" }, { "3", "THIRD" }, { "4", "FOURTH" }, { PlanNos.AllQuarter, "ALL" } };
        /// <summary>
        /// The switches from here on follow ordinal order of their lower-case names. Each holds one
        /// value for the process.
        /// </summary>
        public static bool is0WgtGroupTrailerAvailable { get; set; }
        public static bool isBaseVehFeeExists { get; set; }
        public static bool isBatchMailingAvailable { get; set; }
        public static bool isCashAllowed { get; set; }
        public static bool isCustomerNoEnable { get; set; }
        public static bool isExternalURLforInternalUser { get; set; }
        public static bool isFilterByBodyStyle { get; set; }
        public static bool isSupplementlockingAllowed { get; set; }
        /// <summary>
        /// AVIALABLE and PENDING are three-letter codes, while CANCEL, Consumed and Deleted are
        /// words.
        /// </summary>
        public static class paymentStatusInd
        {
            public const string AVIALABLE = "AVL";         // the product's SQL and checks read an available escrow as 'AVL'
            public const string CANCEL = "CANCEL";
            /// <summary>
            /// Consumed and Deleted are mixed case. string == is ordinal and case-sensitive, so
            /// "CONSUMED" or "DELETED" in a column does not match them.
            /// </summary>
            public const string Consumed = "Consumed";
            public const string Deleted = "Deleted";
            public const string PENDING = "PND";           // and a pending one as "PND" (PaymentController.7's history)
        }
        /// <summary>
        /// Clear in mixed case and ESCROW in upper case. ESCROW equals PayTypedESC.ESCROW and
        /// EscrowReasonCodes.ESCROW.
        /// </summary>
        public static class paymentTypeList
        {
            public const string Clear = "Clear";
            public const string ESCROW = "ESCROW";
        }
        /// <summary>
        /// Starts empty. Supplement type names by code are held in SupplementType.
        /// </summary>
        public static readonly Dictionary<string, string> supplimentTypeFullName = new Dictionary<string, string>();
    }
}
