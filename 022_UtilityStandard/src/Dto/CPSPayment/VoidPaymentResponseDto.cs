/*
 * Maps the reply to a void call into the shared ErrorMessages and a VoidPaymentDTO payload, using
 * the "voidPaymentDTO" key. VoidPaymentDTO carries the same twenty keys as SettlePaymentDTO. Its
 * session id, transaction id and amount are nullable, so a JSON null for any of them deserializes
 * as null instead of throwing.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class VoidPaymentResponseDto
    {
        [JsonProperty("errorMessages")]
        public ErrorMessages ErrorMessages { get; set; }

        [JsonProperty("voidPaymentDTO")]
        public VoidPaymentDTO VoidPaymentDTO { get; set; }
    }

    /// <summary>
    /// Callers must check PaySessionId, PayTxnId and Amount with HasValue before use, because a
    /// missing or null key leaves them null rather than 0.
    /// </summary>
    public class VoidPaymentDTO
    {
        [JsonProperty("pay_session_id")]
        public int? PaySessionId { get; set; }

        [JsonProperty("session_state")]
        public string SessionState { get; set; }

        [JsonProperty("gwy_auth_time")]
        public string GwyAuthTime { get; set; }

        [JsonProperty("gwy_txn_number")]
        public string GwyTxnNumber { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("error_string")]
        public string ErrorString { get; set; }

        [JsonProperty("pay_txn_id")]
        public int? PayTxnId { get; set; }

        [JsonProperty("last_updated")]
        public string LastUpdated { get; set; }

        /// <summary>
        /// Nullable decimal, so a null amount stays distinct from a zero amount.
        /// </summary>
        [JsonProperty("amount")]
        public decimal? Amount { get; set; }

        [JsonProperty("settle_state")]
        public string SettleState { get; set; }

        [JsonProperty("batch")]
        public string Batch { get; set; }

        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("nameOnCard")]
        public string NameOnCard { get; set; }

        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty("last_error")]
        public string LastError { get; set; }

        [JsonProperty("gwy_auth_code")]
        public string GwyAuthCode { get; set; }

        [JsonProperty("seq")]
        public string Seq { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("merchant_order_number")]
        public string MerchantOrderNumber { get; set; }
    }
}
