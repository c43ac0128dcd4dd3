namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Resource names the screens use that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        ///   Looks up a localized string similar to the invoice number of the item added to the cart.
        /// </summary>
        public static string hiddenAddToCartInvoiceNbr {
            get {
                return getResourceString("hiddenAddToCartInvoiceNbr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to the VIN override's confirmation on the vehicle pages.
        /// </summary>
        public static string msgConfirmVINOverride {
            get {
                return getResourceString("msgConfirmVINOverride", resourceCulture);
            }
        }
    }
}
