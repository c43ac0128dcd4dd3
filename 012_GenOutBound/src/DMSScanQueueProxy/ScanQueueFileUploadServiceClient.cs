/*
 * Wraps one upload operation of a remote scan queue service as a task-returning WCF client. A
 * caller builds a ScanQueueFileUploadRequest and passes it to the public uploadFileAsync overload.
 * That overload nests it in uploadFileRequestBody inside uploadFileRequest and forwards it through
 * the explicit interface member to the channel. The reply comes back as uploadFileResponse, whose
 * Body.uploadFileReturn holds the result. The parameterless constructor pairs a generous
 * BasicHttpBinding with a built-in default address, while the other constructor takes both from
 * the caller.
 */
namespace DMSScanQueueProxy {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadFileRequest {

        /// <summary>
        /// The contract is unwrapped, so this body object is the whole SOAP body, written as a
        /// single uploadFile element in the service namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="uploadFile", Namespace="http://scanQueueFileUpload.service.web.celtic.dms", Order=0)]
        public uploadFileRequestBody Body;

        public uploadFileRequest() {
        }

        public uploadFileRequest(uploadFileRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    public partial class uploadFileRequestBody {

        /// <summary>
        /// EmitDefaultValue=false drops the element entirely when request is null, so nothing is
        /// written under uploadFile instead of a nil marker.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DMSScanQueueProxy.ScanQueueFileUploadRequest request;

        public uploadFileRequestBody() {
        }

        public uploadFileRequestBody(DMSScanQueueProxy.ScanQueueFileUploadRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadFileResponse {

        /// <summary>
        /// Unwrapped like the request, so the reply body is read from a single uploadFileResponse
        /// element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="uploadFileResponse", Namespace="http://scanQueueFileUpload.service.web.celtic.dms", Order=0)]
        public uploadFileResponseBody Body;

        public uploadFileResponse() {
        }

        public uploadFileResponse(uploadFileResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    public partial class uploadFileResponseBody {

        /// <summary>
        /// An absent uploadFileReturn element deserializes as null here, so Body can exist while
        /// the result inside it does not.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DMSScanQueueProxy.ScanQueueFileUploadResponse uploadFileReturn;

        public uploadFileResponseBody() {
        }

        public uploadFileResponseBody(DMSScanQueueProxy.ScanQueueFileUploadResponse uploadFileReturn) {
            this.uploadFileReturn = uploadFileReturn;
        }
    }

    /// <summary>
    /// Client of the DMS scan queue file upload service; callers set the address from EndpointAddresses:DMSScanQueue.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ScanQueueFileUploadServiceClient : System.ServiceModel.ClientBase<DMSScanQueueProxy.ScanQueueFileUploadService>, DMSScanQueueProxy.ScanQueueFileUploadService {

        /// <summary>
        /// Takes its binding and endpoint from the two static helpers below, so no configuration
        /// file entry is needed.
        /// </summary>
        public ScanQueueFileUploadServiceClient() :
                base(ScanQueueFileUploadServiceClient.GetDefaultBinding(), ScanQueueFileUploadServiceClient.GetDefaultEndpointAddress()) {
        }

        public ScanQueueFileUploadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DMSScanQueueProxy.uploadFileResponse> DMSScanQueueProxy.ScanQueueFileUploadService.uploadFileAsync(DMSScanQueueProxy.uploadFileRequest request) {
            // Channel is built from the binding and address given at construction, and ClientBase
            // opens it on the first call if OpenAsync was not awaited first.
            return base.Channel.uploadFileAsync(request);
        }

        /// <summary>
        /// Lets the caller supply only the inner request while this method builds the two wrapper
        /// layers around it.
        /// </summary>
        public System.Threading.Tasks.Task<DMSScanQueueProxy.uploadFileResponse> uploadFileAsync(DMSScanQueueProxy.ScanQueueFileUploadRequest request) {
            DMSScanQueueProxy.uploadFileRequest inValue = new DMSScanQueueProxy.uploadFileRequest();
            inValue.Body = new DMSScanQueueProxy.uploadFileRequestBody();
            inValue.Body.request = request;
            // The explicit interface implementation is reachable only through the interface type,
            // hence the cast; the call then reaches the channel above.
            return ((DMSScanQueueProxy.ScanQueueFileUploadService)(this)).uploadFileAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            // Adapts the Begin/End open pair into a Task through FromAsync, so an error from
            // EndOpen surfaces as a faulted task; virtual so a subclass can change it.
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            // Buffer size, received-message size and reader quotas are all raised to their
            // maximum, so large messages such as a file in fileContent are not rejected by default
            // limits. MaxBufferSize and MaxReceivedMessageSize stay equal, as buffered transfer
            // requires.
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            // With cookies allowed, the binding keeps cookies the service sets and sends them back
            // on later calls from the same client instance.
            result.AllowCookies = true;
            return result;
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            // Used only by the parameterless constructor.
            return new System.ServiceModel.EndpointAddress("http://localhost/dms/services/ScanQueueFileUploadService");
        }
    }
}
