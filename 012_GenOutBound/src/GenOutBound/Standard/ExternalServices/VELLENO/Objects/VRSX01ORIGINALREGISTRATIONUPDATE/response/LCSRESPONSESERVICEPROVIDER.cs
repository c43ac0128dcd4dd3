namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-RESPONSE-SERVICE-PROVIDER")]
    public partial class LCSRESPONSESERVICEPROVIDER {
        
        private string sERVICEPROVIDERIDField;
        
        private string tIMESTAMPField;
        
        private string bUSINESSDATEField;
        
        private string sHOPCARTREFERENCEIDField;
        
        private string tRANSACTIONREFERENCEIDField;
        
        private string cHANNELIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER-ID")]
        public string SERVICEPROVIDERID {
            get {
                return this.sERVICEPROVIDERIDField;
            }
            set {
                this.sERVICEPROVIDERIDField = value;
            }
        }
        
        public string TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType="integer")]
        public string BUSINESSDATE {
            get {
                return this.bUSINESSDATEField;
            }
            set {
                this.bUSINESSDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SHOP-CART-REFERENCE-ID")]
        public string SHOPCARTREFERENCEID {
            get {
                return this.sHOPCARTREFERENCEIDField;
            }
            set {
                this.sHOPCARTREFERENCEIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRANSACTION-REFERENCE-ID")]
        public string TRANSACTIONREFERENCEID {
            get {
                return this.tRANSACTIONREFERENCEIDField;
            }
            set {
                this.tRANSACTIONREFERENCEIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CHANNEL-ID")]
        public string CHANNELID {
            get {
                return this.cHANNELIDField;
            }
            set {
                this.cHANNELIDField = value;
            }
        }
    }
}
