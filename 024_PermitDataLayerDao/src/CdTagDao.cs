/*
 * Declares one parameterless read that returns CdTagDto entries as a list.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface CdTagDao
    {
        List<CdTagDto> getCdTagList();
    }
}
