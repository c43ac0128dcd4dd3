namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ODAccountDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public class ODAccountDto : object {
        
        private System.DateTime AcStatEffDtField;
        
        private string AcStatusIndField;
        
        private int AccountNbrField;
        
        private int AccountUIDField;
        
        private string AlertFField;
        
        private System.DateTime BadCheckLastDtField;
        
        private string BatchFField;
        
        private string BlanketFField;
        
        private int CANField;
        
        private int CANUIDField;
        
        private string CarrierNameField;
        
        private decimal CombLiabilityField;
        
        private string CommentField;
        
        private string CourierAcctNbrField;
        
        private string CourierNField;
        
        private string CourierPhField;
        
        private string CourierPhExtField;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private string CredLangPrefField;
        
        private string EmailIndField;
        
        private EntClientDto EntclientDtoField;
        
        private string EscrAllowedFField;
        
        private string ExemptionTypeField;
        
        private string InsCompanyNameField;
        
        private System.DateTime InsExpDtField;
        
        private string InsPolicyNbrField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUserIdField;
        
        private string MonthlyBillField;
        
        private string NsfFField;
        
        private BusinessClientDto ODBusClientDtoField;
        
        private string OfficeIdField;
        
        private string OssOrderField;
        
        private string PermitAppTypeField;
        
        private string PreIssueFField;
        
        private decimal PrepaidThresholdField;
        
        private string PurgeIndField;
        
        private string RefToEscrFField;
        
        private string ServiceLocationField;
        
        private int TINField;
        
        private string TINTypeField;
        
        private int USDOTNoField;
        
        private string ViolationFField;
        
        private System.DateTime VoidDateField;
        
        private string VoidFField;
        
        private string VoidReasonField;

        private string WorkStationIdField;

        public ODAccountDto convertToAspx(Utility.Standard.Dto.OO.ODAccountDto acDto)
        {
            ODAccountDto odActDto = new ODAccountDto();
            if (acDto != null)
            {
                odActDto.AccountNbr = acDto.AccountNbr;
                odActDto.AccountUID = acDto.AccountUID;
                odActDto.AcStatEffDt = acDto.AcStatEffDt;
                odActDto.AcStatusInd = acDto.AcStatusInd;
                odActDto.BadCheckLastDt = acDto.BadCheckLastDt;
                odActDto.BatchF = acDto.BatchF;
                odActDto.BlanketF = acDto.BlanketF;
                odActDto.CAN = acDto.CAN;
                odActDto.CANUID = acDto.CANUID;
                odActDto.CarrierName = acDto.CarrierName;
                odActDto.Comment = acDto.Comment;
                odActDto.CourierAcctNbr = acDto.CourierAcctNbr;
                odActDto.CourierN = acDto.CourierN;
                odActDto.CourierPh = acDto.CourierPh;
                odActDto.CourierPhExt = acDto.CourierPhExt;
                odActDto.CreateTs = acDto.CreateTs;
                odActDto.CreateUserid = acDto.CreateUserid;
                odActDto.CredLangPref = acDto.CredLangPref;
                odActDto.EmailInd = acDto.EmailInd;
                odActDto.EntclientDto = new EntClientDto();
                odActDto.EntclientDto = odActDto.EntclientDto.convertToAspx(acDto.EntclientDto);
                odActDto.WorkStationId = acDto.WorkStationId;
                odActDto.EscrAllowedF = acDto.EscrAllowedF;
                odActDto.ExemptionType = acDto.ExemptionType;
                odActDto.LastUpdTs = acDto.LastUpdTs;
                odActDto.LastUpdUserId = acDto.LastUpdUserId;
                odActDto.MonthlyBill = acDto.MonthlyBill;
                odActDto.NsfF = acDto.NsfF;
                odActDto.ODBusClientDto = new BusinessClientDto();
                odActDto.ODBusClientDto = odActDto.ODBusClientDto.convertToAspx(acDto.ODBusClientDto);
                odActDto.OfficeId = acDto.OfficeId;
                odActDto.PermitAppType = acDto.PermitAppType;
                odActDto.PreIssueF = acDto.PreIssueF;
                odActDto.PrepaidThreshold = acDto.PrepaidThreshold;
                odActDto.RefToEscrF = acDto.RefToEscrF;
                odActDto.ServiceLocation = acDto.ServiceLocation;
                odActDto.TIN = acDto.TIN;
                odActDto.TINType = acDto.TINType;
                odActDto.USDOTNo = acDto.USDOTNo;
                odActDto.ViolationF = acDto.ViolationF;
                odActDto.VoidDate = acDto.VoidDate;
                odActDto.VoidF = acDto.VoidF;
                odActDto.VoidReason = acDto.VoidReason;
                odActDto.AlertF = acDto.AlertF;
                odActDto.InsCompanyName = acDto.InsCompanyName;
                odActDto.InsPolicyNbr = acDto.InsPolicyNbr;
                odActDto.InsExpDt = acDto.InsExpDt;
                odActDto.CombLiability = acDto.CombLiability;
                odActDto.OssOrder = acDto.OssOrder;
            }
            return odActDto;
        }

        public Utility.Standard.Dto.OO.ODAccountDto convertToCore(ODAccountDto acDto)
        {
            Utility.Standard.Dto.OO.ODAccountDto odActDto = new Utility.Standard.Dto.OO.ODAccountDto();
            if (acDto != null)
            {
                odActDto.AccountNbr = acDto.AccountNbr;
                odActDto.AccountUID = acDto.AccountUID;
                odActDto.AcStatEffDt = acDto.AcStatEffDt;
                odActDto.AcStatusInd = acDto.AcStatusInd;
                odActDto.BadCheckLastDt = acDto.BadCheckLastDt;
                odActDto.BatchF = acDto.BatchF;
                odActDto.BlanketF = acDto.BlanketF;
                odActDto.CAN = acDto.CAN;
                odActDto.CANUID = acDto.CANUID;
                odActDto.CarrierName = acDto.CarrierName;
                odActDto.Comment = acDto.Comment;
                odActDto.CourierAcctNbr = acDto.CourierAcctNbr;
                odActDto.CourierN = acDto.CourierN;
                odActDto.CourierPh = acDto.CourierPh;
                odActDto.CourierPhExt = acDto.CourierPhExt;
                odActDto.CreateTs = acDto.CreateTs;
                odActDto.CreateUserid = acDto.CreateUserid;
                odActDto.CredLangPref = acDto.CredLangPref;
                odActDto.EmailInd = acDto.EmailInd;
                odActDto.EntclientDto = acDto.EntclientDto!=null?acDto.EntclientDto.convertToCore(acDto.EntclientDto):null;
                odActDto.WorkStationId = acDto.WorkStationId;
                odActDto.EscrAllowedF = acDto.EscrAllowedF;
                odActDto.ExemptionType = acDto.ExemptionType;
                odActDto.LastUpdTs = acDto.LastUpdTs;
                odActDto.LastUpdUserId = acDto.LastUpdUserId;
                odActDto.MonthlyBill = acDto.MonthlyBill;
                odActDto.NsfF = acDto.NsfF;
                odActDto.ODBusClientDto = acDto.ODBusClientDto!=null?acDto.ODBusClientDto.convertToCore(acDto.ODBusClientDto):null;
                odActDto.OfficeId = acDto.OfficeId;
                odActDto.PermitAppType = acDto.PermitAppType;
                odActDto.PreIssueF = acDto.PreIssueF;
                odActDto.PrepaidThreshold = acDto.PrepaidThreshold;
                odActDto.RefToEscrF = acDto.RefToEscrF;
                odActDto.ServiceLocation = acDto.ServiceLocation;
                odActDto.TIN = acDto.TIN;
                odActDto.TINType = acDto.TINType;
                odActDto.USDOTNo = acDto.USDOTNo;
                odActDto.ViolationF = acDto.ViolationF;
                odActDto.VoidDate = acDto.VoidDate;
                odActDto.VoidF = acDto.VoidF;
                odActDto.VoidReason = acDto.VoidReason;
                odActDto.AlertF = acDto.AlertF;
                odActDto.InsCompanyName = acDto.InsCompanyName;
                odActDto.InsPolicyNbr = acDto.InsPolicyNbr;
                odActDto.InsExpDt = acDto.InsExpDt;
                odActDto.CombLiability = acDto.CombLiability;
                odActDto.OssOrder = acDto.OssOrder;
            }
            return odActDto;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AcStatEffDt {
            get {
                return this.AcStatEffDtField;
            }
            set {
                this.AcStatEffDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcStatusInd {
            get {
                return this.AcStatusIndField;
            }
            set {
                this.AcStatusIndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNbr {
            get {
                return this.AccountNbrField;
            }
            set {
                this.AccountNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountUID {
            get {
                return this.AccountUIDField;
            }
            set {
                this.AccountUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlertF {
            get {
                return this.AlertFField;
            }
            set {
                this.AlertFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BadCheckLastDt {
            get {
                return this.BadCheckLastDtField;
            }
            set {
                this.BadCheckLastDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BatchF {
            get {
                return this.BatchFField;
            }
            set {
                this.BatchFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BlanketF {
            get {
                return this.BlanketFField;
            }
            set {
                this.BlanketFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CAN {
            get {
                return this.CANField;
            }
            set {
                this.CANField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CANUID {
            get {
                return this.CANUIDField;
            }
            set {
                this.CANUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarrierName {
            get {
                return this.CarrierNameField;
            }
            set {
                this.CarrierNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CombLiability {
            get {
                return this.CombLiabilityField;
            }
            set {
                this.CombLiabilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CourierAcctNbr {
            get {
                return this.CourierAcctNbrField;
            }
            set {
                this.CourierAcctNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CourierN {
            get {
                return this.CourierNField;
            }
            set {
                this.CourierNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CourierPh {
            get {
                return this.CourierPhField;
            }
            set {
                this.CourierPhField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CourierPhExt {
            get {
                return this.CourierPhExtField;
            }
            set {
                this.CourierPhExtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTs {
            get {
                return this.CreateTsField;
            }
            set {
                this.CreateTsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUserid {
            get {
                return this.CreateUseridField;
            }
            set {
                this.CreateUseridField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CredLangPref {
            get {
                return this.CredLangPrefField;
            }
            set {
                this.CredLangPrefField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailInd {
            get {
                return this.EmailIndField;
            }
            set {
                this.EmailIndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EntClientDto EntclientDto {
            get {
                return this.EntclientDtoField;
            }
            set {
                this.EntclientDtoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EscrAllowedF {
            get {
                return this.EscrAllowedFField;
            }
            set {
                this.EscrAllowedFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExemptionType {
            get {
                return this.ExemptionTypeField;
            }
            set {
                this.ExemptionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsCompanyName {
            get {
                return this.InsCompanyNameField;
            }
            set {
                this.InsCompanyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InsExpDt {
            get {
                return this.InsExpDtField;
            }
            set {
                this.InsExpDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsPolicyNbr {
            get {
                return this.InsPolicyNbrField;
            }
            set {
                this.InsPolicyNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get {
                return this.LastUpdTsField;
            }
            set {
                this.LastUpdTsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserId {
            get {
                return this.LastUpdUserIdField;
            }
            set {
                this.LastUpdUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonthlyBill {
            get {
                return this.MonthlyBillField;
            }
            set {
                this.MonthlyBillField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NsfF {
            get {
                return this.NsfFField;
            }
            set {
                this.NsfFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BusinessClientDto ODBusClientDto {
            get {
                return this.ODBusClientDtoField;
            }
            set {
                this.ODBusClientDtoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.OfficeIdField;
            }
            set {
                this.OfficeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OssOrder {
            get {
                return this.OssOrderField;
            }
            set {
                this.OssOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitAppType {
            get {
                return this.PermitAppTypeField;
            }
            set {
                this.PermitAppTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PreIssueF {
            get {
                return this.PreIssueFField;
            }
            set {
                this.PreIssueFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PrepaidThreshold {
            get {
                return this.PrepaidThresholdField;
            }
            set {
                this.PrepaidThresholdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PurgeInd {
            get {
                return this.PurgeIndField;
            }
            set {
                this.PurgeIndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefToEscrF {
            get {
                return this.RefToEscrFField;
            }
            set {
                this.RefToEscrFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceLocation {
            get {
                return this.ServiceLocationField;
            }
            set {
                this.ServiceLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TIN {
            get {
                return this.TINField;
            }
            set {
                this.TINField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TINType {
            get {
                return this.TINTypeField;
            }
            set {
                this.TINTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int USDOTNo {
            get {
                return this.USDOTNoField;
            }
            set {
                this.USDOTNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ViolationF {
            get {
                return this.ViolationFField;
            }
            set {
                this.ViolationFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VoidDate {
            get {
                return this.VoidDateField;
            }
            set {
                this.VoidDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoidF {
            get {
                return this.VoidFField;
            }
            set {
                this.VoidFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoidReason {
            get {
                return this.VoidReasonField;
            }
            set {
                this.VoidReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkStationId {
            get {
                return this.WorkStationIdField;
            }
            set {
                this.WorkStationIdField = value;
            }
        }
    }
}
