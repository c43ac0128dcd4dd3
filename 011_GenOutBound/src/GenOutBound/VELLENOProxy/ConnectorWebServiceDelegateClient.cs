namespace GenOutBound.VELLENOProxy {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConnectorWebServiceDelegateClient : System.ServiceModel.ClientBase<GenOutBound.VELLENOProxy.ConnectorWebServiceDelegate>, GenOutBound.VELLENOProxy.ConnectorWebServiceDelegate {
        
        public ConnectorWebServiceDelegateClient() {
        }
        
        public ConnectorWebServiceDelegateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConnectorWebServiceDelegateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectorWebServiceDelegateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectorWebServiceDelegateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.VELLENOProxy.callMFConnectMgrResponse GenOutBound.VELLENOProxy.ConnectorWebServiceDelegate.callMFConnectMgr(GenOutBound.VELLENOProxy.callMFConnectMgrRequest request) {
            return base.Channel.callMFConnectMgr(request);
        }
        
        public string callMFConnectMgr(string arg0, string arg1, string arg2, string arg3, string arg4, string arg5) {
            GenOutBound.VELLENOProxy.callMFConnectMgrRequest inValue = new GenOutBound.VELLENOProxy.callMFConnectMgrRequest();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            inValue.arg3 = arg3;
            inValue.arg4 = arg4;
            inValue.arg5 = arg5;
            GenOutBound.VELLENOProxy.callMFConnectMgrResponse retVal = ((GenOutBound.VELLENOProxy.ConnectorWebServiceDelegate)(this)).callMFConnectMgr(inValue);
            return retVal.@return;
        }
    }
}
