namespace GenOutBound.IN12CGVQProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IN12CGVQ_reply_header", Namespace="http://www.scdmvonline.com/PhxWS")]
    [System.SerializableAttribute()]
    public class IN12CGVQ_reply_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SA_CONTINUE_ON_ERRORField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IQ_MULTI_VEH_FOUND_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IQ_SERVICE_STOP_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_INDField;
        
        private int TI_VEHICLE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_VINField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_MODEL_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASSField;
        
        private short RG_PLATE_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_ANDOR_RELATION_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SERVICE_TSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_LIEN_RELATIONSHIP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_EXPIRATION_DTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_LEASED_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_VEHICLE_MAKEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_COMP_1TIMEField;
        
        private int FR_NAIC_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FR_INSURANCE_COMPANY_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FR_INSURANCE_POLICY_NOField;
        
        private int RG_GVWField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_EQUIPMENT_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUS_DESCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_ADDRESS_TYPEField;
        
        private short CU_COUNTY_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_COUNTY_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_SUFFIXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_ANDOR_RELATION_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_SERVICE_TSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_CANCEL_TSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_SERIES_MODEL_DESCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_NEW_USED_CODEField;
        
        private int RG_MAX_EMPTY_WEIGHTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_CONFIDENTIAL_INDField;
        
        private int TI_ODOMETER_READINGField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_ODOMETER_LEGENDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_ODOMETER_LEGEND_DESCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_AGENCY_REF_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_DOCUMENT_RECEIVED_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUS_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_ISSUE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_ISSUE_DATEField;
        
        private int RG_REGISTRATION_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_BODY_STYLEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPEField;
        
        private short RG_COMPLIANCE_2290_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_SCHOOL_NAMEField;
        
        private int RG_FLEET_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_STATUS_DESCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASS_DESCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_NOField;
        
        private short CU_MUNICIPALITY_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SCHOOL_DISTRICT_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CITYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_STATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_MAILING_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_DUPLICATE_INDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string SA_CONTINUE_ON_ERROR {
            get {
                return this.SA_CONTINUE_ON_ERRORField;
            }
            set {
                if ((object.ReferenceEquals(this.SA_CONTINUE_ON_ERRORField, value) != true)) {
                    this.SA_CONTINUE_ON_ERRORField = value;
                    this.RaisePropertyChanged("SA_CONTINUE_ON_ERROR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string IQ_MULTI_VEH_FOUND_IND {
            get {
                return this.IQ_MULTI_VEH_FOUND_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.IQ_MULTI_VEH_FOUND_INDField, value) != true)) {
                    this.IQ_MULTI_VEH_FOUND_INDField = value;
                    this.RaisePropertyChanged("IQ_MULTI_VEH_FOUND_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string IQ_SERVICE_STOP_IND {
            get {
                return this.IQ_SERVICE_STOP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.IQ_SERVICE_STOP_INDField, value) != true)) {
                    this.IQ_SERVICE_STOP_INDField = value;
                    this.RaisePropertyChanged("IQ_SERVICE_STOP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string RG_REG_SUSP_IND {
            get {
                return this.RG_REG_SUSP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_INDField, value) != true)) {
                    this.RG_REG_SUSP_INDField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int TI_VEHICLE_NO {
            get {
                return this.TI_VEHICLE_NOField;
            }
            set {
                if ((this.TI_VEHICLE_NOField.Equals(value) != true)) {
                    this.TI_VEHICLE_NOField = value;
                    this.RaisePropertyChanged("TI_VEHICLE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string TI_VIN {
            get {
                return this.TI_VINField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_VINField, value) != true)) {
                    this.TI_VINField = value;
                    this.RaisePropertyChanged("TI_VIN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string TI_MODEL_YEAR {
            get {
                return this.TI_MODEL_YEARField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_MODEL_YEARField, value) != true)) {
                    this.TI_MODEL_YEARField = value;
                    this.RaisePropertyChanged("TI_MODEL_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string RG_PLATE_NO {
            get {
                return this.RG_PLATE_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_NOField, value) != true)) {
                    this.RG_PLATE_NOField = value;
                    this.RaisePropertyChanged("RG_PLATE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string RG_PLATE_TYPE {
            get {
                return this.RG_PLATE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_TYPEField, value) != true)) {
                    this.RG_PLATE_TYPEField = value;
                    this.RaisePropertyChanged("RG_PLATE_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string RG_PLATE_CLASS {
            get {
                return this.RG_PLATE_CLASSField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_CLASSField, value) != true)) {
                    this.RG_PLATE_CLASSField = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public short RG_PLATE_YEAR {
            get {
                return this.RG_PLATE_YEARField;
            }
            set {
                if ((this.RG_PLATE_YEARField.Equals(value) != true)) {
                    this.RG_PLATE_YEARField = value;
                    this.RaisePropertyChanged("RG_PLATE_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string RG_ANDOR_RELATION_CODE {
            get {
                return this.RG_ANDOR_RELATION_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_ANDOR_RELATION_CODEField, value) != true)) {
                    this.RG_ANDOR_RELATION_CODEField = value;
                    this.RaisePropertyChanged("RG_ANDOR_RELATION_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string RG_REG_SERVICE_TS {
            get {
                return this.RG_REG_SERVICE_TSField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SERVICE_TSField, value) != true)) {
                    this.RG_REG_SERVICE_TSField = value;
                    this.RaisePropertyChanged("RG_REG_SERVICE_TS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string TI_LIEN_RELATIONSHIP_CODE {
            get {
                return this.TI_LIEN_RELATIONSHIP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_LIEN_RELATIONSHIP_CODEField, value) != true)) {
                    this.TI_LIEN_RELATIONSHIP_CODEField = value;
                    this.RaisePropertyChanged("TI_LIEN_RELATIONSHIP_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string RG_REG_STATUS {
            get {
                return this.RG_REG_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_STATUSField, value) != true)) {
                    this.RG_REG_STATUSField = value;
                    this.RaisePropertyChanged("RG_REG_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string RG_PLATE_EXPIRATION_DT {
            get {
                return this.RG_PLATE_EXPIRATION_DTField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXPIRATION_DTField, value) != true)) {
                    this.RG_PLATE_EXPIRATION_DTField = value;
                    this.RaisePropertyChanged("RG_PLATE_EXPIRATION_DT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string RG_DECAL_EXPIRATION_DT {
            get {
                return this.RG_DECAL_EXPIRATION_DTField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_EXPIRATION_DTField, value) != true)) {
                    this.RG_DECAL_EXPIRATION_DTField = value;
                    this.RaisePropertyChanged("RG_DECAL_EXPIRATION_DT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string RG_LEASED_IND {
            get {
                return this.RG_LEASED_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_LEASED_INDField, value) != true)) {
                    this.RG_LEASED_INDField = value;
                    this.RaisePropertyChanged("RG_LEASED_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string TI_VEHICLE_MAKE {
            get {
                return this.TI_VEHICLE_MAKEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_VEHICLE_MAKEField, value) != true)) {
                    this.TI_VEHICLE_MAKEField = value;
                    this.RaisePropertyChanged("TI_VEHICLE_MAKE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string CU_ADDRESS_COMP_1TIME {
            get {
                return this.CU_ADDRESS_COMP_1TIMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ADDRESS_COMP_1TIMEField, value) != true)) {
                    this.CU_ADDRESS_COMP_1TIMEField = value;
                    this.RaisePropertyChanged("CU_ADDRESS_COMP_1TIME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public int FR_NAIC_NO {
            get {
                return this.FR_NAIC_NOField;
            }
            set {
                if ((this.FR_NAIC_NOField.Equals(value) != true)) {
                    this.FR_NAIC_NOField = value;
                    this.RaisePropertyChanged("FR_NAIC_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string FR_INSURANCE_COMPANY_NAME {
            get {
                return this.FR_INSURANCE_COMPANY_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.FR_INSURANCE_COMPANY_NAMEField, value) != true)) {
                    this.FR_INSURANCE_COMPANY_NAMEField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_COMPANY_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string FR_INSURANCE_POLICY_NO {
            get {
                return this.FR_INSURANCE_POLICY_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.FR_INSURANCE_POLICY_NOField, value) != true)) {
                    this.FR_INSURANCE_POLICY_NOField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public int RG_GVW {
            get {
                return this.RG_GVWField;
            }
            set {
                if ((this.RG_GVWField.Equals(value) != true)) {
                    this.RG_GVWField = value;
                    this.RaisePropertyChanged("RG_GVW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string RG_REG_EQUIPMENT_NO {
            get {
                return this.RG_REG_EQUIPMENT_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_EQUIPMENT_NOField, value) != true)) {
                    this.RG_REG_EQUIPMENT_NOField = value;
                    this.RaisePropertyChanged("RG_REG_EQUIPMENT_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string RG_REG_STATUS_DESC {
            get {
                return this.RG_REG_STATUS_DESCField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_STATUS_DESCField, value) != true)) {
                    this.RG_REG_STATUS_DESCField = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_DESC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string RG_ADDRESS_TYPE {
            get {
                return this.RG_ADDRESS_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_ADDRESS_TYPEField, value) != true)) {
                    this.RG_ADDRESS_TYPEField = value;
                    this.RaisePropertyChanged("RG_ADDRESS_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public short CU_COUNTY_CODE {
            get {
                return this.CU_COUNTY_CODEField;
            }
            set {
                if ((this.CU_COUNTY_CODEField.Equals(value) != true)) {
                    this.CU_COUNTY_CODEField = value;
                    this.RaisePropertyChanged("CU_COUNTY_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string CU_COUNTY_NAME {
            get {
                return this.CU_COUNTY_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_COUNTY_NAMEField, value) != true)) {
                    this.CU_COUNTY_NAMEField = value;
                    this.RaisePropertyChanged("CU_COUNTY_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string TI_TITLE_NO {
            get {
                return this.TI_TITLE_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_NOField, value) != true)) {
                    this.TI_TITLE_NOField = value;
                    this.RaisePropertyChanged("TI_TITLE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string TI_TITLE_TYPE {
            get {
                return this.TI_TITLE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_TYPEField, value) != true)) {
                    this.TI_TITLE_TYPEField = value;
                    this.RaisePropertyChanged("TI_TITLE_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string TI_TITLE_SUFFIX {
            get {
                return this.TI_TITLE_SUFFIXField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_SUFFIXField, value) != true)) {
                    this.TI_TITLE_SUFFIXField = value;
                    this.RaisePropertyChanged("TI_TITLE_SUFFIX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string TI_ANDOR_RELATION_TYPE {
            get {
                return this.TI_ANDOR_RELATION_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_ANDOR_RELATION_TYPEField, value) != true)) {
                    this.TI_ANDOR_RELATION_TYPEField = value;
                    this.RaisePropertyChanged("TI_ANDOR_RELATION_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string TI_TITLE_SERVICE_TS {
            get {
                return this.TI_TITLE_SERVICE_TSField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_SERVICE_TSField, value) != true)) {
                    this.TI_TITLE_SERVICE_TSField = value;
                    this.RaisePropertyChanged("TI_TITLE_SERVICE_TS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string TI_TITLE_CANCEL_TS {
            get {
                return this.TI_TITLE_CANCEL_TSField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_CANCEL_TSField, value) != true)) {
                    this.TI_TITLE_CANCEL_TSField = value;
                    this.RaisePropertyChanged("TI_TITLE_CANCEL_TS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string TI_SERIES_MODEL_DESC {
            get {
                return this.TI_SERIES_MODEL_DESCField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_SERIES_MODEL_DESCField, value) != true)) {
                    this.TI_SERIES_MODEL_DESCField = value;
                    this.RaisePropertyChanged("TI_SERIES_MODEL_DESC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string TI_NEW_USED_CODE {
            get {
                return this.TI_NEW_USED_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_NEW_USED_CODEField, value) != true)) {
                    this.TI_NEW_USED_CODEField = value;
                    this.RaisePropertyChanged("TI_NEW_USED_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public int RG_MAX_EMPTY_WEIGHT {
            get {
                return this.RG_MAX_EMPTY_WEIGHTField;
            }
            set {
                if ((this.RG_MAX_EMPTY_WEIGHTField.Equals(value) != true)) {
                    this.RG_MAX_EMPTY_WEIGHTField = value;
                    this.RaisePropertyChanged("RG_MAX_EMPTY_WEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string TI_CONFIDENTIAL_IND {
            get {
                return this.TI_CONFIDENTIAL_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_CONFIDENTIAL_INDField, value) != true)) {
                    this.TI_CONFIDENTIAL_INDField = value;
                    this.RaisePropertyChanged("TI_CONFIDENTIAL_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public int TI_ODOMETER_READING {
            get {
                return this.TI_ODOMETER_READINGField;
            }
            set {
                if ((this.TI_ODOMETER_READINGField.Equals(value) != true)) {
                    this.TI_ODOMETER_READINGField = value;
                    this.RaisePropertyChanged("TI_ODOMETER_READING");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string TI_ODOMETER_LEGEND {
            get {
                return this.TI_ODOMETER_LEGENDField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_ODOMETER_LEGENDField, value) != true)) {
                    this.TI_ODOMETER_LEGENDField = value;
                    this.RaisePropertyChanged("TI_ODOMETER_LEGEND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string TI_ODOMETER_LEGEND_DESC {
            get {
                return this.TI_ODOMETER_LEGEND_DESCField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_ODOMETER_LEGEND_DESCField, value) != true)) {
                    this.TI_ODOMETER_LEGEND_DESCField = value;
                    this.RaisePropertyChanged("TI_ODOMETER_LEGEND_DESC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string TI_AGENCY_REF_NO {
            get {
                return this.TI_AGENCY_REF_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_AGENCY_REF_NOField, value) != true)) {
                    this.TI_AGENCY_REF_NOField = value;
                    this.RaisePropertyChanged("TI_AGENCY_REF_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string TI_DOCUMENT_RECEIVED_DATE {
            get {
                return this.TI_DOCUMENT_RECEIVED_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_DOCUMENT_RECEIVED_DATEField, value) != true)) {
                    this.TI_DOCUMENT_RECEIVED_DATEField = value;
                    this.RaisePropertyChanged("TI_DOCUMENT_RECEIVED_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string RG_REG_STATUS_DATE {
            get {
                return this.RG_REG_STATUS_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_STATUS_DATEField, value) != true)) {
                    this.RG_REG_STATUS_DATEField = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string RG_PLATE_ISSUE_DATE {
            get {
                return this.RG_PLATE_ISSUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_ISSUE_DATEField, value) != true)) {
                    this.RG_PLATE_ISSUE_DATEField = value;
                    this.RaisePropertyChanged("RG_PLATE_ISSUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string RG_DECAL_ISSUE_DATE {
            get {
                return this.RG_DECAL_ISSUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_ISSUE_DATEField, value) != true)) {
                    this.RG_DECAL_ISSUE_DATEField = value;
                    this.RaisePropertyChanged("RG_DECAL_ISSUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=53)]
        public int RG_REGISTRATION_NO {
            get {
                return this.RG_REGISTRATION_NOField;
            }
            set {
                if ((this.RG_REGISTRATION_NOField.Equals(value) != true)) {
                    this.RG_REGISTRATION_NOField = value;
                    this.RaisePropertyChanged("RG_REGISTRATION_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=54)]
        public string TI_BODY_STYLE {
            get {
                return this.TI_BODY_STYLEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_BODY_STYLEField, value) != true)) {
                    this.TI_BODY_STYLEField = value;
                    this.RaisePropertyChanged("TI_BODY_STYLE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=55)]
        public string RG_VEHICLE_TYPE {
            get {
                return this.RG_VEHICLE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_VEHICLE_TYPEField, value) != true)) {
                    this.RG_VEHICLE_TYPEField = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=56)]
        public short RG_COMPLIANCE_2290_YEAR {
            get {
                return this.RG_COMPLIANCE_2290_YEARField;
            }
            set {
                if ((this.RG_COMPLIANCE_2290_YEARField.Equals(value) != true)) {
                    this.RG_COMPLIANCE_2290_YEARField = value;
                    this.RaisePropertyChanged("RG_COMPLIANCE_2290_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=57)]
        public string RG_SCHOOL_NAME {
            get {
                return this.RG_SCHOOL_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_SCHOOL_NAMEField, value) != true)) {
                    this.RG_SCHOOL_NAMEField = value;
                    this.RaisePropertyChanged("RG_SCHOOL_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public int RG_FLEET_NO {
            get {
                return this.RG_FLEET_NOField;
            }
            set {
                if ((this.RG_FLEET_NOField.Equals(value) != true)) {
                    this.RG_FLEET_NOField = value;
                    this.RaisePropertyChanged("RG_FLEET_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=59)]
        public string TI_TITLE_STATUS_DESC {
            get {
                return this.TI_TITLE_STATUS_DESCField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_STATUS_DESCField, value) != true)) {
                    this.TI_TITLE_STATUS_DESCField = value;
                    this.RaisePropertyChanged("TI_TITLE_STATUS_DESC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=60)]
        public string RG_PLATE_CLASS_DESC {
            get {
                return this.RG_PLATE_CLASS_DESCField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_CLASS_DESCField, value) != true)) {
                    this.RG_PLATE_CLASS_DESCField = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS_DESC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=61)]
        public string RG_DECAL_YEAR {
            get {
                return this.RG_DECAL_YEARField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_YEARField, value) != true)) {
                    this.RG_DECAL_YEARField = value;
                    this.RaisePropertyChanged("RG_DECAL_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=62)]
        public string RG_DECAL_NO {
            get {
                return this.RG_DECAL_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_NOField, value) != true)) {
                    this.RG_DECAL_NOField = value;
                    this.RaisePropertyChanged("RG_DECAL_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=63)]
        public short CU_MUNICIPALITY_CODE {
            get {
                return this.CU_MUNICIPALITY_CODEField;
            }
            set {
                if ((this.CU_MUNICIPALITY_CODEField.Equals(value) != true)) {
                    this.CU_MUNICIPALITY_CODEField = value;
                    this.RaisePropertyChanged("CU_MUNICIPALITY_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=64)]
        public string CU_SCHOOL_DISTRICT_CODE {
            get {
                return this.CU_SCHOOL_DISTRICT_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_SCHOOL_DISTRICT_CODEField, value) != true)) {
                    this.CU_SCHOOL_DISTRICT_CODEField = value;
                    this.RaisePropertyChanged("CU_SCHOOL_DISTRICT_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
        public string CU_ADDRESS_1 {
            get {
                return this.CU_ADDRESS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ADDRESS_1Field, value) != true)) {
                    this.CU_ADDRESS_1Field = value;
                    this.RaisePropertyChanged("CU_ADDRESS_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=66)]
        public string CU_ADDRESS_2 {
            get {
                return this.CU_ADDRESS_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CU_ADDRESS_2Field, value) != true)) {
                    this.CU_ADDRESS_2Field = value;
                    this.RaisePropertyChanged("CU_ADDRESS_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=68)]
        public string CU_STATE {
            get {
                return this.CU_STATEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_STATEField, value) != true)) {
                    this.CU_STATEField = value;
                    this.RaisePropertyChanged("CU_STATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=69)]
        public string CU_MAILING_IND {
            get {
                return this.CU_MAILING_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_MAILING_INDField, value) != true)) {
                    this.CU_MAILING_INDField = value;
                    this.RaisePropertyChanged("CU_MAILING_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=70)]
        public string TI_TITLE_DUPLICATE_IND {
            get {
                return this.TI_TITLE_DUPLICATE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_DUPLICATE_INDField, value) != true)) {
                    this.TI_TITLE_DUPLICATE_INDField = value;
                    this.RaisePropertyChanged("TI_TITLE_DUPLICATE_IND");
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
