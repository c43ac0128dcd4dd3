namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Page headers the Enterprise screens of cash drawer, payments and refunds (004) use that no other part of
    ///   AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        public static string hdrRefund => getResourceString("hdrRefund", resourceCulture);
    }
}
