/*
 * Holds fixed codes, display labels and lookup tables for permit handling, and builds JavaScript
 * snippets and page paths for pop-up windows and module pages. Four properties (UserGroups,
 * QueueTypes, QueuePriorities and ComparisonOperators) fill a shared static dictionary on their
 * first read and then return that same instance to every caller. Every other collection property
 * builds a new collection on each read, so a caller may change its copy without affecting anyone
 * else. EntPhyAddJuris also depends on ODOWSettings.BaseJuris, and GiveJavascriptStringForPopup
 * depends on the current session through UtilSettings.SessionContext.
 */
using ZenleVik;
using GenUtil.Util;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
namespace GenUtil.Util.OO
{
    public partial class ODOWConstants
    {
        /// <summary>
        /// Every member in this file is static or constant, so an instance carries no state of its
        /// own.
        /// </summary>
        public ODOWConstants()
        {
        }

        /// <summary>
        /// Being const, this value is copied into each calling assembly when it is compiled, so
        /// changing it means rebuilding those callers too; the same holds for every const below.
        /// </summary>
        public const string DateSeparator = "/";


        /// <summary>
        /// Returns a new list on each call, so callers may add or remove items freely. Its five
        /// codes are the same, in the same order, as the keys of getPermitName, and the two must be
        /// changed together.
        /// </summary>
        public static List<string> getPermitList()
        {
            List<string> types = new List<string>{"AN","SN","PR","SV","CF"};
            return types;
        }
        /// <summary>
        /// Although it is named like a method, this is a property that builds a new dictionary on
        /// each read. Indexing it with a code outside getPermitList throws KeyNotFoundException, so
        /// use TryGetValue for codes that come from input.
        /// </summary>
        public static Dictionary<string, string> getPermitName
        {
            get { return new Dictionary<string, string> { { "AN", "Annual" }, { "SN", "Single Trip" }, { "PR", "Project" }, { "SV", "SVC" },{ "CF", "Certificate" }}; }
           
        }
        //nf = Number format
        public const string numberFormat = @"##########0.00";
        /// <summary>
        /// These are .NET custom numeric formats: '#' prints a digit only when needed and '0'
        /// always prints one, so 5 formats as "5.00" and 1234.5 as "1234.50". Extra integer digits
        /// are printed even beyond the placeholders, so both formats give the same text and differ
        /// only in their placeholder count.
        /// </summary>
        public const string nf2 = "#################0.00";

        /// <summary>
        /// These short codes are compared as plain strings. WARRANT is also one of the body styles
        /// that getVehicleType treats as a power unit, so changing its value changes that result as
        /// well.
        /// </summary>
        public const string COMBINED_PERMIT = "CP";
        public const string IFTA_DECAL = "DC";
        public const string FUEL_PERMIT = "FP";
        public const string TRIP_PERMIT = "TP";
        public const string WARRANT = "WR";
        public const string TAG = "TG";
        public const string STICKER_A = "A";
        public const string STICKER_B = "B";
        public const string STICKER_D = "D";
        public const string STICKER_P = "P";
        public const string TAG_T = "T";
        public const string TAG_U = "U";

        public const string DAILY_SUMMARY_RECEIPT_REPORT = "Daily Summary Receipt Report";
        public const string DAILY_LEDGER_REPORT = "Daily Ledger Report";
        public const string BatchProcessUserid = "BATCHPROCESS";

        /// <summary>
        /// Each English text has a French twin with the _Fr or _FR suffix; keep both texts of a
        /// pair in step.
        /// </summary>
        public const string UptoTwelveNoon = "Until 12 Noon";
        public const string UptoTwelveNoon_Fr = "Jusqu'à midi";
        public const string OtherGenericSVCPermitName = "Special Vehicle Configuration Permit";
        public const string OtherGenericSVCPermitName_FR = "Permis pour véhicules de configuration exceptionnelle";
        /// <summary>
        /// Both subject texts end in a space, so a number can be appended directly: adding "123"
        /// gives "...Evaluation No. 123".
        /// </summary>
        public const string lblPermitVCESubject = "Oversize/Overweight Permit or Vehicle Configuration Evaluation No. ";
        public const string lblPermitVCESubject_FR = "Permis pour véhicule ou charge de dimensions/poids exceptionnels ou numéro d'évaluation de la configuration du véhicule ";
        public const string ShippingReportTitle = "SHIPPING DOCUMENT";
        public const string ShippingReportTitle_FR = "DOCUMENT D'EXPÉDITION";
        public const string PERMIT_QUEUE_REPORT = "PERMIT QUEUE REPORT";

        public const string FROMANTENAPRINTFLAG = "N";
        public const string DISPLAY_POPUP_IN_MAIN_PAGE = "DisplayPopUpInMainPage";
        public const string PermitScreensTable = "OOSCR";
        public const string AutoIssuePermit = "AIP";
        /// <summary>
        /// Three IDs are held in one comma-separated string with no spaces, so a caller must split
        /// on ',' to get TL9002, TL9006 and TT9002 as separate values.
        /// </summary>
        public const string SeeCondPrismCondIDs = "TL9002,TL9006,TT9002";

