/*
 * Declares insert and update for a McsAuditSchedulingResultDto, each taking the DTO alone and
 * returning nothing.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSchedulingResultCommandService
    {

        void insertMcsAuditSchedulingResultDto(McsAuditSchedulingResultDto auditSchedulingResultDto);
        void updateMcsAuditSchedulingResultDto(McsAuditSchedulingResultDto auditSchedulingResultDto);
    }
}
