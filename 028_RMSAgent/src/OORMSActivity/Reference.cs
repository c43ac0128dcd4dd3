namespace OORMSActivity {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="McsPermitRouteDto", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public partial class McsPermitRouteDto {
        
        private string BorderCrossingFField;
        
        private string BridgesField;
        
        private System.DateTime CreateTsField;
        
        private string CreateUseridField;
        
        private string DestinationField;
        
        private string Etr407FField;
        
        private string LaneTypeField;
        
        private System.DateTime LastUpdTsField;
        
        private string LastUpdUseridField;
        
        private string MuncipalityListField;
        
        private string OfficeIdField;
        
        private string OriginField;
        
        private string RouteDetailsField;
        
        private string RouteDirectionField;
        
        private string RouteReasonField;
        
        private string RouteStatusField;
        
        private System.DateTime RouteStatusDateField;
        
        private int RouteUidField;
        
        private int SeqNbrField;
        
        private string TempBarriersField;
        
        private string TotalDistField;
        
        private string TractorPlateNbrField;
        
        private string TrailerPlateNbr1Field;
        
        private string TrailerPlateNbr2Field;
        
        private string TrailerPlateNbr3Field;
        
        private string TransponderNbrField;
        
        private string TravelGTAFField;
        
        private string ViaPointsField;
        
        private string ViaRouteStopsField;
        
        private string ViaRoutesReplacedField;
        
        private string WarningsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BorderCrossingF {
            get { return this.BorderCrossingFField; }
            set { this.BorderCrossingFField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bridges {
            get { return this.BridgesField; }
            set { this.BridgesField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTs {
            get { return this.CreateTsField; }
            set { this.CreateTsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUserid {
            get { return this.CreateUseridField; }
            set { this.CreateUseridField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Destination {
            get { return this.DestinationField; }
            set { this.DestinationField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Etr407F {
            get { return this.Etr407FField; }
            set { this.Etr407FField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LaneType {
            get { return this.LaneTypeField; }
            set { this.LaneTypeField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdTs {
            get { return this.LastUpdTsField; }
            set { this.LastUpdTsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdUserid {
            get { return this.LastUpdUseridField; }
            set { this.LastUpdUseridField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MuncipalityList {
            get { return this.MuncipalityListField; }
            set { this.MuncipalityListField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get { return this.OfficeIdField; }
            set { this.OfficeIdField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Origin {
            get { return this.OriginField; }
            set { this.OriginField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RouteDetails {
            get { return this.RouteDetailsField; }
            set { this.RouteDetailsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RouteDirection {
            get { return this.RouteDirectionField; }
            set { this.RouteDirectionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RouteReason {
            get { return this.RouteReasonField; }
            set { this.RouteReasonField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RouteStatus {
            get { return this.RouteStatusField; }
            set { this.RouteStatusField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RouteStatusDate {
            get { return this.RouteStatusDateField; }
            set { this.RouteStatusDateField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteUid {
            get { return this.RouteUidField; }
            set { this.RouteUidField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SeqNbr {
            get { return this.SeqNbrField; }
            set { this.SeqNbrField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TempBarriers {
            get { return this.TempBarriersField; }
            set { this.TempBarriersField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalDist {
            get { return this.TotalDistField; }
            set { this.TotalDistField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TractorPlateNbr {
            get { return this.TractorPlateNbrField; }
            set { this.TractorPlateNbrField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrailerPlateNbr1 {
            get { return this.TrailerPlateNbr1Field; }
            set { this.TrailerPlateNbr1Field = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrailerPlateNbr2 {
            get { return this.TrailerPlateNbr2Field; }
            set { this.TrailerPlateNbr2Field = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrailerPlateNbr3 {
            get { return this.TrailerPlateNbr3Field; }
            set { this.TrailerPlateNbr3Field = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransponderNbr {
            get { return this.TransponderNbrField; }
            set { this.TransponderNbrField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TravelGTAF {
            get { return this.TravelGTAFField; }
            set { this.TravelGTAFField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ViaPoints {
            get { return this.ViaPointsField; }
            set { this.ViaPointsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ViaRouteStops {
            get { return this.ViaRouteStopsField; }
            set { this.ViaRouteStopsField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ViaRoutesReplaced {
            get { return this.ViaRoutesReplacedField; }
            set { this.ViaRoutesReplacedField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Warnings {
            get { return this.WarningsField; }
            set { this.WarningsField = value; }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OORMSActivity.RMSService")]
    public interface RMSService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getSupplemetDetailsByInvoiceNbr", ReplyAction="http://tempuri.org/RMSService/getSupplemetDetailsByInvoiceNbrResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getSupplemetDetailsByInvoiceNbrAsync(int InvoiceNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getSupplementFeeList", ReplyAction="http://tempuri.org/RMSService/getSupplementFeeListResponse")]
        System.Threading.Tasks.Task<ODSuppFeeDto[]> getSupplementFeeListAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getPermitCategoryByPermitCd", ReplyAction="http://tempuri.org/RMSService/getPermitCategoryByPermitCdResponse")]
        System.Threading.Tasks.Task<string> getPermitCategoryByPermitCdAsync(string PermitCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getMcsPermitOdowLoadDimDto", ReplyAction="http://tempuri.org/RMSService/getMcsPermitOdowLoadDimDtoResponse")]
        System.Threading.Tasks.Task<McsPermitOdowLoadDimDto> getMcsPermitOdowLoadDimDtoAsync(int LdUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getPermitLoadChartValDtoVoList", ReplyAction="http://tempuri.org/RMSService/getPermitLoadChartValDtoVoListResponse")]
        System.Threading.Tasks.Task<PermitLoadChartValDtoVo[]> getPermitLoadChartValDtoVoListAsync(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getMcsPermitAxleWgtDtos", ReplyAction="http://tempuri.org/RMSService/getMcsPermitAxleWgtDtosResponse")]
        System.Threading.Tasks.Task<PermitAxleWgtDtoVo[]> getMcsPermitAxleWgtDtosAsync(int axleUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getMaxMcsPermitRouteDto", ReplyAction="http://tempuri.org/RMSService/getMaxMcsPermitRouteDtoResponse")]
        System.Threading.Tasks.Task<McsPermitRouteDto> getMaxMcsPermitRouteDtoAsync(int routeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RMSService/getSupplement", ReplyAction="http://tempuri.org/RMSService/getSupplementResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public class RMSServiceClient : System.ServiceModel.ClientBase<RMSService>, RMSService {
        
        public RMSServiceClient() : 
                base(RMSServiceClient.GetDefaultBinding(), RMSServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_RMSService.ToString();
        }
        
        public RMSServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(RMSServiceClient.GetBindingForEndpoint(endpointConfiguration), RMSServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public RMSServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(RMSServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public RMSServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(RMSServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public RMSServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<ODSupplementDto> getSupplemetDetailsByInvoiceNbrAsync(int InvoiceNbr) {
            return base.Channel.getSupplemetDetailsByInvoiceNbrAsync(InvoiceNbr);
        }
        
        public System.Threading.Tasks.Task<ODSuppFeeDto[]> getSupplementFeeListAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm) {
            return base.Channel.getSupplementFeeListAsync(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }
        
        public System.Threading.Tasks.Task<string> getPermitCategoryByPermitCdAsync(string PermitCd) {
            return base.Channel.getPermitCategoryByPermitCdAsync(PermitCd);
        }
        
        public System.Threading.Tasks.Task<McsPermitOdowLoadDimDto> getMcsPermitOdowLoadDimDtoAsync(int LdUid) {
            return base.Channel.getMcsPermitOdowLoadDimDtoAsync(LdUid);
        }
        
        public System.Threading.Tasks.Task<PermitLoadChartValDtoVo[]> getPermitLoadChartValDtoVoListAsync(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference) {
            return base.Channel.getPermitLoadChartValDtoVoListAsync(basejurisdiction, permitcode, permitseqnbr, loadchartuid, LanguagePreference);
        }
        
        public System.Threading.Tasks.Task<PermitAxleWgtDtoVo[]> getMcsPermitAxleWgtDtosAsync(int axleUid) {
            return base.Channel.getMcsPermitAxleWgtDtosAsync(axleUid);
        }
        
        public System.Threading.Tasks.Task<McsPermitRouteDto> getMaxMcsPermitRouteDtoAsync(int routeUid) {
            return base.Channel.getMaxMcsPermitRouteDtoAsync(routeUid);
        }
        
        public System.Threading.Tasks.Task<ODSupplementDto> getSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm) {
            return base.Channel.getSupplementAsync(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_RMSService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_RMSService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:2860/WCF/RMSService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return RMSServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_RMSService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return RMSServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_RMSService);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_RMSService,
        }
    }
}
