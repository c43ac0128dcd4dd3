/*
 * Sends the session id, the amount to settle and the at_once flag as a string.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class SettlePaymentRequestDto
    {
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        /// <summary>
        /// Decimal keeps the settle amount exact when it is serialized.
        /// </summary>
        [JsonProperty("settle_amount")]
        public decimal SettleAmount { get; set; }

        [JsonProperty("at_once")]
        public string AtOnce { get; set; }
    }
}
