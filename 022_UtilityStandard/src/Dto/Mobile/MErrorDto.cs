/*
 * Error list wrapper; this Mobile Errors class is distinct from the Smart360 Errors class.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    public class MErrorDto
    {
        public List<Errors> ErrorList { get; set; }
    }
    public class Errors
    {
        public string ErroCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
