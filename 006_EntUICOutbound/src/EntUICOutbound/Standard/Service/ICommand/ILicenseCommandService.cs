/*
 * Groups the license payment operations: one post-payment call and one cancel-payment call, each
 * taking a single request object and returning one response.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface ILicenseCommandService 
    {
        #region PostPayment
        PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request);
        #endregion

        #region CancelPayment
         CancelPaymentResponseDto CancelPayment(CancelPaymentRequestDto request);
        #endregion

    }
}
