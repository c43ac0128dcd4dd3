/*
 * Holds one constant, the string "IdentityAuthorize", which equals its own name.
 */
namespace Utility.Standard.Util
{
    public static class IdentityServer
    {
        public const string IdentityAuthorize = "IdentityAuthorize";
    }
}
