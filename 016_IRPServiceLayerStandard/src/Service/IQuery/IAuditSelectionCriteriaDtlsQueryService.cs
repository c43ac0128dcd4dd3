/*
 * Declares lookups of audit selection criteria detail DTOs, returning either one DTO or a list.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSelectionCriteriaDtlsQueryService
    {
        /// <summary>
        /// A call with a single int binds to this analysisId overload, never to the sampleId one
        /// below, which also needs a criteria id.
        /// </summary>
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId);
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int sampleId, int criteriaId);
        List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId);
    }
}
