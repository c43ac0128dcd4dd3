namespace Utility.Standard.Util
{
    /// <summary>
    /// Names 019's WIP and IRPService (API) controllers redirect by: the IRP controllers a work in
    /// progress or an error correction continues in, and the display pages they open with.
    /// </summary>
    public partial class ControllerConstants
    {
        /// <summary>Controller names a continued transaction is sent to (ProcessRequest of that controller).</summary>
        public static class UrlConstants
        {
            public const string AUDIT = "AUDIT";
            public const string BILLING = "BILLING";
            public const string BUSINESS_NAME_CHANGE = "BUSINESS_NAME_CHANGE";
            public const string ERROR_FLEET = "ERROR_FLEET";
            public const string ERROR_WEIGHT = "ERROR_WEIGHT";
            public const string ERROR_WGT_GROUP_SELECTION = "ERROR_WGT_GROUP_SELECTION";
            public const string Fleet = "Fleet";
            public const string IRPAccount = "IRPAccount";
            public const string Intrastate_Audit_Processing = "IntrastateAuditProcessing";
            public const string MILEAGE = "MILEAGE";
            public const string PAYMENT = "PAYMENT";
            public const string SECOND_PAYMENT = "SECOND_PAYMENT";
            public const string VEHICLE = "VEHICLE";
            public const string VEHICLE_REINSTATEMENT = "VEHICLE_REINSTATEMENT";
            public const string WIP = "WIP";
        }

        /// <summary>Display page of the intrastate audit processing screen.</summary>
        public static class Intrastate
        {
            public const ControllerConstants.DisplayPage DisplayPage = ControllerConstants.DisplayPage.Intrastate_Audit_Processing;
        }

        /// <summary>Display page of the audit fee adjustment screen.</summary>
        public static class Audit
        {
            public const ControllerConstants.DisplayPage DisplayPage = ControllerConstants.DisplayPage.AUDIT_ADJUSTMENT;
        }
    }
}
