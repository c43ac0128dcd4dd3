namespace GenOutBound.VC20CMLCProxy
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The service contract and the message wrappers of VC20CMLCSoapClient, written from the client's
    // own calls: one Execute operation whose request and reply carry the VC20CMLC messages.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.agency.example/PhxWS", ConfigurationName = "VC20CMLCProxy.VC20CMLCSoap")]
    public interface VC20CMLCSoap
    {
        [OperationContract(Action = "http://www.agency.example/PhxWS/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteRequest
    {
        [MessageBodyMember(Name = "Execute", Namespace = "http://www.agency.example/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.agency.example/PhxWS")]
    public class ExecuteRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public VC20CMLC_request_msg RequestMsg;

        public ExecuteRequestBody()
        {
        }

        public ExecuteRequestBody(VC20CMLC_request_msg RequestMsg)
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
        [MessageBodyMember(Name = "ExecuteResponse", Namespace = "http://www.agency.example/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.agency.example/PhxWS")]
    public class ExecuteResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public VC20CMLC_reply_msg ExecuteResult;

        public ExecuteResponseBody()
        {
        }

        public ExecuteResponseBody(VC20CMLC_reply_msg ExecuteResult)
        {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
