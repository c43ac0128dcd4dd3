/*
 * Adds further static read-only string properties to AppResources, each returning the text found
 * under a key equal to its own name for the current resourceCulture. The getters keep no cache, so
 * each access performs a new lookup and reflects whatever culture is set at that moment. Because
 * these members join one class with the other parts, each name here has to be unique across all of
 * them.
 */
namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Resource names the IRP web app (019) reads that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// Pattern for every getter below: reading hdrErrorCorrection calls
        /// getResourceString("hdrErrorCorrection", resourceCulture) and returns whatever that call
        /// yields, unchanged.
        /// </summary>
        public static string hdrErrorCorrection {
            get {
                return getResourceString("hdrErrorCorrection", resourceCulture);
            }
        }
        
        public static string hdrFactoryPriceInquiry {
            get {
                return getResourceString("hdrFactoryPriceInquiry", resourceCulture);
            }
        }
        
        public static string hdrFactoryPriceSearch {
            get {
                return getResourceString("hdrFactoryPriceSearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// hdrFeeCalcNewFeeDetails is declared here while hdrFeeCalcOldFeeDetails sits in another
        /// part of the class. They are distinct keys, so each needs its own resource entry.
        /// </summary>
        public static string hdrFeeCalcNewFeeDetails {
            get {
                return getResourceString("hdrFeeCalcNewFeeDetails", resourceCulture);
            }
        }
        
        public static string hdrFeesScheduleInquiry {
            get {
                return getResourceString("hdrFeesScheduleInquiry", resourceCulture);
            }
        }
        
        public static string hdrFleetHistory {
            get {
                return getResourceString("hdrFleetHistory", resourceCulture);
            }
        }
        
        public static string hdrFleetList {
            get {
                return getResourceString("hdrFleetList", resourceCulture);
            }
        }
        
        public static string hdrFleetSearch {
            get {
                return getResourceString("hdrFleetSearch", resourceCulture);
            }
        }
        
        public static string hdrFleetVehicleSearch {
            get {
                return getResourceString("hdrFleetVehicleSearch", resourceCulture);
            }
        }
        
        public static string hdrFleetWeightGroupDetails {
            get {
                return getResourceString("hdrFleetWeightGroupDetails", resourceCulture);
            }
        }
        
        public static string hdrIRPAuditDetails {
            get {
                return getResourceString("hdrIRPAuditDetails", resourceCulture);
            }
        }
        
        public static string hdrJurisdictionFeeInq {
            get {
                return getResourceString("hdrJurisdictionFeeInq", resourceCulture);
            }
        }
        
        public static string hdrLinkToView {
            get {
                return getResourceString("hdrLinkToView", resourceCulture);
            }
        }
        
        public static string hdrListOfJurisdictionAndWeight {
            get {
                return getResourceString("hdrListOfJurisdictionAndWeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key casing follows the property name exactly, as with hdrListofActiveVehicles next to
        /// hdrListOfJurisdictionAndWeight. The literal should stay as written unless the resource
        /// entry is renamed along with it.
        /// </summary>
        public static string hdrListofActiveVehicles {
            get {
                return getResourceString("hdrListofActiveVehicles", resourceCulture);
            }
        }
        
        public static string hdrNonBilledTA {
            get {
                return getResourceString("hdrNonBilledTA", resourceCulture);
            }
        }
        
        public static string hdrOfficeStatPerfRpt {
            get {
                return getResourceString("hdrOfficeStatPerfRpt", resourceCulture);
            }
        }
        
        /// <summary>
        /// hdrOldVehInfo and hdrOldVehicleDetail are separate keys and read separate entries, even
        /// though both getters work the same way.
        /// </summary>
        public static string hdrOldVehInfo {
            get {
                return getResourceString("hdrOldVehInfo", resourceCulture);
            }
        }
        
        public static string hdrOldVehicleDetail {
            get {
                return getResourceString("hdrOldVehicleDetail", resourceCulture);
            }
        }
        
        public static string hdrPaymentVerification {
            get {
                return getResourceString("hdrPaymentVerification", resourceCulture);
            }
        }
        
        public static string hdrPermitLedger {
            get {
                return getResourceString("hdrPermitLedger", resourceCulture);
            }
        }
        
        public static string hdrReinstatementRpt {
            get {
                return getResourceString("hdrReinstatementRpt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case names such as hdrfeesDetails and hdrjurfeesummary are used verbatim as keys.
        /// Renaming the property alone leaves the lookup unaffected, but editing the literal
        /// changes which entry is read.
        /// </summary>
        public static string hdrfeesDetails {
            get {
                return getResourceString("hdrfeesDetails", resourceCulture);
            }
        }
        
        public static string hdrjurfeesummary {
            get {
                return getResourceString("hdrjurfeesummary", resourceCulture);
            }
        }
    }
}
