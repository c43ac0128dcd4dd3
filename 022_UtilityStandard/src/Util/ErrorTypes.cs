/*
 * Two-digit error codes, running from "00" for no errors to "14". The values are zero-padded
 * strings that compare as text, so "01" equals BASE_JURIS_ERROR but "1" matches nothing here.
 */
namespace Utility.Standard.Util
{
    public static class ErrorTypes
    {
        public const string NOT_ANY_ERRORS = "00";
        public const string BASE_JURIS_ERROR = "01";
        public const string GA_JURIS_ERROR = "02";
        public const string DUPLICATE_VIN = "03";
        public const string FLEET_TYPE_ERROR = "04";
        public const string UNKNOWN_RECORD_TYP = "05";
        public const string NAME_NOT_MATCHED = "06";
        public const string USDOT_NOT_MATCHED = "07";
        public const string ADDRESS_NOT_MATCHED = "08";
        public const string REG_YEAR_NOT_MATCHED = "09";
        public const string SUPTYPE_NOT_MATCHED = "10";
        /// <summary>
        /// This has the code "11"; the 15 in its name is not its value.
        /// </summary>
        public const string HAS_MORE_THAN_15_WGT = "11";
        public const string RE_WITHOUT_OR = "12";
        public const string MULTIPLE_RE_SUP_ON_FLEET = "13";
        public const string MULTIPLE_OR_SUP_ON_FLEET = "14";
    }
}
