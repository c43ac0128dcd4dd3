/*
 * Defines the XmlSerializer shape of an enquiry request: a root element
 * VRSX50-PLT-OR-VEH-ENQUIRY-BY-SEARCH-DATE holding a HEADER of two fixed codes, then a PLT element
 * carrying the PLATE text.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50PLTORVEHENQUIRYBYSEARCHDATE.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-PLT-OR-VEH-ENQUIRY-BY-SEARCH-DATE", Namespace="", IsNullable=false)]
    public partial class VRSX50PLTORVEHENQUIRYBYSEARCHDATE {
        public VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADER HEADER { get; set; }
        /// <summary>
        /// Item is written as a PLT element only when it holds a
        /// VRSX50PLTORVEHENQUIRYBYSEARCHDATEPLT; a null Item leaves the element out, and any other
        /// type makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PLT", typeof(VRSX50PLTORVEHENQUIRYBYSEARCHDATEPLT))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADER", Namespace="", IsNullable=false)]
    public partial class VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADER {
        /// <summary>
        /// As a member, HEADER is written under the property name, so the class's own XmlRoot name
        /// applies only when it is serialized on its own.
        /// </summary>
        public VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERTRAN TRAN { get; set; }
        public VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERFUNC FUNC { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERTRAN {
        /// <summary>
        /// As the only member and value 0, VRSX59 is written even when TRAN is never set; FUNC
        /// behaves the same way.
        /// </summary>
        VRSX59,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum VRSX50PLTORVEHENQUIRYBYSEARCHDATEHEADERFUNC {
        [System.Xml.Serialization.XmlEnumAttribute("PLT-OR-VEH-ENQUIRY-BY-SEARCH-DATE")]
        PLTORVEHENQUIRYBYSEARCHDATE,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-PLT-OR-VEH-ENQUIRY-BY-SEARCH-DATE-PLT", Namespace="", IsNullable=false)]
    public partial class VRSX50PLTORVEHENQUIRYBYSEARCHDATEPLT {
        [System.Xml.Serialization.XmlElementAttribute("PLATE")]
        public string PLATE { get; set; }
    }

}
