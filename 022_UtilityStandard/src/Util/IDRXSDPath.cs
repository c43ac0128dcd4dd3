/*
 * XSD file names, each starting with a backslash for appending to a folder path.
 */
namespace Utility.Standard.Util
{
    public static class IDRXSDPath
    {
        public const string IDR1V1 = "\\IDR1V1.xsd";
        public const string IDR2V1 = "\\IDR2V1.xsd";
        public const string IDR3V1 = "\\IDR3V1.xsd";
    }
}
