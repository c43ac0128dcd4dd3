/*
 * Declares the single operation that maintains a cart from a request and returns a response.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.IQuery
{
    public interface IAddToCartQueryService
    {
        #region Public Methods

        MaintainCartResponse addToCart(MaintainCartRequest request);

        #endregion
    }
}
