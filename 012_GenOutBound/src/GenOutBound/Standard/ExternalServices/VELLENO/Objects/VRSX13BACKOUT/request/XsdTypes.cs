/*
 * Single-value enums pin the constant codes of an outbound backout request, so XmlSerializer can
 * only write each field's one allowed literal. With no XmlEnumAttribute here, the member name
 * itself is the text written.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSBACKOUTADJUSTFINANCIALSIND {
        /// <summary>
        /// As the only member it has value 0, so an unset field of this type still serializes as N.
        /// </summary>
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSSPSERVICEPROVIDERID {
        IRP,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum IRPCHANNELELEMENT {
        IRPMCS,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX13,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        BACKOUT,
    }

}
