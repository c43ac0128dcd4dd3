/*
 * Returns a response code, update time and confirmation number for a payment confirmation.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class OpcPaymentConfirmResponseDto
    {        
        public string ResponseCode { get; set; }

        public DateTime UpdateTs { get; set; }

        public string ConfirmationNbr { get; set; }
    }
}
