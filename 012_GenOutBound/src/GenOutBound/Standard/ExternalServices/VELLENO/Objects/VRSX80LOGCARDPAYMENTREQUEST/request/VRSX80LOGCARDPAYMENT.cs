namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX80LOGCARDPAYMENTREQUEST.request {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("MSGNUM-MSGTXT", Namespace="", IsNullable=false)]
    public partial class MSGNUMMSGTXT {
        
        private string mSGNUMField;
        
        private string mSGTXTField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-MSGS")]
    public partial class LCSMSGS {
        
        private string sTATUSField;
        
        private MSGNUMMSGTXT[] mSGNUMMSGTXTField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("MSGNUM-MSGTXT")]
        public MSGNUMMSGTXT[] MSGNUMMSGTXT {
            get {
                return this.mSGNUMMSGTXTField;
            }
            set {
                this.mSGNUMMSGTXTField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX80-LOG-CARD-PAYMENT", Namespace="", IsNullable=false)]
    public partial class VRSX80LOGCARDPAYMENT {
        
        private HEADER hEADERField;
        
        private CREDITCARD cREDITCARDField;
        
        private LCSMSGS mSGSField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("CREDIT-CARD")]
        public CREDITCARD CREDITCARD {
            get {
                return this.cREDITCARDField;
            }
            set {
                this.cREDITCARDField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("CREDIT-CARD", Namespace="", IsNullable=false)]
    public partial class CREDITCARD {
        
        private string cARDNUMBERField;
        
        private CREDITCARDCARDTYPE cARDTYPEField;
        
        private CREDITCARDTRANCODE tRANCODEField;
        
        private string aPPROVALCODEField;
        
        private string pROGRAMCODEField;
        
        private string oRDERNUMBERField;
        
        private string rEFERENCENUMBERField;
        
        private string iVITERMINALIDField;
        
        private string tRANDATEField;
        
        private string tRANTIMEField;
        
        private string aMOUNTField;
        
        private string tRNCARDTYPEField;
        
        private string tRACENUMBERField;
        
        private string cURRENCYField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CARD-NUMBER")]
        public string CARDNUMBER {
            get {
                return this.cARDNUMBERField;
            }
            set {
                this.cARDNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CARD-TYPE")]
        public CREDITCARDCARDTYPE CARDTYPE {
            get {
                return this.cARDTYPEField;
            }
            set {
                this.cARDTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRAN-CODE")]
        public CREDITCARDTRANCODE TRANCODE {
            get {
                return this.tRANCODEField;
            }
            set {
                this.tRANCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("APPROVAL-CODE")]
        public string APPROVALCODE {
            get {
                return this.aPPROVALCODEField;
            }
            set {
                this.aPPROVALCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PROGRAM-CODE")]
        public string PROGRAMCODE {
            get {
                return this.pROGRAMCODEField;
            }
            set {
                this.pROGRAMCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ORDER-NUMBER")]
        public string ORDERNUMBER {
            get {
                return this.oRDERNUMBERField;
            }
            set {
                this.oRDERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REFERENCE-NUMBER")]
        public string REFERENCENUMBER {
            get {
                return this.rEFERENCENUMBERField;
            }
            set {
                this.rEFERENCENUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IVI-TERMINAL-ID")]
        public string IVITERMINALID {
            get {
                return this.iVITERMINALIDField;
            }
            set {
                this.iVITERMINALIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRAN-DATE", DataType="integer")]
        public string TRANDATE {
            get {
                return this.tRANDATEField;
            }
            set {
                this.tRANDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRAN-TIME")]
        public string TRANTIME {
            get {
                return this.tRANTIMEField;
            }
            set {
                this.tRANTIMEField = value;
            }
        }
        
        /// <remarks/>
        public string AMOUNT {
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRN-CARD-TYPE")]
        public string TRNCARDTYPE {
            get {
                return this.tRNCARDTYPEField;
            }
            set {
                this.tRNCARDTYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRACE-NUMBER")]
        public string TRACENUMBER {
            get {
                return this.tRACENUMBERField;
            }
            set {
                this.tRACENUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CURRENCY")]
        public string CURRENCY {
            get {
                return this.cURRENCYField;
            }
            set {
                this.cURRENCYField = value;
            }
        }
    }
}
