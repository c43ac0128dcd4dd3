/*
 * Tray names are const strings, inlined into callers; NoSticker's value contains a space, so
 * matches against it must include that space.
 */
namespace Utility.Standard.Dto.UIC.Print
{
    public class PrintTray
    {
        public const string Blue = "Blue";
        public const string Red = "Red";
        public const string White = "White";
        public const string NoSticker = "No Sticker";
        public const string Letter = "Letter";
    }
}
