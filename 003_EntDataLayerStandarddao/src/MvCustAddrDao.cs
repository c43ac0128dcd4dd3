/*
 * Declares one query that lists MvCustAddrDto rows for a given can value.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace EntDataLayer.Standard.Dao
{
    public interface MvCustAddrDao
    {
        List<MvCustAddrDto> getMvCustAddrDtos(int can);
    }
}
