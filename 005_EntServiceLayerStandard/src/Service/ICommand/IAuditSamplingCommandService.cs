/*
 * Declares insert, update and cancel for audit samplings; only insert returns a value, an int, and
 * cancel takes just a sample id.
 */
using Utility.Standard.Dto.Enterprise;
 

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAuditSamplingCommandService
    { 

        int insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto, string WorkstationId);
        void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);
        void cancelAuditSelection(int sampleid);
    }
}
