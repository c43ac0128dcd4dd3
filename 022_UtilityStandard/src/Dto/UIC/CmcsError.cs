/*
 * Plain error holder with three string properties and no serialization attributes; each one starts
 * as null.
 */
namespace Utility.Standard.Dto.UIC
{
    public class CmcsError
    {
        public string Error_Code { get; set; }
        public string Error_Type { get; set; }
        public string Error_Message { get; set; }

    }
}
