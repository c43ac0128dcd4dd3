namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50SALESTAXVALIDATION.request {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TAX-VALIDATION")]
        TAXVALIDATION,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        
        /// <remarks/>
        VRSX59,
    }
}