        //Weight type in Permit detail page
        public static Dictionary<string, string> WeightType
        {
            // Builds a new dictionary on each read, mapping one-letter weight codes to their
            // labels. Any other letter throws KeyNotFoundException when used with the indexer.
            get { return new Dictionary<string, string> { { "N", "Normal" }, { "R", "Reduced" }, { "E", "Exceptional" } }; }

        }

        // 20 lines
        public static Dictionary<int, string> NumberToNoramWordE
        {
            // The keys come from pre-incrementing i inside each Add: the first Add gets 1 and the
            // twentieth gets 20, so "one" sits under key 1 and "twenty" under key 20. Keys 0 and
            // 21 are absent and throw KeyNotFoundException with the indexer.
            get
            {
                Dictionary<int, string> val = new Dictionary<int, string>();
                int i = 0;
                val.Add(i += 1, "one");
                val.Add(i += 1, "two");
                val.Add(i += 1, "three");
                val.Add(i += 1, "four");
                val.Add(i += 1, "five");
                val.Add(i += 1, "six");
                val.Add(i += 1, "seven");
                val.Add(i += 1, "eight");
                val.Add(i += 1, "nine");
                val.Add(i += 1, "ten");
                val.Add(i += 1, "eleven");
                val.Add(i += 1, "twelve");
                val.Add(i += 1, "thirteen");
                val.Add(i += 1, "fourteen");
                val.Add(i += 1, "fifteen");
                val.Add(i += 1, "sixteen");
                val.Add(i += 1, "seventeen");
                val.Add(i += 1, "eighteen");
                val.Add(i += 1, "nineteen");
                val.Add(i += 1, "twenty");
                return val;
            }
        }
        /// <summary>
        /// The French list uses the same keys 1 to 20, so the same number picks paired words in
        /// both lists; for example, 17 gives "seventeen" here in English and "dix-sept" here in
        /// French.
        /// </summary>
        public static Dictionary<int, string> NumberToNoramWordF
        {
            get
            {
                Dictionary<int, string> val = new Dictionary<int, string>();
                int i = 0;
                val.Add(i += 1, "un");
                val.Add(i += 1, "deux");
                val.Add(i += 1, "trois");
                val.Add(i += 1, "quatre");
                val.Add(i += 1, "cinq");
                val.Add(i += 1, "six");
                val.Add(i += 1, "sept");
                val.Add(i += 1, "huit");
                val.Add(i += 1, "neuf");
                val.Add(i += 1, "dix");
                val.Add(i += 1, "onze");
                val.Add(i += 1, "douze");
                val.Add(i += 1, "treize");
                val.Add(i += 1, "quatorze");
                val.Add(i += 1, "quinze");
                val.Add(i += 1, "seize");
                val.Add(i += 1, "dix-sept");
                val.Add(i += 1, "dix-huit");
                val.Add(i += 1, "dix-neuf");
                val.Add(i += 1, "vingt");
                return val;
            }
        }

