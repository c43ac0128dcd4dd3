namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50SALESTAXVALIDATION.response
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class VRSX50SALESTAXVALIDATIONVEHICLETRANSFER {
        
        private string pURCHASEAMTField;
        
        private string sELLERDEALERField;
        
        private string sELLEROVERRIDEField;
        
        private string bUYERDEALERField;
        
        private string bUYEROVERRIDEField;
        
        private string sALESTAXREASONField;
        
        private string hSTJURISDICTIONField;
        
        private string hSTSALESTYPEField;
        
        private string hSTREGISTRATIONNUMField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("HST-REGISTRATION-NUM", DataType="integer")]
        public string HSTREGISTRATIONNUM {
            get {
                return this.hSTREGISTRATIONNUMField;
            }
            set {
                this.hSTREGISTRATIONNUMField = value;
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
