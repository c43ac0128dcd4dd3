namespace Utility.Standard.Util
{
    /// <summary>
    /// Codes the IRP web app's vehicle screens (019) read that no other part declares. Message codes
    /// equal their own name; the code-table names are the ones the same screens pass as literals.
    /// </summary>
    public partial class Constants
    {
        public static partial class ErrorMessages
        {
            public const string CVIEW_OVERRIDE = "CVIEW_OVERRIDE";
            public const string TA_OVERRIDE = "TA_OVERRIDE";
            public const string IRPACC67 = "IRPACC67";
            public const string IRPERRCORR93 = "IRPERRCORR93";
            public const string IRPVEH157 = "IRPVEH157";
            public const string IRPVEH341 = "IRPVEH341";
            public const string IRPVEHCNTYCREDIT = "IRPVEHCNTYCREDIT";
        }

        public static partial class CodeTables
        {
            /// <summary>
            /// Code tables whose descriptions the fleet headers show.
            /// </summary>
            public static class CTReference
            {
                public const string FLEET_TYPE = "FLTTYPE";
                public const string FLEET_TYPE_INTRASTATE = "FLTTYPEI";
            }
        }

        /// <summary>
        /// The stored Y/N indicator values.
        /// </summary>
        public static class IndicatorValues
        {
            public const string Yes = "Y";
            public const string No = "N";
        }
    }
}
