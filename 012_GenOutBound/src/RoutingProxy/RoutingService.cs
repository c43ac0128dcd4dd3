using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace RoutingProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ONPolyRestrictionsDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(McsPermitPolyRestrictionsDto))]
    public class ONPolyRestrictionsDto : object {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GenerateRoutingDirectionandRestrictionReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GenerateRoutingDirectionandRestrictionReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int routeUid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public RouteLoadInofVO routeLoadInofVO;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public RouteDirectionsVo[] routeDirectionsVos;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool showVoidVoid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int totalNoOfPages;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int routeSeqNbr;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public bool isDisplayPopUp;
        
        public GenerateRoutingDirectionandRestrictionReportRequest() {
        }
        
        public GenerateRoutingDirectionandRestrictionReportRequest(int routeUid, RouteLoadInofVO routeLoadInofVO, RouteDirectionsVo[] routeDirectionsVos, bool showVoidVoid, int totalNoOfPages, int routeSeqNbr, bool isDisplayPopUp) {
            this.routeUid = routeUid;
            this.routeLoadInofVO = routeLoadInofVO;
            this.routeDirectionsVos = routeDirectionsVos;
            this.showVoidVoid = showVoidVoid;
            this.totalNoOfPages = totalNoOfPages;
            this.routeSeqNbr = routeSeqNbr;
            this.isDisplayPopUp = isDisplayPopUp;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GenerateRoutingDirectionandRestrictionReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GenerateRoutingDirectionandRestrictionReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GenerateRoutingDirectionandRestrictionReportResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int totalNoOfPages;
        
        public GenerateRoutingDirectionandRestrictionReportResponse() {
        }
        
        public GenerateRoutingDirectionandRestrictionReportResponse(string GenerateRoutingDirectionandRestrictionReportResult, int totalNoOfPages) {
            this.GenerateRoutingDirectionandRestrictionReportResult = GenerateRoutingDirectionandRestrictionReportResult;
            this.totalNoOfPages = totalNoOfPages;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RoutingProxy.IRoutingService")]
    public interface IRoutingService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/doworkAsync", ReplyAction="http://tempuri.org/RoutingService/doworkAsyncResponse")]
        System.Threading.Tasks.Task doworkAsync(int intval);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GenerateRoutingDirectionandRestrictionRep" +
            "ort", ReplyAction="http://tempuri.org/RoutingService/GenerateRoutingDirectionandRestrictionRe" +
            "portResponse")]
        System.Threading.Tasks.Task<RoutingProxy.GenerateRoutingDirectionandRestrictionReportResponse> GenerateRoutingDirectionandRestrictionReportAsync(RoutingProxy.GenerateRoutingDirectionandRestrictionReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GetUpcomingRestrictionsExpiration", ReplyAction="http://tempuri.org/RoutingService/GetUpcomingRestrictionsExpirationResponse")]
        System.Threading.Tasks.Task<TemporaryRestriconsVo[]> GetUpcomingRestrictionsExpirationAsync(System.DateTime processDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/getPermanantRestrictionDtoForRestrictionType", ReplyAction="http://tempuri.org/RoutingService/getPermanantRestrictionDtoForRestrictionTypeResponse")]
        System.Threading.Tasks.Task<PermanantRestrictionDto[]> getPermanantRestrictionDtoForRestrictionTypeAsync(int routeUID, string restrictionType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/getMcsPermitSeasonalRestrictionsDto", ReplyAction="http://tempuri.org/RoutingService/getMcsPermitSeasonalRestrictionsDtoResponse")]
        System.Threading.Tasks.Task<McsPermitSeasonalRestrictionsDto[]> getMcsPermitSeasonalRestrictionsDtoAsync(int routeUID, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/isSeasonalRestrictionsExists", ReplyAction="http://tempuri.org/RoutingService/isSeasonalRestrictionsExistsResponse")]
        System.Threading.Tasks.Task<bool> isSeasonalRestrictionsExistsAsync(int routeUID, string seasonalRestrictionType, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/UpdateRestrictionExpiredStatus", ReplyAction="http://tempuri.org/RoutingService/UpdateRestrictionExpiredStatusResponse")]
        System.Threading.Tasks.Task<BatchResponse> UpdateRestrictionExpiredStatusAsync(SessionContext context, string operationCode, string processMode, System.DateTime processDate, BatchResponse batchResponse);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/IsManualReviewRestrictionExists", ReplyAction="http://tempuri.org/RoutingService/IsManualReviewRestrictionExistsResponse")]
        System.Threading.Tasks.Task<bool> IsManualReviewRestrictionExistsAsync(int routeUID, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GetLineRestrictionDtos", ReplyAction="http://tempuri.org/RoutingService/GetLineRestrictionDtosResponse")]
        System.Threading.Tasks.Task<McsPermitLineRestrictionsDto[]> GetLineRestrictionDtosAsync(int routeUid, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GetPointRestrictionDtos", ReplyAction="http://tempuri.org/RoutingService/GetPointRestrictionDtosResponse")]
        System.Threading.Tasks.Task<McsPermitPointRestrictionsDto[]> GetPointRestrictionDtosAsync(int routeUid, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GetPolyRestrictonDtos", ReplyAction="http://tempuri.org/RoutingService/GetPolyRestrictonDtosResponse")]
        System.Threading.Tasks.Task<McsPermitPolyRestrictionsDto[]> GetPolyRestrictonDtosAsync(int routeUid, int routeSeqNbr);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoutingService/GetBridgeDetailsByStructure", ReplyAction="http://tempuri.org/RoutingService/GetBridgeDetailsByStructureResponse")]
        System.Threading.Tasks.Task<StructureBridgeVO[]> GetBridgeDetailsByStructureAsync(StructureVo structureVo);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IRoutingServiceChannel : RoutingProxy.IRoutingService, System.ServiceModel.IClientChannel {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RoutingServiceClient : System.ServiceModel.ClientBase<IRoutingService>, IRoutingService {

        public RoutingServiceClient() : 
                base(RoutingServiceClient.GetDefaultBinding(), RoutingServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = RoutingServiceClient.EndpointConfiguration.RoutingServiceLocal.ToString();
        }

        public RoutingServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(RoutingServiceClient.GetBindingForEndpoint(endpointConfiguration), RoutingServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public RoutingServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(RoutingServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public RoutingServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(RoutingServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public RoutingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task doworkAsync(int intval) {
            return base.Channel.doworkAsync(intval);
        }
        
        public System.Threading.Tasks.Task<RoutingProxy.GenerateRoutingDirectionandRestrictionReportResponse> GenerateRoutingDirectionandRestrictionReportAsync(RoutingProxy.GenerateRoutingDirectionandRestrictionReportRequest request) {
            return base.Channel.GenerateRoutingDirectionandRestrictionReportAsync(request);
        }

        public System.Threading.Tasks.Task<TemporaryRestriconsVo[]> GetUpcomingRestrictionsExpirationAsync(System.DateTime processDate) {
            return base.Channel.GetUpcomingRestrictionsExpirationAsync(processDate);
        }
        
        public System.Threading.Tasks.Task<PermanantRestrictionDto[]> getPermanantRestrictionDtoForRestrictionTypeAsync(int routeUID, string restrictionType) {
            return base.Channel.getPermanantRestrictionDtoForRestrictionTypeAsync(routeUID, restrictionType);
        }
        
        public System.Threading.Tasks.Task<McsPermitSeasonalRestrictionsDto[]> getMcsPermitSeasonalRestrictionsDtoAsync(int routeUID, int routeSeqNbr) {
            return base.Channel.getMcsPermitSeasonalRestrictionsDtoAsync(routeUID, routeSeqNbr);
        }
        
        public System.Threading.Tasks.Task<bool> isSeasonalRestrictionsExistsAsync(int routeUID, string seasonalRestrictionType, int routeSeqNbr) {
            return base.Channel.isSeasonalRestrictionsExistsAsync(routeUID, seasonalRestrictionType, routeSeqNbr);
        }
        
        public System.Threading.Tasks.Task<BatchResponse> UpdateRestrictionExpiredStatusAsync(SessionContext context, string operationCode, string processMode, System.DateTime processDate, BatchResponse batchResponse) {
            return base.Channel.UpdateRestrictionExpiredStatusAsync(context, operationCode, processMode, processDate, batchResponse);
        }
        
        public System.Threading.Tasks.Task<bool> IsManualReviewRestrictionExistsAsync(int routeUID, int routeSeqNbr) {
            return base.Channel.IsManualReviewRestrictionExistsAsync(routeUID, routeSeqNbr);
        }
        
        public System.Threading.Tasks.Task<McsPermitLineRestrictionsDto[]> GetLineRestrictionDtosAsync(int routeUid, int routeSeqNbr) {
            return base.Channel.GetLineRestrictionDtosAsync(routeUid, routeSeqNbr);
        }

        public System.Threading.Tasks.Task<McsPermitPointRestrictionsDto[]> GetPointRestrictionDtosAsync(int routeUid, int routeSeqNbr) {
            return base.Channel.GetPointRestrictionDtosAsync(routeUid, routeSeqNbr);
        }
        
        public System.Threading.Tasks.Task<McsPermitPolyRestrictionsDto[]> GetPolyRestrictonDtosAsync(int routeUid, int routeSeqNbr) {
            return base.Channel.GetPolyRestrictonDtosAsync(routeUid, routeSeqNbr);
        }

        public System.Threading.Tasks.Task<StructureBridgeVO[]> GetBridgeDetailsByStructureAsync(StructureVo structureVo) {
            return base.Channel.GetBridgeDetailsByStructureAsync(structureVo);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.RoutingServiceLocal)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
                httpBindingElement.AllowCookies = true;
                httpBindingElement.MaxBufferSize = int.MaxValue;
                httpBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.RoutingServiceLocal)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:2972/WCF/RoutingService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return RoutingServiceClient.GetBindingForEndpoint(EndpointConfiguration.RoutingServiceLocal);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return RoutingServiceClient.GetEndpointAddress(EndpointConfiguration.RoutingServiceLocal);
        }
        
        public enum EndpointConfiguration {
            
            RoutingServiceLocal,
        }
    }
}
