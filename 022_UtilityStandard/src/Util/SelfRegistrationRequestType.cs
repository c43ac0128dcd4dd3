/*
 * Request type codes as digit strings: "0" for none and "1" to "3" for the request kinds.
 */
namespace Utility.Standard.Util
{
    public static class SelfRegistrationRequestType
    {
        public const string None = "0";
        public const string NewCustomer = "1";
        public const string NewAccount = "2";
        public const string AccountAccess = "3";
    }
}
