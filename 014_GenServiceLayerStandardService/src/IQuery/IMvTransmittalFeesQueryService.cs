/*
 * Declares transmittal fee reads: one DTO by uid1 and a list with no arguments.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvTransmittalFeesQueryService
    {
        MvTransmittalFeesDto getMvTransmittalFeesDto(int uid1);
        List<MvTransmittalFeesDto> getMvTransmittalFeesDtosByAbDistDateIsNull();
    }
}
