/*
 * Declares self-registration address lookups: one DTO for an integer key, or a list for another
 * integer key.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegAddrQueryService
    {
        McsSelfRegAddrDto getMcsSelfRegAddrDto(int uid1);
        List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1);
    }
}