        // 20 lines
        public static Dictionary<int, string> NumberToSteerDriveWordE
        {
            // Keys 1 to 3 hold "single", "dual" and "tridem" rather than counting words. From key
            // 4 up to 20, the words are the same as in NumberToNoramWordE.
            get
            {
                Dictionary<int, string> val = new Dictionary<int, string>();
                int i = 0;
                val.Add(i += 1, "single");
                val.Add(i += 1, "dual");
                val.Add(i += 1, "tridem");
                val.Add(i += 1, "four");
                val.Add(i += 1, "five");
                val.Add(i += 1, "six");
                val.Add(i += 1, "seven");
                val.Add(i += 1, "eight");
                val.Add(i += 1, "nine");
                val.Add(i += 1, "ten");
                val.Add(i += 1, "eleven");
                val.Add(i += 1, "twelve");
                val.Add(i += 1, "thirteen");
                val.Add(i += 1, "fourteen");
                val.Add(i += 1, "fifteen");
                val.Add(i += 1, "sixteen");
                val.Add(i += 1, "seventeen");
                val.Add(i += 1, "eighteen");
                val.Add(i += 1, "nineteen");
                val.Add(i += 1, "twenty");
                return val;
            }
        }
        /// <summary>
        /// French twin of NumberToSteerDriveWordE: keys 1 to 3 hold "unique", "double" and
        /// "tridem", and keys 4 to 20 match NumberToNoramWordF.
        /// </summary>
        public static Dictionary<int, string> NumberToSteerDriveWordF
        {
            get
            {
                Dictionary<int, string> val = new Dictionary<int, string>();
                int i = 0;
                val.Add(i += 1, "unique");
                val.Add(i += 1, "double");
                val.Add(i += 1, "tridem");
                val.Add(i += 1, "quatre");
                val.Add(i += 1, "cinq");
                val.Add(i += 1, "six");
                val.Add(i += 1, "sept");
                val.Add(i += 1, "huit");
                val.Add(i += 1, "neuf");
                val.Add(i += 1, "dix");
                val.Add(i += 1, "onze");
                val.Add(i += 1, "douze");
                val.Add(i += 1, "treize");
                val.Add(i += 1, "quatorze");
                val.Add(i += 1, "quinze");
                val.Add(i += 1, "seize");
                val.Add(i += 1, "dix-sept");
                val.Add(i += 1, "dix-huit");
                val.Add(i += 1, "dix-neuf");
                val.Add(i += 1, "vingt");
                return val;
            }
        }
        /// <summary>
        /// Builds a new dictionary of seven one-letter application type codes on each read.
        /// </summary>
        public static Dictionary<string, string> AppTypeCodeDesc
        {
            get
            {
                return new Dictionary<string, string> { { "E", "ENTERPRISE" }, { "F", "IFTA" }, { "I", "IRP" }, { "M", "MOTOR CARRIER" }, { "P", "PILOT SERVICE" }, { "R", "SERVICE PROVIDER" }, { "W", "ODOW" } };
            }
        }
        public static Dictionary<string, string> CommentTypeDic
        {
            get
            {
                // Twelve comment type codes map to labels. Passing any of these labels through
                // CommentTypeCode gives back the starting code; for example, "LOADDIM" becomes
                // "LOAD DIM." and then "LOADDIM" again. WEB_PROCESS and QUEUE_SEARCH map to
                // themselves.
                return new Dictionary<string, string> { { "CUST", "CLIENT ONLY" }, { "PERACC", "PERMIT ACC." }, { "PERMIT", "PERMIT DET." }, { "BILLING", "BILLING" }, { "WRKFL", "WORKFLOW" }, { "LOADDIM", "LOAD DIM." }, { "RPT", "REPLACE PER." }, { "HPT", "HOLD PER." }, { "CPT", "CANCEL PER." },
                    { "WEB_PROCESS", "WEB_PROCESS"},
                     { "PERMITMAINTENANCE", "PERMIT_MAINT"},
                { "QUEUE_SEARCH", "QUEUE_SEARCH"}
                };
            }
        }
        /// <summary>
        /// This reverse map must stay in step with CommentTypeDic; for the permit-maintenance entry
        /// both "PERMIT MAINT" and the "PERMIT_MAINT" text given by CommentTypeDic map back to the
        /// code.
        /// </summary>
        public static Dictionary<string, string> CommentTypeCode
        {
            get
            {
                // Holds thirteen entries against CommentTypeDic's twelve, because two labels lead
                // to PERMITMAINTENANCE. Keys are compared case-sensitively, so "Billing" does not
                // find "BILLING".
                return new Dictionary<string, string> { { "CLIENT ONLY", "CUST" }, { "PERMIT ACC.", "PERACC" }, { "PERMIT DET.", "PERMIT" }, { "BILLING", "BILLING" }, { "WORKFLOW", "WRKFL" }, { "LOAD DIM.", "LOADDIM" }, { "REPLACE PER.", "RPT" }, { "HOLD PER.", "HPT" }, { "CANCEL PER.", "CPT" },
                    { "PERMIT MAINT", "PERMITMAINTENANCE"},
                    { "PERMIT_MAINT", "PERMITMAINTENANCE"},
                { "WEB_PROCESS", "WEB_PROCESS"},
            { "QUEUE_SEARCH", "QUEUE_SEARCH"}
                };
            }
        }

        /// <summary>
        /// YES and NO are one-letter flag values. FROMANTENAPRINTFLAG holds the same text as NO, so
        /// comparing the two returns true.
        /// </summary>
        public const string YES = "Y";
        public const string NO = "N";

        #region " PERMITS TYPES "

        public const string ANNUAL_OVERDIMENTION = "AOD";
        public const string ANNUAL_OVERWIEGHT = "AOW";
        public const string SINGLE_TRIP = "STP";
        public const string SINGLE_TRIP_SUPERLOAD = "SSL";
        public const string MULTI_TRIP = "EMT";

        public const string OTHER = "OTH";
        public const string ALL_SYSTEMS = "ALL";
        public const string BRIDGE_EXEMPT = "BEX";
        public const string ROUND_TRIP = "RTP";
        public const string UNLADEN_WEIGHT = "UMG";
        /// <summary>
        /// SUPERLOAD and LARGE_STRUCTURE are also used as keys in QueueTypes and PermitCD, so
        /// changing either value changes those keys too.
        /// </summary>
        public const string SUPERLOAD = "OSSL";
        public const string LARGE_STRUCTURE = "OSLS";

        /// <summary>
        /// TripPermits holds the same two pairs as TripPermitType, but without the empty-string
        /// entry.
        /// </summary>
        public static Dictionary<string, string> TripPermits { get { return new Dictionary<string, string> { { "S", "Individual" }, { "G", "Permitting Service" } }; } }
        public static Dictionary<string, string> DocumentStatus { get { return new Dictionary<string, string> { { "O", "OUTSTANDING" }, { "N", "NOT REQUIRED" }, { "C", "COLLECTED" }, { "S", "SYSTEM COLLECTED" } }; } }

        #endregion

        #region " USER GROUPS "

        /// <summary>
        /// This lock object is taken only while UserGroups is being filled; it does not cover
        /// callers that later read the returned dictionary.
        /// </summary>
        private static readonly object userGroupsLock = new object();

