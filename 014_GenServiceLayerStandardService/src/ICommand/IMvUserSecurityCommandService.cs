/*
 * Declares a single update operation for MvUserSecurityDto records.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvUserSecurityCommandService
    {
        void updateMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto);
    }
}
