namespace ServiceLayer.AddToCartService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://addToCart.commonPayment.uic.permitvendor.example/", ConfigurationName="AddToCartService.AddToCart")]
    public interface AddToCart {
        
        // CODEGEN: Generating message contract since the wrapper name (addInvoiceToCart) of message addInvoiceToCart does not match the default value (AddInvoiceToCart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:AddInvoiceToCart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceLayer.AddToCartService.abstractBaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceLayer.AddToCartService.abstractBaseRequest))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        ServiceLayer.AddToCartService.addInvoiceToCartResponse addInvoiceToCart(ServiceLayer.AddToCartService.addInvoiceToCart request);
    }
}
