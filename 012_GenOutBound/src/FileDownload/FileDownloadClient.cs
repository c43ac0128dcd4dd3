/*
 * Calls a SOAP document-download operation over WCF and returns the files the service sends back.
 * FileDownloadClient.documentDownloadAsync takes a FileDownloadRequest and places it in
 * documentDownloadRequestBody inside a documentDownloadRequest message. It then sends that message
 * on the ClientBase channel. The reply arrives as a documentDownloadResponse, whose
 * Body.documentDownloadReturn holds the FileDownloadResponse. The message classes fix the element
 * names and namespace the service matches on, and the default binding allows very large messages
 * because file content travels inside the XML.
 */
namespace FileDownload {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class documentDownloadRequest {

        /// <summary>
        /// Because the message is unwrapped, this element sits directly in the SOAP body and stands
        /// in the place of the operation element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="documentDownload", Namespace="http://FileDownload.service.web.celtic.dms", Order=0)]
        public documentDownloadRequestBody Body;

        public documentDownloadRequest() {
        }

        public documentDownloadRequest(documentDownloadRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    public partial class documentDownloadRequestBody {

        /// <summary>
        /// Left out of the XML when null, since EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public global::FileDownload.FileDownloadRequest request;

        public documentDownloadRequestBody() {
        }

        public documentDownloadRequestBody(global::FileDownload.FileDownloadRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class documentDownloadResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="documentDownloadResponse", Namespace="http://FileDownload.service.web.celtic.dms", Order=0)]
        public documentDownloadResponseBody Body;

        public documentDownloadResponse() {
        }

        public documentDownloadResponse(documentDownloadResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    public partial class documentDownloadResponseBody {

        /// <summary>
        /// Stays null when the reply lacks the element. global:: is needed because inside this
        /// namespace the bare name FileDownload finds the interface FileDownload.FileDownload
        /// before the namespace.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public global::FileDownload.FileDownloadResponse documentDownloadReturn;

        public documentDownloadResponseBody() {
        }

        public documentDownloadResponseBody(global::FileDownload.FileDownloadResponse documentDownloadReturn) {
            this.documentDownloadReturn = documentDownloadReturn;
        }
    }

    /// <summary>
    /// Client of the DMS file download service; callers set the address from EndpointAddresses:DMSFileDonwloadService.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FileDownloadClient : System.ServiceModel.ClientBase<global::FileDownload.FileDownload>, global::FileDownload.FileDownload {

        /// <summary>
        /// Default binding plus the fixed address; other hosts go through the two-argument
        /// constructor.
        /// </summary>
        public FileDownloadClient() :
                base(FileDownloadClient.GetDefaultBinding(), FileDownloadClient.GetDefaultEndpointAddress()) {
        }

        public FileDownloadClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Only reachable through the interface; passes the wrapped message to the channel that
        /// ClientBase creates on first use, and the task faults if the call fails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<global::FileDownload.documentDownloadResponse> global::FileDownload.FileDownload.documentDownloadAsync(global::FileDownload.documentDownloadRequest request) {
            return base.Channel.documentDownloadAsync(request);
        }

        /// <summary>
        /// Builds the message in the layout the service expects, with the request inside the body
        /// and the body inside the message, then dispatches through the interface cast because this
        /// overload's parameter type differs.
        /// </summary>
        public System.Threading.Tasks.Task<global::FileDownload.documentDownloadResponse> documentDownloadAsync(global::FileDownload.FileDownloadRequest request) {
            global::FileDownload.documentDownloadRequest inValue = new global::FileDownload.documentDownloadRequest();
            inValue.Body = new global::FileDownload.documentDownloadRequestBody();
            inValue.Body.request = request;
            return ((global::FileDownload.FileDownload)(this)).documentDownloadAsync(inValue);
        }

        /// <summary>
        /// BeginOpen starts at once; the returned task completes when EndOpen has run.
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        /// <summary>
        /// Closing a client whose channel has faulted throws rather than completing.
        /// </summary>
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            // Buffered transfer requires MaxBufferSize to equal MaxReceivedMessageSize, so both
            // are int.MaxValue; a whole reply, including every file's content text, is held in
            // memory at once.
            result.MaxBufferSize = int.MaxValue;
            // Max quotas remove the default string limit of 8192 characters, which a single file's
            // content string would easily exceed.
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            // Cookies the service sets are kept and sent back on later calls through the same
            // client.
            result.AllowCookies = true;
            return result;
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            // Used only by the parameterless constructor.
            return new System.ServiceModel.EndpointAddress("http://localhost/dms/services/FileDownload");
        }
    }
}
