namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CdPermitFeeTypeDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public class CdPermitFeeTypeDto {
        
        private string BaseJurField;
        
        private string CdPermitFeeTypeField;
        
        private string FeeCatField;
        
        private string FeeDescEField;
        
        private string FeeDescFField;
        
        private string FeeOprField;
        
        private string FeeTypeField;
        
        private string GlAcNbrField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        public CdPermitFeeTypeDto convertToAspx(Utility.Standard.Dto.OO.CdPermitFeeTypeDto permitFeeType) {
            CdPermitFeeTypeDto dto = new CdPermitFeeTypeDto();
            if (permitFeeType != null) {
                dto.BaseJur = permitFeeType.BaseJur;
                dto.CdPermitFeeType = permitFeeType.CdPermitFeeType;
                dto.FeeCat = permitFeeType.FeeCat;
                dto.FeeDescE = permitFeeType.FeeDescE;
                dto.FeeDescF = permitFeeType.FeeDescF;
                dto.FeeOpr = permitFeeType.FeeOpr;
                dto.FeeType = permitFeeType.FeeType;
                dto.GlAcNbr = permitFeeType.GlAcNbr;
                dto.LastUpdTs = permitFeeType.LastUpdTs;
                dto.LastUpdUserid = permitFeeType.LastUpdUserid;
            }
            return dto;
        }
        
        public Utility.Standard.Dto.OO.CdPermitFeeTypeDto convertToCore(CdPermitFeeTypeDto permitFeeType) {
            Utility.Standard.Dto.OO.CdPermitFeeTypeDto dto = new Utility.Standard.Dto.OO.CdPermitFeeTypeDto();
                
            if (permitFeeType != null) {
                dto.BaseJur = permitFeeType.BaseJur;
                dto.CdPermitFeeType = permitFeeType.CdPermitFeeType;
                dto.FeeCat = permitFeeType.FeeCat;
                dto.FeeDescE = permitFeeType.FeeDescE;
                dto.FeeDescF = permitFeeType.FeeDescF;
                dto.FeeOpr = permitFeeType.FeeOpr;
                dto.FeeType = permitFeeType.FeeType;
                dto.GlAcNbr = permitFeeType.GlAcNbr;
                dto.LastUpdTs = permitFeeType.LastUpdTs;
                dto.LastUpdUserid = permitFeeType.LastUpdUserid;

            }
            return dto;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseJur {
            get {
                return this.BaseJurField;
            }
            set {
                this.BaseJurField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CdPermitFeeType {
            get {
                return this.CdPermitFeeTypeField;
            }
            set {
                this.CdPermitFeeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeCat {
            get {
                return this.FeeCatField;
            }
            set {
                this.FeeCatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeDescE {
            get {
                return this.FeeDescEField;
            }
            set {
                this.FeeDescEField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeDescF {
            get {
                return this.FeeDescFField;
            }
            set {
                this.FeeDescFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeOpr {
            get {
                return this.FeeOprField;
            }
            set {
                this.FeeOprField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeType {
            get {
                return this.FeeTypeField;
            }
            set {
                this.FeeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GlAcNbr {
            get {
                return this.GlAcNbrField;
            }
            set {
                this.GlAcNbrField = value;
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
        public string LastUpdUserid {
            get {
                return this.LastUpdUseridField;
            }
            set {
                this.LastUpdUseridField = value;
            }
        }
    }
}
