namespace GenOutBound.IN12CGVQProxy {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class N12CGVQSoapClient : System.ServiceModel.ClientBase<GenOutBound.IN12CGVQProxy.IN12CGVQSoap>, GenOutBound.IN12CGVQProxy.IN12CGVQSoap {
        
        public N12CGVQSoapClient() {
        }
        
        public N12CGVQSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public N12CGVQSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public N12CGVQSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public N12CGVQSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.IN12CGVQProxy.ExecuteResponse GenOutBound.IN12CGVQProxy.IN12CGVQSoap.Execute(GenOutBound.IN12CGVQProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public GenOutBound.IN12CGVQProxy.IN12CGVQ_reply_msg Execute(GenOutBound.IN12CGVQProxy.IN12CGVQ_request_msg RequestMsg) {
            GenOutBound.IN12CGVQProxy.ExecuteRequest inValue = new GenOutBound.IN12CGVQProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.IN12CGVQProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.IN12CGVQProxy.ExecuteResponse retVal = ((GenOutBound.IN12CGVQProxy.IN12CGVQSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
