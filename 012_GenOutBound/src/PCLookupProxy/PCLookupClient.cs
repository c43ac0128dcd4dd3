/*
 * Client for the postal-code look-up contract, built on WCF's ClientBase, which opens the channel
 * and sends each call over it. Three operations hand their arguments straight to the channel. Two,
 * getChoicesFromPartialAddress1 and validateMailAddresses, go through message contracts instead.
 * Their public methods wrap the argument in a request object and call the hidden interface member,
 * which sends it, then take the result out of the reply object. Faults and communication errors
 * are not caught here, so they reach the caller as exceptions.
 */
namespace PCLookupProxy {
    using System.ServiceModel;


    /// <summary>
    /// Client of the postal-code look-up service; callers set the address from
    /// EndpointAddresses:PCLookupProxyURL.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PCLookupClient : System.ServiceModel.ClientBase<PCLookup>, PCLookup {

        /// <summary>
        /// Uses a BasicHttpBinding with its default size limits and a fixed local default address.
        /// This differs from the VELLENO client, which raises those limits to their maximum.
        /// </summary>
        public PCLookupClient() :
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://localhost/PCLookup/services/PCLookup")) {
        }

        /// <summary>
        /// Use this overload to supply the real binding and address. Whatever the caller passes is
        /// used as it is.
        /// </summary>
        public PCLookupClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// The call blocks until the reply arrives and returns the deserialized response unchanged.
        /// </summary>
        public PcFindAddressResponse getMailAddressChoices(string in0) {
            return base.Channel.getMailAddressChoices(in0);
        }

        public PcGenericResponse validateMailAddressAgainstChoice(MailAddress in0, MailAddressChoice in1) {
            return base.Channel.validateMailAddressAgainstChoice(in0, in1);
        }

        public PcFindAddressResponse getChoicesFromPartialAddress(MailAddress mailAddr) {
            return base.Channel.getChoicesFromPartialAddress(mailAddr);
        }

        /// <summary>
        /// An explicit interface member that editors hide. It can be reached only through a
        /// PCLookup reference, and it sends the already wrapped request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getChoicesFromPartialAddressResponse1 PCLookupProxy.PCLookup.getChoicesFromPartialAddress1(getChoicesFromPartialAddressRequest1 request) {
            return base.Channel.getChoicesFromPartialAddress1(request);
        }

        public PcFindAddressResponse getChoicesFromPartialAddress1(string mailAddr) {
            getChoicesFromPartialAddressRequest1 inValue = new getChoicesFromPartialAddressRequest1();
            inValue.mailAddr = mailAddr;
            // The cast is needed to reach the explicit member. The public method of the same name
            // takes a string, not the request object.
            getChoicesFromPartialAddressResponse1 retVal = ((PCLookup)(this)).getChoicesFromPartialAddress1(inValue);
            // The reply body holds one member. If the element is missing, this returns null.
            return retVal.getChoicesFromPartialAddressReturn;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateMailAddressesResponse1 PCLookupProxy.PCLookup.validateMailAddresses(validateMailAddressesRequest1 request) {
            return base.Channel.validateMailAddresses(request);
        }

        public PcGenericResponse[] validateMailAddresses(string[] in0) {
            validateMailAddressesRequest1 inValue = new validateMailAddressesRequest1();
            inValue.in0 = in0;
            validateMailAddressesResponse1 retVal = ((PCLookup)(this)).validateMailAddresses(inValue);
            return retVal.validateMailAddressesReturn;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getChoicesFromPartialAddress1", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public partial class getChoicesFromPartialAddressRequest1 {

        /// <summary>
        /// Namespace="" writes mailAddr unqualified inside the urn:PCLookup wrapper element, and
        /// Order=0 makes it the first and only child.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string mailAddr;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getChoicesFromPartialAddress1Response", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public partial class getChoicesFromPartialAddressResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public PcFindAddressResponse getChoicesFromPartialAddressReturn;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="validateMailAddresses", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public partial class validateMailAddressesRequest1 {

        /// <summary>
        /// The array is sent as one body member. A null array is passed through without any check
        /// here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string[] in0;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="validateMailAddressesResponse", WrapperNamespace="urn:PCLookup", IsWrapped=true)]
    public partial class validateMailAddressesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public PcGenericResponse[] validateMailAddressesReturn;
    }
}
