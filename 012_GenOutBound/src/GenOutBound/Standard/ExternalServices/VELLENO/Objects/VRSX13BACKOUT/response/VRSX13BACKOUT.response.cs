namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX13BACKOUT.response {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX13-BACKOUT", Namespace="", IsNullable=false)]
    public partial class VRSX13BACKOUT {
        
        private LCSRESPONSEHEADER hEADERField;
        
        private LCSSP sERVICEPROVIDERField;
        
        private LCSBACKOUT bACKOUTField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSSP SERVICEPROVIDER {
            get {
                return this.sERVICEPROVIDERField;
            }
            set {
                this.sERVICEPROVIDERField = value;
            }
        }
        
        /// <remarks/>
        public LCSBACKOUT BACKOUT {
            get {
                return this.bACKOUTField;
            }
            set {
                this.bACKOUTField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-BACKOUT")]
    public partial class LCSBACKOUT {
        
        private LCSBACKOUTADJUSTFINANCIALSIND aDJUSTFINANCIALSINDField;
        
        private bool aDJUSTFINANCIALSINDFieldSpecified;
        
        private string rEASONField;
        
        private string pLATEDISPOSITIONField;
        
        private string vALTAGDISPOSITIONField;
        
        private string pERMITDISPOSITIONField;
        
        private string bUSINESSDATEField;
        
        private string eFFECTIVEDATEField;
        
        private string tRANSACTIONTIMEField;
        
        private string vEHICLETRANCODEField;
        
        private string dRIVERTRANCODEField;
        
        private string pLATEField;
        
        private string vINField;
        
        private int rINField;
        
        private bool rINFieldSpecified;
        
        private string dlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ADJUST-FINANCIALS-IND")]
        public LCSBACKOUTADJUSTFINANCIALSIND ADJUSTFINANCIALSIND {
            get {
                return this.aDJUSTFINANCIALSINDField;
            }
            set {
                this.aDJUSTFINANCIALSINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ADJUSTFINANCIALSINDSpecified {
            get {
                return this.aDJUSTFINANCIALSINDFieldSpecified;
            }
            set {
                this.aDJUSTFINANCIALSINDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string REASON {
            get {
                return this.rEASONField;
            }
            set {
                this.rEASONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PLATE-DISPOSITION")]
        public string PLATEDISPOSITION {
            get {
                return this.pLATEDISPOSITIONField;
            }
            set {
                this.pLATEDISPOSITIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VALTAG-DISPOSITION")]
        public string VALTAGDISPOSITION {
            get {
                return this.vALTAGDISPOSITIONField;
            }
            set {
                this.vALTAGDISPOSITIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PERMIT-DISPOSITION")]
        public string PERMITDISPOSITION {
            get {
                return this.pERMITDISPOSITIONField;
            }
            set {
                this.pERMITDISPOSITIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType="integer")]
        public string BUSINESSDATE {
            get {
                return this.bUSINESSDATEField;
            }
            set {
                this.bUSINESSDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EFFECTIVE-DATE", DataType="integer")]
        public string EFFECTIVEDATE {
            get {
                return this.eFFECTIVEDATEField;
            }
            set {
                this.eFFECTIVEDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRANSACTION-TIME")]
        public string TRANSACTIONTIME {
            get {
                return this.tRANSACTIONTIMEField;
            }
            set {
                this.tRANSACTIONTIMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-TRAN-CODE")]
        public string VEHICLETRANCODE {
            get {
                return this.vEHICLETRANCODEField;
            }
            set {
                this.vEHICLETRANCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DRIVER-TRAN-CODE")]
        public string DRIVERTRANCODE {
            get {
                return this.dRIVERTRANCODEField;
            }
            set {
                this.dRIVERTRANCODEField = value;
            }
        }
        
        /// <remarks/>
        public string PLATE {
            get {
                return this.pLATEField;
            }
            set {
                this.pLATEField = value;
            }
        }
        
        /// <remarks/>
        public string VIN {
            get {
                return this.vINField;
            }
            set {
                this.vINField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RINSpecified {
            get {
                return this.rINFieldSpecified;
            }
            set {
                this.rINFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string DL {
            get {
                return this.dlField;
            }
            set {
                this.dlField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-SP")]
    public partial class LCSSP {
        
        private LCSSPSERVICEPROVIDERID sERVICEPROVIDERIDField;
        
        private string tIMESTAMPField;
        
        private string bUSINESSDATEField;
        
        private string sHOPCARTREFERENCEIDField;
        
        private string tRANSACTIONREFERENCEIDField;
        
        private IRPCHANNELELEMENT cHANNELIDField;
        
        private string aMOUNTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER-ID")]
        public LCSSPSERVICEPROVIDERID SERVICEPROVIDERID {
            get {
                return this.sERVICEPROVIDERIDField;
            }
            set {
                this.sERVICEPROVIDERIDField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType="integer")]
        public string BUSINESSDATE {
            get {
                return this.bUSINESSDATEField;
            }
            set {
                this.bUSINESSDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SHOP-CART-REFERENCE-ID")]
        public string SHOPCARTREFERENCEID {
            get {
                return this.sHOPCARTREFERENCEIDField;
            }
            set {
                this.sHOPCARTREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRANSACTION-REFERENCE-ID")]
        public string TRANSACTIONREFERENCEID {
            get {
                return this.tRANSACTIONREFERENCEIDField;
            }
            set {
                this.tRANSACTIONREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CHANNEL-ID")]
        public IRPCHANNELELEMENT CHANNELID {
            get {
                return this.cHANNELIDField;
            }
            set {
                this.cHANNELIDField = value;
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
    }

}
