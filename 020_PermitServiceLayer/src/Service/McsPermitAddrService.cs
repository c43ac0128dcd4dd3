/*
 * Declares permit address reads by account, by account and history uid, or by uid. It also
 * declares a conversion from EntClientAddressDto to McsPermitAddrDto.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface McsPermitAddrService
    {
        List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr);
        List<McsPermitAddrDto> getAddressDetail(int accountNbr, int histUid);
        McsPermitAddrDto getMcsPermitAddrDtoByUid(int Uid);
        /// <summary>
        /// Takes no key, so it builds its result from the EntClientAddressDto argument alone.
        /// </summary>
        McsPermitAddrDto convertToMcsPermitAddrDto(EntClientAddressDto entClientAddressDto);

    }
}
