using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    /// <summary>One error of a ResponseDto: its code ("1" for every application error) and its message.</summary>
    [DataContract]
    public class Error
    {
        public Error()
        {
        }

        public Error(string errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        [DataMember]
        public string ErrorCode { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
