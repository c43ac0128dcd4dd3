using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using System.ServiceModel;

namespace RoutingUICOutbound.OOService
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "InsertRoute", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class InsertRouteRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public McsPermitRouteDto mcsPermitRouteDto;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public RouteRequestResponseVO routeRequestResponseVO;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public RestrictionRangeDatesVo restrictionRangeDatesVo;

        public InsertRouteRequest()
        {
        }

        public InsertRouteRequest(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO, RestrictionRangeDatesVo restrictionRangeDatesVo)
        {
            this.mcsPermitRouteDto = mcsPermitRouteDto;
            this.routeRequestResponseVO = routeRequestResponseVO;
            this.restrictionRangeDatesVo = restrictionRangeDatesVo;
        }
    }
}
