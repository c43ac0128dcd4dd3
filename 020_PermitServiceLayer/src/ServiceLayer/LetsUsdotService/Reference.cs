namespace ServiceLayer.LetsUsdotService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsCarrierTINSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsCarrierTINSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string tin;
        
        public GetLetsCarrierTINSearchDataRequest() {
        }
        
        public GetLetsCarrierTINSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string tin) {
            this.HeaderCredentials = HeaderCredentials;
            this.tin = tin;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsCarrierTINSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsCarrierTINSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetLetsCarrierTINSearchDataResult;
        
        public GetLetsCarrierTINSearchDataResponse() {
        }
        
        public GetLetsCarrierTINSearchDataResponse(string GetLetsCarrierTINSearchDataResult) {
            this.GetLetsCarrierTINSearchDataResult = GetLetsCarrierTINSearchDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsCarrierUSDOTSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsCarrierUSDOTSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetLetsCarrierUSDOTSearchDataRequest() {
        }
        
        public GetLetsCarrierUSDOTSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsCarrierUSDOTSearchDataResponse", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsCarrierUSDOTSearchDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string GetLetsCarrierUSDOTSearchDataResult;
        
        public GetLetsCarrierUSDOTSearchDataResponse() {
        }
        
        public GetLetsCarrierUSDOTSearchDataResponse(string GetLetsCarrierUSDOTSearchDataResult) {
            this.GetLetsCarrierUSDOTSearchDataResult = GetLetsCarrierUSDOTSearchDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLetsVehicleUSDOTSearchData", WrapperNamespace="http://permits.example", IsWrapped=true)]
    public class GetLetsVehicleUSDOTSearchDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://permits.example")]
        public ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://permits.example", Order=0)]
        public string USDOT;
        
        public GetLetsVehicleUSDOTSearchDataRequest() {
        }
        
        public GetLetsVehicleUSDOTSearchDataRequest(ServiceLayer.LetsUsdotService.HeaderCredentials HeaderCredentials, string USDOT) {
            this.HeaderCredentials = HeaderCredentials;
            this.USDOT = USDOT;
        }
    }
}
