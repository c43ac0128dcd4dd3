namespace ServiceLayer.NLETSService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NLETSService.NLETSSoap")]
    public interface NLETSSoap {
        
        // CODEGEN: Generating message contract since the operation VehicleByIdentifier is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VehicleByIdentifier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.NLETSService.VehicleByIdentifierResponse VehicleByIdentifier(ServiceLayer.NLETSService.VehicleByIdentifierRequest request);
    }
}
