/*
 * Single-letter payment outcome codes for failure, cancelled, duplicated and success, each coded
 * by its initial.
 */
namespace Utility.Standard.Util
{
    public static class MIPayStatus
    {
        public const string FAILURE = "F";
        public const string CANCELLED = "C";
        public const string DUPLICATED = "D";
        public const string SUCCESS = "S";
    }
}
