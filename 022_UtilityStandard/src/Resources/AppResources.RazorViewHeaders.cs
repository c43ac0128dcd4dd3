/*
 * Adds page-header strings to AppResources as static read-only properties. Each one looks up the
 * resource whose key matches the property's name, using resourceCulture.
 */
namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Page headers the loose Razor views of 004 and 019 (src/Views) read that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// The property is expression-bodied, so the lookup runs again on every read and follows
        /// whatever resourceCulture holds at that moment; no value is cached here.
        /// </summary>
        public static string hdrEmailManagement => getResourceString("hdrEmailManagement", resourceCulture);
        
        public static string hdrInventoryDets => getResourceString("hdrInventoryDets", resourceCulture);
        
        /// <summary>
        /// The key is a string literal passed as written, in lower case, not nameof; renaming the
        /// property would leave the key unchanged.
        /// </summary>
        public static string hdrescrowbond => getResourceString("hdrescrowbond", resourceCulture);
        
        public static string hdrIFTADetail => getResourceString("hdrIFTADetail", resourceCulture);
        
        public static string hdrOutstandingBalanceforAudit => getResourceString("hdrOutstandingBalanceforAudit", resourceCulture);
        
        /// <summary>
        /// The key string must match the resource entry's spelling exactly as it stands here.
        /// </summary>
        public static string hdrFromRetuenYearQuarter => getResourceString("hdrFromRetuenYearQuarter", resourceCulture);
        
        public static string hdrFeeCalcHandLog => getResourceString("hdrFeeCalcHandLog", resourceCulture);
        
        public static string hdrErrorAuditInquiry => getResourceString("hdrErrorAuditInquiry", resourceCulture);
        
        public static string hdrErrorCorrectionInquiry => getResourceString("hdrErrorCorrectionInquiry", resourceCulture);
    }
}
