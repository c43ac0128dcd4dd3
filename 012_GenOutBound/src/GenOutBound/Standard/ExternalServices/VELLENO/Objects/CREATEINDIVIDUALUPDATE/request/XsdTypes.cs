namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.CREATEINDIVIDUALUPDATE.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-CREATE-REG-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX01CREATEREGUPDATE {
        public VRSX01CREATEREGUPDATEHEADER HEADER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public VRSX01CREATEREGUPDATEREG REG { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSSP SERVICEPROVIDER { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01CREATEREGUPDATEHEADER", Namespace="", IsNullable=false)]
    public partial class VRSX01CREATEREGUPDATEHEADER {
        public VRSX01CREATEREGUPDATEHEADERTRAN TRAN { get; set; }
        public VRSX01CREATEREGUPDATEHEADERFUNC FUNC { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-CREATE-REG-UPDATE-REG", Namespace="", IsNullable=false)]
    public partial class VRSX01CREATEREGUPDATEREG {
        public string ADDR { get; set; }
        public string CITY { get; set; }
        public string COUNTRY { get; set; }
        public string JUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }
        public string POSTCODE { get; set; }
        public VRSX01CREATEREGUPDATEREGTYPE TYPE { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-SP")]
    public partial class LCSSP {
        
        private LCSSPSERVICEPROVIDERID sERVICEPROVIDERIDField;
        
        private string tIMESTAMPField;
        
        private string bUSINESSDATEField;
        
        private string sHOPCARTREFERENCEIDField;
        
        private string tRANSACTIONREFERENCEIDField;
        
        private IRPCHANNELELEMENT cHANNELIDField;
        
        private string aMOUNTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER-ID")]
        public LCSSPSERVICEPROVIDERID SERVICEPROVIDERID {
            get {
                return this.sERVICEPROVIDERIDField;
            }
            set {
                this.sERVICEPROVIDERIDField = value;
            }
        }
        
        /// <remarks/>
        public string TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType="integer")]
        public string BUSINESSDATE {
            get {
                return this.bUSINESSDATEField;
            }
            set {
                this.bUSINESSDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SHOP-CART-REFERENCE-ID")]
        public string SHOPCARTREFERENCEID {
            get {
                return this.sHOPCARTREFERENCEIDField;
            }
            set {
                this.sHOPCARTREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRANSACTION-REFERENCE-ID")]
        public string TRANSACTIONREFERENCEID {
            get {
                return this.tRANSACTIONREFERENCEIDField;
            }
            set {
                this.tRANSACTIONREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CHANNEL-ID")]
        public IRPCHANNELELEMENT CHANNELID {
            get {
                return this.cHANNELIDField;
            }
            set {
                this.cHANNELIDField = value;
            }
        }
        
        /// <remarks/>
        public string AMOUNT {
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
    }

    public partial class LCSSP {
        public string SHOP_CART_REFERENCE_ID { get; set; }
        public string TRANSACTION_REFERENCE_ID { get; set; }
    }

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
    public enum VRSX01CREATEREGUPDATEHEADERTRAN {
        VRSX01,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum VRSX01CREATEREGUPDATEHEADERFUNC {
        [System.Xml.Serialization.XmlEnumAttribute("CREATE-REG-UPDATE")]
        CREATEREGUPDATE,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum VRSX01CREATEREGUPDATEREGTYPE {
        I,
    }

}
