/*
 * Response of the cart maintenance call, extending AbstractBaseResponse with cart status, a
 * success flag, cart id, error code, session number, status and message. Each member is mapped to
 * a camelCase JSON key and marked as a data member.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class MaintainCartResponse : AbstractBaseResponse
    {
        [JsonProperty("cartStatus")]
        [DataMember]
        public string CartStatus
        {
            get;
            set;
        }

        /// <summary>
        /// SuccessFlag is a string, so callers test it by string comparison rather than as a bool.
        /// </summary>
        [JsonProperty("successFlag")]
        [DataMember]
        public string SuccessFlag
        {
            get;
            set;
        }

        [JsonProperty("cartId")]
        [DataMember]
        public int CartId
        {
            get;
            set;
        }

        [JsonProperty("errorCode")]
        [DataMember]
        public string ErrorCode
        {
            get;
            set;
        }

        /// <summary>
        /// SessionNbr is a string under the key sessionNbr, while the request sends it as an int
        /// under appSessionNbr.
        /// </summary>
        [JsonProperty("sessionNbr")]
        [DataMember]
        public string SessionNbr
        {
            get;
            set;
        }

        [JsonProperty("status")]
        [DataMember]
        public string Status
        {
            get;
            set;
        }

        [JsonProperty("message")]
        [DataMember]
        public string Message
        {
            get;
            set;
        }
    }
}
