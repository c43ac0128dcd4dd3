namespace PCLookupProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://models.web_services")]
    public partial class PcFindAddressResponse : PcGenericResponse {
        
        private MailAddressChoice[] mailAddressChoiceField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public MailAddressChoice[] mailAddressChoice {
            get {
                return this.mailAddressChoiceField;
            }
            set {
                this.mailAddressChoiceField = value;
                this.RaisePropertyChanged("mailAddressChoice");
            }
        }
    }
}
