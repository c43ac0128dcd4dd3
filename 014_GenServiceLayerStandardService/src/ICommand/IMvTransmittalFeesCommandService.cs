/*
 * Declares insert, update and delete for transmittal fee records; the delete is keyed on a single
 * int uid1.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvTransmittalFeesCommandService
    {
        void insertMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto);
        void updateMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto);
        void deleteMvTransmittalFeesDto(int uid1);
    }
}
