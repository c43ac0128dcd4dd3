/*
 * Client error log entry with device id, page, method name and message, plus the inherited session
 * fields.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MblErrorLogReqDto : BaseReqDto
    {
        public string CUUID { get; set;}
        public string Page { get; set;}
        public string MethodName { get; set;}
        public string ErrorMessage { get; set; }
    }
}
