namespace FileDownload {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms", ConfigurationName="FileDownload.FileDownload")]
    public interface FileDownload {
        
        // CODEGEN: Generating message contract since the wrapper name (documentDownload) of message documentDownloadRequest does not match the default value (documentDownload)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<documentDownloadResponse> documentDownloadAsync(documentDownloadRequest request);
    }
}
