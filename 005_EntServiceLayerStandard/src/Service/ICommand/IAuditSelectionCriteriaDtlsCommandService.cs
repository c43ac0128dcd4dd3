/*
 * Declares insert and update for one McsAuditSelectionCriteriaDtlsDto; both return nothing, so
 * callers get no result value from either.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSelectionCriteriaDtlsCommandService
    {

        void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
        void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
    }
}
