namespace ServiceLayer.NLETSService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VehicleByIdentifier", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VehicleByIdentifierRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public ServiceLayer.NLETSService.NLETSHeader NLETSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string IdentifierNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string IdentifierType;
        
        public VehicleByIdentifierRequest() {
        }
        
        public VehicleByIdentifierRequest(ServiceLayer.NLETSService.NLETSHeader NLETSHeader, string IdentifierNo, string IdentifierType) {
            this.NLETSHeader = NLETSHeader;
            this.IdentifierNo = IdentifierNo;
            this.IdentifierType = IdentifierType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VehicleByIdentifierResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VehicleByIdentifierResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string VehicleByIdentifierResult;
        
        public VehicleByIdentifierResponse() {
        }
        
        public VehicleByIdentifierResponse(string VehicleByIdentifierResult) {
            this.VehicleByIdentifierResult = VehicleByIdentifierResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class NLETSSoapClient : System.ServiceModel.ClientBase<ServiceLayer.NLETSService.NLETSSoap>, ServiceLayer.NLETSService.NLETSSoap {
        public NLETSSoapClient() {
        }
        
        public NLETSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NLETSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NLETSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NLETSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceLayer.NLETSService.VehicleByIdentifierResponse ServiceLayer.NLETSService.NLETSSoap.VehicleByIdentifier(ServiceLayer.NLETSService.VehicleByIdentifierRequest request) {
            return base.Channel.VehicleByIdentifier(request);
        }
        
        public string VehicleByIdentifier(ServiceLayer.NLETSService.NLETSHeader NLETSHeader, string IdentifierNo, string IdentifierType) {
            ServiceLayer.NLETSService.VehicleByIdentifierRequest inValue = new ServiceLayer.NLETSService.VehicleByIdentifierRequest();
            inValue.NLETSHeader = NLETSHeader;
            inValue.IdentifierNo = IdentifierNo;
            inValue.IdentifierType = IdentifierType;
            ServiceLayer.NLETSService.VehicleByIdentifierResponse retVal = ((ServiceLayer.NLETSService.NLETSSoap)(this)).VehicleByIdentifier(inValue);
            return retVal.VehicleByIdentifierResult;
        }
    }
}
