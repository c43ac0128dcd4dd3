/*
 * Declares a bool check of a fuel type against an invoice data string, a void RequestDto insert
 * with a pay amount, a cancel call, and a refund update keyed by can and pay type.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.Service.ICommand
{
    public interface IFTAXCommandService
    {
        bool ContainFTAXCFuelType(string invoiceData, string fueltype);
        void insertingReocrdsIntoMvCartSrvcFee(RequestDto requestDto, decimal payAmt);
        CancelPaymentResponseDto CancelPaymentFTAX(CancelPaymentRequestDto request);

        void UpdateTaxRetunRefundAmount(int can, string payType, decimal refundamount);
    }
}
