/*
 * Declares route insertion, lookup of the McsPermitRouteDto for a route uid, and rendering of a
 * route's via points as a string.
 */
#region

using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Util;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitRouteService
    {
        /// <summary>
        /// Reports the route id, the route sequence number and a success flag back through ref
        /// parameters. Check isSuceed before using the ids.
        /// </summary>
        void insertRoute(McsPermitRouteDto mcsPermitRouteDto, SessionContext context, ref int routeId,
            ref int routeSeqNbr, ref bool isSuceed);

        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);

        string getViaPoints(McsPermitRouteDto mcsPermitRouteDto);
    }
}
