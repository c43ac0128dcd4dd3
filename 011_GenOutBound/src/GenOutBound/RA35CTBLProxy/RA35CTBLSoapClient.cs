namespace GenOutBound.RA35CTBLProxy {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RA35CTBLSoapClient : System.ServiceModel.ClientBase<RA35CTBLSoap>, RA35CTBLSoap {
        public RA35CTBLSoapClient() {
        }

        public RA35CTBLSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public RA35CTBLSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public RA35CTBLSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public RA35CTBLSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteResponse RA35CTBLSoap.Execute(ExecuteRequest request) {
            return base.Channel.Execute(request);
        }

        public RA35CTBL_reply_msg Execute(RA35CTBL_request_msg RequestMsg) {
            ExecuteRequest inValue = new ExecuteRequest();
            inValue.Body = new ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            ExecuteResponse retVal = ((RA35CTBLSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