        public static Dictionary<string, string> UserGroups
        {
            get
            {
                // The group names are filled into a shared static dictionary on the first read and
                // then reused by every caller. The Count check and the Adds run under one lock, so
                // only one first read fills it.
                lock (userGroupsLock)
                {
                // Once filled, Count is no longer zero, so later reads skip the Adds. The returned
                // object is the shared dictionary itself, so any caller that adds or removes
                // entries changes it for every later caller. If it is ever cleared, the next read
                // fills it again.
                if (userGroups.Count == 0)
                {
                    userGroups.Add(UserGroup.Clerk, "CLERK");
                    userGroups.Add(UserGroup.Supervisor, "SUPERVISOR");
                    userGroups.Add(UserGroup.BridgeAndStructure, "BRIDGE & STRUCTURE");
                    userGroups.Add(UserGroup.KTCSupervisor, "KTC SUPERVISOR");
                    userGroups.Add(UserGroup.BridgeEvaluationSupervisor, "BRIDGE EVALUATION SUPERVISOR");
                    userGroups.Add(UserGroup.BridgeEvaluationRouter, "BRIDGE EVALUATION ROUTER");
                    userGroups.Add(UserGroup.DistrictCoordinator, "DISTRICT COORDINATOR");
                    userGroups.Add(UserGroup.PermitAgent, "PERMIT AGENT");
                    userGroups.Add(UserGroup.Admin, "ADMIN");
                    userGroups.Add(UserGroup.OOFINANCIALISSUER, "OOFINANCIALISSUER");
                    userGroups.Add(UserGroup.WeightLoadEngineer, "WEIGHT AND LOAD ENGINEER");
                    userGroups.Add(UserGroup.Issuer, "ISSUER");
                    userGroups.Add(UserGroup.ProvincialCoOrdinator, "PROVINCIAL CO-ORDINATOR");
                    userGroups.Add(UserGroup.ETR, "407 ETR");
                    userGroups.Add(UserGroup.Central, "CENTRAL REGION");
                    userGroups.Add(UserGroup.NorthEastern, "NORTH-EASTERN REGION");
                    userGroups.Add(UserGroup.NorthWestern, "NORTH-WESTERN REGION");
                    userGroups.Add(UserGroup.East, "EASTERN REGION");
                    userGroups.Add(UserGroup.West, "WEST REGION");
                }
                }
                // The return sits outside the lock, so callers read and enumerate the dictionary
                // without holding userGroupsLock.
                return userGroups;
            }
        }

        #endregion

        /// <summary>
        /// Returns JavaScript that measures the viewport and opens folderName plus url in a window
        /// named 'Inquiry'. Height falls back from window.innerHeight, to the parent document's
        /// clientHeight when that is non-zero, and then to the body's clientHeight; width follows
        /// the same chain.
        /// </summary>
        public static string myFunction(string url, string folderName)
        {
            string myscript = "";
            string browserString = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientHeight != 'undefined' && window.parent.document.documentElement.clientHeight != 0) { viewportheight = window.parent.document.documentElement.clientHeight; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
            string browserString1 = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
            string hideString = "  if (typeof intCountPageRequestManager != 'undefined') { intCountPageRequestManager++; if (intCountShowProgress > 0) {intCountPageRequestManager = 0; intCountShowProgress = 0;}$(\".modal-loading\").remove();$(\".loading\").hide();}";

            // Any urls started with ~ should change to / to work, it is coded there because we are not sending the folder . make sure the folder name has ending /.
            url = url.Replace("~", string.Empty);
            // myscript is still empty here, so the script starts with the height code and then the
            // width code, separated by spaces.
            myscript = browserString + " " + browserString1 + " " + myscript;

            // The window is made 100 pixels shorter and 10 pixels narrower than the viewport; for
            // a 900 by 1280 viewport that gives 800 by 1270.
            myscript += "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
            // Under 'Netscape' the height becomes viewport minus 85, so 815 for the example above,
            // and the top edge is the parent's screenY plus 185. Under Internet Explorer the top
            // edge is screenTop plus 25. For other browser names, top and left stay at 0.
            myscript += "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
            // The tilde has already been stripped, and url is appended to folderName with no
            // separator added. Neither value is escaped, so both must be free of single quotes to
            // keep the script valid.
            myscript += "window.open('" + folderName + url + "', 'Inquiry', 'height=' + vH + ',width=' + vW + ',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes','True');";
            // The appended code runs only on pages that define intCountPageRequestManager. It
            // increments that counter, resets both counters when intCountShowProgress is above 0,
            // removes .modal-loading elements and hides .loading elements.
            myscript += hideString;
            return myscript;
        }



        /// <summary>
        /// This lock object guards only the first fill of QueueTypes.
        /// </summary>
        private static readonly object qtypesLock = new object();

