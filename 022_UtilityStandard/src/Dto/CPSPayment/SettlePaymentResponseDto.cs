/*
 * Maps the reply to a settle call into the shared ErrorMessages and a SettlePaymentDTO payload;
 * either stays null when its key is missing. The payload's key is "settlePaymentDTO" with an
 * upper-case suffix, unlike "initializePaymentDto" and "queryDto", and must be kept exactly as
 * written. SettlePaymentDTO has the same twenty keys and types as RefundDto.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class SettlePaymentResponseDto
    {
        [JsonProperty("errorMessages")]
        public ErrorMessages ErrorMessages { get; set; }

        [JsonProperty("settlePaymentDTO")]
        public SettlePaymentDTO SettlePaymentDTO { get; set; }
    }

    /// <summary>
    /// Amounts are decimal and ids are non-nullable int. A JSON null for pay_txn_id or
    /// pay_session_id therefore throws during deserialization, while missing keys leave 0.
    /// </summary>
    public class SettlePaymentDTO
    {
        [JsonProperty("last_updated")]
        public string LastUpdated { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("batch")]
        public string Batch { get; set; }

        [JsonProperty("pay_txn_id")]
        public int PayTxnId { get; set; }

        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        [JsonProperty("gwy_txn_number")]
        public string GwyTxnNumber { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("error_string")]
        public string ErrorString { get; set; }

        [JsonProperty("settle_state")]
        public string SettleState { get; set; }

        [JsonProperty("nameOnCard")]
        public string NameOnCard { get; set; }

        /// <summary>
        /// gwy_auth_time, effective_date and last_updated stay strings and are not parsed.
        /// </summary>
        [JsonProperty("gwy_auth_time")]
        public string GwyAuthTime { get; set; }

        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty("last_error")]
        public string LastError { get; set; }

        [JsonProperty("session_state")]
        public string SessionState { get; set; }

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
