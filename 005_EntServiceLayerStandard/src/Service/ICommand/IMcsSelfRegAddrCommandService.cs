/*
 * Declares insert, update and delete for self-registration address records; delete takes only the
 * int key, not the DTO.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSelfRegAddrCommandService
    {
        void insertMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto);

        void updateMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto);

        void deleteMcsSelfRegAddrDto(int uid1);
    }
}
