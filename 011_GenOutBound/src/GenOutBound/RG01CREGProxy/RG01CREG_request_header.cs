namespace GenOutBound.RG01CREGProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RG01CREG_request_header", Namespace="http://www.oblarex.com/PhxWS")]
    [System.SerializableAttribute()]
    public class RG01CREG_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private int RA_STRANS_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FR_INSURANCE_COMPANY_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FR_INSURANCE_POLICY_NOField;
        
        private int FR_NAIC_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_PLATE_CLASSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_TEXT_JUSTI_CDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_PLATE_APPEARANCE_TXTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_PLATE_EXPIRATION_DTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_NOField;
        
        private short RG_PLATE_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_OPERATION_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXP_DT_SHORTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_EXP_DT_SHORTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_ADDRESS_TYPEField;
        
        private int RG_GVWField;
        
        private short RG_COMPLIANCE_2290_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_EQUIPMENT_NOField;
        
        private short RG_NUMBER_OF_REG_CARDSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_POSTAGEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_ONLINE_PRINT_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUS_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_LEASED_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_LESSEE_INDField;
        
        private int TI_EMPTY_POUNDS_WEIGHTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_ANDOR_RELATION_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_PURCHASE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_SPECIAL_PLATE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_SPECIAL_PLATE_CLASSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PRIOR_REG_KEYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RG17_PRODUCT_KEYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PRIOR_REG_KEY_1Field;
        
        private int CU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FR_INSURANCE_POLICY_NO_1Field;
        
        private int FR_NAIC_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_PLATE_CLASS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_TEXT_JUSTI_CD_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IV_PLATE_APPEARANCE_TXT_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_OPERATION_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXP_DT_SHORT_1Field;
        
        private int RG_GVW_1Field;
        
        private short RG_COMPLIANCE_2290_YEAR_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_STATUS_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_MODEL_YEARField;
        
        private int FR_INSURANCE_POLICY_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PAY_UNINS_MTR_FEEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_UNINS_ACTION_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_CONFIDENTIAL_INDField;
        
        private int RG_FLEET_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_SCHOOL_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_BODY_STYLEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_UIM_RENEW_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DT_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_EXPIRATION_DT_1Field;
        
        private int RG_GVW_2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_INSURANCE_REQUIRED_INDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int RA_STRANS_NO {
            get {
                return this.RA_STRANS_NOField;
            }
            set {
                if ((this.RA_STRANS_NOField.Equals(value) != true)) {
                    this.RA_STRANS_NOField = value;
                    this.RaisePropertyChanged("RA_STRANS_NO");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string IV_PLATE_CLASS {
            get {
                return this.IV_PLATE_CLASSField;
            }
            set {
                if ((object.ReferenceEquals(this.IV_PLATE_CLASSField, value) != true)) {
                    this.IV_PLATE_CLASSField = value;
                    this.RaisePropertyChanged("IV_PLATE_CLASS");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string IV_TEXT_JUSTI_CD {
            get {
                return this.IV_TEXT_JUSTI_CDField;
            }
            set {
                if ((object.ReferenceEquals(this.IV_TEXT_JUSTI_CDField, value) != true)) {
                    this.IV_TEXT_JUSTI_CDField = value;
                    this.RaisePropertyChanged("IV_TEXT_JUSTI_CD");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string IV_PLATE_APPEARANCE_TXT {
            get {
                return this.IV_PLATE_APPEARANCE_TXTField;
            }
            set {
                if ((object.ReferenceEquals(this.IV_PLATE_APPEARANCE_TXTField, value) != true)) {
                    this.IV_PLATE_APPEARANCE_TXTField = value;
                    this.RaisePropertyChanged("IV_PLATE_APPEARANCE_TXT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string IV_PLATE_EXPIRATION_DT {
            get {
                return this.IV_PLATE_EXPIRATION_DTField;
            }
            set {
                if ((object.ReferenceEquals(this.IV_PLATE_EXPIRATION_DTField, value) != true)) {
                    this.IV_PLATE_EXPIRATION_DTField = value;
                    this.RaisePropertyChanged("IV_PLATE_EXPIRATION_DT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string RG_OPERATION_DATE {
            get {
                return this.RG_OPERATION_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_OPERATION_DATEField, value) != true)) {
                    this.RG_OPERATION_DATEField = value;
                    this.RaisePropertyChanged("RG_OPERATION_DATE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string RG_PLATE_EXP_DT_SHORT {
            get {
                return this.RG_PLATE_EXP_DT_SHORTField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXP_DT_SHORTField, value) != true)) {
                    this.RG_PLATE_EXP_DT_SHORTField = value;
                    this.RaisePropertyChanged("RG_PLATE_EXP_DT_SHORT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string RG_DECAL_EXP_DT_SHORT {
            get {
                return this.RG_DECAL_EXP_DT_SHORTField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_EXP_DT_SHORTField, value) != true)) {
                    this.RG_DECAL_EXP_DT_SHORTField = value;
                    this.RaisePropertyChanged("RG_DECAL_EXP_DT_SHORT");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public short RG_NUMBER_OF_REG_CARDS {
            get {
                return this.RG_NUMBER_OF_REG_CARDSField;
            }
            set {
                if ((this.RG_NUMBER_OF_REG_CARDSField.Equals(value) != true)) {
                    this.RG_NUMBER_OF_REG_CARDSField = value;
                    this.RaisePropertyChanged("RG_NUMBER_OF_REG_CARDS");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string RG_POSTAGE {
            get {
                return this.RG_POSTAGEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_POSTAGEField, value) != true)) {
                    this.RG_POSTAGEField = value;
                    this.RaisePropertyChanged("RG_POSTAGE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string RG_ONLINE_PRINT_IND {
            get {
                return this.RG_ONLINE_PRINT_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_ONLINE_PRINT_INDField, value) != true)) {
                    this.RG_ONLINE_PRINT_INDField = value;
                    this.RaisePropertyChanged("RG_ONLINE_PRINT_IND");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string RG_LESSEE_IND {
            get {
                return this.RG_LESSEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_LESSEE_INDField, value) != true)) {
                    this.RG_LESSEE_INDField = value;
                    this.RaisePropertyChanged("RG_LESSEE_IND");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public int TI_EMPTY_POUNDS_WEIGHT {
            get {
                return this.TI_EMPTY_POUNDS_WEIGHTField;
            }
            set {
                if ((this.TI_EMPTY_POUNDS_WEIGHTField.Equals(value) != true)) {
                    this.TI_EMPTY_POUNDS_WEIGHTField = value;
                    this.RaisePropertyChanged("TI_EMPTY_POUNDS_WEIGHT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string TI_PURCHASE_DATE {
            get {
                return this.TI_PURCHASE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_PURCHASE_DATEField, value) != true)) {
                    this.TI_PURCHASE_DATEField = value;
                    this.RaisePropertyChanged("TI_PURCHASE_DATE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string RG_SPECIAL_PLATE_NO {
            get {
                return this.RG_SPECIAL_PLATE_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_SPECIAL_PLATE_NOField, value) != true)) {
                    this.RG_SPECIAL_PLATE_NOField = value;
                    this.RaisePropertyChanged("RG_SPECIAL_PLATE_NO");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string RG_SPECIAL_PLATE_CLASS {
            get {
                return this.RG_SPECIAL_PLATE_CLASSField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_SPECIAL_PLATE_CLASSField, value) != true)) {
                    this.RG_SPECIAL_PLATE_CLASSField = value;
                    this.RaisePropertyChanged("RG_SPECIAL_PLATE_CLASS");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public string RG_PRIOR_REG_KEY {
            get {
                return this.RG_PRIOR_REG_KEYField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PRIOR_REG_KEYField, value) != true)) {
                    this.RG_PRIOR_REG_KEYField = value;
                    this.RaisePropertyChanged("RG_PRIOR_REG_KEY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string RG_RG17_PRODUCT_KEY {
            get {
                return this.RG_RG17_PRODUCT_KEYField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RG17_PRODUCT_KEYField, value) != true)) {
                    this.RG_RG17_PRODUCT_KEYField = value;
                    this.RaisePropertyChanged("RG_RG17_PRODUCT_KEY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public string RG_PRIOR_REG_KEY_1 {
            get {
                return this.RG_PRIOR_REG_KEY_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PRIOR_REG_KEY_1Field, value) != true)) {
                    this.RG_PRIOR_REG_KEY_1Field = value;
                    this.RaisePropertyChanged("RG_PRIOR_REG_KEY_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string FR_INSURANCE_POLICY_NO_1 {
            get {
                return this.FR_INSURANCE_POLICY_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.FR_INSURANCE_POLICY_NO_1Field, value) != true)) {
                    this.FR_INSURANCE_POLICY_NO_1Field = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_NO_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=48)]
        public int FR_NAIC_NO_1 {
            get {
                return this.FR_NAIC_NO_1Field;
            }
            set {
                if ((this.FR_NAIC_NO_1Field.Equals(value) != true)) {
                    this.FR_NAIC_NO_1Field = value;
                    this.RaisePropertyChanged("FR_NAIC_NO_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string IV_PLATE_CLASS_1 {
            get {
                return this.IV_PLATE_CLASS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.IV_PLATE_CLASS_1Field, value) != true)) {
                    this.IV_PLATE_CLASS_1Field = value;
                    this.RaisePropertyChanged("IV_PLATE_CLASS_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string IV_TEXT_JUSTI_CD_1 {
            get {
                return this.IV_TEXT_JUSTI_CD_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.IV_TEXT_JUSTI_CD_1Field, value) != true)) {
                    this.IV_TEXT_JUSTI_CD_1Field = value;
                    this.RaisePropertyChanged("IV_TEXT_JUSTI_CD_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string IV_PLATE_APPEARANCE_TXT_1 {
            get {
                return this.IV_PLATE_APPEARANCE_TXT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.IV_PLATE_APPEARANCE_TXT_1Field, value) != true)) {
                    this.IV_PLATE_APPEARANCE_TXT_1Field = value;
                    this.RaisePropertyChanged("IV_PLATE_APPEARANCE_TXT_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string RG_PLATE_CLASS_1 {
            get {
                return this.RG_PLATE_CLASS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_CLASS_1Field, value) != true)) {
                    this.RG_PLATE_CLASS_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string RG_VEHICLE_TYPE_1 {
            get {
                return this.RG_VEHICLE_TYPE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_VEHICLE_TYPE_1Field, value) != true)) {
                    this.RG_VEHICLE_TYPE_1Field = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=54)]
        public string RG_PLATE_NO_1 {
            get {
                return this.RG_PLATE_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_NO_1Field, value) != true)) {
                    this.RG_PLATE_NO_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_NO_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=55)]
        public string RG_OPERATION_DATE_1 {
            get {
                return this.RG_OPERATION_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_OPERATION_DATE_1Field, value) != true)) {
                    this.RG_OPERATION_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_OPERATION_DATE_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=56)]
        public string RG_PLATE_EXP_DT_SHORT_1 {
            get {
                return this.RG_PLATE_EXP_DT_SHORT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXP_DT_SHORT_1Field, value) != true)) {
                    this.RG_PLATE_EXP_DT_SHORT_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_EXP_DT_SHORT_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=57)]
        public int RG_GVW_1 {
            get {
                return this.RG_GVW_1Field;
            }
            set {
                if ((this.RG_GVW_1Field.Equals(value) != true)) {
                    this.RG_GVW_1Field = value;
                    this.RaisePropertyChanged("RG_GVW_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public short RG_COMPLIANCE_2290_YEAR_1 {
            get {
                return this.RG_COMPLIANCE_2290_YEAR_1Field;
            }
            set {
                if ((this.RG_COMPLIANCE_2290_YEAR_1Field.Equals(value) != true)) {
                    this.RG_COMPLIANCE_2290_YEAR_1Field = value;
                    this.RaisePropertyChanged("RG_COMPLIANCE_2290_YEAR_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=59)]
        public string RG_REG_STATUS_1 {
            get {
                return this.RG_REG_STATUS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_STATUS_1Field, value) != true)) {
                    this.RG_REG_STATUS_1Field = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=60)]
        public string RG_REG_STATUS_DATE_1 {
            get {
                return this.RG_REG_STATUS_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_STATUS_DATE_1Field, value) != true)) {
                    this.RG_REG_STATUS_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_DATE_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=61)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public int FR_INSURANCE_POLICY_ID {
            get {
                return this.FR_INSURANCE_POLICY_IDField;
            }
            set {
                if ((this.FR_INSURANCE_POLICY_IDField.Equals(value) != true)) {
                    this.FR_INSURANCE_POLICY_IDField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_ID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=63)]
        public string RG_PAY_UNINS_MTR_FEE {
            get {
                return this.RG_PAY_UNINS_MTR_FEEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PAY_UNINS_MTR_FEEField, value) != true)) {
                    this.RG_PAY_UNINS_MTR_FEEField = value;
                    this.RaisePropertyChanged("RG_PAY_UNINS_MTR_FEE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=64)]
        public string RG_UNINS_ACTION_CODE {
            get {
                return this.RG_UNINS_ACTION_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_UNINS_ACTION_CODEField, value) != true)) {
                    this.RG_UNINS_ACTION_CODEField = value;
                    this.RaisePropertyChanged("RG_UNINS_ACTION_CODE");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=66)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=68)]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=69)]
        public string RG_UIM_RENEW_IND {
            get {
                return this.RG_UIM_RENEW_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_UIM_RENEW_INDField, value) != true)) {
                    this.RG_UIM_RENEW_INDField = value;
                    this.RaisePropertyChanged("RG_UIM_RENEW_IND");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=70)]
        public string RG_PLATE_EXPIRATION_DT_1 {
            get {
                return this.RG_PLATE_EXPIRATION_DT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXPIRATION_DT_1Field, value) != true)) {
                    this.RG_PLATE_EXPIRATION_DT_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_EXPIRATION_DT_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=71)]
        public string RG_DECAL_EXPIRATION_DT_1 {
            get {
                return this.RG_DECAL_EXPIRATION_DT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_DECAL_EXPIRATION_DT_1Field, value) != true)) {
                    this.RG_DECAL_EXPIRATION_DT_1Field = value;
                    this.RaisePropertyChanged("RG_DECAL_EXPIRATION_DT_1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=72)]
        public int RG_GVW_2 {
            get {
                return this.RG_GVW_2Field;
            }
            set {
                if ((this.RG_GVW_2Field.Equals(value) != true)) {
                    this.RG_GVW_2Field = value;
                    this.RaisePropertyChanged("RG_GVW_2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=73)]
        public string RG_INSURANCE_REQUIRED_IND {
            get {
                return this.RG_INSURANCE_REQUIRED_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_INSURANCE_REQUIRED_INDField, value) != true)) {
                    this.RG_INSURANCE_REQUIRED_INDField = value;
                    this.RaisePropertyChanged("RG_INSURANCE_REQUIRED_IND");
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
