namespace VinDecoderServiceProxy
{
    /// <summary>
    /// One VIN to decode.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.vindecoder.polk.com/")]
    public partial class VinRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vin { get; set; }
    }

    /// <summary>
    /// The decoder's answer for one VIN: the VIN as sent and as corrected, the return code, the
    /// per-position error flags, and the requested fields by name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.vindecoder.polk.com/")]
    public partial class VinResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vin { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string correctedVin { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string returnCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string errorBytes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("fields", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public optionalFields[] fields { get; set; }
    }

    /// <summary>
    /// One requested field of a decoded VIN.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.vindecoder.polk.com/")]
    public partial class optionalFields
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value { get; set; }
    }

    /// <summary>
    /// A VIN prefix entry of the prefix look-ups.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.vindecoder.polk.com/")]
    public partial class vinPrefixResponse
    {
    }
}
