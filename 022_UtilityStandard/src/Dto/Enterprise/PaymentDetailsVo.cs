/*
 * Plain bag of auto-properties for one payment-detail entry: decimal balances and movements
 * alongside update audit data. It has no behavior or validation of its own.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    

    public class PaymentDetailsVo
    {
        public int SeqNo { get; set; }

        public string TransType { get; set; }

        public decimal AvailableAmt { get; set; }

        public decimal AmtAdded { get; set; }

        public decimal AmtWithdraw { get; set; }

        public string UserId { get; set; }

        public DateTime UpdTs { get; set; }

        public int UpdCnt { get; set; }

        public string PayType { get; set; }
    }
}
