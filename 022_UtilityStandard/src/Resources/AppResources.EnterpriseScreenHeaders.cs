namespace Utility.Standard.Resources {
    
    /// <summary>
    ///   Page headers and titles the Enterprise screens (004) use that no other part of AppResources declares.
    /// </summary>
    public partial class AppResources {
        
        public static string hdrEditTemplate => getResourceString("hdrEditTemplate", resourceCulture);
        
        public static string hdrFreeEntryLetter => getResourceString("hdrFreeEntryLetter", resourceCulture);
        
        public static string hdrIftaApplication => getResourceString("hdrIftaApplication", resourceCulture);
        
        public static string hdrIrpApplication => getResourceString("hdrIrpApplication", resourceCulture);
        
        public static string hdrfileamend => getResourceString("hdrfileamend", resourceCulture);
        
        public static string pgePaymentTitle => getResourceString("pgePaymentTitle", resourceCulture);
    }
}
