/*
 * Declares document-tracking queries and checks: whether required documents exist for a
 * supplement, validation of document lists, conversion of tracking VOs into document and
 * IRP-relation DTOs, and relation lookups by status.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IDocumentTrackingQueryService
    {
        /// <summary>
        /// appErrors is ref, so the implementation can replace the caller's instance. The four
        /// trailing parameters are optional, with defaults of false, 0, true and 0.
        /// </summary>
        bool checkForDocuments(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, string moduleName,
            string suppType, string requiredDocStatus, SessionContext context, ref AppErrors appErrors, bool batchBillingAndCredential = false, int vehicleID = 0, bool isError = true, int erCorRegId = 0);

        /// <summary>
        /// The two validateMcsDocumentTrackingVos overloads take their lists in opposite order.
        /// This one takes updated documents first and database documents second; the DocuTempDto
        /// overload takes database documents first.
        /// </summary>
        AppErrors validateMcsDocumentTrackingVos(List<McsDocumentTrackingVO> updatedDocuments, List<McsDocumentTrackingVO> documentsFromDatabase, SessionContext context, bool allDocs, bool allHvut2290);

        AppErrors validateMcsDocumentTrackingVos(List<DocuTempDto> documentsFromDatabase, List<DocuTempDto> updatedDocuments, SessionContext context, bool allDocs, bool allHvut2290);

        /// <summary>
        /// Each converter receives the previously built DTO along with the current document.
        /// </summary>
        McsDocumentDto getMcsDocumentDto(McsDocumentTrackingVO document, SessionContext context, McsDocumentDto previousMcsDocumentDto);

        McsDocumentRelIrpDto getMcsDocumentRelIrpDto(McsDocumentTrackingVO document, SessionContext context, McsDocumentRelIrpDto previousMcsDocumentRelIrpDto);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithOutstandingstatus(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithStatus(int accountNbr, int fltNbr, int year, int month,
            int suppNbr, string moduleName, List<string> statusList);
        AppErrors validate(DocuTempDto docuTempDto, SessionContext irpSessionContext, int pageNo);
    }
}
