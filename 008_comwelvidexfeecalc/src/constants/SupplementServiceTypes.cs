/*
 * Exposes the service type strings used for supplements. Each string is read from the service
 * types configuration by ConfigManager.getProperty rather than written in the code. The reads run
 * once, as static field initializers in the order the fields appear, before the first use of any
 * field of the class. A later change to the configuration is not seen by these fields. If any read
 * throws, the runtime wraps the error in a TypeInitializationException, and every later use of the
 * class fails the same way.
 */
namespace com.welvidex.feecalc.constants
{
    /// <summary>
    /// Several fields share names with fields of ServiceTypes, such as FLEET_TRANSFER and
    /// AMEND_VEHICLE. ServiceTypes hard-codes its strings, while these come from configuration, so
    /// a value from one class need not equal the field of the same name in the other.
    /// </summary>
    public static class SupplementServiceTypes
    {
        /// <summary>
        /// Each field passes its own name as the configuration key, so the configuration entry for
        /// a new field must use exactly the key written here.
        /// </summary>
        public static string DELETE_VEHICLE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "DELETE_VEHICLE");
        public static string RENEWAL = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "RENEWAL");
        public static string COMBINED = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "COMBINED");
        public static string NEW_REGISTRANT = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "NEW_REGISTRANT");
        public static string ADD_VEHICLE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "ADD_VEHICLE");
        public static string ADD_JURISDICTION = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "ADD_JURISDICTION");
        public static string ADD_WITH_TRANSFER = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "ADD_WITH_TRANSFER");
        public static string WEIGHT_CHANGE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "WEIGHT_CHANGE");
        /// <summary>
        /// FLEET_TRANSFER and FLEET_TRANSFER_TO read separate keys, so their values are set
        /// independently in the configuration.
        /// </summary>
        public static string FLEET_TRANSFER = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "FLEET_TRANSFER");
        public static string FLEET_TRANSFER_TO = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "FLEET_TRANSFER_TO");
        public static string CHANGE_CARRIER_TYPE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "CHANGE_CARRIER_TYPE");
        public static string AMEND_VEHICLE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "AMEND_VEHICLE");
        public static string AME = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "AME");
        public static string DUPLICATE_CAB_CARD = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "DUPLICATE_CAB_CARD");
        public static string DUPLICATE_PLATE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "DUPLICATE_PLATE");
        public static string DUPLICATE_STICKER = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "DUPLICATE_STICKER");
        public static string REPLACE_VAL_TAG = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "REPLACE_VAL_TAG");
        public static string REPLACE_VEHICLE_PERMIT = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "REPLACE_VEHICLE_PERMIT");
        public static string NAME_CHANGE = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "NAME_CHANGE");
        public static string STR = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "STR");
        public static string NFL = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "NFL");
        public static string TRF = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "TRF");
        public static string REN = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "REN");
        public static string SFN = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "SFN");
        public static string VINCOR = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "VINCOR");
        public static string VINCORT = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "VINCORT");
        /// <summary>
        /// This field reads the key VREINSTATE rather than its own name, so a search of the
        /// configuration for VEHICLE_REINSTATEMENT does not find its entry.
        /// </summary>
        public static string VEHICLE_REINSTATEMENT = com.welvidex.feecalc.util.ConfigManager.getProperty(com.welvidex.feecalc.util.ConfigManager.SERVICE_TYPES_CONFIG, "VREINSTATE");
    }
}
