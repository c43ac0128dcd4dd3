/*
 * Holds a remote post result as twenty-three string properties: amounts, authorization and
 * transaction data, billing contact fields, a masked account number, payment method code and text,
 * six user parts and line items.
 */
namespace Utility.Standard.Dto.UIC.WebPay
{
    public class RemotePostResponseDto
    {
        /// <summary>
        /// Amounts are text, so any sum or comparison needs parsing first; nothing here checks
        /// their format.
        /// </summary>
        public string ConvenienceFeeAmount { get; set; }

        public string MerchantAmount { get; set; }

        public string TotalAmount { get; set; }

        public string AuthorizationNumber { get; set; }

        public string TransactionId { get; set; }

        public string TransactionDateStamp { get; set; }

        public string BillingName { get; set; }

        public string BillingAddress { get; set; }

        public string BillingCity { get; set; }

        public string BillingState { get; set; }

        public string BillingZip { get; set; }

        public string BillingCountry { get; set; }

        public string BillingEmail { get; set; }

        public string BillingPhone { get; set; }

        public string MaskedPaymentAccountNumber { get; set; }

        public string PaymentMethodCode { get; set; }

        public string PaymentMethodDescription { get; set; }

        public string UserPart1 { get; set; }

        public string UserPart2 { get; set; }

        public string UserPart3 { get; set; }

        public string UserPart4 { get; set; }

        public string UserPart5 { get; set; }

        public string UserPart6 { get; set; }

        public string LineItems { get; set; }
    }
}
