namespace Utility.Standard.Util
{
    /// <summary>
    /// Short supplement codes; the housemover variants add an H suffix to the operating-authority
    /// codes, so the two families stay distinct when stored side by side.
    /// </summary>
    public class LicenseSupplementTypes
    {
        /**
       * Constant representing new type of license.
       */
        public const string NEW_OPERATING_AUTHORITY = "NEW";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_OPERATING_AUTHORITY = "REN";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_OPERATING_AUTHORITY = "AMD";
        /**
         * Constant representing cancel type of license.
         */
        public const string CANCEL_OPERATING_AUTHORITY = "CAN";

        /**
         * Constant representing request stickers type of license.
         */
        public const string REPLACE_STICKER = "REP";
        /**
         * Constant representing transfer authority license.
         */
        public const string TRANSFER_AUTHORITY = "TRF";
        /**
         * Constant representing transfer authority license.
         */
        public const string TRANSFER_AUTHORITY_FROM = "TAF";
        /**
         * Constant representing transfer authority license.
         */
        public const string TRANSFER_AUTHORITY_TO = "TAT";

        /**
         * Constant representing new type of license.
         */
        public const string NEW_HOUSEMOVER_LICENSE = "NEWH";
        /**
         * Constant representing renewal type of license.
         */
        public const string RENEW_HOUSEMOVER_LICENSE = "RENH";
        /**
         * Constant representing amend type of license.
         */
        public const string AMEND_HOUSEMOVER_LICENSE = "AMDH";
        /**
         *  Constant representing cancel type of license.
         */
        public const string CANCEL_HOUSEMOVER_LICENSE = "CANH";
    }
}
