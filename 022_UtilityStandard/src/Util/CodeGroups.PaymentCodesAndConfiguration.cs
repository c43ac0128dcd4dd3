using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    // Code groups and the configuration reader that 005 (Enterprise service layer) names outside
    // Constants and 022 lacked (added by 005's helper). Values not known from the code are their
    // own name.

    /// <summary>
    /// The two cash-in-lane pay types, the only ones that carry a float (US and Canadian cash).
    /// </summary>
    public static class PayTypeConstants
    {
        public const string CASH_IN_LANE_USD = "UICSH";
        public const string CASH_IN_LANE_CAD = "CICSH";
    }

    /// <summary>
    /// Application and function names the payment service passes on (e-mail application, IRP
    /// permit functions, activity types).
    /// </summary>
    public static class AppDefaults
    {
        public const string ENT = "ENT";
        public const string INVOICE = "INVOICE";
        public const string IRPRENEWALPERMIT = "IRPRENEWALPERMIT";
        public const string IRPBULKRENEWALPERMIT = "IRPBULKRENEWALPERMIT";
        public const string IRPUNLADENWGTPERMIT = "IRPUNLADENWGTPERMIT";
        public const string IRPUPDATEPERMIT = "IRPUPDATEPERMIT";
        public const string IRPDELETEPERMIT = "IRPDELETEPERMIT";
    }

    /// <summary>
    /// What pushInvoiceToCart does with the cart when the invoice is added (the screens pass these as strings).
    /// </summary>
    public static class CreateNewCartStatus
    {
        public const string CREATE_NEW_AND_USE = "CREATE_NEW_AND_USE";
    }

    /// <summary>
    /// Reads a setting by scope and key through the host's IConfigManager. The host sets
    /// ConfigManager once at start (e.g. from its container).
    /// </summary>
    public class ConfigurationStore
    {
        private static readonly ConfigurationStore instance = new ConfigurationStore();

        public static IConfigManager ConfigManager { get; set; }

        public static ConfigurationStore getInstance()
        {
            return instance;
        }

        public string get(string scope, string key)
        {
            return ConfigManager.getProperty(scope, key);
        }
    }
}
