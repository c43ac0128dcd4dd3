namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-ORIGINAL-REGISTRATION-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX01ORIGINALREGISTRATIONENQUIRY {
        
        private LCSRESPONSEHEADER hEADERField;
        
        private LCSREG rEGField;
        
        private LCSPLT pLTField;
        
        private LCSVEH vEHField;
        
        private LCSVEHTRANSFER vEHICLETRANSFERField;
        
        private LCSMSGS mSGSField;
        
        /// <remarks/>
        public LCSRESPONSEHEADER HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
        
        /// <remarks/>
        public LCSREG REG {
            get {
                return this.rEGField;
            }
            set {
                this.rEGField = value;
            }
        }
        
        /// <remarks/>
        public LCSPLT PLT {
            get {
                return this.pLTField;
            }
            set {
                this.pLTField = value;
            }
        }
        
        /// <remarks/>
        public LCSVEH VEH {
            get {
                return this.vEHField;
            }
            set {
                this.vEHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-TRANSFER")]
        public LCSVEHTRANSFER VEHICLETRANSFER {
            get {
                return this.vEHICLETRANSFERField;
            }
            set {
                this.vEHICLETRANSFERField = value;
            }
        }
        
        /// <remarks/>
        public LCSMSGS MSGS {
            get {
                return this.mSGSField;
            }
            set {
                this.mSGSField = value;
            }
        }
    }
    
    /// <remarks/>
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
        
        /// <remarks/>
        public string TRAN {
            get {
                return this.tRANField;
            }
            set {
                this.tRANField = value;
            }
        }
        
        /// <remarks/>
        public string FUNC {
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
        
        /// <remarks/>
        public string OFF {
            get {
                return this.oFFField;
            }
            set {
                this.oFFField = value;
            }
        }
        
        /// <remarks/>
        public string OPR {
            get {
                return this.oPRField;
            }
            set {
                this.oPRField = value;
            }
        }
        
        /// <remarks/>
        public string TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EFF-DATE", DataType="integer")]
        public string EFFDATE {
            get {
                return this.eFFDATEField;
            }
            set {
                this.eFFDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUS-DATE", DataType="integer")]
        public string BUSDATE {
            get {
                return this.bUSDATEField;
            }
            set {
                this.bUSDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ROLLBACK-IND")]
        public FLAGELEMENT ROLLBACKIND {
            get {
                return this.rOLLBACKINDField;
            }
            set {
                this.rOLLBACKINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ROLLBACKINDSpecified {
            get {
                return this.rOLLBACKINDFieldSpecified;
            }
            set {
                this.rOLLBACKINDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("START-DATE", DataType="integer")]
        public string STARTDATE {
            get {
                return this.sTARTDATEField;
            }
            set {
                this.sTARTDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("END-DATE", DataType="integer")]
        public string ENDDATE {
            get {
                return this.eNDDATEField;
            }
            set {
                this.eNDDATEField = value;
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
        
        /// <remarks/>
        public string CHANNEL {
            get {
                return this.cHANNELField;
            }
            set {
                this.cHANNELField = value;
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
}
