namespace GenOutBound.CU02CINProxy {
    
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CU02CIN_request_msg", Namespace = "http://www.oblarex.com/PhxWS")]
    public class CU02CIN_request_msg : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField]
        private CU02CIN_request_header headerField;
        
        [System.Runtime.Serialization.OptionalField]
        private CU02CIN_request_data[] dataField;
        
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public CU02CIN_request_header header {
            get {
                return this.headerField;
            }
            set {
                if (!object.ReferenceEquals(this.headerField, value)) {
                    this.headerField = value;
                    this.RaisePropertyChanged("header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
        public CU02CIN_request_data[] data {
            get {
                return this.dataField;
            }
            set {
                if (!object.ReferenceEquals(this.dataField, value)) {
                    this.dataField = value;
                    this.RaisePropertyChanged("data");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CU02CIN_request_header", Namespace = "http://www.oblarex.com/PhxWS")]
    public class CU02CIN_request_header : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField]
        private string sA_DB_ACTIONField;
        
        private short sA_ACTION_SEQField;
        
        [System.Runtime.Serialization.OptionalField]
        private string sA_SERVICE_FUNCTIONField;
        
        [System.Runtime.Serialization.OptionalField]
        private string sA_USERIDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string sA_OFFICE_IDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string sA_WORKSTATION_IDField;
        
        private int sA_SESSION_NOField;
        
        private int sA_TRANS_NOField;
        
        private short sA_ROW_COUNT_REQField;
        
        private int sA_TRANS_NO_2Field;
        
        private int sA_TRANS_NO_3Field;
        
        [System.Runtime.Serialization.OptionalField]
        private string sTD_REQ_COMP_FILLERField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_ACTION_INDField;
        
        private int cU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_CUSTOMER_CATEGORYField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_CUSTOMER_STATUSField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_BUSINESS_TYPEField;
        
        private short cU_ALIAS_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_INFO_RELEASE_CODEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_LAST_NAMEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_FIRST_NAMEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_MIDDLE_NAMEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_NAME_SUFFIXField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_DOBField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_GENDERField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_RACE_CODEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_CITIZEN_INDField;
        
        private short cU_HEIGHTField;
        
        private short cU_WEIGHTField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_REGISTERED_VOTER_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_ORGAN_DONOR_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_HANDICAP_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_SSNField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_RESIDENCE_PHONEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_FAX_PHONEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_EMAIL_ADDRESSField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_BUSINESS_NAMEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_PRIMARY_CONTACT_NAMEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_ACCOUNT_OPEN_DATEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_FEDERAL_TAX_IDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_GOVERNMENT_FEE_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_BUSINESS_PHONEField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_REG_PRINT_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_CUST_ALERT_COMP_4Field;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_SSN_VERIFY_INDField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_SELECTIVE_SERVICE_INDField;
        
        private int cU_USDOT_NOField;
        
        [System.Runtime.Serialization.OptionalField]
        private string cU_MESSAGE_PADField;
        
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string SA_DB_ACTION {
            get {
                return this.sA_DB_ACTIONField;
            }
            set {
                if (!object.ReferenceEquals(this.sA_DB_ACTIONField, value)) {
                    this.sA_DB_ACTIONField = value;
                    this.RaisePropertyChanged("SA_DB_ACTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public short SA_ACTION_SEQ {
            get {
                return this.sA_ACTION_SEQField;
            }
            set {
                if (!this.sA_ACTION_SEQField.Equals(value)) {
                    this.sA_ACTION_SEQField = value;
                    this.RaisePropertyChanged("SA_ACTION_SEQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 2)]
        public string SA_SERVICE_FUNCTION {
            get {
                return this.sA_SERVICE_FUNCTIONField;
            }
            set {
                if (!object.ReferenceEquals(this.sA_SERVICE_FUNCTIONField, value)) {
                    this.sA_SERVICE_FUNCTIONField = value;
                    this.RaisePropertyChanged("SA_SERVICE_FUNCTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 3)]
        public string SA_USERID {
            get {
                return this.sA_USERIDField;
            }
            set {
                if (!object.ReferenceEquals(this.sA_USERIDField, value)) {
                    this.sA_USERIDField = value;
                    this.RaisePropertyChanged("SA_USERID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 4)]
        public string SA_OFFICE_ID {
            get {
                return this.sA_OFFICE_IDField;
            }
            set {
                if (!object.ReferenceEquals(this.sA_OFFICE_IDField, value)) {
                    this.sA_OFFICE_IDField = value;
                    this.RaisePropertyChanged("SA_OFFICE_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 5)]
        public string SA_WORKSTATION_ID {
            get {
                return this.sA_WORKSTATION_IDField;
            }
            set {
                if (!object.ReferenceEquals(this.sA_WORKSTATION_IDField, value)) {
                    this.sA_WORKSTATION_IDField = value;
                    this.RaisePropertyChanged("SA_WORKSTATION_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public int SA_SESSION_NO {
            get {
                return this.sA_SESSION_NOField;
            }
            set {
                if (!this.sA_SESSION_NOField.Equals(value)) {
                    this.sA_SESSION_NOField = value;
                    this.RaisePropertyChanged("SA_SESSION_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public int SA_TRANS_NO {
            get {
                return this.sA_TRANS_NOField;
            }
            set {
                if (!this.sA_TRANS_NOField.Equals(value)) {
                    this.sA_TRANS_NOField = value;
                    this.RaisePropertyChanged("SA_TRANS_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public short SA_ROW_COUNT_REQ {
            get {
                return this.sA_ROW_COUNT_REQField;
            }
            set {
                if (!this.sA_ROW_COUNT_REQField.Equals(value)) {
                    this.sA_ROW_COUNT_REQField = value;
                    this.RaisePropertyChanged("SA_ROW_COUNT_REQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 9)]
        public int SA_TRANS_NO_2 {
            get {
                return this.sA_TRANS_NO_2Field;
            }
            set {
                if (!this.sA_TRANS_NO_2Field.Equals(value)) {
                    this.sA_TRANS_NO_2Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public int SA_TRANS_NO_3 {
            get {
                return this.sA_TRANS_NO_3Field;
            }
            set {
                if (!this.sA_TRANS_NO_3Field.Equals(value)) {
                    this.sA_TRANS_NO_3Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 11)]
        public string STD_REQ_COMP_FILLER {
            get {
                return this.sTD_REQ_COMP_FILLERField;
            }
            set {
                if (!object.ReferenceEquals(this.sTD_REQ_COMP_FILLERField, value)) {
                    this.sTD_REQ_COMP_FILLERField = value;
                    this.RaisePropertyChanged("STD_REQ_COMP_FILLER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 12)]
        public string CU_ACTION_IND {
            get {
                return this.cU_ACTION_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_ACTION_INDField, value)) {
                    this.cU_ACTION_INDField = value;
                    this.RaisePropertyChanged("CU_ACTION_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public int CU_CUSTOMER_NO {
            get {
                return this.cU_CUSTOMER_NOField;
            }
            set {
                if (!this.cU_CUSTOMER_NOField.Equals(value)) {
                    this.cU_CUSTOMER_NOField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 14)]
        public string CU_CUSTOMER_CATEGORY {
            get {
                return this.cU_CUSTOMER_CATEGORYField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_CUSTOMER_CATEGORYField, value)) {
                    this.cU_CUSTOMER_CATEGORYField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_CATEGORY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 15)]
        public string CU_CUSTOMER_STATUS {
            get {
                return this.cU_CUSTOMER_STATUSField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_CUSTOMER_STATUSField, value)) {
                    this.cU_CUSTOMER_STATUSField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 16)]
        public string CU_BUSINESS_TYPE {
            get {
                return this.cU_BUSINESS_TYPEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_BUSINESS_TYPEField, value)) {
                    this.cU_BUSINESS_TYPEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public short CU_ALIAS_IND {
            get {
                return this.cU_ALIAS_INDField;
            }
            set {
                if (!this.cU_ALIAS_INDField.Equals(value)) {
                    this.cU_ALIAS_INDField = value;
                    this.RaisePropertyChanged("CU_ALIAS_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 18)]
        public string CU_INFO_RELEASE_CODE {
            get {
                return this.cU_INFO_RELEASE_CODEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_INFO_RELEASE_CODEField, value)) {
                    this.cU_INFO_RELEASE_CODEField = value;
                    this.RaisePropertyChanged("CU_INFO_RELEASE_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 19)]
        public string CU_LAST_NAME {
            get {
                return this.cU_LAST_NAMEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_LAST_NAMEField, value)) {
                    this.cU_LAST_NAMEField = value;
                    this.RaisePropertyChanged("CU_LAST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 20)]
        public string CU_FIRST_NAME {
            get {
                return this.cU_FIRST_NAMEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_FIRST_NAMEField, value)) {
                    this.cU_FIRST_NAMEField = value;
                    this.RaisePropertyChanged("CU_FIRST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 21)]
        public string CU_MIDDLE_NAME {
            get {
                return this.cU_MIDDLE_NAMEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_MIDDLE_NAMEField, value)) {
                    this.cU_MIDDLE_NAMEField = value;
                    this.RaisePropertyChanged("CU_MIDDLE_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 22)]
        public string CU_NAME_SUFFIX {
            get {
                return this.cU_NAME_SUFFIXField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_NAME_SUFFIXField, value)) {
                    this.cU_NAME_SUFFIXField = value;
                    this.RaisePropertyChanged("CU_NAME_SUFFIX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 23)]
        public string CU_DOB {
            get {
                return this.cU_DOBField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_DOBField, value)) {
                    this.cU_DOBField = value;
                    this.RaisePropertyChanged("CU_DOB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 24)]
        public string CU_GENDER {
            get {
                return this.cU_GENDERField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_GENDERField, value)) {
                    this.cU_GENDERField = value;
                    this.RaisePropertyChanged("CU_GENDER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 25)]
        public string CU_RACE_CODE {
            get {
                return this.cU_RACE_CODEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_RACE_CODEField, value)) {
                    this.cU_RACE_CODEField = value;
                    this.RaisePropertyChanged("CU_RACE_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 26)]
        public string CU_CITIZEN_IND {
            get {
                return this.cU_CITIZEN_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_CITIZEN_INDField, value)) {
                    this.cU_CITIZEN_INDField = value;
                    this.RaisePropertyChanged("CU_CITIZEN_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 27)]
        public short CU_HEIGHT {
            get {
                return this.cU_HEIGHTField;
            }
            set {
                if (!this.cU_HEIGHTField.Equals(value)) {
                    this.cU_HEIGHTField = value;
                    this.RaisePropertyChanged("CU_HEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 28)]
        public short CU_WEIGHT {
            get {
                return this.cU_WEIGHTField;
            }
            set {
                if (!this.cU_WEIGHTField.Equals(value)) {
                    this.cU_WEIGHTField = value;
                    this.RaisePropertyChanged("CU_WEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 29)]
        public string CU_REGISTERED_VOTER_IND {
            get {
                return this.cU_REGISTERED_VOTER_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_REGISTERED_VOTER_INDField, value)) {
                    this.cU_REGISTERED_VOTER_INDField = value;
                    this.RaisePropertyChanged("CU_REGISTERED_VOTER_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 30)]
        public string CU_ORGAN_DONOR_IND {
            get {
                return this.cU_ORGAN_DONOR_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_ORGAN_DONOR_INDField, value)) {
                    this.cU_ORGAN_DONOR_INDField = value;
                    this.RaisePropertyChanged("CU_ORGAN_DONOR_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 31)]
        public string CU_HANDICAP_IND {
            get {
                return this.cU_HANDICAP_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_HANDICAP_INDField, value)) {
                    this.cU_HANDICAP_INDField = value;
                    this.RaisePropertyChanged("CU_HANDICAP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 32)]
        public string CU_SSN {
            get {
                return this.cU_SSNField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_SSNField, value)) {
                    this.cU_SSNField = value;
                    this.RaisePropertyChanged("CU_SSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 33)]
        public string CU_RESIDENCE_PHONE {
            get {
                return this.cU_RESIDENCE_PHONEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_RESIDENCE_PHONEField, value)) {
                    this.cU_RESIDENCE_PHONEField = value;
                    this.RaisePropertyChanged("CU_RESIDENCE_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 34)]
        public string CU_FAX_PHONE {
            get {
                return this.cU_FAX_PHONEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_FAX_PHONEField, value)) {
                    this.cU_FAX_PHONEField = value;
                    this.RaisePropertyChanged("CU_FAX_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 35)]
        public string CU_EMAIL_ADDRESS {
            get {
                return this.cU_EMAIL_ADDRESSField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_EMAIL_ADDRESSField, value)) {
                    this.cU_EMAIL_ADDRESSField = value;
                    this.RaisePropertyChanged("CU_EMAIL_ADDRESS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 36)]
        public string CU_BUSINESS_NAME {
            get {
                return this.cU_BUSINESS_NAMEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_BUSINESS_NAMEField, value)) {
                    this.cU_BUSINESS_NAMEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 37)]
        public string CU_PRIMARY_CONTACT_NAME {
            get {
                return this.cU_PRIMARY_CONTACT_NAMEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_PRIMARY_CONTACT_NAMEField, value)) {
                    this.cU_PRIMARY_CONTACT_NAMEField = value;
                    this.RaisePropertyChanged("CU_PRIMARY_CONTACT_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 38)]
        public string CU_ACCOUNT_OPEN_DATE {
            get {
                return this.cU_ACCOUNT_OPEN_DATEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_ACCOUNT_OPEN_DATEField, value)) {
                    this.cU_ACCOUNT_OPEN_DATEField = value;
                    this.RaisePropertyChanged("CU_ACCOUNT_OPEN_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 39)]
        public string CU_FEDERAL_TAX_ID {
            get {
                return this.cU_FEDERAL_TAX_IDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_FEDERAL_TAX_IDField, value)) {
                    this.cU_FEDERAL_TAX_IDField = value;
                    this.RaisePropertyChanged("CU_FEDERAL_TAX_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 40)]
        public string CU_GOVERNMENT_FEE_IND {
            get {
                return this.cU_GOVERNMENT_FEE_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_GOVERNMENT_FEE_INDField, value)) {
                    this.cU_GOVERNMENT_FEE_INDField = value;
                    this.RaisePropertyChanged("CU_GOVERNMENT_FEE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 41)]
        public string CU_BUSINESS_PHONE {
            get {
                return this.cU_BUSINESS_PHONEField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_BUSINESS_PHONEField, value)) {
                    this.cU_BUSINESS_PHONEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 42)]
        public string CU_REG_PRINT_IND {
            get {
                return this.cU_REG_PRINT_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_REG_PRINT_INDField, value)) {
                    this.cU_REG_PRINT_INDField = value;
                    this.RaisePropertyChanged("CU_REG_PRINT_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 43)]
        public string CU_CUST_ALERT_COMP_4 {
            get {
                return this.cU_CUST_ALERT_COMP_4Field;
            }
            set {
                if (!object.ReferenceEquals(this.cU_CUST_ALERT_COMP_4Field, value)) {
                    this.cU_CUST_ALERT_COMP_4Field = value;
                    this.RaisePropertyChanged("CU_CUST_ALERT_COMP_4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 44)]
        public string CU_SSN_VERIFY_IND {
            get {
                return this.cU_SSN_VERIFY_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_SSN_VERIFY_INDField, value)) {
                    this.cU_SSN_VERIFY_INDField = value;
                    this.RaisePropertyChanged("CU_SSN_VERIFY_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 45)]
        public string CU_SELECTIVE_SERVICE_IND {
            get {
                return this.cU_SELECTIVE_SERVICE_INDField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_SELECTIVE_SERVICE_INDField, value)) {
                    this.cU_SELECTIVE_SERVICE_INDField = value;
                    this.RaisePropertyChanged("CU_SELECTIVE_SERVICE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 46)]
        public int CU_USDOT_NO {
            get {
                return this.cU_USDOT_NOField;
            }
            set {
                if (!this.cU_USDOT_NOField.Equals(value)) {
                    this.cU_USDOT_NOField = value;
                    this.RaisePropertyChanged("CU_USDOT_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 47)]
        public string CU_MESSAGE_PAD {
            get {
                return this.cU_MESSAGE_PADField;
            }
            set {
                if (!object.ReferenceEquals(this.cU_MESSAGE_PADField, value)) {
                    this.cU_MESSAGE_PADField = value;
                    this.RaisePropertyChanged("CU_MESSAGE_PAD");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
