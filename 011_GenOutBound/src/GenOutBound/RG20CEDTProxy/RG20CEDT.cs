namespace GenOutBound.RG20CEDTProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RG20CEDT_request_data", Namespace="http://www.oblarex.com/PhxWS")]
    public class RG20CEDT_request_data : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_CATEGORYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_GOVERNMENT_FEE_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_DOBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SSNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HANDICAP_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_ORDER_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_LESSEE_RELATION_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RELATION_DATEField;
        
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
        public int CU_CUSTOMER_NO {
            get {
                return this.CU_CUSTOMER_NOField;
            }
            set {
                if ((this.CU_CUSTOMER_NOField.Equals(value) != true)) {
                    this.CU_CUSTOMER_NOField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CU_CUSTOMER_CATEGORY {
            get {
                return this.CU_CUSTOMER_CATEGORYField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_CUSTOMER_CATEGORYField, value) != true)) {
                    this.CU_CUSTOMER_CATEGORYField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_CATEGORY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CU_BUSINESS_TYPE {
            get {
                return this.CU_BUSINESS_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_BUSINESS_TYPEField, value) != true)) {
                    this.CU_BUSINESS_TYPEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string CU_GOVERNMENT_FEE_IND {
            get {
                return this.CU_GOVERNMENT_FEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_GOVERNMENT_FEE_INDField, value) != true)) {
                    this.CU_GOVERNMENT_FEE_INDField = value;
                    this.RaisePropertyChanged("CU_GOVERNMENT_FEE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string CU_DOB {
            get {
                return this.CU_DOBField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_DOBField, value) != true)) {
                    this.CU_DOBField = value;
                    this.RaisePropertyChanged("CU_DOB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CU_SSN {
            get {
                return this.CU_SSNField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_SSNField, value) != true)) {
                    this.CU_SSNField = value;
                    this.RaisePropertyChanged("CU_SSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CU_HANDICAP_IND {
            get {
                return this.CU_HANDICAP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HANDICAP_INDField, value) != true)) {
                    this.CU_HANDICAP_INDField = value;
                    this.RaisePropertyChanged("CU_HANDICAP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string RG_ORDER_CODE {
            get {
                return this.RG_ORDER_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_ORDER_CODEField, value) != true)) {
                    this.RG_ORDER_CODEField = value;
                    this.RaisePropertyChanged("RG_ORDER_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string RG_LESSEE_RELATION_CODE {
            get {
                return this.RG_LESSEE_RELATION_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_LESSEE_RELATION_CODEField, value) != true)) {
                    this.RG_LESSEE_RELATION_CODEField = value;
                    this.RaisePropertyChanged("RG_LESSEE_RELATION_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string RG_RELATION_DATE {
            get {
                return this.RG_RELATION_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RELATION_DATEField, value) != true)) {
                    this.RG_RELATION_DATEField = value;
                    this.RaisePropertyChanged("RG_RELATION_DATE");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RG20CEDT_reply_msg", Namespace="http://www.oblarex.com/PhxWS")]
    public class RG20CEDT_reply_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short dci_error_codeField;
        
        private short dci_row_countField;
        
        private short dci_more_rowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RG20CEDT_reply_header headerField;
        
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
        public RG20CEDT_reply_header header {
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
