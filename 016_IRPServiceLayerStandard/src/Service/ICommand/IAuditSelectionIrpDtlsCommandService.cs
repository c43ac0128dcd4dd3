/*
 * Declares an insert, which returns an int, and an update, which returns nothing; both take an
 * AuditSelectionIrpDtlsVO.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSelectionIrpDtlsCommandService
    {
        int insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
        void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto);
    }

}
