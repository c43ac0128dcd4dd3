/*
 * Declares cart service fee lookups that map cart ids to service transaction ids and back, and
 * read fee lists for arrays of invoice or cart ids.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvCartSrvcFeeQueryService
    {
        List<int> getSrvcTransIdByCartId(int cartId);
        int getMaxSrvcTransIdByInvId(int invId);
        int getMaxCartIdBySrvcTransId(int transId);
        /// <summary>
        /// Takes an array of invoice ids and returns the fees for them as one list.
        /// </summary>
        List<MvCartSrvcFeeDto> getMvCartSrvcFeesByMaxSrvcTransId(int[] invIds);
        List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int[] cartIds);
    }
}
