/*
 * Single-value enums pin the request's identifier type, transaction and function codes, so
 * XmlSerializer emits exactly one literal for each.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALENQUIRY.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum DENIALIDENTIFIER1TYPE {
        /// <summary>
        /// XmlEnumAttribute matches the member name, so the written text is RIN. Renaming the
        /// member would not change the XML.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("RIN")]
        RIN,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX17,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        IRPDENIALENQUIRY,
    }

}
