/*
 * Carries a payment confirmation: reference and status strings, the amount as a decimal, and the
 * order time as a DateTime, which reads as DateTime.MinValue if it is not set.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class OpcPaymentConfirmRequestDto
    {        
        public string Confirmation { get; set; }

        public string PayRefId { get; set; }

        public string Uid { get; set; }

        public string PaymentStatus { get; set; }

        public string CarrierName { get; set; }

        public decimal AmountPaid { get; set; }

        public DateTime OrderDateTime { get; set; }

        public string CDEs { get; set; }
    }
}
