/*
 * Defines the XML data contracts for one request and one reply, which the data-contract serializer
 * reads and writes under the contract namespace. RG01CREG_request_data holds a required integer
 * customer number followed by nine optional strings. RG01CREG_reply_msg holds three required short
 * values, then an optional header object and an optional array of data rows. Both classes keep
 * unrecognised incoming elements in ExtensionData so a read-then-write round trip keeps them. Each
 * setter raises PropertyChanged only when the stored value changes, and the two classes share no
 * state.
 */
namespace GenOutBound.RG01CREGProxy {
    /// <summary>
    /// Request payload: set its properties, then hand the object to the serializer, which writes
    /// members in the sequence fixed by the Order values on the DataMember attributes below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="RG01CREG_request_data", Namespace="http://www.elnenor-service.example/PhxWS")]
    public class RG01CREG_request_data : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized, so binary formatting through the Serializable attribute skips it;
        /// only the data-contract serializer fills and writes it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// An int, so an unset customer number is 0 rather than absent, and it is still written out
        /// as 0.
        /// </summary>
        private int CU_CUSTOMER_NOField;
        
        /// <summary>
        /// OptionalField lets binary deserialization of an older stream that lacks this field leave
        /// it null instead of failing; every string field below uses the same marking.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_CUSTOMER_CATEGORYField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_BUSINESS_TYPEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_GOVERNMENT_FEE_INDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_DOBField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_SSNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CU_HANDICAP_INDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_ORDER_CODEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_LESSEE_RELATION_CODEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RG_RELATION_DATEField;
        
        /// <summary>
        /// Filled by the serializer with elements it found but could not map to a member, and
        /// written back on the next serialization; hidden from property grids by Browsable(false).
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Required and without an Order, so it is written before every ordered member. Reading XML
        /// without this element throws a SerializationException.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CU_CUSTOMER_NO {
            get {
                return this.CU_CUSTOMER_NOField;
            }
            set {
                // Value comparison: assigning the same number twice raises PropertyChanged only
                // the first time.
                if ((this.CU_CUSTOMER_NOField.Equals(value) != true)) {
                    this.CU_CUSTOMER_NOField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_NO");
                }
            }
        }
        
        /// <summary>
        /// EmitDefaultValue=false means a null string produces no element at all, while an empty
        /// string still produces an empty element; Order 1 through 9 fixes the sequence of these
        /// optional strings.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CU_CUSTOMER_CATEGORY {
            get {
                return this.CU_CUSTOMER_CATEGORYField;
            }
            set {
                // Reference comparison, not string equality: assigning a different string instance
                // with the same text still counts as a change and raises PropertyChanged, while
                // reassigning the same instance does not.
                if ((object.ReferenceEquals(this.CU_CUSTOMER_CATEGORYField, value) != true)) {
                    this.CU_CUSTOMER_CATEGORYField = value;
                    this.RaisePropertyChanged("CU_CUSTOMER_CATEGORY");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        /// <summary>
        /// Order 9 places this element last in the request; a new member that must follow it needs
        /// a higher Order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        /// <summary>
        /// Raised by every setter after it stores a changed value, carrying the property name as a
        /// literal string.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by all setters; with no subscribers it does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler that unsubscribes on another
            // thread between the null check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Reply payload, filled by the serializer from the incoming XML; its header and data members
    /// use types defined elsewhere in this namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="RG01CREG_reply_msg", Namespace="http://www.elnenor-service.example/PhxWS")]
    public class RG01CREG_reply_msg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same handling as the request's extension data: skipped by binary formatting, filled only
        /// by data-contract reading.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The three short fields carry no OptionalField marking and default to 0.
        /// </summary>
        private short dci_error_codeField;
        
        private short dci_row_countField;
        
        private short dci_more_rowsField;
        
        /// <summary>
        /// Optional header and rows: when the reply omits these elements, the fields stay null, so
        /// callers must check for null before use.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private RG01CREG_reply_header headerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private RG01CREG_reply_data[] dataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Required and without an Order, like dci_row_count; unordered members come first in
        /// alphabetical order, so the reply reads dci_error_code, dci_row_count, dci_more_rows,
        /// header, data.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short dci_error_code {
            get {
                return this.dci_error_codeField;
            }
            set {
                // Value comparison on a short, so only an actual change in the code raises
                // PropertyChanged.
                if ((this.dci_error_codeField.Equals(value) != true)) {
                    this.dci_error_codeField = value;
                    this.RaisePropertyChanged("dci_error_code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Order 2 places it after the two unordered required members; the missing Order 1 does not
        /// matter because only relative order counts.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        /// <summary>
        /// A null header is not written; the setter compares references, so changing fields inside
        /// the same header object raises nothing here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public RG01CREG_reply_header header {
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
        
        /// <summary>
        /// Compared by reference as well: replacing elements inside the current array raises no
        /// notification, only assigning a different array does. A null array writes nothing, while
        /// an empty array writes an empty element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public RG01CREG_reply_data[] data {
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
        
        /// <summary>
        /// Same copy-then-invoke pattern as the request class; with no subscribers a setter only
        /// stores the value.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
