namespace ServiceLayer.SafetyServices {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://permitvendor.example", ConfigurationName="SafetyServices.UsdotSearchServiceSoap")]
    public interface UsdotSearchServiceSoap {
        
        // CODEGEN: Generating message contract since the operation GetSingleUSDOTSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetSingleUSDOTSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataResponse GetSingleUSDOTSearchData(ServiceLayer.SafetyServices.GetSingleUSDOTSearchDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetBatchUSDOTSearchData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://permitvendor.example/GetBatchUSDOTSearchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataResponse GetBatchUSDOTSearchData(ServiceLayer.SafetyServices.GetBatchUSDOTSearchDataRequest request);
    }
}
