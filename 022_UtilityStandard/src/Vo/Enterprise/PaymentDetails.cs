/*
 * Holds one payment's number, type, pay type, currency and amount. PaymentAmt is a non-nullable
 * decimal, so it reads 0 when unset.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentDetails
    {
        public string PaymentNo { get; set; }

        public string PaymentType { get; set; }

        public decimal PaymentAmt { get; set; }

        public string PayType { get; set; }

        public string CurrencyType { get; set; }

    }
}
