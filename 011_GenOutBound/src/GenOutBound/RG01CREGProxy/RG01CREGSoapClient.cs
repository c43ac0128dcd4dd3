namespace GenOutBound.RG01CREGProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RG01CREGSoapClient : System.ServiceModel.ClientBase<GenOutBound.RG01CREGProxy.RG01CREGSoap>, GenOutBound.RG01CREGProxy.RG01CREGSoap {
        
        public RG01CREGSoapClient() {
        }
        
        public RG01CREGSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RG01CREGSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG01CREGSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG01CREGSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.RG01CREGProxy.ExecuteResponse GenOutBound.RG01CREGProxy.RG01CREGSoap.Execute(GenOutBound.RG01CREGProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }

        public GenOutBound.RG01CREGProxy.RG01CREG_reply_msg Execute(GenOutBound.RG01CREGProxy.RG01CREG_request_msg RequestMsg) {
            GenOutBound.RG01CREGProxy.ExecuteRequest inValue = new GenOutBound.RG01CREGProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.RG01CREGProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.RG01CREGProxy.ExecuteResponse retVal = ((GenOutBound.RG01CREGProxy.RG01CREGSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
