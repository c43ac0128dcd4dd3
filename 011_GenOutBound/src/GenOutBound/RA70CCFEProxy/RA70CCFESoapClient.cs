namespace GenOutBound.RA70CCFEProxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RA70CCFESoapClient : ClientBase<RA70CCFESoap>, RA70CCFESoap
    {

        public RA70CCFESoapClient()
        {
        }

        public RA70CCFESoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public RA70CCFESoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RA70CCFESoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public RA70CCFESoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ExecuteResponse RA70CCFESoap.Execute(ExecuteRequest request)
        {
            return base.Channel.Execute(request);
        }

        public RA70CCFE_reply_msg Execute(RA70CCFE_request_msg RequestMsg)
        {
            ExecuteRequest inValue = new ExecuteRequest();
            inValue.Body = new ExecuteRequestBody();
            inValue.Body.RequestMsg = RequestMsg;
            ExecuteResponse retVal = ((RA70CCFESoap)(this)).Execute(inValue);
            return retVal.Body.ExecuteResult;
        }
    }
}
