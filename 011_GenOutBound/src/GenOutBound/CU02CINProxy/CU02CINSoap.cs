namespace GenOutBound.CU02CINProxy
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The service contract and the message wrappers of CU02CINSoapClient, written from the client's
    // own calls: one Execute operation whose request and reply carry the CU02CIN messages.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.oblarex.com/PhxWS", ConfigurationName = "CU02CINProxy.CU02CINSoap")]
    public interface CU02CINSoap
    {
        [OperationContract(Action = "http://www.oblarex.com/PhxWS/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteRequest
    {
        [MessageBodyMember(Name = "Execute", Namespace = "http://www.oblarex.com/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.oblarex.com/PhxWS")]
    public class ExecuteRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public CU02CIN_request_msg RequestMsg;

        public ExecuteRequestBody()
        {
        }

        public ExecuteRequestBody(CU02CIN_request_msg RequestMsg)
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
        [MessageBodyMember(Name = "ExecuteResponse", Namespace = "http://www.oblarex.com/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.oblarex.com/PhxWS")]
    public class ExecuteResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public CU02CIN_reply_msg ExecuteResult;

        public ExecuteResponseBody()
        {
        }

        public ExecuteResponseBody(CU02CIN_reply_msg ExecuteResult)
        {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
