/*
 * Defines the response to a payment cancellation: a numeric error code, an error message and an
 * AppErrors object, each mapped to a camel-case JSON name.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.vo
{
    [Serializable]
    [DataContract]
    public class CancelPaymentResponseDto
    {
        [DataMember]
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [DataMember]
        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }

        [DataMember]
        [JsonProperty("appError")]
        public AppErrors Error
        {
            get { return appErrors; }
            set { appErrors = value; }
        }

        /// <summary>
        /// Set inline, so Error is non-null on a new instance unless a caller assigns null.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
    }
}
