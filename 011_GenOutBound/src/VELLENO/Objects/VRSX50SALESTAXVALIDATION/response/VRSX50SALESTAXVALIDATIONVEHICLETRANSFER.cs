using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50SALESTAXVALIDATION.response
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class VRSX50SALESTAXVALIDATIONVEHICLETRANSFER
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

        [XmlElement("HST-REGISTRATION-NUM", DataType = "integer")]
        public string HSTREGISTRATIONNUM { get; set; }

        [XmlElement("GL-CODE")]
        public string GLCODE { get; set; }

        [XmlElement("TAX-AMOUNT")]
        public string TAXAMOUNT { get; set; }

        [XmlElement("TAX-TYPE")]
        public string TAXTYPE { get; set; }

        [XmlElement("TAX-RATE")]
        public string TAXRATE { get; set; }

        [XmlElement("BUYER-DEALER-NAME")]
        public string BUYERDEALERNAME { get; set; }

        [XmlElement("SELLER-DEALER-NAME")]
        public string SELLERDEALERNAME { get; set; }
    }

}
