namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01CREATECOMPANYUPDATE.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-CREATE-REG-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX01CREATEREGUPDATE {
        public LCSMSGS MSGS { get; set; }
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
