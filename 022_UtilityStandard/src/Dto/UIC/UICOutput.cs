using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>
    /// Result of an outside-interface call (UICInput goes in): the response object, the status
    /// ("0" done, "1" failed), the interface's error code and message, and the messages for the user.
    /// </summary>
    public class UICOutput
    {
        public object ResponseDto { get; set; }

        public string Status { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public AppErrors AppErrors { get; set; }
    }
}
