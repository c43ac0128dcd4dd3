namespace ServiceLayer.SessionService {
    
    
    /// <summary>The body of GenerateUsDotSearchSession: the user and password that open a USDOT search session.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://permits.example")]
    public class GenerateUsDotSearchSessionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
    }
}
