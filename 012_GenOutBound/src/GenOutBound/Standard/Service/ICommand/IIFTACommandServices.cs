/*
 * Declares payment post and cancel calls with typed requests and responses. It also declares void
 * calls for a RequestDto insert with a pay amount and for a refund update keyed by an int can,
 * without a pay type.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.Service.ICommand {
	public interface IIFTACommandServices {
        PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request);

        CancelPaymentResponseDto CancelPaymentIFTA(CancelPaymentRequestDto request);

        void insertingReocrdsIntoMvCartSrvcFee(RequestDto requestDto, decimal payAmt);
        void UpdateTaxRetunRefundAmount(int can, decimal refundamount);
    }

}
