namespace GenOutBound.VC20CMLCProxy {
    using System.Diagnostics;
    
    
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class VC20CMLCSoapClient : System.ServiceModel.ClientBase<VC20CMLCSoap>, VC20CMLCSoap {
    
    public VC20CMLCSoapClient() {
    }
    
    public VC20CMLCSoapClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public VC20CMLCSoapClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public VC20CMLCSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public VC20CMLCSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    ExecuteResponse VC20CMLCSoap.Execute(ExecuteRequest request) {
        return base.Channel.Execute(request);
    }
    
    public VC20CMLC_reply_msg Execute(VC20CMLC_request_msg RequestMsg) {
        ExecuteRequest inValue = new ExecuteRequest();
        inValue.Body = new ExecuteRequestBody();
        inValue.Body.RequestMsg = RequestMsg;
        ExecuteResponse retVal = ((VC20CMLCSoap)(this)).Execute(inValue);
        return retVal.Body.ExecuteResult;
    }
}
}
