/*
 * Declares storage for audit selection analysis records: insert one, read one by analysis id and
 * sample id, get the next audit sequence number, and delete by sample id.
 */
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionAnalysisDao
    {
        void insertAuditSelectionAnalysisDto(AuditSelectionAnalysisDto auditSelectionAnalysisDto);

        AuditSelectionAnalysisDto getAuditSelectionAnalysisDto(int analysisId, int sampleId);

        int getNextAuditSequence();

        void deleteMcsAuditSelectionAnalysisDto(int sampleId);
    }
}
