/*
 * Declares reads of McsAuditSelectionCriteriaDto: one by criteria id, or the whole list with no
 * filter argument.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSelectionCriteriaDao
    {
        McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId);
        List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos();
    }
}
