using System;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// One payment row of the error correction payment screen: payment type (WT wire transfer, OT
    /// other, CC credit card...), amount and check/reference number, as typed.
    /// ErrorCorrectionPaymentQueryService.validate reads a list of them.
    /// </summary>
    public class PaymentRowBean
    {
        private String payType;
        private String amount;
        private String nbr;

        public PaymentRowBean(String payType, String amount, String nbr)
        {
            this.payType = payType;
            this.amount = amount;
            this.nbr = nbr;
        }

        public String getPayType() { return payType; }
        public String getAmount() { return amount; }
        public String getNbr() { return nbr; }
    }
}
