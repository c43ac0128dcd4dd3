/*
 * Defines a WCF client for a card payment gateway's SOAP port, with the bare messages and data
 * classes it exchanges. Each operation uses an unwrapped message contract; where the contract has
 * a body member, that member is a data class written straight into the SOAP body. For pre-auth
 * redirect, settle, refund and inquiry, the client also offers an overload that takes the inner
 * data object, wraps it and routes it through the interface method, which in turn hands it to the
 * channel. The default constructor builds its binding from an app setting that selects transport
 * security or none. Settle, refund and inquiry requests each carry a transactionId, the same field
 * the redirect and settle responses return.
 */
namespace WebUserCardPaymentServiceProxy {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDebitRedirectInfoRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDebitRedirectInfoResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CompleteDebitRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CompleteDebitResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RefundDebitRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RefundDebitResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPreAuthRedirectInfoRequest {

        /// <summary>
        /// Because the class is unwrapped, this member is written directly as the body element, in
        /// the gateway namespace, with no operation wrapper. As the sole member at Order 0, it is
        /// the whole body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public PreAuthRedirectInfoRequest PreAuthRedirectInfoRequest;

        /// <summary>
        /// WCF needs this constructor to create the message when reading. The body member stays
        /// null until it is assigned.
        /// </summary>
        public GetPreAuthRedirectInfoRequest() {
        }

