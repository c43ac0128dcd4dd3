namespace GenOutBound.RA70CCFEProxy
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The service contract and the message wrappers of RA70CCFESoapClient, written from the client's
    // own calls: one Execute operation whose request and reply carry the RA70CCFE messages.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.vehicleagency.example/PhxWS", ConfigurationName = "RA70CCFEProxy.RA70CCFESoap")]
    public interface RA70CCFESoap
    {
        [OperationContract(Action = "http://www.vehicleagency.example/PhxWS/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteRequest
    {
        [MessageBodyMember(Name = "Execute", Namespace = "http://www.vehicleagency.example/PhxWS", Order = 0)]
        public ExecuteRequestBody Body;

        public ExecuteRequest()
        {
        }

        public ExecuteRequest(ExecuteRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://www.vehicleagency.example/PhxWS")]
    public class ExecuteRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RA70CCFE_request_msg RequestMsg;

        public ExecuteRequestBody()
        {
        }

        public ExecuteRequestBody(RA70CCFE_request_msg RequestMsg)
        {
            this.RequestMsg = RequestMsg;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteResponse
    {
        [MessageBodyMember(Name = "ExecuteResponse", Namespace = "http://www.vehicleagency.example/PhxWS", Order = 0)]
        public ExecuteResponseBody Body;

        public ExecuteResponse()
        {
        }

        public ExecuteResponse(ExecuteResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://www.vehicleagency.example/PhxWS")]
    public class ExecuteResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RA70CCFE_reply_msg ExecuteResult;

        public ExecuteResponseBody()
        {
        }

        public ExecuteResponseBody(RA70CCFE_reply_msg ExecuteResult)
        {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
