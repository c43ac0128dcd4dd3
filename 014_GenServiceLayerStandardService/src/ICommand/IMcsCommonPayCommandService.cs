/*
 * Declares insert and update operations for records held in McsCommonPayDto.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsCommonPayCommandService
    {
        void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);
        void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);
    }
}
