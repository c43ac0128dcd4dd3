/*
 * Declares refund accounts-payable work: inserting one refund record, loading AP records for a
 * batch id, and processing them through a web service call for a system batch id.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMvRefundApCommandService
    {
        void insertMvRefundApDto(MvRefundApDto mvRefundApDto, SessionContext SessionContext);
        void LoadAPRecords(SessionContext context, BatchResponse batchResponse, int batchId);
        void ProcessAPWebService(SessionContext context, BatchResponse batchResponse, int sysBatchId);
    }
}
