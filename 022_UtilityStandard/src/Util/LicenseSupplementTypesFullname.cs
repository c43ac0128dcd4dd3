namespace Utility.Standard.Util
{
    /// <summary>
    /// Display names for the supplement types; REPLACE_STICKER is shown as a request for an
    /// additional sticker rather than a replacement.
    /// </summary>
    public class LicenseSupplementTypesFullname
    {
        /**
       * Constant representing new type of license.
       */
        public const string NEW_OPERATING_AUTHORITY = "NEW OPERATING AUTHORITY";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_OPERATING_AUTHORITY = "RENEW OPERATING AUTHORITY";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_OPERATING_AUTHORITY = "AMEND OPERATING AUTHORITY";
        /**
         * Constant representing cancel type of license.
         */
        public const string CANCEL_OPERATING_AUTHORITY = "CANCEL OPERATING AUTHORITY";


        /**
         * Constant representing request stickers type of license.
         */
        public const string REPLACE_STICKER = "REQUEST ADDITIONAL STICKER";
        /**
         * Constant representing transfer authority license.
         */
        public const string TRANSFER_AUTHORITY = "TRANSFER AUTHORITY";
        /**
         * Constant representing new type of license.
         */
        public const string NEW_HOUSEMOVER_LICENSE = "NEW HOUSEMOVER LICENSE";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_HOUSEMOVER_LICENSE = "RENEW HOUSEMOVER LICENSE";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_HOUSEMOVER_LICENSE = "AMEND HOUSEMOVER LICENSE";
        /**
         *  Constant representing cancel type of license.
         */
        public const string CANCEL_HOUSEMOVER_LICENSE = "CANCEL HOUSEMOVER LICENSE";
    }
}
