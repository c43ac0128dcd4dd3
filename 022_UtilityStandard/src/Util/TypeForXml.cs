/*
 * Single-letter message types for information, warning, stop, error and override, each coded by
 * its initial.
 */
namespace Utility.Standard.Util
{
    public static class TypeForXml
    {
        public const string Information = "I";
        public const string Warning = "W";
        public const string Stop = "S";        
        public const string Error = "E";        
        public const string Override = "O";
    }
}
