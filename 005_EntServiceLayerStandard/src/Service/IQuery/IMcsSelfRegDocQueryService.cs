/*
 * Declares self-registration document lookups: one DTO by document number, or a list by an integer
 * key.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegDocQueryService
    {
        McsSelfRegDocDto getMcsSelfRegDocDto(int docNbr);
        List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1);
    }
}
