namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONUPDATE.response
{
    using System.Xml.Serialization;
    
    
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
        
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        public string MSGNUM {
            get {
                return this.mSGNUMField;
            }
            set {
                this.mSGNUMField = value;
            }
        }
        
        public string MSGTXT {
            get {
                return this.mSGTXTField;
            }
            set {
                this.mSGTXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BACKOUT-KEY")]
        public string BACKOUTKEY {
            get {
                return this.bACKOUTKEYField;
            }
            set {
                this.bACKOUTKEYField = value;
            }
        }
        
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
}
