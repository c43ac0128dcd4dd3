namespace OORMSActivity {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ODSuppFeeDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public class ODSuppFeeDto {
        private int accountNbrField;
        private decimal adm_FeeAmountField;
        private string adm_FeeTypeField;
        private string fee_DescriptionField;
        private string glCodeField;
        private int identicalPermitsField;
        private System.DateTime lastUpdTsField;
        private string lastUpdUserIdField;
        private string officeIdField;
        private decimal ori_FeeAmountField;
        private string permitCodeField;
        private short permitMmField;
        private int permitSeqNbrField;
        private short permitYearField;
        private short suppNbrField;
        private bool waiveflagField;
        private string waiverFField;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNbr {
            get {
                return this.accountNbrField;
            }
            set {
                this.accountNbrField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Adm_FeeAmount {
            get {
                return this.adm_FeeAmountField;
            }
            set {
                this.adm_FeeAmountField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Adm_FeeType {
            get {
                return this.adm_FeeTypeField;
            }
            set {
                this.adm_FeeTypeField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fee_Description {
            get {
                return this.fee_DescriptionField;
            }
            set {
                this.fee_DescriptionField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GlCode {
            get {
                return this.glCodeField;
            }
            set {
                this.glCodeField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdenticalPermits {
            get {
                return this.identicalPermitsField;
            }
            set {
                this.identicalPermitsField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get {
                return this.lastUpdTsField;
            }
            set {
                this.lastUpdTsField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserId {
            get {
                return this.lastUpdUserIdField;
            }
            set {
                this.lastUpdUserIdField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.officeIdField;
            }
            set {
                this.officeIdField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Ori_FeeAmount {
            get {
                return this.ori_FeeAmountField;
            }
            set {
                this.ori_FeeAmountField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCode {
            get {
                return this.permitCodeField;
            }
            set {
                this.permitCodeField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitMm {
            get {
                return this.permitMmField;
            }
            set {
                this.permitMmField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitSeqNbr {
            get {
                return this.permitSeqNbrField;
            }
            set {
                this.permitSeqNbrField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitYear {
            get {
                return this.permitYearField;
            }
            set {
                this.permitYearField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short SuppNbr {
            get {
                return this.suppNbrField;
            }
            set {
                this.suppNbrField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Waiveflag {
            get {
                return this.waiveflagField;
            }
            set {
                this.waiveflagField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiverF {
            get {
                return this.waiverFField;
            }
            set {
                this.waiverFField = value;
            }
        }

        public ODSuppFeeDto convertToAspx(Utility.Standard.Dto.OO.ODSuppFeeDto odSuppFeeDto) {
            ODSuppFeeDto dto = null;
            if (odSuppFeeDto != null) {
                dto = new ODSuppFeeDto();
                dto.AccountNbr = odSuppFeeDto.AccountNbr;
                dto.PermitCode = odSuppFeeDto.PermitCode;
                dto.PermitYear = odSuppFeeDto.PermitYear;
                dto.PermitSeqNbr = odSuppFeeDto.PermitSeqNbr;
                dto.SuppNbr = odSuppFeeDto.SuppNbr;
                dto.Adm_FeeType = odSuppFeeDto.Adm_FeeType;
                dto.Adm_FeeAmount = odSuppFeeDto.Adm_FeeAmount;
                dto.Ori_FeeAmount = odSuppFeeDto.Ori_FeeAmount;
                dto.WaiverF = odSuppFeeDto.WaiverF;
                dto.GlCode = odSuppFeeDto.GlCode;
                dto.LastUpdTs = odSuppFeeDto.LastUpdTs;
                dto.LastUpdUserId = odSuppFeeDto.LastUpdUserId;
                dto.OfficeId = odSuppFeeDto.OfficeId;
                dto.PermitMm = odSuppFeeDto.PermitMm;
            }
            return dto;
        }
        public Utility.Standard.Dto.OO.ODSuppFeeDto[] convertToCore(ODSuppFeeDto[] odSuppFeeDto) {
            System.Collections.Generic.List<Utility.Standard.Dto.OO.ODSuppFeeDto> rt = new System.Collections.Generic.List<Utility.Standard.Dto.OO.ODSuppFeeDto>();
            Utility.Standard.Dto.OO.ODSuppFeeDto dto  = null;
            foreach (var item in odSuppFeeDto) {
                dto = null;
                if (item != null) {
                    dto = new Utility.Standard.Dto.OO.ODSuppFeeDto();
                    dto.AccountNbr = item.AccountNbr;
                    dto.PermitCode = item.PermitCode;
                    dto.PermitYear = item.PermitYear;
                    dto.PermitSeqNbr = item.PermitSeqNbr;
                    dto.SuppNbr = item.SuppNbr;
                    dto.Adm_FeeType = item.Adm_FeeType;
                    dto.Adm_FeeAmount = item.Adm_FeeAmount;
                    dto.Ori_FeeAmount = item.Ori_FeeAmount;
                    dto.WaiverF = item.WaiverF;
                    dto.GlCode = item.GlCode;
                    dto.LastUpdTs = item.LastUpdTs;
                    dto.LastUpdUserId = item.LastUpdUserId;
                    dto.OfficeId = item.OfficeId;
                    dto.PermitMm = item.PermitMm;
                }
                rt.Add(dto);
            }
            return rt.ToArray();
        }
    }
}
