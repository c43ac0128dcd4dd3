namespace Utility.Standard.Util
{
    /// <summary>
    /// Module names; most equal their constant names, but the two inquiry entries use mixed case,
    /// so comparisons against them must keep case.
    /// </summary>
    public class LicenseModulesName
    {

        /**
       * Constant representing new type of license.
       */
        public const string NEW_OPERATING_AUTHORITY = "NEW_OPERATING_AUTHORITY";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_OPERATING_AUTHORITY = "RENEW_OPERATING_AUTHORITY";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_OPERATING_AUTHORITY = "AMEND_OPERATING_AUTHORITY";
        /**
         * Constant representing cancel type of license.
         */
        public const string CANCEL_OPERATING_AUTHORITY = "CANCEL_OPERATING_AUTHORITY";


        /**
         * Constant representing request stickers type of license.
         */
        public const string REPLACE_STICKER = "REPLACE_STICKER";
        /**
         * Constant representing transfer authority license.
         */
        public const string TRANSFER_AUTHORITY = "TRANSFER_AUTHORITY";

        public const string BILLING = "BILLING";
        /**
         * Constant representing new type of license.
         */
        public const string NEW_HOUSEMOVER_LICENSE = "NEW_HOUSEMOVER_LICENSE";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_HOUSEMOVER_LICENSE = "RENEW_HOUSEMOVER_LICENSE";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_HOUSEMOVER_LICENSE = "AMEND_HOUSEMOVER_LICENSE";
        /**
         *  Constant representing cancel type of license.
         */
        public const string CANCEL_HOUSEMOVER_LICENSE = "CANCEL_HOUSEMOVER_LICENSE";

        public const string HOUSEMOVER_INQUIRY = "HousemoverInquiry";

        public const string OPA_INQUIRY = "OPAInquiry";
    }
}
