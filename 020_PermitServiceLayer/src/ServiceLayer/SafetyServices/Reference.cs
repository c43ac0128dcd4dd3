namespace ServiceLayer.SafetyServices {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSingleUSDOTSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetSingleUSDOTSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string usdotNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=1)]
        public string tin;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=2)]
        public string vin;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=3)]
        public string UserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=4)]
        public string Password;
        
        public GetSingleUSDOTSearchDataRequest() {
        }
        
        public GetSingleUSDOTSearchDataRequest(ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials, string usdotNumber, string tin, string vin, string UserId, string Password) {
            this.HeaderCredentials = HeaderCredentials;
            this.usdotNumber = usdotNumber;
            this.tin = tin;
            this.vin = vin;
            this.UserId = UserId;
            this.Password = Password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSingleUSDOTSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetSingleUSDOTSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetSingleUSDOTSearchDataResult;
        
        public GetSingleUSDOTSearchDataResponse() {
        }
        
        public GetSingleUSDOTSearchDataResponse(string GetSingleUSDOTSearchDataResult) {
            this.GetSingleUSDOTSearchDataResult = GetSingleUSDOTSearchDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBatchUSDOTSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetBatchUSDOTSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string combinations;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=1)]
        public string UserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=2)]
        public string Password;
        
        public GetBatchUSDOTSearchDataRequest() {
        }
        
        public GetBatchUSDOTSearchDataRequest(ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials, string combinations, string UserId, string Password) {
            this.HeaderCredentials = HeaderCredentials;
            this.combinations = combinations;
            this.UserId = UserId;
            this.Password = Password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBatchUSDOTSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetBatchUSDOTSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetBatchUSDOTSearchDataResult;
        
        public GetBatchUSDOTSearchDataResponse() {
        }
        
        public GetBatchUSDOTSearchDataResponse(string GetBatchUSDOTSearchDataResult) {
            this.GetBatchUSDOTSearchDataResult = GetBatchUSDOTSearchDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UsdotSearchServiceSoapClient : System.ServiceModel.ClientBase<ServiceLayer.SafetyServices.UsdotSearchServiceSoap>, ServiceLayer.SafetyServices.UsdotSearchServiceSoap {
        public UsdotSearchServiceSoapClient() {
        }
        
        public UsdotSearchServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UsdotSearchServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsdotSearchServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UsdotSearchServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataResponse ServiceLayer.SafetyServices.UsdotSearchServiceSoap.GetSingleUSDOTSearchData(ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataRequest request) {
            return base.Channel.GetSingleUSDOTSearchData(request);
        }
        
        public string GetSingleUSDOTSearchData(ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials, string usdotNumber, string tin, string vin, string UserId, string Password) {
            ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataRequest inValue = new ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataRequest();
            inValue.HeaderCredentials = HeaderCredentials;
            inValue.usdotNumber = usdotNumber;
            inValue.tin = tin;
            inValue.vin = vin;
            inValue.UserId = UserId;
            inValue.Password = Password;
            ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataResponse retVal = ((ServiceLayer.SafetyServices.UsdotSearchServiceSoap)(this)).GetSingleUSDOTSearchData(inValue);
            return retVal.GetSingleUSDOTSearchDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataResponse ServiceLayer.SafetyServices.UsdotSearchServiceSoap.GetBatchUSDOTSearchData(ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataRequest request) {
            return base.Channel.GetBatchUSDOTSearchData(request);
        }
        
        public string GetBatchUSDOTSearchData(ServiceLayer.SafetyServices.HeaderCredentials HeaderCredentials, string combinations, string UserId, string Password) {
            ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataRequest inValue = new ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataRequest();
            inValue.HeaderCredentials = HeaderCredentials;
            inValue.combinations = combinations;
            inValue.UserId = UserId;
            inValue.Password = Password;
            ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataResponse retVal = ((ServiceLayer.SafetyServices.UsdotSearchServiceSoap)(this)).GetBatchUSDOTSearchData(inValue);
            return retVal.GetBatchUSDOTSearchDataResult;
        }
    }
}
