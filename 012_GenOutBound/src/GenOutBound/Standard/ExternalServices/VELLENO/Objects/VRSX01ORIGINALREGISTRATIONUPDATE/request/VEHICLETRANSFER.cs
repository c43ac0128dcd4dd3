namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.request {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VEHICLE-TRANSFER", Namespace="", IsNullable=false)]
    public partial class VEHICLETRANSFER {
        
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
    }
}
