namespace ServiceLayer.NLETSService {
    
    
    /// <summary>The SOAP header of the NLETS vehicle lookup (VehicleByIdentifierRequest).</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class NLETSHeader {
    }
}
