/*
 * Declares insert, update and delete for self-registration document records; delete takes only
 * docNbr, not the DTO.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSelfRegDocCommandService
    {
        void insertMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto);

        void updateMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto);

        void deleteMcsSelfRegDocDto(int docNbr);
    }
}
