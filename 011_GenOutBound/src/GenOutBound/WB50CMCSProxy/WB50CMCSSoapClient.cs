namespace GenOutBound.WB50CMCSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WB50CMCSSoapClient : System.ServiceModel.ClientBase<GenOutBound.WB50CMCSProxy.WB50CMCSSoap>, GenOutBound.WB50CMCSProxy.WB50CMCSSoap {
        
        public WB50CMCSSoapClient() {
        }
        
        public WB50CMCSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WB50CMCSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WB50CMCSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WB50CMCSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteResponse WB50CMCSProxy.WB50CMCSSoap.Execute(ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public WB50CMCS_reply_msg Execute(WB50CMCS_request_msg RequestMsg) {
            ExecuteRequest inValue = new ExecuteRequest();
            inValue.Body = new ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            ExecuteResponse retVal = ((WB50CMCSProxy.WB50CMCSSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
