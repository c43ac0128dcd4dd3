#pragma warning disable 1591

namespace ServiceReference {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionContext", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class SessionContext : object {
        private int ApplNbrField;
        private string ApplicationTypeField;
        private System.DateTime AuditEndDateField;
        private int CanField;
        private short CopyFrmPermitMmField;
        private short CopyFrmPermitSupNbrField;
        private int CopyFrmPermitSupSeqNbrField;
        private short CopyFrmPermitYearField;
        private string CurrentActionField;
        private bool DateChangeField;
        private string DisplayPageInCredentialField;
        private string FromProgramField;
        private string HaveToForwardField;
        private string IrpFunctionField;
        private string IsDirectPaymentField;
        private bool IsFRPFleetField;
        private bool IsLastInvRecordField;
        private bool IsOOExtField;
        private bool LoadDimensionChangeField;
        private string MainFrameUserIdField;
        private int PermitAccountNoField;
        private short PermitCcYyField;
        private string PermitCdField;
        private short PermitMmField;
        private string PermitNoField;
        private int PermitSeqNbrField;
        private int PermitSupSeqNoField;
        private string ReportPathField;
        private string RoleField;
        private bool RouteChangeField;
        private int SessionNbrField;
        private string SupCommentField;
        private string SupplementDescField;
        private short SupplementNbrField;
        private string ToProgramField;
        private string UserIdField;
        private string UserThemePrefField;
        private System.DateTime _BusinessDateField;
        private System.DateTime _SubmitDateField;
        private string _UserCultureField;
        private string _UserLangPrefField;
        private string _UserTypeField;
        private string _irpFunctionField;
        private string _tokenValidfromTimeField;
        private bool _validateRenewedOrAddedVehField;
        private string accountNameField;
        private int cartIdField;
        private string csetActivityIdField;
        private string errorMessageFilePathField;
        private short extFleetExpCcYyField;
        private short extFleetExpMmField;
        private short extFleetNumberField;
        private short fleetExpCcYyField;
        private short fleetExpMmField;
        private short fleetNumberField;
        private short fleetNumberFromSelectClientField;
        private string frenchErrorMessageFilePathField;
        private int[] invoiceNbrsField;
        private int invoicenumberField;
        private string ipAddressField;
        private string irpMessageField;
        private string messageToUserField;
        private string moduleNameField;
        private string nscExempCodeField;
        private string nscNoField;
        private string officeIdField;
        private short oldFleetExpCcYyField;
        private short oldFleetExpMmField;
        private short oldFleetNumberField;
        private short oldSupplementNbrField;
        private int ownerRinField;
        private int parentRinField;
        private string phxClientStatusField;
        private string popupNavigatorIdField;
        private string registrantNameField;
        private string reportTitleField;
        private string requestUrlField;
        private int roleIdField;
        private string[] rolesField;
        private string suppStatusField;
        private string suppStatusDescField;
        private string supplementDescHeaderField;
        private int tinField;
        private string tokenValidToTimeField;
        private int transectionIdField;
        private string userIdField;
        private string userNameField;
        private string vehSuppField;
        private string workstationIdField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApplNbr {
            get {
                return this.ApplNbrField;
            }
            set {
                this.ApplNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationType {
            get {
                return this.ApplicationTypeField;
            }
            set {
                this.ApplicationTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AuditEndDate {
            get {
                return this.AuditEndDateField;
            }
            set {
                this.AuditEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Can {
            get {
                return this.CanField;
            }
            set {
                this.CanField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitMm {
            get {
                return this.CopyFrmPermitMmField;
            }
            set {
                this.CopyFrmPermitMmField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitSupNbr {
            get {
                return this.CopyFrmPermitSupNbrField;
            }
            set {
                this.CopyFrmPermitSupNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CopyFrmPermitSupSeqNbr {
            get {
                return this.CopyFrmPermitSupSeqNbrField;
            }
            set {
                this.CopyFrmPermitSupSeqNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitYear {
            get {
                return this.CopyFrmPermitYearField;
            }
            set {
                this.CopyFrmPermitYearField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentAction {
            get {
                return this.CurrentActionField;
            }
            set {
                this.CurrentActionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DateChange {
            get {
                return this.DateChangeField;
            }
            set {
                this.DateChangeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayPageInCredential {
            get {
                return this.DisplayPageInCredentialField;
            }
            set {
                this.DisplayPageInCredentialField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromProgram {
            get {
                return this.FromProgramField;
            }
            set {
                this.FromProgramField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HaveToForward {
            get {
                return this.HaveToForwardField;
            }
            set {
                this.HaveToForwardField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IrpFunction {
            get {
                return this.IrpFunctionField;
            }
            set {
                this.IrpFunctionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsDirectPayment {
            get {
                return this.IsDirectPaymentField;
            }
            set {
                this.IsDirectPaymentField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFRPFleet {
            get {
                return this.IsFRPFleetField;
            }
            set {
                this.IsFRPFleetField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastInvRecord {
            get {
                return this.IsLastInvRecordField;
            }
            set {
                this.IsLastInvRecordField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOOExt {
            get {
                return this.IsOOExtField;
            }
            set {
                this.IsOOExtField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadDimensionChange {
            get {
                return this.LoadDimensionChangeField;
            }
            set {
                this.LoadDimensionChangeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MainFrameUserId {
            get {
                return this.MainFrameUserIdField;
            }
            set {
                this.MainFrameUserIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitAccountNo {
            get {
                return this.PermitAccountNoField;
            }
            set {
                this.PermitAccountNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitCcYy {
            get {
                return this.PermitCcYyField;
            }
            set {
                this.PermitCcYyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCd {
            get {
                return this.PermitCdField;
            }
            set {
                this.PermitCdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitMm {
            get {
                return this.PermitMmField;
            }
            set {
                this.PermitMmField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitNo {
            get {
                return this.PermitNoField;
            }
            set {
                this.PermitNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitSeqNbr {
            get {
                return this.PermitSeqNbrField;
            }
            set {
                this.PermitSeqNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitSupSeqNo {
            get {
                return this.PermitSupSeqNoField;
            }
            set {
                this.PermitSupSeqNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportPath {
            get {
                return this.ReportPathField;
            }
            set {
                this.ReportPathField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Role {
            get {
                return this.RoleField;
            }
            set {
                this.RoleField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RouteChange {
            get {
                return this.RouteChangeField;
            }
            set {
                this.RouteChangeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SessionNbr {
            get {
                return this.SessionNbrField;
            }
            set {
                this.SessionNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupComment {
            get {
                return this.SupCommentField;
            }
            set {
                this.SupCommentField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplementDesc {
            get {
                return this.SupplementDescField;
            }
            set {
                this.SupplementDescField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short SupplementNbr {
            get {
                return this.SupplementNbrField;
            }
            set {
                this.SupplementNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToProgram {
            get {
                return this.ToProgramField;
            }
            set {
                this.ToProgramField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserThemePref {
            get {
                return this.UserThemePrefField;
            }
            set {
                this.UserThemePrefField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime _BusinessDate {
            get {
                return this._BusinessDateField;
            }
            set {
                this._BusinessDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime _SubmitDate {
            get {
                return this._SubmitDateField;
            }
            set {
                this._SubmitDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _UserCulture {
            get {
                return this._UserCultureField;
            }
            set {
                this._UserCultureField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _UserLangPref {
            get {
                return this._UserLangPrefField;
            }
            set {
                this._UserLangPrefField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _UserType {
            get {
                return this._UserTypeField;
            }
            set {
                this._UserTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _irpFunction {
            get {
                return this._irpFunctionField;
            }
            set {
                this._irpFunctionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _tokenValidfromTime {
            get {
                return this._tokenValidfromTimeField;
            }
            set {
                this._tokenValidfromTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool _validateRenewedOrAddedVeh {
            get {
                return this._validateRenewedOrAddedVehField;
            }
            set {
                this._validateRenewedOrAddedVehField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string accountName {
            get {
                return this.accountNameField;
            }
            set {
                this.accountNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int cartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string csetActivityId {
            get {
                return this.csetActivityIdField;
            }
            set {
                this.csetActivityIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorMessageFilePath {
            get {
                return this.errorMessageFilePathField;
            }
            set {
                this.errorMessageFilePathField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short extFleetExpCcYy {
            get {
                return this.extFleetExpCcYyField;
            }
            set {
                this.extFleetExpCcYyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short extFleetExpMm {
            get {
                return this.extFleetExpMmField;
            }
            set {
                this.extFleetExpMmField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short extFleetNumber {
            get {
                return this.extFleetNumberField;
            }
            set {
                this.extFleetNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetExpCcYy {
            get {
                return this.fleetExpCcYyField;
            }
            set {
                this.fleetExpCcYyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetExpMm {
            get {
                return this.fleetExpMmField;
            }
            set {
                this.fleetExpMmField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetNumber {
            get {
                return this.fleetNumberField;
            }
            set {
                this.fleetNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetNumberFromSelectClient {
            get {
                return this.fleetNumberFromSelectClientField;
            }
            set {
                this.fleetNumberFromSelectClientField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string frenchErrorMessageFilePath {
            get {
                return this.frenchErrorMessageFilePathField;
            }
            set {
                this.frenchErrorMessageFilePathField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] invoiceNbrs {
            get {
                return this.invoiceNbrsField;
            }
            set {
                this.invoiceNbrsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int invoicenumber {
            get {
                return this.invoicenumberField;
            }
            set {
                this.invoicenumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string irpMessage {
            get {
                return this.irpMessageField;
            }
            set {
                this.irpMessageField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string messageToUser {
            get {
                return this.messageToUserField;
            }
            set {
                this.messageToUserField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string moduleName {
            get {
                return this.moduleNameField;
            }
            set {
                this.moduleNameField = value;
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
        public string officeId {
            get {
                return this.officeIdField;
            }
            set {
                this.officeIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short oldFleetExpCcYy {
            get {
                return this.oldFleetExpCcYyField;
            }
            set {
                this.oldFleetExpCcYyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short oldFleetExpMm {
            get {
                return this.oldFleetExpMmField;
            }
            set {
                this.oldFleetExpMmField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short oldFleetNumber {
            get {
                return this.oldFleetNumberField;
            }
            set {
                this.oldFleetNumberField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short oldSupplementNbr {
            get {
                return this.oldSupplementNbrField;
            }
            set {
                this.oldSupplementNbrField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ownerRin {
            get {
                return this.ownerRinField;
            }
            set {
                this.ownerRinField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int parentRin {
            get {
                return this.parentRinField;
            }
            set {
                this.parentRinField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string phxClientStatus {
            get {
                return this.phxClientStatusField;
            }
            set {
                this.phxClientStatusField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string popupNavigatorId {
            get {
                return this.popupNavigatorIdField;
            }
            set {
                this.popupNavigatorIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string registrantName {
            get {
                return this.registrantNameField;
            }
            set {
                this.registrantNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string reportTitle {
            get {
                return this.reportTitleField;
            }
            set {
                this.reportTitleField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string requestUrl {
            get {
                return this.requestUrlField;
            }
            set {
                this.requestUrlField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int roleId {
            get {
                return this.roleIdField;
            }
            set {
                this.roleIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] roles {
            get {
                return this.rolesField;
            }
            set {
                this.rolesField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string suppStatus {
            get {
                return this.suppStatusField;
            }
            set {
                this.suppStatusField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string suppStatusDesc {
            get {
                return this.suppStatusDescField;
            }
            set {
                this.suppStatusDescField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string supplementDescHeader {
            get {
                return this.supplementDescHeaderField;
            }
            set {
                this.supplementDescHeaderField = value;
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
        public string tokenValidToTime {
            get {
                return this.tokenValidToTimeField;
            }
            set {
                this.tokenValidToTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int transectionId {
            get {
                return this.transectionIdField;
            }
            set {
                this.transectionIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vehSupp {
            get {
                return this.vehSuppField;
            }
            set {
                this.vehSuppField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string workstationId {
            get {
                return this.workstationIdField;
            }
            set {
                this.workstationIdField = value;
            }
        }
    }
}

#pragma warning restore 1591
