namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX66NAMEENQUIRY.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX66NAMEENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX66NAMEENQUIRY {
        public HEADER HEADER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public REG REG { get; set; }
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class REG {
        
        private string vERSIONNUMField;
        
        private int rINField;
        
        private string nAMEField;

        private string dCLField;
        
        private string oPERNAMEField;
        
        private string aDDRField;
        
        private string cITYField;
        
        private string jURField;
        
        private string pOSTCODEField;
        
        private string mAILADDRField;
        
        private string mAILCITYField;
        
        private string mAILJURField;
        
        private string mAILPOSTCODEField;
        
        private FLAGELEMENT mAILRESIDENTADDRESSSAMEINDField;
        
        private bool mAILRESIDENTADDRESSSAMEINDFieldSpecified;
        
        private string sTAGGERMMDDField;
        
        private FLAGELEMENT oNTADDRINDField;
        
        private bool oNTADDRINDFieldSpecified;
        
        private FLAGELEMENT oNTMAILADDRINDField;
        
        private bool oNTMAILADDRINDFieldSpecified;
        
        private string pOSTCODESTATUSField;
        
        private string pOSTCODEMAILSTATUSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType="integer")]
        public string VERSIONNUM {
            get {
                return this.vERSIONNUMField;
            }
            set {
                this.vERSIONNUMField = value;
            }
        }
        
        /// <remarks/>
        public int RIN {
            get {
                return this.rINField;
            }
            set {
                this.rINField = value;
            }
        }
        
        /// <remarks/>
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }
        
        /// <remarks/>
        public string DCL {
            get {
                return this.dCLField;
            }
            set {
                this.dCLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME {
            get {
                return this.oPERNAMEField;
            }
            set {
                this.oPERNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string ADDR {
            get {
                return this.aDDRField;
            }
            set {
                this.aDDRField = value;
            }
        }
        
        /// <remarks/>
        public string CITY {
            get {
                return this.cITYField;
            }
            set {
                this.cITYField = value;
            }
        }
        
        /// <remarks/>
        public string JUR {
            get {
                return this.jURField;
            }
            set {
                this.jURField = value;
            }
        }
        
        /// <remarks/>
        public string POSTCODE {
            get {
                return this.pOSTCODEField;
            }
            set {
                this.pOSTCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR {
            get {
                return this.mAILADDRField;
            }
            set {
                this.mAILADDRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY {
            get {
                return this.mAILCITYField;
            }
            set {
                this.mAILCITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR {
            get {
                return this.mAILJURField;
            }
            set {
                this.mAILJURField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE {
            get {
                return this.mAILPOSTCODEField;
            }
            set {
                this.mAILPOSTCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-RESIDENT-ADDRESS-SAME-IND")]
        public FLAGELEMENT MAILRESIDENTADDRESSSAMEIND {
            get {
                return this.mAILRESIDENTADDRESSSAMEINDField;
            }
            set {
                this.mAILRESIDENTADDRESSSAMEINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAILRESIDENTADDRESSSAMEINDSpecified {
            get {
                return this.mAILRESIDENTADDRESSSAMEINDFieldSpecified;
            }
            set {
                this.mAILRESIDENTADDRESSSAMEINDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("STAGGER-MMDD")]
        public string STAGGERMMDD {
            get {
                return this.sTAGGERMMDDField;
            }
            set {
                this.sTAGGERMMDDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ONT-ADDR-IND")]
        public FLAGELEMENT ONTADDRIND {
            get {
                return this.oNTADDRINDField;
            }
            set {
                this.oNTADDRINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTADDRINDSpecified {
            get {
                return this.oNTADDRINDFieldSpecified;
            }
            set {
                this.oNTADDRINDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ONT-MAIL-ADDR-IND")]
        public FLAGELEMENT ONTMAILADDRIND {
            get {
                return this.oNTMAILADDRINDField;
            }
            set {
                this.oNTMAILADDRINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTMAILADDRINDSpecified {
            get {
                return this.oNTMAILADDRINDFieldSpecified;
            }
            set {
                this.oNTMAILADDRINDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-STATUS")]
        public string POSTCODESTATUS {
            get {
                return this.pOSTCODESTATUSField;
            }
            set {
                this.pOSTCODESTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-MAIL-STATUS")]
        public string POSTCODEMAILSTATUS {
            get {
                return this.pOSTCODEMAILSTATUSField;
            }
            set {
                this.pOSTCODEMAILSTATUSField = value;
            }
        }
    }

    public partial class REG {
        public string TYPE { get; set; }
        public string J1TYPE { get; set; }
        public string SEX { get; set; }
        public string BIRTHDATE { get; set; }
    }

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

}
