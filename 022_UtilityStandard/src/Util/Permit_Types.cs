/*
 * Holds permit type constants: two three-letter codes and three reprint labels, which are spelled
 * as full words with spaces.
 */
namespace Utility.Standard.Util
{
    public class Permit_Types
    {
        public const string TEMPORARY_BREAKDOWN_PERMIT = "TBT";
        public const string UNLADEN_WEIGHT_PERMIT = "UWT";
        public const string REPRINT_RENEWAL = "REPRINT RENEWAL";
        public const string REPRINT_SHIPPING_DOCUMENT = "REPRINT SHIPPING DOCUMENT";
        public const string REPRINT_PERMIT = "REPRINT PERMIT";

    }

}
