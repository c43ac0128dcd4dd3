/*
 * Defines the VELLENO connector contract with one asynchronous operation. Its wrapped request
 * carries six strings in a fixed order, and its wrapped response carries one string. The client's
 * public overload copies the six arguments into the request object. It then calls the hidden
 * interface member through a cast, and that member sends the request on the WCF channel. The
 * returned Task completes when the reply arrives, and faults or communication errors surface when
 * it is awaited.
 */
namespace VELLENOProxy {


    /// <summary>
    /// The VELLENO connector: one call that hands a message to the mainframe connection manager
    /// and returns its reply.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://connector.webservice/", ConfigurationName="VELLENOProxy.ConnectorWebServiceDelegate")]
    public interface ConnectorWebServiceDelegate {

        /// <summary>
        /// Action="" sends an empty SOAPAction, and ReplyAction="*" accepts a reply whatever its
        /// action. SupportFaults=true makes SOAP faults deserialize with the XmlSerializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<VELLENOProxy.callMFConnectMgrResponse> callMFConnectMgrAsync(VELLENOProxy.callMFConnectMgrRequest request);
    }

    /// <summary>
    /// arg0 the message, arg1 the transaction, arg2 and arg3 the session and window (set by the
    /// connector), arg4 whether VELLENO is available, arg5 the encrypted token.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="callMFConnectMgr", WrapperNamespace="http://connector.webservice/", IsWrapped=true)]
    public partial class callMFConnectMgrRequest {

        /// <summary>
        /// Order 0 to 5 fixes the element order in the wrapper. Changing an Order value changes
        /// what the service receives in each position.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string arg0;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string arg1;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string arg2;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string arg3;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string arg4;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string arg5;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="callMFConnectMgrResponse", WrapperNamespace="http://connector.webservice/", IsWrapped=true)]
    public partial class callMFConnectMgrResponse {

        /// <summary>
        /// The @ escapes the C# keyword, so the element is still named "return".
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
    }

    /// <summary>
    /// Client of the VELLENO connector; callers set the address from
    /// EndpointAddresses:VELLENOProxyURL.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ConnectorWebServiceDelegateClient : System.ServiceModel.ClientBase<VELLENOProxy.ConnectorWebServiceDelegate>, VELLENOProxy.ConnectorWebServiceDelegate {

        /// <summary>
        /// MaxReceivedMessageSize is set to int.MaxValue and the reader quotas to their maximum.
        /// Large mainframe replies are then not rejected by BasicHttpBinding's default limits.
        /// </summary>
        public ConnectorWebServiceDelegateClient() :
                base(new System.ServiceModel.BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max }, new System.ServiceModel.EndpointAddress("http://localhost/ConnectorWebService")) {
        }

        public ConnectorWebServiceDelegateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VELLENOProxy.callMFConnectMgrResponse> VELLENOProxy.ConnectorWebServiceDelegate.callMFConnectMgrAsync(VELLENOProxy.callMFConnectMgrRequest request) {
            return base.Channel.callMFConnectMgrAsync(request);
        }

        /// <summary>
        /// Each argument maps straight to the member of the same name. A null argument is sent as
        /// it is, with no check here.
        /// </summary>
        public System.Threading.Tasks.Task<VELLENOProxy.callMFConnectMgrResponse> callMFConnectMgrAsync(string arg0, string arg1, string arg2, string arg3, string arg4, string arg5) {
            VELLENOProxy.callMFConnectMgrRequest inValue = new VELLENOProxy.callMFConnectMgrRequest();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            inValue.arg3 = arg3;
            inValue.arg4 = arg4;
            inValue.arg5 = arg5;
            // The cast selects the explicit interface member. Without it, the call would not
            // resolve to the overload that takes the request object.
            return ((VELLENOProxy.ConnectorWebServiceDelegate)(this)).callMFConnectMgrAsync(inValue);
        }
    }
}
