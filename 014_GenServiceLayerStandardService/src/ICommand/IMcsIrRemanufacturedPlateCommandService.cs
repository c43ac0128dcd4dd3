/*
 * Declares one operation that updates the status of a remanufactured plate record.
 */
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrRemanufacturedPlateCommandService
    {
        void updateMcsIrRemanufacturedPlateDtoStatus(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto);
    }
}
