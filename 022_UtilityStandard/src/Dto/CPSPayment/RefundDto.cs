/*
 * Maps a refund result with the same twenty keys and types as SettlePaymentDTO: decimal amount,
 * int session and transaction ids, and strings for everything else. No wrapper with ErrorMessages
 * is defined for it here, so callers receive the fields directly.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class RefundDto
    {
        [JsonProperty("last_updated")]
        public string LastUpdated { get; set; }

        /// <summary>
        /// Decimal keeps the refund amount exact, matching the settle result but not the double
        /// used in QueryDto.
        /// </summary>
        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("batch")]
        public string Batch { get; set; }

        /// <summary>
        /// Both ids are non-nullable ints, so a JSON null for either makes deserialization throw
        /// instead of yielding 0.
        /// </summary>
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
        /// Times and dates remain strings and are not converted here.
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
