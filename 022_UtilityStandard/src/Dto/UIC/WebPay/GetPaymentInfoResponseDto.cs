/*
 * Holds a payment lookup result with card, transaction, amount, status and error fields;
 * TotalAmount is decimal, the expiry is kept as text, and ReceiveTs is DateTime.MinValue when
 * unset.
 */
using System;
using Utility.Standard.Util; 

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetPaymentInfoResponseDto
    {
        public string AuthCode { get; set; }

        public string CardNumber { get; set; }

        public string TransactionId { get; set; }

        public decimal TotalAmount { get; set; }

        public string PayType { get; set; }

        public DateTime ReceiveTs { get; set; }

        public string Status { get; set; }

        public string ErrorMessage { get; set; }

        public string ExpMmCcYy { get; set; }

        public string CardType { get; set; }
    }
}
