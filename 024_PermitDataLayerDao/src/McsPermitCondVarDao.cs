/*
 * Declares insert, update, read and delete of McsPermitCondVarDto, with read and delete both keyed
 * by condId and condVersion.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitCondVarDao
    {
        void insertMcsPermitCondVarDto(McsPermitCondVarDto mcsPermitCondVarDto);
        McsPermitCondVarDto getMcsPermitCondVarDto(int condId, int condVersion);
        void updateMcsPermitCondVarDto(McsPermitCondVarDto mcsPermitCondVarDto);
        void deleteMcsPermitCondVarDto(int condId, int condVersion);
    }
}
