namespace RoutingProxy {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ONLineRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoutingProxy.McsPermitLineRestrictionsDto))]
    public partial class ONLineRestrictionsDto : object {
        
        private string CatagoryField;
        
        private string CityTown_1Field;
        
        private string CityTown_2Field;
        
        private string CommentsField;
        
        private string CommentsPublicField;
        
        private string ContactInfoField;
        
        private string County_1Field;
        
        private string County_2Field;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private string DetourIDField;
        
        private string DetourInfoField;
        
        private string DirectionField;
        
        private string District_1Field;
        
        private string District_2Field;
        
        private string ExitNumber_1Field;
        
        private string ExitNumber_2Field;
        
        private double HeightField;
        
        private string HighwayNameField;
        
        private string JsonDataField;
        
        private string JurField;
        
        private string Landmark_1Field;
        
        private string Landmark_2Field;
        
        private string LaneTypeField;
        
        private string LanesBlockField;
        
        private string LanesBlockCountField;
        
        private string LanesOpenField;
        
        private string LanesTotalField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private double Lattitude_1Field;
        
        private double Lattitude_2Field;
        
        private double LengthField;
        
        private string LocationField;
        
        private double Longitude_1Field;
        
        private double Longitude_2Field;
        
        private string MileMarker_1Field;
        
        private string MileMarker_2Field;
        
        private int ObjectIDField;
        
        private string OfficeIdField;
        
        private string ReasonField;
        
        private string ReasonOtherField;
        
        private System.DateTime RestrictionEffDtField;
        
        private System.DateTime RestrictionExpDtField;
        
        private string RestrictionSourceField;
        
        private string RestrictionSourceIDField;
        
        private string RoadIdsField;
        
        private string ScheduleFField;
        
        private string ShapeField;
        
        private string State_1Field;
        
        private string State_2Field;
        
        private string StatusField;
        
        private string StopFromField;
        
        private string StopToField;
        
        private string SupportUserIDField;
        
        private double WeightField;
        
        private double WidthField;
        
        private string WorkstationIDField;
        
        private double X_1Field;
        
        private double X_2Field;
        
        private double Y_1Field;
        
        private double Y_2Field;
        
        private string Zip5_1Field;
        
        private string Zip5_2Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Catagory {
            get {
                return this.CatagoryField;
            }
            set {
                this.CatagoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CityTown_1 {
            get {
                return this.CityTown_1Field;
            }
            set {
                this.CityTown_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CityTown_2 {
            get {
                return this.CityTown_2Field;
            }
            set {
                this.CityTown_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentsPublic {
            get {
                return this.CommentsPublicField;
            }
            set {
                this.CommentsPublicField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactInfo {
            get {
                return this.ContactInfoField;
            }
            set {
                this.ContactInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string County_1 {
            get {
                return this.County_1Field;
            }
            set {
                this.County_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string County_2 {
            get {
                return this.County_2Field;
            }
            set {
                this.County_2Field = value;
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
        public string DetourID {
            get {
                return this.DetourIDField;
            }
            set {
                this.DetourIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DetourInfo {
            get {
                return this.DetourInfoField;
            }
            set {
                this.DetourInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District_1 {
            get {
                return this.District_1Field;
            }
            set {
                this.District_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District_2 {
            get {
                return this.District_2Field;
            }
            set {
                this.District_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExitNumber_1 {
            get {
                return this.ExitNumber_1Field;
            }
            set {
                this.ExitNumber_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExitNumber_2 {
            get {
                return this.ExitNumber_2Field;
            }
            set {
                this.ExitNumber_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height {
            get {
                return this.HeightField;
            }
            set {
                this.HeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HighwayName {
            get {
                return this.HighwayNameField;
            }
            set {
                this.HighwayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JsonData {
            get {
                return this.JsonDataField;
            }
            set {
                this.JsonDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Jur {
            get {
                return this.JurField;
            }
            set {
                this.JurField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Landmark_1 {
            get {
                return this.Landmark_1Field;
            }
            set {
                this.Landmark_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Landmark_2 {
            get {
                return this.Landmark_2Field;
            }
            set {
                this.Landmark_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneType {
            get {
                return this.LaneTypeField;
            }
            set {
                this.LaneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesBlock {
            get {
                return this.LanesBlockField;
            }
            set {
                this.LanesBlockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesBlockCount {
            get {
                return this.LanesBlockCountField;
            }
            set {
                this.LanesBlockCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesOpen {
            get {
                return this.LanesOpenField;
            }
            set {
                this.LanesOpenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesTotal {
            get {
                return this.LanesTotalField;
            }
            set {
                this.LanesTotalField = value;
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
        public double Lattitude_1 {
            get {
                return this.Lattitude_1Field;
            }
            set {
                this.Lattitude_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Lattitude_2 {
            get {
                return this.Lattitude_2Field;
            }
            set {
                this.Lattitude_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Length {
            get {
                return this.LengthField;
            }
            set {
                this.LengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude_1 {
            get {
                return this.Longitude_1Field;
            }
            set {
                this.Longitude_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude_2 {
            get {
                return this.Longitude_2Field;
            }
            set {
                this.Longitude_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MileMarker_1 {
            get {
                return this.MileMarker_1Field;
            }
            set {
                this.MileMarker_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MileMarker_2 {
            get {
                return this.MileMarker_2Field;
            }
            set {
                this.MileMarker_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ObjectID {
            get {
                return this.ObjectIDField;
            }
            set {
                this.ObjectIDField = value;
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
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReasonOther {
            get {
                return this.ReasonOtherField;
            }
            set {
                this.ReasonOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RestrictionEffDt {
            get {
                return this.RestrictionEffDtField;
            }
            set {
                this.RestrictionEffDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RestrictionExpDt {
            get {
                return this.RestrictionExpDtField;
            }
            set {
                this.RestrictionExpDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictionSource {
            get {
                return this.RestrictionSourceField;
            }
            set {
                this.RestrictionSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictionSourceID {
            get {
                return this.RestrictionSourceIDField;
            }
            set {
                this.RestrictionSourceIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoadIds {
            get {
                return this.RoadIdsField;
            }
            set {
                this.RoadIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleF {
            get {
                return this.ScheduleFField;
            }
            set {
                this.ScheduleFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Shape {
            get {
                return this.ShapeField;
            }
            set {
                this.ShapeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State_1 {
            get {
                return this.State_1Field;
            }
            set {
                this.State_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State_2 {
            get {
                return this.State_2Field;
            }
            set {
                this.State_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StopFrom {
            get {
                return this.StopFromField;
            }
            set {
                this.StopFromField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StopTo {
            get {
                return this.StopToField;
            }
            set {
                this.StopToField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupportUserID {
            get {
                return this.SupportUserIDField;
            }
            set {
                this.SupportUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Weight {
            get {
                return this.WeightField;
            }
            set {
                this.WeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width {
            get {
                return this.WidthField;
            }
            set {
                this.WidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkstationID {
            get {
                return this.WorkstationIDField;
            }
            set {
                this.WorkstationIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X_1 {
            get {
                return this.X_1Field;
            }
            set {
                this.X_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X_2 {
            get {
                return this.X_2Field;
            }
            set {
                this.X_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y_1 {
            get {
                return this.Y_1Field;
            }
            set {
                this.Y_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y_2 {
            get {
                return this.Y_2Field;
            }
            set {
                this.Y_2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip5_1 {
            get {
                return this.Zip5_1Field;
            }
            set {
                this.Zip5_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip5_2 {
            get {
                return this.Zip5_2Field;
            }
            set {
                this.Zip5_2Field = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitPointRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public partial class McsPermitPointRestrictionsDto : RoutingProxy.ONPointRestrictionsDto {
        
        private int RouteSeqNbrField;
        
        private int RouteUidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteSeqNbr {
            get {
                return this.RouteSeqNbrField;
            }
            set {
                this.RouteSeqNbrField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ONPointRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RoutingProxy.McsPermitPointRestrictionsDto))]
    public partial class ONPointRestrictionsDto : object {
        
        private string CatagoryField;
        
        private string CityTown_1Field;
        
        private string CommentsField;
        
        private string CommentsPublicField;
        
        private string ContactInfoField;
        
        private string County_1Field;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private string DetourIDField;
        
        private string DetourInfoField;
        
        private string DirectionField;
        
        private string District_1Field;
        
        private string ExitNumber_1Field;
        
        private double HeightField;
        
        private string HighwayNameField;
        
        private string JsonDataField;
        
        private string JurField;
        
        private string Landmark_1Field;
        
        private string LaneTypeField;
        
        private string LanesBlockField;
        
        private string LanesBlockCountField;
        
        private string LanesOpenField;
        
        private string LanesTotalField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private double Lattitude_1Field;
        
        private double LengthField;
        
        private string LocationField;
        
        private double Longitude_1Field;
        
        private string MileMarker_1Field;
        
        private int ObjectIDField;
        
        private string OfficeIdField;
        
        private string ReasonField;
        
        private string ReasonOtherField;
        
        private System.DateTime RestrictionEffDtField;
        
        private System.DateTime RestrictionExpDtField;
        
        private string RestrictionSourceField;
        
        private string RestrictionSourceIDField;
        
        private string RoadIdsField;
        
        private string ScheduleFField;
        
        private string ShapeField;
        
        private string State_1Field;
        
        private string StatusField;
        
        private string StopFromField;
        
        private string StopToField;
        
        private string SupportUserIDField;
        
        private double WeightField;
        
        private double WidthField;
        
        private string WorkstationIDField;
        
        private double X_1Field;
        
        private double Y_1Field;
        
        private string Zip5_1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Catagory {
            get {
                return this.CatagoryField;
            }
            set {
                this.CatagoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CityTown_1 {
            get {
                return this.CityTown_1Field;
            }
            set {
                this.CityTown_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentsPublic {
            get {
                return this.CommentsPublicField;
            }
            set {
                this.CommentsPublicField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactInfo {
            get {
                return this.ContactInfoField;
            }
            set {
                this.ContactInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string County_1 {
            get {
                return this.County_1Field;
            }
            set {
                this.County_1Field = value;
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
        public string DetourID {
            get {
                return this.DetourIDField;
            }
            set {
                this.DetourIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DetourInfo {
            get {
                return this.DetourInfoField;
            }
            set {
                this.DetourInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District_1 {
            get {
                return this.District_1Field;
            }
            set {
                this.District_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExitNumber_1 {
            get {
                return this.ExitNumber_1Field;
            }
            set {
                this.ExitNumber_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height {
            get {
                return this.HeightField;
            }
            set {
                this.HeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HighwayName {
            get {
                return this.HighwayNameField;
            }
            set {
                this.HighwayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JsonData {
            get {
                return this.JsonDataField;
            }
            set {
                this.JsonDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Jur {
            get {
                return this.JurField;
            }
            set {
                this.JurField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Landmark_1 {
            get {
                return this.Landmark_1Field;
            }
            set {
                this.Landmark_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneType {
            get {
                return this.LaneTypeField;
            }
            set {
                this.LaneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesBlock {
            get {
                return this.LanesBlockField;
            }
            set {
                this.LanesBlockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesBlockCount {
            get {
                return this.LanesBlockCountField;
            }
            set {
                this.LanesBlockCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesOpen {
            get {
                return this.LanesOpenField;
            }
            set {
                this.LanesOpenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LanesTotal {
            get {
                return this.LanesTotalField;
            }
            set {
                this.LanesTotalField = value;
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
        public double Lattitude_1 {
            get {
                return this.Lattitude_1Field;
            }
            set {
                this.Lattitude_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Length {
            get {
                return this.LengthField;
            }
            set {
                this.LengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude_1 {
            get {
                return this.Longitude_1Field;
            }
            set {
                this.Longitude_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MileMarker_1 {
            get {
                return this.MileMarker_1Field;
            }
            set {
                this.MileMarker_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ObjectID {
            get {
                return this.ObjectIDField;
            }
            set {
                this.ObjectIDField = value;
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
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReasonOther {
            get {
                return this.ReasonOtherField;
            }
            set {
                this.ReasonOtherField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RestrictionEffDt {
            get {
                return this.RestrictionEffDtField;
            }
            set {
                this.RestrictionEffDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RestrictionExpDt {
            get {
                return this.RestrictionExpDtField;
            }
            set {
                this.RestrictionExpDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictionSource {
            get {
                return this.RestrictionSourceField;
            }
            set {
                this.RestrictionSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictionSourceID {
            get {
                return this.RestrictionSourceIDField;
            }
            set {
                this.RestrictionSourceIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoadIds {
            get {
                return this.RoadIdsField;
            }
            set {
                this.RoadIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleF {
            get {
                return this.ScheduleFField;
            }
            set {
                this.ScheduleFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Shape {
            get {
                return this.ShapeField;
            }
            set {
                this.ShapeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State_1 {
            get {
                return this.State_1Field;
            }
            set {
                this.State_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StopFrom {
            get {
                return this.StopFromField;
            }
            set {
                this.StopFromField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StopTo {
            get {
                return this.StopToField;
            }
            set {
                this.StopToField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupportUserID {
            get {
                return this.SupportUserIDField;
            }
            set {
                this.SupportUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Weight {
            get {
                return this.WeightField;
            }
            set {
                this.WeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width {
            get {
                return this.WidthField;
            }
            set {
                this.WidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkstationID {
            get {
                return this.WorkstationIDField;
            }
            set {
                this.WorkstationIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X_1 {
            get {
                return this.X_1Field;
            }
            set {
                this.X_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y_1 {
            get {
                return this.Y_1Field;
            }
            set {
                this.Y_1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip5_1 {
            get {
                return this.Zip5_1Field;
            }
            set {
                this.Zip5_1Field = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitPolyRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public partial class McsPermitPolyRestrictionsDto : RoutingProxy.ONPolyRestrictionsDto {
        
        private int RouteSeqNbrField;
        
        private int RouteUidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteSeqNbr {
            get {
                return this.RouteSeqNbrField;
            }
            set {
                this.RouteSeqNbrField = value;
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
    }
}
