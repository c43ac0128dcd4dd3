namespace GenOutBound.VC20CMLCProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VC20CMLC_request_msg", Namespace="http://www.agency.example/PhxWS")]
    public partial class VC20CMLC_request_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VC20CMLC_request_header headerField;
        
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
        public VC20CMLC_request_header header {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VC20CMLC_request_header", Namespace="http://www.agency.example/PhxWS")]
    public partial class VC20CMLC_request_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private int CU_CUSTOMER_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VC_LETTER_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_PHONEField;
        
        private decimal MC_AMOUNT_DUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_AUDIT_DISTANCE_PERIODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_IRP_AUDIT_PERIODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_IFTA_AUDIT_PERIODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_DUE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_FILING_BEGIN_PERIODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_FILING_END_PERIODField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_FILING_END_DATEField;
        
        private int MC_FLEET_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_FL_EXP_CCYYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_FL_EXP_MMField;
        
        private decimal MC_INTEREST_DUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_INVOICE_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_LICENSE_EFF_YEARField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_LICENSE_EXP_YEARField;
        
        private decimal MC_PENALTY_DUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_REVOCATION_DATEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_SUSP_DATE1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_SUSP_EFF_DATEField;
        
        private decimal MC_TEAR_NOField;
        
        private decimal MC_TOTAL_AMOUNT_DUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MC_INTEREST_THRU_DATEField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string VC_LETTER_ID {
            get {
                return this.VC_LETTER_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.VC_LETTER_IDField, value) != true)) {
                    this.VC_LETTER_IDField = value;
                    this.RaisePropertyChanged("VC_LETTER_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CU_CUSTOMER_NAME {
            get {
                return this.CU_CUSTOMER_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CU_CUSTOMER_NAMEField, value) != true)) {
                    this.CU_CUSTOMER_NAMEField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public decimal MC_AMOUNT_DUE {
            get {
                return this.MC_AMOUNT_DUEField;
            }
            set {
                if ((this.MC_AMOUNT_DUEField.Equals(value) != true)) {
                    this.MC_AMOUNT_DUEField = value;
                    this.RaisePropertyChanged("MC_AMOUNT_DUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string MC_AUDIT_DISTANCE_PERIOD {
            get {
                return this.MC_AUDIT_DISTANCE_PERIODField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_AUDIT_DISTANCE_PERIODField, value) != true)) {
                    this.MC_AUDIT_DISTANCE_PERIODField = value;
                    this.RaisePropertyChanged("MC_AUDIT_DISTANCE_PERIOD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string MC_IRP_AUDIT_PERIOD {
            get {
                return this.MC_IRP_AUDIT_PERIODField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_IRP_AUDIT_PERIODField, value) != true)) {
                    this.MC_IRP_AUDIT_PERIODField = value;
                    this.RaisePropertyChanged("MC_IRP_AUDIT_PERIOD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string MC_IFTA_AUDIT_PERIOD {
            get {
                return this.MC_IFTA_AUDIT_PERIODField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_IFTA_AUDIT_PERIODField, value) != true)) {
                    this.MC_IFTA_AUDIT_PERIODField = value;
                    this.RaisePropertyChanged("MC_IFTA_AUDIT_PERIOD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string MC_DUE_DATE {
            get {
                return this.MC_DUE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_DUE_DATEField, value) != true)) {
                    this.MC_DUE_DATEField = value;
                    this.RaisePropertyChanged("MC_DUE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string MC_FILING_BEGIN_PERIOD {
            get {
                return this.MC_FILING_BEGIN_PERIODField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_FILING_BEGIN_PERIODField, value) != true)) {
                    this.MC_FILING_BEGIN_PERIODField = value;
                    this.RaisePropertyChanged("MC_FILING_BEGIN_PERIOD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string MC_FILING_END_PERIOD {
            get {
                return this.MC_FILING_END_PERIODField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_FILING_END_PERIODField, value) != true)) {
                    this.MC_FILING_END_PERIODField = value;
                    this.RaisePropertyChanged("MC_FILING_END_PERIOD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string MC_FILING_END_DATE {
            get {
                return this.MC_FILING_END_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_FILING_END_DATEField, value) != true)) {
                    this.MC_FILING_END_DATEField = value;
                    this.RaisePropertyChanged("MC_FILING_END_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public int MC_FLEET_NO {
            get {
                return this.MC_FLEET_NOField;
            }
            set {
                if ((this.MC_FLEET_NOField.Equals(value) != true)) {
                    this.MC_FLEET_NOField = value;
                    this.RaisePropertyChanged("MC_FLEET_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string MC_FL_EXP_CCYY {
            get {
                return this.MC_FL_EXP_CCYYField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_FL_EXP_CCYYField, value) != true)) {
                    this.MC_FL_EXP_CCYYField = value;
                    this.RaisePropertyChanged("MC_FL_EXP_CCYY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string MC_FL_EXP_MM {
            get {
                return this.MC_FL_EXP_MMField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_FL_EXP_MMField, value) != true)) {
                    this.MC_FL_EXP_MMField = value;
                    this.RaisePropertyChanged("MC_FL_EXP_MM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public decimal MC_INTEREST_DUE {
            get {
                return this.MC_INTEREST_DUEField;
            }
            set {
                if ((this.MC_INTEREST_DUEField.Equals(value) != true)) {
                    this.MC_INTEREST_DUEField = value;
                    this.RaisePropertyChanged("MC_INTEREST_DUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string MC_INVOICE_DATE {
            get {
                return this.MC_INVOICE_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_INVOICE_DATEField, value) != true)) {
                    this.MC_INVOICE_DATEField = value;
                    this.RaisePropertyChanged("MC_INVOICE_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string MC_LICENSE_EFF_YEAR {
            get {
                return this.MC_LICENSE_EFF_YEARField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_LICENSE_EFF_YEARField, value) != true)) {
                    this.MC_LICENSE_EFF_YEARField = value;
                    this.RaisePropertyChanged("MC_LICENSE_EFF_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string MC_LICENSE_EXP_YEAR {
            get {
                return this.MC_LICENSE_EXP_YEARField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_LICENSE_EXP_YEARField, value) != true)) {
                    this.MC_LICENSE_EXP_YEARField = value;
                    this.RaisePropertyChanged("MC_LICENSE_EXP_YEAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public decimal MC_PENALTY_DUE {
            get {
                return this.MC_PENALTY_DUEField;
            }
            set {
                if ((this.MC_PENALTY_DUEField.Equals(value) != true)) {
                    this.MC_PENALTY_DUEField = value;
                    this.RaisePropertyChanged("MC_PENALTY_DUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string MC_REVOCATION_DATE {
            get {
                return this.MC_REVOCATION_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_REVOCATION_DATEField, value) != true)) {
                    this.MC_REVOCATION_DATEField = value;
                    this.RaisePropertyChanged("MC_REVOCATION_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string MC_SUSP_DATE1 {
            get {
                return this.MC_SUSP_DATE1Field;
            }
            set {
                if ((object.ReferenceEquals(this.MC_SUSP_DATE1Field, value) != true)) {
                    this.MC_SUSP_DATE1Field = value;
                    this.RaisePropertyChanged("MC_SUSP_DATE1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string MC_SUSP_EFF_DATE {
            get {
                return this.MC_SUSP_EFF_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_SUSP_EFF_DATEField, value) != true)) {
                    this.MC_SUSP_EFF_DATEField = value;
                    this.RaisePropertyChanged("MC_SUSP_EFF_DATE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public decimal MC_TEAR_NO {
            get {
                return this.MC_TEAR_NOField;
            }
            set {
                if ((this.MC_TEAR_NOField.Equals(value) != true)) {
                    this.MC_TEAR_NOField = value;
                    this.RaisePropertyChanged("MC_TEAR_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public decimal MC_TOTAL_AMOUNT_DUE {
            get {
                return this.MC_TOTAL_AMOUNT_DUEField;
            }
            set {
                if ((this.MC_TOTAL_AMOUNT_DUEField.Equals(value) != true)) {
                    this.MC_TOTAL_AMOUNT_DUEField = value;
                    this.RaisePropertyChanged("MC_TOTAL_AMOUNT_DUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public string MC_INTEREST_THRU_DATE {
            get {
                return this.MC_INTEREST_THRU_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.MC_INTEREST_THRU_DATEField, value) != true)) {
                    this.MC_INTEREST_THRU_DATEField = value;
                    this.RaisePropertyChanged("MC_INTEREST_THRU_DATE");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VC20CMLC_reply_msg", Namespace="http://www.agency.example/PhxWS")]
    public partial class VC20CMLC_reply_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short dci_error_codeField;
        
        private short dci_row_countField;
        
        private short dci_more_rowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VC20CMLC_reply_header headerField;
        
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
        public VC20CMLC_reply_header header {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VC20CMLC_reply_header", Namespace="http://www.agency.example/PhxWS")]
    public partial class VC20CMLC_reply_header : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private int VC_FILE_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VC_LETTER_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VC_LETTER_TSField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int VC_FILE_NO {
            get {
                return this.VC_FILE_NOField;
            }
            set {
                if ((this.VC_FILE_NOField.Equals(value) != true)) {
                    this.VC_FILE_NOField = value;
                    this.RaisePropertyChanged("VC_FILE_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string VC_LETTER_ID {
            get {
                return this.VC_LETTER_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.VC_LETTER_IDField, value) != true)) {
                    this.VC_LETTER_IDField = value;
                    this.RaisePropertyChanged("VC_LETTER_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string VC_LETTER_TS {
            get {
                return this.VC_LETTER_TSField;
            }
            set {
                if ((object.ReferenceEquals(this.VC_LETTER_TSField, value) != true)) {
                    this.VC_LETTER_TSField = value;
                    this.RaisePropertyChanged("VC_LETTER_TS");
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
