/*
 * Declares access to the criteria detail records of an audit sample: issuing a new analysis id,
 * insert, update, lookups, listing and deleting by sample id, plus a list of
 * AuditselectionCriteriadetaildto for a sample.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionCriteriaDtlsDao
    {
        int getNewAnalysisId();

        void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);

        void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);

        /// <summary>
        /// This overload keys on criteria id and sample id, and the next one keys on analysis id
        /// alone.
        /// </summary>
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int criteriaId, int sampleId);

        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId);

        List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId);

        void deleteMcsAuditSelectionCriteriaDtlsDto(int sampleId);

        List<AuditselectionCriteriadetaildto> getMcsAuditSelectionCriteriaDetailsDtos(int sampleId);
    }
}
