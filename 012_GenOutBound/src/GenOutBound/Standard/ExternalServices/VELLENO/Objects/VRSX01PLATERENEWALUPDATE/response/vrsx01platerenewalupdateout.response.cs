namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATERENEWALUPDATE.response {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-PLATE-RENEWAL-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX01PLATERENEWALUPDATE {
        
        private LCSRESPONSEHEADER hEADERField;
        
        private LCSREG rEGField;
        
        private LCSPLT pLTField;
        
        private LCSVEH vEHField;
        
        private LCSRESPONSESERVICEPROVIDER sERVICEPROVIDERField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSRESPONSESERVICEPROVIDER SERVICEPROVIDER {
            get {
                return this.sERVICEPROVIDERField;
            }
            set {
                this.sERVICEPROVIDERField = value;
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
}
