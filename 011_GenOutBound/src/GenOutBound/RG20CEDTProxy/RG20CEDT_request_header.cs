namespace GenOutBound.RG20CEDTProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RG20CEDT_request_header", Namespace="http://www.motorvehicles.example/PhxWS")]
    [System.SerializableAttribute()]
    public class RG20CEDT_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sA_DB_ACTIONField;
        
        private short sA_ACTION_SEQField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sA_SERVICE_FUNCTIONField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sA_USERIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sA_OFFICE_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sA_WORKSTATION_IDField;
        
        private int sA_SESSION_NOField;
        
        private int sA_TRANS_NOField;
        
        private short sA_ROW_COUNT_REQField;
        
        private int sA_TRANS_NO_2Field;
        
        private int sA_TRANS_NO_3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sTD_REQ_COMP_FILLERField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fR_INSURANCE_COMPANY_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fR_INSURANCE_POLICY_NOField;
        
        private int fR_NAIC_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iV_TEXT_JUSTI_CDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iV_PLATE_APPEARANCE_TXTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_CLASSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_VEHICLE_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_NOField;
        
        private short rG_PLATE_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_ISSUE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_EXP_DT_SHORTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DECAL_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DECAL_ISSUE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DECAL_EXP_DT_SHORTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cU_ADDRESS_TYPEField;
        
        private int rG_GVWField;
        
        private short rG_COMPLIANCE_2290_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_EQUIPMENT_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_ONLINE_PRINT_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_STATUS_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_LEASED_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_LESSEE_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REMOVE_LESSEESField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_CHANGE_PLATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DELETE_PLATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_RENEW_REGISTRATIONField;
        
        private int tI_EMPTY_POUNDS_WEIGHTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tI_ANDOR_RELATION_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tI_PURCHASE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PRIOR_REG_KEYField;
        
        private int cU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fR_INSURANCE_POLICY_NO_1Field;
        
        private int fR_NAIC_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iV_PLATE_CLASS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iV_TEXT_JUSTI_CD_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iV_PLATE_APPEARANCE_TXT_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_CLASS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_VEHICLE_TYPE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_OPERATION_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_EXP_DT_SHORT_1Field;
        
        private int rG_GVW_1Field;
        
        private short rG_COMPLIANCE_2290_YEAR_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_STATUS_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_STATUS_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tI_BODY_STYLEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tI_MODEL_YEARField;
        
        private int fR_INSURANCE_POLICY_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_UNINS_ACTION_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tI_CONFIDENTIAL_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_OPERATION_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_PLATE_ISSUE_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DECAL_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_DECAL_ISSUE_DATE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_REG_EQUIPMENT_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rG_SCHOOL_NAMEField;
        
        private int rG_FLEET_NOField;
        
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
                return this.sA_DB_ACTIONField;
            }
            set {
                if ((object.ReferenceEquals(this.sA_DB_ACTIONField, value) != true)) {
                    this.sA_DB_ACTIONField = value;
                    this.RaisePropertyChanged("SA_DB_ACTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public short SA_ACTION_SEQ {
            get {
                return this.sA_ACTION_SEQField;
            }
            set {
                if ((this.sA_ACTION_SEQField.Equals(value) != true)) {
                    this.sA_ACTION_SEQField = value;
                    this.RaisePropertyChanged("SA_ACTION_SEQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SA_SERVICE_FUNCTION {
            get {
                return this.sA_SERVICE_FUNCTIONField;
            }
            set {
                if ((object.ReferenceEquals(this.sA_SERVICE_FUNCTIONField, value) != true)) {
                    this.sA_SERVICE_FUNCTIONField = value;
                    this.RaisePropertyChanged("SA_SERVICE_FUNCTION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string SA_USERID {
            get {
                return this.sA_USERIDField;
            }
            set {
                if ((object.ReferenceEquals(this.sA_USERIDField, value) != true)) {
                    this.sA_USERIDField = value;
                    this.RaisePropertyChanged("SA_USERID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string SA_OFFICE_ID {
            get {
                return this.sA_OFFICE_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.sA_OFFICE_IDField, value) != true)) {
                    this.sA_OFFICE_IDField = value;
                    this.RaisePropertyChanged("SA_OFFICE_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string SA_WORKSTATION_ID {
            get {
                return this.sA_WORKSTATION_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.sA_WORKSTATION_IDField, value) != true)) {
                    this.sA_WORKSTATION_IDField = value;
                    this.RaisePropertyChanged("SA_WORKSTATION_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int SA_SESSION_NO {
            get {
                return this.sA_SESSION_NOField;
            }
            set {
                if ((this.sA_SESSION_NOField.Equals(value) != true)) {
                    this.sA_SESSION_NOField = value;
                    this.RaisePropertyChanged("SA_SESSION_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int SA_TRANS_NO {
            get {
                return this.sA_TRANS_NOField;
            }
            set {
                if ((this.sA_TRANS_NOField.Equals(value) != true)) {
                    this.sA_TRANS_NOField = value;
                    this.RaisePropertyChanged("SA_TRANS_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public short SA_ROW_COUNT_REQ {
            get {
                return this.sA_ROW_COUNT_REQField;
            }
            set {
                if ((this.sA_ROW_COUNT_REQField.Equals(value) != true)) {
                    this.sA_ROW_COUNT_REQField = value;
                    this.RaisePropertyChanged("SA_ROW_COUNT_REQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int SA_TRANS_NO_2 {
            get {
                return this.sA_TRANS_NO_2Field;
            }
            set {
                if ((this.sA_TRANS_NO_2Field.Equals(value) != true)) {
                    this.sA_TRANS_NO_2Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int SA_TRANS_NO_3 {
            get {
                return this.sA_TRANS_NO_3Field;
            }
            set {
                if ((this.sA_TRANS_NO_3Field.Equals(value) != true)) {
                    this.sA_TRANS_NO_3Field = value;
                    this.RaisePropertyChanged("SA_TRANS_NO_3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string STD_REQ_COMP_FILLER {
            get {
                return this.sTD_REQ_COMP_FILLERField;
            }
            set {
                if ((object.ReferenceEquals(this.sTD_REQ_COMP_FILLERField, value) != true)) {
                    this.sTD_REQ_COMP_FILLERField = value;
                    this.RaisePropertyChanged("STD_REQ_COMP_FILLER");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string FR_INSURANCE_COMPANY_NAME {
            get {
                return this.fR_INSURANCE_COMPANY_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.fR_INSURANCE_COMPANY_NAMEField, value) != true)) {
                    this.fR_INSURANCE_COMPANY_NAMEField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_COMPANY_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string FR_INSURANCE_POLICY_NO {
            get {
                return this.fR_INSURANCE_POLICY_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.fR_INSURANCE_POLICY_NOField, value) != true)) {
                    this.fR_INSURANCE_POLICY_NOField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public int FR_NAIC_NO {
            get {
                return this.fR_NAIC_NOField;
            }
            set {
                if ((this.fR_NAIC_NOField.Equals(value) != true)) {
                    this.fR_NAIC_NOField = value;
                    this.RaisePropertyChanged("FR_NAIC_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string IV_TEXT_JUSTI_CD {
            get {
                return this.iV_TEXT_JUSTI_CDField;
            }
            set {
                if ((object.ReferenceEquals(this.iV_TEXT_JUSTI_CDField, value) != true)) {
                    this.iV_TEXT_JUSTI_CDField = value;
                    this.RaisePropertyChanged("IV_TEXT_JUSTI_CD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string IV_PLATE_APPEARANCE_TXT {
            get {
                return this.iV_PLATE_APPEARANCE_TXTField;
            }
            set {
                if ((object.ReferenceEquals(this.iV_PLATE_APPEARANCE_TXTField, value) != true)) {
                    this.iV_PLATE_APPEARANCE_TXTField = value;
                    this.RaisePropertyChanged("IV_PLATE_APPEARANCE_TXT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string RG_PLATE_CLASS {
            get {
                return this.rG_PLATE_CLASSField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_CLASSField, value) != true)) {
                    this.rG_PLATE_CLASSField = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string RG_VEHICLE_TYPE {
            get {
                return this.rG_VEHICLE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_VEHICLE_TYPEField, value) != true)) {
                    this.rG_VEHICLE_TYPEField = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string RG_PLATE_NO {
            get {
                return this.rG_PLATE_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_NOField, value) != true)) {
                    this.rG_PLATE_NOField = value;
                    this.RaisePropertyChanged("RG_PLATE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public short RG_PLATE_YEAR {
            get {
                return this.rG_PLATE_YEARField;
            }
            set {
                if ((this.rG_PLATE_YEARField.Equals(value) != true)) {
                    this.rG_PLATE_YEARField = value;
                    this.RaisePropertyChanged("RG_PLATE_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string RG_PLATE_ISSUE_DATE {
            get {
                return this.rG_PLATE_ISSUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_ISSUE_DATEField, value) != true)) {
                    this.rG_PLATE_ISSUE_DATEField = value;
                    this.RaisePropertyChanged("RG_PLATE_ISSUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string RG_PLATE_EXP_DT_SHORT {
            get {
                return this.rG_PLATE_EXP_DT_SHORTField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_EXP_DT_SHORTField, value) != true)) {
                    this.rG_PLATE_EXP_DT_SHORTField = value;
                    this.RaisePropertyChanged("RG_PLATE_EXP_DT_SHORT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string RG_DECAL_NO {
            get {
                return this.rG_DECAL_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DECAL_NOField, value) != true)) {
                    this.rG_DECAL_NOField = value;
                    this.RaisePropertyChanged("RG_DECAL_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string RG_DECAL_ISSUE_DATE {
            get {
                return this.rG_DECAL_ISSUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DECAL_ISSUE_DATEField, value) != true)) {
                    this.rG_DECAL_ISSUE_DATEField = value;
                    this.RaisePropertyChanged("RG_DECAL_ISSUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string RG_DECAL_EXP_DT_SHORT {
            get {
                return this.rG_DECAL_EXP_DT_SHORTField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DECAL_EXP_DT_SHORTField, value) != true)) {
                    this.rG_DECAL_EXP_DT_SHORTField = value;
                    this.RaisePropertyChanged("RG_DECAL_EXP_DT_SHORT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string CU_ADDRESS_TYPE {
            get {
                return this.cU_ADDRESS_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.cU_ADDRESS_TYPEField, value) != true)) {
                    this.cU_ADDRESS_TYPEField = value;
                    this.RaisePropertyChanged("CU_ADDRESS_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public int RG_GVW {
            get {
                return this.rG_GVWField;
            }
            set {
                if ((this.rG_GVWField.Equals(value) != true)) {
                    this.rG_GVWField = value;
                    this.RaisePropertyChanged("RG_GVW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public short RG_COMPLIANCE_2290_YEAR {
            get {
                return this.rG_COMPLIANCE_2290_YEARField;
            }
            set {
                if ((this.rG_COMPLIANCE_2290_YEARField.Equals(value) != true)) {
                    this.rG_COMPLIANCE_2290_YEARField = value;
                    this.RaisePropertyChanged("RG_COMPLIANCE_2290_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string RG_REG_EQUIPMENT_NO {
            get {
                return this.rG_REG_EQUIPMENT_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_EQUIPMENT_NOField, value) != true)) {
                    this.rG_REG_EQUIPMENT_NOField = value;
                    this.RaisePropertyChanged("RG_REG_EQUIPMENT_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string RG_ONLINE_PRINT_IND {
            get {
                return this.rG_ONLINE_PRINT_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_ONLINE_PRINT_INDField, value) != true)) {
                    this.rG_ONLINE_PRINT_INDField = value;
                    this.RaisePropertyChanged("RG_ONLINE_PRINT_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string RG_REG_STATUS {
            get {
                return this.rG_REG_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_STATUSField, value) != true)) {
                    this.rG_REG_STATUSField = value;
                    this.RaisePropertyChanged("RG_REG_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string RG_REG_STATUS_DATE {
            get {
                return this.rG_REG_STATUS_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_STATUS_DATEField, value) != true)) {
                    this.rG_REG_STATUS_DATEField = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string RG_LEASED_IND {
            get {
                return this.rG_LEASED_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_LEASED_INDField, value) != true)) {
                    this.rG_LEASED_INDField = value;
                    this.RaisePropertyChanged("RG_LEASED_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string RG_LESSEE_IND {
            get {
                return this.rG_LESSEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_LESSEE_INDField, value) != true)) {
                    this.rG_LESSEE_INDField = value;
                    this.RaisePropertyChanged("RG_LESSEE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string RG_REMOVE_LESSEES {
            get {
                return this.rG_REMOVE_LESSEESField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REMOVE_LESSEESField, value) != true)) {
                    this.rG_REMOVE_LESSEESField = value;
                    this.RaisePropertyChanged("RG_REMOVE_LESSEES");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string RG_CHANGE_PLATE {
            get {
                return this.rG_CHANGE_PLATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_CHANGE_PLATEField, value) != true)) {
                    this.rG_CHANGE_PLATEField = value;
                    this.RaisePropertyChanged("RG_CHANGE_PLATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string RG_DELETE_PLATE {
            get {
                return this.rG_DELETE_PLATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DELETE_PLATEField, value) != true)) {
                    this.rG_DELETE_PLATEField = value;
                    this.RaisePropertyChanged("RG_DELETE_PLATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public string RG_RENEW_REGISTRATION {
            get {
                return this.rG_RENEW_REGISTRATIONField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_RENEW_REGISTRATIONField, value) != true)) {
                    this.rG_RENEW_REGISTRATIONField = value;
                    this.RaisePropertyChanged("RG_RENEW_REGISTRATION");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public int TI_EMPTY_POUNDS_WEIGHT {
            get {
                return this.tI_EMPTY_POUNDS_WEIGHTField;
            }
            set {
                if ((this.tI_EMPTY_POUNDS_WEIGHTField.Equals(value) != true)) {
                    this.tI_EMPTY_POUNDS_WEIGHTField = value;
                    this.RaisePropertyChanged("TI_EMPTY_POUNDS_WEIGHT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string TI_ANDOR_RELATION_TYPE {
            get {
                return this.tI_ANDOR_RELATION_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.tI_ANDOR_RELATION_TYPEField, value) != true)) {
                    this.tI_ANDOR_RELATION_TYPEField = value;
                    this.RaisePropertyChanged("TI_ANDOR_RELATION_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string TI_PURCHASE_DATE {
            get {
                return this.tI_PURCHASE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.tI_PURCHASE_DATEField, value) != true)) {
                    this.tI_PURCHASE_DATEField = value;
                    this.RaisePropertyChanged("TI_PURCHASE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public string RG_PRIOR_REG_KEY {
            get {
                return this.rG_PRIOR_REG_KEYField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PRIOR_REG_KEYField, value) != true)) {
                    this.rG_PRIOR_REG_KEYField = value;
                    this.RaisePropertyChanged("RG_PRIOR_REG_KEY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public int CU_CUSTOMER_NO {
            get {
                return this.cU_CUSTOMER_NOField;
            }
            set {
                if ((this.cU_CUSTOMER_NOField.Equals(value) != true)) {
                    this.cU_CUSTOMER_NOField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string FR_INSURANCE_POLICY_NO_1 {
            get {
                return this.fR_INSURANCE_POLICY_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.fR_INSURANCE_POLICY_NO_1Field, value) != true)) {
                    this.fR_INSURANCE_POLICY_NO_1Field = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public int FR_NAIC_NO_1 {
            get {
                return this.fR_NAIC_NO_1Field;
            }
            set {
                if ((this.fR_NAIC_NO_1Field.Equals(value) != true)) {
                    this.fR_NAIC_NO_1Field = value;
                    this.RaisePropertyChanged("FR_NAIC_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string IV_PLATE_CLASS_1 {
            get {
                return this.iV_PLATE_CLASS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.iV_PLATE_CLASS_1Field, value) != true)) {
                    this.iV_PLATE_CLASS_1Field = value;
                    this.RaisePropertyChanged("IV_PLATE_CLASS_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string IV_TEXT_JUSTI_CD_1 {
            get {
                return this.iV_TEXT_JUSTI_CD_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.iV_TEXT_JUSTI_CD_1Field, value) != true)) {
                    this.iV_TEXT_JUSTI_CD_1Field = value;
                    this.RaisePropertyChanged("IV_TEXT_JUSTI_CD_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string IV_PLATE_APPEARANCE_TXT_1 {
            get {
                return this.iV_PLATE_APPEARANCE_TXT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.iV_PLATE_APPEARANCE_TXT_1Field, value) != true)) {
                    this.iV_PLATE_APPEARANCE_TXT_1Field = value;
                    this.RaisePropertyChanged("IV_PLATE_APPEARANCE_TXT_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string RG_PLATE_CLASS_1 {
            get {
                return this.rG_PLATE_CLASS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_CLASS_1Field, value) != true)) {
                    this.rG_PLATE_CLASS_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string RG_VEHICLE_TYPE_1 {
            get {
                return this.rG_VEHICLE_TYPE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_VEHICLE_TYPE_1Field, value) != true)) {
                    this.rG_VEHICLE_TYPE_1Field = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=51)]
        public string RG_PLATE_NO_1 {
            get {
                return this.rG_PLATE_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_NO_1Field, value) != true)) {
                    this.rG_PLATE_NO_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=52)]
        public string RG_OPERATION_DATE_1 {
            get {
                return this.rG_OPERATION_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_OPERATION_DATE_1Field, value) != true)) {
                    this.rG_OPERATION_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_OPERATION_DATE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string RG_PLATE_EXP_DT_SHORT_1 {
            get {
                return this.rG_PLATE_EXP_DT_SHORT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_EXP_DT_SHORT_1Field, value) != true)) {
                    this.rG_PLATE_EXP_DT_SHORT_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_EXP_DT_SHORT_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public int RG_GVW_1 {
            get {
                return this.rG_GVW_1Field;
            }
            set {
                if ((this.rG_GVW_1Field.Equals(value) != true)) {
                    this.rG_GVW_1Field = value;
                    this.RaisePropertyChanged("RG_GVW_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public short RG_COMPLIANCE_2290_YEAR_1 {
            get {
                return this.rG_COMPLIANCE_2290_YEAR_1Field;
            }
            set {
                if ((this.rG_COMPLIANCE_2290_YEAR_1Field.Equals(value) != true)) {
                    this.rG_COMPLIANCE_2290_YEAR_1Field = value;
                    this.RaisePropertyChanged("RG_COMPLIANCE_2290_YEAR_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=56)]
        public string RG_REG_STATUS_1 {
            get {
                return this.rG_REG_STATUS_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_STATUS_1Field, value) != true)) {
                    this.rG_REG_STATUS_1Field = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=57)]
        public string RG_REG_STATUS_DATE_1 {
            get {
                return this.rG_REG_STATUS_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_STATUS_DATE_1Field, value) != true)) {
                    this.rG_REG_STATUS_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_REG_STATUS_DATE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=58)]
        public string TI_BODY_STYLE {
            get {
                return this.tI_BODY_STYLEField;
            }
            set {
                if ((object.ReferenceEquals(this.tI_BODY_STYLEField, value) != true)) {
                    this.tI_BODY_STYLEField = value;
                    this.RaisePropertyChanged("TI_BODY_STYLE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=59)]
        public string TI_MODEL_YEAR {
            get {
                return this.tI_MODEL_YEARField;
            }
            set {
                if ((object.ReferenceEquals(this.tI_MODEL_YEARField, value) != true)) {
                    this.tI_MODEL_YEARField = value;
                    this.RaisePropertyChanged("TI_MODEL_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public int FR_INSURANCE_POLICY_ID {
            get {
                return this.fR_INSURANCE_POLICY_IDField;
            }
            set {
                if ((this.fR_INSURANCE_POLICY_IDField.Equals(value) != true)) {
                    this.fR_INSURANCE_POLICY_IDField = value;
                    this.RaisePropertyChanged("FR_INSURANCE_POLICY_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=61)]
        public string RG_UNINS_ACTION_CODE {
            get {
                return this.rG_UNINS_ACTION_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_UNINS_ACTION_CODEField, value) != true)) {
                    this.rG_UNINS_ACTION_CODEField = value;
                    this.RaisePropertyChanged("RG_UNINS_ACTION_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=62)]
        public string TI_CONFIDENTIAL_IND {
            get {
                return this.tI_CONFIDENTIAL_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.tI_CONFIDENTIAL_INDField, value) != true)) {
                    this.tI_CONFIDENTIAL_INDField = value;
                    this.RaisePropertyChanged("TI_CONFIDENTIAL_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=63)]
        public string RG_OPERATION_DATE {
            get {
                return this.rG_OPERATION_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_OPERATION_DATEField, value) != true)) {
                    this.rG_OPERATION_DATEField = value;
                    this.RaisePropertyChanged("RG_OPERATION_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=64)]
        public string RG_PLATE_ISSUE_DATE_1 {
            get {
                return this.rG_PLATE_ISSUE_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_PLATE_ISSUE_DATE_1Field, value) != true)) {
                    this.rG_PLATE_ISSUE_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_ISSUE_DATE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
        public string RG_DECAL_NO_1 {
            get {
                return this.rG_DECAL_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DECAL_NO_1Field, value) != true)) {
                    this.rG_DECAL_NO_1Field = value;
                    this.RaisePropertyChanged("RG_DECAL_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=66)]
        public string RG_DECAL_ISSUE_DATE_1 {
            get {
                return this.rG_DECAL_ISSUE_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_DECAL_ISSUE_DATE_1Field, value) != true)) {
                    this.rG_DECAL_ISSUE_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_DECAL_ISSUE_DATE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
        public string RG_REG_EQUIPMENT_NO_1 {
            get {
                return this.rG_REG_EQUIPMENT_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.rG_REG_EQUIPMENT_NO_1Field, value) != true)) {
                    this.rG_REG_EQUIPMENT_NO_1Field = value;
                    this.RaisePropertyChanged("RG_REG_EQUIPMENT_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=68)]
        public string RG_SCHOOL_NAME {
            get {
                return this.rG_SCHOOL_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.rG_SCHOOL_NAMEField, value) != true)) {
                    this.rG_SCHOOL_NAMEField = value;
                    this.RaisePropertyChanged("RG_SCHOOL_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=69)]
        public int RG_FLEET_NO {
            get {
                return this.rG_FLEET_NOField;
            }
            set {
                if ((this.rG_FLEET_NOField.Equals(value) != true)) {
                    this.rG_FLEET_NOField = value;
                    this.RaisePropertyChanged("RG_FLEET_NO");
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
