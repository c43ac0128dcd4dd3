namespace PermitProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitOdowLoadDimDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.OO")]
    public partial class McsPermitOdowLoadDimDto {
        
        private string AuxillaryWinchFField;
        
        private string AxleSpacingField;
        
        private int AxleUidField;
        
        private string AxleWeightField;
        
        private short AxlesField;
        
        private string BillLadingNbrField;
        
        private string BoomFField;
        
        private string BoomScopedField;
        
        private string BoomScopedFField;
        
        private string CarrriersIdentificationField;
        
        private string CodeTypeField;
        
        private string CommentField;
        
        private string CounterWgtFField;
        
        private System.DateTime CraneWgtDateField;
        
        private string CraneWgtFField;
        
        private string CraneWgtLocField;
        
        private string DisassembleLoadFField;
        
        private double FNTDeckNotUsedField;
        
        private double FNTDeckUsedField;
        
        private double FNTOverhangField;
        
        private string GrossWeightHtaFField;
        
        private double GroupWeightField;
        
        private string HouseMoveLicNbrField;
        
        private string HouseMoverLicNbrField;
        
        private string IrpApportionedCabcardFField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUserIdField;
        
        private string LdDescField;
        
        private int LdWeigthField;
        
        private int LoadChartUidField;
        
        private string LoadCodeField;
        
        private double LoadHeightField;
        
        private double LoadLengthField;
        
        private string LoadMfgField;
        
        private int LoadUIDField;
        
        private double LoadWidthField;
        
        private string MakeField;
        
        private int MfgRatingField;
        
        private string ModelNbrField;
        
        private int NbrOfAxlePwrUnitField;
        
        private int NoField;
        
        private string NoOfTiresField;
        
        private string OfficeIdField;
        
        private string ElreriaCarrierFField;
        
        private string OtherLoadTypeField;
        
        private string OutTriggerFField;
        
        private decimal OverAllHeightField;
        
        private decimal OverAllLengthField;
        
        private decimal OverAllWidthField;
        
        private string PlateNbrGroupField;
        
        private double RARDeckNotUsedField;
        
        private double RARDeckUsedField;
        
        private double RAROverhangField;
        
        private int RegGrossVehWeightField;
        
        private int SeqNoField;
        
        private string SerialNoField;
        
        private string SpecialWgtFField;
        
        private string TireRatingField;
        
        private string TireWidthField;
        
        private double TotalAxleSpacingField;
        
        private decimal TrailerLengthField;
        
        private decimal TrailerWidthField;
        
        private string UnitNbrGroupField;
        
        private string VceAnPermitNbrField;
        
        private string VceFileNbrField;
        
        private string VceWeightTypeField;
        
        private decimal VehLengthField;
        
        private string VehicleUnitNoField;
        
        private string VinGroupField;
        
        private string commentField;
        
        private string houseMoveLicNbrField;
        
        private string houseMoverLicNbrField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuxillaryWinchF {
            get {
                return this.AuxillaryWinchFField;
            }
            set {
                this.AuxillaryWinchFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AxleSpacing {
            get {
                return this.AxleSpacingField;
            }
            set {
                this.AxleSpacingField = value;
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
        public string AxleWeight {
            get {
                return this.AxleWeightField;
            }
            set {
                this.AxleWeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short Axles {
            get {
                return this.AxlesField;
            }
            set {
                this.AxlesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillLadingNbr {
            get {
                return this.BillLadingNbrField;
            }
            set {
                this.BillLadingNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BoomF {
            get {
                return this.BoomFField;
            }
            set {
                this.BoomFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BoomScoped {
            get {
                return this.BoomScopedField;
            }
            set {
                this.BoomScopedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BoomScopedF {
            get {
                return this.BoomScopedFField;
            }
            set {
                this.BoomScopedFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarrriersIdentification {
            get {
                return this.CarrriersIdentificationField;
            }
            set {
                this.CarrriersIdentificationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeType {
            get {
                return this.CodeTypeField;
            }
            set {
                this.CodeTypeField = value;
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
        public string CounterWgtF {
            get {
                return this.CounterWgtFField;
            }
            set {
                this.CounterWgtFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CraneWgtDate {
            get {
                return this.CraneWgtDateField;
            }
            set {
                this.CraneWgtDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CraneWgtF {
            get {
                return this.CraneWgtFField;
            }
            set {
                this.CraneWgtFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CraneWgtLoc {
            get {
                return this.CraneWgtLocField;
            }
            set {
                this.CraneWgtLocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisassembleLoadF {
            get {
                return this.DisassembleLoadFField;
            }
            set {
                this.DisassembleLoadFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FNTDeckNotUsed {
            get {
                return this.FNTDeckNotUsedField;
            }
            set {
                this.FNTDeckNotUsedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FNTDeckUsed {
            get {
                return this.FNTDeckUsedField;
            }
            set {
                this.FNTDeckUsedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FNTOverhang {
            get {
                return this.FNTOverhangField;
            }
            set {
                this.FNTOverhangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GrossWeightHtaF {
            get {
                return this.GrossWeightHtaFField;
            }
            set {
                this.GrossWeightHtaFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GroupWeight {
            get {
                return this.GroupWeightField;
            }
            set {
                this.GroupWeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HouseMoveLicNbr {
            get {
                return this.HouseMoveLicNbrField;
            }
            set {
                this.HouseMoveLicNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HouseMoverLicNbr {
            get {
                return this.HouseMoverLicNbrField;
            }
            set {
                this.HouseMoverLicNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IrpApportionedCabcardF {
            get {
                return this.IrpApportionedCabcardFField;
            }
            set {
                this.IrpApportionedCabcardFField = value;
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
        public string LdDesc {
            get {
                return this.LdDescField;
            }
            set {
                this.LdDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LdWeigth {
            get {
                return this.LdWeigthField;
            }
            set {
                this.LdWeigthField = value;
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
        public string LoadCode {
            get {
                return this.LoadCodeField;
            }
            set {
                this.LoadCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LoadHeight {
            get {
                return this.LoadHeightField;
            }
            set {
                this.LoadHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LoadLength {
            get {
                return this.LoadLengthField;
            }
            set {
                this.LoadLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadMfg {
            get {
                return this.LoadMfgField;
            }
            set {
                this.LoadMfgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoadUID {
            get {
                return this.LoadUIDField;
            }
            set {
                this.LoadUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LoadWidth {
            get {
                return this.LoadWidthField;
            }
            set {
                this.LoadWidthField = value;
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
        public int MfgRating {
            get {
                return this.MfgRatingField;
            }
            set {
                this.MfgRatingField = value;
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
        public int NbrOfAxlePwrUnit {
            get {
                return this.NbrOfAxlePwrUnitField;
            }
            set {
                this.NbrOfAxlePwrUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int No {
            get {
                return this.NoField;
            }
            set {
                this.NoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NoOfTires {
            get {
                return this.NoOfTiresField;
            }
            set {
                this.NoOfTiresField = value;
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
        public string ElreriaCarrierF {
            get {
                return this.ElreriaCarrierFField;
            }
            set {
                this.ElreriaCarrierFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OtherLoadType {
            get {
                return this.OtherLoadTypeField;
            }
            set {
                this.OtherLoadTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutTriggerF {
            get {
                return this.OutTriggerFField;
            }
            set {
                this.OutTriggerFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverAllHeight {
            get {
                return this.OverAllHeightField;
            }
            set {
                this.OverAllHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverAllLength {
            get {
                return this.OverAllLengthField;
            }
            set {
                this.OverAllLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OverAllWidth {
            get {
                return this.OverAllWidthField;
            }
            set {
                this.OverAllWidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlateNbrGroup {
            get {
                return this.PlateNbrGroupField;
            }
            set {
                this.PlateNbrGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RARDeckNotUsed {
            get {
                return this.RARDeckNotUsedField;
            }
            set {
                this.RARDeckNotUsedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RARDeckUsed {
            get {
                return this.RARDeckUsedField;
            }
            set {
                this.RARDeckUsedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RAROverhang {
            get {
                return this.RAROverhangField;
            }
            set {
                this.RAROverhangField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RegGrossVehWeight {
            get {
                return this.RegGrossVehWeightField;
            }
            set {
                this.RegGrossVehWeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SeqNo {
            get {
                return this.SeqNoField;
            }
            set {
                this.SeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNo {
            get {
                return this.SerialNoField;
            }
            set {
                this.SerialNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialWgtF {
            get {
                return this.SpecialWgtFField;
            }
            set {
                this.SpecialWgtFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TireRating {
            get {
                return this.TireRatingField;
            }
            set {
                this.TireRatingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TireWidth {
            get {
                return this.TireWidthField;
            }
            set {
                this.TireWidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalAxleSpacing {
            get {
                return this.TotalAxleSpacingField;
            }
            set {
                this.TotalAxleSpacingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrailerLength {
            get {
                return this.TrailerLengthField;
            }
            set {
                this.TrailerLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrailerWidth {
            get {
                return this.TrailerWidthField;
            }
            set {
                this.TrailerWidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitNbrGroup {
            get {
                return this.UnitNbrGroupField;
            }
            set {
                this.UnitNbrGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VceAnPermitNbr {
            get {
                return this.VceAnPermitNbrField;
            }
            set {
                this.VceAnPermitNbrField = value;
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
        public decimal VehLength {
            get {
                return this.VehLengthField;
            }
            set {
                this.VehLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VehicleUnitNo {
            get {
                return this.VehicleUnitNoField;
            }
            set {
                this.VehicleUnitNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VinGroup {
            get {
                return this.VinGroupField;
            }
            set {
                this.VinGroupField = value;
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
        public string houseMoveLicNbr {
            get {
                return this.houseMoveLicNbrField;
            }
            set {
                this.houseMoveLicNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string houseMoverLicNbr {
            get {
                return this.houseMoverLicNbrField;
            }
            set {
                this.houseMoverLicNbrField = value;
            }
        }
    }
}
