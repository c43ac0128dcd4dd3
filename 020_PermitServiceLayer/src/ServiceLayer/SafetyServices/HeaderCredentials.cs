namespace ServiceLayer.SafetyServices {
    
    
    /// <summary>The SOAP header of the USDOT safety searches.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://permits.example")]
    public partial class HeaderCredentials {
    }
}
