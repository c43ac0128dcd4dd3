/*
 * Sends the session id of the payment to void and the at_once flag.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class VoidPaymentRequestDto
    {
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        [JsonProperty("at_once")]
        public string AtOnce { get; set; }
    }
}
