namespace PermitUICOutbound.RouteService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RoutingServiceClient : System.ServiceModel.ClientBase<IRoutingService>, IRoutingService {
        
        public RoutingServiceClient() {
        }
        
        public RoutingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RoutingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoutingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RoutingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void dowork(int intval) {
            base.Channel.dowork(intval);
        }
        
        public string GenerateRoutingDirectionandRestrictionReport(int routeUid, GenUtil.Dto.Routing.VO.RouteLoadInofVO routeLoadInofVO, System.Collections.Generic.List<GenUtil.Dto.Routing.VO.RouteDirectionsVo> routeDirectionsVos, bool showVoidVoid, ref int totalNoOfPages, int routeSeqNbr) {
            return base.Channel.GenerateRoutingDirectionandRestrictionReport(routeUid, routeLoadInofVO, routeDirectionsVos, showVoidVoid, ref totalNoOfPages, routeSeqNbr);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> GetUpcomingRestrictionsExpiration(System.DateTime processDate) {
            return base.Channel.GetUpcomingRestrictionsExpiration(processDate);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Routing.PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID, string restrictionType) {
            return base.Channel.getPermanantRestrictionDtoForRestrictionType(routeUID, restrictionType);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.Routing.McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID, int routeSeqNbr) {
            return base.Channel.getMcsPermitSeasonalRestrictionsDto(routeUID, routeSeqNbr);
        }
        
        public bool isSeasonalRestrictionsExists(int routeUID, string seasonalRestrictionType, int routeSeqNbr) {
            return base.Channel.isSeasonalRestrictionsExists(routeUID, seasonalRestrictionType, routeSeqNbr);
        }
    }
}
