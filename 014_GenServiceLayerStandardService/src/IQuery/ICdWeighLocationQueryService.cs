/*
 * Declares one query returning the list of weigh location records, taking no filter.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdWeighLocationQueryService
    {
        List<CdWeighLocationDto> getMCdWeighLocationDtoList();
    }
}
