namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX17PLATEDENIALENQUIRY.request {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX17-PLATE-DENIAL-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX17PLATEDENIALENQUIRY {
        
        private HEADER hEADERField;
        
        private DENIAL dENIALField;
        
        /// <remarks/>
        public HEADER HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
        
        /// <remarks/>
        public DENIAL DENIAL {
            get {
                return this.dENIALField;
            }
            set {
                this.dENIALField = value;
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
    public partial class HEADER {
        
        private HEADERTRAN tRANField;
        
        private HEADERFUNC fUNCField;

        private string nUMBERRECORDSField;

        private string rEPOSITIONKEYField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("NUMBER-RECORDS", DataType="integer")]
        public string NUMBERRECORDS {
            get {
                return this.nUMBERRECORDSField;
            }
            set {
                this.nUMBERRECORDSField = value;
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

}
