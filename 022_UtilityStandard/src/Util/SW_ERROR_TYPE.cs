/*
 * Error type codes as single-digit strings from "1" to "6", ending with OTHER_ERROR.
 */
namespace Utility.Standard.Util
{
    public static class SW_ERROR_TYPE
    {
        public const string NOAAVT_ERROR = "1";
        public const string FLT_TYP_ERROR = "2";
        public const string FLT_TYP_NOAAVT_ERROR = "3";
        public const string AMOUNT_ERROR = "4";
        public const string NBR_OF_MTHS_ERROR = "5";
        public const string OTHER_ERROR = "6";
    }
}
