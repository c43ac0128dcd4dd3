/*
 * Maps the reply to a payment start into a success part and an error part. Either property stays
 * null when its key is missing from the JSON. ErrorMessages is shared by the query, settle and
 * void responses.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class InitPaymentResponseDto
    {
        [JsonProperty("initializePaymentDto")]
        public InitializePaymentDto InitializePaymentDto { get; set; }

        [JsonProperty("errorMessages")]
        public ErrorMessages ErrorMessages { get; set; }
    }

    /// <summary>
    /// The pay_session_id returned here has the same key and int type as the one in the query,
    /// settle and void request DTOs.
    /// </summary>
    public class InitializePaymentDto
    {
        [JsonProperty("error_string")]
        public string ErrorString { get; set; }

        [JsonProperty("encoded_session_id")]
        public string EncodedSessionId { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// A non-nullable int, so a JSON null here makes Newtonsoft throw during deserialization
        /// instead of leaving a default.
        /// </summary>
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        [JsonProperty("redirect_url")]
        public string RedirectUrl { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("payment_logger_id")]
        public int PaymentLoggerId { get; set; }

        [JsonProperty("payment_id")]
        public string PaymentId { get; set; }
    }

    /// <summary>
    /// Holds status, code and text as plain strings; nothing here checks their values.
    /// </summary>
    public class ErrorMessages
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty("error_string")]
        public string ErrorString { get; set; }
    }
}
