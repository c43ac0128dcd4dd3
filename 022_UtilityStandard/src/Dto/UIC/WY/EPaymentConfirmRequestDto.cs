/*
 * Holds a payment confirmation: ids, status, carrier name, a decimal amount and OrderDateTime as a
 * 64-bit number rather than a DateTime.
 */
using System;

namespace Utility.Standard.Dto.UIC.WY
{
    public class EPaymentConfirmRequestDto
    {
        public string UniqueID { set; get; }

        public string PayRefId { set; get; }

        public string CartId { set; get; }

        public long LNPSOrderID { set; get; }

        public string PaymentStatus { set; get; }

        public string CarrierName { set; get; }

        public decimal AmountPaid { set; get; }

        public Int64 OrderDateTime { set; get; }
    }
}
