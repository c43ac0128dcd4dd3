namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response
{
    using System.Xml.Serialization;
    
    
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
        
        [System.Xml.Serialization.XmlElementAttribute("PURCHASE-AMT")]
        public string PURCHASEAMT {
            get {
                return this.pURCHASEAMTField;
            }
            set {
                this.pURCHASEAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SELLER-DEALER")]
        public string SELLERDEALER {
            get {
                return this.sELLERDEALERField;
            }
            set {
                this.sELLERDEALERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SELLER-OVERRIDE")]
        public string SELLEROVERRIDE {
            get {
                return this.sELLEROVERRIDEField;
            }
            set {
                this.sELLEROVERRIDEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BUYER-DEALER")]
        public string BUYERDEALER {
            get {
                return this.bUYERDEALERField;
            }
            set {
                this.bUYERDEALERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BUYER-OVERRIDE")]
        public string BUYEROVERRIDE {
            get {
                return this.bUYEROVERRIDEField;
            }
            set {
                this.bUYEROVERRIDEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SALES-TAX-REASON")]
        public string SALESTAXREASON {
            get {
                return this.sALESTAXREASONField;
            }
            set {
                this.sALESTAXREASONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HST-JURISDICTION")]
        public string HSTJURISDICTION {
            get {
                return this.hSTJURISDICTIONField;
            }
            set {
                this.hSTJURISDICTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HST-SALES-TYPE")]
        public string HSTSALESTYPE {
            get {
                return this.hSTSALESTYPEField;
            }
            set {
                this.hSTSALESTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HST-REGISTRATION-NUM")]
        public string HSTREGISTRATIONNUM {
            get {
                return this.hSTREGISTRATIONNUMField;
            }
            set {
                this.hSTREGISTRATIONNUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PREV-JUR")]
        public string PREVJUR {
            get {
                return this.pREVJURField;
            }
            set {
                this.pREVJURField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PREV-JUR-PLATE")]
        public string PREVJURPLATE {
            get {
                return this.pREVJURPLATEField;
            }
            set {
                this.pREVJURPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NEW-USED-IND")]
        public string NEWUSEDIND {
            get {
                return this.nEWUSEDINDField;
            }
            set {
                this.nEWUSEDINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DEALER-CLASS")]
        public string DEALERCLASS {
            get {
                return this.dEALERCLASSField;
            }
            set {
                this.dEALERCLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SALE-PRIOR-TO-HST")]
        public FLAGELEMENT SALEPRIORTOHST {
            get {
                return this.sALEPRIORTOHSTField;
            }
            set {
                this.sALEPRIORTOHSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SALEPRIORTOHSTSpecified {
            get {
                return this.sALEPRIORTOHSTFieldSpecified;
            }
            set {
                this.sALEPRIORTOHSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GL-CODE")]
        public string GLCODE {
            get {
                return this.gLCODEField;
            }
            set {
                this.gLCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TAX-AMOUNT")]
        public string TAXAMOUNT {
            get {
                return this.tAXAMOUNTField;
            }
            set {
                this.tAXAMOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TAX-TYPE")]
        public string TAXTYPE {
            get {
                return this.tAXTYPEField;
            }
            set {
                this.tAXTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TAX-RATE")]
        public string TAXRATE {
            get {
                return this.tAXRATEField;
            }
            set {
                this.tAXRATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BUYER-DEALER-NAME")]
        public string BUYERDEALERNAME {
            get {
                return this.bUYERDEALERNAMEField;
            }
            set {
                this.bUYERDEALERNAMEField = value;
            }
        }
        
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
