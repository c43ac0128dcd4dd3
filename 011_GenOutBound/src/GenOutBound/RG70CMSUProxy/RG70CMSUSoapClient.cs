namespace GenOutBound.RG70CMSUProxy {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RG70CMSUSoapClient : System.ServiceModel.ClientBase<RG70CMSUSoap>, RG70CMSUSoap {
        
        public RG70CMSUSoapClient() {
        }
        
        public RG70CMSUSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RG70CMSUSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG70CMSUSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RG70CMSUSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.RG70CMSUProxy.ExecuteResponse GenOutBound.RG70CMSUProxy.RG70CMSUSoap.Execute(GenOutBound.RG70CMSUProxy.ExecuteRequest request) {
            return base.Channel.Execute(request);
        }

        public GenOutBound.RG70CMSUProxy.RG70CMSU_reply_msg Execute(GenOutBound.RG70CMSUProxy.RG70CMSU_request_msg RequestMsg) {
            GenOutBound.RG70CMSUProxy.ExecuteRequest inValue = new GenOutBound.RG70CMSUProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.RG70CMSUProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.RG70CMSUProxy.ExecuteResponse retVal = ((GenOutBound.RG70CMSUProxy.RG70CMSUSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
