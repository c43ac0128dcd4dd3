namespace DocumentIndexUpdateServices {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.web.celtic.dms", ConfigurationName="DocumentIndexUpdateServices.DocumentIndexUpdate")]
    public interface DocumentIndexUpdate {
        
        // CODEGEN: Generating message contract since the wrapper name (generateUpdateDocumentIndex) of message generateUpdateDocumentIndexRequest does not match the default value (generateUpdateDocumentIndex)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DocumentIndexUpdateServices.generateUpdateDocumentIndexResponse> generateUpdateDocumentIndexAsync(DocumentIndexUpdateServices.generateUpdateDocumentIndexRequest request);
    }
}
