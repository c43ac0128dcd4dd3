/*
 * Maps the reply to a payment query into a payload and the shared ErrorMessages. QueryDto has the
 * same twenty keys as RefundDto and SettlePaymentDTO, plus product_id, ccType, maskedCard and
 * redirection_reason. All dates and times stay strings, so any parsing is left to the caller.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class QueryPaymentResponseDto
    {
        [JsonProperty("queryDto")]
        public QueryDto QueryDto { get; set; }

        [JsonProperty("errorMessages")]
        public ErrorMessages ErrorMessages { get; set; }
    }

    /// <summary>
    /// Its keys mix snake_case with camelCase names such as nameOnCard, ccType and maskedCard. Each
    /// must match the JSON exactly, because Newtonsoft uses these strings as written.
    /// </summary>
    public class QueryDto
    {
        /// <summary>
        /// pay_session_id and pay_txn_id are non-nullable ints, so a JSON null for either throws
        /// during deserialization. VoidPaymentDTO avoids this by using int?.
        /// </summary>
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("settle_state")]
        public string SettleState { get; set; }

        [JsonProperty("nameOnCard")]
        public string NameOnCard { get; set; }

        [JsonProperty("product_id")]
        public string ProductId { get; set; }

        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("last_error")]
        public string LastError { get; set; }

        [JsonProperty("session_state")]
        public string SessionState { get; set; }

        [JsonProperty("gwy_auth_code")]
        public string GwyAuthCode { get; set; }

        [JsonProperty("seq")]
        public string Seq { get; set; }

        [JsonProperty("last_updated")]
        public string LastUpdated { get; set; }

        /// <summary>
        /// Unlike the decimal amounts in RefundDto and SettlePaymentDTO, this is a double. Copying
        /// it into a decimal field goes through binary floating point and may not give back the
        /// exact decimal text that was received.
        /// </summary>
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("batch")]
        public string Batch { get; set; }

        [JsonProperty("pay_txn_id")]
        public int PayTxnId { get; set; }

        [JsonProperty("gwy_txn_number")]
        public string GwyTxnNumber { get; set; }

        [JsonProperty("ccType")]
        public string CcType { get; set; }

        [JsonProperty("error_string")]
        public string ErrorString { get; set; }

        [JsonProperty("maskedCard")]
        public string MaskedCard { get; set; }

        [JsonProperty("gwy_auth_time")]
        public string GwyAuthTime { get; set; }

        [JsonProperty("redirection_reason")]
        public string RedirectionReason { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("merchant_order_number")]
        public string MerchantOrderNumber { get; set; }
    }
}
