/*
 * Declares one lookup that returns the fee DTO list for an integer service transaction ID.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMvSrvcTransFeeQueryService
    {
        List<MvSrvcTransFeeDto> getBySrvcTransId(int srvcTransId);
    }
}
