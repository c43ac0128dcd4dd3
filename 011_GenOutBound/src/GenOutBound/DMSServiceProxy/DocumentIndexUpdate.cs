namespace GenOutBound.DMSServiceProxy {

    // The DMS document-index service contract and its reply wrapper, written from
    // DocumentIndexUpdateClient's calls.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.web.celtic.dms", ConfigurationName="DMSServiceProxy.DocumentIndexUpdate")]
    public interface DocumentIndexUpdate {

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexResponse generateUpdateDocumentIndex(GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateUpdateDocumentIndexResponse", WrapperNamespace="http://service.web.celtic.dms", IsWrapped=true)]
    public class generateUpdateDocumentIndexResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string generateUpdateDocumentIndexReturn;

        public generateUpdateDocumentIndexResponse() {
        }

        public generateUpdateDocumentIndexResponse(string generateUpdateDocumentIndexReturn) {
            this.generateUpdateDocumentIndexReturn = generateUpdateDocumentIndexReturn;
        }
    }
}
