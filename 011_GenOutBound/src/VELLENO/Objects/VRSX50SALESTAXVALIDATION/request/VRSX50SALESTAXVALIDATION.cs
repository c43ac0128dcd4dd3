using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50SALESTAXVALIDATION.request
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-SALES-TAX-VALIDATION", Namespace = "", IsNullable = false)]

    public class VRSX50SALESTAXVALIDATION
    {

        public HEADER HEADER { get; set; }

        [XmlElement("VEHICLE-TRANSFER")]
        public VEHICLETRANSFER VEHICLETRANSFER { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class HEADER
    {
        public HEADERTRAN TRAN { get; set; }

        public HEADERFUNC FUNC { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VEHICLE-TRANSFER", Namespace = "", IsNullable = false)]
    public class VEHICLETRANSFER
    {
        [XmlElement("PURCHASE-AMT")]
        public string PURCHASEAMT { get; set; }

        [XmlElement("SELLER-DEALER")]
        public string SELLERDEALER { get; set; }

        [XmlElement("SELLER-OVERRIDE")]
        public string SELLEROVERRIDE { get; set; }

        [XmlElement("BUYER-DEALER")]
        public string BUYERDEALER { get; set; }

        [XmlElement("BUYER-OVERRIDE")]
        public string BUYEROVERRIDE { get; set; }

        [XmlElement("SALES-TAX-REASON")]
        public string SALESTAXREASON { get; set; }

        [XmlElement("HST-JURISDICTION")]
        public string HSTJURISDICTION { get; set; }

        [XmlElement("HST-SALES-TYPE")]
        public string HSTSALESTYPE { get; set; }

        [XmlElement("HST-REGISTRATION-NUM")]
        public string HSTREGISTRATIONNUM { get; set; }
    }
}
