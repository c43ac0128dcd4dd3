/*
 * Declares one batch call that fetches renewal notices for an int renewal year and returns a
 * BatchResponse.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace EntServiceLayer.Standard.Service.ICommand
{
   public interface IRenewalNoticeBatchCommandService
    {
        BatchResponse fetchRenewalNoticeBatch(SessionContext context, int RenewalYear);
       
    }
}
