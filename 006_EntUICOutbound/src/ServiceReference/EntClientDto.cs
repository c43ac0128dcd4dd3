#pragma warning disable 1591

namespace ServiceReference {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntClientDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Enterprise")]
    public class EntClientDto : object {
        private System.DateTime BankEndDateField;
        private string BankRPTCY_FField;
        private System.DateTime BankStartDateField;
        private System.DateTime BedCheckLastDateField;
        private string CachOnly_FField;
        private int Can1Field;
        private string ClientApptypeField;
        private string ContactSupervisorFField;
        private string CredLangPrefField;
        private int CvorField;
        private string ESCROW_ALLOWED_FField;
        private string E_filer_FlgField;
        private System.DateTime IR_Last_DateField;
        private int LegacyIRPNoField;
        private string NSFFlagField;
        private string OfficeIdField;
        private int OwnerRinField;
        private int ParentRinField;
        private string Penalty_YR_QTRField;
        private string RecordRetentionFField;
        private string RefundToEscrowField;
        private System.DateTime RetentionDateField;
        private string RinCoveIndField;
        private int Tin1Field;
        private int canField;
        private string clientAppTypeField;
        private string clientStatusField;
        private string clientTypeField;
        private string commentField;
        private int dupCanField;
        private int irpLegacyNbrField;
        private System.DateTime lastUpdTsField;
        private string lastUpdUserIdField;
        private string nscExempCodeField;
        private string nscNoField;
        private string prePaidFField;
        private int tinField;
        private string tinTypeField;
        private int uidField;
        private int usdotNoField;
        private string usdotTypeFField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BankEndDate {
            get {
                return this.BankEndDateField;
            }
            set {
                this.BankEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankRPTCY_F {
            get {
                return this.BankRPTCY_FField;
            }
            set {
                this.BankRPTCY_FField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BankStartDate {
            get {
                return this.BankStartDateField;
            }
            set {
                this.BankStartDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BedCheckLastDate {
            get {
                return this.BedCheckLastDateField;
            }
            set {
                this.BedCheckLastDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CachOnly_F {
            get {
                return this.CachOnly_FField;
            }
            set {
                this.CachOnly_FField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Can1 {
            get {
                return this.Can1Field;
            }
            set {
                this.Can1Field = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientApptype {
            get {
                return this.ClientApptypeField;
            }
            set {
                this.ClientApptypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactSupervisorF {
            get {
                return this.ContactSupervisorFField;
            }
            set {
                this.ContactSupervisorFField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CredLangPref {
            get {
                return this.CredLangPrefField;
            }
            set {
                this.CredLangPrefField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Cvor {
            get {
                return this.CvorField;
            }
            set {
                this.CvorField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ESCROW_ALLOWED_F {
            get {
                return this.ESCROW_ALLOWED_FField;
            }
            set {
                this.ESCROW_ALLOWED_FField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string E_filer_Flg {
            get {
                return this.E_filer_FlgField;
            }
            set {
                this.E_filer_FlgField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime IR_Last_Date {
            get {
                return this.IR_Last_DateField;
            }
            set {
                this.IR_Last_DateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LegacyIRPNo {
            get {
                return this.LegacyIRPNoField;
            }
            set {
                this.LegacyIRPNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NSFFlag {
            get {
                return this.NSFFlagField;
            }
            set {
                this.NSFFlagField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.OfficeIdField;
            }
            set {
                this.OfficeIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OwnerRin {
            get {
                return this.OwnerRinField;
            }
            set {
                this.OwnerRinField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentRin {
            get {
                return this.ParentRinField;
            }
            set {
                this.ParentRinField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Penalty_YR_QTR {
            get {
                return this.Penalty_YR_QTRField;
            }
            set {
                this.Penalty_YR_QTRField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordRetentionF {
            get {
                return this.RecordRetentionFField;
            }
            set {
                this.RecordRetentionFField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundToEscrow {
            get {
                return this.RefundToEscrowField;
            }
            set {
                this.RefundToEscrowField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RetentionDate {
            get {
                return this.RetentionDateField;
            }
            set {
                this.RetentionDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RinCoveInd {
            get {
                return this.RinCoveIndField;
            }
            set {
                this.RinCoveIndField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tin1 {
            get {
                return this.Tin1Field;
            }
            set {
                this.Tin1Field = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int can {
            get {
                return this.canField;
            }
            set {
                this.canField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string clientAppType {
            get {
                return this.clientAppTypeField;
            }
            set {
                this.clientAppTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string clientStatus {
            get {
                return this.clientStatusField;
            }
            set {
                this.clientStatusField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string clientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dupCan {
            get {
                return this.dupCanField;
            }
            set {
                this.dupCanField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int irpLegacyNbr {
            get {
                return this.irpLegacyNbrField;
            }
            set {
                this.irpLegacyNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime lastUpdTs {
            get {
                return this.lastUpdTsField;
            }
            set {
                this.lastUpdTsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lastUpdUserId {
            get {
                return this.lastUpdUserIdField;
            }
            set {
                this.lastUpdUserIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nscExempCode {
            get {
                return this.nscExempCodeField;
            }
            set {
                this.nscExempCodeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nscNo {
            get {
                return this.nscNoField;
            }
            set {
                this.nscNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string prePaidF {
            get {
                return this.prePaidFField;
            }
            set {
                this.prePaidFField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tin {
            get {
                return this.tinField;
            }
            set {
                this.tinField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tinType {
            get {
                return this.tinTypeField;
            }
            set {
                this.tinTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int uid {
            get {
                return this.uidField;
            }
            set {
                this.uidField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int usdotNo {
            get {
                return this.usdotNoField;
            }
            set {
                this.usdotNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string usdotTypeF {
            get {
                return this.usdotTypeFField;
            }
            set {
                this.usdotTypeFField = value;
            }
        }
    }
}

#pragma warning restore 1591
