/*
 * Lists four lowercase image file extensions, without dots, behind a getter-only property.
 */
namespace Utility.Standard.Util
{
    public class ImageExtension
    {
        private static string[] _ImgExtension = { "bmp", "jpg", "jpeg", "png" };
        public static string[] ImgExtension { get { return _ImgExtension; } }
    }
}
