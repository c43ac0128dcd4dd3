using Newtonsoft.Json;
using System;

namespace Utility.Standard.Dto.CPSPayment
{
    /// <description>
    /// Apply credit payment
    /// </description>    
    public class CreditPaymentRequestDto
    {
        /// <summary>
        /// Payment Session ID
        /// </summary>
        [JsonProperty("pay_session_id")]
        public int PaySessionId { get; set; }

        /// <summary>
        /// Credit amount
        /// </summary>
        [JsonProperty("credit_amount")]
        public Decimal CreditAmount { get; set; }

        /// <summary>
        /// Default N
        /// Y – Return refund immediately
        /// </summary>
        [JsonProperty("at_once")]
        public String AtOnce { get; set; }

    }
}
