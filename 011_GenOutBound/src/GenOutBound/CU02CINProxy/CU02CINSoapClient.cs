/*
 * WCF client proxy for a SOAP contract with one Execute operation. Each constructor only passes an
 * endpoint configuration name, a remote address or a binding to ClientBase, which builds the
 * channel. The public Execute wraps the caller's request message in an ExecuteRequest body, sends
 * it through the explicit interface method over that channel, and unwraps the reply body.
 */
namespace GenOutBound.CU02CINProxy {

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CU02CINSoapClient : System.ServiceModel.ClientBase<CU02CINSoap>, CU02CINSoap {
        /// <summary>
        /// With no arguments, ClientBase takes the endpoint for this contract from the application
        /// configuration.
        /// </summary>
        public CU02CINSoapClient() {
        }
        
        public CU02CINSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CU02CINSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CU02CINSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CU02CINSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.CU02CINProxy.ExecuteResponse GenOutBound.CU02CINProxy.CU02CINSoap.Execute(GenOutBound.CU02CINProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }
        
        public GenOutBound.CU02CINProxy.CU02CIN_reply_msg Execute(GenOutBound.CU02CINProxy.CU02CIN_request_msg RequestMsg) {
            GenOutBound.CU02CINProxy.ExecuteRequest inValue = new GenOutBound.CU02CINProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.CU02CINProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            // The cast is required because the explicit interface method is not reachable through
            // the class type.
            GenOutBound.CU02CINProxy.ExecuteResponse retVal = ((GenOutBound.CU02CINProxy.CU02CINSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
