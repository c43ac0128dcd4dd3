namespace DocumentScanQueueUpdateProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms", ConfigurationName="DocumentScanQueueUpdateProxy.DocumentScanQueueUpdate")]
    public interface DocumentScanQueueUpdate {
        
        // CODEGEN: Generating message contract since the wrapper name (generateAndInsertScanDocumentQueue) of message generateAndInsertScanDocumentQueueRequest does not match the default value (generateAndInsertScanDocumentQueue)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueResponse> generateAndInsertScanDocumentQueueAsync(DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueRequest request);
    }
}
