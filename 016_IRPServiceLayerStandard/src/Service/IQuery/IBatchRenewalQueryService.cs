/*
 * Declares one member, which produces a BatchResponse from the SessionContext alone.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IBatchRenewalQueryService
    {
        BatchResponse printBatchRenewalDataTxtFile(SessionContext context);
    }
}
