/*
 * Maps intrastate fleet type names to three-letter codes, and every value is distinct within this
 * class.
 */
namespace com.welvidex.feecalc.constants
{
    public static class IntrastateFleetTypes
    {
        public static string CONVERTER_GEAR = "CGF";
        /// <summary>
        /// Same value as CarrierTypes.CMV, and PUBLIC_UTILITY below matches
        /// CarrierTypes.PUBLIC_UTILITY_FLEET, so a code alone does not show which list it came
        /// from.
        /// </summary>
        public static string COMMERCIAL_VEHICLE = "CMV";                 
        public static string PUBLIC_UTILITY = "PUT";                
        public static string TRAILER_FLEET = "TRF";                    
        public static string UTILITY_TRAILER_FLEET = "UTF";            
        public static string ANNAUL_TRAILER_FLEET = "ATF";            
        public static string FULL_FEE_FLEET = "FFF";                 
        public static string FULL_FEE_POWER = "FFP";                 
        public static string FOREIGN_POWER_FLEET = "FPF";                
        public static string LOGO_FLEET_TYPE = "LFT";
        public static string PERMANENT_TRAILER_FLEET = "PTF";
        /// <summary>
        /// A suffix check on "TF" matches five codes here (TRF, UTF, ATF, PTF, RTF), so compare the
        /// full code.
        /// </summary>
        public static string RENTAL_TRAILER_FLEET = "RTF";
    }   
}
