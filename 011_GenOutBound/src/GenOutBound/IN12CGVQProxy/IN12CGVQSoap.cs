namespace GenOutBound.IN12CGVQProxy
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // The service contract and the message wrappers of IN12CGVQSoapClient, written from the client's
    // own calls: one Execute operation whose request and reply carry the IN12CGVQ messages.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.scdmvonline.com/PhxWS", ConfigurationName = "IN12CGVQProxy.IN12CGVQSoap")]
    public interface IN12CGVQSoap
    {
        [OperationContract(Action = "http://www.scdmvonline.com/PhxWS/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class ExecuteRequest
    {
        [MessageBodyMember(Name = "Execute", Namespace = "http://www.scdmvonline.com/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.scdmvonline.com/PhxWS")]
    public class ExecuteRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public IN12CGVQ_request_msg RequestMsg;

        public ExecuteRequestBody()
        {
        }

        public ExecuteRequestBody(IN12CGVQ_request_msg RequestMsg)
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
        [MessageBodyMember(Name = "ExecuteResponse", Namespace = "http://www.scdmvonline.com/PhxWS", Order = 0)]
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
    [DataContract(Namespace = "http://www.scdmvonline.com/PhxWS")]
    public class ExecuteResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public IN12CGVQ_reply_msg ExecuteResult;

        public ExecuteResponseBody()
        {
        }

        public ExecuteResponseBody(IN12CGVQ_reply_msg ExecuteResult)
        {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
