using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50REGVEHLISTENQUIRY.response
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FLAG-ELEMENT")]
    public enum FLAGELEMENT
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }
}
