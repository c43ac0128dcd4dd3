/*
 * Lowercase file-extension names, without a leading dot, for png, jpg, jpeg, gif and pdf content.
 */
namespace Utility.Standard.Util
{
    public static class Base64FileTypes
    {
        public const string png = "png";
        public const string jpg = "jpg";
        public const string jpeg = "jpeg";
        public const string gif = "gif";
        public const string pdf = "pdf";
    }
}
