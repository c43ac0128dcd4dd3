namespace CredentialPrinting.PrintCredentialsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPDFRequest", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetPDFRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DocLocatorField;
        
        private string FileNameAndTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocLocator {
            get {
                return this.DocLocatorField;
            }
            set {
                if ((object.ReferenceEquals(this.DocLocatorField, value) != true)) {
                    this.DocLocatorField = value;
                    this.RaisePropertyChanged("DocLocator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileNameAndType {
            get {
                return this.FileNameAndTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameAndTypeField, value) != true)) {
                    this.FileNameAndTypeField = value;
                    this.RaisePropertyChanged("FileNameAndType");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
