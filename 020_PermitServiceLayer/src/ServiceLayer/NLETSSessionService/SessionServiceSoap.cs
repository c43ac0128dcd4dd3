namespace ServiceLayer.NLETSSessionService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NLETSSessionService.SessionServiceSoap")]
    public interface SessionServiceSoap {
        
        // CODEGEN: Generating message contract since the operation GiveSessionNo is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GiveSessionNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.NLETSSessionService.GiveSessionNoResponse GiveSessionNo(ServiceLayer.NLETSSessionService.GiveSessionNoRequest request);
    }
}
