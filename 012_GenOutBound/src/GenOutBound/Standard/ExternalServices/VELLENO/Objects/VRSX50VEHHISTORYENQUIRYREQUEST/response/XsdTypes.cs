namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSNAMEVALUE {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
        public string NAME { get; set; }
        public string ADDR { get; set; }
        public string CITY { get; set; }
        public string JUR { get; set; }
        public string POSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public int RIN { get; set; }
        public string TYPE { get; set; }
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-VEH-HISTORY-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX50VEHHISTORYENQUIRY {
        public LCSMSGS MSGS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public LCSVEH VEH { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public LCSREG REG { get; set; }
        public LCSHISTORY[] HISTORY { get; set; }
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

}
