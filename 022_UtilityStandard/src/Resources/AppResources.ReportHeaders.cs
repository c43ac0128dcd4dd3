/*
 * Adds report-header strings to AppResources as read-only static properties. Each getter fetches,
 * on every read, the resource whose key matches the property's name, in resourceCulture.
 */
namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Report headers 005's report writers use that no other part of AppResources declares
    ///   (added by 005's helper).
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// The key literal is all lower case and passed as written to getResourceString.
        /// </summary>
        public static string hdrrecordtype {
            get {
                return getResourceString("hdrrecordtype", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate key from hdrPaymentCancellation below, and the two read different
        /// resource entries. Renaming either property leaves its literal key unchanged.
        /// </summary>
        public static string hdrPaymentCancallationReport {
            get {
                return getResourceString("hdrPaymentCancallationReport", resourceCulture);
            }
        }
        
        public static string hdrPaymentCancellation {
            get {
                return getResourceString("hdrPaymentCancellation", resourceCulture);
            }
        }
        
        public static string hdrMiscellaneousFee {
            get {
                return getResourceString("hdrMiscellaneousFee", resourceCulture);
            }
        }
        
        public static string hdrinventorycount {
            get {
                return getResourceString("hdrinventorycount", resourceCulture);
            }
        }
        
        public static string hdrNewFleet {
            get {
                return getResourceString("hdrNewFleet", resourceCulture);
            }
        }
        
        public static string hdrLedgerReport {
            get {
                return getResourceString("hdrLedgerReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every header here, the value comes from the resource store, not from code.
        /// </summary>
        public static string hdrFleetExpYr {
            get {
                return getResourceString("hdrFleetExpYr", resourceCulture);
            }
        }

    }
}
