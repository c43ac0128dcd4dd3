/*
 * Maps carrier-type names to the short string codes stored and compared elsewhere. The fields are
 * static but not const, so they cannot serve as switch case labels.
 */
namespace com.welvidex.feecalc.constants
{
    public static class CarrierTypes
    {
        public static string PRIVATE = "PVT";
        public static string COMMON_CARRIER = "COM";
        public static string CONTRANCT_CARRIER = "CON";
        public static string FOR_HIRE_EXEMPT = "FHE";
        public static string FOR_HIRE_RENTAL = "FHR";
        public static string FOR_HIRE = "FOR";
        public static string ALL = "A";
        /// <summary>
        /// RENAL_LESS_45DAYS is three characters and RENAL_MORE_45DAYS four, so code fields cannot
        /// assume one fixed width.
        /// </summary>
        public static string RENAL_LESS_45DAYS = "R45";
        public static string RENAL_MORE_45DAYS = "RM45";
        public static string PRIVATE_45DAYS = "P45";
        public static string INSTRATE_45DAYS = "I45";
        /// <summary>
        /// Carrier code under which the weight rates of a private carrier's non-bus vehicles are kept.
        /// </summary>
        public static string PRIVATE_WEIGHT = "P";
        public static string CMV = "CMV";
        public static string PUBLIC_UTILITY_FLEET = "PUT";
    }
}
