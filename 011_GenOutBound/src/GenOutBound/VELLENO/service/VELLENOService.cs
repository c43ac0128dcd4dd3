using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.LCS;
using GenUtil.Util;

namespace GenOutBound.VELLENO.service
{
    /// <summary>
    /// Registrant and CVOR lookups against the VELLENO registry, the business-name check against
    /// the registry's record, and the PC Lookup address check.
    /// </summary>
    public interface VELLENOService
    {
        LcsRegDto getRegistrantInfo(int rin, string dl, AppErrors appErrors, Constants.MessageType messageType);
        LcsCvorDto getCvorInfo(int rin, string dl, AppErrors appErrors);
        bool checkingwithLcssystemForBusinessName(EntClientDto entclientDto, LcsRegDto lcsRegDto);
        List<AppErrors> validateAddressPCLookup(List<AddressDto> addressDtos);
    }
}
