/*
 * Declares one IRP post-payment operation that takes a single activity request object and returns
 * one response.
 */
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface IIRPPostPaymentCommandService 
    {
        PostPaymentActivityResponse doIRPPostPayment(PostpaymentActivityRequest request);
    }
}
