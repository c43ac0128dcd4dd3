/*
 * Declares lookups of audit selection criteria: one by criteria id, or all for an application
 * name.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionCriteriaDao
    {
        McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId);

        List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos(string Application);
    }
}
