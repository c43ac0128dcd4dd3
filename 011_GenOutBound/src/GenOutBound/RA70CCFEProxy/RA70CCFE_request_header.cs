namespace GenOutBound.RA70CCFEProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RA70CCFE_request_header", Namespace="http://www.vehicleagency.example/PhxWS")]
    [System.SerializableAttribute()]
    public class RA70CCFE_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        private string RA_SERVICE_TYPEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_SERVICE_TYPE_1Field;

        private int RA_STRANS_NOField;

        private int RA_STRANS_NO_1Field;

        private int CU_CUSTOMER_NOField;

        private int TI_VEHICLE_NOField;

        private int TI_VEHICLE_NO_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_VINField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_VIN_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_NOField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPE_1Field;

        private int RG_REGISTRATION_NOField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_NOField;

        private short RG_PLATE_YEARField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASSField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_ISSUE_DATEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_EXPIRATION_DTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_NO_1Field;

        private short RG_PLATE_YEAR_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASS_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_ISSUE_DATE_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DT_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_DECAL_EXPIRATION_DT_1Field;

        private int DE_DEMO_PLATES_ISSUEDField;

        private long DL_LICENSE_NOField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_DL_TEST_FEE_INDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_DL_APP_FEE_INDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_DL_CREDENTIAL_INDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_OPERATION_DATEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_OPERATION_DATE_1Field;

        private int RG_GVWField;

        private int RG_GVW_1Field;

        private int RG_REGISTRATION_NO_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_INFO_DOC_TYPEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_TYPEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_SUFFIXField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_CALC_INDField;

        private int RA_TOT_PLATES_ISSUEDField;

        private int RA_PRIOR_PLATES_ISSUEDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_POSTAGE_INDField;

        private int RA_REG_CARD_NUMBERField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_UIM_FEE_INDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_REPLACE_CODEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_POSTAGE_IND_1Field;

        private int RA_REG_CARD_NUMBER_1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_UIM_FEE_IND_1Field;

        private int RA_STRANS_NO_2Field;

        private int RG_GVW_2Field;

        private int RG_GVW_3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_PROGRAM_GRP_CDField;

        private int RA_ENDORSEMENT_NOField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RA_FEE_TYPEField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPE_2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_VEHICLE_TYPE_3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASS_2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_CLASS_3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DT_2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PLATE_EXPIRATION_DT_3Field;

        private decimal RA_FEE_AMOUNTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_PRINT_INDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_PURCHASE_DATEField;

        private int FR_COMPLIANCE_NOField;
        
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
        public string RA_SERVICE_TYPE {
            get {
                return this.RA_SERVICE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_SERVICE_TYPEField, value) != true)) {
                    this.RA_SERVICE_TYPEField = value;
                    this.RaisePropertyChanged("RA_SERVICE_TYPE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string RA_SERVICE_TYPE_1 {
            get {
                return this.RA_SERVICE_TYPE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RA_SERVICE_TYPE_1Field, value) != true)) {
                    this.RA_SERVICE_TYPE_1Field = value;
                    this.RaisePropertyChanged("RA_SERVICE_TYPE_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int RA_STRANS_NO_1 {
            get {
                return this.RA_STRANS_NO_1Field;
            }
            set {
                if ((this.RA_STRANS_NO_1Field.Equals(value) != true)) {
                    this.RA_STRANS_NO_1Field = value;
                    this.RaisePropertyChanged("RA_STRANS_NO_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public int TI_VEHICLE_NO_1 {
            get {
                return this.TI_VEHICLE_NO_1Field;
            }
            set {
                if ((this.TI_VEHICLE_NO_1Field.Equals(value) != true)) {
                    this.TI_VEHICLE_NO_1Field = value;
                    this.RaisePropertyChanged("TI_VEHICLE_NO_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string TI_VIN_1 {
            get {
                return this.TI_VIN_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.TI_VIN_1Field, value) != true)) {
                    this.TI_VIN_1Field = value;
                    this.RaisePropertyChanged("TI_VIN_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public short RG_PLATE_YEAR_1 {
            get {
                return this.RG_PLATE_YEAR_1Field;
            }
            set {
                if ((this.RG_PLATE_YEAR_1Field.Equals(value) != true)) {
                    this.RG_PLATE_YEAR_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_YEAR_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string RG_PLATE_ISSUE_DATE_1 {
            get {
                return this.RG_PLATE_ISSUE_DATE_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_ISSUE_DATE_1Field, value) != true)) {
                    this.RG_PLATE_ISSUE_DATE_1Field = value;
                    this.RaisePropertyChanged("RG_PLATE_ISSUE_DATE_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public int DE_DEMO_PLATES_ISSUED {
            get {
                return this.DE_DEMO_PLATES_ISSUEDField;
            }
            set {
                if ((this.DE_DEMO_PLATES_ISSUEDField.Equals(value) != true)) {
                    this.DE_DEMO_PLATES_ISSUEDField = value;
                    this.RaisePropertyChanged("DE_DEMO_PLATES_ISSUED");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public string RA_DL_TEST_FEE_IND {
            get {
                return this.RA_DL_TEST_FEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_DL_TEST_FEE_INDField, value) != true)) {
                    this.RA_DL_TEST_FEE_INDField = value;
                    this.RaisePropertyChanged("RA_DL_TEST_FEE_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string RA_DL_APP_FEE_IND {
            get {
                return this.RA_DL_APP_FEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_DL_APP_FEE_INDField, value) != true)) {
                    this.RA_DL_APP_FEE_INDField = value;
                    this.RaisePropertyChanged("RA_DL_APP_FEE_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public string RA_DL_CREDENTIAL_IND {
            get {
                return this.RA_DL_CREDENTIAL_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_DL_CREDENTIAL_INDField, value) != true)) {
                    this.RA_DL_CREDENTIAL_INDField = value;
                    this.RaisePropertyChanged("RA_DL_CREDENTIAL_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public int RG_REGISTRATION_NO_1 {
            get {
                return this.RG_REGISTRATION_NO_1Field;
            }
            set {
                if ((this.RG_REGISTRATION_NO_1Field.Equals(value) != true)) {
                    this.RG_REGISTRATION_NO_1Field = value;
                    this.RaisePropertyChanged("RG_REGISTRATION_NO_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string RA_INFO_DOC_TYPE {
            get {
                return this.RA_INFO_DOC_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_INFO_DOC_TYPEField, value) != true)) {
                    this.RA_INFO_DOC_TYPEField = value;
                    this.RaisePropertyChanged("RA_INFO_DOC_TYPE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
        public string RA_CALC_IND {
            get {
                return this.RA_CALC_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_CALC_INDField, value) != true)) {
                    this.RA_CALC_INDField = value;
                    this.RaisePropertyChanged("RA_CALC_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=51)]
        public int RA_TOT_PLATES_ISSUED {
            get {
                return this.RA_TOT_PLATES_ISSUEDField;
            }
            set {
                if ((this.RA_TOT_PLATES_ISSUEDField.Equals(value) != true)) {
                    this.RA_TOT_PLATES_ISSUEDField = value;
                    this.RaisePropertyChanged("RA_TOT_PLATES_ISSUED");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=52)]
        public int RA_PRIOR_PLATES_ISSUED {
            get {
                return this.RA_PRIOR_PLATES_ISSUEDField;
            }
            set {
                if ((this.RA_PRIOR_PLATES_ISSUEDField.Equals(value) != true)) {
                    this.RA_PRIOR_PLATES_ISSUEDField = value;
                    this.RaisePropertyChanged("RA_PRIOR_PLATES_ISSUED");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=53)]
        public string RA_POSTAGE_IND {
            get {
                return this.RA_POSTAGE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_POSTAGE_INDField, value) != true)) {
                    this.RA_POSTAGE_INDField = value;
                    this.RaisePropertyChanged("RA_POSTAGE_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public int RA_REG_CARD_NUMBER {
            get {
                return this.RA_REG_CARD_NUMBERField;
            }
            set {
                if ((this.RA_REG_CARD_NUMBERField.Equals(value) != true)) {
                    this.RA_REG_CARD_NUMBERField = value;
                    this.RaisePropertyChanged("RA_REG_CARD_NUMBER");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=55)]
        public string RA_UIM_FEE_IND {
            get {
                return this.RA_UIM_FEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_UIM_FEE_INDField, value) != true)) {
                    this.RA_UIM_FEE_INDField = value;
                    this.RaisePropertyChanged("RA_UIM_FEE_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=56)]
        public string RA_REPLACE_CODE {
            get {
                return this.RA_REPLACE_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_REPLACE_CODEField, value) != true)) {
                    this.RA_REPLACE_CODEField = value;
                    this.RaisePropertyChanged("RA_REPLACE_CODE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=57)]
        public string RA_POSTAGE_IND_1 {
            get {
                return this.RA_POSTAGE_IND_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RA_POSTAGE_IND_1Field, value) != true)) {
                    this.RA_POSTAGE_IND_1Field = value;
                    this.RaisePropertyChanged("RA_POSTAGE_IND_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public int RA_REG_CARD_NUMBER_1 {
            get {
                return this.RA_REG_CARD_NUMBER_1Field;
            }
            set {
                if ((this.RA_REG_CARD_NUMBER_1Field.Equals(value) != true)) {
                    this.RA_REG_CARD_NUMBER_1Field = value;
                    this.RaisePropertyChanged("RA_REG_CARD_NUMBER_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=59)]
        public string RA_UIM_FEE_IND_1 {
            get {
                return this.RA_UIM_FEE_IND_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RA_UIM_FEE_IND_1Field, value) != true)) {
                    this.RA_UIM_FEE_IND_1Field = value;
                    this.RaisePropertyChanged("RA_UIM_FEE_IND_1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public int RA_STRANS_NO_2 {
            get {
                return this.RA_STRANS_NO_2Field;
            }
            set {
                if ((this.RA_STRANS_NO_2Field.Equals(value) != true)) {
                    this.RA_STRANS_NO_2Field = value;
                    this.RaisePropertyChanged("RA_STRANS_NO_2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=61)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public int RG_GVW_3 {
            get {
                return this.RG_GVW_3Field;
            }
            set {
                if ((this.RG_GVW_3Field.Equals(value) != true)) {
                    this.RG_GVW_3Field = value;
                    this.RaisePropertyChanged("RG_GVW_3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=63)]
        public string RA_PROGRAM_GRP_CD {
            get {
                return this.RA_PROGRAM_GRP_CDField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_PROGRAM_GRP_CDField, value) != true)) {
                    this.RA_PROGRAM_GRP_CDField = value;
                    this.RaisePropertyChanged("RA_PROGRAM_GRP_CD");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=64)]
        public int RA_ENDORSEMENT_NO {
            get {
                return this.RA_ENDORSEMENT_NOField;
            }
            set {
                if ((this.RA_ENDORSEMENT_NOField.Equals(value) != true)) {
                    this.RA_ENDORSEMENT_NOField = value;
                    this.RaisePropertyChanged("RA_ENDORSEMENT_NO");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=65)]
        public string RA_FEE_TYPE {
            get {
                return this.RA_FEE_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RA_FEE_TYPEField, value) != true)) {
                    this.RA_FEE_TYPEField = value;
                    this.RaisePropertyChanged("RA_FEE_TYPE");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=66)]
        public string RG_VEHICLE_TYPE_2 {
            get {
                return this.RG_VEHICLE_TYPE_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_VEHICLE_TYPE_2Field, value) != true)) {
                    this.RG_VEHICLE_TYPE_2Field = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE_2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=67)]
        public string RG_VEHICLE_TYPE_3 {
            get {
                return this.RG_VEHICLE_TYPE_3Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_VEHICLE_TYPE_3Field, value) != true)) {
                    this.RG_VEHICLE_TYPE_3Field = value;
                    this.RaisePropertyChanged("RG_VEHICLE_TYPE_3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=68)]
        public string RG_PLATE_CLASS_2 {
            get {
                return this.RG_PLATE_CLASS_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_CLASS_2Field, value) != true)) {
                    this.RG_PLATE_CLASS_2Field = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS_2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=69)]
        public string RG_PLATE_CLASS_3 {
            get {
                return this.RG_PLATE_CLASS_3Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_CLASS_3Field, value) != true)) {
                    this.RG_PLATE_CLASS_3Field = value;
                    this.RaisePropertyChanged("RG_PLATE_CLASS_3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=70)]
        public string RG_PLATE_EXPIRATION_DT_2 {
            get {
                return this.RG_PLATE_EXPIRATION_DT_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXPIRATION_DT_2Field, value) != true)) {
                    this.RG_PLATE_EXPIRATION_DT_2Field = value;
                    this.RaisePropertyChanged("RG_PLATE_EXPIRATION_DT_2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=71)]
        public string RG_PLATE_EXPIRATION_DT_3 {
            get {
                return this.RG_PLATE_EXPIRATION_DT_3Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_PLATE_EXPIRATION_DT_3Field, value) != true)) {
                    this.RG_PLATE_EXPIRATION_DT_3Field = value;
                    this.RaisePropertyChanged("RG_PLATE_EXPIRATION_DT_3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=72)]
        public decimal RA_FEE_AMOUNT {
            get {
                return this.RA_FEE_AMOUNTField;
            }
            set {
                if ((this.RA_FEE_AMOUNTField.Equals(value) != true)) {
                    this.RA_FEE_AMOUNTField = value;
                    this.RaisePropertyChanged("RA_FEE_AMOUNT");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=73)]
        public string TI_TITLE_PRINT_IND {
            get {
                return this.TI_TITLE_PRINT_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_PRINT_INDField, value) != true)) {
                    this.TI_TITLE_PRINT_INDField = value;
                    this.RaisePropertyChanged("TI_TITLE_PRINT_IND");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=74)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=75)]
        public int FR_COMPLIANCE_NO {
            get {
                return this.FR_COMPLIANCE_NOField;
            }
            set {
                if ((this.FR_COMPLIANCE_NOField.Equals(value) != true)) {
                    this.FR_COMPLIANCE_NOField = value;
                    this.RaisePropertyChanged("FR_COMPLIANCE_NO");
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
