/*
 * Carrier type codes: "C" for common, and "T", not "C", for contract.
 */
namespace Utility.Standard.Util
{
    public static class LicenseCarrierType
    {
        public const string COMMON = "C";
        public const string CONTRACT = "T";
    }
}
