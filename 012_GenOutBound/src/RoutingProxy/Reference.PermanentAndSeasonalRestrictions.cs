namespace RoutingProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PermanantRestrictionDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public class PermanantRestrictionDto {
        
        private double AtMeasureField;
        
        private string BmsidField;
        
        private string ClrsRouteIdField;
        
        private System.DateTime EffectiveDatetimeField;
        
        private string ErrrorTypeField;
        
        private string FacilityCode1Field;
        
        private string FacilityCode2Field;
        
        private string FacilityCode3Field;
        
        private string FacilityCode4Field;
        
        private string FacilityCode5Field;
        
        private string FacilityCode6Field;
        
        private string FacilityCode7Field;
        
        private string FacilityCode8Field;
        
        private System.DateTime GeometryUpdateDatetimeField;
        
        private string Hwy407IdField;
        
        private string HwySffixField;
        
        private double HwydistintnmField;
        
        private int HwyintnumField;
        
        private string HwysffixField;
        
        private string LaneDirection1Field;
        
        private string LaneDirection2Field;
        
        private string LaneDirection3Field;
        
        private string LaneDirection4Field;
        
        private string LaneDirection5Field;
        
        private string LaneDirection6Field;
        
        private string LaneDirection7Field;
        
        private string LaneDirection8Field;
        
        private double LaneHorizClearance1Field;
        
        private double LaneHorizClearance2Field;
        
        private double LaneHorizClearance3Field;
        
        private double LaneHorizClearance4Field;
        
        private double LaneHorizClearance5Field;
        
        private double LaneHorizClearance6Field;
        
        private double LaneHorizClearance7Field;
        
        private double LaneHorizClearance8Field;
        
        private int LaneNumber1Field;
        
        private int LaneNumber2Field;
        
        private int LaneNumber3Field;
        
        private int LaneNumber4Field;
        
        private int LaneNumber5Field;
        
        private int LaneNumber6Field;
        
        private int LaneNumber7Field;
        
        private int LaneNumber8Field;
        
        private string LaneTypeCode1Field;
        
        private string LaneTypeCode2Field;
        
        private string LaneTypeCode3Field;
        
        private string LaneTypeCode4Field;
        
        private string LaneTypeCode5Field;
        
        private string LaneTypeCode6Field;
        
        private string LaneTypeCode7Field;
        
        private string LaneTypeCode8Field;
        
        private double LaneVertClearance1Field;
        
        private double LaneVertClearance2Field;
        
        private double LaneVertClearance3Field;
        
        private double LaneVertClearance4Field;
        
        private double LaneVertClearance5Field;
        
        private double LaneVertClearance6Field;
        
        private double LaneVertClearance7Field;
        
        private double LaneVertClearance8Field;
        
        private double LatitudeDdField;
        
        private string LevelAtRestrField;
        
        private string LoadCapacityType1Field;
        
        private string LoadCapacityType2Field;
        
        private string LoadCapacityType3Field;
        
        private string LoadLevel1Field;
        
        private string LoadLevel2Field;
        
        private string LoadLevel3Field;
        
        private string LocationAccuracyField;
        
        private double LongitudeDdField;
        
        private int MaxLoadLevelRestr1Field;
        
        private int MaxLoadLevelRestr2Field;
        
        private int MaxLoadLevelRestr3Field;
        
        private string MtoAreaField;
        
        private string MtoRegionField;
        
        private int NumberOfLanesField;
        
        private int ObjectidField;
        
        private int OgfIdField;
        
        private int OrnRoadNetElementIdField;
        
        private string OsclisIdField;
        
        private string RestrTypeField;
        
        private string RestrictionTypeField;
        
        private short RouteUidField;
        
        private string SectdscrptField;
        
        private string SignIdField;
        
        private string SiteNumberField;
        
        private string SiteTypeField;
        
        private System.DateTime SystemDatetimeField;
        
        private double TotalHorizClearanceField;
        
        private System.DateTime VerificationStatusDateField;
        
        private string VerificationStatusFlgField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AtMeasure {
            get {
                return this.AtMeasureField;
            }
            set {
                this.AtMeasureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bmsid {
            get {
                return this.BmsidField;
            }
            set {
                this.BmsidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClrsRouteId {
            get {
                return this.ClrsRouteIdField;
            }
            set {
                this.ClrsRouteIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EffectiveDatetime {
            get {
                return this.EffectiveDatetimeField;
            }
            set {
                this.EffectiveDatetimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrrorType {
            get {
                return this.ErrrorTypeField;
            }
            set {
                this.ErrrorTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode1 {
            get {
                return this.FacilityCode1Field;
            }
            set {
                this.FacilityCode1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode2 {
            get {
                return this.FacilityCode2Field;
            }
            set {
                this.FacilityCode2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode3 {
            get {
                return this.FacilityCode3Field;
            }
            set {
                this.FacilityCode3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode4 {
            get {
                return this.FacilityCode4Field;
            }
            set {
                this.FacilityCode4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode5 {
            get {
                return this.FacilityCode5Field;
            }
            set {
                this.FacilityCode5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode6 {
            get {
                return this.FacilityCode6Field;
            }
            set {
                this.FacilityCode6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode7 {
            get {
                return this.FacilityCode7Field;
            }
            set {
                this.FacilityCode7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityCode8 {
            get {
                return this.FacilityCode8Field;
            }
            set {
                this.FacilityCode8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime GeometryUpdateDatetime {
            get {
                return this.GeometryUpdateDatetimeField;
            }
            set {
                this.GeometryUpdateDatetimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hwy407Id {
            get {
                return this.Hwy407IdField;
            }
            set {
                this.Hwy407IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HwySffix {
            get {
                return this.HwySffixField;
            }
            set {
                this.HwySffixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Hwydistintnm {
            get {
                return this.HwydistintnmField;
            }
            set {
                this.HwydistintnmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Hwyintnum {
            get {
                return this.HwyintnumField;
            }
            set {
                this.HwyintnumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hwysffix {
            get {
                return this.HwysffixField;
            }
            set {
                this.HwysffixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection1 {
            get {
                return this.LaneDirection1Field;
            }
            set {
                this.LaneDirection1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection2 {
            get {
                return this.LaneDirection2Field;
            }
            set {
                this.LaneDirection2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection3 {
            get {
                return this.LaneDirection3Field;
            }
            set {
                this.LaneDirection3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection4 {
            get {
                return this.LaneDirection4Field;
            }
            set {
                this.LaneDirection4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection5 {
            get {
                return this.LaneDirection5Field;
            }
            set {
                this.LaneDirection5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection6 {
            get {
                return this.LaneDirection6Field;
            }
            set {
                this.LaneDirection6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection7 {
            get {
                return this.LaneDirection7Field;
            }
            set {
                this.LaneDirection7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneDirection8 {
            get {
                return this.LaneDirection8Field;
            }
            set {
                this.LaneDirection8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance1 {
            get {
                return this.LaneHorizClearance1Field;
            }
            set {
                this.LaneHorizClearance1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance2 {
            get {
                return this.LaneHorizClearance2Field;
            }
            set {
                this.LaneHorizClearance2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance3 {
            get {
                return this.LaneHorizClearance3Field;
            }
            set {
                this.LaneHorizClearance3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance4 {
            get {
                return this.LaneHorizClearance4Field;
            }
            set {
                this.LaneHorizClearance4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance5 {
            get {
                return this.LaneHorizClearance5Field;
            }
            set {
                this.LaneHorizClearance5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance6 {
            get {
                return this.LaneHorizClearance6Field;
            }
            set {
                this.LaneHorizClearance6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance7 {
            get {
                return this.LaneHorizClearance7Field;
            }
            set {
                this.LaneHorizClearance7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneHorizClearance8 {
            get {
                return this.LaneHorizClearance8Field;
            }
            set {
                this.LaneHorizClearance8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber1 {
            get {
                return this.LaneNumber1Field;
            }
            set {
                this.LaneNumber1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber2 {
            get {
                return this.LaneNumber2Field;
            }
            set {
                this.LaneNumber2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber3 {
            get {
                return this.LaneNumber3Field;
            }
            set {
                this.LaneNumber3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber4 {
            get {
                return this.LaneNumber4Field;
            }
            set {
                this.LaneNumber4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber5 {
            get {
                return this.LaneNumber5Field;
            }
            set {
                this.LaneNumber5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber6 {
            get {
                return this.LaneNumber6Field;
            }
            set {
                this.LaneNumber6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber7 {
            get {
                return this.LaneNumber7Field;
            }
            set {
                this.LaneNumber7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LaneNumber8 {
            get {
                return this.LaneNumber8Field;
            }
            set {
                this.LaneNumber8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode1 {
            get {
                return this.LaneTypeCode1Field;
            }
            set {
                this.LaneTypeCode1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode2 {
            get {
                return this.LaneTypeCode2Field;
            }
            set {
                this.LaneTypeCode2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode3 {
            get {
                return this.LaneTypeCode3Field;
            }
            set {
                this.LaneTypeCode3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode4 {
            get {
                return this.LaneTypeCode4Field;
            }
            set {
                this.LaneTypeCode4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode5 {
            get {
                return this.LaneTypeCode5Field;
            }
            set {
                this.LaneTypeCode5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode6 {
            get {
                return this.LaneTypeCode6Field;
            }
            set {
                this.LaneTypeCode6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode7 {
            get {
                return this.LaneTypeCode7Field;
            }
            set {
                this.LaneTypeCode7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneTypeCode8 {
            get {
                return this.LaneTypeCode8Field;
            }
            set {
                this.LaneTypeCode8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance1 {
            get {
                return this.LaneVertClearance1Field;
            }
            set {
                this.LaneVertClearance1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance2 {
            get {
                return this.LaneVertClearance2Field;
            }
            set {
                this.LaneVertClearance2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance3 {
            get {
                return this.LaneVertClearance3Field;
            }
            set {
                this.LaneVertClearance3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance4 {
            get {
                return this.LaneVertClearance4Field;
            }
            set {
                this.LaneVertClearance4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance5 {
            get {
                return this.LaneVertClearance5Field;
            }
            set {
                this.LaneVertClearance5Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance6 {
            get {
                return this.LaneVertClearance6Field;
            }
            set {
                this.LaneVertClearance6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance7 {
            get {
                return this.LaneVertClearance7Field;
            }
            set {
                this.LaneVertClearance7Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LaneVertClearance8 {
            get {
                return this.LaneVertClearance8Field;
            }
            set {
                this.LaneVertClearance8Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LatitudeDd {
            get {
                return this.LatitudeDdField;
            }
            set {
                this.LatitudeDdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LevelAtRestr {
            get {
                return this.LevelAtRestrField;
            }
            set {
                this.LevelAtRestrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCapacityType1 {
            get {
                return this.LoadCapacityType1Field;
            }
            set {
                this.LoadCapacityType1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCapacityType2 {
            get {
                return this.LoadCapacityType2Field;
            }
            set {
                this.LoadCapacityType2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadCapacityType3 {
            get {
                return this.LoadCapacityType3Field;
            }
            set {
                this.LoadCapacityType3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadLevel1 {
            get {
                return this.LoadLevel1Field;
            }
            set {
                this.LoadLevel1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadLevel2 {
            get {
                return this.LoadLevel2Field;
            }
            set {
                this.LoadLevel2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoadLevel3 {
            get {
                return this.LoadLevel3Field;
            }
            set {
                this.LoadLevel3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationAccuracy {
            get {
                return this.LocationAccuracyField;
            }
            set {
                this.LocationAccuracyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LongitudeDd {
            get {
                return this.LongitudeDdField;
            }
            set {
                this.LongitudeDdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxLoadLevelRestr1 {
            get {
                return this.MaxLoadLevelRestr1Field;
            }
            set {
                this.MaxLoadLevelRestr1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxLoadLevelRestr2 {
            get {
                return this.MaxLoadLevelRestr2Field;
            }
            set {
                this.MaxLoadLevelRestr2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxLoadLevelRestr3 {
            get {
                return this.MaxLoadLevelRestr3Field;
            }
            set {
                this.MaxLoadLevelRestr3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MtoArea {
            get {
                return this.MtoAreaField;
            }
            set {
                this.MtoAreaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MtoRegion {
            get {
                return this.MtoRegionField;
            }
            set {
                this.MtoRegionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfLanes {
            get {
                return this.NumberOfLanesField;
            }
            set {
                this.NumberOfLanesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Objectid {
            get {
                return this.ObjectidField;
            }
            set {
                this.ObjectidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OgfId {
            get {
                return this.OgfIdField;
            }
            set {
                this.OgfIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrnRoadNetElementId {
            get {
                return this.OrnRoadNetElementIdField;
            }
            set {
                this.OrnRoadNetElementIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OsclisId {
            get {
                return this.OsclisIdField;
            }
            set {
                this.OsclisIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrType {
            get {
                return this.RestrTypeField;
            }
            set {
                this.RestrTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictionType {
            get {
                return this.RestrictionTypeField;
            }
            set {
                this.RestrictionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short RouteUid {
            get {
                return this.RouteUidField;
            }
            set {
                this.RouteUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sectdscrpt {
            get {
                return this.SectdscrptField;
            }
            set {
                this.SectdscrptField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignId {
            get {
                return this.SignIdField;
            }
            set {
                this.SignIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteNumber {
            get {
                return this.SiteNumberField;
            }
            set {
                this.SiteNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteType {
            get {
                return this.SiteTypeField;
            }
            set {
                this.SiteTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SystemDatetime {
            get {
                return this.SystemDatetimeField;
            }
            set {
                this.SystemDatetimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalHorizClearance {
            get {
                return this.TotalHorizClearanceField;
            }
            set {
                this.TotalHorizClearanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VerificationStatusDate {
            get {
                return this.VerificationStatusDateField;
            }
            set {
                this.VerificationStatusDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VerificationStatusFlg {
            get {
                return this.VerificationStatusFlgField;
            }
            set {
                this.VerificationStatusFlgField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitSeasonalRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public class McsPermitSeasonalRestrictionsDto {
        
        private string ClrsRouteIdField;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private System.DateTime EffectiveDatetimeField;
        
        private int EventIdField;
        
        private decimal FromMeasureField;
        
        private string GeonameField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private string LrbField;
        
        private string MtoAreaField;
        
        private string MtoRegionField;
        
        private int ObjectidField;
        
        private string OfficeidField;
        
        private string OfficialStreetNameField;
        
        private int OrnRoadNetElementIdField;
        
        private string ReducedLoadRestrZoneNameField;
        
        private string RestrLoadLocDescrField;
        
        private int RouteUidField;
        
        private int ScheduleField;
        
        private string SeasHwyLoadRestrTypeField;
        
        private System.DateTime SystemDatetimeField;
        
        private decimal ToMeasureField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClrsRouteId {
            get {
                return this.ClrsRouteIdField;
            }
            set {
                this.ClrsRouteIdField = value;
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
        public System.DateTime EffectiveDatetime {
            get {
                return this.EffectiveDatetimeField;
            }
            set {
                this.EffectiveDatetimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventId {
            get {
                return this.EventIdField;
            }
            set {
                this.EventIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal FromMeasure {
            get {
                return this.FromMeasureField;
            }
            set {
                this.FromMeasureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Geoname {
            get {
                return this.GeonameField;
            }
            set {
                this.GeonameField = value;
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
        public string Lrb {
            get {
                return this.LrbField;
            }
            set {
                this.LrbField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MtoArea {
            get {
                return this.MtoAreaField;
            }
            set {
                this.MtoAreaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MtoRegion {
            get {
                return this.MtoRegionField;
            }
            set {
                this.MtoRegionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Objectid {
            get {
                return this.ObjectidField;
            }
            set {
                this.ObjectidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Officeid {
            get {
                return this.OfficeidField;
            }
            set {
                this.OfficeidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficialStreetName {
            get {
                return this.OfficialStreetNameField;
            }
            set {
                this.OfficialStreetNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrnRoadNetElementId {
            get {
                return this.OrnRoadNetElementIdField;
            }
            set {
                this.OrnRoadNetElementIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReducedLoadRestrZoneName {
            get {
                return this.ReducedLoadRestrZoneNameField;
            }
            set {
                this.ReducedLoadRestrZoneNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrLoadLocDescr {
            get {
                return this.RestrLoadLocDescrField;
            }
            set {
                this.RestrLoadLocDescrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteUid {
            get {
                return this.RouteUidField;
            }
            set {
                this.RouteUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SeasHwyLoadRestrType {
            get {
                return this.SeasHwyLoadRestrTypeField;
            }
            set {
                this.SeasHwyLoadRestrTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SystemDatetime {
            get {
                return this.SystemDatetimeField;
            }
            set {
                this.SystemDatetimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ToMeasure {
            get {
                return this.ToMeasureField;
            }
            set {
                this.ToMeasureField = value;
            }
        }
    }
}
