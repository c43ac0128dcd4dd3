namespace ServiceLayer.SessionService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://permitvendor.example", ConfigurationName="SessionService.SessionServiceSoap")]
    public interface SessionServiceSoap {
        
        // CODEGEN: Generating message contract since the operation GenerateUsDotSearchSession is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GenerateUsDotSearchSession", ReplyAction="*")]
        ServiceLayer.SessionService.GenerateUsDotSearchSessionResponse GenerateUsDotSearchSession(ServiceLayer.SessionService.GenerateUsDotSearchSessionRequest request);
    }
}
