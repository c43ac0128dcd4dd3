/*
 * Declares an insert and an update for a selection criteria DTO; both return void, so neither
 * hands back a generated key.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSelectionCriteriaDtlsCommandService
    {
        void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
        void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto);
    }

}
