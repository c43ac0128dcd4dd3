namespace OORMSActivity {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PermitAxleWgtDtoVo", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO.Vo")]
    public partial class PermitAxleWgtDtoVo : McsPermitAxleWgtDto {
        
        private string AxleSpacingsField;

        private bool DeleteChkField;

        private bool OtherEquipmentType_FField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AxleSpacings {
            get {
                return this.AxleSpacingsField;
            }
            set {
                this.AxleSpacingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeleteChk {
            get {
                return this.DeleteChkField;
            }
            set {
                this.DeleteChkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OtherEquipmentType_F {
            get {
                return this.OtherEquipmentType_FField;
            }
            set {
                this.OtherEquipmentType_FField = value;
            }
        }

        public PermitAxleWgtDtoVo convertToAspx(Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo mcsPermitAxleWgt)
        {
            PermitAxleWgtDtoVo dto = null;

            if (mcsPermitAxleWgt != null)
            {
                dto = new PermitAxleWgtDtoVo();

                dto.AxleNbr = mcsPermitAxleWgt.AxleNbr;
                dto.AxleUid= mcsPermitAxleWgt.AxleUid;
                dto.EquipType = mcsPermitAxleWgt.EquipType;
                dto.ExceptionalLoad = mcsPermitAxleWgt.ExceptionalLoad ;

                dto.InterAxleSpacing = mcsPermitAxleWgt.InterAxleSpacing;
                dto.LastUpdTs = mcsPermitAxleWgt.LastUpdTs;
                dto.LastUpdUserid = mcsPermitAxleWgt.LastUpdUserid;
                dto.MfgRating = mcsPermitAxleWgt.MfgRating;
                dto.NbrOfTires = mcsPermitAxleWgt.NbrOfTires;
                dto.NormalLoad = mcsPermitAxleWgt.NormalLoad;
                dto.OfficeId = mcsPermitAxleWgt.OfficeId;
                dto.ReducedLoad = mcsPermitAxleWgt.ReducedLoad;
                dto.ReqWgtPerAxle = mcsPermitAxleWgt.ReqWgtPerAxle;
                dto.TireRating = mcsPermitAxleWgt.TireRating;
                dto.TireWidth = mcsPermitAxleWgt.TireWidth;
                dto.NormalPvmntFact = mcsPermitAxleWgt.NormalPvmntFact;
                dto.NormalBrdgFact = mcsPermitAxleWgt.NormalBrdgFact;
                dto.ReducedPvmntFact = mcsPermitAxleWgt.ReducedPvmntFact;
                dto.ReducedBrdgFact = mcsPermitAxleWgt.ReducedBrdgFact;
                dto.ExceptionalPvmntFact = mcsPermitAxleWgt.ExceptionalPvmntFact;
                dto.ExceptionalBrdgFact = mcsPermitAxleWgt.ExceptionalBrdgFact;
                dto.AllBrdgWgt = mcsPermitAxleWgt.AllBrdgWgt;
                dto.AllPvmntWgt = mcsPermitAxleWgt.AllPvmntWgt;
                dto.GroupIndicator = mcsPermitAxleWgt.GroupIndicator;
                dto.GroupAllowableWgt = mcsPermitAxleWgt.GroupAllowableWgt;
                dto.NAxleGroupRatio = mcsPermitAxleWgt.NAxleGroupRatio;
                dto.RAxleGroupRatio = mcsPermitAxleWgt.RAxleGroupRatio;
                dto.EAxleGroupRatio= mcsPermitAxleWgt.EAxleGroupRatio;
            }

            return dto;
        }

        public Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo[] convertToCore(PermitAxleWgtDtoVo[] mcsPermitAxleWgt)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo> permtAxleWgts = new System.Collections.Generic.List<Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo>();

            Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo dto = null;

            foreach (PermitAxleWgtDtoVo mcsPermitAxleWgtObject in mcsPermitAxleWgt)
            {
                dto = null;

                if (mcsPermitAxleWgtObject != null)
                {
                    dto = new Utility.Standard.Dto.OO.Vo.PermitAxleWgtDtoVo();

                    dto.AxleNbr = mcsPermitAxleWgtObject.AxleNbr;
                    dto.AxleUid = mcsPermitAxleWgtObject.AxleUid;
                    dto.EquipType= mcsPermitAxleWgtObject.EquipType;
                    dto.ExceptionalLoad = mcsPermitAxleWgtObject.ExceptionalLoad;

                    dto.InterAxleSpacing = mcsPermitAxleWgtObject.InterAxleSpacing;
                    dto.LastUpdTs = mcsPermitAxleWgtObject.LastUpdTs;
                    dto.LastUpdUserid = mcsPermitAxleWgtObject.LastUpdUserid;
                    dto.MfgRating= mcsPermitAxleWgtObject.MfgRating;
                    dto.NbrOfTires = mcsPermitAxleWgtObject.NbrOfTires;
                    dto.NormalLoad = mcsPermitAxleWgtObject.NormalLoad;
                    dto.OfficeId = mcsPermitAxleWgtObject.OfficeId;
                    dto.ReducedLoad= mcsPermitAxleWgtObject.ReducedLoad;
                    dto.ReqWgtPerAxle = mcsPermitAxleWgtObject.ReqWgtPerAxle;
                    dto.TireRating= mcsPermitAxleWgtObject.TireRating;
                    dto.TireWidth = mcsPermitAxleWgtObject.TireWidth;
                    dto.NormalPvmntFact= mcsPermitAxleWgtObject.NormalPvmntFact;
                    dto.NormalBrdgFact = mcsPermitAxleWgtObject.NormalBrdgFact;
                    dto.ReducedPvmntFact = mcsPermitAxleWgtObject.ReducedPvmntFact;
                    dto.ReducedBrdgFact= mcsPermitAxleWgtObject.ReducedBrdgFact;
                    dto.ExceptionalPvmntFact= mcsPermitAxleWgtObject.ExceptionalPvmntFact;
                    dto.ExceptionalBrdgFact = mcsPermitAxleWgtObject.ExceptionalBrdgFact;
                    dto.AllBrdgWgt= mcsPermitAxleWgtObject.AllBrdgWgt;
                    dto.AllPvmntWgt = mcsPermitAxleWgtObject.AllPvmntWgt;
                    dto.GroupIndicator = mcsPermitAxleWgtObject.GroupIndicator;
                    dto.GroupAllowableWgt= mcsPermitAxleWgtObject.GroupAllowableWgt;
                    dto.NAxleGroupRatio= mcsPermitAxleWgtObject.NAxleGroupRatio;
                    dto.RAxleGroupRatio = mcsPermitAxleWgtObject.RAxleGroupRatio;
                    dto.EAxleGroupRatio = mcsPermitAxleWgtObject.EAxleGroupRatio;

                }

                permtAxleWgts.Add(dto);
            }

            return permtAxleWgts.ToArray();
        }

    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitAxleWgtDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PermitAxleWgtDtoVo))]
    public partial class McsPermitAxleWgtDto {
        
        private decimal AllBrdgWgtField;

        private decimal AllPvmntWgtField;

        private int AxleNbrField;

        private int AxleUidField;

        private decimal EAxleGroupRatioField;

        private string EquipTypeField;

        private decimal ExceptionalBrdgFactField;

        private int ExceptionalLoadField;

        private decimal ExceptionalPvmntFactField;

        private decimal GroupAllowableWgtField;

        private short GroupIndicatorField;

        private decimal InterAxleSpacingField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUseridField;

        private int MfgRatingField;

        private decimal NAxleGroupRatioField;

        private int NbrOfTiresField;

        private decimal NormalBrdgFactField;

        private int NormalLoadField;

        private decimal NormalPvmntFactField;

        private string OfficeIdField;

        private decimal RAxleGroupRatioField;

        private decimal ReducedBrdgFactField;

        private int ReducedLoadField;

        private decimal ReducedPvmntFactField;

        private int ReqWgtPerAxleField;

        private int TireRatingField;

        private int TireWidthField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllBrdgWgt {
            get {
                return this.AllBrdgWgtField;
            }
            set {
                this.AllBrdgWgtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllPvmntWgt {
            get {
                return this.AllPvmntWgtField;
            }
            set {
                this.AllPvmntWgtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AxleNbr {
            get {
                return this.AxleNbrField;
            }
            set {
                this.AxleNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AxleUid {
            get {
                return this.AxleUidField;
            }
            set {
                this.AxleUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal EAxleGroupRatio {
            get {
                return this.EAxleGroupRatioField;
            }
            set {
                this.EAxleGroupRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EquipType {
            get {
                return this.EquipTypeField;
            }
            set {
                this.EquipTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExceptionalBrdgFact {
            get {
                return this.ExceptionalBrdgFactField;
            }
            set {
                this.ExceptionalBrdgFactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExceptionalLoad {
            get {
                return this.ExceptionalLoadField;
            }
            set {
                this.ExceptionalLoadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExceptionalPvmntFact {
            get {
                return this.ExceptionalPvmntFactField;
            }
            set {
                this.ExceptionalPvmntFactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal GroupAllowableWgt {
            get {
                return this.GroupAllowableWgtField;
            }
            set {
                this.GroupAllowableWgtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short GroupIndicator {
            get {
                return this.GroupIndicatorField;
            }
            set {
                this.GroupIndicatorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal InterAxleSpacing {
            get {
                return this.InterAxleSpacingField;
            }
            set {
                this.InterAxleSpacingField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MfgRating {
            get {
                return this.MfgRatingField;
            }
            set {
                this.MfgRatingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NAxleGroupRatio {
            get {
                return this.NAxleGroupRatioField;
            }
            set {
                this.NAxleGroupRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NbrOfTires {
            get {
                return this.NbrOfTiresField;
            }
            set {
                this.NbrOfTiresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NormalBrdgFact {
            get {
                return this.NormalBrdgFactField;
            }
            set {
                this.NormalBrdgFactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NormalLoad {
            get {
                return this.NormalLoadField;
            }
            set {
                this.NormalLoadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NormalPvmntFact {
            get {
                return this.NormalPvmntFactField;
            }
            set {
                this.NormalPvmntFactField = value;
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
        public decimal RAxleGroupRatio {
            get {
                return this.RAxleGroupRatioField;
            }
            set {
                this.RAxleGroupRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReducedBrdgFact {
            get {
                return this.ReducedBrdgFactField;
            }
            set {
                this.ReducedBrdgFactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReducedLoad {
            get {
                return this.ReducedLoadField;
            }
            set {
                this.ReducedLoadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReducedPvmntFact {
            get {
                return this.ReducedPvmntFactField;
            }
            set {
                this.ReducedPvmntFactField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReqWgtPerAxle {
            get {
                return this.ReqWgtPerAxleField;
            }
            set {
                this.ReqWgtPerAxleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TireRating {
            get {
                return this.TireRatingField;
            }
            set {
                this.TireRatingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TireWidth {
            get {
                return this.TireWidthField;
            }
            set {
                this.TireWidthField = value;
            }
        }

        public McsPermitAxleWgtDto convertToAspx(Utility.Standard.Dto.OO.McsPermitAxleWgtDto mcsPermitAxleWgt)
        {
            McsPermitAxleWgtDto dto = null;

            if (mcsPermitAxleWgt != null)
            {
                dto = new McsPermitAxleWgtDto();

                dto.AxleNbr = mcsPermitAxleWgt.AxleNbr;
                dto.AxleUid = mcsPermitAxleWgt.AxleUid;
                dto.EquipType = mcsPermitAxleWgt.EquipType;
                dto.ExceptionalLoad = mcsPermitAxleWgt.ExceptionalLoad ;

                dto.InterAxleSpacing = mcsPermitAxleWgt.InterAxleSpacing;
                dto.LastUpdTs = mcsPermitAxleWgt.LastUpdTs;
                dto.LastUpdUserid = mcsPermitAxleWgt.LastUpdUserid;
                dto.MfgRating = mcsPermitAxleWgt.MfgRating;
                dto.NbrOfTires = mcsPermitAxleWgt.NbrOfTires;
                dto.NormalLoad = mcsPermitAxleWgt.NormalLoad;
                dto.OfficeId = mcsPermitAxleWgt.OfficeId;
                dto.ReducedLoad = mcsPermitAxleWgt.ReducedLoad;
                dto.ReqWgtPerAxle = mcsPermitAxleWgt.ReqWgtPerAxle;
                dto.TireRating = mcsPermitAxleWgt.TireRating;
                dto.TireWidth = mcsPermitAxleWgt.TireWidth;
                dto.NormalPvmntFact = mcsPermitAxleWgt.NormalPvmntFact;
                dto.NormalBrdgFact = mcsPermitAxleWgt.NormalBrdgFact;
                dto.ReducedPvmntFact = mcsPermitAxleWgt.ReducedPvmntFact;
                dto.ReducedBrdgFact = mcsPermitAxleWgt.ReducedBrdgFact;
                dto.ExceptionalPvmntFact = mcsPermitAxleWgt.ExceptionalPvmntFact;
                dto.ExceptionalBrdgFact = mcsPermitAxleWgt.ExceptionalBrdgFact;
                dto.AllBrdgWgt = mcsPermitAxleWgt.AllBrdgWgt;
                dto.AllPvmntWgt = mcsPermitAxleWgt.AllPvmntWgt;
                dto.GroupIndicator = mcsPermitAxleWgt.GroupIndicator;
                dto.GroupAllowableWgt = mcsPermitAxleWgt.GroupAllowableWgt;
                dto.NAxleGroupRatio = mcsPermitAxleWgt.NAxleGroupRatio;
                dto.RAxleGroupRatio = mcsPermitAxleWgt.RAxleGroupRatio;
                dto.EAxleGroupRatio= mcsPermitAxleWgt.EAxleGroupRatio;
            }

            return dto;
        }

        public Utility.Standard.Dto.OO.McsPermitAxleWgtDto[] convertToCore(McsPermitAxleWgtDto[] mcsPermitAxleWgt)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.OO.McsPermitAxleWgtDto> permtAxleWgts = new System.Collections.Generic.List<Utility.Standard.Dto.OO.McsPermitAxleWgtDto>();

            Utility.Standard.Dto.OO.McsPermitAxleWgtDto dto = null;

            foreach (McsPermitAxleWgtDto mcsPermitAxleWgtObject in mcsPermitAxleWgt)
            {
                dto = null;

                if (mcsPermitAxleWgtObject != null)
                {
                    dto = new Utility.Standard.Dto.OO.McsPermitAxleWgtDto();

                    dto.AxleNbr = mcsPermitAxleWgtObject.AxleNbr;
                    dto.AxleUid = mcsPermitAxleWgtObject.AxleUid;
                    dto.EquipType= mcsPermitAxleWgtObject.EquipType;
                    dto.ExceptionalLoad = mcsPermitAxleWgtObject.ExceptionalLoad;

                    dto.InterAxleSpacing = mcsPermitAxleWgtObject.InterAxleSpacing;
                    dto.LastUpdTs = mcsPermitAxleWgtObject.LastUpdTs;
                    dto.LastUpdUserid = mcsPermitAxleWgtObject.LastUpdUserid;
                    dto.MfgRating= mcsPermitAxleWgtObject.MfgRating;
                    dto.NbrOfTires = mcsPermitAxleWgtObject.NbrOfTires;
                    dto.NormalLoad = mcsPermitAxleWgtObject.NormalLoad;
                    dto.OfficeId = mcsPermitAxleWgtObject.OfficeId;
                    dto.ReducedLoad= mcsPermitAxleWgtObject.ReducedLoad;
                    dto.ReqWgtPerAxle = mcsPermitAxleWgtObject.ReqWgtPerAxle;
                    dto.TireRating= mcsPermitAxleWgtObject.TireRating;
                    dto.TireWidth = mcsPermitAxleWgtObject.TireWidth;
                    dto.NormalPvmntFact= mcsPermitAxleWgtObject.NormalPvmntFact;
                    dto.NormalBrdgFact = mcsPermitAxleWgtObject.NormalBrdgFact;
                    dto.ReducedPvmntFact = mcsPermitAxleWgtObject.ReducedPvmntFact;
                    dto.ReducedBrdgFact= mcsPermitAxleWgtObject.ReducedBrdgFact;
                    dto.ExceptionalPvmntFact= mcsPermitAxleWgtObject.ExceptionalPvmntFact;
                    dto.ExceptionalBrdgFact = mcsPermitAxleWgtObject.ExceptionalBrdgFact;
                    dto.AllBrdgWgt= mcsPermitAxleWgtObject.AllBrdgWgt;
                    dto.AllPvmntWgt = mcsPermitAxleWgtObject.AllPvmntWgt;
                    dto.GroupIndicator = mcsPermitAxleWgtObject.GroupIndicator;
                    dto.GroupAllowableWgt= mcsPermitAxleWgtObject.GroupAllowableWgt;
                    dto.NAxleGroupRatio= mcsPermitAxleWgtObject.NAxleGroupRatio;
                    dto.RAxleGroupRatio = mcsPermitAxleWgtObject.RAxleGroupRatio;
                    dto.EAxleGroupRatio = mcsPermitAxleWgtObject.EAxleGroupRatio;

                }

                permtAxleWgts.Add(dto);
            }

            return permtAxleWgts.ToArray();
        }


    }
}
