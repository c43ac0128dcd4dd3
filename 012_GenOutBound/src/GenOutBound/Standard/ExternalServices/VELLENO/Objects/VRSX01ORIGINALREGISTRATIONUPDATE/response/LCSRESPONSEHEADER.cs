namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-RESPONSE-HEADER")]
    public partial class LCSRESPONSEHEADER {
        
        private string tRANField;
        
        private string fUNCField;
        
        private string uSERIDField;
        
        private string oFFField;
        
        private string oPRField;
        
        private string tIMESTAMPField;
        
        private string eFFDATEField;
        
        private string bUSDATEField;
        
        private FLAGELEMENT rOLLBACKINDField;
        
        private bool rOLLBACKINDFieldSpecified;
        
        private string sTARTDATEField;
        
        private string eNDDATEField;
        
        private string nUMBERRECORDSField;
        
        private string rEPOSITIONKEYField;
        
        private string cHANNELField;
        
        public string TRAN {
            get {
                return this.tRANField;
            }
            set {
                this.tRANField = value;
            }
        }
        
        public string FUNC {
            get {
                return this.fUNCField;
            }
            set {
                this.fUNCField = value;
            }
        }
        
        public string USERID {
            get {
                return this.uSERIDField;
            }
            set {
                this.uSERIDField = value;
            }
        }
        
        public string OFF {
            get {
                return this.oFFField;
            }
            set {
                this.oFFField = value;
            }
        }
        
        public string OPR {
            get {
                return this.oPRField;
            }
            set {
                this.oPRField = value;
            }
        }
        
        public string TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EFF-DATE", DataType="integer")]
        public string EFFDATE {
            get {
                return this.eFFDATEField;
            }
            set {
                this.eFFDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BUS-DATE", DataType="integer")]
        public string BUSDATE {
            get {
                return this.bUSDATEField;
            }
            set {
                this.bUSDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ROLLBACK-IND")]
        public FLAGELEMENT ROLLBACKIND {
            get {
                return this.rOLLBACKINDField;
            }
            set {
                this.rOLLBACKINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ROLLBACKINDSpecified {
            get {
                return this.rOLLBACKINDFieldSpecified;
            }
            set {
                this.rOLLBACKINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("START-DATE", DataType="integer")]
        public string STARTDATE {
            get {
                return this.sTARTDATEField;
            }
            set {
                this.sTARTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("END-DATE", DataType="integer")]
        public string ENDDATE {
            get {
                return this.eNDDATEField;
            }
            set {
                this.eNDDATEField = value;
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
        
        public string CHANNEL {
            get {
                return this.cHANNELField;
            }
            set {
                this.cHANNELField = value;
            }
        }
    }
}
