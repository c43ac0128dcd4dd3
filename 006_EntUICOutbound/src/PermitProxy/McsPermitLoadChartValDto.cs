namespace PermitProxy {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "McsPermitLoadChartValDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PermitProxy.PermitLoadChartValDtoVo))]
    public class McsPermitLoadChartValDto {
        
        private decimal AllwdHeightField;
        
        private decimal AllwdLengthField;
        
        private decimal AllwdWidthMultiLaneField;
        
        private decimal AllwdWidthTwoLaneField;
        
        private string AuthorizingLoadDescEField;
        
        private string AuthorizingLoadDescFField;
        
        private int AxleUidField;
        
        private string HeightHtaOnlyField;
        
        private string IsCommercialVehicleField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private string LengthHtaOnlyField;
        
        private int LoadChartUidField;
        
        private int LoadIdField;
        
        private string LoadTypeField;
        
        private int LoadTypeQuantityField;
        
        private string MakeField;
        
        private string ModelNbrField;
        
        private System.Nullable<int> NbrOfAxleField;
        
        private System.Nullable<int> NbrOfAxleBoomDlyField;
        
        private int NbrOfAxlePwrUnitField;
        
        private string OfficeIdField;
        
        private string OtherLdCatField;
        
        private System.Nullable<decimal> RearOverhangField;
        
        private string SerialNbrField;
        
        private string UnitNbrField;
        
        private string VceFileNbrField;
        
        private string VceWeightTypeField;
        
        private string VehicleTypeField;
        
        private string VinField;
        
        private string WeightEnhOnlyField;
        
        private string WeightHtaOnlyField;
        
        private string WeightSpcOnlyField;
        
        private string WeightStdOnlyField;
        
        private string WidthHtaOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllwdHeight {
            get {
                return this.AllwdHeightField;
            }
            set {
                this.AllwdHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllwdLength {
            get {
                return this.AllwdLengthField;
            }
            set {
                this.AllwdLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllwdWidthMultiLane {
            get {
                return this.AllwdWidthMultiLaneField;
            }
            set {
                this.AllwdWidthMultiLaneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AllwdWidthTwoLane {
            get {
                return this.AllwdWidthTwoLaneField;
            }
            set {
                this.AllwdWidthTwoLaneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthorizingLoadDescE {
            get {
                return this.AuthorizingLoadDescEField;
            }
            set {
                this.AuthorizingLoadDescEField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthorizingLoadDescF {
            get {
                return this.AuthorizingLoadDescFField;
            }
            set {
                this.AuthorizingLoadDescFField = value;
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
        public string HeightHtaOnly {
            get {
                return this.HeightHtaOnlyField;
            }
            set {
                this.HeightHtaOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsCommercialVehicle {
            get {
                return this.IsCommercialVehicleField;
            }
            set {
                this.IsCommercialVehicleField = value;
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
        public string LengthHtaOnly {
            get {
                return this.LengthHtaOnlyField;
            }
            set {
                this.LengthHtaOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoadChartUid {
            get {
                return this.LoadChartUidField;
            }
            set {
                this.LoadChartUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoadId {
            get {
                return this.LoadIdField;
            }
            set {
                this.LoadIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadType {
            get {
                return this.LoadTypeField;
            }
            set {
                this.LoadTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoadTypeQuantity {
            get {
                return this.LoadTypeQuantityField;
            }
            set {
                this.LoadTypeQuantityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Make {
            get {
                return this.MakeField;
            }
            set {
                this.MakeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelNbr {
            get {
                return this.ModelNbrField;
            }
            set {
                this.ModelNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NbrOfAxle {
            get {
                return this.NbrOfAxleField;
            }
            set {
                this.NbrOfAxleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NbrOfAxleBoomDly {
            get {
                return this.NbrOfAxleBoomDlyField;
            }
            set {
                this.NbrOfAxleBoomDlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NbrOfAxlePwrUnit {
            get {
                return this.NbrOfAxlePwrUnitField;
            }
            set {
                this.NbrOfAxlePwrUnitField = value;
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
        public string OtherLdCat {
            get {
                return this.OtherLdCatField;
            }
            set {
                this.OtherLdCatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RearOverhang {
            get {
                return this.RearOverhangField;
            }
            set {
                this.RearOverhangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNbr {
            get {
                return this.SerialNbrField;
            }
            set {
                this.SerialNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitNbr {
            get {
                return this.UnitNbrField;
            }
            set {
                this.UnitNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VceFileNbr {
            get {
                return this.VceFileNbrField;
            }
            set {
                this.VceFileNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VceWeightType {
            get {
                return this.VceWeightTypeField;
            }
            set {
                this.VceWeightTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VehicleType {
            get {
                return this.VehicleTypeField;
            }
            set {
                this.VehicleTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vin {
            get {
                return this.VinField;
            }
            set {
                this.VinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeightEnhOnly {
            get {
                return this.WeightEnhOnlyField;
            }
            set {
                this.WeightEnhOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeightHtaOnly {
            get {
                return this.WeightHtaOnlyField;
            }
            set {
                this.WeightHtaOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeightSpcOnly {
            get {
                return this.WeightSpcOnlyField;
            }
            set {
                this.WeightSpcOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WeightStdOnly {
            get {
                return this.WeightStdOnlyField;
            }
            set {
                this.WeightStdOnlyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WidthHtaOnly {
            get {
                return this.WidthHtaOnlyField;
            }
            set {
                this.WidthHtaOnlyField = value;
            }
        }
    }
}
