/*
 * Holds one record in the shape a WCF service exchanges through DataContractSerializer. Each
 * public property wraps a private backing field and is tagged as a data member, so the serializer
 * reads and writes values through the property accessors. Every setter first compares the incoming
 * value with the stored one. Only when they differ does it store the value and call
 * RaisePropertyChanged with the property's name, which notifies any PropertyChanged subscribers.
 * There is no constructor logic or validation, so each member starts at its type's default and
 * setters can be called in any order.
 */
namespace CredentialPrinting.CredentialAssignService {
    using System.Runtime.Serialization;
    using System;


    /// <summary>
    /// The Name and Namespace here, together with the property names, form the XML element names
    /// the serializer expects, so changing any of them makes this type stop matching the data the
    /// service sends or accepts.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="McsIrCredAssignDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Phoenix")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class McsIrCredAssignDto : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Backing fields carry no DataMember attribute, so the serializer touches them only
        /// through the properties. An unset value-type member serializes as its default, for
        /// example 0 for the int fields and DateTime.MinValue for the DateTime fields, while an
        /// unset string is null.
        /// </summary>
        private int AccountNbrField;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private string DocRefNbrField;
        
        private string DocTypeField;
        
        private short FlExpCcyyField;
        
        private short FlExpMmField;
        
        private short FlNbrField;
        
        private System.DateTime InvoiceDateField;
        
        private int InvoiceNoField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private string LegalNameField;
        
        private string Mv1Field;
        
        private string Mv2Field;
        
        private string OfficeIdField;
        
        private System.DateTime PaymentDateField;
        
        private string PermitNbrField;
        
        private string PlateNbrField;
        
        private bool SelectedForPrintField;
        
        private string StatusField;
        
        private string StkrNbrField;
        
        private short SupNbrField;
        
        private string SuppStatusField;
        
        private string SuppTypeField;
        
        private System.DateTime SuppeDateField;
        
        private int SysVinField;
        
        private int UidField;
        
        private string UnitNbrField;
        
        private int VehIdField;
        
        private string VinField;
        
