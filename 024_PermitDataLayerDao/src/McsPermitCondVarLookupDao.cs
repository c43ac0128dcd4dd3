/*
 * Declares insert, update, read and delete of McsPermitCondVarLookupDto, with read and delete
 * keyed by a single int varId.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitCondVarLookupDao
    {
        void insertMcsPermitCondVarLookupDto(McsPermitCondVarLookupDto mcsPermitCondVarLookupDto);
        McsPermitCondVarLookupDto getMcsPermitCondVarLookupDto(int varId);
        void updateMcsPermitCondVarLookupDto(McsPermitCondVarLookupDto mcsPermitCondVarLookupDto);
        void deleteMcsPermitCondVarLookupDto(int varId);
    }
}
