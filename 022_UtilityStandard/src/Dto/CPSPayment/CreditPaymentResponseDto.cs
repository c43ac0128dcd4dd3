using Newtonsoft.Json;

namespace Utility.Standard.Dto.CPSPayment
{
    /// <description>
    /// Apply credit response
    /// </description>    
    public class CreditPaymentResponseDto
    {

        /// <summary>
        /// Refund details
        /// </summary>
        [JsonProperty("refundDTO")]
        public RefundDto RefundDto { get; set; }


        /// <summary>
        /// Error messages
        /// </summary>
        [JsonProperty("errorMessages")]
        public ErrorMessages ErrorMessages { get; set; }


    }
}
