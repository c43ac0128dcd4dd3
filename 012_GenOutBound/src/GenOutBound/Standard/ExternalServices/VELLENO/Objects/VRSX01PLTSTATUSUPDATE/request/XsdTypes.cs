/*
 * Fixed-value enums for the XML of a request: each has one member, so a field of these types
 * defaults to that value, and the XmlSerializer writes the member's name as the element text.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLTSTATUSUPDATE.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum IRPCHANNELELEMENT {
        IRPMCS,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSSPSERVICEPROVIDERID {
        IRP,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX01,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        /// <summary>
        /// XmlEnum writes the text PLT-STATUS-UPDATE, because a C# identifier can't contain
        /// hyphens. When reading, the serializer accepts this text for the member.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("PLT-STATUS-UPDATE")]
        PLTSTATUSUPDATE,
    }

}
