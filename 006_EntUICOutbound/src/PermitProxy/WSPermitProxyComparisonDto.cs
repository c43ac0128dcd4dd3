namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntClientDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Enterprise")]
    public class EntClientDto {
        
        private System.DateTime BadCheckLastDateField;
        
        private System.DateTime BankEndDateField;
        
        private System.DateTime BankRPCT_StartDateField;
        
        private string BankRPTCY_FField;
        
        private System.DateTime BondExp_DtField;
        
        private string BondFField;
        
        private decimal Bond_MField;
        
        private string Bond_NbrField;
        
        private int Can1Field;
        
        private string CashOnly_FField;
        
        private bool ChkExmpCodeField;
        
        private string ContactSupervisorFField;
        
        private string ContactTitleField;
        
        private string CredLangPrefField;
        
        private int CvorField;
        
        private string ESCROW_ALLOWED_FField;
        
        private string E_filer_FlgField;
        
        private long GratisCustomerIdField;
        
        private string IFTAJurField;
        
        private string INFO_FRM_GRATIS_FField;
        
        private string IRPJurField;
        
        private System.DateTime IR_Last_DateField;
        
        private int LegacyIRPNoField;
        
        private string LegalNameField;
        
        private decimal MinEscrowBalMField;
        
        private string NSFFlagField;
        
        private string NscExempCodeField;
        
        private string NscNoField;
        
        private EntNsfCheckDto[] NsfCheckField;

        private int NyIdField;

        private string OfficeIdField;

        private int OwnerRinField;

        private int ParentRinField;

        private string Penalty_YR_QTRField;

        private string PrePaidFField;

        private string RecordRetentionFField;

        private string RefundToEscrowField;

        private System.DateTime RetentionDateField;

        private string RinCoveIndField;

        private string UsdotTypeFField;

        private string WorkstationIdField;

        private EntClientAddressDto[] addressField;

        private BusinessClientDto bussClientField;

        private int canField;

        private string carrierTypeField;

        private string clientAppTypeField;

        private string clientStatusField;

        private string clientTypeField;

        private string commentField;

        private string custTypeField;

        private int dupCanField;

        private int irpLegacyNbrField;

        private System.DateTime lastUpdTsField;

        private string lastUpdUserIdField;

        private string nameChangeConditionField;

        private string regTypeField;

        private int tinField;

        private string tinTypeField;

        private int uidField;

        private int usdotNoField;
        
        public EntClientDto convertToAspx(Utility.Standard.Dto.Enterprise.EntClientDto clientDto)
        {
            EntClientDto entClientDto1 = new EntClientDto();

            if (clientDto != null)
            {
                entClientDto1.address = clientDto.address != null ? convertClientAddressToAspx(clientDto.address).ToArray() : null;
                entClientDto1.BadCheckLastDate = clientDto.BadCheckLastDate;
                entClientDto1.BankEndDate = clientDto.BankEndDate;
                entClientDto1.BankRPCT_StartDate = clientDto.BankRPCT_StartDate;
                entClientDto1.BankRPTCY_F = clientDto.BankRPTCY_F;
                entClientDto1.BondExp_Dt = clientDto.BondExp_Dt;
                entClientDto1.BondF = clientDto.BondF;
                entClientDto1.Bond_M = clientDto.Bond_M;
                entClientDto1.Bond_Nbr = clientDto.Bond_Nbr;
                entClientDto1.bussClient = new BusinessClientDto();
                entClientDto1.bussClient = entClientDto1.bussClient.convertToAspx(clientDto.bussClient);
                entClientDto1.carrierType = clientDto.carrierType;
                entClientDto1.custType = clientDto.custType;
                entClientDto1.can = clientDto.can;
                entClientDto1.Can1 = clientDto.Can1;
                entClientDto1.CashOnly_F = clientDto.CashOnly_F;
                entClientDto1.ChkExmpCode = clientDto.ChkExmpCode;
                entClientDto1.ContactTitle = clientDto.ContactTitle;
                entClientDto1.clientAppType = clientDto.clientAppType;
                entClientDto1.clientStatus = clientDto.clientStatus;
                entClientDto1.clientType = clientDto.clientType;
                entClientDto1.comment = clientDto.comment;
                entClientDto1.ContactSupervisorF = clientDto.ContactSupervisorF;
                entClientDto1.CredLangPref = clientDto.CredLangPref;
                entClientDto1.Cvor = clientDto.Cvor;
                entClientDto1.dupCan = clientDto.dupCan;
                entClientDto1.ESCROW_ALLOWED_F = clientDto.ESCROW_ALLOWED_F;
                entClientDto1.E_filer_Flg = clientDto.E_filer_Flg;
                entClientDto1.GratisCustomerId = clientDto.GratisCustomerId;
                entClientDto1.IFTAJur = clientDto.IFTAJur;
                entClientDto1.INFO_FRM_GRATIS_F = clientDto.INFO_FRM_GRATIS_F;
                entClientDto1.IRPJur = clientDto.IRPJur;
                entClientDto1.irpLegacyNbr = clientDto.irpLegacyNbr;
                entClientDto1.IR_Last_Date = clientDto.IR_Last_Date;
                entClientDto1.lastUpdTs = clientDto.lastUpdTs;
                entClientDto1.lastUpdUserId = clientDto.lastUpdUserId;
                entClientDto1.LegalName = clientDto.LegalName;
                entClientDto1.LegacyIRPNo = clientDto.LegacyIRPNo;
                entClientDto1.MinEscrowBalM = clientDto.MinEscrowBalM;
                entClientDto1.NSFFlag = clientDto.NSFFlag;
                entClientDto1.OfficeId = clientDto.OfficeId;
                entClientDto1.NscExempCode = clientDto.NscExempCode;
                entClientDto1.NscNo = clientDto.NscNo;
                entClientDto1.nameChangeCondition = clientDto.nameChangeCondition;
                entClientDto1.NsfCheck = clientDto.NsfCheck != null ? convertNsfCheckToAspx(clientDto.NsfCheck).ToArray() : null;
                entClientDto1.NyId = clientDto.NyId;
                entClientDto1.OwnerRin = clientDto.OwnerRin;
                entClientDto1.ParentRin = clientDto.ParentRin;
                entClientDto1.Penalty_YR_QTR = clientDto.Penalty_YR_QTR;
                entClientDto1.PrePaidF = clientDto.PrePaidF;
                entClientDto1.regType = clientDto.regType;
                entClientDto1.RecordRetentionF = clientDto.RecordRetentionF;
                entClientDto1.RefundToEscrow = clientDto.RefundToEscrow;
                entClientDto1.RetentionDate = clientDto.RetentionDate;
                entClientDto1.RinCoveInd = clientDto.RinCoveInd;
                entClientDto1.tin = clientDto.tin;
                entClientDto1.tinType = clientDto.tinType;
                entClientDto1.uid = clientDto.uid;
                entClientDto1.usdotNo = clientDto.usdotNo;
                entClientDto1.UsdotTypeF = clientDto.UsdotTypeF;
                entClientDto1.WorkstationId = clientDto.WorkstationId;
            }

            return entClientDto1;
        }

        public Utility.Standard.Dto.Enterprise.EntClientDto convertToCore(EntClientDto clientDto)
        {
            Utility.Standard.Dto.Enterprise.EntClientDto entClientDto1 = new Utility.Standard.Dto.Enterprise.EntClientDto();

            if (clientDto != null)
            {
                entClientDto1.address = clientDto.address != null ? convertClientAddressToCore(clientDto.address.ToList()) : null;
                entClientDto1.BankEndDate = clientDto.BankEndDate;
                entClientDto1.BankRPCT_StartDate = clientDto.BankRPCT_StartDate;
                entClientDto1.BankRPTCY_F = clientDto.BankRPTCY_F;
                entClientDto1.bussClient = new BusinessClientDto().convertToCore(clientDto.bussClient);
                entClientDto1.can = clientDto.can;
                entClientDto1.Can1 = clientDto.Can1;
                entClientDto1.clientAppType = clientDto.clientAppType;
                entClientDto1.clientStatus = clientDto.clientStatus;
                entClientDto1.clientType = clientDto.clientType;
                entClientDto1.comment = clientDto.comment;
                entClientDto1.ContactSupervisorF = clientDto.ContactSupervisorF;
                entClientDto1.CredLangPref = clientDto.CredLangPref;
                entClientDto1.dupCan = clientDto.dupCan;
                entClientDto1.ESCROW_ALLOWED_F = clientDto.ESCROW_ALLOWED_F;
                entClientDto1.E_filer_Flg = clientDto.E_filer_Flg;
                entClientDto1.irpLegacyNbr = clientDto.irpLegacyNbr;
                entClientDto1.IR_Last_Date = clientDto.IR_Last_Date;
                entClientDto1.lastUpdTs = clientDto.lastUpdTs;
                entClientDto1.lastUpdUserId = clientDto.lastUpdUserId;
                entClientDto1.LegacyIRPNo = clientDto.LegacyIRPNo;
                entClientDto1.NSFFlag = clientDto.NSFFlag;
                entClientDto1.OfficeId = clientDto.OfficeId;
                entClientDto1.OwnerRin = clientDto.OwnerRin;
                entClientDto1.Penalty_YR_QTR = clientDto.Penalty_YR_QTR;
                entClientDto1.RecordRetentionF = clientDto.RecordRetentionF;
                entClientDto1.RefundToEscrow = clientDto.RefundToEscrow;
                entClientDto1.RetentionDate = clientDto.RetentionDate;
                entClientDto1.RinCoveInd = clientDto.RinCoveInd;
                entClientDto1.tin = clientDto.tin;
                entClientDto1.tinType = clientDto.tinType;
                entClientDto1.uid = clientDto.uid;
                entClientDto1.usdotNo = clientDto.usdotNo;
                entClientDto1.BadCheckLastDate = clientDto.BadCheckLastDate;
                entClientDto1.BondExp_Dt = clientDto.BondExp_Dt;
                entClientDto1.BondF = clientDto.BondF;
                entClientDto1.Bond_M = clientDto.Bond_M;
                entClientDto1.Bond_Nbr = clientDto.Bond_Nbr;
                entClientDto1.carrierType = clientDto.carrierType;
                entClientDto1.custType = clientDto.custType;
                entClientDto1.CashOnly_F = clientDto.CashOnly_F;
                entClientDto1.ChkExmpCode = clientDto.ChkExmpCode;
                entClientDto1.ContactTitle = clientDto.ContactTitle;
                entClientDto1.Cvor = clientDto.Cvor;
                entClientDto1.GratisCustomerId = clientDto.GratisCustomerId;
                entClientDto1.IFTAJur = clientDto.IFTAJur;
                entClientDto1.INFO_FRM_GRATIS_F = clientDto.INFO_FRM_GRATIS_F;
                entClientDto1.IRPJur = clientDto.IRPJur;
                entClientDto1.LegalName = clientDto.LegalName;
                entClientDto1.MinEscrowBalM = clientDto.MinEscrowBalM;
                entClientDto1.NscExempCode = clientDto.NscExempCode;
                entClientDto1.NscNo = clientDto.NscNo;
                entClientDto1.nameChangeCondition = clientDto.nameChangeCondition;
                entClientDto1.NsfCheck = clientDto.NsfCheck != null ? convertNsfCheckToCore(clientDto.NsfCheck.ToList()) : null;
                entClientDto1.NyId = clientDto.NyId;
                entClientDto1.ParentRin = clientDto.ParentRin;
                entClientDto1.PrePaidF = clientDto.PrePaidF;
                entClientDto1.regType = clientDto.regType;
                entClientDto1.UsdotTypeF = clientDto.UsdotTypeF;
                entClientDto1.WorkstationId = clientDto.WorkstationId;
            }
            return entClientDto1;
        }

        public List<EntClientAddressDto> convertClientAddressToAspx(List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> clientDtos)
        {
            List<EntClientAddressDto> entClientAddressDtoList = new List<EntClientAddressDto>();


            foreach (Utility.Standard.Dto.Enterprise.EntClientAddressDto clientDto in clientDtos)
            {
                EntClientAddressDto entClientAddressDto1 = new EntClientAddressDto();
                entClientAddressDto1 = entClientAddressDto1 != null ? entClientAddressDto1.convertToAspx(clientDto) : null;

                entClientAddressDtoList.Add(entClientAddressDto1);
            }

            return entClientAddressDtoList;
        }

        public List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> convertClientAddressToCore(List<EntClientAddressDto> clientDtos)
        {
            List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> entClientAddressDtoList = new List<Utility.Standard.Dto.Enterprise.EntClientAddressDto>();

            foreach (EntClientAddressDto clientDto in clientDtos)
            {
                Utility.Standard.Dto.Enterprise.EntClientAddressDto entClientAddressDto1 = new Utility.Standard.Dto.Enterprise.EntClientAddressDto();
                entClientAddressDto1 = clientDto != null ? clientDto.convertToCore(clientDto) : null;

                entClientAddressDtoList.Add(entClientAddressDto1);
            }

            return entClientAddressDtoList;
        }

        public List<EntNsfCheckDto> convertNsfCheckToAspx(List<Utility.Standard.Dto.Enterprise.EntNsfCheckDto> nsfDto)
        {
            List<EntNsfCheckDto> entNsfCheckDtoList = new List<EntNsfCheckDto>();


            foreach (Utility.Standard.Dto.Enterprise.EntNsfCheckDto entDto in nsfDto)
            {
                EntNsfCheckDto entNsfCheckDto1 = new EntNsfCheckDto();
                entNsfCheckDto1 = entNsfCheckDto1 != null ? entNsfCheckDto1.convertToAspx(entDto) : null;

                entNsfCheckDtoList.Add(entNsfCheckDto1);
            }

            return entNsfCheckDtoList;
        }

        public List<Utility.Standard.Dto.Enterprise.EntNsfCheckDto> convertNsfCheckToCore(List<EntNsfCheckDto> nsfDto)
        {
            List<Utility.Standard.Dto.Enterprise.EntNsfCheckDto> entNsfCheckDtoList = new List<Utility.Standard.Dto.Enterprise.EntNsfCheckDto>();


            foreach (EntNsfCheckDto entDto in nsfDto)
            {
                Utility.Standard.Dto.Enterprise.EntNsfCheckDto entNsfCheckDto1 = new Utility.Standard.Dto.Enterprise.EntNsfCheckDto();
                entNsfCheckDto1 = entDto != null ? entDto.convertToCore(entDto) : null;

                entNsfCheckDtoList.Add(entNsfCheckDto1);
            }

            return entNsfCheckDtoList;
        }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime BadCheckLastDate {
        get {
            return this.BadCheckLastDateField;
        }
        set {
            this.BadCheckLastDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime BankEndDate {
        get {
            return this.BankEndDateField;
        }
        set {
            this.BankEndDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime BankRPCT_StartDate {
        get {
            return this.BankRPCT_StartDateField;
        }
        set {
            this.BankRPCT_StartDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string BankRPTCY_F {
        get {
            return this.BankRPTCY_FField;
        }
        set {
            this.BankRPTCY_FField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime BondExp_Dt {
        get {
            return this.BondExp_DtField;
        }
        set {
            this.BondExp_DtField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string BondF {
        get {
            return this.BondFField;
        }
        set {
            this.BondFField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public decimal Bond_M {
        get {
            return this.Bond_MField;
        }
        set {
            this.Bond_MField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Bond_Nbr {
        get {
            return this.Bond_NbrField;
        }
        set {
            this.Bond_NbrField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Can1 {
        get {
            return this.Can1Field;
        }
        set {
            this.Can1Field = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string CashOnly_F {
        get {
            return this.CashOnly_FField;
        }
        set {
            this.CashOnly_FField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool ChkExmpCode {
        get {
            return this.ChkExmpCodeField;
        }
        set {
            this.ChkExmpCodeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ContactSupervisorF {
        get {
            return this.ContactSupervisorFField;
        }
        set {
            this.ContactSupervisorFField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ContactTitle {
        get {
            return this.ContactTitleField;
        }
        set {
            this.ContactTitleField = value;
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
    public int Cvor {
        get {
            return this.CvorField;
        }
        set {
            this.CvorField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ESCROW_ALLOWED_F {
        get {
            return this.ESCROW_ALLOWED_FField;
        }
        set {
            this.ESCROW_ALLOWED_FField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string E_filer_Flg {
        get {
            return this.E_filer_FlgField;
        }
        set {
            this.E_filer_FlgField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public long GratisCustomerId {
        get {
            return this.GratisCustomerIdField;
        }
        set {
            this.GratisCustomerIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string IFTAJur {
        get {
            return this.IFTAJurField;
        }
        set {
            this.IFTAJurField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string INFO_FRM_GRATIS_F {
        get {
            return this.INFO_FRM_GRATIS_FField;
        }
        set {
            this.INFO_FRM_GRATIS_FField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string IRPJur {
        get {
            return this.IRPJurField;
        }
        set {
            this.IRPJurField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime IR_Last_Date {
        get {
            return this.IR_Last_DateField;
        }
        set {
            this.IR_Last_DateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int LegacyIRPNo {
        get {
            return this.LegacyIRPNoField;
        }
        set {
            this.LegacyIRPNoField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string LegalName {
        get {
            return this.LegalNameField;
        }
        set {
            this.LegalNameField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public decimal MinEscrowBalM {
        get {
            return this.MinEscrowBalMField;
        }
        set {
            this.MinEscrowBalMField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NSFFlag {
        get {
            return this.NSFFlagField;
        }
        set {
            this.NSFFlagField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NscExempCode {
        get {
            return this.NscExempCodeField;
        }
        set {
            this.NscExempCodeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NscNo {
        get {
            return this.NscNoField;
        }
        set {
            this.NscNoField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public EntNsfCheckDto[] NsfCheck {
        get {
            return this.NsfCheckField;
        }
        set {
            this.NsfCheckField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int NyId {
        get {
            return this.NyIdField;
        }
        set {
            this.NyIdField = value;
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
    public int OwnerRin {
        get {
            return this.OwnerRinField;
        }
        set {
            this.OwnerRinField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ParentRin {
        get {
            return this.ParentRinField;
        }
        set {
            this.ParentRinField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Penalty_YR_QTR {
        get {
            return this.Penalty_YR_QTRField;
        }
        set {
            this.Penalty_YR_QTRField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string PrePaidF {
        get {
            return this.PrePaidFField;
        }
        set {
            this.PrePaidFField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string RecordRetentionF {
        get {
            return this.RecordRetentionFField;
        }
        set {
            this.RecordRetentionFField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string RefundToEscrow {
        get {
            return this.RefundToEscrowField;
        }
        set {
            this.RefundToEscrowField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime RetentionDate {
        get {
            return this.RetentionDateField;
        }
        set {
            this.RetentionDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string RinCoveInd {
        get {
            return this.RinCoveIndField;
        }
        set {
            this.RinCoveIndField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string UsdotTypeF {
        get {
            return this.UsdotTypeFField;
        }
        set {
            this.UsdotTypeFField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string WorkstationId {
        get {
            return this.WorkstationIdField;
        }
        set {
            this.WorkstationIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public EntClientAddressDto[] address {
        get {
            return this.addressField;
        }
        set {
            this.addressField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BusinessClientDto bussClient {
        get {
            return this.bussClientField;
        }
        set {
            this.bussClientField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int can {
        get {
            return this.canField;
        }
        set {
            this.canField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string carrierType {
        get {
            return this.carrierTypeField;
        }
        set {
            this.carrierTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string clientAppType {
        get {
            return this.clientAppTypeField;
        }
        set {
            this.clientAppTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string clientStatus {
        get {
            return this.clientStatusField;
        }
        set {
            this.clientStatusField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string clientType {
        get {
            return this.clientTypeField;
        }
        set {
            this.clientTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string comment {
        get {
            return this.commentField;
        }
        set {
            this.commentField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string custType {
        get {
            return this.custTypeField;
        }
        set {
            this.custTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int dupCan {
        get {
            return this.dupCanField;
        }
        set {
            this.dupCanField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int irpLegacyNbr {
        get {
            return this.irpLegacyNbrField;
        }
        set {
            this.irpLegacyNbrField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime lastUpdTs {
        get {
            return this.lastUpdTsField;
        }
        set {
            this.lastUpdTsField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string lastUpdUserId {
        get {
            return this.lastUpdUserIdField;
        }
        set {
            this.lastUpdUserIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string nameChangeCondition {
        get {
            return this.nameChangeConditionField;
        }
        set {
            this.nameChangeConditionField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string regType {
        get {
            return this.regTypeField;
        }
        set {
            this.regTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int tin {
        get {
            return this.tinField;
        }
        set {
            this.tinField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string tinType {
        get {
            return this.tinTypeField;
        }
        set {
            this.tinTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int uid {
        get {
            return this.uidField;
        }
        set {
            this.uidField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int usdotNo {
        get {
            return this.usdotNoField;
        }
        set {
            this.usdotNoField = value;
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
[System.Runtime.Serialization.DataContractAttribute(Name="EntNsfCheckDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Enterprise")]
public class EntNsfCheckDto {
    
    private decimal CheckAmtField;
    
    private System.DateTime CheckDateField;
    
    private string CheckNoField;
    
    private int CustUidField;
    
    private int accNoField;
    
    private System.DateTime lastUpdTsField;
    
    private string lastUpdUseridField;
    
    private string officeIdField;
    
    private int uidField;
    
    private string workStationIdField;
        public EntNsfCheckDto convertToAspx(Utility.Standard.Dto.Enterprise.EntNsfCheckDto nsfDto)
        {
            EntNsfCheckDto entNsfCheckDto1 = new EntNsfCheckDto();

            if (nsfDto != null)
            {
                entNsfCheckDto1.CheckAmt = nsfDto.CheckAmt;
                entNsfCheckDto1.CheckDate = nsfDto.CheckDate;
                entNsfCheckDto1.CheckNo = nsfDto.CheckNo;
                entNsfCheckDto1.CustUid = nsfDto.CustUid;
                entNsfCheckDto1.accNo = nsfDto.accNo;
                entNsfCheckDto1.lastUpdTs = nsfDto.lastUpdTs;
                entNsfCheckDto1.lastUpdUserid = nsfDto.lastUpdUserid;
                entNsfCheckDto1.officeId = nsfDto.officeId;
                entNsfCheckDto1.uid = nsfDto.uid;
                entNsfCheckDto1.workStationId = nsfDto.workStationId;

            }
            return entNsfCheckDto1;
        }

        public Utility.Standard.Dto.Enterprise.EntNsfCheckDto convertToCore(EntNsfCheckDto nsfDto)
        {
            Utility.Standard.Dto.Enterprise.EntNsfCheckDto entNsfCheckDto1 = new Utility.Standard.Dto.Enterprise.EntNsfCheckDto();

            if (nsfDto != null)
            {
                entNsfCheckDto1.CheckAmt = nsfDto.CheckAmt;
                entNsfCheckDto1.CheckDate = nsfDto.CheckDate;
                entNsfCheckDto1.CheckNo = nsfDto.CheckNo;
                entNsfCheckDto1.CustUid = nsfDto.CustUid;
                entNsfCheckDto1.accNo = nsfDto.accNo;
                entNsfCheckDto1.lastUpdTs = nsfDto.lastUpdTs;
                entNsfCheckDto1.lastUpdUserid = nsfDto.lastUpdUserid;
                entNsfCheckDto1.officeId = nsfDto.officeId;
                entNsfCheckDto1.uid = nsfDto.uid;
                entNsfCheckDto1.workStationId = nsfDto.workStationId;

            }
            return entNsfCheckDto1;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
    public decimal CheckAmt {
        get {
            return this.CheckAmtField;
        }
        set {
            this.CheckAmtField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime CheckDate {
        get {
            return this.CheckDateField;
        }
        set {
            this.CheckDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string CheckNo {
        get {
            return this.CheckNoField;
        }
        set {
            this.CheckNoField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int CustUid {
        get {
            return this.CustUidField;
        }
        set {
            this.CustUidField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int accNo {
        get {
            return this.accNoField;
        }
        set {
            this.accNoField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime lastUpdTs {
        get {
            return this.lastUpdTsField;
        }
        set {
            this.lastUpdTsField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string lastUpdUserid {
        get {
            return this.lastUpdUseridField;
        }
        set {
            this.lastUpdUseridField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string officeId {
        get {
            return this.officeIdField;
        }
        set {
            this.officeIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int uid {
        get {
            return this.uidField;
        }
        set {
            this.uidField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string workStationId {
        get {
            return this.workStationIdField;
        }
        set {
            this.workStationIdField = value;
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
[System.Runtime.Serialization.DataContractAttribute(Name="CancelPaymentRequestDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
public class CancelPaymentRequestDto {
    
    private int CartIdField;
    
    private int InvoiceNbrField;
    
    private string IpaddressField;
    
    private bool IsNotCartCleanUpField;
    
    private string MainFrameUserIdField;
    
    private string OfficeIdField;
    
    private string ProgramGrpField;
    
    private int SessionIdField;
    
    private int SrvcTransIdField;
    
    private string UserIdField;
    
    private string UserLanguagePrefField;
    
    private string WorkStationIdField;
        public CancelPaymentRequestDto convertToAspx(Utility.Standard.Vo.Enterprise.CancelPaymentRequestDto payReqDto)
        {
            CancelPaymentRequestDto cancelPaymentRequestDto1 = new CancelPaymentRequestDto();

            if (payReqDto != null)
            {
                cancelPaymentRequestDto1.InvoiceNbr = payReqDto.InvoiceNbr;
                cancelPaymentRequestDto1.Ipaddress = payReqDto.Ipaddress;
                cancelPaymentRequestDto1.IsNotCartCleanUp = payReqDto.IsNotCartCleanUp;
                cancelPaymentRequestDto1.MainFrameUserId = payReqDto.MainFrameUserId;
                cancelPaymentRequestDto1.OfficeId = payReqDto.OfficeId;
                cancelPaymentRequestDto1.ProgramGrp = payReqDto.ProgramGrp;
                cancelPaymentRequestDto1.SessionId = payReqDto.SessionId;
                cancelPaymentRequestDto1.SrvcTransId = payReqDto.SrvcTransId;
                cancelPaymentRequestDto1.UserId = payReqDto.UserId;
                cancelPaymentRequestDto1.UserLanguagePref = payReqDto.UserLanguagePref;
                cancelPaymentRequestDto1.WorkStationId = payReqDto.WorkStationId;

            }
            return cancelPaymentRequestDto1;
        }

        public Utility.Standard.Vo.Enterprise.CancelPaymentRequestDto convertToCore(CancelPaymentRequestDto payReqDto)
        {
            Utility.Standard.Vo.Enterprise.CancelPaymentRequestDto cancelPaymentRequestDto1 = new Utility.Standard.Vo.Enterprise.CancelPaymentRequestDto();

            if (payReqDto != null)
            {
                cancelPaymentRequestDto1.InvoiceNbr = payReqDto.InvoiceNbr;
                cancelPaymentRequestDto1.Ipaddress = payReqDto.Ipaddress;
                cancelPaymentRequestDto1.IsNotCartCleanUp = payReqDto.IsNotCartCleanUp;
                cancelPaymentRequestDto1.MainFrameUserId = payReqDto.MainFrameUserId;
                cancelPaymentRequestDto1.OfficeId = payReqDto.OfficeId;
                cancelPaymentRequestDto1.ProgramGrp = payReqDto.ProgramGrp;
                cancelPaymentRequestDto1.SessionId = payReqDto.SessionId;
                cancelPaymentRequestDto1.SrvcTransId = payReqDto.SrvcTransId;
                cancelPaymentRequestDto1.UserId = payReqDto.UserId;
                cancelPaymentRequestDto1.UserLanguagePref = payReqDto.UserLanguagePref;
                cancelPaymentRequestDto1.WorkStationId = payReqDto.WorkStationId;

            }
            return cancelPaymentRequestDto1;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
    public int CartId {
        get {
            return this.CartIdField;
        }
        set {
            this.CartIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int InvoiceNbr {
        get {
            return this.InvoiceNbrField;
        }
        set {
            this.InvoiceNbrField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Ipaddress {
        get {
            return this.IpaddressField;
        }
        set {
            this.IpaddressField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsNotCartCleanUp {
        get {
            return this.IsNotCartCleanUpField;
        }
        set {
            this.IsNotCartCleanUpField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string MainFrameUserId {
        get {
            return this.MainFrameUserIdField;
        }
        set {
            this.MainFrameUserIdField = value;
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
    public string ProgramGrp {
        get {
            return this.ProgramGrpField;
        }
        set {
            this.ProgramGrpField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int SessionId {
        get {
            return this.SessionIdField;
        }
        set {
            this.SessionIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int SrvcTransId {
        get {
            return this.SrvcTransIdField;
        }
        set {
            this.SrvcTransIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string UserId {
        get {
            return this.UserIdField;
        }
        set {
            this.UserIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string UserLanguagePref {
        get {
            return this.UserLanguagePrefField;
        }
        set {
            this.UserLanguagePrefField = value;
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
