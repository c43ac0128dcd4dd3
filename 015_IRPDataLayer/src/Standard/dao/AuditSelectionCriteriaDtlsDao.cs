/*
 * Declares operations on McsAuditSelectionCriteriaDtlsDto rows, which can be reached by analysis
 * id, by criteria id plus sample id, or as a list per sample. getNewAnalysisId returns an int id.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface  AuditSelectionCriteriaDtlsDao
    {
        int getNewAnalysisId();
        void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId);
        void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
        /// <summary>
        /// Distinguished from the one-argument get only by arity, so two int arguments select this
        /// lookup.
        /// </summary>
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int criteriaId, int sampleId);
        List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId);
    }
}
