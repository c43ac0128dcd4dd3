/*
 * Holds fixed strings in three nested static classes of the partial ODOWConstants class: user
 * activity action codes, theme names and one widget type. Every member is const, so its value is
 * copied into any code that reads it when that code is compiled, and changing a value needs that
 * code rebuilt.
 */
namespace GenUtil.Util.OO
{
    public partial class ODOWConstants
    {
        // User Activity Log Action Code
        public static class UserActivityCode
        {
            /// <summary>
            /// Action code values are upper-case text with spaces that differ from the field names,
            /// so compare stored codes against these constants, not against a name derived from the
            /// field.
            /// </summary>
            public const string CviewPrismOverride = "CVIEW/PRISM OVERRIDE";
            public const string CVOROverride = "OVERRIDE CVOR";

            public const string END_DATE_OVERRIDE = "OVERRIDE END DATE";
            public const string OVERRIDE_AMENDMENT = "OVERRIDE AMENDMENT";

            public const string OVERRIDE_TOTAL_REQ_WEIGHT = "OVERRIDE WEIGHT";
            public const string MANUAL_ADJUSTMENT = "MANUAL ADJUSTMENT";

            public const string WAIVE_FEES = "WAIVE FEES";

            public const string OVERRIDE_EXEMPTION_CODE = "OVERRIDE EXEMPTION";
            public const string OVERRIDE_PERCENTAGE = "OVERRIDE PERCENTAGE";
        }

        public static class UserThemes
        {
            public const string DefaultTheme = "DefaultTheme";
            public const string AODATheme = "AODATheme";
            /// <summary>
            /// AODATheme and AODA are separate values, and nothing here maps one to the other.
            /// </summary>
            public const string AODA = "AODA";
            public const string Bluetheme = "Bluetheme";
        }
       
        public static class WidgetTypes
        {            
            public const string AccountSearch = "CSR";        
        }

    }
}
