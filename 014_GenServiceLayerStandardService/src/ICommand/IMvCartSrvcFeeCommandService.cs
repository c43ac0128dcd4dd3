/*
 * Declares an insert for cart service fee records, and an update that moves the given invoice ids
 * to a new cart id.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvCartSrvcFeeCommandService
    {
        void insertMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto);
        void updateCartIdinMvCartSrvcFee(int[] invoice_Id, int newCartId, SessionContext context);
    }
}
