using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace RoutingBatchProcessProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [ServiceContractAttribute(ConfigurationName="RoutingBatchProcessProxy.IBatchProcessService")]
    public interface IBatchProcessService
    {
       
        [OperationContractAttribute(Action="http://tempuri.org/IBatchProcessService/getSelectedBatchProcessStatus", ReplyAction="http://tempuri.org/IBatchProcessService/getSelectedBatchProcessStatusResponse")]
        System.Threading.Tasks.Task<string> getSelectedBatchProcessStatusAsync(string batchCd, string processStat);
        
        [OperationContractAttribute(Action="http://tempuri.org/IBatchProcessService/executeManualRestrictionNotificationBatch", ReplyAction="http://tempuri.org/IBatchProcessService/executeManualRestrictionNotificationBatchResponse")]
        System.Threading.Tasks.Task<BatchResponse> executeManualRestrictionNotificationBatchAsync(SessionContext context, string operationMode);
    }
}
