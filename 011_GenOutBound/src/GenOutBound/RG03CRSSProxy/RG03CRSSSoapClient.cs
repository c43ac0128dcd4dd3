namespace GenOutBound.RG03CRSSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RG03CRSSSoapClient : System.ServiceModel.ClientBase<RG03CRSSSoap>, RG03CRSSSoap {
        public RG03CRSSSoapClient() {
        }
        
        public RG03CRSSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RG03CRSSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG03CRSSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG03CRSSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteResponse RG03CRSSSoap.Execute(ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public RG03CRSS_reply_msg Execute(RG03CRSS_request_msg RequestMsg) {
            ExecuteRequest inValue = new ExecuteRequest();
            inValue.Body = new ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            ExecuteResponse retVal = ((RG03CRSSSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
