namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALUPDATE.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX17-PLATE-DENIAL-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX17PLATEDENIALUPDATE {
        public HEADER HEADER { get; set; }
        public FIN FIN { get; set; }
        public DENIAL DENIAL { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSSP SERVICEPROVIDER { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class HEADER {
        
        private HEADERTRAN tRANField;
        
        private HEADERFUNC fUNCField;
        
        private string uSERIDField;
        
        /// <remarks/>
        public HEADERTRAN TRAN {
            get {
                return this.tRANField;
            }
            set {
                this.tRANField = value;
            }
        }
        
        /// <remarks/>
        public HEADERFUNC FUNC {
            get {
                return this.fUNCField;
            }
            set {
                this.fUNCField = value;
            }
        }
        
        /// <remarks/>
        public string USERID {
            get {
                return this.uSERIDField;
            }
            set {
                this.uSERIDField = value;
            }
        }
    }

    public partial class HEADER {
        public IRPCHANNELELEMENT CHANNEL { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX17,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        IRPDENIALUPDATE,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum IRPCHANNELELEMENT {
        IRPMCS,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class FIN {
        public string TOTALPAIDAMT { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class DENIAL
    {

        private DENIALIDENTIFIER1TYPE iDENTIFIER1TYPEField;

        private int iDENTIFIER1VALUEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IDENTIFIER-1-TYPE")]
        public DENIALIDENTIFIER1TYPE IDENTIFIER1TYPE {
            get {
                return this.iDENTIFIER1TYPEField;
            }
            set {
                this.iDENTIFIER1TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IDENTIFIER-1-VALUE")]
        public int IDENTIFIER1VALUE {
            get {
                return this.iDENTIFIER1VALUEField;
            }
            set {
                this.iDENTIFIER1VALUEField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum DENIALIDENTIFIER1TYPE {
        [System.Xml.Serialization.XmlEnumAttribute("RIN")]
        RIN,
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSSPSERVICEPROVIDERID {
        IRP,
    }

}
