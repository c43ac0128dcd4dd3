/*
 * Holds a response code, an update time and a confirmation number.
 */
using System;

namespace Utility.Standard.Dto.UIC.WY
{
    public class EPaymentConfirmResponseDto
    {
        public string ResponseCode { get; set; }

        public DateTime UpdateTs { get; set; }

        public string ConfirmationNbr { get; set; }
    }
}
