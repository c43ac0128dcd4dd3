/*
 * Declares insert and update of an AuditSelectionIrpDtlsVO record; only insert returns a value, an
 * int.
 */
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSelectionIrpDtlsCommandService
    {
        int insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
        void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
    }
}
