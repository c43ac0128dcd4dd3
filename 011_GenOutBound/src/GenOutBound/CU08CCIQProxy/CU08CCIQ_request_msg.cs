namespace GenOutBound.CU08CCIQProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CU08CCIQ_request_msg", Namespace="http://www.vehicle-records.example/PhxWS")]
    [System.SerializableAttribute()]
    public class CU08CCIQ_request_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CU08CCIQ_request_header headerField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public CU08CCIQ_request_header header {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CU08CCIQ_request_header", Namespace="http://www.vehicle-records.example/PhxWS")]
    [System.SerializableAttribute()]
    public class CU08CCIQ_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_DB_ACTIONField;
        
        private short SA_ACTION_SEQField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_SERVICE_FUNCTIONField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_USERIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_OFFICE_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_WORKSTATION_IDField;
        
        private int SA_SESSION_NOField;
        
        private int SA_TRANS_NOField;
        
        private short SA_ROW_COUNT_REQField;
        
        private int SA_TRANS_NO_2Field;
        
        private int SA_TRANS_NO_3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string STD_REQ_COMP_FILLERField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_LAST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_FIRST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_MIDDLE_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_NAME_SUFFIXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CITYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ZIP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_DOBField;
        
        private int CU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SSNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_FEDERAL_TAX_IDField;
        
        private long DL_LICENSE_NOField;
        
        private short SA_TSQ_POSITIONField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_TSQ_ACTION_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_CATEGORYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_TSField;
        
        private int CU_USDOT_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_MESSAGE_PADField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SA_DB_ACTION {
            get {
                return this.SA_DB_ACTIONField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_DB_ACTIONField, value) != true)) {
                    this.SA_DB_ACTIONField = value;
                    this.RaisePropertyChanged("SA_DB_ACTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public short SA_ACTION_SEQ {
            get {
                return this.SA_ACTION_SEQField;
            }
            set {
                if ((this.SA_ACTION_SEQField.Equals(value) != true)) {
                    this.SA_ACTION_SEQField = value;
                    this.RaisePropertyChanged("SA_ACTION_SEQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SA_SERVICE_FUNCTION {
            get {
                return this.SA_SERVICE_FUNCTIONField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_SERVICE_FUNCTIONField, value) != true)) {
                    this.SA_SERVICE_FUNCTIONField = value;
                    this.RaisePropertyChanged("SA_SERVICE_FUNCTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string SA_USERID {
            get {
                return this.SA_USERIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_USERIDField, value) != true)) {
                    this.SA_USERIDField = value;
                    this.RaisePropertyChanged("SA_USERID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string SA_OFFICE_ID {
            get {
                return this.SA_OFFICE_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_OFFICE_IDField, value) != true)) {
                    this.SA_OFFICE_IDField = value;
                    this.RaisePropertyChanged("SA_OFFICE_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string SA_WORKSTATION_ID {
            get {
                return this.SA_WORKSTATION_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_WORKSTATION_IDField, value) != true)) {
                    this.SA_WORKSTATION_IDField = value;
                    this.RaisePropertyChanged("SA_WORKSTATION_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int SA_SESSION_NO {
            get {
                return this.SA_SESSION_NOField;
            }
            set {
                if ((this.SA_SESSION_NOField.Equals(value) != true)) {
                    this.SA_SESSION_NOField = value;
                    this.RaisePropertyChanged("SA_SESSION_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int SA_TRANS_NO {
            get {
                return this.SA_TRANS_NOField;
            }
            set {
                if ((this.SA_TRANS_NOField.Equals(value) != true)) {
                    this.SA_TRANS_NOField = value;
                    this.RaisePropertyChanged("SA_TRANS_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public short SA_ROW_COUNT_REQ {
            get {
                return this.SA_ROW_COUNT_REQField;
            }
            set {
                if ((this.SA_ROW_COUNT_REQField.Equals(value) != true)) {
                    this.SA_ROW_COUNT_REQField = value;
                    this.RaisePropertyChanged("SA_ROW_COUNT_REQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int SA_TRANS_NO_2 {
            get {
                return this.SA_TRANS_NO_2Field;
            }
            set {
                if ((this.SA_TRANS_NO_2Field.Equals(value) != true)) {
                    this.SA_TRANS_NO_2Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int SA_TRANS_NO_3 {
            get {
                return this.SA_TRANS_NO_3Field;
            }
            set {
                if ((this.SA_TRANS_NO_3Field.Equals(value) != true)) {
                    this.SA_TRANS_NO_3Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string STD_REQ_COMP_FILLER {
            get {
                return this.STD_REQ_COMP_FILLERField;
            }
            set {
                if ((object.ReferenceEquals(this.STD_REQ_COMP_FILLERField, value) != true)) {
                    this.STD_REQ_COMP_FILLERField = value;
                    this.RaisePropertyChanged("STD_REQ_COMP_FILLER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string CU_BUSINESS_NAME {
            get {
                return this.CU_BUSINESS_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_BUSINESS_NAMEField, value) != true)) {
                    this.CU_BUSINESS_NAMEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string CU_LAST_NAME {
            get {
                return this.CU_LAST_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_LAST_NAMEField, value) != true)) {
                    this.CU_LAST_NAMEField = value;
                    this.RaisePropertyChanged("CU_LAST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CU_FIRST_NAME {
            get {
                return this.CU_FIRST_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_FIRST_NAMEField, value) != true)) {
                    this.CU_FIRST_NAMEField = value;
                    this.RaisePropertyChanged("CU_FIRST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string CU_MIDDLE_NAME {
            get {
                return this.CU_MIDDLE_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_MIDDLE_NAMEField, value) != true)) {
                    this.CU_MIDDLE_NAMEField = value;
                    this.RaisePropertyChanged("CU_MIDDLE_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string CU_NAME_SUFFIX {
            get {
                return this.CU_NAME_SUFFIXField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_NAME_SUFFIXField, value) != true)) {
                    this.CU_NAME_SUFFIXField = value;
                    this.RaisePropertyChanged("CU_NAME_SUFFIX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string CU_CITY {
            get {
                return this.CU_CITYField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_CITYField, value) != true)) {
                    this.CU_CITYField = value;
                    this.RaisePropertyChanged("CU_CITY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string CU_ZIP_CODE {
            get {
                return this.CU_ZIP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ZIP_CODEField, value) != true)) {
                    this.CU_ZIP_CODEField = value;
                    this.RaisePropertyChanged("CU_ZIP_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string CU_FEDERAL_TAX_ID {
            get {
                return this.CU_FEDERAL_TAX_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_FEDERAL_TAX_IDField, value) != true)) {
                    this.CU_FEDERAL_TAX_IDField = value;
                    this.RaisePropertyChanged("CU_FEDERAL_TAX_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public long DL_LICENSE_NO {
            get {
                return this.DL_LICENSE_NOField;
            }
            set {
                if ((this.DL_LICENSE_NOField.Equals(value) != true)) {
                    this.DL_LICENSE_NOField = value;
                    this.RaisePropertyChanged("DL_LICENSE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public short SA_TSQ_POSITION {
            get {
                return this.SA_TSQ_POSITIONField;
            }
            set {
                if ((this.SA_TSQ_POSITIONField.Equals(value) != true)) {
                    this.SA_TSQ_POSITIONField = value;
                    this.RaisePropertyChanged("SA_TSQ_POSITION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string SA_TSQ_ACTION_IND {
            get {
                return this.SA_TSQ_ACTION_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_TSQ_ACTION_INDField, value) != true)) {
                    this.SA_TSQ_ACTION_INDField = value;
                    this.RaisePropertyChanged("SA_TSQ_ACTION_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string CU_ADDRESS_TYPE {
            get {
                return this.CU_ADDRESS_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ADDRESS_TYPEField, value) != true)) {
                    this.CU_ADDRESS_TYPEField = value;
                    this.RaisePropertyChanged("CU_ADDRESS_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string CU_HIST_TS {
            get {
                return this.CU_HIST_TSField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_TSField, value) != true)) {
                    this.CU_HIST_TSField = value;
                    this.RaisePropertyChanged("CU_HIST_TS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public int CU_USDOT_NO {
            get {
                return this.CU_USDOT_NOField;
            }
            set {
                if ((this.CU_USDOT_NOField.Equals(value) != true)) {
                    this.CU_USDOT_NOField = value;
                    this.RaisePropertyChanged("CU_USDOT_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string CU_MESSAGE_PAD {
            get {
                return this.CU_MESSAGE_PADField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_MESSAGE_PADField, value) != true)) {
                    this.CU_MESSAGE_PADField = value;
                    this.RaisePropertyChanged("CU_MESSAGE_PAD");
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
