/*
 * Exposes one remote operation that updates index fields of a document, as a task-returning WCF
 * client. The public generateUpdateDocumentIndexAsync overload copies its nine arguments into a
 * generateUpdateDocumentIndexRequest and sends it through the explicit interface member to the
 * channel. The service answers with a generateUpdateDocumentIndexResponse that carries a single
 * string. Both message contracts are wrapped, so the parameters appear as child elements of one
 * operation element rather than as a nested body object.
 */
namespace DocumentIndexUpdateServices {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateUpdateDocumentIndex", WrapperNamespace="http://service.web.celtic.dms", IsWrapped=true)]
    public partial class generateUpdateDocumentIndexRequest {

        /// <summary>
        /// Order fixes each parameter's place inside the generateUpdateDocumentIndex wrapper, from
        /// documentId at 0 to userPref at 8. Moving fields within the class leaves the wire order
        /// unchanged, but editing Order changes it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=0)]
        public long documentId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=1)]
        public string jurisdiction;

        /// <summary>
        /// When the contract is serialized with XmlSerializer, this attribute writes the items as
        /// repeated sibling elements each named fieldName, with no container element around them.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("fieldName")]
        public string[] fieldName;

        /// <summary>
        /// Sent as its own run of elements after all fieldName items. Nothing here ties the two
        /// arrays together; both are passed through exactly as the caller gave them.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("fieldValue")]
        public string[] fieldValue;

        /// <summary>
        /// userId through userPref are copied verbatim from the overload's arguments into plain
        /// string elements.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=4)]
        public string userId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=5)]
        public string password;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=6)]
        public string userLoc;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=7)]
        public string tokenId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=8)]
        public string userPref;

    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateUpdateDocumentIndexResponse", WrapperNamespace="http://service.web.celtic.dms", IsWrapped=true)]
    public partial class generateUpdateDocumentIndexResponse {

        /// <summary>
        /// The whole reply is this one string, which the client returns without interpreting it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.web.celtic.dms", Order=0)]
        public string generateUpdateDocumentIndexReturn;

    }

    /// <summary>
    /// Client of the DMS document index update service; callers set the address from EndpointAddresses:DocumentIndexUpdate.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocumentIndexUpdateClient : System.ServiceModel.ClientBase<DocumentIndexUpdateServices.DocumentIndexUpdate>, DocumentIndexUpdateServices.DocumentIndexUpdate {

        /// <summary>
        /// Takes its binding and address from the static helpers below, so no configuration file
        /// entry is needed.
        /// </summary>
        public DocumentIndexUpdateClient() :
                base(DocumentIndexUpdateClient.GetDefaultBinding(), DocumentIndexUpdateClient.GetDefaultEndpointAddress()) {
        }

        public DocumentIndexUpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DocumentIndexUpdateServices.generateUpdateDocumentIndexResponse> DocumentIndexUpdateServices.DocumentIndexUpdate.generateUpdateDocumentIndexAsync(DocumentIndexUpdateServices.generateUpdateDocumentIndexRequest request) {
            // Channel is built from the constructor's binding and address, and ClientBase opens it
            // on first use if OpenAsync was not awaited.
            return base.Channel.generateUpdateDocumentIndexAsync(request);
        }

        /// <summary>
        /// Lets callers pass the body parts as arguments instead of building the message contract
        /// themselves; argument order matches the Order values 0 to 8.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentIndexUpdateServices.generateUpdateDocumentIndexResponse> generateUpdateDocumentIndexAsync(long documentId, string jurisdiction, string[] fieldName, string[] fieldValue, string userId, string password, string userLoc, string tokenId, string userPref) {
            DocumentIndexUpdateServices.generateUpdateDocumentIndexRequest inValue = new DocumentIndexUpdateServices.generateUpdateDocumentIndexRequest();
            inValue.documentId = documentId;
            inValue.jurisdiction = jurisdiction;
            inValue.fieldName = fieldName;
            inValue.fieldValue = fieldValue;
            inValue.userId = userId;
            inValue.password = password;
            inValue.userLoc = userLoc;
            inValue.tokenId = tokenId;
            inValue.userPref = userPref;
            // The explicit interface implementation is reachable only through the interface type,
            // hence the cast.
            return ((DocumentIndexUpdateServices.DocumentIndexUpdate)(this)).generateUpdateDocumentIndexAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            // Adapts the Begin/End open pair into a Task through FromAsync, so an error from
            // EndOpen surfaces as a faulted task.
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync() {
            // Same adaptation for closing; an exception thrown by EndClose faults the returned
            // task instead of being thrown here.
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            // Buffer size, received-message size and reader quotas are all set to their maximum so
            // large replies are not rejected. MaxBufferSize and MaxReceivedMessageSize stay equal,
            // as buffered transfer requires.
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            // Cookies the service sets are kept and sent on later calls from the same client
            // instance.
            result.AllowCookies = true;
            return result;
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            // Used only by the parameterless constructor.
            return new System.ServiceModel.EndpointAddress("http://localhost/dms/services/DocumentIndexUpdate");
        }
    }
}
