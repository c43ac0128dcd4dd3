/*
 * Declares an insert and an update for an audit sampling DTO; the insert also takes a workstation
 * id and returns an int.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSamplingCommandService
    {
        int insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto, string WorkstationId);

        void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);

    }

}
