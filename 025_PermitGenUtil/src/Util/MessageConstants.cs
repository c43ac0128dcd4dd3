/*
 * Shared status texts. The fields are static but not readonly, so any assignment changes them for
 * every user.
 */
namespace PermitGenUtil.Util
{
    public class MessageConstants
    {
        public static string SUCCESS = "Success";
        public static string FAILURE = "Failure";
        public static string NOT_ALLOWED = "Not Allowed";
        public static string FORMAT_NOT_SUPPORTED = "Format Not Supported";
        public static string NO_MATCHES_FOUND = "No Matches Found";
    }
}
