namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50PLTORVEHENQUIRYBYSEARCHDATE.response {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-VCO")]
    public class LCSVCO {
        
        private LCSVCOTYPE tYPEField;
        
        private string vALUEField;
        
        private string rANGEField;
        
        private string vINField;
        
        private string sTATIONCERTField;
        
        private FLAGELEMENT sTATUSField;
        
        private bool sTATUSFieldSpecified;
        
        private string sTATUSDATEField;
        
        private string tRANDATEField;
        
        /// <remarks/>
        public LCSVCOTYPE TYPE {
            get {
                return this.tYPEField;
            }
            set {
                this.tYPEField = value;
            }
        }
        
        /// <remarks/>
        public string VALUE {
            get {
                return this.vALUEField;
            }
            set {
                this.vALUEField = value;
            }
        }
        
        /// <remarks/>
        public string RANGE {
            get {
                return this.rANGEField;
            }
            set {
                this.rANGEField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("STATION-CERT")]
        public string STATIONCERT {
            get {
                return this.sTATIONCERTField;
            }
            set {
                this.sTATIONCERTField = value;
            }
        }
        
        /// <remarks/>
        public FLAGELEMENT STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STATUSSpecified {
            get {
                return this.sTATUSFieldSpecified;
            }
            set {
                this.sTATUSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("STATUS-DATE", DataType="integer")]
        public string STATUSDATE {
            get {
                return this.sTATUSDATEField;
            }
            set {
                this.sTATUSDATEField = value;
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
    }
}
