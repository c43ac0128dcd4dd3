/*
 * Print result: an AppErrors holder and a StatusCode kept as a string.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.Print
{
    public class PrintResponseDto
    {
        public AppErrors appErrors { get; set; }

        public string StatusCode { get; set; }
    }
}
