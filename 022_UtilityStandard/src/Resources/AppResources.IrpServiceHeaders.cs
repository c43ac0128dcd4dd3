/*
 * Exposes localized header and label strings as static read-only properties of the partial
 * AppResources class. Each getter passes its own name as the key to getResourceString, together
 * with the shared resourceCulture. No state is held here, so every read repeats the lookup and a
 * change to resourceCulture shows on the next access. The key literal in each getter must stay
 * identical to the entry in the resource data, while the property name is what callers compile
 * against.
 */
namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Resource names the IRP service layer (016) reads that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// Key and property name are the same text here. Renaming the property while leaving the
        /// literal alone keeps the lookup working, but editing the literal points the getter at a
        /// different resource entry.
        /// </summary>
        public static string hdrFeeCalcOldFeeDetails {
            get {
                return getResourceString("hdrFeeCalcOldFeeDetails", resourceCulture);
            }
        }
        
        public static string hdrFeeCalculator {
            get {
                return getResourceString("hdrFeeCalculator", resourceCulture);
            }
        }
        
        public static string hdrFinalFeeAfterRound {
            get {
                return getResourceString("hdrFinalFeeAfterRound", resourceCulture);
            }
        }
        
        public static string hdrFinalFeeComp {
            get {
                return getResourceString("hdrFinalFeeComp", resourceCulture);
            }
        }
        
        public static string hdrFinalFeeCompBeforeRound {
            get {
                return getResourceString("hdrFinalFeeCompBeforeRound", resourceCulture);
            }
        }
        
        public static string hdrFleetDetails {
            get {
                return getResourceString("hdrFleetDetails", resourceCulture);
            }
        }
        
        public static string hdrGVWFeeReportHeader {
            get {
                return getResourceString("hdrGVWFeeReportHeader", resourceCulture);
            }
        }
        
        public static string hdrInstallmentPayment {
            get {
                return getResourceString("hdrInstallmentPayment", resourceCulture);
            }
        }
        
        public static string hdrInstallmentPlanSetUpFee {
            get {
                return getResourceString("hdrInstallmentPlanSetUpFee", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal repeats the property's spelling exactly, so it must match a resource entry
        /// with that same spelling. Changing the spelling in only one place, property or literal,
        /// decouples what callers use from what the lookup asks for.
        /// </summary>
        public static string hdrIntastateAudit {
            get {
                return getResourceString("hdrIntastateAudit", resourceCulture);
            }
        }
        
        public static string hdrInvoiceDetails {
            get {
                return getResourceString("hdrInvoiceDetails", resourceCulture);
            }
        }
        
        public static string hdrJurDistFeeListing {
            get {
                return getResourceString("hdrJurDistFeeListing", resourceCulture);
            }
        }
        
        public static string hdrJurisdiction {
            get {
                return getResourceString("hdrJurisdiction", resourceCulture);
            }
        }
        
        public static string hdrLockingBatchProcess {
            get {
                return getResourceString("hdrLockingBatchProcess", resourceCulture);
            }
        }
        
        public static string hdrLockingsummaryRpt {
            get {
                return getResourceString("hdrLockingsummaryRpt", resourceCulture);
            }
        }
        
        public static string hdrNewFeeDetails {
            get {
                return getResourceString("hdrNewFeeDetails", resourceCulture);
            }
        }
        
        public static string hdrNewFleetDetails {
            get {
                return getResourceString("hdrNewFleetDetails", resourceCulture);
            }
        }
        
        public static string hdrNewVehicleDetails {
            get {
                return getResourceString("hdrNewVehicleDetails", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with every getter here, declaring this name again in any other part of AppResources
        /// would not compile, since all the parts form one class.
        /// </summary>
        public static string lblCountyOfficelAlvonexAddr {
            get {
                return getResourceString("lblCountyOfficelAlvonexAddr", resourceCulture);
            }
        }
    }
}
