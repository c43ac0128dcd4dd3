/*
 * Declares an int id call and an insert of a McsOoCredAssignDto.
 */
using GenUtil.Dto.OO;
namespace PermitServiceLayer.Service
{
    public interface McsOoCredAssignService
    {
        int getNextUid();
        void insertMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto);
    }
}
