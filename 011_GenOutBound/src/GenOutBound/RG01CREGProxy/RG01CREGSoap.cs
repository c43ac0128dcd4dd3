namespace GenOutBound.RG01CREGProxy
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The service contract and the message wrappers of RG01CREGSoapClient, written from the client's
    // own calls: one Execute operation whose request and reply carry the RG01CREG messages.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.elnenor-service.example/PhxWS", ConfigurationName = "RG01CREGProxy.RG01CREGSoap")]
    public interface RG01CREGSoap
    {
        [OperationContract(Action = "http://www.elnenor-service.example/PhxWS/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteRequest
    {
        [MessageBodyMember(Name = "Execute", Namespace = "http://www.elnenor-service.example/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.elnenor-service.example/PhxWS")]
    public class ExecuteRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RG01CREG_request_msg RequestMsg;

        public ExecuteRequestBody()
        {
        }

        public ExecuteRequestBody(RG01CREG_request_msg RequestMsg)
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
        [MessageBodyMember(Name = "ExecuteResponse", Namespace = "http://www.elnenor-service.example/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.elnenor-service.example/PhxWS")]
    public class ExecuteResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RG01CREG_reply_msg ExecuteResult;

        public ExecuteResponseBody()
        {
        }

        public ExecuteResponseBody(RG01CREG_reply_msg ExecuteResult)
        {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
