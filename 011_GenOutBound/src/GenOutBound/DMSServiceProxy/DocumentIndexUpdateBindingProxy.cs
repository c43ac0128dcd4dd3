namespace GenOutBound.DMSServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateUpdateDocumentIndex", WrapperNamespace="http://service.web.celtic.dms", IsWrapped=true)]
    public class generateUpdateDocumentIndexRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=0)]
        public int documentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string jurisdiction;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("fieldName")]
        public string[] fieldName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("fieldValue")]
        public string[] fieldValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userLoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tokenId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userPref;
        
        public generateUpdateDocumentIndexRequest() {
        }
        
        public generateUpdateDocumentIndexRequest(int documentId, string jurisdiction, string[] fieldName, string[] fieldValue, string userId, string password, string userLoc, string tokenId, string userPref) {
            this.documentId = documentId;
            this.jurisdiction = jurisdiction;
            this.fieldName = fieldName;
            this.fieldValue = fieldValue;
            this.userId = userId;
            this.password = password;
            this.userLoc = userLoc;
            this.tokenId = tokenId;
            this.userPref = userPref;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentIndexUpdateClient : System.ServiceModel.ClientBase<DocumentIndexUpdate>, DocumentIndexUpdate {
        
        public DocumentIndexUpdateClient() {
        }
        
        public DocumentIndexUpdateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentIndexUpdateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentIndexUpdateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentIndexUpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexResponse GenOutBound.DMSServiceProxy.DocumentIndexUpdate.generateUpdateDocumentIndex(GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexRequest request) {
            return base.Channel.generateUpdateDocumentIndex(request);
        }
        
        public string generateUpdateDocumentIndex(int documentId, string jurisdiction, string[] fieldName, string[] fieldValue, string userId, string password, string userLoc, string tokenId, string userPref) {
            GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexRequest inValue = new GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexRequest();
            inValue.documentId = documentId;
            inValue.jurisdiction = jurisdiction;
            inValue.fieldName = fieldName;
            inValue.fieldValue = fieldValue;
            inValue.userId = userId;
            inValue.password = password;
            inValue.userLoc = userLoc;
            inValue.tokenId = tokenId;
            inValue.userPref = userPref;
            GenOutBound.DMSServiceProxy.generateUpdateDocumentIndexResponse retVal = ((GenOutBound.DMSServiceProxy.DocumentIndexUpdate)(this)).generateUpdateDocumentIndex(inValue);
            return retVal.generateUpdateDocumentIndexReturn;
        }
    }
}
