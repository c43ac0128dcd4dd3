namespace GenOutBound.RG03CRSSProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RG03CRSS_request_header", Namespace="http://www.oblarex.com/PhxWS")]
    [System.SerializableAttribute()]
    public partial class RG03CRSS_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        private string RG_FIND_SUSP_STOP_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_REG_SERVICE_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PRIOR_REG_KEYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_FR_SUSP_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_GROUP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_EFF_DATEField;
        
        private int RG_REG_SUSP_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_STATUSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_STATUS_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_REG_SUSP_TYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_CLR_TAX_STOP_INDField;
        
        private short CU_COUNTY_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RENEW_FEE_INDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RENEW_FEE_AMTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_FIND_SUSP_STOP_IND_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_PRIOR_REG_KEY_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_CLR_TAX_STOP_IND_1Field;
        
        private short CU_COUNTY_CODE_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RENEW_FEE_IND_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RENEW_FEE_AMT_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TI_TITLE_NO_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_CLR_TAX_STOP_IND_2Field;
        
        private short CU_COUNTY_CODE_2Field;
        
        private int TI_VEHICLE_NOField;
        
        private int RG_REGISTRATION_NOField;
        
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
        public string RG_FIND_SUSP_STOP_IND {
            get {
                return this.RG_FIND_SUSP_STOP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_FIND_SUSP_STOP_INDField, value) != true)) {
                    this.RG_FIND_SUSP_STOP_INDField = value;
                    this.RaisePropertyChanged("RG_FIND_SUSP_STOP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string TI_REG_SERVICE_IND {
            get {
                return this.TI_REG_SERVICE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.TI_REG_SERVICE_INDField, value) != true)) {
                    this.TI_REG_SERVICE_INDField = value;
                    this.RaisePropertyChanged("TI_REG_SERVICE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string RG_REG_FR_SUSP_IND {
            get {
                return this.RG_REG_FR_SUSP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_FR_SUSP_INDField, value) != true)) {
                    this.RG_REG_FR_SUSP_INDField = value;
                    this.RaisePropertyChanged("RG_REG_FR_SUSP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string RG_REG_SUSP_CODE {
            get {
                return this.RG_REG_SUSP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_CODEField, value) != true)) {
                    this.RG_REG_SUSP_CODEField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string RG_REG_SUSP_GROUP_ID {
            get {
                return this.RG_REG_SUSP_GROUP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_GROUP_IDField, value) != true)) {
                    this.RG_REG_SUSP_GROUP_IDField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_GROUP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string RG_REG_SUSP_EFF_DATE {
            get {
                return this.RG_REG_SUSP_EFF_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_EFF_DATEField, value) != true)) {
                    this.RG_REG_SUSP_EFF_DATEField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_EFF_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public int RG_REG_SUSP_NO {
            get {
                return this.RG_REG_SUSP_NOField;
            }
            set {
                if ((this.RG_REG_SUSP_NOField.Equals(value) != true)) {
                    this.RG_REG_SUSP_NOField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string RG_REG_SUSP_STATUS {
            get {
                return this.RG_REG_SUSP_STATUSField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_STATUSField, value) != true)) {
                    this.RG_REG_SUSP_STATUSField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_STATUS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string RG_REG_SUSP_STATUS_DATE {
            get {
                return this.RG_REG_SUSP_STATUS_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_STATUS_DATEField, value) != true)) {
                    this.RG_REG_SUSP_STATUS_DATEField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_STATUS_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string RG_REG_SUSP_TYPE {
            get {
                return this.RG_REG_SUSP_TYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_REG_SUSP_TYPEField, value) != true)) {
                    this.RG_REG_SUSP_TYPEField = value;
                    this.RaisePropertyChanged("RG_REG_SUSP_TYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string RG_CLR_TAX_STOP_IND {
            get {
                return this.RG_CLR_TAX_STOP_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_CLR_TAX_STOP_INDField, value) != true)) {
                    this.RG_CLR_TAX_STOP_INDField = value;
                    this.RaisePropertyChanged("RG_CLR_TAX_STOP_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string RG_RENEW_FEE_IND {
            get {
                return this.RG_RENEW_FEE_INDField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RENEW_FEE_INDField, value) != true)) {
                    this.RG_RENEW_FEE_INDField = value;
                    this.RaisePropertyChanged("RG_RENEW_FEE_IND");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string RG_RENEW_FEE_AMT {
            get {
                return this.RG_RENEW_FEE_AMTField;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RENEW_FEE_AMTField, value) != true)) {
                    this.RG_RENEW_FEE_AMTField = value;
                    this.RaisePropertyChanged("RG_RENEW_FEE_AMT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string RG_FIND_SUSP_STOP_IND_1 {
            get {
                return this.RG_FIND_SUSP_STOP_IND_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_FIND_SUSP_STOP_IND_1Field, value) != true)) {
                    this.RG_FIND_SUSP_STOP_IND_1Field = value;
                    this.RaisePropertyChanged("RG_FIND_SUSP_STOP_IND_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string RG_CLR_TAX_STOP_IND_1 {
            get {
                return this.RG_CLR_TAX_STOP_IND_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_CLR_TAX_STOP_IND_1Field, value) != true)) {
                    this.RG_CLR_TAX_STOP_IND_1Field = value;
                    this.RaisePropertyChanged("RG_CLR_TAX_STOP_IND_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public short CU_COUNTY_CODE_1 {
            get {
                return this.CU_COUNTY_CODE_1Field;
            }
            set {
                if ((this.CU_COUNTY_CODE_1Field.Equals(value) != true)) {
                    this.CU_COUNTY_CODE_1Field = value;
                    this.RaisePropertyChanged("CU_COUNTY_CODE_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string RG_RENEW_FEE_IND_1 {
            get {
                return this.RG_RENEW_FEE_IND_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RENEW_FEE_IND_1Field, value) != true)) {
                    this.RG_RENEW_FEE_IND_1Field = value;
                    this.RaisePropertyChanged("RG_RENEW_FEE_IND_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string RG_RENEW_FEE_AMT_1 {
            get {
                return this.RG_RENEW_FEE_AMT_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_RENEW_FEE_AMT_1Field, value) != true)) {
                    this.RG_RENEW_FEE_AMT_1Field = value;
                    this.RaisePropertyChanged("RG_RENEW_FEE_AMT_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string TI_TITLE_NO_1 {
            get {
                return this.TI_TITLE_NO_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.TI_TITLE_NO_1Field, value) != true)) {
                    this.TI_TITLE_NO_1Field = value;
                    this.RaisePropertyChanged("TI_TITLE_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string RG_CLR_TAX_STOP_IND_2 {
            get {
                return this.RG_CLR_TAX_STOP_IND_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RG_CLR_TAX_STOP_IND_2Field, value) != true)) {
                    this.RG_CLR_TAX_STOP_IND_2Field = value;
                    this.RaisePropertyChanged("RG_CLR_TAX_STOP_IND_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public short CU_COUNTY_CODE_2 {
            get {
                return this.CU_COUNTY_CODE_2Field;
            }
            set {
                if ((this.CU_COUNTY_CODE_2Field.Equals(value) != true)) {
                    this.CU_COUNTY_CODE_2Field = value;
                    this.RaisePropertyChanged("CU_COUNTY_CODE_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="RG03CRSS_request_data", Namespace="http://www.oblarex.com/PhxWS")]
    [System.SerializableAttribute()]
    public partial class RG03CRSS_request_data : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CU_CUSTOMER_NOField;
        
        private int CU_CUSTOMER_NO_1Field;
        
        private int CU_CUSTOMER_NO_2Field;
        
        private int CU_CUSTOMER_NO_3Field;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CU_CUSTOMER_NO_1 {
            get {
                return this.CU_CUSTOMER_NO_1Field;
            }
            set {
                if ((this.CU_CUSTOMER_NO_1Field.Equals(value) != true)) {
                    this.CU_CUSTOMER_NO_1Field = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CU_CUSTOMER_NO_2 {
            get {
                return this.CU_CUSTOMER_NO_2Field;
            }
            set {
                if ((this.CU_CUSTOMER_NO_2Field.Equals(value) != true)) {
                    this.CU_CUSTOMER_NO_2Field = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CU_CUSTOMER_NO_3 {
            get {
                return this.CU_CUSTOMER_NO_3Field;
            }
            set {
                if ((this.CU_CUSTOMER_NO_3Field.Equals(value) != true)) {
                    this.CU_CUSTOMER_NO_3Field = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO_3");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="RG03CRSS_reply_msg", Namespace="http://www.oblarex.com/PhxWS")]
    [System.SerializableAttribute()]
    public partial class RG03CRSS_reply_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short dci_error_codeField;
        
        private short dci_row_countField;
        
        private short dci_more_rowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RG03CRSS_reply_header headerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RG03CRSS_reply_data[] dataField;
        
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
        public RG03CRSS_reply_header header {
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
        public RG03CRSS_reply_data[] data {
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
