/*
 * Declares one title post-payment operation that maps a single activity request to one response.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface ITitlePostPaymentCommandService 
    {
        PostPaymentActivityResponse doTitlePostPayment(PostpaymentActivityRequest request);
    }
}
