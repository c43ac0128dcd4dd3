/*
 * Declares the insertion of a CdPermitDefTextDto, plus reads of CdPermitDefTextDto lists either
 * for one permit code and sequence number or for a whole base jurisdiction.
 */
using System;
using System.Collections.Generic;
namespace PermitServiceLayer.Service
{
    public interface CdPermitDefTextService
    {
        void insertCdPermitDefText(CdPermitDefTextDto cdPermitDefTextDto);
        List<CdPermitDefTextDto> getPermitSPConditionDtoList(String baseJuris, String permitCode, int permitSeqNbr);
        List<CdPermitDefTextDto> getAllPermitSPConditions(string baseJuris);
    }
}
