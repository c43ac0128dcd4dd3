/*
 * Declares insert, update and delete of permit tags as McsPermitTagDto, plus a lookup that returns
 * the tags for a given ODSupplementDto.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;


namespace PermitDataLayer.Dao
{
    public interface McsPermitTagDao
    {
        void InsertMcsPermitTag(McsPermitTagDto permitTag);
        void UpdateMcsPermitTag(McsPermitTagDto permitTag);
        /// <summary>
        /// Delete takes the whole tag DTO rather than a key, so the DTO must carry whatever
        /// identifies the row.
        /// </summary>
        void DeleteMcsPermitTag(McsPermitTagDto PermitTag);
        List<McsPermitTagDto> GetPemitTagDto(ODSupplementDto supplementDto);
    }
}
