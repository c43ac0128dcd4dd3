namespace MIWebPaymentProxy {


    /// <summary>
    /// The web payment service: prepares a payment page for an order and reports the payment made.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://localhost/MIWebPayment/", ConfigurationName="MIWebPaymentProxy.IServiceWeb")]
    public interface IServiceWeb {

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/MIWebPayment/PreparePaymentv2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<MIWebPaymentProxy.PreparePaymentv2Result> PreparePaymentv2Async(MIWebPaymentProxy.PaymentInfov2 paymentInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/MIWebPayment/GetPaymentInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<MIWebPaymentProxy.GetPaymentInfoResponse> GetPaymentInfoAsync(string token);
    }

    /// <summary>
    /// An order to pay: merchant, amount, references, payer and the pages to return to.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/MIWebPayment/")]
    public partial class PaymentInfov2 {

        public string STATECD { get; set; }

        public string MERCHANTID { get; set; }

        public string MERCHANTKEY { get; set; }

        public string SERVICECODE { get; set; }

        public string AMOUNT { get; set; }

        public string LOCALREFID { get; set; }

        public string UNIQUETRANSID { get; set; }

        public string DESCRIPTION { get; set; }

        public string PAYTYPE { get; set; }

        public string CID { get; set; }

        public string NAME { get; set; }

        public string COMPANYNAME { get; set; }

        public string PHONE { get; set; }

        public string FAX { get; set; }

        public string ADDRESS1 { get; set; }

        public string ADDRESS2 { get; set; }

        public string CITY { get; set; }

        public string STATE { get; set; }

        public string ZIP { get; set; }

        public string COUNTRY { get; set; }

        public string EMAIL { get; set; }

        public string HREFSUCCESS { get; set; }

        public string HREFFAILURE { get; set; }

        public string HREFCANCEL { get; set; }

        public string HREFDUPLICATE { get; set; }

        public FIELD[] ORDERATTRIBUTES { get; set; }

    }

    /// <summary>
    /// One named attribute of the order (e.g. an invoice).
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/MIWebPayment/")]
    public partial class FIELD {

        public string FIELDNAME { get; set; }

        public string FIELDVALUE { get; set; }

    }

    /// <summary>
    /// The token of the prepared payment page, or an error code above 0 with its message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/MIWebPayment/")]
    public partial class PreparePaymentv2Result {

        public int ERRORCODE { get; set; }

        public string ERRORMESSAGE { get; set; }

        public string TOKEN { get; set; }

    }

    /// <summary>
    /// The payment made for a token: failure code and message, or the authorisation, order, amount, receipt date and time and pay type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/MIWebPayment/")]
    public partial class GetPaymentInfoResponse {

        public string FAILCODE { get; set; }

        public string FAILMESSAGE { get; set; }

        public string AUTHCODE { get; set; }

        public long ORDERID { get; set; }

        public string TOTALAMOUNT { get; set; }

        public string RECEIPTDATE { get; set; }

        public string RECEIPTTIME { get; set; }

        public string PAYTYPE { get; set; }

    }

    /// <summary>
    /// Client of the web payment service; callers set the address from EndpointAddresses:MIWebPayment.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ServiceWebClient : System.ServiceModel.ClientBase<MIWebPaymentProxy.IServiceWeb>, MIWebPaymentProxy.IServiceWeb {

        public ServiceWebClient() :
                base(new System.ServiceModel.BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue }, new System.ServiceModel.EndpointAddress("http://localhost/MIWebPayment/ServiceWeb.svc")) {
        }

        public ServiceWebClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task<MIWebPaymentProxy.PreparePaymentv2Result> PreparePaymentv2Async(MIWebPaymentProxy.PaymentInfov2 paymentInfo) {
            return base.Channel.PreparePaymentv2Async(paymentInfo);
        }

        public System.Threading.Tasks.Task<MIWebPaymentProxy.GetPaymentInfoResponse> GetPaymentInfoAsync(string token) {
            return base.Channel.GetPaymentInfoAsync(token);
        }
    }
}
