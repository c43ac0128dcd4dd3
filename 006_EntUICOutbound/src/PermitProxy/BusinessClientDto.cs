namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessClientDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Enterprise")]
    public class BusinessClientDto : object {
        
        private int ApVendorAddrField;
        
        private string ApVendorIdField;
        
        private string BussNameField;
        
        private int CanField;
        
        private string CellPhoneCarrierField;
        
        private string DbaShortNameField;
        
        private System.DateTime DobField;
        
        private string DocsCollectedField;
        
        private string EFilerField;
        
        private string FirstNameField;
        
        private string IftaJurField;
        
        private string IrpJurField;
        
        private string LastNameField;
        
        private string MiddleNameField;
        
        private string MobileINDField;
        
        private string NameSuffixField;
        
        private string NccField;
        
        private string OfficeIdField;
        
        private string WorkStationIdField;
        
        private string busFaxField;
        
        private string busPhoneField;
        
        private string busPhoneExtField;
        
        private string busShortNameField;
        
        private string busTypeField;
        
        private string cellNoField;
        
        private string contactNameField;
        
        private string dbaNameField;
        
        private string emailIdField;
        
        private string genderField;
        
        private System.DateTime lastUpdTsField;
        
        private string lastUpdUserIdField;
        
        private int srvcProviderIdField;
        
        private int uidField;
        public BusinessClientDto convertToAspx(Utility.Standard.Dto.Enterprise.BusinessClientDto clientDto)
        {
            BusinessClientDto busClientDto = new BusinessClientDto();
            if (clientDto != null)
            {
                busClientDto.ApVendorAddr = clientDto.ApVendorAddr;
                busClientDto.ApVendorId = clientDto.ApVendorId;
                busClientDto.busFax = clientDto.busFax;
                busClientDto.busPhone = clientDto.busPhone;
                busClientDto.busPhoneExt = clientDto.busPhoneExt;
                busClientDto.busShortName = clientDto.busShortName;
                busClientDto.BussName = clientDto.BussName;
                busClientDto.busType = clientDto.busType;
                busClientDto.Can = clientDto.Can;
                busClientDto.cellNo = clientDto.cellNo;
                busClientDto.contactName = clientDto.contactName;
                busClientDto.dbaName = clientDto.dbaName;
                busClientDto.Dob = clientDto.Dob;
                busClientDto.gender = clientDto.gender;
                busClientDto.DocsCollected = clientDto.DocsCollected;
                busClientDto.EFiler = clientDto.EFiler;
                busClientDto.emailId = clientDto.emailId;
                busClientDto.FirstName = clientDto.FirstName;
                busClientDto.IftaJur = clientDto.IftaJur;
                busClientDto.IrpJur = clientDto.IrpJur;
                busClientDto.LastName = clientDto.LastName;
                busClientDto.lastUpdTs = clientDto.lastUpdTs;
                busClientDto.lastUpdUserId = clientDto.lastUpdUserId;
                busClientDto.MiddleName = clientDto.MiddleName;
                busClientDto.MobileIND = clientDto.MobileIND;
                busClientDto.NameSuffix = clientDto.NameSuffix;
                busClientDto.Ncc = clientDto.Ncc;
                busClientDto.srvcProviderId = clientDto.srvcProviderId;
                busClientDto.uid = clientDto.uid;
                busClientDto.WorkStationId = clientDto.WorkStationId;
            }
            return busClientDto;
        }

        public Utility.Standard.Dto.Enterprise.BusinessClientDto convertToCore(BusinessClientDto clientDto)
        {
            Utility.Standard.Dto.Enterprise.BusinessClientDto busClientDto = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
            if (clientDto != null)
            {
                busClientDto.ApVendorAddr = clientDto.ApVendorAddr;
                busClientDto.ApVendorId = clientDto.ApVendorId;
                busClientDto.busFax = clientDto.busFax;
                busClientDto.busPhone = clientDto.busPhone;
                busClientDto.busPhoneExt = clientDto.busPhoneExt;
                busClientDto.busShortName = clientDto.busShortName;
                busClientDto.BussName = clientDto.BussName;
                busClientDto.busType = clientDto.busType;
                busClientDto.Can = clientDto.Can;
                busClientDto.cellNo = clientDto.cellNo;
                busClientDto.contactName = clientDto.contactName;
                busClientDto.dbaName = clientDto.dbaName;
                busClientDto.Dob = clientDto.Dob;
                busClientDto.gender = clientDto.gender;
                busClientDto.DocsCollected = clientDto.DocsCollected;
                busClientDto.EFiler = clientDto.EFiler;
                busClientDto.emailId = clientDto.emailId;
                busClientDto.FirstName = clientDto.FirstName;
                busClientDto.IftaJur = clientDto.IftaJur;
                busClientDto.IrpJur = clientDto.IrpJur;
                busClientDto.LastName = clientDto.LastName;
                busClientDto.lastUpdTs = clientDto.lastUpdTs;
                busClientDto.lastUpdUserId = clientDto.lastUpdUserId;
                busClientDto.MiddleName = clientDto.MiddleName;
                busClientDto.MobileIND = clientDto.MobileIND;
                busClientDto.NameSuffix = clientDto.NameSuffix;
                busClientDto.Ncc = clientDto.Ncc;
                busClientDto.srvcProviderId = clientDto.srvcProviderId;
                busClientDto.uid = clientDto.uid;
                busClientDto.WorkStationId = clientDto.WorkStationId;
            }
            return busClientDto;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApVendorAddr {
            get {
                return this.ApVendorAddrField;
            }
            set {
                this.ApVendorAddrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApVendorId {
            get {
                return this.ApVendorIdField;
            }
            set {
                this.ApVendorIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BussName {
            get {
                return this.BussNameField;
            }
            set {
                this.BussNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Can {
            get {
                return this.CanField;
            }
            set {
                this.CanField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CellPhoneCarrier {
            get {
                return this.CellPhoneCarrierField;
            }
            set {
                this.CellPhoneCarrierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbaShortName {
            get {
                return this.DbaShortNameField;
            }
            set {
                this.DbaShortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Dob {
            get {
                return this.DobField;
            }
            set {
                this.DobField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocsCollected {
            get {
                return this.DocsCollectedField;
            }
            set {
                this.DocsCollectedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EFiler {
            get {
                return this.EFilerField;
            }
            set {
                this.EFilerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IftaJur {
            get {
                return this.IftaJurField;
            }
            set {
                this.IftaJurField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IrpJur {
            get {
                return this.IrpJurField;
            }
            set {
                this.IrpJurField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MobileIND {
            get {
                return this.MobileINDField;
            }
            set {
                this.MobileINDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameSuffix {
            get {
                return this.NameSuffixField;
            }
            set {
                this.NameSuffixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ncc {
            get {
                return this.NccField;
            }
            set {
                this.NccField = value;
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
        public string WorkStationId {
            get {
                return this.WorkStationIdField;
            }
            set {
                this.WorkStationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string busFax {
            get {
                return this.busFaxField;
            }
            set {
                this.busFaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string busPhone {
            get {
                return this.busPhoneField;
            }
            set {
                this.busPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string busPhoneExt {
            get {
                return this.busPhoneExtField;
            }
            set {
                this.busPhoneExtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string busShortName {
            get {
                return this.busShortNameField;
            }
            set {
                this.busShortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string busType {
            get {
                return this.busTypeField;
            }
            set {
                this.busTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cellNo {
            get {
                return this.cellNoField;
            }
            set {
                this.cellNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dbaName {
            get {
                return this.dbaNameField;
            }
            set {
                this.dbaNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string emailId {
            get {
                return this.emailIdField;
            }
            set {
                this.emailIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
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
        public int srvcProviderId {
            get {
                return this.srvcProviderIdField;
            }
            set {
                this.srvcProviderIdField = value;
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
    }
}
