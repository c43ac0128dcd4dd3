namespace ServiceLayer.AddToCartService {
    
    
    /// <summary>Base of the add-to-cart requests.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://addToCart.commonPayment.uic.permitvendor.example/")]
    public abstract partial class abstractBaseRequest {
    }
    
    /// <summary>Base of the add-to-cart responses.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://addToCart.commonPayment.uic.permitvendor.example/")]
    public abstract partial class abstractBaseResponse {
    }
    
    /// <summary>The addInvoiceToCart request message.</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="addInvoiceToCart", WrapperNamespace="http://addToCart.commonPayment.uic.permitvendor.example/", IsWrapped=true)]
    public partial class addInvoiceToCart {
    }
    
    /// <summary>The addInvoiceToCart response message.</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="addInvoiceToCartResponse", WrapperNamespace="http://addToCart.commonPayment.uic.permitvendor.example/", IsWrapped=true)]
    public partial class addInvoiceToCartResponse {
    }
}
