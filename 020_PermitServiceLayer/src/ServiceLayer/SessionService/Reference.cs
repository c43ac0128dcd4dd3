namespace ServiceLayer.SessionService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateUsDotSearchSessionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateUsDotSearchSession", Namespace="http://permits.example", Order=0)]
        public ServiceLayer.SessionService.GenerateUsDotSearchSessionRequestBody Body;
        
        public GenerateUsDotSearchSessionRequest() {
        }
        
        public GenerateUsDotSearchSessionRequest(ServiceLayer.SessionService.GenerateUsDotSearchSessionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateUsDotSearchSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateUsDotSearchSessionResponse", Namespace="http://permits.example", Order=0)]
        public ServiceLayer.SessionService.GenerateUsDotSearchSessionResponseBody Body;
        
        public GenerateUsDotSearchSessionResponse() {
        }
        
        public GenerateUsDotSearchSessionResponse(ServiceLayer.SessionService.GenerateUsDotSearchSessionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://permits.example")]
    public class GenerateUsDotSearchSessionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GenerateUsDotSearchSessionResult;
        
        public GenerateUsDotSearchSessionResponseBody() {
        }
        
        public GenerateUsDotSearchSessionResponseBody(string GenerateUsDotSearchSessionResult) {
            this.GenerateUsDotSearchSessionResult = GenerateUsDotSearchSessionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SessionServiceSoapClient : System.ServiceModel.ClientBase<ServiceLayer.SessionService.SessionServiceSoap>, ServiceLayer.SessionService.SessionServiceSoap {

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
        ServiceLayer.SessionService.GenerateUsDotSearchSessionResponse ServiceLayer.SessionService.SessionServiceSoap.GenerateUsDotSearchSession(ServiceLayer.SessionService.GenerateUsDotSearchSessionRequest request) {
            return base.Channel.GenerateUsDotSearchSession(request);
        }

        public string GenerateUsDotSearchSession(string UserId, string Password) {
            ServiceLayer.SessionService.GenerateUsDotSearchSessionRequest inValue = new ServiceLayer.SessionService.GenerateUsDotSearchSessionRequest();
            inValue.Body = new ServiceLayer.SessionService.GenerateUsDotSearchSessionRequestBody();
            inValue.Body.UserId = UserId;
            inValue.Body.Password = Password;
            ServiceLayer.SessionService.GenerateUsDotSearchSessionResponse retVal = ((ServiceLayer.SessionService.SessionServiceSoap)(this)).GenerateUsDotSearchSession(inValue);
            return retVal.Body.GenerateUsDotSearchSessionResult;
        }
    }
}
