namespace GenUtil.Util
{
    /// <summary>
    /// One-letter application type codes. Each value is distinct, so a code maps back to exactly
    /// one application type.
    /// </summary>
    public static class AppType
    {
        public static string IRP = "I";
        public static string IFTA = "F";
        public static string ENTERPRISE = "E";
        public static string PREPAYMENT = "P";
        public static string OO = "O";
        public static string PERMIT = "T";
        public static string Audit = "A";
    }
    public static class RequiredDocumentStatus
    {
        public static string INVOICE = "INV";
        public static string CREDENTIALS = "CRD";
    }
    public static class InterfaceOperations
    {
        public static string getCvorInfo = "GETCVORINFO";
        public static string getRegistrantInfo = "GETREGISTRANTINFO";
        public static string ApplicationStatus = "APPLICATIONSTATUS";
    }
    public static class Interface
    {
        /// <summary>
        /// Service name for the VELLENO interface. It is a plain string, so it must match the name
        /// the caller registers exactly.
        /// </summary>
        public static string VELLENO = "VELLENOService";

        /// <summary>The permit application-status API offered to outside callers.</summary>
        public static string OOAPI = "OOAPI";
    }
}
