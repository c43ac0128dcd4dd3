namespace DMSScanQueueProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms", ConfigurationName="DMSScanQueueProxy.ScanQueueFileUploadService")]
    public interface ScanQueueFileUploadService {
        
        // CODEGEN: Generating message contract since the operation uploadFile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="fault")]
        System.Threading.Tasks.Task<DMSScanQueueProxy.uploadFileResponse> uploadFileAsync(DMSScanQueueProxy.uploadFileRequest request);
    }
}
