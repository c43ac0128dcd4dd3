/*
 * Declares a plain interface, without WCF contract attributes, for route insertion, latest-route
 * lookup, restriction notifications between two dates, and seasonal validation.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;

namespace PermitUIC.service
{
    public interface OOServiceAsmx
    {
        RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto,RouteRequestResponseVO routeRequestResponseVO,RestrictionRangeDatesVo restrictionRangeDatesVo);
        McsPermitRouteDto GetMaxMcsPermitRouteDto(int routeUid);
        List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate);

        List<List<string>> SeasonalValidation(RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway);
    }
}
