namespace ServiceLayer.NLETSSessionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GiveSessionNo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GiveSessionNoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public ServiceLayer.NLETSSessionService.SessionServiceHeader SessionServiceHeader;
        
        public GiveSessionNoRequest() {
        }
        
        public GiveSessionNoRequest(ServiceLayer.NLETSSessionService.SessionServiceHeader SessionServiceHeader) {
            this.SessionServiceHeader = SessionServiceHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GiveSessionNoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GiveSessionNoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GiveSessionNoResult;
        
        public GiveSessionNoResponse() {
        }
        
        public GiveSessionNoResponse(string GiveSessionNoResult) {
            this.GiveSessionNoResult = GiveSessionNoResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SessionServiceSoapClient : System.ServiceModel.ClientBase<ServiceLayer.NLETSSessionService.SessionServiceSoap>, ServiceLayer.NLETSSessionService.SessionServiceSoap {
        public SessionServiceSoapClient() {
        }
        
        public SessionServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SessionServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SessionServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SessionServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceLayer.NLETSSessionService.GiveSessionNoResponse ServiceLayer.NLETSSessionService.SessionServiceSoap.GiveSessionNo(ServiceLayer.NLETSSessionService.GiveSessionNoRequest request) {
            return base.Channel.GiveSessionNo(request);
        }

        public string GiveSessionNo(ServiceLayer.NLETSSessionService.SessionServiceHeader SessionServiceHeader) {
            ServiceLayer.NLETSSessionService.GiveSessionNoRequest inValue = new ServiceLayer.NLETSSessionService.GiveSessionNoRequest();
            inValue.SessionServiceHeader = SessionServiceHeader;
            ServiceLayer.NLETSSessionService.GiveSessionNoResponse retVal = ((ServiceLayer.NLETSSessionService.SessionServiceSoap)(this)).GiveSessionNo(inValue);
            return retVal.GiveSessionNoResult;
        }
    }
}
