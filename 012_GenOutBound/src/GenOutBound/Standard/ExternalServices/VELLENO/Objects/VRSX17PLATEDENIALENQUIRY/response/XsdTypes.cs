namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALENQUIRY.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX17-PLATE-DENIAL-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX17PLATEDENIALENQUIRY {
        public LCSDENIAL[] DENIAL { get; set; }
        public LCSMSGS MSGS { get; set; }
        public LCSFIN FIN { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSDENIAL {
        public string ACCOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("IDENTIFIER-1-TYPE")]
        public string IDENTIFIER1TYPE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("IDENTIFIER-1-VALUE")]
        public string IDENTIFIER1VALUE { get; set; }
        public string IDENTIFIER2TYPE { get; set; }
        public string IDENTIFIER2VALUE { get; set; }
        public string AMOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ADMIN-AMT")]
        public string ADMINAMT { get; set; }
        public string PENALTYAMT { get; set; }
        public string AUTHORITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("EFFECTIVE-DATE")]
        public string EFFECTIVEDATE { get; set; }
        public string NSFNOTIFICATIONDATE { get; set; }
        public string REFERENCE { get; set; }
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
    public partial class LCSFIN {
        public string TOTALDUEAMT { get; set; }
    }

}
