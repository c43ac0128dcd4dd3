/*
 * Declares one insert for power of attorney records.
 */
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IPwrOfAttorneyCommandService
    {
        void insertPwrOfAttorney(PwrOfAttorneyDto pwrOfAttorneyDto);
    }
}
