#pragma warning disable 1591

namespace GenOutBound.CU08CCIQProxy {
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class CU08CCIQSoapClient : System.ServiceModel.ClientBase<GenOutBound.CU08CCIQProxy.CU08CCIQSoap>, GenOutBound.CU08CCIQProxy.CU08CCIQSoap {
        
        public CU08CCIQSoapClient() {
        }
        
        public CU08CCIQSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CU08CCIQSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CU08CCIQSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CU08CCIQSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.CU08CCIQProxy.ExecuteResponse GenOutBound.CU08CCIQProxy.CU08CCIQSoap.Execute(GenOutBound.CU08CCIQProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public GenOutBound.CU08CCIQProxy.CU08CCIQ_reply_msg Execute(GenOutBound.CU08CCIQProxy.CU08CCIQ_request_msg RequestMsg) {
            GenOutBound.CU08CCIQProxy.ExecuteRequest inValue = new GenOutBound.CU08CCIQProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.CU08CCIQProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.CU08CCIQProxy.ExecuteResponse retVal = ((GenOutBound.CU08CCIQProxy.CU08CCIQSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
#pragma warning restore 1591
