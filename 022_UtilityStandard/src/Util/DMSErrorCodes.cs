/*
 * Result codes as digit strings: "0" success, "1" not found, "2" failed, "3" exception.
 */
namespace Utility.Standard.Util
{
    public static class DMSErrorCodes
    {
        public const string SUCCESS = "0";
        public const string NOT_FOUND = "1";
        public const string FAILED = "2";
        public const string EXCEPTION = "3";
    }    
}