        /// <summary>
        /// DataMember without an Order means DataContractSerializer writes and expects these
        /// members in alphabetical order of name. Because no IsRequired is given, a missing element
        /// on input leaves that member at its default instead of failing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNbr {
            get {
                return this.AccountNbrField;
            }
            set {
                // Value types are compared with Equals, so assigning the same number again, for
                // example setting AccountNbr to 5 when it already holds 5, stores nothing and
                // raises no event.
                if ((this.AccountNbrField.Equals(value) != true)) {
                    this.AccountNbrField = value;
                    this.RaisePropertyChanged("AccountNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTs {
            get {
                return this.CreateTsField;
            }
            set {
                // DateTime.Equals compares only Ticks and ignores Kind. A value that differs from
                // the stored one only in Kind, such as Utc versus Local with identical ticks, is
                // therefore skipped, and the stored value keeps its old Kind.
                if ((this.CreateTsField.Equals(value) != true)) {
                    this.CreateTsField = value;
                    this.RaisePropertyChanged("CreateTs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUserid {
            get {
                return this.CreateUseridField;
            }
            set {
                // Strings are compared by reference, not by content. A different string instance
                // holding the same characters is still stored and raises the event, while the
                // identical instance, or null when the field is already null, changes nothing and
                // raises nothing.
                if ((object.ReferenceEquals(this.CreateUseridField, value) != true)) {
                    this.CreateUseridField = value;
                    this.RaisePropertyChanged("CreateUserid");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DocRefNbr {
            get {
                return this.DocRefNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.DocRefNbrField, value) != true)) {
                    this.DocRefNbrField = value;
                    this.RaisePropertyChanged("DocRefNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DocType {
            get {
                return this.DocTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeField, value) != true)) {
                    this.DocTypeField = value;
                    this.RaisePropertyChanged("DocType");
                }
            }
        }
        
        /// <summary>
        /// FlExpCcyy, FlExpMm, FlNbr and SupNbr are short, so each holds only -32768 to 32767. The
        /// setter adds no range checking beyond the type, so zero and negative values are stored as
        /// given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short FlExpCcyy {
            get {
                return this.FlExpCcyyField;
            }
            set {
                if ((this.FlExpCcyyField.Equals(value) != true)) {
                    this.FlExpCcyyField = value;
                    this.RaisePropertyChanged("FlExpCcyy");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short FlExpMm {
            get {
                return this.FlExpMmField;
            }
            set {
                if ((this.FlExpMmField.Equals(value) != true)) {
                    this.FlExpMmField = value;
                    this.RaisePropertyChanged("FlExpMm");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short FlNbr {
            get {
                return this.FlNbrField;
            }
            set {
                if ((this.FlNbrField.Equals(value) != true)) {
                    this.FlNbrField = value;
                    this.RaisePropertyChanged("FlNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InvoiceDate {
            get {
                return this.InvoiceDateField;
            }
            set {
                if ((this.InvoiceDateField.Equals(value) != true)) {
                    this.InvoiceDateField = value;
                    this.RaisePropertyChanged("InvoiceDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InvoiceNo {
            get {
                return this.InvoiceNoField;
            }
            set {
                if ((this.InvoiceNoField.Equals(value) != true)) {
                    this.InvoiceNoField = value;
                    this.RaisePropertyChanged("InvoiceNo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get {
                return this.LastUpdTsField;
            }
            set {
                if ((this.LastUpdTsField.Equals(value) != true)) {
                    this.LastUpdTsField = value;
                    this.RaisePropertyChanged("LastUpdTs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserid {
            get {
                return this.LastUpdUseridField;
            }
            set {
                if ((object.ReferenceEquals(this.LastUpdUseridField, value) != true)) {
                    this.LastUpdUseridField = value;
                    this.RaisePropertyChanged("LastUpdUserid");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LegalName {
            get {
                return this.LegalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LegalNameField, value) != true)) {
                    this.LegalNameField = value;
                    this.RaisePropertyChanged("LegalName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Mv1 {
            get {
                return this.Mv1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Mv1Field, value) != true)) {
                    this.Mv1Field = value;
                    this.RaisePropertyChanged("Mv1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Mv2 {
            get {
                return this.Mv2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Mv2Field, value) != true)) {
                    this.Mv2Field = value;
                    this.RaisePropertyChanged("Mv2");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.OfficeIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeIdField, value) != true)) {
                    this.OfficeIdField = value;
                    this.RaisePropertyChanged("OfficeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PaymentDate {
            get {
                return this.PaymentDateField;
            }
            set {
                if ((this.PaymentDateField.Equals(value) != true)) {
                    this.PaymentDateField = value;
                    this.RaisePropertyChanged("PaymentDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitNbr {
            get {
                return this.PermitNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.PermitNbrField, value) != true)) {
                    this.PermitNbrField = value;
                    this.RaisePropertyChanged("PermitNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PlateNbr {
            get {
                return this.PlateNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.PlateNbrField, value) != true)) {
                    this.PlateNbrField = value;
                    this.RaisePropertyChanged("PlateNbr");
                }
            }
        }
        
        /// <summary>
        /// This is the only bool member. Setting it to true when it already holds true raises
        /// nothing, so a listener sees one notification per real change rather than one per
        /// assignment.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SelectedForPrint {
            get {
                return this.SelectedForPrintField;
            }
            set {
                if ((this.SelectedForPrintField.Equals(value) != true)) {
                    this.SelectedForPrintField = value;
                    this.RaisePropertyChanged("SelectedForPrint");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StkrNbr {
            get {
                return this.StkrNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.StkrNbrField, value) != true)) {
                    this.StkrNbrField = value;
                    this.RaisePropertyChanged("StkrNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short SupNbr {
            get {
                return this.SupNbrField;
            }
            set {
                if ((this.SupNbrField.Equals(value) != true)) {
                    this.SupNbrField = value;
                    this.RaisePropertyChanged("SupNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppStatus {
            get {
                return this.SuppStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.SuppStatusField, value) != true)) {
                    this.SuppStatusField = value;
                    this.RaisePropertyChanged("SuppStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppType {
            get {
                return this.SuppTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SuppTypeField, value) != true)) {
                    this.SuppTypeField = value;
                    this.RaisePropertyChanged("SuppType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SuppeDate {
            get {
                return this.SuppeDateField;
            }
            set {
                if ((this.SuppeDateField.Equals(value) != true)) {
                    this.SuppeDateField = value;
                    this.RaisePropertyChanged("SuppeDate");
                }
            }
        }
        
        /// <summary>
        /// SysVin, Uid and VehId are plain ints with no uniqueness or nonzero check here. Because
        /// zero is both the default and an accepted value, a zero cannot distinguish an unset
        /// member from one explicitly set to zero.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SysVin {
            get {
                return this.SysVinField;
            }
            set {
                if ((this.SysVinField.Equals(value) != true)) {
                    this.SysVinField = value;
                    this.RaisePropertyChanged("SysVin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Uid {
            get {
                return this.UidField;
            }
            set {
                if ((this.UidField.Equals(value) != true)) {
                    this.UidField = value;
                    this.RaisePropertyChanged("Uid");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitNbr {
            get {
                return this.UnitNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitNbrField, value) != true)) {
                    this.UnitNbrField = value;
                    this.RaisePropertyChanged("UnitNbr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int VehId {
            get {
                return this.VehIdField;
            }
            set {
                if ((this.VehIdField.Equals(value) != true)) {
                    this.VehIdField = value;
                    this.RaisePropertyChanged("VehId");
                }
            }
        }
        
        /// <summary>
        /// Vin is a string, unlike the int SysVin, so it follows the reference-equality rule
        /// described above and may be null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Vin {
            get {
                return this.VinField;
            }
            set {
                if ((object.ReferenceEquals(this.VinField, value) != true)) {
                    this.VinField = value;
                    this.RaisePropertyChanged("Vin");
                }
            }
        }
        
        /// <summary>
        /// A field-like event, which holds a reference to each subscribed handler's target. It
        /// keeps those subscribers reachable for as long as this object lives, unless they
        /// unsubscribe with -=.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// When adding or renaming a property, the literal passed here must match the property name
        /// exactly, because nothing checks it at compile time and listeners filter on that string.
        /// The method is protected, so a derived class can raise notifications for its own members.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local first. If a handler is removed on another thread
            // between the null check and the call, the call still invokes the snapshot instead of
            // a field that has become null.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the event field is null, and the method returns without
            // allocating event arguments.
            if ((propertyChanged != null)) {
                // The sender is this instance and the arguments carry only the property name, not
                // the old or new value, so a listener must read the property again to get the new
                // value.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
