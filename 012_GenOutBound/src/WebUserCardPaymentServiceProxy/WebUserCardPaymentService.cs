#pragma warning disable 1591

namespace WebUserCardPaymentServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://payments.example/PaymentService", ConfigurationName="WebUserCardPaymentServiceProxy.PaymentServicePortType")]
    public interface PaymentServicePortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/GetDebitRedirectInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDebitRedirectInfoResponse> GetDebitRedirectInfoAsync(GetDebitRedirectInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/CompleteDebit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CompleteDebitResponse> CompleteDebitAsync(CompleteDebitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/RefundDebit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RefundDebitResponse> RefundDebitAsync(RefundDebitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/GetPreAuthRedirectInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetPreAuthRedirectInfoResponse> GetPreAuthRedirectInfoAsync(GetPreAuthRedirectInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/PurchaseWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PurchaseWithTransactionResponse1> PurchaseWithTransactionAsync(PurchaseWithTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/PreAuthWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PreAuthWithTransactionResponse1> PreAuthWithTransactionAsync(PreAuthWithTransactionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/SettlePreAuth", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SettlePreAuthResponse> SettlePreAuthAsync(SettlePreAuthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/ReversePreAuth", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ReversePreAuthResponse> ReversePreAuthAsync(ReversePreAuthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/Refund", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RefundResponse1> RefundAsync(RefundRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://payments.example/PaymentService/QueryPaymentTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<QueryPaymentTransactionResponse> QueryPaymentTransactionAsync(QueryPaymentTransactionRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/Common")]
    public enum currencyType {
        
        CAD,
        
        cad,
        
        USD,
        
        usd,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/Common")]
    public enum resultType {
        
        success,
        
        decline,
        
        cancel,
        
        error,
        
        [System.Xml.Serialization.XmlEnumAttribute("invalid data")]
        invaliddata,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/Common")]
    public enum languageType {
        
        en,
        
        fr,
        
        EN,
        
        FR,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/Common")]
    public enum cardType {
        
        VISA,
        
        VISADEBIT,
        
        MASTERCARD,
        
        DEBITMASTERCARD,
        
        AMEX,
    }
}
#pragma warning restore 1591
