/*
 * XML-serializable request shape for the vehicle registration and plate enquiry. The root element
 * holds a header with a fixed transaction code and function, plus a VEH element that carries
 * exactly one identifier.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VEHREGPLTREGENQUIRY.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VEHREGPLTREGENQUIRY", Namespace="", IsNullable=false)]
    public partial class VEHREGPLTREGENQUIRY {
        public HEADER HEADER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public VEH VEH { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class HEADER {
        public HEADERTRAN TRAN { get; set; }
        public HEADERFUNC FUNC { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX59,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        /// <summary>
        /// Serialized as the hyphenated text, not as the member name.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("VEH-REG-PLT-REG-ENQUIRY")]
        VEHREGPLTREGENQUIRY,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class VEH {
        /// <summary>
        /// Excluded from the XML output; it only decides which element name Item is written under.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName { get; set; }
        /// <summary>
        /// XmlSerializer takes the element name from ItemElementName rather than from Item's
        /// runtime type, because VIN and PLATE both map to string. For example, Item = "ABC123"
        /// with ItemElementName = PLATE serializes as a PLATE element. SYSVIN requires Item to be
        /// an int.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VIN", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("PLATE", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN", typeof(int))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ItemChoiceType {
        [System.Xml.Serialization.XmlEnumAttribute("VIN")]
        VIN,
        [System.Xml.Serialization.XmlEnumAttribute("PLATE")]
        PLATE,
        [System.Xml.Serialization.XmlEnumAttribute("SYSVIN")]
        SYSVIN,
    }

}
