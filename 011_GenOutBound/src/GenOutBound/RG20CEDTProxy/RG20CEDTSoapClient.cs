namespace GenOutBound.RG20CEDTProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RG20CEDTSoapClient : System.ServiceModel.ClientBase<RG20CEDTSoap>, RG20CEDTSoap
    {
        public RG20CEDTSoapClient()
        {
        }

        public RG20CEDTSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public RG20CEDTSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RG20CEDTSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RG20CEDTSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenOutBound.RG20CEDTProxy.ExecuteResponse GenOutBound.RG20CEDTProxy.RG20CEDTSoap.Execute(GenOutBound.RG20CEDTProxy.ExecuteRequest request)
        {
            return base.Channel.Execute(request);
        }

        public GenOutBound.RG20CEDTProxy.RG20CEDT_reply_msg Execute(GenOutBound.RG20CEDTProxy.RG20CEDT_request_msg RequestMsg)
        {
            GenOutBound.RG20CEDTProxy.ExecuteRequest inValue = new GenOutBound.RG20CEDTProxy.ExecuteRequest();
            inValue.Body = new GenOutBound.RG20CEDTProxy.ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            GenOutBound.RG20CEDTProxy.ExecuteResponse retVal = ((GenOutBound.RG20CEDTProxy.RG20CEDTSoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
