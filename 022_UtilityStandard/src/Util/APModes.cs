/*
 * Single-letter mode codes for AP processing: load records, process the web service, or all.
 */
namespace Utility.Standard.Util
{
    public static class APModes
    {
        public const string LoadAPRecords = "L";
        public const string ProcessAPWebService = "P";
        public const string All = "A";
    }
}
