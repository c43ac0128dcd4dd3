namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHENQUIRY.response {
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
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-PLATE-ATTACH-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX01PLATEATTACHENQUIRY {
        public LCSMSGS MSGS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public LCSVEH VEH { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT")]
        public LCSPLT PLT { get; set; }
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
        public string SSC { get; set; }
        public string SSCDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
        public string VICN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("AXLES-NUM")]
        public string AXLESNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("BODY-TYPE")]
        public string BODYTYPE { get; set; }
        public string BRAND { get; set; }
        public string BRANDDATE { get; set; }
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
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item { get; set; }
        public FLAGELEMENT VICNREQUIREDIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VICNREQUIREDINDSpecified { get; set; }
        public string PMI { get; set; }
        public string VICNSECURITYCODE { get; set; }
    }

}
