namespace GenOutBound.PCLookupProxy {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PCLookupClient : System.ServiceModel.ClientBase<PCLookup>, PCLookup {
        
        public PCLookupClient() {
        }
        
        public PCLookupClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PCLookupClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PCLookupClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PCLookupClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public PcFindAddressResponse getMailAddressChoices(string in0) {
            return base.Channel.getMailAddressChoices(in0);
        }
        
        public PcGenericResponse validateMailAddressAgainstChoice(MailAddress in0, MailAddressChoice in1) {
            return base.Channel.validateMailAddressAgainstChoice(in0, in1);
        }
        
        public PcFindAddressResponse getChoicesFromPartialAddress(MailAddress mailAddr) {
            return base.Channel.getChoicesFromPartialAddress(mailAddr);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getChoicesFromPartialAddressResponse1 GenOutBound.PCLookupProxy.PCLookup.getChoicesFromPartialAddress1(getChoicesFromPartialAddressRequest1 request) {
            return base.Channel.getChoicesFromPartialAddress1(request);
        }
        
        public PcFindAddressResponse getChoicesFromPartialAddress1(string mailAddr) {
            getChoicesFromPartialAddressRequest1 inValue = new getChoicesFromPartialAddressRequest1();
            inValue.mailAddr = mailAddr;
            getChoicesFromPartialAddressResponse1 retVal = ((PCLookup)(this)).getChoicesFromPartialAddress1(inValue);
            return retVal.getChoicesFromPartialAddressReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateMailAddressesResponse1 GenOutBound.PCLookupProxy.PCLookup.validateMailAddresses(validateMailAddressesRequest1 request) {
            return base.Channel.validateMailAddresses(request);
        }
        
        public PcGenericResponse[] validateMailAddresses(string[] in0) {
            validateMailAddressesRequest1 inValue = new validateMailAddressesRequest1();
            inValue.in0 = in0;
            validateMailAddressesResponse1 retVal = ((PCLookup)(this)).validateMailAddresses(inValue);
            return retVal.validateMailAddressesReturn;
        }
    }
}
