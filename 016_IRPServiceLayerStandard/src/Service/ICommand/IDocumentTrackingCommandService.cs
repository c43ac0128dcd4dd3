/*
 * Declares write operations for document tracking. One stores a list of McsDocumentTrackingVO with
 * two bool switches; the other two update DocuTempDto records, either one at a time or as a list
 * with a SessionContext.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IDocumentTrackingCommandService
    {
        void insertMcsDocumentTrackingVos(List<McsDocumentTrackingVO> updatedDocuments, SessionContext context, bool allDocs, bool allHvut2290);
        void updateDocuTempTable(DocuTempDto docuTempDto);
        void updateDocuTempDtosToDocuTemp(List<DocuTempDto> docuTempDtos, SessionContext context);
    }
}
