/*
 * Declares reading the CdTagDto list and identifying and inserting tags for a given supplement.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitTagService
    {
        List<CdTagDto> getCdTagList();
        void IdentifyAndInsertTags(ODSupplementDto supplementDto);
    }
}
