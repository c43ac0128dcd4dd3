/*
 * Declares one query that returns a list of CdWeighLocationDto records.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface CdWeighLocationDao
    {

        List<CdWeighLocationDto> getMCdWeighLocationDtoList();
    }
}
