/*
 * Declares insert and get of AuditSelectionAnalysisDto, where get needs both an analysis id and a
 * sample id, plus a getter that returns the next audit sequence as an int.
 */
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSelectionAnalysisDao
    {
        void insertAuditSelectionAnalysisDto(AuditSelectionAnalysisDto auditSelectionAnalysisDto);
        AuditSelectionAnalysisDto getAuditSelectionAnalysisDto(int analysisId, int sampleId);
        int getNextAuditSequence();
    }
}
