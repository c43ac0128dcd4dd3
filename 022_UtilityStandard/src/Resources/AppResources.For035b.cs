namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Resource names that 035 (PageControllerForIFTA) reads and no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        ///   Looks up a localized string similar to the header of a new fleet supplement.
        /// </summary>
        public static string hdrNewFleet {
            get {
                return getResourceString("hdrNewFleet", resourceCulture);
            }
        }
    }
}
