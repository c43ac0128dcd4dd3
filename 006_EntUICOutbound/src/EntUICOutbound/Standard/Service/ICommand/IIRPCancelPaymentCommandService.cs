/*
 * Declares one operation that cancels a payment from a request DTO, returning a response DTO.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;


namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface IIRPCancelPaymentCommandService
    {
        CancelPaymentResponseDto CancelPaymentIRP(CancelPaymentRequestDto request);
    }
}
