namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Page headers the compiled Enterprise views (004: PaymentCollection, IRPPermit PermitSearch, Inventory
    ///   InventoryInquiry) use that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        public static string hdrPayment => getResourceString("hdrPayment", resourceCulture);
        
        public static string hdrPermitSearch => getResourceString("hdrPermitSearch", resourceCulture);
        
        public static string hdrInventory => getResourceString("hdrInventory", resourceCulture);
        
        public static string hdrInvInquiry => getResourceString("hdrInvInquiry", resourceCulture);
    }
}