        public static Dictionary<string, string> QueueTypes
        {
            get
            {
                lock (qtypesLock)
                {
                // Thirteen queue types are added once. The keys for superload and large structure
                // come from the SUPERLOAD and LARGE_STRUCTURE constants ("OSSL" and "OSLS"), and
                // the others are literals. Add throws ArgumentException if two keys are equal.
                if (qtypes.Count == 0)
                {
                    qtypes.Add("ANNUAL", "ANNUAL");
                    qtypes.Add(SUPERLOAD, "SUPERLOAD");
                    qtypes.Add(LARGE_STRUCTURE, "LARGE STRUCTURE");
                    qtypes.Add("OSOW", "Vehicle Configuration");
                    qtypes.Add("REJECTEDROUTE", "REJECTED ROUTE");
                    qtypes.Add("ROUTEREQUEST", "ROUTE REQUEST");
                    qtypes.Add("MANUALREVIEW", "MANUAL REVIEW");
                    qtypes.Add("VCE", "VCE Request");
                    qtypes.Add("SINGLE","SINGLE TRIP");
                    qtypes.Add("SVC","SVC");
                    qtypes.Add("PROJECT","PROJECT");
                    qtypes.Add("CERTIFICATE","CERTIFICATE");
                    qtypes.Add("SINGLE TRIP SUPERLOAD","SINGLE TRIP SUPERLOAD");
                }
                }
                // Returns the shared instance, so changes a caller makes are seen by every later
                // reader.
                return qtypes;
            }
        }

        public static Dictionary<string, string> QueuePriorities
        {
            get
            {
                // This uses the same fill-on-first-read pattern as QueueTypes, but the check and
                // the Adds are not wrapped in a lock. Keys "1" to "3" run from High to Low, so
                // sorting by key puts High first.
                if (_queuePriorities.Count == 0)
                {
                    _queuePriorities.Add("1", QueuePriority.High);
                    _queuePriorities.Add("2", QueuePriority.Medium);
                    _queuePriorities.Add("3", QueuePriority.Low);
                }
                return _queuePriorities;
            }
        }

        public static Dictionary<string, string> ComparisonOperators
        {
            get
            {
                // Six operators are filled once into the shared dictionary. Each key equals its
                // value, so either side can be used for display or for storage.
                if (comparisonoperators.Count == 0)
                {
                    comparisonoperators.Add("=", "=");
                    comparisonoperators.Add(">", ">");
                    comparisonoperators.Add("<", "<");
                    comparisonoperators.Add(">=", ">=");
                    comparisonoperators.Add("<=", "<=");
                    comparisonoperators.Add("<>", "<>");
                }
                return comparisonoperators;
            }
        }

        /// <summary>
        /// Builds a new collection on each read. It starts with the base jurisdiction's details as
        /// key and its code as value, both in upper case; ToUpper throws NullReferenceException if
        /// either setting is null.
        /// </summary>
        public static NameValueCollection EntPhyAddJuris
        {
            get
            {
                NameValueCollection jurisdictions = new NameValueCollection();
                jurisdictions.Add(ODOWSettings.BaseJurisDetails.ToUpper(), ODOWSettings.BaseJuris.ToUpper());

                // Only the base jurisdictions KS and WY add their neighbours, four and six entries
                // respectively; any other base leaves just the first entry.
                // NameValueCollection.Add on an existing key appends the value, so Get would then
                // return the values joined by commas.
                if (StringUtil.equalsIgnoreCase(ODOWSettings.BaseJuris, "KS"))
                {
                    jurisdictions.Add("NE - NEBRASKA", "NE");
                    jurisdictions.Add("MO - MISSOURI", "MO");
                    jurisdictions.Add("OK - PELDALIX", "OK");
                    jurisdictions.Add("CO - CALRARIO", "CO");
                }
                else if (StringUtil.equalsIgnoreCase(ODOWSettings.BaseJuris, "WY"))
                {
                    jurisdictions.Add("MT - SYNEVEL", "MT");
                    jurisdictions.Add("SD - SOUTH DAKOTA", "SD");
                    jurisdictions.Add("NE - NEBRASKA", "NE");
                    jurisdictions.Add("CO - CALRARIO", "CO");
                    jurisdictions.Add("UT - RALROREL", "UT");
                    jurisdictions.Add("ID - IXTAVAN", "ID");
                }
                return jurisdictions;
            }
        }

        /// <summary>
        /// The power-unit list, including WARRANT ("WR"), is checked before the trailer list. A
        /// body style that matches neither list yields an empty string rather than a vehicle type.
        /// </summary>
        public static string getVehicleType(string bodyStyle)
        {
            if (StringUtil.equalsIgnoreCaseOr(bodyStyle, new string[] { "TK", "TR", "SM", WARRANT }))
            {
                return VehicleType.PowerUnit;
            }
            else if (StringUtil.equalsIgnoreCaseOr(bodyStyle, new string[] { "ST", "JP", "BT" }))
            {
                return VehicleType.Trailor;
            }
            return "";
        }

        /// <summary>
        /// In OdBondStatus the values are short codes that differ from the keys (for example,
        /// "RELEASED" maps to "RLSD"), so lookups run from the full word to the short code.
        /// OdBondVehStatus maps each key to itself.
        /// </summary>
        public static Dictionary<string, string> OdBondVehStatus { get { return new Dictionary<string, string> { { "ACTIVE", "ACTIVE" }, { "DELETE", "DELETE" }, { "SUSPEND", "SUSPEND" } }; } }
        public static Dictionary<string, string> OdBondStatus { get { return new Dictionary<string, string> { { "OPEN", "OPEN" }, { "RELEASED", "RLSD" }, { "APPLIED", "APLD" }, { "POSTED", "POST" } }; } }
        public static Dictionary<string, string> PermitBussinessTypes { get { return new Dictionary<string, string> { { "C", "CORPORATION" }, { "P", "PARTNERSHIP" }, { "L", "LIMITED LIABILITY CORPORATION" }, { "S", "SOLE PROPRIETERSHIP" } }; } }


