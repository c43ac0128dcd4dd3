/*
 * Contract for updating a CdJurDto and for setting jurisdiction details from it together with a
 * CdJurAddrDto.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICdJurCommandService
    {
        void updateCdJurDto(CdJurDto cdJurDto);
        void SetJurisdictionDetails(CdJurDto cdJurDto, CdJurAddrDto jurAddrDto);
    }
}
