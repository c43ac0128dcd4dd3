/*
 * Single-letter choices for document scanning: "Y" now, "L" later, "N" not required.
 */
namespace Utility.Standard.Util
{
    public static class GetScanDocumentNowOrLater
    {
        public const string DOCUMENT_SCAN_NOW = "Y";
        public const string DOCUMENT_SCAN_LATER = "L";
        public const string DOCUMENT_SCAN_NOT_REQUIRED = "N";
    }
}
