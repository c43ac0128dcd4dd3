namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX80LOGCARDPAYMENTREQUEST.request {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum CREDITCARDCARDTYPE {
        
        /// <remarks/>
        CREDIT,
        
        /// <remarks/>
        DEBIT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum CREDITCARDTRANCODE {
        
        /// <remarks/>
        PURCHASE,
        
        /// <remarks/>
        RETURN,
        
        /// <remarks/>
        VOID,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CREDIT-CARD-LOGGING")]
        CREDITCARDLOGGING,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        
        /// <remarks/>
        VRSX80,
    }
}
