/*
 * Single-letter web payment status codes. DELETED and DECLINED share "D", so a stored "D" matches
 * both and cannot tell them apart.
 */
namespace Utility.Standard.Util
{
    public static class WebPaymentServiceStatus
    {
        public const string WAITING = "W";
        public const string VALID = "V";
        public const string DELETED = "D";
        public const string PAID = "P";
        public const string ERROR = "E";
        public const string DECLINED = "D";
        public const string CANCELLED = "C";
        public const string POSTBACK = "B";
    }
}
