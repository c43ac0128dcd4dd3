namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50SALESTAXVALIDATION.response {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-SALES-TAX-VALIDATION", Namespace="", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class VRSX50SALESTAXVALIDATION {
        
        private LCSRESPONSEHEADER hEADERField;
        
        private VRSX50SALESTAXVALIDATIONVEHICLETRANSFER vEHICLETRANSFERField;
        
        private LCSMSGS mSGSField;
        
        public LCSRESPONSEHEADER HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-TRANSFER")]
        public VRSX50SALESTAXVALIDATIONVEHICLETRANSFER VEHICLETRANSFER {
            get {
                return this.vEHICLETRANSFERField;
            }
            set {
                this.vEHICLETRANSFERField = value;
            }
        }
        
        public LCSMSGS MSGS {
            get {
                return this.mSGSField;
            }
            set {
                this.mSGSField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-RESPONSE-HEADER")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class LCSRESPONSEHEADER {
        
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
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-MSGS")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public class LCSMSGS {
        
        private string sTATUSField;
        
        private string mSGNUMField;
        
        private string mSGTXTField;
        
        private string bACKOUTKEYField;
        
        private string rEPOSITIONKEYField;
        
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        public string MSGNUM {
            get {
                return this.mSGNUMField;
            }
            set {
                this.mSGNUMField = value;
            }
        }
        
        public string MSGTXT {
            get {
                return this.mSGTXTField;
            }
            set {
                this.mSGTXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BACKOUT-KEY")]
        public string BACKOUTKEY {
            get {
                return this.bACKOUTKEYField;
            }
            set {
                this.bACKOUTKEYField = value;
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
}