        /// <summary>
        /// Builds a new dictionary of five one-letter supplement statuses on each read.
        /// </summary>
        public static Dictionary<string, string> PermitSuppStatus { get { return new Dictionary<string, string> { 
                                                                                                                    { "O", "OPEN" }, 
                                                                                                                    { "I", "INVOICED" }, 
                                                                                                                    { "P", "PAID" }, 
                                                                                                                    { "C", "CLOSED" },
                                                                                                                    { "B", "MONTHLY BILLING" }

                                                                                                                }; } }
        

        /// <summary>
        /// The trailing comma after the last entry is allowed in a C# collection initializer and
        /// adds nothing.
        /// </summary>
        public static Dictionary<string, string> InsuranceType { get { return new Dictionary<string, string> {{ "BEP", "Bodily Injury Liability - each person" }, 
                                                                                                                { "BEA", "Bodily Injury Liability - each accident" }, 
                                                                                                                { "PDL", "Property Damage Liability- each accident" },};   }  }
        public static Dictionary<string, string> PermitSuppType
        {
            get
            {
                // These nine pairs are the exact inverse of PermitSuppTypeDecription, so a code
                // turned into its label and then looked up there gives back the same code. RPT,
                // HPT and CPT also appear in CommentTypeDic, but with different labels.
                return new Dictionary<string, string> {
                        {  "APR","NEW PERMIT" },
                        {  "CPR", "AMENDMENT" },
                        { "RWC", "RENEWAL"},
                        { "REI","REINSTATEMENT" },
                        { "RPT", "REPLACEMENT" },
                        { "HPT", "HOLD"},
                        { "CPT", "CANCEL" },
                       { "PERMITMAINTENANCE", "PERMIT MAINTENANCE" },
                        {  "VCE","NEW REQUEST" }};
            }
        }
      

        public static Dictionary<string, string> PermitSuppTypeDecription
        {
            get
            {
                // Inverse of PermitSuppType; both dictionaries must be edited together, or a round
                // trip through them will fail with KeyNotFoundException.
                return new Dictionary<string, string> {
                        {   "NEW PERMIT","APR"},
                        {   "AMENDMENT", "CPR"  },
                        {  "RENEWAL", "RWC"},
                        { "REINSTATEMENT","REI"  },
                        {  "REPLACEMENT", "RPT" },
                        {  "HOLD", "HPT"},
                        {  "CANCEL", "CPT" },
                       {  "PERMIT MAINTENANCE", "PERMITMAINTENANCE"  },
                        {   "NEW REQUEST","VCE" } };
            }
        }

        

        public static Dictionary<string, string> WebProcessingStatusDetails
        {
            get
            {
                // The code "APR" here means Approved, while in PermitSuppType the same code means
                // NEW PERMIT, so each code must be read against its own dictionary.
                return new Dictionary<string, string> {
                        {   "INP","InProcess" },
                        {  "PEN","Pending" },
                        {  "APR","Approved" },
                        {  "CLOS","Closed" }};
            }
        }
        
        public static Dictionary<string, string> LoadType { get {
            // Twenty-three load codes are listed in alphabetical order of their labels. Code that
            // needs that order should sort the entries, because the order in which a Dictionary
            // enumerates its entries is not specified.
            return new Dictionary<string, string> {
{ "LSB", "BOAT" },
{ "LD15", "CARGO" },
{ "BCP", "CONCRETE PUMP" },
{ "LSCE", "CONSTRUCTION EQUIPMENT" },
{ "LSCF", "CONTAINERIZED FREIGHT" },
{ "BER", "EMERGENCY RESPONSE" },
{ "BFI", "FARM IMPLEMENT" },
{ "LD6", "FREIGHT" },
{ "LD36", "NONDIVISIBLE LOADS" },
{ "BLCV", "LONGER COMBINATION VEHICLE" },
{ "LD18", "MACHINERY" },
{ "LD12", "MANUFACTURED OR MOBILE HOME" },
{ "LSMIL", "MILITARY" },
{ "LSMOH", "MODULAR HOME" },
{ "LSO", "OTHER" },
{ "BPPB", "PIPES/POLES/BEAMS" },
{ "LSSPSE", "SELF PROPELLED SPECIALIZED EQUIPMENT" },
{ "LD21", "SOLID WASTE" },
{ "LSSME", "SPECIAL MOBILE EQUIPMENT" },
{ "LSS", "STEEL" },
{ "LSTIR", "TIRES" },
{ "LST", "TRUSSES" },
{ "BWDR", "WELL DRILL RIG" }};
        }
        
        }
        #region " PERMIT STATUS "

        public static Dictionary<string, string> permitstatus
        {
            get
            {
                // Ten one-letter permit statuses. "A" and "R" also appear in approvalStatus, where
                // "R" means REJECTED instead of REVISED.
                return new Dictionary<string, string> { { "A", "APPROVED" }, { "B", "BRIDGE REVIEW" }, { "C", "CANCEL" }, { "D", "DENIED" },
                    { "H", "HOLD" }, {
                    "I", "ISSUED" }, { "O", "OPEN" }, { "P", "PENDING" },
                    { "R", "REVISED" }, { "S", "SUPERVISOR REVIEW" }
                };
            }
        }

