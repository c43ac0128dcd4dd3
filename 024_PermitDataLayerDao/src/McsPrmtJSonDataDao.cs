/*
 * Declares storage of permit JSON data as McsPrmtJsonDataDto, addressed by one int uid, with
 * GetMaxJsonDataId returning an int for the current maximum id.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPrmtJSonDataDao
    {
        int GetMaxJsonDataId();
        void insertMcsPrmtJsonDataDto(McsPrmtJsonDataDto jSonDataDto);
        McsPrmtJsonDataDto getMcsPrmtJsonDataDto(int UId);
        void deleteMcsPrmtJsonDataDto(int UID);
        void updateMcsPrmtJsonDataDto(McsPrmtJsonDataDto mcsPrmtJsonDataDto);
    }
}
