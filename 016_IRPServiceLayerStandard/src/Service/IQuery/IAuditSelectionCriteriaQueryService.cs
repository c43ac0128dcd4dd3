/*
 * Declares two reads of audit selection criteria DTOs: one by criteria id, and a list that takes
 * no filter.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSelectionCriteriaQueryService
    {
        McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId);
        System.Collections.Generic.List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos();
    }
}