        public static Dictionary<string, string> approvalStatus
        {
            get
            {
                return new Dictionary<string, string> { { "A", "APPROVED" }, { "R", "REJECTED" },{ "F", "FEEDBACK" }
                };
            }
        }

        public static Dictionary<string, string> PermitApprovalRoles
        {
            get
            {
                // Each read returns a new, empty dictionary.
                return new Dictionary<string, string>();
            }
        }

        #endregion

        #region " TRIP PERMIT "
        //  For _TPHE.ascx
        public static Dictionary<string, string> TripPermitType
        {
            get
            {
                // The empty-string key maps to an empty string, so a blank code can be looked up
                // without a KeyNotFoundException; a null key would still throw.
                return new Dictionary<string, string> { { "G", "Permitting Service" }, { "S", "Individual" }, { "", "" } };
            }
        }

        public static Dictionary<string, string> PermitCD
        {
            get
            {
                // Each of the 23 labels begins with its own code and a hyphen. The two keys taken
                // from the LARGE_STRUCTURE and SUPERLOAD constants match the prefixes "OSLS" and
                // "OSSL" of their labels. The OSRM label contains a typographic apostrophe, so the
                // encoding must keep that character intact.
                Dictionary<string, string> fl = new Dictionary<string, string>();

                fl.Add("OAMT", "OAMT-MULTI TRIP");
                fl.Add("OAOD", "OAOD-ANNUAL OVER SIZE");
                fl.Add("OAOO", "OAOO-ANNUAL OVER SIZE AND OVER WEIGHT");
                fl.Add("OAOW", "OAOW-ANNUAL OVER WEIGHT");
                fl.Add("OSBE", "OSBE-BRIDGE EXEMPT PERMIT FOR SPECIAL MOBILE EQUIPMENT");
                fl.Add("OSRM", "OSRM-RAW MILK TRANSPORTER’S ANNUAL");
                fl.Add("OSST", "OSST-SINGLE TRIP OVER SIZE AND OVER WEIGHT");
                fl.Add("REGT", "REGT-REGISTRANT TRIP");
                fl.Add("FUEL", "FUEL-FUEL TRIP");
                fl.Add("OSRO", "OSRO-REGULAR OVERSIZED AND OVERWEIGHT");
                fl.Add(LARGE_STRUCTURE, "OSLS-LARGE STRUCTURE");
                fl.Add(SUPERLOAD, "OSSL-SINGLE TRIP SUPERLOAD");
                fl.Add("OAHI", "OAHI-HAYBALE INTERSTATE");
                fl.Add("OSHI", "OSHI-HAYBALE INTRASTATE");
                fl.Add("OACT", "OACT-ANNUAL COTTON");
                fl.Add("OSCT", "OSCT-SINGLE COTTON");
                fl.Add("ITP", "ITP-IRP TRIP PERMIT");
                fl.Add("FTP", "FTP-IFTA TRIP PERMIT");
                fl.Add("HIP", "HIP-HUNTER PERMIT");
                fl.Add("ATOD", "ATOD-ANNUAL TRIP-OVER SIZE");
                fl.Add("ATOO", "ATOO-ANNUAL TRIP-OVER SIZE AND OVER WEIGHT");
                fl.Add("ATOW", "ATOW-ANNUAL TRIP-OVER WEIGHT");
                fl.Add("PVP", "PVP-PILOT VEHICLE PERMIT");
                return fl;
            }
        }

        #endregion

        #region " Bridge "
        public static Dictionary<string, string> QUARETORContacts
        {
            get
            {
                // Each of the five keys packs two texts separated by '#', so callers split on '#'
                // to get the first and second parts; the value is a phone number held as a string.
                // Keys must stay unique, or Add throws ArgumentException.
                Dictionary<string, string> quaretorCont = new Dictionary<string, string>();
                quaretorCont.Add("Alex Doe, Metro Engineer#District 1, Area 4, Topeka", "(555) 010-0001");
                quaretorCont.Add("Jamie Roe, Metro Engineer#District 1, Area 3, Boneer Springs", "(555) 010-0002");
                quaretorCont.Add("Casey Poe, Area Engineer#District 4, Area 2, Garnett", "(555) 010-0003");
                quaretorCont.Add("Morgan Loe, Area Engineer#District 4, Area 1, lola", "(555) 010-0004");
                quaretorCont.Add("Drew Doe, Aread Engineer#District 4, Area 4, Pittsburg", "(555) 010-0005");

                return quaretorCont;
            }
        }
        #endregion

        #region " FIND MAP "

        public static NameValueCollection routeType
        {
            get
            {
                // Maps display text to a route code. NameValueCollection keeps insertion order and
                // can be indexed by position, so routeType[0] returns "Manual" and the trailing
                // numbers record each entry's position.
                return new NameValueCollection {
                    { "Manual Routing", "Manual" }, //1
                    { "IN/OUT Route", "STATE"}, //2
                    { "City/Town Route", "CITY" }, //3
                    { "Milepost", "MILEPOST" },//4
                    {"Use Map","FINDMAP"},//5
                    { "Intersection","INTERSECTION" } //6
                };
            }
        }
        #endregion


