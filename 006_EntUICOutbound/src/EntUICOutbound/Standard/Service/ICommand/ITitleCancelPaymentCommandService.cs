/*
 * Declares one title cancel-payment operation, mapping a single request DTO to one response DTO.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface ITitleCancelPaymentCommandService 
    {
        CancelPaymentResponseDto CancelPaymentTitle(CancelPaymentRequestDto request);
    }
}
