/*
 * Single-letter message severities: "E" error, "I" information, "W" warning.
 */
namespace Utility.Standard.Util
{
    public static class IRPErrorTypes
    {
        public const string Error = "E";
        public const string Information = "I";
        public const string Warning = "W";
    }
}
