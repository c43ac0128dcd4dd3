namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-ORIGINAL-REGISTRATION-UPDATE", Namespace="", IsNullable=false)]
    public partial class VRSX01ORIGINALREGISTRATIONUPDATE {
        
        private LCSRESPONSEHEADER hEADERField;
        
        private LCSREG rEGField;
        
        private LCSVEH vEHField;
        
        private LCSVEHTRANSFER vEHICLETRANSFERField;
        
        private LCSRESPONSESERVICEPROVIDER sERVICEPROVIDERField;
        
        private LCSMSGS mSGSField;
        
        public LCSRESPONSEHEADER HEADER {
            get {
                return this.hEADERField;
            }
            set {
                this.hEADERField = value;
            }
        }
        
        public LCSREG REG {
            get {
                return this.rEGField;
            }
            set {
                this.rEGField = value;
            }
        }
        
        public LCSVEH VEH {
            get {
                return this.vEHField;
            }
            set {
                this.vEHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-TRANSFER")]
        public LCSVEHTRANSFER VEHICLETRANSFER {
            get {
                return this.vEHICLETRANSFERField;
            }
            set {
                this.vEHICLETRANSFERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSRESPONSESERVICEPROVIDER SERVICEPROVIDER {
            get {
                return this.sERVICEPROVIDERField;
            }
            set {
                this.sERVICEPROVIDERField = value;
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
}
