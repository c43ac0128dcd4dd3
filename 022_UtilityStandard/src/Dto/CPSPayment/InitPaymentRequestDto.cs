/*
 * Carries the fields sent to start a payment: an amount, a locale and the two return addresses for
 * success and cancel.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class InitPaymentRequestDto
    {
        /// <summary>
        /// The key "Payment Id" contains a space and capitals, unlike the snake_case keys below; it
        /// is sent exactly as written.
        /// </summary>
        [JsonProperty("Payment Id")]
        public string PaymentId { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

        /// <summary>
        /// Held as decimal, so the amount keeps exact decimal digits until it is written to JSON.
        /// </summary>
        [JsonProperty("pay_amount")]
        public decimal PayAmount { get; set; }

        [JsonProperty("return_on_cancel")]
        public string ReturnOnCancel { get; set; }

        [JsonProperty("return_on_success")]
        public string ReturnOnSuccess { get; set; }
    }
}
