/*
 * Declares a single lookup that returns the CdDocumentsDto list for a basejur string.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface CdDocumentsService
    {
        List<CdDocumentsDto> getCdDocumentsDtoList(string basejur);
    }
}
