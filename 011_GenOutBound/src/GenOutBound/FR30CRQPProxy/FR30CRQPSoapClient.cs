namespace GenOutBound.FR30CRQPProxy {

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FR30CRQPSoapClient : System.ServiceModel.ClientBase<FR30CRQPSoap>, FR30CRQPSoap {
        
        public FR30CRQPSoapClient() {
        }
        
        public FR30CRQPSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FR30CRQPSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FR30CRQPSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FR30CRQPSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.FR30CRQPProxy.ExecuteResponse GenOutBound.FR30CRQPProxy.FR30CRQPSoap.Execute(GenOutBound.FR30CRQPProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public FR30CRQPProxy.FR30CRQP_reply_msg Execute(FR30CRQP_request_msg RequestMsg) {
            GenOutBound.FR30CRQPProxy.ExecuteRequest inValue = new GenOutBound.FR30CRQPProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.FR30CRQPProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.FR30CRQPProxy.ExecuteResponse retVal = ((GenOutBound.FR30CRQPProxy.FR30CRQPSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
