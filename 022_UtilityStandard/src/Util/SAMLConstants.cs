/*
 * Key names for SAML assertions: user credential keys, then CreateAssertions keys ending in
 * FROM_IRP and ParseAssertions keys that mostly end in FROM_OSCAR. Each value equals its member
 * name except the one noted below, so a member name can be read as the key itself.
 */
namespace Utility.Standard.Util
{
    public static class SAMLConstants
    {
        public const string USER_ID = "USER_ID";
        public const string PASSWORD = "PASSWORD";

        /// <summary>
        /// Keys grouped for building assertions; all twelve values end in _FROM_IRP.
        /// </summary>
        public static class CreateAssertions
        {
            public const string TRANSACTION_ID_FROM_IRP = "TRANSACTION_ID_FROM_IRP";
            public const string CARRIER_USDOT_FROM_IRP = "CARRIER_USDOT_FROM_IRP";
            /// <summary>
            /// The value is "CARRIER_ID_FROM_IRP", without TAX, so it does not match the member
            /// name. Code that reads this assertion must use the value, not the name.
            /// </summary>
            public const string CARRIER_TAX_ID_FROM_IRP = "CARRIER_ID_FROM_IRP";
            public const string CARRIER_IRP_ACCT_NUM_FROM_IRP = "CARRIER_IRP_ACCT_NUM_FROM_IRP";
            public const string SERVICE_BUREAU_ID_FROM_IRP = "SERVICE_BUREAU_ID_FROM_IRP";
            public const string SERVICE_BUREAU_NAME_FROM_IRP = "SERVICE_BUREAU_NAME_FROM_IRP";
            public const string CARRIER_SERVICE_BUREAU_IND_FROM_IRP = "CARRIER_SERVICE_BUREAU_IND_FROM_IRP";
            public const string CARRIER_NAME_FROM_IRP = "CARRIER_NAME_FROM_IRP";
            public const string TOTAL_AMT_FROM_IRP = "TOTAL_AMT_FROM_IRP";
            public const string CARRIER_FLEET_ID_FROM_IRP = "CARRIER_FLEET_ID_FROM_IRP";
            public const string CARRIER_VCHL_CNT_FROM_IRP = "CARRIER_VCHL_CNT_FROM_IRP";
            public const string SUPP_DETAILS_FROM_IRP = "SUPP_DETAILS_FROM_IRP";
        }

        /// <summary>
        /// Keys grouped for reading assertions. CARRIER_SERVICE_BUREAU_IND has no FROM_OSCAR
        /// suffix, unlike the other seven.
        /// </summary>
        public static class ParseAssertions
        {
            public const string TRANSACTION_ID_FROM_OSCAR = "TRANSACTION_ID_FROM_OSCAR";
            public const string CARRIER_USDOT_NUM_FROM_OSCAR = "CARRIER_USDOT_NUM_FROM_OSCAR";
            public const string CARRIER_TAX_ID_FROM_OSCAR = "CARRIER_TAX_ID_FROM_OSCAR";
            public const string CARRIER_IRP_ACCT_NUM_FROM_OSCAR = "CARRIER_IRP_ACCT_NUM_FROM_OSCAR";
            public const string CARRIER_SERVICE_BUREAU_IND = "CARRIER_SERVICE_BUREAU_IND";
            public const string SB_ID_FROM_OSCAR = "SB_ID_FROM_OSCAR";
            public const string SB_FEIN_SSN_FROM_OSCAR = "SB_FEIN_SSN_FROM_OSCAR";
            public const string SB_NAME_FROM_OSCAR = "SB_NAME_FROM_OSCAR";
        }
    }
}
