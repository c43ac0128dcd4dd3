namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50CVORENQUIRY.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-CVOR-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX50CVORENQUIRY {
        public HEADER HEADER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public REG REG { get; set; }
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class REG {
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FLAG-ELEMENT")]
    public enum FLAGELEMENT {
        
        /// <remarks/>
        Y,
        
        /// <remarks/>
        N,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX50,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        [System.Xml.Serialization.XmlEnumAttribute("REG-ENQUIRY")]
        REGENQUIRY,
    }

}
