/*
 * Declares a single parameterless read returning CdPermitLoadTypeDto entries as a list.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface CdPermitLoadTypeDao
    {
        List<CdPermitLoadTypeDto> getPermitLoadType();
    }
}
