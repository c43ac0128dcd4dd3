/*
 * Sends the session id of the payment whose state is being queried.
 */
using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    public class QueryPaymentRequestDto
    {
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }
    }
}
