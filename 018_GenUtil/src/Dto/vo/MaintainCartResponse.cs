/*
 * A response that extends AbstractBaseResponse with a cart's id, status, success flag, error code,
 * session number, status and message. Json.NET writes each property under its camelCase
 * [JsonProperty] name, while DataContractSerializer, given [DataMember] without a name, uses the
 * PascalCase property name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace GenUtil.Dto.vo
{
    [DataContract]
    public class MaintainCartResponse : AbstractBaseResponse
    {
        [JsonProperty("cartStatus")]
        [DataMember]
        public string CartStatus { get; set; }

        [JsonProperty("successFlag")]
        [DataMember]
        public string SuccessFlag { get; set; }

        [JsonProperty("cartId")]
        [DataMember]
        public int CartId { get; set; }

        [JsonProperty("errorCode")]
        [DataMember]
        public string ErrorCode { get; set; }

        [JsonProperty("sessionNbr")]
        [DataMember]
        public string SessionNbr { get; set; }

        [JsonProperty("status")]
        [DataMember]
        public string Status { get; set; }

        [JsonProperty("message")]
        [DataMember]
        public string Message { get; set; }
    }
}
