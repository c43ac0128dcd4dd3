namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.request {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-VEH-HISTORY-ENQUIRY", Namespace="", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class VRSX50VEHHISTORYENQUIRY {
        
        private VRSX50VEHHISTORYENQUIRYHEADER hEADERField;
        
        private VRSX50VEHHISTORYENQUIRYVEH vEHField;
        
        private VRSX50VEHHISTORYENQUIRYENQUIRY eNQUIRYField;
        
        public VRSX50VEHHISTORYENQUIRYHEADER HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
        
        public VRSX50VEHHISTORYENQUIRYVEH VEH {
            get {
                return this.vEHField;
            }
            set {
                this.vEHField = value;
            }
        }
        
        public VRSX50VEHHISTORYENQUIRYENQUIRY ENQUIRY {
            get {
                return this.eNQUIRYField;
            }
            set {
                this.eNQUIRYField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class VRSX50VEHHISTORYENQUIRYHEADER {
        
        private VRSX50VEHHISTORYENQUIRYHEADERTRAN tRANField;
        
        private VRSX50VEHHISTORYENQUIRYHEADERFUNC fUNCField;
        
        private string nUMBERRECORDSField;
        
        private string rEPOSITIONKEYField;
        
        public VRSX50VEHHISTORYENQUIRYHEADERTRAN TRAN {
            get {
                return this.tRANField;
            }
            set {
                this.tRANField = value;
            }
        }
        
        public VRSX50VEHHISTORYENQUIRYHEADERFUNC FUNC {
            get {
                return this.fUNCField;
            }
            set {
                this.fUNCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NUMBER-RECORDS", DataType="integer")]
        public string NUMBERRECORDS {
            get {
                return this.nUMBERRECORDSField;
            }
            set {
                this.nUMBERRECORDSField = value;
            }
        }
        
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
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class VRSX50VEHHISTORYENQUIRYVEH {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("PLATE", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("VIN", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class VRSX50VEHHISTORYENQUIRYENQUIRY {
        
        private FLAGELEMENT vEHICLEINDField;
        
        private FLAGELEMENT rEGISTRANTINDField;
        
        private FLAGELEMENT pLATEINDField;
        
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-IND")]
        public FLAGELEMENT VEHICLEIND {
            get {
                return this.vEHICLEINDField;
            }
            set {
                this.vEHICLEINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REGISTRANT-IND")]
        public FLAGELEMENT REGISTRANTIND {
            get {
                return this.rEGISTRANTINDField;
            }
            set {
                this.rEGISTRANTINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PLATE-IND")]
        public FLAGELEMENT PLATEIND {
            get {
                return this.pLATEINDField;
            }
            set {
                this.pLATEINDField = value;
            }
        }
    }
}
