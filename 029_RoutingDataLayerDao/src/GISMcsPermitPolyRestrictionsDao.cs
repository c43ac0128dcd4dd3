/*
 * Declares insert, update and lookup of polygon restriction records for a route, with lookups
 * keyed by route uid and sequence number; the delete takes no argument.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMcsPermitPolyRestrictionsDao
    {
        void insertMcsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictionsDto);
        List<McsPermitPolyRestrictionsDto> getMcsPermitPolyRestrictionsDto(int routeUID, int routeSeqNbr);
        void updateMcsPermitPolyRestrictionsDto(McsPermitPolyRestrictionsDto mcsPermitPolyRestrictionsDto);
        void deleteMcsPermitPolyRestrictionsDto();
    }
}