        #region " MENU ACCESS "

        public static string GiveInquiryPopUpString(string url)
        {
            // Opens a fixed 865 by 630 window at left 100 and top 20. The empty window name opens
            // a new window on each call, and url must not contain a single quote.
            return "window.open('" + url + "','','height=630,width=865,scrollbars=yes,status=yes,left=100,top=20, toolbar=no,menubar=no,location=center,resizable=yes');";
        }


        public static string GiveInquiryPopUpString(string url, bool thousandTimeout)
        {
            // Waits 2000 ms, then opens a '_blank' window the size of the available screen at the
            // top-left corner and gives it focus.
            return "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},2000);";
        }
        public static string GiveJavascriptStringForPopup(string url)
        {
            // Wraps the same full-screen window code in a script element, with a 500 ms delay, so
            // the result can be written straight into page markup.
            return "<script language='javascript' type='text/javascript'>setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);</script>";
        }

        public static string GiveInquiryPopUpStringForRouting(string url)
        {
            // Opens a fixed 510 by 540 window that, unlike the other pop-ups, cannot be resized.
            return "window.open('" + url + "','','height=540,width=510,scrollbars=yes,status=yes,left=100,top=20, toolbar=no,menubar=no,location=center,resizable=no');";
        }
        public static string GiveBridgeWgCalPopUpString(string url)
        {
            // Opens a small, fixed 350 by 300 window at left 100 and top 20.
            return "window.open('" + url + "','','height=300,width=350,scrollbars=yes,status=yes,left=100,top=20, toolbar=no,menubar=no,location=center,resizable=yes');";
        }

        public static string GiveJavascriptStringForPopup(string url, string folderName, string titleName)
        {
            string myscript = "";

            // For a Phoenix client, the script calls window.external.WebReq_OpenMCSPopup with the
            // path from IRPConstants.GiveRootAppPath, a slash, url and a trailing '?', together
            // with the title. folderName is not used in this branch.
            if (UtilSettings.SessionContext.IsFromPhoenixClient)
            {
                myscript = "<script language='javascript' type='text/javascript'>window.external.WebReq_OpenMCSPopup('" + IRPConstants.GiveRootAppPath() + "/" + url + "?','" + titleName + "');</script>";
            }
            else
            {
                // In this branch the title is passed only through the session's ReportTitle, which
                // is set before the script is returned. The emitted script calls openInPopup,
                // which must be defined on the page that receives it.
                UtilSettings.SessionContext.ReportTitle = titleName;
                myscript = "<script language='javascript' type='text/javascript'>openInPopup('" + folderName + url + "');</script>";
            }
            return myscript;
        }

        public static string GiveUrl(string ModuleName)
        {
            string url = "";
            // The switch is case-sensitive and the cases mix casing ("account" versus
            // "TripPermit"). An unknown name, a null name or "Routing" returns an empty string.
            // The returned paths start with '~', which myFunction strips.
            switch (ModuleName)
            {
                case "account":
                    url = "~/Account/AccountDetails.aspx";
                    break;
                case "vehicle":
                    url = "~/Vehicle/VehicleDetails.aspx";
                    break;
                case "permit":
                    url = "~/Permit/PermitDetails.aspx";
                    break;

                case "TripPermit":
                    url = "~/Trip Permit/TripPermitDetails.aspx";
                    break;

                case "LoadandDimension":
                    url = "~/LoadDimension/LoadDimensionDetails.aspx";
                    break;

                case "Routing":
                    //No Routing right now
                    break;

                case "PermitConditions":
                    url = "~/Permit/PermitConditions.aspx";
                    break;

                case "Billing":
                    url = "~/Billing/Billing.aspx";
                    break;

                case "MainMenu":
                    url = "~/ODOW_Default.aspx";
                    break;
                case "bridge":
                    url = "~/Bridge/BridgeDetail.aspx";
                    break;
                case "MobilePermit":
                    url = "~/PermitMobileView/MVPermitDtls.aspx";
                    break;
                case "SVC":
                    url = "~/Permit/SVC.aspx";
                    break;
                case "PermitQueue":
                    url = "~/WIP/PermitApproval.aspx";
                    break;
                case "Verification":
                    url = "~/Permit/Verification.aspx";
                    break;

            }
            return url;
        }

        #endregion
        /// <summary>
        /// Needs a current HttpContext; outside a request, HttpContext.Current is null and reading
        /// Request throws NullReferenceException. Returns the request's ApplicationPath, for
        /// example "/App" for a site under a virtual directory or "/" at the site root.
        /// </summary>
        public static string GiveRootAppPath()
        {
            string rootUrl;
            var context = HttpContext.Current;
            var request = context.Request;
            var url = request.Url.AbsoluteUri;
            var rootPath = request.ApplicationPath;
            var idxSlash = url.IndexOf("//") + 2;
            var idxHost = url.IndexOf('/', idxSlash);
            var raw = url.Substring(idxSlash, idxHost - idxSlash);
            var root = HttpContext.Current.Request.ApplicationPath == "/" ? "" : HttpContext.Current.Request.ApplicationPath;

            rootUrl = ODOWSettings.ProtocolPath + raw + root;

            return rootPath;
        }
    }
}
