/*
 * Newtonsoft.Json shapes for a transaction status response: a session id, a status code and
 * description, and lists of payment details for the primary and secondary currency. Each property
 * is bound to a camelCase JSON name through JsonProperty, so renaming a C# property does not
 * change the name on the wire.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class CurrentTransactionStatusResponseVo
    {
        [JsonProperty("sessionId")]
        public int SessionId { get; set; }
        [JsonProperty("statusCode")]
        public string StatusCode { get; set; }
        [JsonProperty("statusDescription")]
        public string StatusDescription { get; set; }
        [JsonProperty("primaryCurrencyPaymentDetail")]
        public List<PaymentInfoDetailResponse> PrimaryCurrencyPaymentDetail { get; set; }
        [JsonProperty("secondaryCurrencyPaymentDetail")]
        public List<PaymentInfoDetailResponse> SecondaryCurrencyPaymentDetail { get; set; }
    }
    public class PaymentInfoDetailResponse
    {
        [JsonProperty("currencyType")]
        public string CurrencyType { get; set; }
        /// <summary>
        /// The amount is a double, unlike the decimal amounts in the other classes here, so JSON
        /// numbers are read as binary floating point.
        /// </summary>
        [JsonProperty("paymentAmount")]
        public double PaymentAmount { get; set; }
        [JsonProperty("paymentReferenceNo")]
        public string PaymentReferenceNo { get; set; }
        [JsonProperty("paymentType")]
        public string PaymentType { get; set; }
        [JsonProperty("paymentUser")]
        public string PaymentUser { get; set; }
    }
}
