/*
 * Declares an insert and a general update for IRP web process records, plus updates named for the
 * assignee user and the location, each taking the whole McsIrWebProcessDto.
 */
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrWebProcessingCommandService
    {
        void insertMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);
        void updateMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);
        void updateAssigneeUserInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);
        void updateLocationInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto);
    }
}
