namespace ServiceLayer.NLETSSessionService {
    
    
    /// <summary>The SOAP header of the NLETS session request (GiveSessionNoRequest).</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SessionServiceHeader {
    }
}