        /// <summary>
        /// Stores the caller's object by reference, so later changes to it before sending show up
        /// in the message.
        /// </summary>
        public GetPreAuthRedirectInfoRequest(PreAuthRedirectInfoRequest PreAuthRedirectInfoRequest) {
            this.PreAuthRedirectInfoRequest = PreAuthRedirectInfoRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPreAuthRedirectInfoResponse {

        /// <summary>
        /// Reply side of the same unwrapped pattern: the body's element is read into this member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public PreAuthRedirectInfoResponse PreAuthRedirectInfoResponse;

        public GetPreAuthRedirectInfoResponse() {
        }

        public GetPreAuthRedirectInfoResponse(PreAuthRedirectInfoResponse PreAuthRedirectInfoResponse) {
            this.PreAuthRedirectInfoResponse = PreAuthRedirectInfoResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PurchaseWithTransactionRequest1 {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PurchaseWithTransactionResponse1 {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PreAuthWithTransactionRequest1 {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PreAuthWithTransactionResponse1 {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SettlePreAuthRequest {

        /// <summary>
        /// Unwrapped body holding a single AuthSettleRequest element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public AuthSettleRequest AuthSettleRequest;

        public SettlePreAuthRequest() {
        }

        /// <summary>
        /// The settle overload on the client uses the parameterless constructor instead and assigns
        /// the field, with the same result.
        /// </summary>
        public SettlePreAuthRequest(AuthSettleRequest AuthSettleRequest) {
            this.AuthSettleRequest = AuthSettleRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SettlePreAuthResponse {

        /// <summary>
        /// The settle reply's body element, read into an AuthSettleResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public AuthSettleResponse AuthSettleResponse;

        public SettlePreAuthResponse() {
        }

        public SettlePreAuthResponse(AuthSettleResponse AuthSettleResponse) {
            this.AuthSettleResponse = AuthSettleResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReversePreAuthRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReversePreAuthResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RefundRequest1 {

        /// <summary>
        /// RefundRequest1 is the message contract and RefundRequest is the data class inside it.
        /// The suffix keeps both names distinct in this namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public RefundRequest RefundRequest;

        public RefundRequest1() {
        }

        public RefundRequest1(RefundRequest RefundRequest) {
            this.RefundRequest = RefundRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RefundResponse1 {

        /// <summary>
        /// Reply contract that holds the RefundResponse data object.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public RefundResponse RefundResponse;

        public RefundResponse1() {
        }

        public RefundResponse1(RefundResponse RefundResponse) {
            this.RefundResponse = RefundResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryPaymentTransactionRequest {

        /// <summary>
        /// The inquiry's unwrapped body is a single TransactionInquiryRequest element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public TransactionInquiryRequest TransactionInquiryRequest;

        public QueryPaymentTransactionRequest() {
        }

        public QueryPaymentTransactionRequest(TransactionInquiryRequest TransactionInquiryRequest) {
            this.TransactionInquiryRequest = TransactionInquiryRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryPaymentTransactionResponse {

        /// <summary>
        /// Body member that receives the gateway's record of the transaction.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://payments.example/PaymentService", Order=0)]
        public TransactionInquiryResponse TransactionInquiryResponse;

        public QueryPaymentTransactionResponse() {
        }

        public QueryPaymentTransactionResponse(TransactionInquiryResponse TransactionInquiryResponse) {
            this.TransactionInquiryResponse = TransactionInquiryResponse;
        }
    }

    /// <summary>
    /// Client of the card payment gateway; callers set the address from
    /// EndpointAddresses:WebUserCardPaymentServiceProxy.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PaymentServicePortTypeClient : System.ServiceModel.ClientBase<WebUserCardPaymentServiceProxy.PaymentServicePortType>, WebUserCardPaymentServiceProxy.PaymentServicePortType {

        /// <summary>
        /// Each use builds a new binding through GetDefaultBinding. The address passed here is only
        /// an initial endpoint that callers replace.
        /// </summary>
        public PaymentServicePortTypeClient() :
                base(PaymentServicePortTypeClient.GetDefaultBinding(), new System.ServiceModel.EndpointAddress("https://localhost/PaymentService")) {
        }

        /// <summary>
        /// A caller-supplied binding bypasses GetDefaultBinding, so its security choice, size
        /// limits and cookie setting do not apply.
        /// </summary>
        public PaymentServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// A plain pass-through to the channel that ClientBase creates for this client's endpoint.
        /// The task faults with the WCF exception if the call fails.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.GetDebitRedirectInfoResponse> GetDebitRedirectInfoAsync(WebUserCardPaymentServiceProxy.GetDebitRedirectInfoRequest request) {
            return base.Channel.GetDebitRedirectInfoAsync(request);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.CompleteDebitResponse> CompleteDebitAsync(WebUserCardPaymentServiceProxy.CompleteDebitRequest request) {
            return base.Channel.CompleteDebitAsync(request);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.RefundDebitResponse> RefundDebitAsync(WebUserCardPaymentServiceProxy.RefundDebitRequest request) {
            return base.Channel.RefundDebitAsync(request);
        }

        /// <summary>
        /// The overload that takes the message contract; the convenience overload below ends up
        /// here.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.GetPreAuthRedirectInfoResponse> GetPreAuthRedirectInfoAsync(WebUserCardPaymentServiceProxy.GetPreAuthRedirectInfoRequest request) {
            return base.Channel.GetPreAuthRedirectInfoAsync(request);
        }

        /// <summary>
        /// Takes the inner data object instead of the contract. A null argument is not rejected; it
        /// leaves the body member null.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.GetPreAuthRedirectInfoResponse> GetPreAuthRedirectInfoAsync(WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequest PreAuthRedirectInfoRequest) {
            WebUserCardPaymentServiceProxy.GetPreAuthRedirectInfoRequest inValue = new WebUserCardPaymentServiceProxy.GetPreAuthRedirectInfoRequest();
            inValue.PreAuthRedirectInfoRequest = PreAuthRedirectInfoRequest;
            // The cast makes the call go through the interface method, which this class implements
            // with the contract-taking overload above, so both overloads reach the same channel
            // call.
            return ((WebUserCardPaymentServiceProxy.PaymentServicePortType)(this)).GetPreAuthRedirectInfoAsync(inValue);
        }

        /// <summary>
        /// Pass-through: the contract object is handed to the channel as given.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.PurchaseWithTransactionResponse1> PurchaseWithTransactionAsync(WebUserCardPaymentServiceProxy.PurchaseWithTransactionRequest1 request) {
            return base.Channel.PurchaseWithTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.PreAuthWithTransactionResponse1> PreAuthWithTransactionAsync(WebUserCardPaymentServiceProxy.PreAuthWithTransactionRequest1 request) {
            return base.Channel.PreAuthWithTransactionAsync(request);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.SettlePreAuthResponse> SettlePreAuthAsync(WebUserCardPaymentServiceProxy.SettlePreAuthRequest request) {
            return base.Channel.SettlePreAuthAsync(request);
        }

        /// <summary>
        /// Same wrapping as the pre-auth overload. The caller's AuthSettleRequest must have
        /// amountSpecified set for its amount to be sent.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.SettlePreAuthResponse> SettlePreAuthAsync(WebUserCardPaymentServiceProxy.AuthSettleRequest AuthSettleRequest) {
            WebUserCardPaymentServiceProxy.SettlePreAuthRequest inValue = new WebUserCardPaymentServiceProxy.SettlePreAuthRequest();
            inValue.AuthSettleRequest = AuthSettleRequest;
            return ((WebUserCardPaymentServiceProxy.PaymentServicePortType)(this)).SettlePreAuthAsync(inValue);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.ReversePreAuthResponse> ReversePreAuthAsync(WebUserCardPaymentServiceProxy.ReversePreAuthRequest request) {
            return base.Channel.ReversePreAuthAsync(request);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.RefundResponse1> RefundAsync(WebUserCardPaymentServiceProxy.RefundRequest1 request) {
            return base.Channel.RefundAsync(request);
        }

        /// <summary>
        /// Wraps a RefundRequest into RefundRequest1 before sending, the same way the settle
        /// overload wraps its request.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.RefundResponse1> RefundAsync(WebUserCardPaymentServiceProxy.RefundRequest RefundRequest) {
            WebUserCardPaymentServiceProxy.RefundRequest1 inValue = new WebUserCardPaymentServiceProxy.RefundRequest1();
            inValue.RefundRequest = RefundRequest;
            return ((WebUserCardPaymentServiceProxy.PaymentServicePortType)(this)).RefundAsync(inValue);
        }

        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.QueryPaymentTransactionResponse> QueryPaymentTransactionAsync(WebUserCardPaymentServiceProxy.QueryPaymentTransactionRequest request) {
            return base.Channel.QueryPaymentTransactionAsync(request);
        }

        /// <summary>
        /// Wraps a TransactionInquiryRequest into the inquiry contract, then calls the interface
        /// method.
        /// </summary>
        public System.Threading.Tasks.Task<WebUserCardPaymentServiceProxy.QueryPaymentTransactionResponse> QueryPaymentTransactionAsync(WebUserCardPaymentServiceProxy.TransactionInquiryRequest TransactionInquiryRequest) {
            WebUserCardPaymentServiceProxy.QueryPaymentTransactionRequest inValue = new WebUserCardPaymentServiceProxy.QueryPaymentTransactionRequest();
            inValue.TransactionInquiryRequest = TransactionInquiryRequest;
            return ((WebUserCardPaymentServiceProxy.PaymentServicePortType)(this)).QueryPaymentTransactionAsync(inValue);
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            // Transport security for the https address the setting gives (the gateway's); none for an http one, which the
            // binding refused ("expected 'https'"), so 006's call never reached the stand-in on this machine.
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding(Utility.Standard.Util.Constants.AppSettings.EndPointAEndpointAddress_WebUserCardPaymentServiceProxy?.StartsWith("http:", System.StringComparison.OrdinalIgnoreCase) == true
                ? System.ServiceModel.BasicHttpSecurityMode.None : System.ServiceModel.BasicHttpSecurityMode.Transport);
            // In buffered transfer WCF requires MaxBufferSize to equal MaxReceivedMessageSize, so
            // both are raised to int.MaxValue together.
            result.MaxBufferSize = int.MaxValue;
            // Max lifts the reader limits on string length, array length, depth and name table
            // size for large replies.
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            // Cookies the service sets are kept by the channel and sent on later calls from the
            // same client.
            result.AllowCookies = true;
            return result;
        }
    }

    /// <summary>
    /// Asks the gateway for the page where the card holder pre-authorises a payment.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class PreAuthRedirectInfoRequest {

        /// <summary>
        /// No XmlElement attributes are present, so each property is written as an element in the
        /// gateway namespace given on the type.
        /// </summary>
        public string appCode { get; set; }

        public string officeNo { get; set; }

        public string operatorNo { get; set; }

        /// <summary>
        /// A double with no Specified flag is always written, including 0.
        /// </summary>
        public double amount { get; set; }

        public currencyType currency { get; set; }

        public languageType language { get; set; }

        /// <summary>
        /// XmlSerializer writes language only when this flag is true. It defaults to false, so a
        /// language set without the flag is not sent; on reading, the flag is set when the element
        /// is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool languageSpecified { get; set; }

        /// <summary>
        /// The return and cancel pages are nested objects, each holding one url element; a null
        /// page leaves its element out.
        /// </summary>
        public PreAuthRedirectInfoRequestReturnPage returnPage { get; set; }

        public PreAuthRedirectInfoRequestCancelPage cancelPage { get; set; }

        /// <summary>
        /// Written as given; a null sessionId leaves the element out.
        /// </summary>
        public string sessionId { get; set; }

    }

    /// <summary>
    /// The page the card holder comes back to after paying.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class PreAuthRedirectInfoRequestReturnPage {

        /// <summary>
        /// The url is written as a string exactly as set; nothing here checks its form.
        /// </summary>
        public string url { get; set; }

    }

    /// <summary>
    /// The page the card holder comes back to after cancelling.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class PreAuthRedirectInfoRequestCancelPage {

        public string url { get; set; }

    }

    /// <summary>
    /// Where to send the card holder: provider, its address and the access to use.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class PreAuthRedirectInfoResponse {

        /// <summary>
        /// The outcome value and code come first in each gateway response class below.
        /// </summary>
        public resultType result { get; set; }

        public string code { get; set; }

        /// <summary>
        /// This is the identifier the settle, refund and inquiry requests carry in their own
        /// transactionId field.
        /// </summary>
        public string transactionId { get; set; }

        public string encodedMessage { get; set; }

        /// <summary>
        /// provider and providerUrl arrive as plain strings; nothing here parses or checks them.
        /// </summary>
        public string provider { get; set; }

        public string providerUrl { get; set; }

        public string accessId { get; set; }

        public string accessPassword { get; set; }

    }

    /// <summary>
    /// Settles a pre-authorised payment for the given amount.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class AuthSettleRequest {

        public string appCode { get; set; }

        public string officeNo { get; set; }

        public string operatorNo { get; set; }

        /// <summary>
        /// Names the transaction being settled.
        /// </summary>
        public string transactionId { get; set; }

        public double amount { get; set; }

        /// <summary>
        /// For example, amount = 120.5 with amountSpecified left false writes no amount element at
        /// all. Set the flag whenever an amount is meant to go out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified { get; set; }

    }

    /// <summary>
    /// The settlement result with the authorisation details.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class AuthSettleResponse {

        public resultType result { get; set; }

        public string code { get; set; }

        /// <summary>
        /// The authorisation details are kept as strings exactly as the gateway returns them.
        /// </summary>
        public string terminalId { get; set; }

        public string referenceNumber { get; set; }

        public string authCode { get; set; }

        /// <summary>
        /// Kept as text; no date parsing happens on deserialization.
        /// </summary>
        public string txnDateTime { get; set; }

    }

    /// <summary>
    /// Refunds an amount of a settled payment.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class RefundRequest {

        public string appCode { get; set; }

        public string officeNo { get; set; }

        public string operatorNo { get; set; }

        public string transactionId { get; set; }

        /// <summary>
        /// programCode appears only in the refund request among the classes shown here.
        /// </summary>
        public string programCode { get; set; }

        public double amount { get; set; }

        /// <summary>
        /// Same rule as in AuthSettleRequest: amount is sent only while this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified { get; set; }

    }

    /// <summary>
    /// The refund result.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class RefundResponse {

        public resultType result { get; set; }

        public string code { get; set; }

        /// <summary>
        /// A free-text message goes with result and code.
        /// </summary>
        public string message { get; set; }

    }

    /// <summary>
    /// Asks for the state of a payment the card holder made at the gateway.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class TransactionInquiryRequest {

        /// <summary>
        /// Unlike the other requests, this one carries no officeNo or operatorNo, only appCode and
        /// the identifiers of the transaction.
        /// </summary>
        public string appCode { get; set; }

        public string transactionId { get; set; }

        public string confirmationNumber { get; set; }

        public string responseMessage { get; set; }

        /// <summary>
        /// A plain bool with no Specified flag, so it is always written, as false when left unset.
        /// </summary>
        public bool tokenCreationRequired { get; set; }

    }

    /// <summary>
    /// The payment as the gateway recorded it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://payments.example/PaymentService")]
    public partial class TransactionInquiryResponse {

        public resultType result { get; set; }

        public string code { get; set; }

        public string message { get; set; }

        public string cardHolderName { get; set; }

        /// <summary>
        /// The card number arrives as a string and is stored as given.
        /// </summary>
        public string cardNum { get; set; }

        public cardType cardType { get; set; }

        public string txnDateTime { get; set; }

        /// <summary>
        /// Read as a double, unlike the text-typed date fields around it.
        /// </summary>
        public double amount { get; set; }

        public string authCode { get; set; }

        public string operationNameType { get; set; }

        public string referenceNumber { get; set; }

        public string terminalId { get; set; }

        /// <summary>
        /// effectiveDate, like txnDateTime, is kept as an unparsed string.
        /// </summary>
        public string effectiveDate { get; set; }

    }

}
