namespace GenOutBound.RA01LSINProxy
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RA01LSINSoapClient : System.ServiceModel.ClientBase<GenOutBound.RA01LSINProxy.RA01LSINSoap>, GenOutBound.RA01LSINProxy.RA01LSINSoap
    {
        
        public RA01LSINSoapClient() { }
        
        public RA01LSINSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public RA01LSINSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public RA01LSINSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public RA01LSINSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.RA01LSINProxy.ExecuteResponse GenOutBound.RA01LSINProxy.RA01LSINSoap.Execute(GenOutBound.RA01LSINProxy.ExecuteRequest request)
        {
            return base.Channel.Execute(request);
        }
        
        public GenOutBound.RA01LSINProxy.RA01LSIN_reply_msg Execute(GenOutBound.RA01LSINProxy.RA01LSIN_request_msg RequestMsg)
        {
            GenOutBound.RA01LSINProxy.ExecuteRequest inValue = new GenOutBound.RA01LSINProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.RA01LSINProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.RA01LSINProxy.ExecuteResponse retVal = ((GenOutBound.RA01LSINProxy.RA01LSINSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
