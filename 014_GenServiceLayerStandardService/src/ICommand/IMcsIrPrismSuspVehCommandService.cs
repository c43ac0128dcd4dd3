/*
 * Declares insert, update and delete for McsIrPrismSuspVehDto records; the delete identifies a
 * record by an int uid.
 */
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrPrismSuspVehCommandService
    {
        void insertMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto);
        void updateMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto);
        void deleteMcsIrPrismSuspVehDto(int uid);
    }
}
