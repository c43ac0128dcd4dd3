namespace GenOutBound.CU08CCIQProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CU08CCIQ_reply_header", Namespace="http://www.motorvehicles.example/PhxWS")]
    public class CU08CCIQ_reply_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int SA_ERROR_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_ERROR_MESSAGEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_ERROR_MESSAGE_2Field;
        
        private int SA_SQL_RETURN_CODEField;
        
        private short SA_ROW_COUNT_REPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_REP_COMP_FILLERField;
        
        private int CU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_CATEGORYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_TYPEField;
        
        private short CU_ALIAS_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_INFO_RELEASE_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_LAST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_FIRST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_MIDDLE_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_NAME_SUFFIXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_DOBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_GENDERField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_RACE_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CITIZEN_INDField;
        
        private short CU_HEIGHTField;
        
        private short CU_WEIGHTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_REGISTERED_VOTER_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ORGAN_DONOR_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SSNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_RESIDENCE_PHONEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_FAX_PHONEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_EMAIL_ADDRESSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_PRIMARY_CONTACT_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ACCOUNT_OPEN_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_FEDERAL_TAX_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_GOVERNMENT_FEE_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_PHONEField;
        
        private long DL_LICENSE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HANDICAP_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_COMP_4TIMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DL_LICENSE_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DL_CLASSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DL_ISSUE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DL_EXPIRATION_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VS_REG_DL_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VS_CDL_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VS_MOPED_SUSP_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VS_SPECIAL_DL_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_LAST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_FIRST_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_MIDDLE_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_NAME_SUFFIXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_SSNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_DOBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HIST_BUSINESS_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SSN_VERIFY_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SELECTIVE_SERVICE_INDField;
        
        private int CU_USDOT_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_ELT_EDIT_AUTHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_FILLER_99Field;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int SA_ERROR_CODE {
            get {
                return this.SA_ERROR_CODEField;
            }
            set {
                if ((this.SA_ERROR_CODEField.Equals(value) != true)) {
                    this.SA_ERROR_CODEField = value;
                    this.RaisePropertyChanged("SA_ERROR_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SA_ERROR_MESSAGE {
            get {
                return this.SA_ERROR_MESSAGEField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_ERROR_MESSAGEField, value) != true)) {
                    this.SA_ERROR_MESSAGEField = value;
                    this.RaisePropertyChanged("SA_ERROR_MESSAGE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SA_ERROR_MESSAGE_2 {
            get {
                return this.SA_ERROR_MESSAGE_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.SA_ERROR_MESSAGE_2Field, value) != true)) {
                    this.SA_ERROR_MESSAGE_2Field = value;
                    this.RaisePropertyChanged("SA_ERROR_MESSAGE_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int SA_SQL_RETURN_CODE {
            get {
                return this.SA_SQL_RETURN_CODEField;
            }
            set {
                if ((this.SA_SQL_RETURN_CODEField.Equals(value) != true)) {
                    this.SA_SQL_RETURN_CODEField = value;
                    this.RaisePropertyChanged("SA_SQL_RETURN_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public short SA_ROW_COUNT_REP {
            get {
                return this.SA_ROW_COUNT_REPField;
            }
            set {
                if ((this.SA_ROW_COUNT_REPField.Equals(value) != true)) {
                    this.SA_ROW_COUNT_REPField = value;
                    this.RaisePropertyChanged("SA_ROW_COUNT_REP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string SA_REP_COMP_FILLER {
            get {
                return this.SA_REP_COMP_FILLERField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_REP_COMP_FILLERField, value) != true)) {
                    this.SA_REP_COMP_FILLERField = value;
                    this.RaisePropertyChanged("SA_REP_COMP_FILLER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string CU_CUSTOMER_STATUS {
            get {
                return this.CU_CUSTOMER_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_CUSTOMER_STATUSField, value) != true)) {
                    this.CU_CUSTOMER_STATUSField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public short CU_ALIAS_IND {
            get {
                return this.CU_ALIAS_INDField;
            }
            set {
                if ((this.CU_ALIAS_INDField.Equals(value) != true)) {
                    this.CU_ALIAS_INDField = value;
                    this.RaisePropertyChanged("CU_ALIAS_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string CU_INFO_RELEASE_CODE {
            get {
                return this.CU_INFO_RELEASE_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_INFO_RELEASE_CODEField, value) != true)) {
                    this.CU_INFO_RELEASE_CODEField = value;
                    this.RaisePropertyChanged("CU_INFO_RELEASE_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string CU_GENDER {
            get {
                return this.CU_GENDERField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_GENDERField, value) != true)) {
                    this.CU_GENDERField = value;
                    this.RaisePropertyChanged("CU_GENDER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string CU_RACE_CODE {
            get {
                return this.CU_RACE_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_RACE_CODEField, value) != true)) {
                    this.CU_RACE_CODEField = value;
                    this.RaisePropertyChanged("CU_RACE_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string CU_CITIZEN_IND {
            get {
                return this.CU_CITIZEN_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_CITIZEN_INDField, value) != true)) {
                    this.CU_CITIZEN_INDField = value;
                    this.RaisePropertyChanged("CU_CITIZEN_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public short CU_HEIGHT {
            get {
                return this.CU_HEIGHTField;
            }
            set {
                if ((this.CU_HEIGHTField.Equals(value) != true)) {
                    this.CU_HEIGHTField = value;
                    this.RaisePropertyChanged("CU_HEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public short CU_WEIGHT {
            get {
                return this.CU_WEIGHTField;
            }
            set {
                if ((this.CU_WEIGHTField.Equals(value) != true)) {
                    this.CU_WEIGHTField = value;
                    this.RaisePropertyChanged("CU_WEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string CU_REGISTERED_VOTER_IND {
            get {
                return this.CU_REGISTERED_VOTER_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_REGISTERED_VOTER_INDField, value) != true)) {
                    this.CU_REGISTERED_VOTER_INDField = value;
                    this.RaisePropertyChanged("CU_REGISTERED_VOTER_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string CU_ORGAN_DONOR_IND {
            get {
                return this.CU_ORGAN_DONOR_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ORGAN_DONOR_INDField, value) != true)) {
                    this.CU_ORGAN_DONOR_INDField = value;
                    this.RaisePropertyChanged("CU_ORGAN_DONOR_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string CU_RESIDENCE_PHONE {
            get {
                return this.CU_RESIDENCE_PHONEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_RESIDENCE_PHONEField, value) != true)) {
                    this.CU_RESIDENCE_PHONEField = value;
                    this.RaisePropertyChanged("CU_RESIDENCE_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string CU_FAX_PHONE {
            get {
                return this.CU_FAX_PHONEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_FAX_PHONEField, value) != true)) {
                    this.CU_FAX_PHONEField = value;
                    this.RaisePropertyChanged("CU_FAX_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string CU_EMAIL_ADDRESS {
            get {
                return this.CU_EMAIL_ADDRESSField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_EMAIL_ADDRESSField, value) != true)) {
                    this.CU_EMAIL_ADDRESSField = value;
                    this.RaisePropertyChanged("CU_EMAIL_ADDRESS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string CU_PRIMARY_CONTACT_NAME {
            get {
                return this.CU_PRIMARY_CONTACT_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_PRIMARY_CONTACT_NAMEField, value) != true)) {
                    this.CU_PRIMARY_CONTACT_NAMEField = value;
                    this.RaisePropertyChanged("CU_PRIMARY_CONTACT_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string CU_ACCOUNT_OPEN_DATE {
            get {
                return this.CU_ACCOUNT_OPEN_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ACCOUNT_OPEN_DATEField, value) != true)) {
                    this.CU_ACCOUNT_OPEN_DATEField = value;
                    this.RaisePropertyChanged("CU_ACCOUNT_OPEN_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string CU_BUSINESS_PHONE {
            get {
                return this.CU_BUSINESS_PHONEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_BUSINESS_PHONEField, value) != true)) {
                    this.CU_BUSINESS_PHONEField = value;
                    this.RaisePropertyChanged("CU_BUSINESS_PHONE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string CU_ADDRESS_COMP_4TIME {
            get {
                return this.CU_ADDRESS_COMP_4TIMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ADDRESS_COMP_4TIMEField, value) != true)) {
                    this.CU_ADDRESS_COMP_4TIMEField = value;
                    this.RaisePropertyChanged("CU_ADDRESS_COMP_4TIME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string DL_LICENSE_TYPE {
            get {
                return this.DL_LICENSE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.DL_LICENSE_TYPEField, value) != true)) {
                    this.DL_LICENSE_TYPEField = value;
                    this.RaisePropertyChanged("DL_LICENSE_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string DL_CLASS {
            get {
                return this.DL_CLASSField;
            }
            set {
                if ((object.ReferenceEquals(this.DL_CLASSField, value) != true)) {
                    this.DL_CLASSField = value;
                    this.RaisePropertyChanged("DL_CLASS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string DL_ISSUE_DATE {
            get {
                return this.DL_ISSUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.DL_ISSUE_DATEField, value) != true)) {
                    this.DL_ISSUE_DATEField = value;
                    this.RaisePropertyChanged("DL_ISSUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string DL_EXPIRATION_DATE {
            get {
                return this.DL_EXPIRATION_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.DL_EXPIRATION_DATEField, value) != true)) {
                    this.DL_EXPIRATION_DATEField = value;
                    this.RaisePropertyChanged("DL_EXPIRATION_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string VS_REG_DL_STATUS {
            get {
                return this.VS_REG_DL_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.VS_REG_DL_STATUSField, value) != true)) {
                    this.VS_REG_DL_STATUSField = value;
                    this.RaisePropertyChanged("VS_REG_DL_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string VS_CDL_STATUS {
            get {
                return this.VS_CDL_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.VS_CDL_STATUSField, value) != true)) {
                    this.VS_CDL_STATUSField = value;
                    this.RaisePropertyChanged("VS_CDL_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string VS_MOPED_SUSP_STATUS {
            get {
                return this.VS_MOPED_SUSP_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.VS_MOPED_SUSP_STATUSField, value) != true)) {
                    this.VS_MOPED_SUSP_STATUSField = value;
                    this.RaisePropertyChanged("VS_MOPED_SUSP_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string VS_SPECIAL_DL_STATUS {
            get {
                return this.VS_SPECIAL_DL_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.VS_SPECIAL_DL_STATUSField, value) != true)) {
                    this.VS_SPECIAL_DL_STATUSField = value;
                    this.RaisePropertyChanged("VS_SPECIAL_DL_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string CU_HIST_LAST_NAME {
            get {
                return this.CU_HIST_LAST_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_LAST_NAMEField, value) != true)) {
                    this.CU_HIST_LAST_NAMEField = value;
                    this.RaisePropertyChanged("CU_HIST_LAST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string CU_HIST_FIRST_NAME {
            get {
                return this.CU_HIST_FIRST_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_FIRST_NAMEField, value) != true)) {
                    this.CU_HIST_FIRST_NAMEField = value;
                    this.RaisePropertyChanged("CU_HIST_FIRST_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string CU_HIST_MIDDLE_NAME {
            get {
                return this.CU_HIST_MIDDLE_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_MIDDLE_NAMEField, value) != true)) {
                    this.CU_HIST_MIDDLE_NAMEField = value;
                    this.RaisePropertyChanged("CU_HIST_MIDDLE_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string CU_HIST_NAME_SUFFIX {
            get {
                return this.CU_HIST_NAME_SUFFIXField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_NAME_SUFFIXField, value) != true)) {
                    this.CU_HIST_NAME_SUFFIXField = value;
                    this.RaisePropertyChanged("CU_HIST_NAME_SUFFIX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string CU_HIST_SSN {
            get {
                return this.CU_HIST_SSNField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_SSNField, value) != true)) {
                    this.CU_HIST_SSNField = value;
                    this.RaisePropertyChanged("CU_HIST_SSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string CU_HIST_DOB {
            get {
                return this.CU_HIST_DOBField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_DOBField, value) != true)) {
                    this.CU_HIST_DOBField = value;
                    this.RaisePropertyChanged("CU_HIST_DOB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string CU_HIST_BUSINESS_NAME {
            get {
                return this.CU_HIST_BUSINESS_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_HIST_BUSINESS_NAMEField, value) != true)) {
                    this.CU_HIST_BUSINESS_NAMEField = value;
                    this.RaisePropertyChanged("CU_HIST_BUSINESS_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string CU_SSN_VERIFY_IND {
            get {
                return this.CU_SSN_VERIFY_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_SSN_VERIFY_INDField, value) != true)) {
                    this.CU_SSN_VERIFY_INDField = value;
                    this.RaisePropertyChanged("CU_SSN_VERIFY_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string CU_SELECTIVE_SERVICE_IND {
            get {
                return this.CU_SELECTIVE_SERVICE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_SELECTIVE_SERVICE_INDField, value) != true)) {
                    this.CU_SELECTIVE_SERVICE_INDField = value;
                    this.RaisePropertyChanged("CU_SELECTIVE_SERVICE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=55)]
        public string TI_ELT_EDIT_AUTH {
            get {
                return this.TI_ELT_EDIT_AUTHField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_ELT_EDIT_AUTHField, value) != true)) {
                    this.TI_ELT_EDIT_AUTHField = value;
                    this.RaisePropertyChanged("TI_ELT_EDIT_AUTH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=56)]
        public string SA_FILLER_99 {
            get {
                return this.SA_FILLER_99Field;
            }
            set {
                if ((object.ReferenceEquals(this.SA_FILLER_99Field, value) != true)) {
                    this.SA_FILLER_99Field = value;
                    this.RaisePropertyChanged("SA_FILLER_99");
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
