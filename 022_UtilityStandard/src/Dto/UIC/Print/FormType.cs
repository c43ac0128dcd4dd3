/*
 * Holds a single const string, which is inlined into callers at compile time, so changing it
 * requires rebuilding them.
 */
namespace Utility.Standard.Dto.UIC.Print
{
    public class FormType
    {
        public const string PDF = "PDF";
    }
}
