/*
 * Declares a WCF contract that allows sessions. It offers a status query by batch code and process
 * status, and a keep-alive call. The keep-alive call receives a start time, a process code, and a
 * cancellation token with its source.
 */
using System.Threading;
using System.ServiceModel;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface IBatchProcessesQueryService
    {
        [OperationContract]
        string getSelectedBatchProcessStatus(string batchCd, string processStat);

        [OperationContract]
        void KeepAliveIIS(System.DateTime StartDateTime,string ProcessCode, CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource);
    }
}
