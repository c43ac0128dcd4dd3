namespace GenOutBound.CU08CCIQProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CU08CCIQ_reply_msg", Namespace="http://www.vehicle-records.example/PhxWS")]
    [System.SerializableAttribute()]
    public class CU08CCIQ_reply_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short dci_error_codeField;
        
        private short dci_row_countField;
        
        private short dci_more_rowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CU08CCIQ_reply_header headerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CU08CCIQ_reply_data[] dataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short dci_error_code {
            get {
                return this.dci_error_codeField;
            }
            set {
                if ((this.dci_error_codeField.Equals(value) != true)) {
                    this.dci_error_codeField = value;
                    this.RaisePropertyChanged("dci_error_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short dci_row_count {
            get {
                return this.dci_row_countField;
            }
            set {
                if ((this.dci_row_countField.Equals(value) != true)) {
                    this.dci_row_countField = value;
                    this.RaisePropertyChanged("dci_row_count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public short dci_more_rows {
            get {
                return this.dci_more_rowsField;
            }
            set {
                if ((this.dci_more_rowsField.Equals(value) != true)) {
                    this.dci_more_rowsField = value;
                    this.RaisePropertyChanged("dci_more_rows");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public CU08CCIQ_reply_header header {
            get {
                return this.headerField;
            }
            set {
                if ((object.ReferenceEquals(this.headerField, value) != true)) {
                    this.headerField = value;
                    this.RaisePropertyChanged("header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public CU08CCIQ_reply_data[] data {
            get {
                return this.dataField;
            }
            set {
                if ((object.ReferenceEquals(this.dataField, value) != true)) {
                    this.dataField = value;
                    this.RaisePropertyChanged("data");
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
