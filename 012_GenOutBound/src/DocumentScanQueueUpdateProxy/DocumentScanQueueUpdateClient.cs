/*
 * Sends one scan-queue request to a SOAP service over WCF and returns the service's reply. A
 * caller builds a ScanQueueUpdateRequest and passes it to
 * DocumentScanQueueUpdateClient.generateAndInsertScanDocumentQueueAsync. That method wraps the
 * request in a request body, puts the body in a message contract and sends it through the
 * ClientBase channel. The reply comes back wrapped the same way, so the result sits at
 * Body.generateAndInsertScanDocumentQueueReturn. The message and body classes only carry the
 * payload and fix the XML element names and namespace the service matches on. The parameterless
 * constructor uses the binding and address built by the two static helpers at the end of the
 * client.
 */
namespace DocumentScanQueueUpdateProxy {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class generateAndInsertScanDocumentQueueRequest {

        /// <summary>
        /// IsWrapped=false on the class means no wrapper element is written, so this member becomes
        /// the direct child of the SOAP body under the element name and namespace given here;
        /// changing either means the service no longer recognises the message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="generateAndInsertScanDocumentQueue", Namespace="http://scanqueueupdate.service.web.celtic.dms", Order=0)]
        public generateAndInsertScanDocumentQueueRequestBody Body;

        public generateAndInsertScanDocumentQueueRequest() {
        }

        public generateAndInsertScanDocumentQueueRequest(generateAndInsertScanDocumentQueueRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    public partial class generateAndInsertScanDocumentQueueRequestBody {

        /// <summary>
        /// EmitDefaultValue=false leaves the element out when request is null, so a body built with
        /// the parameterless constructor and never filled goes out empty rather than with a nil
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest request;

        public generateAndInsertScanDocumentQueueRequestBody() {
        }

        public generateAndInsertScanDocumentQueueRequestBody(DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class generateAndInsertScanDocumentQueueResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="generateAndInsertScanDocumentQueueResponse", Namespace="http://scanqueueupdate.service.web.celtic.dms", Order=0)]
        public generateAndInsertScanDocumentQueueResponseBody Body;

        public generateAndInsertScanDocumentQueueResponse() {
        }

        public generateAndInsertScanDocumentQueueResponse(generateAndInsertScanDocumentQueueResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    public partial class generateAndInsertScanDocumentQueueResponseBody {

        /// <summary>
        /// The reply is read into this field; if the service omits the element it stays null, so
        /// code reading Body.generateAndInsertScanDocumentQueueReturn has to allow for null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DocumentScanQueueUpdateProxy.ScanQueueUpdateResponse generateAndInsertScanDocumentQueueReturn;

        public generateAndInsertScanDocumentQueueResponseBody() {
        }

        public generateAndInsertScanDocumentQueueResponseBody(DocumentScanQueueUpdateProxy.ScanQueueUpdateResponse generateAndInsertScanDocumentQueueReturn) {
            this.generateAndInsertScanDocumentQueueReturn = generateAndInsertScanDocumentQueueReturn;
        }
    }

    /// <summary>
    /// Client of the DMS scan queue update service; callers set the address from EndpointAddresses:DocumentScanQueueUpdate.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocumentScanQueueUpdateClient : System.ServiceModel.ClientBase<DocumentScanQueueUpdateProxy.DocumentScanQueueUpdate>, DocumentScanQueueUpdateProxy.DocumentScanQueueUpdate {

        /// <summary>
        /// Pairs the default binding with the fixed address from GetDefaultEndpointAddress;
        /// reaching any other host takes the two-argument constructor.
        /// </summary>
        public DocumentScanQueueUpdateClient() :
                base(DocumentScanQueueUpdateClient.GetDefaultBinding(), DocumentScanQueueUpdateClient.GetDefaultEndpointAddress()) {
        }

        public DocumentScanQueueUpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Explicit interface member, reachable only through a cast to the contract interface; it
        /// hands the fully wrapped message to the channel, which ClientBase creates on first use,
        /// and the returned task faults if the call fails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueResponse> DocumentScanQueueUpdateProxy.DocumentScanQueueUpdate.generateAndInsertScanDocumentQueueAsync(DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueRequest request) {
            return base.Channel.generateAndInsertScanDocumentQueueAsync(request);
        }

        public System.Threading.Tasks.Task<DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueResponse> generateAndInsertScanDocumentQueueAsync(DocumentScanQueueUpdateProxy.ScanQueueUpdateRequest request) {
            DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueRequest inValue = new DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueRequest();
            inValue.Body = new DocumentScanQueueUpdateProxy.generateAndInsertScanDocumentQueueRequestBody();
            inValue.Body.request = request;
            // The cast is needed because the public overload takes a ScanQueueUpdateRequest, so
            // only the interface member accepts the wrapped message.
            return ((DocumentScanQueueUpdateProxy.DocumentScanQueueUpdate)(this)).generateAndInsertScanDocumentQueueAsync(inValue);
        }

        /// <summary>
        /// Wraps the Begin/End open pattern in a Task; BeginOpen runs as soon as this method is
        /// called, not when the task is awaited.
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        /// <summary>
        /// Same pattern for closing; closing a client whose channel has faulted throws rather than
        /// completing.
        /// </summary>
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            // In buffered transfer, the BasicHttpBinding default, MaxBufferSize must equal
            // MaxReceivedMessageSize, so both are set to int.MaxValue (2,147,483,647 bytes);
            // ReaderQuotas.Max lifts the limits on XML depth, string length and array length.
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            // Cookies the service sets are kept and sent back on later calls made through the same
            // client.
            result.AllowCookies = true;
            return result;
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            // Used only by the parameterless constructor.
            return new System.ServiceModel.EndpointAddress("http://localhost/dms/services/DocumentScanQueueUpdate");
        }
    }
}
