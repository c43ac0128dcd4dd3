namespace GenOutBound.RG08CPTIProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RG08CPTISoapClient : System.ServiceModel.ClientBase<RG08CPTISoap>, RG08CPTISoap {

        public RG08CPTISoapClient() {
        }
        
        public RG08CPTISoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RG08CPTISoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG08CPTISoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG08CPTISoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteResponse RG08CPTISoap.Execute(ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public GenOutBound.RG08CPTIProxy.RG08CPTI_reply_msg Execute(GenOutBound.RG08CPTIProxy.RG08CPTI_request_msg RequestMsg) {
            ExecuteRequest inValue = new ExecuteRequest();
            inValue.Body = new ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            ExecuteResponse retVal = ((RG08CPTISoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
