/*
 * Script-callable web methods that each forward their arguments to one routing service call and
 * return its result unchanged. GenerateRestrictionReport, GetIntersectionJunctionIdList and
 * GetdistinctRoadIds go to RoutingServiceLayer. The route-record methods go to the implementation
 * returned by RoutingUICOutbound.Service.RoutingUICFactory.getOOServiceImpl(). No method here
 * validates or transforms its input, and InsertRoute and GetSingleTripRestrictionDates are the
 * only methods that enable session state.
 */
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenUtil.Dto.Routing.VO;
using System.Collections.Generic;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
  
namespace RoutingWebApp.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class RouteService : System.Web.Services.WebService
    {
        [WebMethod]
        public string GenerateRestrictionReport
            (List<PermanantRestrictionDto> permanantRestrictionDto,
            RouteLoadInofVO routeLoadInofVO,
            List<RouteDirectionsVo> routeDirectionsVo,
            List<TemporaryRestriconsVo> temporaryErrorRestriconsVo,
            List<TemporaryRestriconsVo> temporaryWarningRestriconsVo,
            bool showVoidVoid,
            List<string> mcsPermitEscortRestrictions,
            List<McsPermitSeasonalRestrictionsDto> mcsPermitSeasonalRestrictionsDto
            )
        {
            RoutingServiceLayer.Util.RoutingReport objRpt = new RoutingServiceLayer.Util.RoutingReport();
            // flag is passed by reference into the report call, and its resulting value is
            // discarded.
            int flag = 0;
            return objRpt.GenerateRestrictionReport(permanantRestrictionDto, routeLoadInofVO, routeDirectionsVo, temporaryErrorRestriconsVo, temporaryWarningRestriconsVo, showVoidVoid, mcsPermitEscortRestrictions, mcsPermitSeasonalRestrictionsDto, ref flag);
        }

        [WebMethod]
        public List<double> GetIntersectionJunctionIdList(string streetName1, string streetName2)
        {
            return RoutingServiceLayer.Service.RoutingServiceLocator.getOnIntersactionService().getIntersectionJunctionIdListList(streetName1,streetName2);
        }


        [WebMethod]
        public List<int> GetdistinctRoadIds(string whereClause)
        {
            // The where clause text is passed through untouched to getdistinctRoadIds.
            return RoutingServiceLayer.Service.RoutingServiceLocator.getGISONStreetNetworkService().getdistinctRoadIds(whereClause);
        }


        //To get the max() record from routes table
        [WebMethod]
        public McsPermitRouteDto GetMaxMcsPermitRouteDto(int routeUid)
        {            
            return RoutingUICOutbound.Service.RoutingUICFactory.getOOServiceImpl().getMaxMcsPermitRouteDto(routeUid);   
        }

        //To Save into Route Table
        [WebMethod(EnableSession = true)]
        public RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto,RouteRequestResponseVO routeRequestResponseVO,RestrictionRangeDatesVo restrictionRangeDatesVo)
        {
            // The caller's routeRequestResponseVO is replaced by the object the service returns,
            // and that object is what goes back to the client.
            routeRequestResponseVO = RoutingUICOutbound.Service.RoutingUICFactory.getOOServiceImpl().InsertRoute(mcsPermitRouteDto, routeRequestResponseVO, restrictionRangeDatesVo);
            return routeRequestResponseVO;
        }


        //To get the new( or updated) dates
        [WebMethod(EnableSession = true)]
        public RestrictionRangeDatesVo GetSingleTripRestrictionDates(string startdate,McsPermitRouteDto mcsPermitRouteDto,int ldUid,string userid,string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo)
        {            
              // The permit identity fields and the user details arrive as separate arguments and
              // are passed on in the same order.
              return RoutingUICOutbound.Service.RoutingUICFactory.getOOServiceImpl().GetSingleTripRestrictionDates(startdate, mcsPermitRouteDto, ldUid, userid, userLanguagePrefrance, officeid, PermitCd, PermitSeqNbr, PermitAccountNo, PermitCcYy, PermitMm, SupplementNbr, PermitSupSeqNo);
        }
         
    }
}
