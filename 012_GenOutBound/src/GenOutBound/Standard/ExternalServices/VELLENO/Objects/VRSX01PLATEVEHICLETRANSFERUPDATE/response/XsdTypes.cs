namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEVEHICLETRANSFERUPDATE.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FLAG-ELEMENT")]
    public enum FLAGELEMENT {
        
        /// <remarks/>
        Y,
        
        /// <remarks/>
        N,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-REG-STATUS")]
    public partial class LCSREGSTATUS
    {
        private string sTATUSField;

        private string dATEField;

        /// <remarks/>
        public string STATUS
        {
            get
            {
                return this.sTATUSField;
            }
            set
            {
                this.sTATUSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string DATE
        {
            get
            {
                return this.dATEField;
            }
            set
            {
                this.dATEField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-PLATE-VEHICLE-TRANSFER-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX01PLATEVEHICLETRANSFERUPDATE {
        public LCSMSGS MSGS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public LCSVEH VEH { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public LCSREG REG { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-TRANSFER")]
        public LCSVEHTRANSFER VEHICLETRANSFER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT")]
        public LCSPLT PLT { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
        public string ADDR { get; set; }
        public string CITY { get; set; }
        public string COUNTYCODE { get; set; }
        public string JUR { get; set; }
        public string POSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public int RIN { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-VEH-TRANSFER")]
    public partial class LCSVEHTRANSFER {
        
        private string pURCHASEAMTField;
        
        private string sELLERDEALERField;
        
        private string sELLEROVERRIDEField;
        
        private string bUYERDEALERField;
        
        private string bUYEROVERRIDEField;
        
        private string sALESTAXREASONField;
        
        private string hSTJURISDICTIONField;
        
        private string hSTSALESTYPEField;
        
        private string hSTREGISTRATIONNUMField;
        
        private string pREVJURField;
        
        private string pREVJURPLATEField;
        
        private string nEWUSEDINDField;
        
        private string dEALERCLASSField;
        
        private FLAGELEMENT sALEPRIORTOHSTField;
        
        private bool sALEPRIORTOHSTFieldSpecified;
        
        private string gLCODEField;
        
        private string tAXAMOUNTField;
        
        private string tAXTYPEField;
        
        private string tAXRATEField;
        
        private string bUYERDEALERNAMEField;
        
        private string sELLERDEALERNAMEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PURCHASE-AMT")]
        public string PURCHASEAMT {
            get {
                return this.pURCHASEAMTField;
            }
            set {
                this.pURCHASEAMTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SELLER-DEALER")]
        public string SELLERDEALER {
            get {
                return this.sELLERDEALERField;
            }
            set {
                this.sELLERDEALERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SELLER-OVERRIDE")]
        public string SELLEROVERRIDE {
            get {
                return this.sELLEROVERRIDEField;
            }
            set {
                this.sELLEROVERRIDEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUYER-DEALER")]
        public string BUYERDEALER {
            get {
                return this.bUYERDEALERField;
            }
            set {
                this.bUYERDEALERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUYER-OVERRIDE")]
        public string BUYEROVERRIDE {
            get {
                return this.bUYEROVERRIDEField;
            }
            set {
                this.bUYEROVERRIDEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SALES-TAX-REASON")]
        public string SALESTAXREASON {
            get {
                return this.sALESTAXREASONField;
            }
            set {
                this.sALESTAXREASONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HST-JURISDICTION")]
        public string HSTJURISDICTION {
            get {
                return this.hSTJURISDICTIONField;
            }
            set {
                this.hSTJURISDICTIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HST-SALES-TYPE")]
        public string HSTSALESTYPE {
            get {
                return this.hSTSALESTYPEField;
            }
            set {
                this.hSTSALESTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HST-REGISTRATION-NUM")]
        public string HSTREGISTRATIONNUM {
            get {
                return this.hSTREGISTRATIONNUMField;
            }
            set {
                this.hSTREGISTRATIONNUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PREV-JUR")]
        public string PREVJUR {
            get {
                return this.pREVJURField;
            }
            set {
                this.pREVJURField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PREV-JUR-PLATE")]
        public string PREVJURPLATE {
            get {
                return this.pREVJURPLATEField;
            }
            set {
                this.pREVJURPLATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NEW-USED-IND")]
        public string NEWUSEDIND {
            get {
                return this.nEWUSEDINDField;
            }
            set {
                this.nEWUSEDINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DEALER-CLASS")]
        public string DEALERCLASS {
            get {
                return this.dEALERCLASSField;
            }
            set {
                this.dEALERCLASSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SALE-PRIOR-TO-HST")]
        public FLAGELEMENT SALEPRIORTOHST {
            get {
                return this.sALEPRIORTOHSTField;
            }
            set {
                this.sALEPRIORTOHSTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SALEPRIORTOHSTSpecified {
            get {
                return this.sALEPRIORTOHSTFieldSpecified;
            }
            set {
                this.sALEPRIORTOHSTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GL-CODE")]
        public string GLCODE {
            get {
                return this.gLCODEField;
            }
            set {
                this.gLCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TAX-AMOUNT")]
        public string TAXAMOUNT {
            get {
                return this.tAXAMOUNTField;
            }
            set {
                this.tAXAMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TAX-TYPE")]
        public string TAXTYPE {
            get {
                return this.tAXTYPEField;
            }
            set {
                this.tAXTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TAX-RATE")]
        public string TAXRATE {
            get {
                return this.tAXRATEField;
            }
            set {
                this.tAXRATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUYER-DEALER-NAME")]
        public string BUYERDEALERNAME {
            get {
                return this.bUYERDEALERNAMEField;
            }
            set {
                this.bUYERDEALERNAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SELLER-DEALER-NAME")]
        public string SELLERDEALERNAME {
            get {
                return this.sELLERDEALERNAMEField;
            }
            set {
                this.sELLERDEALERNAMEField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-MSGS")]
    public partial class LCSMSGS {
        
        private string sTATUSField;
        
        private string mSGNUMField;
        
        private string mSGTXTField;
        
        private string bACKOUTKEYField;
        
        private string rEPOSITIONKEYField;
        
        /// <remarks/>
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        public string MSGNUM {
            get {
                return this.mSGNUMField;
            }
            set {
                this.mSGNUMField = value;
            }
        }
        
        /// <remarks/>
        public string MSGTXT {
            get {
                return this.mSGTXTField;
            }
            set {
                this.mSGTXTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BACKOUT-KEY")]
        public string BACKOUTKEY {
            get {
                return this.bACKOUTKEYField;
            }
            set {
                this.bACKOUTKEYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REPOSITION-KEY")]
        public string REPOSITIONKEY {
            get {
                return this.rEPOSITIONKEYField;
            }
            set {
                this.rEPOSITIONKEYField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSVEH {
        [System.Xml.Serialization.XmlElementAttribute("AXLES-NUM")]
        public string AXLESNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("BODY-TYPE")]
        public string BODYTYPE { get; set; }
        public string BRAND { get; set; }
        public string COLOUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CYLINDERS-NUM")]
        public string CYLINDERSNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("EMPTY-WEIGHT-NUM")]
        public string EMPTYWEIGHTNUM { get; set; }
        public string MAKE { get; set; }
        public string MODEL { get; set; }
        public string PERMIT { get; set; }
        public string STATUS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN")]
        public int SYSVIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VIN")]
        public string VIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MODEL-CCYY")]
        public string MODELCCYY { get; set; }
        public string CLASS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MOTIVE-POWER")]
        public string MOTIVEPOWER { get; set; }
    }

}
